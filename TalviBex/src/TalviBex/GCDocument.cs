using System;

using System.Windows.Forms;

namespace TalviBex
{
    ////This class is deprecated
    /** class to contain map. */
    [System.Obsolete("Use ValtaVo.ValtaVo.GCDocument instead")] public class GCDocument : wGCBase
    {
        /// <summary>
        /// Only keeps the API and map handle. Every property below builds a new wrapper on each
        /// access.
        /// </summary>
        public GCDocument(IXgoApi xgoApi, GEOMAP mapID) : base(xgoApi, mapID)
        {
        }   

        #region properties

        #region public properties

        /** the id of the document in xgo kernel */
        public GEOMAP ID { get { return MapID; } } 

        /** return the legends */
        public GCLegends Legends { get { return new GCLegends(Api, MapID); } }

        /** return the positions */
        public GCPositions Positions { get { return new GCPositions(Api, MapID);  } } 
        
        /** return queries */
        public GCQueries Queries { get { return new GCQueries(Api, MapID); } } 

        /** return the contexts */
        public GCContexts Contexts { get { return new GCContexts(Api, MapID);  } }

        /** return tabs in the document */
        public GCTabs Tabs { get { return new GCTabs(Api, MapID);  } }

        /** return objects in this document */
        public GCObjects Objects { get {  return new wGCObjectsFromIt(Api, MapID);  } }    

        /** return selected objects in this document */ 
        public GCObjects Selection { get { return new wGCObjectsFromIt(Api, MapID, ITERATOR_KIND.LISTS, -1);  } }   

        /** return memory objects in this document */
        public GCObjects MemoryObjectList { get { return new wGCObjectsFromIt(Api, MapID, ITERATOR_KIND.LISTS, -2);  } }   

        /** return an object containing an array of lists */
        public GCObjectLists ObjectLists { get { return new GCObjectLists(Api, MapID);  } }

        /** return the classes in this document */
        public GCClasses Classes { get { return new GCClasses(Api, MapID);  } }

        /** return the fields in this document */
        public GCFields Fields { get { return new GCFields(Api, MapID, 0, 0);  } }    

        #endregion public properties
    
		#region misc properties

		/** the document name */
		public string Name
		{
			get
			{
				string name = "";
				Api.GetMapName(ID, out name);
				return name;
			}
		}
	  
		#endregion misc properties

        #endregion properties
  
        #region public methods

        /** test if this document is valid */
        public bool IsValid()
        {
            // The map must be valid and still known to the kernel, starting from GetFirstMap.
            bool valid = MapID.IsValid();

            // Test if New map is obtained
            if (valid)
            {
                valid = false;
                GEOMAP mapId = Api.GetFirstMap();
                while (mapId.IsValid())
                {
                    if (mapId.val == MapID.val)
                    {
                        valid = true;
                        break;
                    }
                    mapId = Api.GetNextMap(mapId);
                }
            }
            // Forgets the map handle when the kernel no longer lists it, so later calls see it as
            // invalid.
            if (!valid)
            {
                ClearMapID();
            }
            return valid;
        }

        /** close this doc */
        public bool Close()
		{
            // Closing a document that is already invalid counts as success.
            bool bRes = true;
            if (IsValid())
            {
                bRes = false;
                if (Api.CloseMap(MapID))
                {
                    ClearMapID();
                    bRes = true;
                }
            }
            return bRes;
        }

        /** create a new objects list */
        public GCObjectsSet Create_ObjectsSet()
        {
            // Returns null rather than throwing when the kernel cannot create the list.
            GEOLIST xList = Api.CreateNewList(ID);
            if (xList.IsValid())
                return new GCObjectsSet(Api, ID, xList);
            else
                return null;
        }

        /** return the objects under this point */
        public GCObjectsSet GetObjectsUnderPoint(GEOPOINT point)
        {
            // Returns null when the kernel gives back an invalid list, such as when the point
            // query fails.
            GEOLIST xList = Api.GetObjectsUnderPoint(ID, point, 0);
            if (xList.IsValid())
                return new GCObjectsSet(Api, ID, xList);
            else
                return null;
        }

        /** return the map center point */
        public GEOPOINT GetCenterPoint()
        {
            // Whatever GetMapCenterPoint writes to the out parameter is returned unchanged, with
            // no validity check.
            GEOPOINT geoPoint;
            Api.GetMapCenterPoint(ID, out geoPoint);
            return geoPoint;
        }

        #endregion public methods
    }
}
