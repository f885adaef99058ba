using MiteZo;

namespace MiteZo
{
	/// <summary>
	/// Summary description for GCQuery.
	/// </summary>
    public class GCQuery : wGCBaseReleasable
    {
    
        int m_queryID;
        /// <summary>
        /// The handle is fetched lazily from the query id on first use.
        /// </summary>
        GEOQUERY m_hQuery;
        public GCQuery(IXgoApi xgoApi, GEOMAP mapID, int QueryID) : base(xgoApi, mapID)
        {
            m_queryID = QueryID;
            m_hQuery.val=0;
      
        }
  
        /// <summary>
        /// The handle field is cleared after destruction, so a second Release does
        /// nothing.
        /// </summary>
        public override void Release()
        {
            if (m_hQuery.IsValid())
            {
                Api.Query_Destroy(m_hQuery);
                m_hQuery.val = 0;
            }
        }
        public bool Execute()
        {
            // Execute fetches the handle first if it has not been obtained yet.
            return (Api.Query_Execute(MapID, Handle));
        }
      
        public GEOQUERY Handle
        {
          get
          {
            // An invalid handle is fetched again on each access until the native lookup succeeds.
            if (!m_hQuery.IsValid())
              m_hQuery = Api.Query_Get(MapID, ID);
            return m_hQuery;
          }
        }
      
        public int ID
        {
            get {return m_queryID;}
        }
        
        /// <summary>
        /// Returns the name of the query.
        /// </summary>
        public string Name
        {
            get
            {
                string qName;
                // Name is looked up by id and needs no handle, unlike Text.
                Api.Query_GetName(MapID, ID, out qName);
                return qName;
            }
        }
        /// <summary>
        /// Returns the query text.
        /// </summary>
        public string Text
        {
            get
            {
                string qText;
                Api.Query_GetText(MapID, Handle, out qText);
                return qText;
            }
        }
	}
}
