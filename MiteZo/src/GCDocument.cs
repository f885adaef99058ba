namespace MiteZo
{
	/// <summary>
	/// LorvaRix map document. Represents XGO MAP. 
	/// </summary>
	public class GCDocument : wGCBase
	{
		public GCDocument(IXgoApi xgoApi, GEOMAP mapID) : base(xgoApi, mapID) {}

		public GEOMAP ID { get { return MapID; } }

		/// <summary>
		/// Gets the collection of the XGO legends related to this document. 
		/// </summary>
		public GCLegends Legends
		{
			get
			{
				// Each access builds a new wrapper, and the enumeration state lives in that
				// wrapper, so every read of a collection property starts its own iteration.
				return new GCLegends(Api, MapID);
			}
		}

		/// <summary>
		/// Gets the collection of the XGO positions related to this document. 
		/// </summary>
		public GCPositions Positions
		{
			get
			{
				return new GCPositions(Api, MapID);
			}
		}

		/// <summary>
		/// Gets the collection of the XGO queries related to this document. 
		/// </summary>
		public GCQueries Queries
		{
			get
			{
				return new GCQueries(Api, MapID);
			}
		}

		/// <summary>
		/// Gets the collection of the XGO contexts related to this document. 
		/// </summary>
		public GCContexts Contexts
		{
			get
			{
				return new GCContexts(Api, MapID);
			}
		}

		/// <summary>
		/// Gets the collection of the XGO map tabs related to this document. 
		/// </summary>
		public GCTabs Tabs
		{
			get
			{
				return new GCTabs(Api, MapID);
			}
		}

		/// <summary>
		/// Gets the collection of the XGO objects related to this document. 
		/// </summary>
		public GCObjects Objects
		{
			get
			{
				// Objects passes only the map identifier, while Selection and MemoryObjectList
				// also pass ITERATOR_KIND.LISTS and a list identifier.
				return new wGCObjectsFromIt(Api, MapID);
			}
		}

        /// <summary>
        /// Gets the collection of the currently selected XGO objects. 
        /// </summary>
        public GCObjects Selection
        {
            get
            {
                // Selection and MemoryObjectList differ only in this list identifier, so the two
                // negative values must stay distinct or both properties would read the same list.
                return new wGCObjectsFromIt(Api, MapID, ITERATOR_KIND.LISTS, -1);
            }
        }

        /// <summary>
        /// Gets the collection of XGO objects stored in memory (in MemoryObjectList). 
        /// </summary>
        public GCObjects MemoryObjectList
        {
            get
            {
                return new wGCObjectsFromIt(Api, MapID, ITERATOR_KIND.LISTS, -2);
            }
        }

        /// <summary>
        /// Gets the collection of the XGO object lists related to this document. 
        /// </summary>
        public GCObjectLists ObjectLists
        {
            get
            {
                return new GCObjectLists(Api, MapID);
            }
        }

        /// <summary>
        /// Gets the collection of the XGO object classes registered with this document. 
        /// </summary>
        public GCClasses Classes
        {
            get
            {
                return new GCClasses(Api, MapID);
            }
        }

        /// <summary>
        /// Gets the collection of XGO fields of the classes registered with this document. 
        /// </summary>
        public GCFields Fields
        {
            get
            {
                return new GCFields(Api, MapID, 0u, 0u);
            }
        }

        /// <summary>
        /// Gets the name of the document. 
        /// </summary>
        public string Name
        {
            get
            {
                string sName = "";
                // Only the out parameter is used; the call's return value plays no part in the
                // name returned.
                Api.GetMapName(ID, out sName);
                return sName;
            }
        }

        /// <summary>
        /// Creates an empty list of XGO objects. 
        /// </summary>
        /// <returns>GCObjectsSet object. </returns>
        public GCObjectsSet Create_ObjectsSet()
        {
            GEOLIST list = Api.CreateNewList(MapID);
            // An invalid list yields null rather than an empty set, so callers must check for null
            // before use.
            if (list.IsValid())
                return new GCObjectsSet(Api, ID, list);
            else
                return null;
        }

        /// <summary>
        /// Gets the set of XGO objects underneith specified geographical point. 
        /// </summary>
        /// <param name="point">Geographical point. </param>
        /// <returns>An instance of GCObjectsSet type. </returns>
        public GCObjectsSet GetObjectsUnderPoint( GEOPOINT point )
        {
        		GEOLIST list = Api.GetObjectsUnderPoint(ID, point, 0);
            // As in Create_ObjectsSet, an invalid list gives null instead of a set.
            if (list.IsValid())
                return new GCObjectsSet(Api, ID, list);
            else
                return null;
        }

        /// <summary>
        /// Gets the geographical point corresponding to the center of the screen. 
        /// </summary>
        /// <returns>GEOPOINT object. </returns>
        public GEOPOINT GetCenterPoint()
        {
            GEOPOINT point;
            // The point comes only from the out parameter; the engine call's return value is not
            // consulted.
            Api.GetMapCenterPoint(ID, out point);
            return point;
        }    
    }
}
