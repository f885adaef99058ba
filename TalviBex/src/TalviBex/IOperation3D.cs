/*
 * Defines 3D data records: a dimensionality kind, a geodetic position given both in WGS terms and
 * in plain terms, a DTM grid node and a DTM description.
 */
using System;
using TalviBex;
using GeoGeodetic = TalviBex.GEOGEODETIC;
using GeoDtmNode = TalviBex.GEODTMNODE;
using GeoDtmInfo = TalviBex.GEODTMINFO;

namespace TalviBex {
    // 3D internals
    public enum GEOMETRY_3DKIND : int {
        /// <summary>
        /// KIND_2D is 0, so a default or zeroed GEOMETRY_3DKIND reads as 2D.
        /// </summary>
        KIND_2D = 0,
        KIND_3D = 1,
        KIND_3DMONO = 2
    }

    [Serializable]
    public struct GEOGEODETIC {
        public double gdLambdaWGS;
        public double gdPhiWGS;
        public double gdAltWGS;
        public double gdLambda;
        public double gdPhi;
        public double gdAlt;
    };

    [Serializable]
    public struct GEODTMNODE {
        public int I;
        public int J;
    };

    [Serializable]
    public struct GEODTMINFO {
        public string szFileName;
        public string szDtmName;
        public double fXOrigin;
        public double fYOrigin;
        public double fXStep;
        public double fYStep;
        public int lNrLines;
        public int lNrColumns;
        public double fXYMeterRatio;
        public double fZMeterRatio;
        public bool bRotate;
        /// <summary>
        /// The rotation is stored as a sine and a cosine rather than as an angle, so both must be
        /// written together to describe one rotation.
        /// </summary>
        public double fSinRotate;
        public double fCosRotate;
        public bool bZMinMaxOk;
        public double fZMinValue;
        public double fZMaxValue;
    };
}
