/*
 * Defines field-level flags and serializable field records: a sheet layout with a short-based
 * rectangle, a storage description and storage data, and a layer property ID paired with a field
 * ID.
 */
using System;

namespace TalviBex {
    public enum FIELD_LEVEL_FLAG : int {
        GLOBAL   =  1,
        COMMON   =  2,
        STANDARD =  4,
        VLAYER   =  8,
        /// <summary>
        /// ALL is 15, the union of the four bits; without [Flags], ToString of a mix such as GLOBAL
        /// | VLAYER gives "9" rather than the names.
        /// </summary>
        ALL      = 15
    };

    [Serializable]
    public struct GEOFIELDRECT {
        /// <summary>
        /// Fields run top, left, right, bottom, each limited to -32768 to 32767.
        /// </summary>
        public short top;
        public short left;
        public short right;
        public short bottom;
    };

    [Serializable]
    public struct GEOSHEETFIELDINFO {
        public ushort wVersion;
        public bool sfiVisible;
        public int sfiTitlePosition;
        public int sfiFrameKind;
        public bool sfiValueNeeded;
        public bool sfiForbidInput;
        public GEOFIELDRECT sfiRect;
    };

    [Serializable]
    public struct GEOFIELDSTORAGE {
        public ushort wVersion;
        public uint xfsKind;
        public uint xfsFlags;
        public string xfsName;
    };

    [Serializable]
    public struct GEOFIELDSTORAGEDATA {
        public ushort wVersion;
        public ushort wType;
        public ushort wSubType;
        public int xgoFieldID;
        public uint dwDataSize;
        public object lpData;
        public bool bSuccessful;
    };

    [Serializable]
    public struct GEOLAYERPROPERTYFIELD {
        public ushort wVersion;
        public GEOVLAYER_PROPID xgoLayerPropID;
        public int xgoFieldID;
    };
}
