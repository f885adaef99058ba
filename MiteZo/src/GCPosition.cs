using MiteZo;

namespace MiteZo
{
    /// <summary>
    /// Summary description for GCPosition.
    /// wGCPosition encapsulate some methods to manage a position in a XGO session.
    /// </summary>
    public class GCPosition : wGCBase
    {
        GEOPOSID m_PositionID;
        public GCPosition(IXgoApi xgoApi,
                                                GEOMAP mapID,
                                                GEOPOSID PositionID) : base(xgoApi, mapID)
        {
            m_PositionID = PositionID;
        }
        /// <summary>
        /// Deletes a position from the current session.
        /// </summary>
        public void Delete()
        {
            // The wrapper keeps its id after deletion, so later calls refer to a deleted position.
            Api.Pos_Delete(MapID, ID);
        }
        public GEOPOSID ID
        {
            get {return m_PositionID;}
        }
        /// <summary>
        /// Gets or sets the name of the position.
        /// </summary>
        public string Name
        {
            get
            {
                string postionFolder;
                Api.Pos_GetName(MapID, m_PositionID, out postionFolder);
                return postionFolder;
            }
            set{Api.Pos_SetName(MapID, m_PositionID, value);}
        }
        /// <summary>
        /// Gets the spatial attributes of a position.
        /// </summary>
        public GEOPOSITION PositionInfos
        {
            get
            {
                // Each read queries the session again; the result of the native call is not
                // checked.
                GEOPOSITION posInfos;
                Api.Pos_GetPosition(MapID, m_PositionID, out posInfos);
                return posInfos;
            }
        }
        /// <summary>
        /// Gets or sets the current state of visibility of a position. If the position will always be visible, 
        /// the flag will be POS_ALWAYSVIEWABLE; otherwise that flag will be 0 (zero).
        /// </summary>
        public POS_FLAGS Visibility
        {
            get{return PositionInfos.posFlags;}
            // Each setter re-reads the other two attributes and writes all three, so only the
            // changed one differs.
            set{Api.Pos_Change(MapID, ID, Scale, CentralPoint, value);}
        }
        /// <summary>
        /// Gets or Sets the point location that is the center of the position view.
        /// </summary>
        public GEOPOINT CentralPoint
        {
            get{return PositionInfos.posPoint;}
            // Scale and Visibility are read from the session just before the change is sent.
            set{Api.Pos_Change(MapID, ID, Scale, value, Visibility);}
        }
        /// <summary>
        /// Gets or sets the scale of the viewing area of a position.
        /// </summary>
        public double Scale
        {
            get{return PositionInfos.posScale;}
            // Changing scale keeps the current centre and visibility.
            set{Api.Pos_Change(MapID, ID, value, CentralPoint, Visibility);}
        }
    }
}
