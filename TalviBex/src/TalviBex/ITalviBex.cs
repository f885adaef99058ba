namespace TalviBex
{
    using System;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Object List Enumeration.
    /// </summary>
    [Obsolete("Use ValtaVo.ValtaVo.Resources.NamedObjectLists instead")]
    public class GCObjectLists : wGCEntitiesEnum
    {
        #region members
        /// <summary>
        /// Internal Use.
        /// </summary>
        private int m_lListID;
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="xgoApi"></param>
        /// <param name="mapID"></param>
        public GCObjectLists(IXgoApi xgoApi, GEOMAP mapID)
            : base(xgoApi, mapID)
        {
            m_lListID = 0;
        }
        /// <summary>
        /// Internal Use.
        /// </summary>
        public override bool Ready { get { return m_lListID != 0; } }
        /// <summary>
        /// Get first list of the enumeration if any.
        /// </summary>
        /// <returns>True and false depending on whether the enumeration is empty.</returns>
        public override bool GetFirst()
        {
            m_lListID = Api.List_GetFirst(MapID);
            return Ready;
        }
        /// <summary>
        /// Get next list of the enumeration until the end.
        /// </summary>
        /// <returns>False is there is no more lists</returns>
        public override bool GetNext()
        {
            // Once the walk has ended, calling GetNext again passes zero to the native call.
            m_lListID = Api.List_GetNext(MapID, m_lListID);
            return Ready;
        }

        /// <summary>
        /// Internal Use.
        /// </summary>
        public override void Release()
        {
            m_lListID = 0;
        }

        /// <summary>
        /// Get current list.
        /// </summary>
        /// <returns>A GCObjectList (if it is still valid).</returns>
        public override object GetCurrentObject()
        {
            GCObjectList objList = null;
            if (m_lListID != 0)
            {
                objList = new GCObjectList(Api, MapID, m_lListID);
            }
            return objList;
        }

        /// <summary>
        /// Add a List with a given name.
        /// </summary>
        /// <param name="Name"></param>
        /// <returns>
        /// The new list
        /// </returns>
        public GCObjectList Add(string Name)
        {
            // The native create call returns zero on failure, and in that case null is returned.
            int ret = Api.List_Create(MapID, Name);
            GCObjectList objList = null;
            if (ret != 0)
            {
                objList = new GCObjectList(Api, MapID, ret);
            }
            return objList;
        }

        /// <summary>
        /// Removes a list from the enumeration.
        /// </summary>
        /// <param name="objList"></param>
        /// <returns>
        /// True or false indicating wether the list has been removed.
        /// </returns>
        public bool Remove(GCObjectList objList)
        {
            // A null list throws here before the native call is made.
            return Api.List_Destroy(MapID, objList.ID);
        }
    }
    /// <summary>
    /// Class representing a Named Object List.
    /// </summary>
    [Obsolete("Use ValtaVo.ValtaVo.Resources.NamedObjectsList instead")]
    public class GCObjectList : wGCBase
    {
        /// <summary>
        /// Internal Use.
        /// </summary>
        private int m_ID;
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="xgoApi"></param>
        /// <param name="mapID"></param>
        /// <param name="listID"></param>
        public GCObjectList(IXgoApi xgoApi, GEOMAP mapID, int listID) : base(xgoApi, mapID)
        {
            m_ID = listID;
        }

        /// <summary>
        /// Returns an enumeration of the objects of the list.
        /// </summary>
        public GCObjects Objects
        {
            get { return new wGCObjectsFromIt(Api, MapID, ITERATOR_KIND.LISTS, m_ID); }
        }

        /// <summary>
        /// Get the name of the list.
        /// </summary>
        /// 
        public string Name
        {
            get
            {
                string ret;
                // Any string the native call writes out is returned unchecked, even when the
                // lookup fails.
                Api.List_GetName(MapID, m_ID, out ret);
                return ret;
            }
        }
        /// <summary>
        /// Get the internal ID of the list.
        /// </summary>
        public int ID
        {
            get { return m_ID; }
        }
        /// <summary>
        /// Add an Object into the List.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>
        /// True of false indicating wether the object was added.
        /// </returns>
        public bool Add(GCObject obj)
        {
            return Api.List_AddObject(MapID, m_ID, obj.Handle);
        }
        /// <summary>
        /// Remove an Object from the List.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>
        /// True or false indicating wether the object was removed.
        /// </returns>
        public bool Remove(GCObject obj)
        {
            return Api.List_RemoveObject(MapID, m_ID, obj.Handle);
        }
    }
}
