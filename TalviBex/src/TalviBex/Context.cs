using System;

namespace TalviBex
{
    /// <summary>
    /// Context Enumeration.
    /// </summary>
    [Obsolete("Use ValtaVo.ValtaVo.Context.Views instead")]
    public class GCContexts : wGCEntitiesEnum
    {
        /// <summary>
        /// Internal Use.
        /// </summary>
        private GCContext m_currentContext;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="xgoApi"></param>
        /// <param name="mapID"></param>
        public GCContexts(IXgoApi xgoApi, GEOMAP mapID)
            : base(xgoApi, mapID)
        {
            m_currentContext = null;
        }

        /// <summary>
        /// Internal Use.
        /// </summary>
        public override bool Ready
        {
            // The enumeration is Ready only after GetFirst finds a context; GetNext does nothing
            // until then.
            get { return m_currentContext != null; }
        }

        /// <summary>
        /// Get first member, if any, of Context Enumeration.
        /// </summary>
        /// <returns>True or false according to wether the enumeration is empty.</returns>
        public override bool GetFirst()
        {
            bool ret = false;

            // ID of the First Context
            GEOCONTEXTID geo_context = Api.Context_GetFirst(MapID);
            if (geo_context.IsValid())
            {
                m_currentContext = new GCContext(Api, MapID, geo_context);

                ret = true;
            }

            return ret;
        }
        /// <summary>
        /// Get next member, if any, of Context Enumeration.
        /// </summary>
        /// <returns>True or false according to wether the member exists</returns>
        public override bool GetNext()
        {
            bool ret = false;
            if (Ready)
            {
                // ID of the Next Context
                GEOCONTEXTID gEO_CONTEXTID = Api.Context_GetNext(MapID, m_currentContext.ID);
                // When there is no next context the current one is kept, so GetCurrentObject still
                // returns the last member after the end.
                if (gEO_CONTEXTID.IsValid())
                {
                    m_currentContext = new GCContext(Api, MapID, gEO_CONTEXTID);
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Internal Use.
        /// </summary>
        public override void Release()
        {
            m_currentContext = null;
        }

        /// <summary>
        /// Get current member, if any, of Context Enumeration.
        /// </summary>
        /// <returns>The current GCContext, or null.</returns>
        public override object GetCurrentObject()
        {
            return m_currentContext;
        }

        /// <summary>
        /// Get the contexts in the map.
        /// </summary>
        public virtual uint Count
        {
            get
            {
                uint uiCount = 0;
                // The count walks the native context list again on every read.
                for (GEOCONTEXTID gEOCONTEXTID = Api.Context_GetFirst(MapID);
                    gEOCONTEXTID.IsValid();
                    gEOCONTEXTID = Api.Context_GetNext(MapID, gEOCONTEXTID))
                {
                    ++uiCount;
                }
                return uiCount;
            }
        }
    }

    /// <summary>
    /// Allows to work with 3D contexts. 
    /// 3D contexts are active only when globes are available.
    /// </summary>
    [Obsolete("Use ValtaVo.ValtaVo.Context.View instead")]
    public class GCContext : wGCBase
    {
        /// <summary>
        /// Private Use.
        /// </summary>
        private GEOCONTEXTID m_contextID;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="xgoApi"></param>
        /// <param name="mapID"></param>
        /// <param name="contextID"></param>
        public GCContext(IXgoApi xgoApi, GEOMAP mapID, GEOCONTEXTID contextID) : base(xgoApi, mapID)
        {
            m_contextID = contextID;
        }
        /// <summary>
        /// Returns the selected objects to a list.
        /// </summary>
        /// <returns>a new list.</returns>
        public GEOLIST TransfertSelectionToList()
        {
            return Api.Context_TransfertSelectionToList(m_contextID);
        }

        /// <summary>
        /// Put the content of list in a selection.
        /// </summary>
        /// <param name="list"></param>
        public void TransfertSelectionToList(GEOLIST list)
        {
            // This overload reuses the name TransfertSelectionToList, but it moves the list into
            // the selection.
            Api.Context_TransfertListToSelection(m_contextID, list);
        }

        /// <summary>
        /// Clear out the selection.
        /// </summary>
        public void ClearSelection()
        {
            Api.Context_ClearSelection(m_contextID);
        }

        /// <summary>
        /// The ID of the context.
        /// </summary>
        public GEOCONTEXTID ID
        {
            get { return m_contextID; }
        }

        /// <summary>
        /// Get the current scale.
        /// </summary>
        public double Scale
        {
            get { return Api.Context_GetScale(m_contextID); }
            set { Api.Context_SetScale(m_contextID, value); }
        }

        /// <summary>
        /// Number of selected objects in this context.
        /// </summary>
        public double NumberOfSelectedObjects
        {
            get { return Api.Context_NumberOfSelectedObjects(m_contextID); }
        }

        /// <summary>
        /// Get the center of the context.
        /// </summary>
        public GEOPOINT CenterPoint
        {
            get
            {
                GEOPOINT ret = new GEOPOINT();
                Api.Context_GetCenterPoint(m_contextID, out ret);
                return ret;
            }
            set { Api.Context_SetCenterPoint(m_contextID, value.X, value.Y); }
        }
    }
}
