using System.Collections;
using System.IO;    //for TextWriter
using System.Xml;   //for XmlTextWriter
using TalviBex;
using TalteVel;

namespace SmartIso
{
	/// <summary>
	/// Summary description for GraphManager.
	/// 
	/// This class maintains a mapping from GEOMAPs to graph info structu for all geomaps for which we currently have one that could
	/// potentially be needed in the server add-on
	/// 
	/// We need to use this mapping as we might sometimes lose one of the event information,
	/// e.g. geomap-closed, so we want to be sure that we release all associated memory and stuff
	/// whenever a geomap is closed
	/// </summary>
	public class GraphManager
	{
		private Hashtable graphTable;
		private GCAddon gcAddon;
		public GraphManager (GCAddon addon)
		{
			gcAddon = addon;
			graphTable = new Hashtable ();

		} // end CTOR 

		~GraphManager()
		{
		} // end DTOR

		public void		AddMap (GEOMAP gcMapID)
		{
			GraphProperties g;
			
			g = new GraphProperties (gcMapID, gcAddon);
			g.InitTempLists ();
			// Hashtable.Add throws ArgumentException if this map is already registered, so each
			// map is added once and must be removed before it is added again.
			graphTable.Add (gcMapID, g);

		} // end public AddMap

		public void		RemoveMap (GEOMAP gcMapID)
		{
			GraphProperties g;

			// The map must have been added first: for an unknown key the indexer yields null, and
			// the call on g then throws NullReferenceException.
			g = (GraphProperties)graphTable[gcMapID];

			// clean up memory
			g.DeleteTempLists ();

			// remove item from the hashtable in order to allow garbage collection
			graphTable.Remove (gcMapID);

			// clean up memory
			g.ReleaseGraph ();

		} // end public RemoveMap

		// returns the graph object corresponding to the geomap passed as a parameter, or null if there is none.
		public GraphProperties 		GetGraphFromMap (GEOMAP gcMapID)
		{
			return ((GraphProperties)graphTable[gcMapID]);
		} // end public GetGraphFromMap 

	} // end class GraphManager

}
