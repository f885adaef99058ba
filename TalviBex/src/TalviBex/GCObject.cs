using System;

namespace TalviBex
{
    /// <summary>
    /// IXgoApiReference class representing a ValtaVo object
    /// </summary>
    /// <seealso cref="ValtaVo.Data.MapObject">ValtaVo.Data.MapObject</seealso>
    [Obsolete("Use ValtaVo.ValtaVo.Data.MapObject instead")]
    public class GCObject : wGCBase
    {
        #region fields
        /// <summary>
        /// Each instance holds an ID, a handle, or both; whichever is missing is filled in from the
        /// other.
        /// </summary>
        private GEOOBJECTID m_ObjectID;
        private GEOOBJECT m_ObjectHandle;
        #endregion fields

        #region constructors
        /// <summary>
        /// Constructor of the GCObject class
        /// </summary>
        /// <param name="mapID">map ID retrieved from XgoApi</param>
        /// <param name="ObjectID">object ID retrieved from XgoApi</param>
        public GCObject(IXgoApi xgoApi, GEOMAP mapID, GEOOBJECTID ObjectID):base(xgoApi, mapID)
        {
            m_ObjectID = ObjectID;
            // The handle is resolved lazily in the Handle getter the first time it is needed.
            m_ObjectHandle.val = 0;
        }

        /// <summary>
        /// Constructor of the GCObject class
        /// </summary>
        /// <param name="mapID">map ID retrieved from XgoApi</param>
        /// <param name="objectHandle">object handle retrieved from XgoApi</param>
        public GCObject(IXgoApi xgoApi, GEOMAP mapID, GEOOBJECT objectHandle):base(xgoApi, mapID)
        {
            m_ObjectHandle = objectHandle;
            m_ObjectID = Api.GetObjectID(mapID, m_ObjectHandle);
        }
        #endregion constructors

        #region properties
        /// <summary>
        /// Gets ValtaVo ID of the object represented by the instance
        /// </summary>
        public GEOOBJECTID ID
        {
            get { return m_ObjectID; }
        }

        /// <summary>
        /// Gets the handle of the object represented by the instance
        /// </summary>
        public GEOOBJECT Handle
        {
            get
            {
                // The handle is looked up once and then cached; after that it is never refreshed
                // from the ID.
                if (m_ObjectID.IsValid() && !m_ObjectHandle.IsValid())
                    m_ObjectHandle = Api.GetObjectFromID(MapID, m_ObjectID);
                return m_ObjectHandle;
            }
        }

        /// <summary>
        /// Gets the name of the object represented by the instance
        /// </summary>
        public string Name
        {
            get
            {
                string strName;
                Api.GetObjectName(MapID, Handle, out strName);
                return strName;
            }
        }

        /// <summary>
        /// Gets the ValtaVo class of the object represented by the instance
        /// </summary>
        public GCClass Class
        {
            get
            {
                // Each property read queries the API again and returns a new wrapper, so repeated
                // reads are not cached.
                uint lClassID = Api.GetObjectType(MapID, Handle);
                return new GCClass(Api, MapID, lClassID);
            }
        }

        /// <summary>
        /// Gets the ValtaVo subclass of the object represented by the instance
        /// </summary>
        public GCSubClass SubClass
        {
            get
            {
                uint lClassID = Api.GetObjectType(MapID, Handle);
                uint lSubClassID = Api.GetObjectSubType(MapID, Handle);
                return new GCSubClass(Api, MapID, lClassID, lSubClassID);
            }
        }

        /// <summary>
        /// Gets ValtaVo fields of the object represented by the instance
        /// </summary>
        public GCFieldValues Fields
        {
            get
            {
                GEOHFIELD hFields = Api.Fields_Get(MapID, Handle);
                // Reading Class and SubClass here costs two more type queries through Handle.
                return new GCFieldValues(Api, MapID, Class.ID, SubClass.ID, hFields);
            }
        }
        #endregion properties

        #region methods
        /// <summary>
        /// Flashes the object represented by the instance
        /// </summary>
        public void Flash(uint nbFlash)
        {
            Api.FlashObject(MapID, this.Handle, nbFlash);
        }
        #endregion methods
    }
}
