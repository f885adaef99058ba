using System;

namespace TalviBex
{
    //--------------------------------------
    //       Class GCGeometry
    //--------------------------------------
    /// <summary>
    /// Object GCGeometry deals with the geometry of Valtavo objects.
    /// Geometry is an object that contains points (which can have either real co-ordinates in a map or logical/screen co-ordinates in a view) and geometries for children.
    /// 
    /// </summary>
    [Obsolete("Use ValtaVo.ValtaVo.GCGeometry instead")]
    public class GCGeometry : wGCBaseReleasable
    {
        protected GEOGEOMETRY m_hGeometry;

        /// <summary>
        /// Constructor, see <see cref="GCGeometry">attribute GCGeometry</see> 
        /// </summary>
        /// <param name="xgoApi">Reference to GCXgo api</param>
        /// <param name="mapID">current access map handle</param>
        /// <param name="geomHandle">Geometry  geomHandle</param>
        public GCGeometry(IXgoApi xgoApi, GEOMAP mapID, GEOGEOMETRY geomHandle)
            : base(xgoApi, mapID)
        {
            m_hGeometry = geomHandle;
        }

        /// <summary>
        /// Constructor used by GCGeometries iterator
        /// </summary>
        /// <param name="xgoApi">Reference to GCXgo api</param>
        /// <param name="geomHandle">Geometry handle</param>
        public GCGeometry(IXgoApi xgoApi, GEOGEOMETRY geomHandle)
            : base(xgoApi)
        {
            // This constructor takes no map handle, so MapID comes from the base constructor
            // without one.
            m_hGeometry = geomHandle;
        }       

        /// <summary>
        /// Releases the current Geometry; don't use the object after using this function
        /// </summary>
        public override void Release()
        {
            // The handle is destroyed only when valid and then zeroed, so repeated Release calls
            // destroy it once.
            if (m_hGeometry.IsValid())
                Api.Geom_Destroy(m_hGeometry);
            
            m_hGeometry.val = 0;
        }

        /// <summary>
        /// Handle of current geometry
        /// </summary>
        public GEOGEOMETRY Handle { get { return m_hGeometry; } }

        /// <summary>
        /// Returns the geometry kind of a geometry: Point, OpenLine, CloseLine, OpenArea, CloseArea, Donut or MultiGeometry
        /// </summary>
        public GEOMETRY_KIND Kind
        {
            get
            {
                return Api.Geom_GetKind(m_hGeometry);
            }
        }

        /// <summary>
        /// Gets the current Geometry area
        /// </summary>
        public double Area
        {
            get { return Api.Geom_GetArea(m_hGeometry); }
        }

        /// <summary>
        /// Gets the Geometry length( perimeter for an Area Geometry, line) of the current Geometry
        /// </summary>
        public double Length
        {
            get { return Api.Geom_GetLength(m_hGeometry); }
        }

        /// <summary>
        /// Gets an iterator on the parts of the current Geometry
        /// </summary>
        public GCGeometries Parts
        {
            get
            {
                return new GCGeometries(Api, MapID, m_hGeometry);
            }
        }

        /// <summary>
        /// return the points count of a given part of the current Geometry
        /// </summary>
        /// <param name="partIndex">Index of the part in the Geometry</param>
        /// <returns>Number of points there is in the part</returns>
        public double PointsCount(uint partIndex)
        {
            // The native count is widened to double here; cast it back before using it as an
            // index.
            return Api.Geom_PointsCount(m_hGeometry, partIndex);
        }

        /// <summary>
        /// return the points of a given part of the current geometry
        /// </summary>
        /// <param name="partIndex">Index of the part in the Geometry</param>
        /// <returns>Array of points stored in the partIndex</returns>
        public GEOPOINT3D[] GetPoints(uint partIndex)
        {
            GEOPOINT3D[] points;
            // A failed native read returns null rather than an empty array.
            if (Api.Geom_GetPoints(m_hGeometry, partIndex, out points))
                return points;
            else
                return null;
        }

        /// <summary>
        /// return the points of a given part of the current geometry
        /// </summary>
        /// <returns>Array of points </returns>
        public GEOPOINT3D[] GetPoints()
        {
            GEOPOINT3D[] points;
            // Part 0 is used, so on multi-part geometries only the first part is returned.
            if (Api.Geom_GetPoints(m_hGeometry, 0, out points))
                return points;
            else
                return null;
        }

        /// <summary>
        /// Returns the point which is at the given indexes (indexes should've been 0 to get the first point)
        /// </summary>
        /// <param name="partIndex">Index of the part in the Geometry</param>
        /// <param name="pointIndex">Index of the point</param>
        /// <returns>A point whose index is pointIndex of the Geometry part described by partIndex</returns>
        public GEOPOINT3D GetPoint(uint partIndex, uint pointIndex)
        {
            GEOPOINT3D point;
            Api.Geom_GetPoint(m_hGeometry, partIndex, pointIndex, out point);
            return point;
        }
        /// <summary>
        /// Returns the point which is at the given indexes (indexes should've been 0 to get the first point)
        /// </summary>
        /// <param name="pointIndex">Index of the point</param>
        /// <returns>A point whose index is pointIndex</returns>
        public GEOPOINT3D GetPoint(uint pointIndex)
        {
            GEOPOINT3D point;
            Api.Geom_GetPoint(m_hGeometry, 0, pointIndex, out point);
            return point;
        }

        /// <summary>
        /// Change the points stored in the part partIndex of the current geometry
        /// </summary>
        /// <param name="partIndex">Index of the part in the Geometry</param>
        /// <param name="points">points to store in the geometry</param>
        /// <returns>true if sucessfull</returns>
        public bool SetPoints(uint partIndex, GEOPOINT3D[] points)
        {
            return Api.Geom_SetPoints(m_hGeometry, partIndex, points);
        }

        /// <summary>
        /// Change the points stored in the current geometry
        /// </summary>
        /// <param name="points">points to store in the geometry</param>
        /// <returns>true if sucessfull</returns>
        public bool SetPoints(GEOPOINT3D[] points)
        {
            return Api.Geom_SetPoints(m_hGeometry, 0, points);
        }

        /// <summary>
        /// Changes a specific Geometry point
        /// </summary>
        /// <param name="partIndex">Index of the part in the Geometry</param>
        /// <param name="pointIndex">Index of the point</param>
        /// <param name="point">Points to store</param>
        /// <returns>true if sucessfull</returns>
        /// <remarks>Missing intermediate points are added automatically. In case of problems, call the 
        /// Geom_GetLastError function which returns a GEOM_ERROR instance</remarks>
        public bool SetPoint(uint partIndex, uint pointIndex, GEOPOINT3D point)
        {
            // Missing parts and points are created first so that the index written below exists;
            // if that fails nothing is written.
            bool bResult = EnsureEnoughPoints(partIndex, pointIndex);
            if (bResult == true)
                bResult = Api.Geom_SetPoint(m_hGeometry, partIndex, pointIndex, point);
            return bResult;
        }

        /// <summary>
        /// Changes a specific Geometry point
        /// </summary>
        /// <param name="pointIndex">Index of the point</param>
        /// <param name="point">Points to store</param>
        /// <returns>true if sucessfull</returns>
        /// <remarks>Missing intermediate points are added automatically. In case of problems, call the 
        /// Geom_GetLastError function which returns a GEOM_ERROR instance</remarks>
        public bool SetPoint(uint pointIndex, GEOPOINT3D point)
        {
            return SetPoint(0, pointIndex, point);
        }


        /// <summary>
        /// Creates a buffer around a geometry, ie a growth or decrease on a surface geometry
        /// </summary>
        /// <param name="width1">Width for positive side of the line</param>
        /// <param name="width2">Width for negative side of the line</param>
        /// <param name="symFlag">Indicates buffering mode : GEOM_SYMETRIC or GEOM_NOT_SYMETRIC</param>
        /// <returns>Geometry object; please release it before leaving your function</returns>
        public GCGeometry Buffer(int width1, int width2, GEOM_BUFFER symFlag)
        {
            GEOGEOMETRY geomHandle;
            // The returned geometry is a new native object owned by the caller, who must Release
            // it.
            geomHandle = Api.Geom_Buffer(m_hGeometry, width1, width2, symFlag);
            if (geomHandle.IsValid() == true)
                return new GCGeometry(Api, MapID, geomHandle);
            else
                return null;
        }

        /// <summary>
        /// Creates the convex hull of a set of points: the convex hull of a set X of discrete points is the polygonal area included by
        /// the shortest convex area passing through all the points of X
        /// This function only works on points and can return 2 differents results : a point (a copy of the point if there is only 1 point) or a polygon containing all the points
        /// </summary>
        /// <returns> Geometry object; release it before leaving the function</returns>
        public GCGeometry ConvexHull()
        {
            GEOGEOMETRY geomHandle;
            // Same ownership as Buffer: the caller releases the result.
            geomHandle = Api.Geom_ConvexHull(m_hGeometry);
            if (geomHandle.IsValid() == true)
                return new GCGeometry(Api, MapID, geomHandle);
            else
                return null;
        }

        /// <summary>
        /// Correct topology of a Geometry : clean some problems, disassemble multi-geometries geometries, reorder geometries
        /// </summary>
        /// <param name="correctFlag">Flag specifying the requested corrections</param>
        /// <returns>Refer to GEOM_CORRECT enumeration for more information </returns>
        public int Correct(GEOM_CORRECT correctFlag)
        {
            return Api.Geom_Correct(m_hGeometry, correctFlag);
        }

        private bool EnsureEnoughParts(UInt32 uiPartIndex0)
        {
            bool bResult = true;
            // A part is created by adding a zero point at its index; only one point is added, so a
            // gap of several missing parts depends on how the API handles that index.
            if (Api.Geom_PartsCount(m_hGeometry) < (uiPartIndex0 + 1))
            {       // If the part doesn't exist, create it
                GEOPOINT3D point;
                point.X = 0;
                point.Y = 0;
                // Padding points are placed at the origin with no Z value so they are visible as
                // filler rather than real heights.
                point.Z = GEOPOINT3D.ZNoValue;
                bResult = Api.Geom_AddPoint(m_hGeometry, uiPartIndex0, point);
            }
            return bResult;
        }

        private bool EnsureEnoughPoints(UInt32 uiPartIndex0, UInt32 uiPointIndex0)
        {
            bool bResult = EnsureEnoughParts(uiPartIndex0);
            if (bResult == true)
            {
                // Example: a part with 2 points and a request for index 4 adds 4 + 1 - 2 = 3
                // filler points, giving indexes 0 to 4.
                UInt32 uiCurPoints = Api.Geom_PointsCount(m_hGeometry, uiPartIndex0);
                if (uiCurPoints < (uiPointIndex0 + 1))
                {   // If there are less points than needed, complete the array with empty ones
                    UInt32 uiToAdd = uiPointIndex0 + 1 - uiCurPoints;
                    GEOPOINT3D point;
                    point.X = 0;
                    point.Y = 0;
                    point.Z = GEOPOINT3D.ZNoValue;
                    for (UInt32 uiToAddC = 0; uiToAddC < uiToAdd; uiToAddC++)
                        Api.Geom_AddPoint(m_hGeometry, uiPartIndex0, point);
                    // Failures of the individual adds are not checked; the result is true once
                    // padding was attempted.
                    bResult = true;
                }
            }
            return bResult;
        }
    }
}
