using System;
using ValtaVo.SmartIti;

namespace SmartIso
{
    /// <summary>
    /// One leg of a trip: its routing session, the computed results and route, its ends and their
    /// names. Disposing it frees the route, the results and the session.
    /// </summary>
    public class SessionProperties : IDisposable
    {
        private Graph m_graph;
        private Session m_session;
        private Results m_results;
        private RouteResults m_routeResults;
        private ItiMode m_itiMode;
        private bool m_bUseAsStart;

        public SessionProperties(Graph graph, SessionParameters sessionParameters)
        {
            m_graph = graph;
            m_itiMode = sessionParameters.itiMode;
            m_session = new Session(graph, sessionParameters);
            m_results = null;
            m_routeResults = null;
        }

        ~SessionProperties()
        {
            Dispose();
        }

        /// <summary>
        /// Computes the route between the two points. With bUseAsStart the reference time is the
        /// departure and the route is computed from the start; otherwise it is the arrival and the
        /// route is computed back from the end.
        /// </summary>
        public bool Compute(Coordinate3D startCoord, Coordinate3D endCoord, string startName, string arrivalName, bool bUseAsStart)
        {
            bool bRet = false;
            m_bUseAsStart = bUseAsStart;
            m_session.ResetStartsAndArrivals(null);
            if (m_session.AddOrigin(startCoord, null) > 0 &&
                m_session.AddDestination(endCoord, null) > 0 &&
                m_session.FinishAddNodes(null))
            {
                m_results = new Results(m_session);
                m_results.CoordStart = startCoord;
                m_results.CoordArrival = endCoord;
                m_results.StartName = startName;
                m_results.ArrivalName = arrivalName;
                m_routeResults = new RouteResults(m_session);
                if (bUseAsStart)
                    bRet = m_results.Compute(startCoord, true, null) && m_results.GetRoute(endCoord, m_routeResults, true);
                else
                    bRet = m_results.Compute(endCoord, false, null) && m_results.GetReverseRoute(startCoord, m_routeResults, true);
            }
            return bRet;
        }

        // cost of the leg in a cost mode (1 distance in cm, 2 time in 1/100 s ...), -1 if none
        public int GetCost(ItiMode costKind)
        {
            if (m_results == null)
                return -1;
            return m_results.GetCost(m_bUseAsStart ? m_results.CoordArrival : m_results.CoordStart, costKind);
        }

        public Session Session
        {
            get { return m_session; }
        }

        public Results Results
        {
            get { return m_results; }
        }

        public RouteResults RouteResults
        {
            get { return m_routeResults; }
        }

        public ItiMode TripKind
        {
            get { return m_itiMode; }
        }

        public Graph Graph
        {
            get { return m_graph; }
        }

        public void Dispose()
        {
            if (m_routeResults != null)
                m_routeResults.Dispose();
            m_routeResults = null;
            if (m_results != null)
                m_results.Dispose();
            m_results = null;
            if (m_session != null)
                m_session.Dispose();
            m_session = null;
            GC.SuppressFinalize(this);
        }
    }
}
