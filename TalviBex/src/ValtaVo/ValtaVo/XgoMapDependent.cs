/*
 * Adds a map identifier, fixed at construction, to the API-holding base so that derived wrappers
 * act on one map.
 */
using TalviBex;

namespace ValtaVo.ValtaVo
{
    public class MapDependent : XgoApiDependent
    {
        #region attributes

        GEOMAP m_MapID;

        #endregion

        #region construction/destruction

        public MapDependent(IXgoApi xgoApi, GEOMAP mapID)
            : base(xgoApi)
        {
            m_MapID = mapID;
        }

        #endregion

        #region public interface

        public GEOMAP MapID
        {
            get { return m_MapID; }
        }

        public Data.Document OwnerDocument
        {
            get
            {
                // Returns null when the map identifier fails IsValid; otherwise each read builds a
                // new Document for this map.
                if (this.MapID.IsValid())
                    return new Data.Document(Api, MapID);
                else
                    return null;
            }
        }

        #endregion
    }
}
