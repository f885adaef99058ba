using TalviBex;
using ValtaVo.SmartIti;

namespace SmartIso
{
    /// <summary>
    /// Choices of the FillField dialog. Stored as raw bytes in the map's WAY resource 16, so the
    /// layout must stay as it is.
    /// </summary>
    public struct FillFieldParameters
    {
        public FILTER_KIND m_gcSrcFilterKind;
        public int m_lSrcFilterID;
        public int m_lDstFldID;
        public int m_lUnitIndex;
        public bool m_bIsochrone;
        public bool m_bDirect;
    }

    /// <summary>
    /// Choices of the FillFieldWithNearest dialog, stored as raw bytes in a WAY resource.
    /// </summary>
    public struct FillFieldWithNearestParameters
    {
        public FILTER_KIND m_gcSrcFilterKind;
        public int m_lSrcFilterID;
        public GEOTSTFNODE m_gcSrcTSTNode;
        public int m_lSrcFldID;
        public FILTER_KIND m_gcDstFilterKind;
        public int m_lDstFilterID;
        public int m_lDstFldID;
        public bool m_bFillTime;
        public int m_lTimeFldID;
        public int m_lTimeUnitIndex;
        public bool m_bFillDistance;
        public int m_lDistanceFldID;
        public int m_lDistanceUnitIndex;
        public bool m_bFastest;
        public uint m_ulLimit;
        public int m_lLimitUnitIndex;
        public bool m_bDirect;
    }

    /// <summary>
    /// Choices of the FindNearest dialog, stored as raw bytes in the map's WAY resource 17.
    /// </summary>
    public struct FindNearestParameters
    {
        public FILTER_KIND m_gcSrcFilterKind;
        public int m_lSrcFilterID;
        public int m_lSrcNameFldID;
        public GEOTSTFNODE m_gcDstTSTNode;
        public int m_lDstNameFldID;
        public bool m_bFrom;
        public bool m_bFastest;
        public uint m_ulNumber;
        public uint m_ulLimit;
        public int m_lLimitUnitIndex;
    }

    /// <summary>
    /// Direction of the matrix: from the starts to the arrivals, back, or both.
    /// </summary>
    public enum MatrixWay
    {
        Direct = 0,
        Reverse = 1,
        Both = 2
    }

    /// <summary>
    /// Choices of the Matrix dialog: starts and arrivals (filter and class), their name fields,
    /// the direction, the limit (km or minutes) and the encoding of the file (0 ANSI, 1 Unicode,
    /// 2 UTF-8).
    /// </summary>
    public struct MatrixParameters
    {
        public FILTER_KIND m_gcSrcFilterKind;
        public int m_lSrcFilterID;
        public GEOTSTFNODE m_gcSrcTSTNode;
        public int m_lSrcNameFldID;
        public FILTER_KIND m_gcDstFilterKind;
        public int m_lDstFilterID;
        public GEOTSTFNODE m_gcDstTSTNode;
        public int m_lDstNameFldID;
        public MatrixWay m_mxWay;
        public bool m_bRestriction;
        public bool m_bDistanceRestriction;
        public uint m_ulLimit;
        public int m_lEncoding;
    }

    /// <summary>
    /// Direction of an isochrone: reached from the sources, or reaching them.
    /// </summary>
    public enum IsochroneWay
    {
        Direct = 0,
        Reverse = 1
    }

    /// <summary>
    /// Choices of the Isochron dialog, stored as raw bytes in a WAY resource. m_ulLimit is in cost
    /// units (1/100 s or cm), m_lLimitOrg the number as typed, m_lResolution in metres.
    /// </summary>
    public struct IsochroneProperties
    {
        public FILTER_KIND m_gcSrcFilterKind;
        public int m_lSrcFilterID;
        public GEOTSTFNODE m_gcDstTSTNode;
        public int m_lResolution;
        public bool m_bIsochrone;
        public IsochroneWay m_mxWay;
        public uint m_ulLimit;
        public int m_lLimitOrg;
        public bool m_bOnePolygon;
        public bool m_bSimplifyFast;
        public bool m_bGenerateHoles;
    }

    /// <summary>
    /// Speed of each link level in percent of its normal speed (0 avoids the level), or one
    /// percentage for every level when bUnique is set.
    /// </summary>
    public struct SpeedMultiplierInfos
    {
        public bool bUnique;
        public short sUniquePercent;
        public short sPercent1;
        public short sPercent2;
        public short sPercent3;
        public short sPercent4;
        public short sPercent5;

        public void Initialize()
        {
            bUnique = false;
            sUniquePercent = 100;
            sPercent1 = 100;
            sPercent2 = 100;
            sPercent3 = 100;
            sPercent4 = 100;
            sPercent5 = 100;
        }
    }

    /// <summary>
    /// A start or arrival of the matrix: its object and its point in graph coordinates.
    /// </summary>
    public struct QueuePointItem
    {
        public int m_lObjectID;
        public Coordinate3D m_crdPoint;
        public bool m_bPointUsed;
    }

    /// <summary>
    /// A candidate of the nearest-object searches, with its costs (cm and 1/100 s).
    /// </summary>
    public struct NearestObjectItem
    {
        public int m_lObjectID;
        public Coordinate3D m_crdPoint;
        public bool m_bPointUsed;
        public int m_lDistanceCost;
        public int m_lTimeCost;
    }

    /// <summary>
    /// Kinds of the map's WAY binary resources where the dialogs keep their last choices.
    /// </summary>
    public class AddOn
    {
        public enum STORAGE_RESOURCE : ushort
        {
            WAY_FILLFIELDWITHNEAREST = 18,
            WAY_ISOCHRONE = 19
        }
    }

    /// <summary>
    /// Road classes of the route subtype: each gets its own line width.
    /// </summary>
    public enum XG_ITIROUTES : uint
    {
        XG_ITIROUTEUTN_MOTORWAY = 1,
        XG_ITIROUTEUTN_PRIMARYROAD = 2,
        XG_ITIROUTEUTN_SECONDARYROAD = 3,
        XG_ITIROUTEUTN_LOCALROAD = 4,
        XG_ITIROUTEUTN_TRUNK = 5,
        XG_ITIROUTEUTN_PRIMARYLINK = 6,
        XG_ITIROUTEUTN_TRUNKLINK = 7,
        XG_ITIROUTEUTN_MOTORWAYLINK = 8,
        XG_ITIROUTEUTN_ROUNDABOUT = 9,
        XG_ITIROUTEUTN_RESIDENTIAL = 10,
        XG_ITIROUTEUTN_TRACK = 11,
        XG_ITIROUTEUTN_SERVICE = 12,
        XG_ITIROUTEUTN_MAX = 12
    }
}
