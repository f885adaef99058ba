using System;
using System.Collections;

namespace TalviBex
{
	/// <summary>
    /// IXgoApiReference class representing a list of ValtaVo objects collected by iterator. 
	/// </summary>
    [Obsolete("Use ValtaVo.ValtaVo.GCObjectsFromIterator instead")]
    public class wGCObjectsFromIt : GCObjects, IEnumerable
	{
		# region fields
		private ITERATOR_KIND wItKind;
		private int lItID;
		private GEOITERATOR m_xgoIterator;
		private GCObject m_currentObject = null;
		#endregion fields

		#region constructors
        /// <summary>
        /// Constructor of the Iterator class
        /// </summary>
        /// <param name="xgoApi">the globaly defined XgoApi representting GSAPI.DLL</param>
        /// <param name="mapID">ValtaVo map ID</param>
		public wGCObjectsFromIt(IXgoApi xgoApi, GEOMAP mapID):base(xgoApi, mapID)
        {
            m_xgoIterator.val = 0;
            m_currentObject = null;
            wItKind = ITERATOR_KIND.ALLOBJECTS;
            lItID = 0;
		}

        /// <summary>
        /// Constructor of the Iterator class
        /// </summary>
        /// <param name="xgoApi">the globaly defined XgoApi representting GSAPI.DLL</param>
        /// <param name="mapID">ValtaVo map ID</param>
        /// <param name="iteratorKind">an ITERATOR_KIND value from GSAPI.DLL</param>
        /// <param name="lID">iterator code ID whose semantics depend on the type</param>
		public wGCObjectsFromIt(IXgoApi xgoApi, GEOMAP mapID, ITERATOR_KIND iteratorKind, int lID):base(xgoApi, mapID)
        {
            m_xgoIterator.val = 0;
            m_currentObject = null;
            wItKind = iteratorKind;
            lItID = lID;
		}
		#endregion constructors

        #region overrides

        /// <summary>
        /// Determines whether GetFirst(), GetNext() and related methods can be called
        /// </summary>
        public override bool Ready
        {
            get { return m_xgoIterator.IsValid(); }
        }

        /// <summary>
        /// Initializes the iterator and retrieves the first object 
        /// </summary>
        public override bool GetFirst()
        {
            m_currentObject = null;
            // Every call creates a fresh native iterator and overwrites the handle without
            // destroying the previous one, so call Release() before restarting an enumeration.
            m_xgoIterator = Api.Iterator_Create(MapID, (ushort) wItKind, lItID);
            
            if(m_xgoIterator.IsValid())
            {
                GEOOBJECT objectHandle = Api.Iterator_GetFirst(m_xgoIterator);
                if(objectHandle.IsValid())
                    m_currentObject = new GCObject(Api, MapID, objectHandle);
            }
            // Returns false both when the iterator could not be created and when it yields no
            // object; Ready tells the two apart.
            return m_currentObject != null;
		}

        /// <summary>
        /// Retrieves the next iterated object
        /// </summary>
        public override bool GetNext()
        {
            // The current object is cleared first, so after the last element GetCurrentObject()
            // returns null.
            m_currentObject = null;
            if(m_xgoIterator.IsValid())
            {
                GEOOBJECT objectHandle = Api.Iterator_GetNext(m_xgoIterator);
                if(objectHandle.IsValid())
                    m_currentObject = new GCObject(Api, MapID, objectHandle);
            }
            return m_currentObject != null;
		}

        /// <summary>
        /// Closes the iterator freeing the underlying ressources
        /// </summary>
        public override void Release()
        {
            // Release() can be called repeatedly; the handle is zeroed so that Ready turns false
            // and a second call does nothing.
            m_currentObject = null;
            if(m_xgoIterator.IsValid())
                Api.Iterator_Destroy(m_xgoIterator);
            m_xgoIterator.val = 0;
		}

        /// <summary>
        /// Returns the current object while iterating
        /// </summary>
        public override Object GetCurrentObject()
        {
            return m_currentObject;
		}

        /// <summary>
        /// Returns the number of objects filtered by the iterator
        /// </summary>
        public override uint Count
        {
			get 
			{
                uint uiNbObjects = 0;
				// Count starts an iterator only when none is running.
				bool wasReady = Ready;
				if(!wasReady)
                    GetFirst();

				if(Ready)
				{
                    uiNbObjects = (uint) Api.Iterator_GetCount(m_xgoIterator);
                    // Count releases only the iterator it started, so an enumeration in progress
                    // goes on.
                    if(!wasReady)
                        Release(); // Release the resources
				}
                
                return uiNbObjects;
			}
        }

        #endregion overrides
    }
}
