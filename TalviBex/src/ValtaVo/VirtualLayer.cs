using System;
using ValtaVo.ValtaVo.Data;

namespace ValtaVo
{
    namespace ValtaVo
    {   
        namespace Data
        {
            //-------------------------------------
            //        Class VirtualLayer       
            //-------------------------------------
            /// <summary>
            /// This class is the lowest one in the embedment. It has no optional children like Class or Subclass have (Subclasses, or Fields). All you can find inside a VLayer are the list
            ///     of usable fields (in Fields) and the list of the objects associated to it (in Objects).
            /// All calls on a virtual layer need a class and a subclass. You cannot give a subclass identifier without a class one. You can give a parent class identifier without a
            ///     subclass one, in which case, it will operate on the parent class itself.
            /// </summary>
            public class VirtualLayer : MapDependent, IMapStructureClassification
            {
                private UInt32 m_uiLayer;
                private UInt32 m_uiClass;
                private UInt32 m_uiAssociatedClass;
                private UInt32 m_uiAssociatedSubClass;

                internal VirtualLayer(TalviBex.IXgoApi xgoApi, TalviBex.GEOMAP mapID, UInt32 uiClassID, UInt32 uiLayerID)
                    : base(xgoApi, mapID)
                {
                    m_uiLayer = uiLayerID;
                    m_uiClass = uiClassID;
                    // The associated class and subclass are read once at construction, so later
                    // structure changes are not seen by this object.
                    Api.VLayer_GetAssociated(MapID, ClassID, ID, out m_uiAssociatedClass, out m_uiAssociatedSubClass);
                }
                /// <summary>
                /// identifier of the virtual layer
                /// </summary>
                public UInt32 ID
                {
                    get
                    {
                        return m_uiLayer;
                    }
                }

                /// <summary>
                /// identifier of the owner class
                /// </summary>
                public UInt32 ClassID
                {
                    get
                    {
                        return m_uiClass;
                    }
                }

                /// <summary>
                /// Returns the owner class of the layer
                /// </summary>
                public Class OwnerClass
                {
                    get
                    {
                        return new Class(Api, MapID, m_uiClass);
                    }
                }

                /// <summary>
                /// Identifier of the associated class
                /// </summary>
                /// <value>Call of the Get property returns the associated class identifier of current layer.
                /// </value>
                public UInt32 AssociatedClassID
                {
                    get
                    {
                        return m_uiAssociatedClass;
                    }
                }

                /// <summary>
                /// associated class 
                /// </summary>
                /// <value>Call of the Get property returns the associated class of current layer </value>
                public Class AssociatedClass
                {
                    get
                    {
                        Class result = null;
                        // Zero means no associated class, reported as null.
                        if (m_uiAssociatedClass != 0)
                            result = new Class(Api, MapID, m_uiAssociatedClass);
                        return result;
                    }
                }

                /// <summary>
                /// Identifier of the associated subclass
                /// </summary>
                /// <value>Call of the Get property returns the associated subclass identifier of current layer.
                /// </value>
                public UInt32 AssociatedSubclassID
                {
                    get
                    {
                        return m_uiAssociatedSubClass;
                    }
                }

                /// <summary>
                /// associated subclass 
                /// </summary>
                /// <value>Call of the Get property returns the associated subclass of current layer </value>
                public Subclass AssociatedSubclass
                {
                    get
                    {
                        Subclass result = null;
                        // Zero means no associated subclass, reported as null.
                        if (m_uiAssociatedSubClass != 0)
                            result = new Subclass(Api, MapID, m_uiAssociatedClass, m_uiAssociatedSubClass);
                        return result;
                    }
                }

                /// <summary>
                /// Get the name of a virtual layer
                /// </summary>
                public string Name
                {
                    get
                    {
                        string strResult;
                        Api.VLayer_GetName(MapID, m_uiClass, m_uiLayer, out strResult);
                        return strResult;
                    }
                }

                /// <summary>
                /// Change the name of the layer
                /// </summary>
                /// <param name="strNewName">New name for the layer</param>
                /// <returns>true if the change has been done successfuly, false if missing parameter</returns>
                public bool ChangeName(string strNewName)
                {
                    // Renaming goes through the subclass rename helper using the owner class and
                    // the current name, so layer and subclass names share one namespace.
                    return Subclass.ChangeSubclassName(Api, MapID, m_uiClass, Name, strNewName, System.Reflection.MethodBase.GetCurrentMethod());
                }

                /// <summary>
                /// Get the layer kind as an int. A description of the possible int values is in VirtualLayer.LayerKind
                /// </summary>
                public Int32 Kind
                {
                    get
                    {
                        // The style version argument 1 is passed on every kind lookup.
                        return (Int32)Api.VLayer_GetKind(MapID, m_uiClass, m_uiLayer, 1); // 1 is a version (actually, the Style version) number that is used when getting a vlayer
                    }
                }
                /// <summary>
                /// Get the layer kind as a LayerKind value (enum type)
                /// </summary>
                public LayerKind KnownKind
                {
                    get
                    {
                        // Values outside LayerKind are cast anyway; use Kind when the value may be
                        // unknown.
                        return (LayerKind)Kind;
                    }
                }

                /// <summary>
                /// Get the field behind the given LayerPropertyField value
                /// </summary>
                /// <param name="propertyField">Value from LayerPropertyField enum</param>
                /// <returns>Field object, or null if no field was found</returns>
                public Field GetPropertyField(LayerPropertyField propertyField)
                {
                    Field fResult = null;
                    TalviBex.GEOVLAYER_PROPID propId;
                    propId.val = (Int32)propertyField;

                    // A field id of zero means the property has no field, returned as null.
                    Int32 iFieldId = Api.VLayer_GetPropertyField(MapID, m_uiClass, m_uiLayer, propId);
                    if (iFieldId != 0)
                    {
                        Field.FieldPosition fpPosition = Field.GetFieldPosition(Api, MapID, m_uiAssociatedClass, m_uiAssociatedSubClass, iFieldId);
                        // Common fields belong to the class itself, so they are addressed with
                        // subclass 0; other fields use the associated subclass.
                        fResult = new Field(Api, MapID, m_uiAssociatedClass, fpPosition == Field.FieldPosition.Common ? 0 : m_uiAssociatedSubClass, iFieldId);
                    }
                    return fResult;
                }

                /// <summary>
                /// Add the property fields that do not exist in the associated class.
                /// Logically, this function should be called when a layer is created
                /// </summary>
                /// <returns>true if the function went well, false instead</returns>
                public bool AddPropertyFields()
                {
                    return Api.VLayer_AddPropertyFields(MapID, m_uiClass, m_uiLayer);
                }

                /// <summary>
                /// Get or set if all the objects concerned in the layer should have the same appearance for a set of scales (LayerAppearancesUniqueness struct)
                /// </summary>
                public LayerAppearancesUniqueness AppearancesUniqueness
                {
                    get
                    {
                        // Get if the uniqueness is on or off
                        bool bIsUnique = Api.VLayer_IsUnique(MapID, m_uiClass, m_uiLayer);

                        // Both bounds start at zero so the struct is defined if the API leaves
                        // them unchanged.
                        uint min = 0, max = 0;
                        //get the range of scales concerned
                        Api.VLayer_GetLogScales(MapID, m_uiClass, m_uiLayer, out min, out max);

                        //update the LayerAppearancesUniqueness
                        LayerAppearancesUniqueness lauUniqueness = new LayerAppearancesUniqueness();
                        lauUniqueness.Init(bIsUnique, min, max);

                        return lauUniqueness;
                    }
                    set
                    {
                        // Scales are set only when uniqueness was switched on successfully; the
                        // bounds must satisfy 1 <= min <= max <= scale count or an exception is
                        // thrown after uniqueness has already been changed. Example: with 10
                        // scales, min 2 and max 10 pass, max 11 throws.
                        if (Api.VLayer_SetUnique(MapID, m_uiClass, m_uiLayer, value.bIsUniqueAppearance) == true)
                            if (value.bIsUniqueAppearance == true)
                                if ((value.uiMinLogScale >= 1) && (value.uiMinLogScale <= value.uiMaxLogScale) && (value.uiMaxLogScale <= OwnerDocument.GetNrScales()))
                                    Api.VLayer_SetLogScales(MapID, m_uiClass, m_uiLayer, value.uiMinLogScale, value.uiMaxLogScale);
                                else
                                    throw new InvalidParameterException(System.Reflection.MethodBase.GetCurrentMethod());
                    }
                }

                /// <summary>
                /// Run the style editor associated to the given layer, to a given scale
                /// </summary>
                /// <param name="usLogicalScale">Logical scale to edit, from 1 to the number of scales of the document</param>
                /// <returns>True if OK, false if there was an error</returns>
                public bool OpenEditor(UInt16 usLogicalScale)
                {
                    // As in the uniqueness setter, the upper bound here is inclusive: with 10
                    // scales, 10 is accepted and 0 or 11 throws.
                    if ((usLogicalScale >= 1) && (usLogicalScale <= OwnerDocument.GetNrScales()))
                        return Api.VLayer_EditParameters(MapID, m_uiClass, m_uiLayer, usLogicalScale);
                    else
                        throw new InvalidParameterException(System.Reflection.MethodBase.GetCurrentMethod(), "usLogicalScale", usLogicalScale.ToString());
                }

                /// <summary>
                /// Struct containing the information about the appearances' uniqueness of objects (see VirtualLayer.AppearancesUniqueness)
                /// </summary>
                public struct LayerAppearancesUniqueness
                {
                    /// <summary>
                    /// Represents if the appearances' uniqueness is wanted, or not
                    /// </summary>
                    public bool bIsUniqueAppearance;
                    /// <summary>
                    /// First concerned scale by the appearances' uniqueness
                    /// </summary>
                    public UInt32 uiMinLogScale;
                    /// <summary>
                    /// Last concerned scale by the appearancesu niqueness
                    /// </summary>
                    public UInt32 uiMaxLogScale;

                    /// <summary>
                    /// Init the values of the structure with some parameters
                    /// </summary>
                    /// <param name="bUniqueAppearance">Uniqueness on or off</param>
                    /// <param name="uiMinScale">First concerned scale by the appearances' uniqueness</param>
                    /// <param name="uiMaxScale">Last concerned scale by the appearancesu niqueness</param>
                    public void Init(bool bUniqueAppearance, UInt32 uiMinScale, UInt32 uiMaxScale)
                    { bIsUniqueAppearance = bUniqueAppearance; uiMinLogScale = uiMinScale; uiMaxLogScale = uiMaxScale; }
                }

                /// <summary>
                /// Known layer kinds
                /// </summary>
                public enum LayerKind
                {
                    /// <summary>
                    /// Label style layer
                    /// </summary>
                    Label = 10,

                    /// <summary>
                    /// Pie chart graph style layer
                    /// </summary>
                    Pie = 11,

                    /// <summary>
                    /// Bar chart graph style layer
                    /// </summary>
                    Bar = 12,

                    /// <summary>
                    /// Simple symbol style layer
                    /// </summary>
                    Symbol = 21,

                    /// <summary>
                    /// Grouped symbols style layer
                    /// </summary>
                    SymbolGrouped = 31,

                    /// <summary>
                    /// Raster image style layer
                    /// </summary>
                    Raster = 22,

                    /// <summary>
                    /// Track style layer
                    /// </summary>
                    Track = 23,

                    /// <summary>
                    /// Colored range style layer
                    /// </summary>
                    ColorRange = 25,

                    /// <summary>
                    /// Grouped colored ranges style layer
                    /// </summary>
                    ColorRangeGrouped = 30,

                    /// <summary>
                    /// Link to a video style layer
                    /// </summary>
                    Video = 26,

                    /// <summary>
                    /// Hypertext-like link style layer
                    /// </summary>
                    Hypertext = 27,

                    /// <summary>
                    /// Web map style layer
                    /// </summary>
                    WAM = 28,

                    /// <summary>
                    /// Projection grid style layer
                    /// </summary>
                    ProjectionGrid = 29,

                    /// <summary>
                    /// Line style layer
                    /// </summary>
                    DashedLine = 501,

                    /// <summary>
                    /// Barbed line style layer
                    /// </summary>
                    BarbedLine = 504,

                    /// <summary>
                    /// Flow line style layer
                    /// </summary>
                    Flow = 516
                }

                /// <summary>
                /// Known layer properties
                /// </summary>
                public enum LayerPropertyField
                {
                    /// <summary>
                    /// Visibility property
                    /// </summary>
                    Visible = 1,

                    /// <summary>
                    /// Direction property
                    /// </summary>
                    Arrow = 2,

                    /// <summary>
                    /// Detachment amount on X property
                    /// </summary>
                    DeltaX = 3,

                    /// <summary>
                    /// Detachment amount on Y property
                    /// </summary>
                    DeltaY = 4,

                    /// <summary>
                    /// Direction x property
                    /// </summary>
                    DeltaXArrow = 5,

                    /// <summary>
                    /// Direction y property
                    /// </summary>
                    DeltaYArrow = 6
                }
            }
        }
    }
}
