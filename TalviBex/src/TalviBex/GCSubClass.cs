using System;

namespace TalviBex
{
    /// <summary>
    /// IXgoApiReference class representing a ValtaVo object's subclass
    /// </summary>
	/// <seealso cref="ValtaVo.Data.Subclass">ValtaVo.Data.Subclass</seealso>
    [Obsolete("Use ValtaVo.ValtaVo.Data.Subclass instead")]
    public class GCSubClass : wGCBase
    {
        #region fields
        private uint m_iClass;
        private uint m_iSubClass;
        #endregion fields

        #region constructors
        /// <summary>
        /// Constructor of the GCSubClass class
        /// </summary>
        /// <param name="mapID">map ID retrieved from XgoApi</param>
        /// <param name="ClassID">ValtaVo class ID of the subclass</param>
        /// <param name="SubClassID">ValtaVo subclass ID retrieved from API</param>
        public GCSubClass(IXgoApi xgoApi, GEOMAP mapID, uint ClassID, uint SubClassID):base(xgoApi, mapID)
        {
            m_iClass = ClassID;
            m_iSubClass = SubClassID;
        }
        #endregion constructors

        #region properties
        /// <summary>
        /// Gets ValtaVo class ID of the subclass represented by the instance
        /// </summary>
        public uint ClassID
        {
            get { return m_iClass; }
        }

        /// <summary>
        /// Gets ValtaVo subclass ID of the subclass represented by the instance
        /// </summary>
        public uint ID
        {
            get { return m_iSubClass; }
        }

        /// <summary>
        /// Gets name of the subclass represented by the instance
        /// </summary>
        public string Name
        {
            get
            {
                string strSubClassName;
                // The API identifies subclasses by the pair (class, subclass); a subclass ID alone
                // is not unique.
                Api.GetSubTypeName(MapID, m_iClass, m_iSubClass, out strSubClassName);
                return strSubClassName;
            }
            set
            {
                string strClassName;
                Api.GetTypeName(MapID, m_iClass, out strClassName);
                // The API renames by names rather than IDs, so both the class name and the current
                // subclass name are read first.
                Api.ChangeSubTypeName(MapID, strClassName, Name, value);
            }
        }

        /// <summary>
        /// Gets objects representing a subclass
        /// </summary>
        public GCObjects Objects
        {
            get
            {
                // The iterator ID packs the class into the low word and the subclass into the high
                // word. For example, class 3 and subclass 2 give 0x00020003. Both IDs are
                // truncated to 16 bits.
                uint lID = TalviBex.Tools.Win32.MakeLong((ushort)m_iClass, (ushort)m_iSubClass);
                return new wGCObjectsFromIt(Api, MapID, ITERATOR_KIND.TYPESUBTYPE, (int) lID);
            }
        }

        /// <summary>
        /// Gets fields of a subclass
        /// </summary>
        public GCFields Fields
        {
            get
            {
                return new GCFields(Api, MapID, m_iClass, m_iSubClass);
            }
        }

        /// <summary>
        /// Gets virtual layers associated to a subclass
        /// </summary>
        public GCVirtualLayers VLayersAssociated
        {
            get
            {
                return new wGCVLayersFromAsso(Api, MapID, ClassID, ID);
            }
        }

        #endregion properties

        #region methods
        /// <summary>
        /// Creates a new ValtaVo field array
        /// </summary>
        public GCFieldValues Create_FieldValues()
        {
            GEOHFIELD hFields = Api.Fields_Create(MapID, ClassID, ID);
            if (hFields.IsValid())
                return new GCFieldValues(Api, MapID, ClassID, ID, hFields);
            // Returns null when the API cannot create a field array for this subclass.
            return null;
        }

        /// <summary>
        /// Creates a 'Point' object
        /// </summary>
        /// <param name="xPosition">XTo and XFrom of the created object</param>
        /// <param name="yPosition">YTo and YFrom of the created object</param>
        public GCObject Create_Object(int xPosition, int yPosition)
        {
            uint lKind = GetKind();
            // Objects can be created from a single point only for kinds 0x01 and 0x03; for any
            // other kind null is returned without calling the API.
            if (lKind == 0x01 || lKind == 0x03)
            {
                GEOOBJECT hObject = Api.CreateObject(MapID, ClassID, ID, xPosition, yPosition);
                if (hObject.IsValid())
                    return new GCObject(Api, MapID, hObject);
            }

            return null;
        }

        /// <summary>
        /// Creates a 'Link' object
        /// </summary>
        /// <param name="xPosition">XTo and YTo of the created object</param>
        /// <param name="yPosition">XFrom and YFrom of the created object</param>
        /// <param name="fields">fields of the created object</param>
        public GCObject Create_Object(int xPosition, int yPosition, GCFieldValues fields)
        {
            uint lKind = GetKind();
            // The same kind check as the point overload applies here; fields must not be null,
            // because its Handle is read.
            if (lKind == 0x01 || lKind == 0x03)
            {
                GEOOBJECT hObject = Api.CreateObjectWithFields(MapID, ClassID, ID, xPosition, yPosition, fields.Handle);
                if (hObject.IsValid())
                    return new GCObject(Api, MapID, hObject);
            }
            return null;
        }

        /// <summary>
        /// Creates a 'Multi-point' or a 'Polygon' object
        /// </summary>
        /// <param name="geometry">the geometry of the created object</param>
        /// <param name="fields">fields of the created object</param>
        public GCObject Create_Object(GCGeometry geometry, GCFieldValues fields)
        {
            // This overload does no kind check; the API alone decides whether the geometry fits
            // the subclass.
            GEOOBJECT hObject = Api.CreateObjectExtWithFields(MapID, ClassID, ID, geometry.Handle, fields.Handle);
            if (hObject.IsValid())
                return new GCObject(Api, MapID, hObject);
            return null;
        }

        private uint GetKind()
        {
            return Api.GetSubTypeKind(MapID, ClassID, ID);
        }
        #endregion methods
    }
}
