/*
 * Serializable projection records: geographic and planar coordinates with altitudes, projection
 * parameters keyed by short IDs, and two extra parameter forms, a geolib code string and a UTM
 * time-zone number.
 */
using System;
using TalviBex;
using GeoPoint = TalviBex.GEOPOINT;

namespace TalviBex {
    [Serializable]
    public struct GEOPROJECTION {
        public double prLongitude;
        public double prLatitude;
        public double prAltitude;
        public double prX;
        public double prY;
        public double prNewAltitude;
    };

    [Serializable]
    public struct GEOPROJECTIONPARAMS {
        public ushort wVersion;
        public string szName;
        public short sSysCoordID;
        public short sGeodeticID;
        public int lFlags;
        public short sProjectionID;
    };

    [Serializable]
    public struct GEOPROJECTIONPARAM_GEOLIB {
        public string strGeolibCode;
    };

    [Serializable]
    public struct GEOPROJECTIONPARAM_UTM {
        public short sTimeZone;
    };
}
