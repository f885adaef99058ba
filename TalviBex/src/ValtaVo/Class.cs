using System;
using System.Collections.Generic;

namespace ValtaVo
{
	namespace ValtaVo
	{
		namespace Data
		{
            //-------------------------------------
            //        Class Class       
            //-------------------------------------
            /// <summary>
            /// This class is the middle class between layer and subclass
            /// An object of this class represents a class either created in the structure definition 
            /// or in your code thanks to the CASL function DEFINECLASS
            /// </summary>
			public class Class : MapDependent, IMapStructureClassification
			{
                private UInt32 m_uiClassID;

				internal Class(TalviBex.IXgoApi xgoApi, TalviBex.GEOMAP mapID, UInt32 ClassID)
					: base(xgoApi, mapID)
                {
					m_uiClassID = ClassID;
				}
                /// <summary>
                /// create a object class that is the object associated to the name 
                /// </summary>
                /// <param name="xgoApi">Reference to GCXgo api</param>
                /// <param name="mapID">Handle on open map. Use the Open or New method to acquire this handle</param>
                /// <param name="strName">Name of the existing class</param>
                internal Class(TalviBex.IXgoApi xgoApi, TalviBex.GEOMAP mapID, string strName)
					: base(xgoApi, mapID)
				{
					// A class id of zero means the name is unknown, which is rejected with an
					// exception instead of building an unusable object.
					m_uiClassID = Api.GetTypeNumber(MapID, strName);

                    if (m_uiClassID == 0)
                        throw new InvalidParameterException(System.Reflection.MethodBase.GetCurrentMethod(), "strName", strName);
				}

                /// <summary>
                /// Gets the ID of the current class
                /// </summary>
				public UInt32 ID
				{
					get
					{
						return m_uiClassID;
					}
                }
                /// <summary>
                /// Gets the name of the current class
                /// </summary>
				public string Name
				{
					get
					{
						string typeName;
						Api.GetTypeName(MapID, m_uiClassID, out typeName);
						return typeName;
					}
				}

                /// <summary>
                /// Changes the name of the current class. Be careful not to change a class name that's still used in some VirtualLayers 
                /// </summary>
                /// <param name="strNewName">New name for the current class</param>
                /// <returns>True if the change was done successfuly, false if unsuccessful renaming</returns>
				public bool ChangeName(string strNewName)
				{
					//it is necessary that both the old name exist and the new name has to be valid but unused
                    if ((strNewName != null) && (strNewName != "")) //check a new name is given
						return Api.ChangeTypeName(MapID, Name, strNewName);
                    else
                        throw new EmptyOrNullNameException(System.Reflection.MethodBase.GetCurrentMethod());
				}

                /// <summary>
                /// Gets the subclasses' iterator of the current class
                /// </summary>
				public Subclasses Subclasses
				{
					get
					{
						return new Subclasses(Api, MapID, m_uiClassID);
					}
				}
                /// <summary>
                /// Gets the common fields iterator of the current class
                /// </summary>
				public Fields Fields
				{
					get
					{
						// Subclass 0 selects the fields common to the class itself.
						return new Fields(Api, MapID, m_uiClassID, 0);
					}
				}

                /// <summary>
                /// Gets the layers that are making use of the current class. An empty list shows that the class is absent in the structure definition
                /// </summary>
                private List<VirtualLayer> ReferencingLayers
				{
					get
					{
						return GetTSTReferencingLayers(Api, MapID, m_uiClassID, 0);
					}
				}

                /// <summary>
                /// Gets an iterator to loop through the objects of the current class/subclass
                /// </summary>
                /// <returns>An object iterator.</returns>
                public ObjectsIterator GetObjects()
                {
                    // The factory may return null, in which case null is returned without setting
                    // the class filter.
                    ObjectsIterator oiResult = Application.ObjectsFactory.CreateObjectsIterator(MapID);
                    if (oiResult != null)
                        oiResult.SetClassSubclassIterator(ID, 0);
                    return oiResult;
                }

                /// <summary>
                /// return layers using the class number and the subclass number
                /// </summary>
                /// <param name="api">Reference to GCXgo api</param>
                /// <param name="mapID">current access map handle</param>
                /// <param name="uiClassID">id of the class to find</param>
                /// <param name="uiSubclassID">id of the subclass to find; 0 if layers using the subclass or any other subclass</param>
                /// <returns>A list of the layers using the given class/subclass</returns>
                internal static List<VirtualLayer> GetTSTReferencingLayers(TalviBex.IXgoApi api, TalviBex.GEOMAP mapID, UInt32 uiClassID, UInt32 uiSubclassID)
                {
                    List<VirtualLayer> vlLayersList = new List<VirtualLayer>();
                    TalviBex.GEOTYPESUBTYPE[] aTypeSubType;

                    // A zero return means no layer uses the class, giving an empty list; the type
                    // and subtype entries become the layer's class and layer ids.
                    if (api.VLayer_Get(mapID, uiClassID, uiSubclassID, out aTypeSubType) != 0)
                    {
                        for (UInt32 uiTSTCounter = 0; uiTSTCounter < aTypeSubType.Length; uiTSTCounter++)
                            vlLayersList.Add(new VirtualLayer(api, mapID, aTypeSubType[uiTSTCounter].Type, aTypeSubType[uiTSTCounter].SubType));
                    }
                    return vlLayersList;
                }
			}
		}
	}
}
