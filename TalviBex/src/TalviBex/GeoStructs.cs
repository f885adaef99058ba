/*
 * Small serializable value records: a value tagged with a unit code, dashed-line and two-colour
 * line appearance, a formula family registration, a formula error code with position and length,
 * and text options. They hold data only, with no methods or checks, so a default instance has zero
 * numbers and null strings.
 */
using System;

namespace TalviBex {
    [Serializable]
    public struct GEOUNIT {
        public double Value;
        public ushort Unit;
    };

    [Serializable]
    public struct GEODASHEDLINEITEM {
        public GEODASHDOTID dliDashDot;
        public uint dliColor;
        public ushort dliWidth;
        public ushort dliSpacing;
    };

    [Serializable]
    public struct GEOLINEAPP {
        public ushort wVersion;
        public uint laColor1;
        public uint laColor2;
        public ushort laWidth1;
        public ushort laWidth2;
    };

    [Serializable]
    public struct GEOFAMILYREG {
        public GEOFORMULAFAMILYID ffID;
        public string szFamilyName;
        public string szFamilyDescription;
    };

    [Serializable]
    public struct GEOFORMULAERROR {
        public int lErrorCode;
        public int lErrorPos;
        public int lErrorLen;
    };

    [Serializable]
    public struct GEOTEXTOPTIONS {
        public ushort wVersion;
        public ushort wUnused;
        public char ctoSeparator;
        public int ltoPragmaFlags;
    };
}
