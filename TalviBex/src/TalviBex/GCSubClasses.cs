using System;

namespace TalviBex 
{
    /// <summary>
    /// IXgoApiReference class representing a collection of subclasses
    /// </summary>
	/// <seealso cref="ValtaVo.Data.Subclassed">ValtaVo.Data.Subclassed</seealso>
    [Obsolete("Use ValtaVo.ValtaVo.Data.Subclassed instead")]
    public class GCSubClasses : wGCEntitiesEnum
    {
        # region fields
        private GCSubClass m_currentSubClass;
        private uint m_iClass;
        #endregion fields

        #region constructors
        /// <summary>
        /// Constructor of the GCSubClasses class
        /// </summary>
        /// <param name="mapID">map ID retrieved from XgoApi</param>
        /// <param name="classID">class ID retrieved from XgoApi</param>
        public GCSubClasses(IXgoApi xgoApi, GEOMAP mapID, uint classID):base(xgoApi, mapID)
        {
            m_iClass = classID;
            m_currentSubClass = null;
        }
        #endregion constructors

        #region overrides
        /// <summary>
        /// Determines whether GetFirst(), GetNext() and all related methods can be called
        /// </summary>
        public override bool Ready
        {
            // Ready depends only on having a current subclass, and GetNext() relies on it to find
            // the previous ID.
            get { return (m_currentSubClass != null); }
        }

        /// <summary>
        /// Retrieves the first subclass from the map
        /// </summary>
        public override bool GetFirst()
        {
            bool success = false;
            uint lSubClassID = Api.GetFirstSubType(MapID, m_iClass);
            // A subclass ID of 0 means the class has no subclasses.
            if (lSubClassID != 0)
            {
                m_currentSubClass = new GCSubClass(Api, MapID, m_iClass, lSubClassID);
                success = true;
            }
            return success;
        }

        /// <summary>
        /// Retrieves the next subclass from the map
        /// </summary>
        public override bool GetNext()
        {
            bool success = false;
            if (Ready)
            {
				// The API walks subclasses by their previous ID, so each step depends on the
				// subclass held by the current wrapper.
				uint lSubClassID = Api.GetNextSubType(MapID, m_iClass, m_currentSubClass.ID);
                if (lSubClassID != 0)
                {
                    m_currentSubClass = new GCSubClass(Api, MapID, m_iClass, lSubClassID);
                    success = true;
                }
            }
            return success;
        }

        /// <summary>
        /// Clears all pending enumerations
        /// </summary>
        public override void Release()
        {
            m_currentSubClass = null;
        }

        /// <summary>
        /// Returns the current object while iterating
        /// </summary>
        public override Object GetCurrentObject()
        {
            return m_currentSubClass;
        }

        /// <summary>
        /// Returns the number of subclasses in a class
        /// </summary>
        public virtual uint Count
        {
            get
            {
                uint count = 0;
                // Count walks the whole chain separately, so it does not disturb an enumeration in
                // progress.
                uint lSubClassID = Api.GetFirstSubType(MapID, m_iClass);
                
                while (lSubClassID != 0)
                {
                    count++;
                    lSubClassID = Api.GetNextSubType(MapID, m_iClass, lSubClassID);
                }
                return count;
            }
        }

        /// <summary>
        /// Gets a subclass from its ID
        /// </summary>
        /// <param name="subClassID">the ValtaVo class ID (see ValtaVo API documentation)</param>
        public virtual GCSubClass this[uint subClassID]
        {
            // No existence check is made: any ID gives a wrapper, unlike the name indexer, which
            // returns null for an unknown name.
            get { return new GCSubClass(Api, MapID, m_iClass, subClassID); }
        }

        /// <summary>
        /// Gets a subclass from its name
        /// </summary>
        /// <param name="strSubClass">the ValtaVo class name</param>
        public GCSubClass this[string strSubClass]
        {
            get
            {
                string strClassName;
                Api.GetTypeName(MapID, m_iClass, out strClassName);
                // Subclass lookup by name needs the class name, which is fetched first from the
                // class ID.
                uint lSubClassID = Api.GetSubTypeNumber(MapID, strClassName, strSubClass);
                if (lSubClassID != 0)
                    return new GCSubClass(Api, MapID, m_iClass, lSubClassID);
                return null;
            }
        }
        #endregion overrides

        #region methods
        /// <summary>
        /// Adds a ValtaVo subclass
        /// </summary>
        /// <param name="strSubClass">name of the subclass</param>
        /// <param name="Kind">GEOMETRY_KIND value</param>
        public bool Add(string strSubClass, GEOMETRY_KIND Kind)
        {
            bool bAdded = false;
            // The API takes an array of requests; a single-element array adds one subclass.
            var pAddTSTF = new GEOADDTSTF[1] { new GEOADDTSTF() };

            // Init() runs before the fields are set, so the assignments below are not overwritten.
            pAddTSTF[0].Init();
            pAddTSTF[0].xatType = (ushort) m_iClass;
            pAddTSTF[0].xatSubTypeName = strSubClass;
            pAddTSTF[0].xatKind = (int) Kind;

			Api.AddTypeSubTypeFields(MapID, ref pAddTSTF);

            // Success is judged only by the ADDED flag written back into the request; every other
            // flag value gives false.
            if (pAddTSTF[0].xatFlags == TSTF_ADD_FLAG.ADDED)
                bAdded = true;

            return bAdded;
        }
        #endregion methods
    }
}
