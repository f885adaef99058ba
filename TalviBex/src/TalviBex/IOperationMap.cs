/*
 * Serializable map records: general map information (resource version, name, object count, full
 * and used extents, precision, axis and unit), a named position with scale and point, and a unit
 * description with its metre factor.
 */
using System;
using GcAppClasses = TalviBex;

namespace TalviBex {
    [Serializable]
    public struct GEOMAP_INFORMATIONS {
        public ushort wVersion;
        public byte bResVersion;
        public byte bResRelease;
        public int lResFlags;
        public int lResSerialNumber;
        public string szMapName;
        public int lMapNrObjects;
        public int lMapXMax;
        public int lMapYMax;
        public int lMapXMin;
        public int lMapYMin;
        public int lMapXMaxUsed;
        public int lMapYMaxUsed;
        public int lMapXMinUsed;
        public int lMapYMinUsed;
        /// <summary>
        /// bMapPrecision is a char, a 16-bit UTF-16 unit, not a byte like bMapAxis.
        /// </summary>
        public char bMapPrecision;
        public byte bMapAxis;
        public int lMapUnit;
    };

    [Serializable]
    public struct GEOPOSITION {
        public ushort wVersion;
        public POS_FLAGS posFlags;
        public double posScale;
        public GEOPOINT posPoint;
        public string posName;
        public GEOPOSID posID;
    };

    [Serializable]
    public struct GEOUNITINFO {
        public ushort wVersion;
        public int uiNumber;
        public string uiUnit;
        public string uiInUnit;
        public string uiSymbol;
        public double uiMeter;
    };
}
