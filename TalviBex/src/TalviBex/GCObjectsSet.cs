using System;
using System.Collections;

namespace TalviBex
{
	/// <summary>
    /// IXgoApiReference class representing a list of ValtaVo objects
	/// </summary>
    [Obsolete]
    public class GCObjectsSet : GCObjects, IEnumerable
	{
        #region fields
		private GEOLIST m_list;
		private uint m_lIndex;
		private GCObject m_currentObject = null;
		#endregion fields

		#region constructors

        /// <summary>
        /// Constructor of GCObjectsSet class
        /// </summary>
        /// <param name="xgoApi">the globaly defined XgoApi representting GSAPI.DLL</param>
        /// <param name="mapID">ValtaVo map ID</param>
        /// <param name="list">list handler ID retrieved from API</param>
		public GCObjectsSet(IXgoApi xgoApi, GEOMAP mapID, GEOLIST list) : base(xgoApi, mapID)
		{
            m_list = list;
            m_lIndex = 0;
            m_currentObject = null;
        }
		#endregion constructors

        #region destructor

        /// <summary>
        /// Destructor of GCObjectsSet class
        /// </summary>
		~GCObjectsSet()
		{
			Release();
		}
		#endregion destructor

        #region overrides

        /// <summary>
        /// Determines whether GetFirst(), GetNext() and related methods can be called
        /// </summary>
        public override bool Ready
        {
            // An index of 0 means "no more items or not started", so Ready is false both before
            // GetFirst() and after the list is exhausted.
            get { return m_list.IsValid() && m_lIndex != 0;}
        }

        /// <summary>
        /// Initializes the list and retrieves the first object 
        /// </summary>
        public override bool GetFirst()
        {
            m_currentObject = null;

            // When no list handle is held, an empty native list is created here; GetFirst() then
            // returns false, but later Add calls can fill the list.
            if (!m_list.IsValid())
            {
                // Creates a new List
                m_list = Api.CreateNewList(MapID);
            }

			if(m_list.IsValid())
			{
				// List positions are 1-based: the first object is at index 1, and m_lIndex always
				// holds the position of the next object to read.
				m_lIndex = 1;
                GEOOBJECT objectHandle = Api.GetObjectFromList(MapID, m_list, m_lIndex);
				if(objectHandle.IsValid())
                {
                    m_lIndex++;
                    m_currentObject = new GCObject(Api, MapID, objectHandle);
                }
                else
                {
                    m_currentObject = null;
                    // Resetting the index to 0 makes Ready false, so GetNext() keeps returning
                    // false until GetFirst() is called again.
                    m_lIndex = 0;
				}
			}
            return m_currentObject != null;
		}

        /// <summary>
        /// Retrieves the next object of the list
        /// </summary>
        public override bool GetNext()
        {
			// When Ready is false, the previous current object is kept and false is returned.
			if(Ready)
			{
                GEOOBJECT objectHandle = Api.GetObjectFromList(MapID, m_list, m_lIndex);
				if(objectHandle.IsValid())
				{
                    m_lIndex++;
                    m_currentObject = new GCObject(Api, MapID, objectHandle);
				}
				else
				{
                    m_currentObject = null;
					m_lIndex = 0;
				}
			}
            return m_currentObject != null;
		}

        /// <summary>
        /// Explicitly remove the underlying unamanged API list 
        /// </summary>
		public void Release()
		{
            // The finalizer also calls this method, so it has to tolerate a list that was already
            // deleted; zeroing the handle keeps DeleteList from running twice.
            m_lIndex = 0;
            if(m_list.IsValid())
                Api.DeleteList(MapID, m_list);
            m_list.val = 0;
            m_currentObject = null;
		}

        /// <summary>
        /// Returns the current object while iterating
        /// </summary>
        public override Object GetCurrentObject()
        {
            return m_currentObject;
        }

        /// <summary>
        /// Returns the number of objects in the list
        /// </summary>
        public override uint Count
        {
            get { return Api.NumberOfObjectsInList(MapID, m_list); }
        }
        #endregion overrides

        /// <summary>
        /// Get the handle of the unmanaged list
        /// </summary>
        public GEOLIST ID
        {
            get { return m_list; }
        }

        /// <summary>
        /// Empties a GCObjectsSet
        /// </summary>
        public bool Clear()
        {
            return Api.ClearList(MapID, ID);
        }

        /// <summary>
        /// Adds a ValtaVo objects to the list
        /// </summary>
        public bool Add(GCObject obj)
        {
            return Api.AddObjectToList(MapID, ID, obj.Handle);
        }

        /// <summary>
        /// Sends the objects of this list to the map's selection.
        /// </summary>
        public void TransfertToSelection()
        {
            Api.TransferListToSelection(MapID, ID);
        }
        /// <summary>
        /// Adds the objects of another GCObjectsSet object to <this/>
        /// </summary>
		public bool Add(GCObjectsSet objSet)
		{
            // The other set keeps ownership of its own native list; only its members are added to
            // this one.
            return Api.AddListToList(MapID, ID, objSet.ID);
        }

        /// <summary>
        /// Removes a ValtaVo object to the list
        /// </summary>
        public bool Remove(GCObject obj)
        {
            return Api.RemoveObjectFromList(MapID, ID, obj.Handle);
        }

        /// <summary>
        /// Removes objects of GCObjectsSet that are in <this/>
        /// </summary>
        public bool Remove(GCObjectsSet objSet)
        {
            return Api.RemoveListFromList(MapID, ID, objSet.ID);
        }
        
        /// <summary>
        /// Flashes all objects in the list
        /// </summary>
        public void Flash(uint nbTime)
        {
            Api.FlashList(MapID, ID, nbTime);
        }
    }
}
