/*
 * Base class holding the API object and a map id, which are set only by the constructors and
 * exposed read-only. The map-less constructor sets the id to 0, so Document then returns null.
 * Application builds a new wrapper around the same API on every read.
 */
namespace MiteZo
{
    public class wGCBase {
        // Fields
		        private IXgoApi m_XgoApi;
        private GEOMAP m_MapID;

                // Methods
        public wGCBase(IXgoApi xgoApi, GEOMAP mapID) {
            m_XgoApi = xgoApi;
            m_MapID = mapID;
        }

                public wGCBase(IXgoApi xgoApi) {
            m_XgoApi = xgoApi;
            // Sets the id to 0 so that IsValid fails and Document returns null for wrappers made
            // without a map.
            m_MapID.val = 0;
        }


        // Properties
        public IXgoApi Api {
            get {
                return m_XgoApi;
            }
        }

        public GEOMAP MapID {
            get {
                return m_MapID;
            }
        }

        public GCDocument Document {
            get {
                if (this.MapID.IsValid()) {
                    return new GCDocument(this.Api, this.MapID);
                }
                return null;
            }
        }

        public GCApplication Application {
            get {
                return new GCApplication(this.Api);
            }
        }    
    }
}
