/*
 * Serializable sort key: a type, subtype and field ID with a descending flag, behind a version
 * word.
 */
using System;
using TalviBex;
using GeoSortField = TalviBex.GEOSORTFIELD;

namespace TalviBex {
    [Serializable]
    public struct GEOSORTFIELD {
        public ushort wVersion;
        public ushort sfType;
        public ushort sfSubType;
        public int sfFieldID;
        public bool sfDescending;
    };
}
