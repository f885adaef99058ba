/*
 * Defines geometry vocabulary: shape kinds, option codes for adding, buffering, finding centres,
 * correcting and including, a point-type flag, a double-precision point, and two result records
 * that hold each computed point both as GEOREALPOINT and as GEOPOINT.
 */
using System;

namespace TalviBex {
    public enum GEOMETRY_KIND : int {
        PONCTUAL = 1,
        LINE     = 2,
        TEXT     = 3,
        POLY     = 4,
        // Names that the SmartIso add-on uses for these kinds.
        GEOM_POINT   = PONCTUAL,
        GEOM_LINE    = LINE,
        GEOM_SURFACE = POLY
    };

    /// <summary>
    /// GEOM_ADD and GEOM_CORRECT use single-bit values but lack [Flags], so a combination such as
    /// IFINSIDE | ALLOWSHAREDPOINTS (5) compiles yet prints as a number.
    /// </summary>
    public enum GEOM_ADD : int {
        IFINSIDE          = 1,
        IFOUTSIDE         = 2,
        ALLOWSHAREDPOINTS = 4
    };

    public enum GEOM_BUFFER : int {
        SYMMETRICAL  = 0,
        ASYMMETRICAL = 1
    };

    public enum GEOM_CENTERMODE : int {
        DEFAULT50   = 0,
        FROMMAPPREF = 1,
        SECONDPOINT = 2,
        CURVILINEAR = 3,
        MASS        = 4,
        CENTROID    = 5,
        CUTAPPROXIM = 6,
        // Names that the SmartIso add-on uses: the centre of mass, and the centre for a point
        // that must lie on the shape (or on its outline).
        GEOM_CM_NEARESTCENTERMASS = MASS, C_CENTER_GRAVITY = MASS, BARRYCENTRE_ON_SURFACE = MASS,
        GEOM_CM_VISIBLECENTER = CENTROID, C_INSIDE_POINT = CENTROID, BARRYCENTRE_ON_BOUNDARY = CURVILINEAR
    };

    public enum GEOM_CORRECT : int {
        BRIDGE       = 1,
        OPENGIS      = 2,
        INNERCONTACT = 4,
        /// <summary>
        /// DEFAULT is 0 though it is listed last; declaration order does not affect values.
        /// </summary>
        DEFAULT      = 0
    };

    public enum GEOM_INCLUDE : int {
        NORESTRICTION = 0,
        STRICT        = 1
    };

    [Flags]
    public enum GeometryPointType : byte {
        None    = 0,
        ArcPart = 1
    };

    [Serializable]
    public struct GEOREALPOINT {
        public double X;
        public double Y;
    };

    public struct GEOGEOMETRY_POINTATABSCISSA {
        public GEOREALPOINT geoPtOnGeometry;
        public GEOPOINT geoPtOnGeometryMap;
        public bool bOutsideOfGeometry;
        public GEOREALPOINT geoPtAtOffset;
        public GEOPOINT geoPtAtOffsetMap;
    };

    public struct GEOGEOMETRY_PROJECTEDPOINTINFO {
        public GEOREALPOINT geoProjected;
        public GEOPOINT geoProjectedMap;
        public ProjectedPointRelativePosition relativePos;
        public double dDistance;
        public double dCurvilinearAbscissa;
        public ProjectedPointUsedMethod projMethod;
        public uint uiUsedPart;
        public uint uiUsedSegment;
    };
}
