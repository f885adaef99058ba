using System;
using TalviBex;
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

        /// <summary>
        /// Draws the leg into the map: a line of the route type/subtype (the ITI type's route
        /// subtype, created with the ITI types when the map has none yet) along the points of the
        /// leg's route sheet, named "start - arrival". Gives the object, invalid when none was
        /// added.
        /// </summary>
        public GEOOBJECT DrawRoute(GCAddon gcAddon, GEOMAP geoMap)
        {
            IXgoApi api = gcAddon.GetXgoApi();
            GEOOBJECT geoObject = new GEOOBJECT();
            uint uiType = 0, uiSubType = 0;
            if (m_results == null)
                return geoObject;
            if (!GlobalParametersDlg.GetDefaultRouteTST(geoMap, ref uiType, ref uiSubType))
            {
                gcAddon.AddTypeSubTypes(geoMap);
                if (!GlobalParametersDlg.GetDefaultRouteTST(geoMap, ref uiType, ref uiSubType))
                    return geoObject;
            }
            CoordinateConverter coordConverter = new CoordinateConverter(geoMap, m_graph);
            GEOGEOMETRY geoGeometry = api.Geom_Create(GEOMETRY_KIND.LINE);
            GEOPOINT3D firstPoint = new GEOPOINT3D();
            int lPoints = 0;
            using (RouteSheet sheet = new RouteSheet(m_graph))
            {
                if (sheet.AddStartPoint(m_results.CoordStart, m_results.StartName, 0) &&
                    sheet.AddSubRoute(m_routeResults, m_results.CoordArrival, m_results.ArrivalName, 0) &&
                    sheet.Build(new RouteSheetParameters()))
                {
                    for (int i = 0; i < sheet.GetNumberbOfPoints(); i++)
                    {
                        TimeLinePoint timePoint = new TimeLinePoint();
                        GEOPOINT3D point = new GEOPOINT3D();
                        if (sheet.GetPoint(i, ref timePoint) && coordConverter.SitiToGC(timePoint.coordinate, ref point))
                        {
                            if (lPoints++ == 0)
                                firstPoint = point;
                            api.Geom_AddPoint(geoGeometry, 0, point);
                        }
                    }
                }
            }
            if (lPoints >= 2)
            {
                geoObject = api.CreateObject(geoMap, uiType, uiSubType, firstPoint.X, firstPoint.Y);
                if (geoObject.IsValid() && api.Geom_SetToObject(geoMap, geoGeometry, geoObject))
                {
                    GEOHFIELD hField = api.Fields_Get(geoMap, geoObject);
                    if (hField.IsValid())
                    {
                        // field 2 is the object's name
                        if (api.Fields_SetTextValue(geoMap, hField, 2, m_results.StartName + " - " + m_results.ArrivalName))
                            api.Fields_Save(geoMap, hField);
                        else
                            api.Fields_Free(geoMap, hField);
                    }
                }
            }
            api.Geom_Destroy(geoGeometry);
            return geoObject;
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
