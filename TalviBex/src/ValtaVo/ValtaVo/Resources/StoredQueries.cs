using System;
using System.Collections;
using System.Collections.Generic;

using TalviBex;
using ValtaVo.ValtaVo.Data;

namespace ValtaVo.ValtaVo.Resources
{
    /// <summary>
    /// This class is for management of queries of the map.
    /// </summary>
    public class StoredQueries : MapDependent, ISignedNumericKeyCollectionR<StoredQuery>, IStringKeyCollectionR<StoredQuery>, IEnumerable<StoredQuery>
    {
        /// <summary>
        /// Creates an instance of the class.
        /// </summary>
        /// <remarks>
        /// This method is never called by user code. 
        /// </remarks>
        public StoredQueries(IXgoApi xgoApi, GEOMAP mapID) :
            base(xgoApi, mapID)
        {
        }

        /// <summary>
        /// Destroys an instance of the class.
        /// </summary>
        /// <remarks>
        /// This method is never called by user code. 
        /// </remarks>
        ~StoredQueries()
        {
        }

        /// <summary>
        /// Adds a new query to the map.
        /// </summary>
        /// <param name="strQueryName">
        /// The name of the new query.
        /// </param>
        /// <param name="queryData">
        /// The definition of the new query.
        /// </param>
        /// <returns>
        /// The created query or <b>null</b> object if the query could not be created.
        /// </returns>
        public StoredQuery Add(String strQueryName, FreeQuery queryData)
        {
            StoredQuery query = null;

            // Zero from the ID lookup means no query has that name, so an existing name is never
            // overwritten and Add returns null instead.
            if ((Api.GetQueryID(MapID, strQueryName) == 0) &&  queryData.IsValid())
            {
                if (Api.Query_Add(MapID, queryData.Handle, strQueryName))
                {
                    // The new query is fetched back by name to get the ID the map gave it; if that
                    // lookup fails, null is still returned.
                    query = this[strQueryName];
                }
            }
            return query;
        }

        /// <summary>
        /// Removes a query from the map.
        /// </summary>
        /// <param name="strQueryName">
        /// The name of the query to remove.
        /// </param>
        /// <returns>
        /// <b>true</b> if the query was removed successfully; <b>false</b> otherwise.
        /// </returns>
        public bool Remove(String strQueryName)
        {
            return Api.Query_Remove(MapID, strQueryName);
        }

        /// <summary>
        /// Removes a query from the map.
        /// </summary>
        /// <param name="iQueryID">
        /// The ID of the query to remove.
        /// </param>
        /// <returns>
        /// <b>true</b> if the query was removed successfully; <b>false</b> otherwise.
        /// </returns>
        public bool Remove(int iQueryID)
        {
            bool ret = false;
            string strQueryName = "";

            // Removal works by name only, so the ID is first turned into a name; an unknown ID
            // returns false without trying to remove anything.
            if (Api.Query_GetName(MapID, iQueryID, out strQueryName))
            {
                ret = Api.Query_Remove(MapID, strQueryName);
            }
            return ret;
        }
        #region ISignedNumericKeyCollectionR<StoredQuery> Members

        /// <summary>
        /// Gets a reference to a query of the map.
        /// </summary>
        /// <param name="iQueryID">
        /// The ID of the query.
        /// </param>
        /// <returns>
        /// The corresponding <see cref="StoredQuery"/> object.
        /// </returns>
        public StoredQuery this[int iQueryID]
        {
            get
            {
                StoredQuery query = null;
                string strQueryName;

                // The name is only used as an existence check; a missing ID gives null rather than
                // an exception.
                if (Api.GetQueryName(MapID, iQueryID, out strQueryName))
                {
                    query = new StoredQuery(Api, MapID, iQueryID);
                }
                return query;
            }
        }

        /// <summary>
        /// Checks if a query exists in the map.
        /// </summary>
        /// <param name="iQueryID">
        /// The ID of the query.
        /// </param>
        /// <returns>
        /// <b>true</b> if the query exist in the map; <b>false</b> otherwise.
        /// </returns>
        public bool Contains(int iQueryID)
        {
            string strQueryName;

            return Api.GetQueryName(MapID, iQueryID, out strQueryName);
        }

        #endregion

        #region IStringKeyCollectionR<StoredQuery> Members

        /// <summary>
        /// Gets a reference to a query of the map.
        /// </summary>
        /// <param name="strQueryName">
        /// The name of the query.
        /// </param>
        /// <returns>
        /// The corresponding <see cref="StoredQuery"/> object.
        /// </returns>
        public StoredQuery this[string strQueryName]
        {
            get
            {
                StoredQuery query = null;
                int iQueryID  = Api.GetQueryID(MapID,  strQueryName);
                // An ID of zero means the name was not found, so null is returned.
                if (iQueryID != 0)
                {
                    query = new StoredQuery(Api, MapID, iQueryID);
                }
                return query;
            }
        }

        /// <summary>
        /// Checks if a query exists in the map.
        /// </summary>
        /// <param name="strQueryName">
        /// The name of the query.
        /// </param>
        /// <returns>
        /// <b>true</b> if the query exist in the map; <b>false</b> otherwise.
        /// </returns>
        public bool Contains(string strQueryName)
        {
            // A query exists exactly when its name maps to a non-zero ID.
            return (Api.GetQueryID(MapID, strQueryName) != 0);
        }

        #endregion

        #region IEnumerable<StoredQuery> Members

        /// <summary>
        /// Gets an enumerator on the queries of the map.
        /// </summary>
        /// <returns>
        /// The enumerator.
        /// </returns>
        IEnumerator<StoredQuery> IEnumerable<StoredQuery>.GetEnumerator()
        {
            return new IntlStoredQueriesEnumerator(this);
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Gets an enumerator on the queries of the map.
        /// </summary>
        /// <returns>
        /// The enumerator.
        /// </returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return new IntlStoredQueriesEnumerator(this);
        }

        #endregion

        /// <summary>
        /// Encapsulates an enumerator for iteration over the queries of a map.
        /// </summary>
        private class IntlStoredQueriesEnumerator : IEnumerator<StoredQuery>
        {
            /// <summary>
            /// The enumerator keeps no list of queries; each step asks the map again, so its
            /// position is just the current query.
            /// </summary>
            private StoredQueries m_storedQueries;
            private StoredQuery m_currentQuery;

            internal IntlStoredQueriesEnumerator(StoredQueries storedQueries)
            {
                m_storedQueries = storedQueries;
                m_currentQuery  = null;
            }

            #region IEnumerator<StoredQuery> Members

            StoredQuery  System.Collections.Generic.IEnumerator<StoredQuery>.Current
            {
                get { return m_currentQuery; }
            }

            #endregion

            #region IDisposable Members

            void System.IDisposable.Dispose()
            {
                // Clearing the current query makes any later MoveNext start again from the first
                // query, the same as Reset.
                m_currentQuery = null;
            }

            #endregion

            #region IEnumerator Members

            object System.Collections.IEnumerator.Current
            {
                get { return m_currentQuery; }
            }

            bool System.Collections.IEnumerator.MoveNext()
            {
                int iCurrentIdx;

                // A null current query means enumeration has not started, so the first query is
                // fetched; otherwise the next one is found from the current query's ID.
                if (m_currentQuery != null)
                {
                    iCurrentIdx = m_storedQueries.Api.GetNextQuery(m_storedQueries.MapID, m_currentQuery.ID);
                }
                else
                {
                    iCurrentIdx = m_storedQueries.Api.GetFirstQuery(m_storedQueries.MapID);
                }

                // Zero from the first or next lookup marks the end. The current query is then left
                // as it was, and MoveNext returns false.
                if (iCurrentIdx != 0)
                {
                    m_currentQuery = new StoredQuery(m_storedQueries.Api, m_storedQueries.MapID, iCurrentIdx);
                }
                return (iCurrentIdx != 0);
            }

            void System.Collections.IEnumerator.Reset()
            {
                // Dropping the current query is enough to restart, because MoveNext picks the
                // first query whenever none is held.
                m_currentQuery = null;
            }

            #endregion
        }
    }
}
