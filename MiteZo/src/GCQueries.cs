/*
 * Enumerates a map's queries by integer ID, where zero from the Api marks the end of the chain or
 * a failed lookup. GetFirst and GetNext use m_currentQuery as their cursor. Count walks the chain
 * on its own and leaves that cursor untouched.
 */
using MiteZo;

namespace MiteZo
{
/// <summary>
/// Summary description for wGCQueries.
/// </summary>
 public class GCQueries : wGCEntitiesEnum
 {
   private GCQuery m_currentQuery;
   public GCQueries(IXgoApi xgoApi, GEOMAP mapID) : base(xgoApi, mapID)
   {
     m_currentQuery = null;
   }

   public override bool Ready{ get{return (m_currentQuery != null);}}
   public override bool GetFirst()
   {
     bool bRes = false;
     int queryID = Api.GetFirstQuery(MapID);
     if (queryID != 0)
     {
       m_currentQuery = new GCQuery(Api, MapID, queryID);
       bRes = true;
     }
     return bRes;
   }
   public override bool GetNext()
   {
     bool bRes = false;
     if (Ready)
     {
       // The next query is found from the current one's ID, so after Release the walk stops.
       int queryID = Api.GetNextQuery(MapID, m_currentQuery.ID);
       if (queryID != 0)
       {
         // At the end the previous query stays current and Ready stays true; only the false return
         // marks the end.
         m_currentQuery = new GCQuery(Api, MapID, queryID);
         bRes = true;
       }
     }
     return bRes;
   }
   public override void Release()
   {
     m_currentQuery = null;
   }
   public override object GetCurrentObject()
   {
     return m_currentQuery;
   }
   /// <summary>
   /// Returns the number of queries of the map.
   /// </summary>
   public virtual uint Count
   {
           get 
		   { 
			  uint count = 0;
			  for(int queryID=Api.GetFirstQuery(MapID); queryID != 0; queryID=Api.GetNextQuery(MapID, queryID))
					 count++;
			  return count; 	 
           }
   }

   /// <summary>
   /// Returns the info of the query.
   /// </summary>
   public GCQuery this[int iQuery]
   {
     // The ID is not checked, so the wrapper is built for any value given.
     get {return new GCQuery(Api, MapID, iQuery);}
   }
   /// <summary>
   /// Returns the info of the query.
   /// </summary>
   public GCQuery this[string strQuery]
   {
           get 
		   { 
			  int queryID = Api.Query_GetID(MapID, strQuery);
			  if (queryID != 0)
				  return new GCQuery(Api, MapID, queryID);
			  else
				  return null;
           }
   }
   
}
}
