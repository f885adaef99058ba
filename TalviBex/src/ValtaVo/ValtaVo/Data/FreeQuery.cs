/*
 * Wraps one parsed query handle on a map: SetText parses text into a handle, Execute runs it, Text
 * reads it back and Dispose destroys it. Parsing and checking go through two static helpers that
 * turn the API's error code and error position into a readable description. The handle belongs to
 * this instance, so callers set text before Execute and dispose when done.
 */
using System;

using TalviBex;
using ValtaVo.ValtaVo;

namespace ValtaVo.ValtaVo.Data
{
    public class FreeQuery : MapDependent, IDisposable
    {
        /// <summary>
        /// Starts as a default handle, so IsValid is false and Text returns an empty string until
        /// SetText succeeds.
        /// </summary>
        private GEOQUERY m_queryHandle = new GEOQUERY();
        /// <summary>
        /// Holds the description from the last SetText parse; IsTextOK never writes to it.
        /// </summary>
        private string m_strLastError = "";

        public FreeQuery(IXgoApi xgoApi, GEOMAP mapID)
            : base(xgoApi, mapID)
        {
        }

        internal GEOQUERY Handle
        {
            get
            {
                return m_queryHandle;
            }
        }

        public bool IsValid()
        {
            return m_queryHandle.IsValid();
        }

        public string Text
        {
            get
            {
                string strPseudoSQL = "";
                if (m_queryHandle.IsValid())
                    Api.Query_GetText(MapID, m_queryHandle, out strPseudoSQL);
                return strPseudoSQL;
            }
        }

        /// <summary>
        /// The new handle is built before the old one is freed, so when parsing fails the exception
        /// leaves the previous query in place and usable. Only after a successful parse does
        /// Dispose release the old handle.
        /// </summary>
        public void SetText(string strPseudoSQL)
        {
            m_strLastError = "";
            GEOQUERY hQuery = CreateQuery(Api, MapID, strPseudoSQL, ref m_strLastError);
            if (!hQuery.IsValid())
                throw new ErrorInQueryStatementException(System.Reflection.MethodBase.GetCurrentMethod(), m_strLastError);
            Dispose();
            m_queryHandle = hQuery;
        }

        /// <summary>
        /// Checks a statement without creating or replacing a handle; the description is filled on
        /// failure and set to empty otherwise.
        /// </summary>
        public bool IsTextOK(string strQueryStatement, ref string strErrorDescription)
        {
            return IsQueryOK(Api, MapID, strQueryStatement, ref strErrorDescription);
        }

        public bool IsTextOK(string strQueryStatement)
        {
            string strErrorDescription = "";
            return IsQueryOK(Api, MapID, strQueryStatement, ref strErrorDescription);
        }

        #region ErrorHandling
        /// <summary>
        /// Gets the last parse error. Parse errors are not necessarily due to a programming error as the SQL language can be modified in a future.
        /// </summary>
        public string LastParseError                        
        {
            get
            {
                return m_strLastError;
            }
        }
        #endregion ErrorHandling

        /// <summary>
        /// Passes the handle as stored, so calling this before a successful SetText or after
        /// Dispose hands the API a zero handle.
        /// </summary>
        public bool Execute()
        {
            return Api.Query_Execute(MapID, m_queryHandle);
        }

        #region IDisposable Members
        public void Dispose()
        {
            if (m_queryHandle.val != 0)
                Api.Query_Destroy(m_queryHandle);
            // Zeroing the value after destroying makes a second Dispose skip the destroy call.
            m_queryHandle.val = 0;
        }
        #endregion

        /// <summary>
        /// Returns the handle even when it is invalid, and callers test IsValid. The error position
        /// comes back unsigned and is cast to int for the message lookup.
        /// </summary>
        internal static GEOQUERY CreateQuery(IXgoApi api, GEOMAP mapID, string strQueryText, ref string strErrorDescription)
        {
            strErrorDescription = "";
            var errorCode = new GEOQUERYPARSER_ERROR();
            uint iErrorPosition = 0;
            GEOQUERY hQuery = api.Query_CreateFromText(mapID, strQueryText, ref errorCode, ref iErrorPosition);
            if (!hQuery.IsValid())
                api.Query_GetErrorString(mapID, errorCode, (int)iErrorPosition, out strErrorDescription);
            return hQuery;
        }

        internal static bool IsQueryOK(IXgoApi api, GEOMAP mapID, string strQueryText, ref string strErrorDescription)
        {
            bool bIsOK = false;
            strErrorDescription = "";

            var errorCode = new GEOQUERYPARSER_ERROR();
            uint iErrorPosition = 0;
            bIsOK = api.Query_IsOK(mapID, strQueryText, ref errorCode, ref iErrorPosition);
            if (!bIsOK)
                api.Query_GetErrorString(mapID, errorCode, (int)iErrorPosition, out strErrorDescription);

            return bIsOK;
        }
    }
}
