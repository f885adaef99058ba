using System;
using System.Collections;
using System.Collections.Generic;

namespace MiteZo
{
    /// <summary>
    /// Represents enumerable object collections from XGO API iterators.
    /// Every collection-like object should be derived from this one.
    /// </summary>
    public class wGCEntitiesEnum : wGCBase, IEnumerable
    {
        public wGCEntitiesEnum(IXgoApi xgoApi, GEOMAP mapID) : base(xgoApi, mapID) { }
        public wGCEntitiesEnum(IXgoApi xgoApi) : base(xgoApi) { }

        /// <summary>
        /// Returns a value indicating whether the enumerator ready.
        /// </summary>
        public virtual bool Ready
        {
            // The base class is never ready and GetFirst fails, so enumerating it directly yields
            // nothing; derived classes supply the cursor.
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Sets the current position to the first available element in collection.
        /// </summary>
        /// <returns>True on success, false on failure. </returns>
        public virtual bool GetFirst()
        {
            return false;
        }

        /// <summary>
        /// Advances the enumerator to the next element of the collection.
        /// </summary>
        /// <returns>True on success, false on failure. </returns>
        /// <remarks>If there is no more elements, method returns false.
        /// Otherwise, current position is set to the next element of the collection.
        /// </remarks>
        public virtual bool GetNext()
        {
            return false;
        }

        /// <summary>
        /// Releases enumerator. 
        /// </summary>
        public virtual void Release() { }

        /// <summary>
        /// Gets object from current position of the enumerator. 
        /// </summary>
        /// <returns></returns>
        public virtual object GetCurrentObject()
        {
            return null;
        }

        public virtual IEnumerator GetEnumerator()
        {
            // The enumerator keeps no position of its own; the cursor lives in this object, so
            // overlapping enumerations of one instance share it.
            return new EntitiesEnumerator(this);
        }

        private class EntitiesEnumerator : IEnumerator
        {
            private wGCEntitiesEnum m_entities;

            public EntitiesEnumerator(wGCEntitiesEnum entities)
            {
                m_entities = entities;
            }

            #region IEnumerator Members

            public bool MoveNext()
            {
                bool bSuccess = false;

                // Ready decides between starting and advancing: the first MoveNext calls GetFirst,
                // later ones call GetNext.
                if (!m_entities.Ready)
                    bSuccess = m_entities.GetFirst();
                else
                {
                    bSuccess = m_entities.GetNext();
                    // The iterator is released only when GetNext runs out; when GetFirst fails on
                    // an empty collection, nothing is released here.
                    if (!bSuccess)
                        m_entities.Release();
                }
                return bSuccess;
            }

            public object Current
            {
                get 
                {
                    if (!m_entities.Ready)
                        throw new InvalidOperationException();

                    return m_entities.GetCurrentObject();
                }
            }

            public void Reset()
            {
                // Reset releases the iterator instead of rewinding it, so the next MoveNext starts
                // over through GetFirst once Ready is false.
                m_entities.Release();
            }

            #endregion
        }
    }
}
