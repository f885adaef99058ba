/*
 * Serializable menu-item description and keyboard accelerator entry; the item keeps hInstanceAddon
 * and hWnd as 32-bit ints beside its name, flags and IDs.
 */
using System;

namespace TalviBex {
    [Serializable]
    public struct GEOMENUITEMINFOS {
        public ushort wVersion;
        public string szName;
        public uint dwFlags;
        public uint dwItemID;
        public int hInstanceAddon;
        public int hWnd;
        public uint dwIntItemID;
    };

    [Serializable]
    public struct GEOACCEL {
        public byte fVirt;
        public ushort key;
        public ushort cmd;
    };
}
