/*
 * xUnit tests of the routing library on a small square road graph that each test instance writes
 * to its own temporary folder and loads. The constructor builds and loads the graph and Dispose
 * releases it and deletes the folder, so no test sees another's files. Tests build a session with
 * NewSession, add an origin and destinations through Compute, then read costs, the path back, a
 * route sheet or an isochrone from the results. Distance costs come in centimetres and time costs
 * in hundredths of a second, so the asserted numbers can be traced from the link lengths and
 * speeds.
 */
using System;
using System.IO;
using ValtaVo.SmartIti;
using Xunit;

namespace SmartIti.Tests
{
    public class RoutingTests : IDisposable
    {
        // A square of roads (metres): A(0,0) B(1000,0) C(1000,1000) D(0,1000); A-B and B-C are
        // level 1 at 50 km/h, A-D and D-C level 2 at 100 km/h, D-C is a toll road; an island apart.
        private const string GraphText =
            "SITI 1\n" +
            "PROFILE Truck 30 60 0 0 0\n" +
            "LINK 10 1 50 0 - 2 0 0 1000 0 Avenue A\n" +
            "LINK 11 1 50 0 - 2 1000 0 1000 1000 Avenue B\n" +
            "LINK 12 2 100 0 - 2 0 0 0 1000 Road C\n" +
            "LINK 13 2 100 0 TOLL 2 0 1000 1000 1000 Toll road\n" +
            "LINK 14 1 50 0 - 2 5000 5000 5100 5000 Island\n";

        // S lies on A-D, T on B-C: by A 1900 m, by D 2100 m but faster
        private static readonly Coordinate3D S = new Coordinate3D(0, 500, 0);
        /// <summary>
        /// T is 600 m from C, so the route by A is 500+1000+400 m and the route by D is
        /// 500+1000+600 m.
        /// </summary>
        private static readonly Coordinate3D T = new Coordinate3D(1000, 400, 0);

        private readonly string m_directory;
        private readonly Graph m_graph = new Graph();

        public RoutingTests()
        {
            // A new GUID per instance keeps the folders of tests running side by side apart.
            m_directory = Path.Combine(Path.GetTempPath(), "smartiti-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_directory);
            string fileName = Path.Combine(m_directory, "square.siti");
            File.WriteAllText(fileName, GraphText);
            // The load must succeed, otherwise every test would fail later with a less telling
            // error.
            Assert.True(m_graph.LoadFromFile(fileName, true));
        }

        public void Dispose()
        {
            m_graph.Dispose();
            Directory.Delete(m_directory, true);
        }

        /// <summary>
        /// Only the mode and the snap distance change between tests; the other parameters stay
        /// fixed.
        /// </summary>
        private Session NewSession(ushort mode, double connectDistMaxMeter)
        {
            SessionParameters sp = new SessionParameters();
            sp.itiMode.itiMode = mode;
            sp.sessionFlags = 17;
            sp.connectDistMaxMeter = connectDistMaxMeter;
            sp.refLevel = 1;
            sp.nbMaxLinksAdded = 1;
            return new Session(m_graph, sp);
        }

        // the builders' pattern: one origin, destinations, one computation from the origin
        private static Results Compute(Session session, Coordinate3D origin, params Coordinate3D[] destinations)
        {
            // Clearing earlier points lets one session be reused, as the snap test does after a
            // rejected destination.
            session.ResetStartsAndArrivals(null);
            Assert.True(session.AddOrigin(origin, null) > 0);
            foreach (Coordinate3D destination in destinations)
                Assert.True(session.AddDestination(destination, null) > 0);
            Assert.True(session.FinishAddNodes(null));
            Results results = new Results(session);
            // Each add call reports success with a value above zero, and the computation only
            // starts once FinishAddNodes has closed the set of points.
            Assert.True(results.Compute(origin, true, null));
            return results;
        }

        [Fact]
        public void RouteCostsFollowTheSessionMode()
        {
            using (Session distance = NewSession(1, 50))
            using (Results results = Compute(distance, S, T))
            {
                // The distance mode picks the 1900 m route by A, and its time is 500 m at 100 km/h
                // (1800) plus 1400 m at 50 km/h (10080), giving 11880.
                Assert.Equal(190000, results.GetCost(T, new ItiMode(1)));  // cm, by A
                Assert.Equal(11880, results.GetCost(T, new ItiMode(2)));   // 1/100 s along it
            }
            using (Session time = NewSession(2, 50))
            using (Results results = Compute(time, S, T))
            {
                // The time mode picks the route by D: 1500 m at 100 km/h (5400) plus 600 m at 50
                // km/h (4320) is 9720, less than 11880, though it is 200 m longer.
                Assert.Equal(9720, results.GetCost(T, new ItiMode(2)));    // by D
                Assert.Equal(210000, results.GetCost(T, new ItiMode(1)));

                // the path back from T: C->T on B-C reversed, D-C, then S->D on A-D
                NodeID_Logical arrival = new NodeID_Logical();
                Assert.True(time.GetNodeID(T, false, ref arrival));
                LinkID_Logical link = new LinkID_Logical();
                Assert.True(results.GetLinkBefore(arrival, ref link));
                Assert.Equal(4, link.logicalLinkID);
                Assert.True(results.GetLinkBefore(link, ref link));
                Assert.Equal(7, link.logicalLinkID);
                Assert.True(results.GetLinkBefore(link, ref link));
                Assert.Equal(5, link.logicalLinkID);
                // The walk ends once the link before has no predecessor, that is, back at the
                // origin's link.
                Assert.False(results.GetLinkBefore(link, ref link));
            }
        }

        [Fact]
        public void UnreachedArrivalCostsMaxValueAndUnknownPointMinusOne()
        {
            Coordinate3D island = new Coordinate3D(5050, 5000, 0);
            using (Session session = NewSession(1, 50))
            using (Results results = Compute(session, S, T, island))
            {
                // The island is a separate component, so it is added yet never reached and gets
                // int.MaxValue.
                Assert.Equal(int.MaxValue, results.GetCost(island, new ItiMode(1)));
                // (1,1) was never added as a point, which is what the -1 tells apart from an
                // unreached one.
                Assert.Equal(-1, results.GetCost(new Coordinate3D(1, 1, 0), new ItiMode(1)));
            }
        }

        [Fact]
        public void PointsConnectToTheNearestLinkWithinTheSnapDistance()
        {
            using (Session session = NewSession(1, 20))
            {
                // The point is 30 m off A-B but the snap limit is 20 m, so the add returns 0 and
                // the point stays unconnected.
                Assert.Equal(0, session.AddDestination(new Coordinate3D(400, -30, 0), null));

                NearestLink nearest = new NearestLink();
                // The nearest-link search is not bound by the snap limit: it still reports the
                // projection (400,0) at 30 m.
                Assert.True(session.GetNearestLink(new Coordinate3D(400, -30, 0), false, nearest));
                Assert.Equal(1, nearest.logicalLinkID.logicalLinkID);
                Assert.Equal(400.0, nearest.projectedCoord.xMeterOrLongDeg, 6);
                Assert.Equal(0.0, nearest.projectedCoord.yMeterOrLatDeg, 6);
                Assert.Equal(30.0, nearest.distanceMeter, 6);

                // 500 m to A, 400 m along A-B, 10 m of connection
                Coordinate3D near = new Coordinate3D(400, -10, 0);
                // At 10 m off A-B this point is within the 20 m limit, so it connects and gets a
                // cost.
                using (Results results = Compute(session, S, near))
                    Assert.Equal(91000, results.GetCost(near, new ItiMode(1)));
            }
        }

        [Fact]
        public void RejectFlagsAndLinkCostHandlerTurnTheRouteAway()
        {
            using (Session session = NewSession(2, 50))
            {
                RejectFlags flags = new RejectFlags();
                flags.AddFlag("TOLL");
                // With toll links rejected, D-C is out and the time falls back to the route by A,
                // 11880.
                session.SetRejectFlags(flags);
                using (Results results = Compute(session, S, T))
                    Assert.Equal(11880, results.GetCost(T, new ItiMode(2)));
            }
            using (Session session = NewSession(2, 50))
            {
                // level 2 at half speed, as SmartIso's speed multiplier does
                session.OnGetLinkCost += (IntPtr s, LinkID_Logical id, LogicalLink link, int cost, ItiMode mode, UIntPtr extra) =>
                    link.level == 2 ? cost * 2 : cost;
                // The handler is attached before RegisterEventHandlers, and both come before
                // Compute, so the doubled costs are used.
                session.RegisterEventHandlers();
                // Doubling level 2 makes the route by D 3600+3600+4320 = 15120 and the route by A
                // 3600+7200+2880 = 13680, so the route turns to A.
                using (Results results = Compute(session, S, T))
                    Assert.Equal(13680, results.GetCost(T, new ItiMode(2)));
            }
        }

        [Fact]
        public void CostTableListsTheProfilesAndEndsPastTheLast()
        {
            CostTable costTable = m_graph.GetCostTable();
            CostTable_Description description = new CostTable_Description();
            Assert.True(costTable.GetDescription(new ItiMode(3), description));
            Assert.Equal("Truck", description.descriptionName);
            // Mode 3 is the one profile the graph text declares; mode 4 lies past it, so the
            // lookup fails.
            Assert.False(costTable.GetDescription(new ItiMode(4), description));

            using (Session session = NewSession(3, 50))
            using (Results results = Compute(session, S, T))
                Assert.Equal(16200, results.GetCost(T, new ItiMode(3)));
        }
            /// <summary>
            /// Minutes per step are the step's seconds over 60: 500 m at 100 km/h is 18 s = 0.3,
            /// and 1000 m is 0.6.
            /// </summary>
            [Fact]
        public void RouteSheetTimesTheRouteAndItsStops()
        {
            using (Session session = NewSession(2, 50))
            using (Results results = Compute(session, S, T))
            using (RouteResults route = new RouteResults(session))
            using (RouteSheet sheet = new RouteSheet(m_graph))
            {
                Assert.True(results.GetRoute(T, route, false));
                Assert.True(sheet.AddStartPoint(S, "Home", 0));
                Assert.True(sheet.AddSubRoute(route, T, "Work", 5));
                Assert.True(sheet.Build(new RouteSheetParameters()));

                // 0.3 min on Road C, 0.6 on the toll road, 0.72 on Avenue B, then 5 at Work
                string xml = sheet.GetXMLString();
                Assert.Contains("<Step name=\"Road C\" distanceMeter=\"500.000\" timeMinutes=\"0.300\"/>", xml);
                Assert.Contains("<Step name=\"Avenue B\" distanceMeter=\"600.000\" timeMinutes=\"0.720\"/>", xml);
                // 0.3 + 0.6 + 0.72 = 1.62 minutes of driving, plus the 5 minutes at Work, gives
                // 6.62.
                Assert.Contains("<RouteSheet distanceMeter=\"2100.000\" timeMinutes=\"6.620\">", xml);

                TimeLinePoint point = new TimeLinePoint();
                // At 0.3 minutes Road C has just been driven, so the point is D at (0,1000).
                Assert.True(sheet.GetPointAtTime(0.3, ref point));
                Assert.Equal(0.0, point.coordinate.xMeterOrLongDeg, 6);
                Assert.Equal(1000.0, point.coordinate.yMeterOrLatDeg, 6);
                // 7.0 minutes lies past the sheet's 6.62, so no point is found.
                Assert.False(sheet.GetPointAtTime(7.0, ref point));
            }
        }

        [Fact]
        public void IsochroneCoversTheCellsReachedWithinTheLimit()
        {
            using (Session session = NewSession(1, 50))
            using (Results results = Compute(session, S))
            using (Geometry area = new Geometry(m_graph))
            {
                // 625 m from S: all of A-D and 125 m along A-B and D-C, in 50 m cells
                IsochroneParameters parameters = new IsochroneParameters();
                // The limit is a mode 1 cost, 62500 cm = 625 m: 500 m reaches A or D, leaving 125
                // m along A-B and D-C.
                parameters.costLimit = 62500;
                parameters.resolutionMeter = 50;
                parameters.simplifyFast = true;
                Assert.True(results.ComputeIsochrone(S, true, parameters, area, null));

                Assert.Equal(1, area.GetNumberOfParts());
                double left = 0, right = 0, top = 0, bottom = 0;
                Assert.True(area.GetBounds(ref left, ref right, ref top, ref bottom));
                // The 125 m along A-B ends inside the 50 m cell from 100 to 150, so the right
                // bound is 150.
                Assert.Equal(new[] { 0.0, 150.0, 1050.0, 0.0 }, new[] { left, right, top, bottom });
            }
        }
    }
}
