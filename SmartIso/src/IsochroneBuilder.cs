/*
 * Computes one reachable area per object of a source filter and stores each area as a polygon on
 * the map. Build first calls BeginBuild to create a routing session and a results object from the
 * map's graph and parameters. Then, between OpenWork and CloseWork, it takes each object's
 * centroid as the single origin or destination, computes the area and passes it to AddArea.
 * EndBuild disposes of the results and the session on both exits of Build, so they live only for
 * one call. The returned count covers only areas that were both computed and stored.
 */
using System;
using TalviBex;
using ValtaVo.SmartIti;

namespace SmartIso
{
    /// <summary>
    /// Builds the isochrones (or isodistances) of the Isochron dialog: for each object of the
    /// source filter, the area that the network reaches within the limit, added to the map as a
    /// polygon of the destination type/subtype and named after the limit ("10 min").
    /// </summary>
    internal class IsochroneBuilder
    {
        private GCAddon m_gcAddon;
        private GEOMAP m_geoMap;
        private IsochroneProperties m_isoParams;
        private GraphProperties m_graphProperties;
        private string m_strLimitUnit;
        private CoordinateConverter m_coordConverter;
        /// <summary>
        /// Session and results exist only between BeginBuild and EndBuild.
        /// </summary>
        private Session m_session;
        private Results m_results;

        public IsochroneBuilder(GCAddon gcAddon, IsochroneProperties isoParams, GraphProperties graphProperties, string strLimitUnit)
        {
            m_gcAddon = gcAddon;
            m_isoParams = isoParams;
            m_graphProperties = graphProperties;
            m_geoMap = graphProperties.GeoMap;
            m_strLimitUnit = strLimitUnit;
        }

        // the number of areas added to the map
        public int Build()
        {
            int lCount = 0;
            IXgoApi api = m_gcAddon.GetXgoApi();
            // An invalid graph gives 0 areas; EndBuild still runs, with nothing to release.
            if (!BeginBuild())
            {
                EndBuild();
                return 0;
            }
            IsochroneParameters parameters = new IsochroneParameters();
            parameters.costLimit = m_isoParams.m_ulLimit;
            parameters.resolutionMeter = m_isoParams.m_lResolution;
            parameters.onePolygon = m_isoParams.m_bOnePolygon;
            parameters.generateHoles = m_isoParams.m_bGenerateHoles;
            parameters.simplifyFast = m_isoParams.m_bSimplifyFast;
            // Direct adds the point as an origin and any other way adds it as a destination; the
            // same flag goes to ComputeIsochrone.
            bool bDirect = (m_isoParams.m_mxWay == IsochroneWay.Direct);

            // Every object created in the loop falls within this one work, which is closed after
            // the loop even when the iterator is invalid.
            api.OpenWork(m_geoMap, 0, m_gcAddon.ResManager.GetString("IDS_SITI_ISOCHRON"), false);
            GEOITERATOR geoIterator = api.Iterator_Create(m_geoMap, (ushort)m_isoParams.m_gcSrcFilterKind, m_isoParams.m_lSrcFilterID);
            if (geoIterator.IsValid())
            {
                for (GEOOBJECT geoObject = api.Iterator_GetFirst(geoIterator); geoObject.IsValid(); geoObject = api.Iterator_GetNext(geoIterator))
                {
                    Coordinate3D crdSource = new Coordinate3D();
                    // Objects whose centroid cannot be found are skipped.
                    if (!m_gcAddon.GetObjectCentroid(m_geoMap, geoObject, m_coordConverter, ref crdSource))
                        continue;
                    // Clears the previous object's point so each area is computed from this one
                    // point only.
                    m_session.ResetStartsAndArrivals(null);
                    int lAdded = bDirect ? m_session.AddOrigin(crdSource, null) : m_session.AddDestination(crdSource, null);
                    // A point the session could not take (nothing added, or finishing fails) is
                    // skipped without computing.
                    if (lAdded <= 0 || !m_session.FinishAddNodes(null))
                        continue;
                    // The geometry is disposed after each object, whether or not it was stored.
                    using (Geometry area = new Geometry(m_graphProperties.Graph))
                    {
                        // Counted only when both the computation and AddArea succeed.
                        if (m_results.ComputeIsochrone(crdSource, bDirect, parameters, area, null) && AddArea(area))
                            lCount++;
                    }
                }
                // The iterator is destroyed only when it was valid.
                api.Iterator_Destroy(geoIterator);
            }
            api.CloseWork(m_geoMap);
            EndBuild();
            return lCount;
        }

        // the area as a polygon object of the destination type/subtype
        private bool AddArea(Geometry area)
        {
            IXgoApi api = m_gcAddon.GetXgoApi();
            GEOGEOMETRY geoGeometry = api.Geom_Create(GEOMETRY_KIND.POLY);
            if (!geoGeometry.IsValid())
                return false;
            GEOPOINT3D firstPoint = new GEOPOINT3D();
            int lParts = 0;
            // Each part is converted to map coordinates. The first part with at least three points
            // becomes the polygon's outline, and each later one is added as an extra part.
            for (int part = 0; part < area.GetNumberOfParts(); part++)
            {
                int lPoints = area.GetNumberOfPoints(part);
                GEOPOINT3D[] points = new GEOPOINT3D[lPoints];
                for (int i = 0; i < lPoints; i++)
                {
                    Coordinate3D crdPoint = new Coordinate3D();
                    area.GetPoint(part, i, ref crdPoint);
                    m_coordConverter.SitiToGC(crdPoint, ref points[i]);
                }
                // Parts under three points are dropped after conversion and do not count in
                // lParts.
                if (lPoints < 3)
                    continue;
                if (lParts == 0)
                {
                    // The first point of the outline is where the object is created before its
                    // geometry is set.
                    firstPoint = points[0];
                    foreach (GEOPOINT3D point in points)
                        api.Geom_AddPoint(geoGeometry, 0, point);
                }
                else
                {
                    GEOGEOMETRY geoPart = api.Geom_Create(GEOMETRY_KIND.POLY);
                    foreach (GEOPOINT3D point in points)
                        api.Geom_AddPoint(geoPart, 0, point);
                    api.Geom_AddPart(geoGeometry, geoPart, (GEOM_ADD)0);
                    // The temporary part is destroyed once it has been added.
                    api.Geom_Destroy(geoPart);
                }
                lParts++;
            }
            bool bResult = false;
            // When no part has three points, no object is created and false is returned.
            if (lParts > 0)
            {
                GEOOBJECT geoObject = api.CreateObject(m_geoMap, m_isoParams.m_gcDstTSTNode.Type, m_isoParams.m_gcDstTSTNode.SubType, firstPoint.X, firstPoint.Y);
                if (geoObject.IsValid() && api.Geom_SetToObject(m_geoMap, geoGeometry, geoObject))
                {
                    // Success is reported once the geometry is on the object, even if naming it
                    // then fails.
                    bResult = true;
                    GEOHFIELD hField = api.Fields_Get(m_geoMap, geoObject);
                    if (hField.IsValid())
                    {
                        // field 2 is the object's name
                        if (api.Fields_SetTextValue(m_geoMap, hField, 2, m_isoParams.m_lLimitOrg.ToString() + " " + m_strLimitUnit))
                            api.Fields_Save(m_geoMap, hField);
                        else
                            api.Fields_Free(m_geoMap, hField);
                    }
                }
            }
            // Destroyed on every path after it was created, whether or not an object was made.
            api.Geom_Destroy(geoGeometry);
            return bResult;
        }

        private bool BeginBuild()
        {
            if (!m_graphProperties.Graph.IsValid())
                return false;
            m_coordConverter = new CoordinateConverter(m_geoMap, m_graphProperties.Graph);
            // Isochrones use the SPEED cost mode and isodistances use DISTANCE.
            ItiMode itiMode = new ItiMode((ushort)GlobalParametersDlg.KindOfTrip.DISTANCE);
            if (m_isoParams.m_bIsochrone)
                itiMode = new ItiMode((ushort)GlobalParametersDlg.KindOfTrip.SPEED);

            SessionParameters sp = new SessionParameters();
            sp.itiMode.itiMode = itiMode.itiMode;
            sp.sessionFlags = 17u;
            // Snap distance and reference level come from the map's parameters through
            // GlobalParametersDlg, with its defaults when unset.
            sp.connectDistMaxMeter = GlobalParametersDlg.GetDefaultSnapDistance(m_geoMap);
            sp.refLevel = (byte)GlobalParametersDlg.GetDefaultLogicalLevel(m_geoMap);
            sp.nbMaxLinksAdded = 1;
            m_session = new Session(m_graphProperties.Graph, sp);
            // The graph properties apply their traffic and link-cost settings to the new session
            // before the results object is built on it.
            m_graphProperties.SetTrafficInformations(m_session);
            m_graphProperties.SetLinkCostMultiplier(m_session);
            m_results = new Results(m_session);
            return true;
        }

        private void EndBuild()
        {
            // Results are disposed before the session they were built on.
            if (m_results != null)
                m_results.Dispose();
            m_results = null;
            if (m_session != null)
                m_session.Dispose();
            m_session = null;
        }
    }
}
