/*
 * Defines iterator kinds and the serializable records that IObjectObserver callbacks take: a map
 * and object pair, an old and new pair for modifications, creation details and a selection. It
 * also holds object colours, built-in field values and a type and subtype pair.
 */
using System;

namespace TalviBex {
    /// <summary>
    /// Values reuse FILTER_KIND numbers, so a cast between the two enums keeps these five numbers;
    /// FILTER_KIND.NOOBJECTS (2) has no counterpart here, and TOOLLIST (8) has none in FILTER_KIND.
    /// </summary>
    public enum ITERATOR_KIND : int {
        ALLOBJECTS  = FILTER_KIND.ALLOBJECTS,
        LISTS       = FILTER_KIND.LISTS,
        QUERIES     = FILTER_KIND.QUERIES,
        VIEWS       = FILTER_KIND.VIEWS,
        TYPESUBTYPE = FILTER_KIND.TYPESUBTYPE,
        TOOLLIST    = 8
    };

    [Serializable]
    public struct GEOOBJECTINFO {
        public ushort wVersion;
        public GEOMAP map;
        public GEOOBJECT objectRef;
    };

    [Serializable]
    public struct GEOOBJECTINFOEXT {
        public ushort wVersion;
        public GEOMAP map;
        public int flags;
        public GEOOBJECT oldObjectRef;
        public GEOOBJECT newObjectRef;
    };

    [Serializable]
    public struct GEOCREATINGOBJECTINFO {
        public ushort wVersion;
        public GEOMAP oiMap;
        public GEOHFIELD oiHField;
        public uint oiWType;
        public uint oiWSubType;
        public int oiObjectEventReason;
    };

    [Serializable]
    public struct GEOSELECTOBJECTS {
        public ushort wVersion;
        public ushort soSelectKind;
        public GEOMAP soMap;
        public GEOLIST soList;
        /// <summary>
        /// Each selection location is carried twice: as a System.Drawing Point and Rectangle, and
        /// as a GEOPOINT and GEORECT.
        /// </summary>
        public System.Drawing.Point soptSelect;
        public GEOPOINT soxptSelect;
        public System.Drawing.Rectangle sorcSelect;
        public GEORECT soxrcSelect;
    };

    [Serializable]
    public struct GEOOBJECTCOLOR {
        public ushort ocSize;
        public uint ocColor1;
        public uint ocColor2;
    };

    [Serializable]
    public struct GEOBIFIELDS {
        public ushort wVersion;
        public ushort biType;
        public ushort biSubType;
        public int biX;
        public int biY;
        public int biXP;
        public int biYP;
        public ushort biOrientation;
        public System.Drawing.Rectangle biSelectRect;
    };

    [Serializable]
    public struct GEOTYPESUBTYPE {
        /// <summary>
        /// These are uint here, while GEOBIFIELDS and GEOSORTFIELD hold type and subtype as ushort;
        /// converting down needs a cast and cannot keep values above 65535.
        /// </summary>
        public uint Type;
        public uint SubType;
    };
}
