using MiteZo;

namespace MiteZo
{
/// <summary>
/// Summary description for GCPositions.
/// </summary>
    public class GCPositions : wGCEntitiesEnum
    {
        private GCPosition m_currentPosition;
        /// <summary>
        /// The filter applies to GetFirst, GetNext and Count alike; changing it mid-walk changes
        /// which positions follow.
        /// </summary>
        private POS_SEEKING_FLAGS m_seekingFlag;
        public GCPositions(IXgoApi xgoApi, GEOMAP mapID) : base(xgoApi, mapID)
        {
            m_currentPosition = null;
            m_seekingFlag = POS_SEEKING_FLAGS.NORMAL;
        }
        public override bool Ready
        {
            get { return m_currentPosition != null; }
        }
        public override bool GetFirst()
        {
            bool bRes = false;
            // Only positions matching the current filter are visited.
            GEOPOSID posID = Api.Pos_GetFirst(MapID, m_seekingFlag);
            if (posID.IsValid())
            {
                m_currentPosition = new GCPosition(Api, MapID, posID);
                bRes = true;
            }
            return bRes;
        }
        public override bool GetNext()
        {
            bool bRes = false;
            // With no current position GetNext fails, so GetFirst must come first.
            if (Ready)
            {
                // The walk is keyed by the previous position id, so deleting it during enumeration
                // can end the walk.
                GEOPOSID posID = Api.Pos_GetNext(MapID,
                                                       m_currentPosition.ID,
                                                       m_seekingFlag);
                if (posID.IsValid())
                {
                    // Ready stays true at the end, because the last position is kept when no next
                    // one exists.
                    m_currentPosition = new GCPosition(Api,
                                                       MapID,
                                                       posID);
                    bRes = true;
                }
            }
            return bRes;
        }
        public override void Release()
        {
            m_currentPosition = null;
        }
        public override object GetCurrentObject()
        {
            return m_currentPosition;
        }

        /// <summary>
        /// Create a new position with the specified name,
        /// based on the specified scale (map units per thousandth millimeter),
        /// center point, and flags. A centered spatial position is created with
        /// the Center flag defined. Arbitrary positions are defined by defining
        /// a point and scale.
        /// </summary>
        /// <param name="PositionName"></param>
        /// <param name="dScale"></param>
        /// <param name="centralPoint"></param>
        /// <param name="flags"></param>
        public void Add(string PositionName,
                                                  double dScale,
                                                  ref GEOPOINT centralPoint,
                                                  POS_FLAGS flags)
        {
            // The native result is discarded, so a failed create gives the caller no signal.
            Api.Pos_Create(MapID, PositionName, dScale, ref centralPoint, flags);
        }
        public POS_SEEKING_FLAGS Filter
        {
            get { return m_seekingFlag; }
            // The new filter takes effect on the next GetFirst, GetNext or Count call.
            set { m_seekingFlag = value; }
        }
        /// <summary>
        /// Get or set the current position. The current position is the position when a spatial display
        /// is seen. No other information (except for the back and forward position chains) is used by
        /// the spatial display in determining what to display and how to display it.
        /// Only one position, regardless of the number of display sessions, can be the current position
        /// at any given time.
        /// </summary>
        public GCPosition Current
        {
            get
            {
                GEOPOSITION posInfos;
                // Only the id is taken from the returned position info; a failed query gives null.
                bool bRes = Api.Pos_GetCurrent(MapID, out posInfos);
                if (bRes)
                    return new GCPosition(Api, MapID, posInfos.posID);
                else
                    return null;
            }
            // A null value throws here, since its ID is read before the native call.
            set { Api.Pos_SetCurrent(MapID, value.ID); }
        }
        /// <summary>
        /// Returns the number of map position in this collection.
        /// </summary>
        public virtual uint Count
        {
            get
            {
                uint count = 0;
                // Count walks all matching positions on each call, under the same filter as
                // enumeration.
                GEOPOSID posID = Api.Pos_GetFirst(MapID, 
                                                        m_seekingFlag);
                while (posID.IsValid())
                {
                    count++;
                    posID = Api.Pos_GetNext(MapID, posID, m_seekingFlag);
                }
                return count;
            }
        }

        /// <summary>
        /// Return the position info of the valid tabs
        /// </summary>
        ///<remarks> POS_SEEKING_FLAGS allows to restrict the enumration to a given type of map positions.</remarks>
       public GCPosition this[GEOPOSID iPosition]
       {
            // No check is made that the id exists; an invalid id still gives a wrapper.
            get {return new GCPosition(Api, MapID, iPosition);}
        }
        /// <summary>
        /// Return the position info of the valid tabs
        /// </summary>
        public GCPosition this[string strPosition]
        {
            get
            {
                // An unknown name gives an invalid id and this indexer then returns null.
                GEOPOSID posID = Api.Pos_GetID(MapID, strPosition);
                if (posID.IsValid())
                    return new GCPosition(Api, MapID, posID);
                else
                    return null;
            }
        }
    }
}
