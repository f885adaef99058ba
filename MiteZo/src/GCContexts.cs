/*
 * Holds two classes. GCContexts enumerates the contexts of a map with the same first/next cursor
 * as the other lists, and an id that fails IsValid ends the walk. GCContext wraps a single context
 * id. Each GCContext member forwards that id to the API to move the selection to or from a list,
 * clear it, or read and set the scale, center point and selected-object count. The map id is kept
 * in the base class, but the context calls pass only the context id.
 */
namespace MiteZo
{
using System;

    public class GCContexts : wGCEntitiesEnum {
        // Fields
		        private GCContext m_currentContext;

                // Methods
        public GCContexts(IXgoApi xgoApi, GEOMAP mapID) :
                base(xgoApi, mapID) {
            m_currentContext = null;
        }

        // Properties
        public override bool Ready {
            get {
                return (m_currentContext != null);
            }
        }

        // Methods
        public override bool GetFirst() {
            bool bRes = false;
            GEOCONTEXTID contextId = Api.Context_GetFirst(MapID);
            if (contextId.IsValid())
            {
                m_currentContext = new GCContext(Api, MapID, contextId);
                bRes = true;
            }
            return bRes;
        }

        // Methods
        public override bool GetNext() {
            bool bRes = false;

            // GetNext needs a current context to take its id from. Before a successful GetFirst it
            // returns false.
            if (Ready == true) {
                GEOCONTEXTID contextId = Api.Context_GetNext(MapID, m_currentContext.ID);
                // When the end is reached the last context stays current, so Ready remains true.
                if (contextId.IsValid())
                {
                    m_currentContext = new GCContext(Api, MapID, contextId);
                    bRes = true;
                }
            }

            return bRes;
        }

        public override void Release() {
            m_currentContext = null;
        }

        // Methods
        public override object GetCurrentObject() {
            return m_currentContext;
        }

        // Properties
        public virtual uint Count {
            get {
                UInt32 i = 0;
                // Counting restarts from the first context on each read and stops at the first id
                // whose IsValid is false.
                for (GEOCONTEXTID cid = Api.Context_GetFirst(MapID); cid.IsValid(); cid = Api.Context_GetNext(MapID, cid)) {
                    i++;
                }
                return (uint)i;
            }
        }
    }

    public class GCContext : wGCBase
    {
        // Fields
		        private GEOCONTEXTID m_contextID;

        // Methods
        public GCContext(IXgoApi xgoApi, GEOMAP mapID, GEOCONTEXTID contextID) :
            base(xgoApi, mapID)
        {
            m_contextID = contextID;
        }

        /// <summary>
        /// Reads the current selection out into a list returned by the API.
        /// </summary>
        public GEOLIST TransfertSelectionToList()
        {
            GEOLIST ret = Api.Context_TransfertSelectionToList(m_contextID);
            return ret;
        }

        /// <summary>
        /// This overload goes the other way: it takes a list and moves it into the selection
        /// through the list-to-selection call.
        /// </summary>
        public void TransfertSelectionToList(GEOLIST list)
        {
            Api.Context_TransfertListToSelection(m_contextID, list);
        }

        public void ClearSelection()
        {
            Api.Context_ClearSelection(m_contextID);
        }

        public GEOCONTEXTID ID { get { return m_contextID; } }

        public double Scale
        {
            get { return Api.Context_GetScale(m_contextID); }
            set { Api.Context_SetScale(m_contextID, value); }
        }

        public double NumberOfSelectedObjects
        {
            get { return Api.Context_NumberOfSelectedObjects(m_contextID); }
        }

        public GEOPOINT CenterPoint
        {
            get
            {
                GEOPOINT point;
                // The API fills the point through an out parameter.
                Api.Context_GetCenterPoint(m_contextID, out point);
                return point;
            }
            // The setter passes the point's X and Y as separate arguments.
            set { Api.Context_SetCenterPoint(m_contextID, value.X, value.Y); }
        }
    }
}
