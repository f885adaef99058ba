/*
 * Serializable command records: an execute request by name, command registration details with
 * string and bitmap resource IDs, and message parameters; GEOSTRUCT is only a local alias for
 * Int32.
 */
using System;
using GEOSTRUCT = System.Int32;

namespace TalviBex {
    [Serializable]
    public struct GEOCMDEXECUTE {
        public string szCmdName;
        public byte iAction;
        public int lCmdParam;
        public int lCmdMessage;
    };

    [Serializable]
    public struct GEOCMDINFORMATIONS {
        public ushort wVersion;
        public int hAddOnModule;
        public string szCmdName;
        public uint iStringID;
        public int hStringInst;
        public uint iSmallBmpID;
        public uint iBigBmpID;
        public int hBmpInst;
        public int lCmdFlag;
    };

    [Serializable]
    public struct GEOCMDPARAMS {
        public uint uiMessage;
        public ushort wParam;
        public int lParam;
    };
}
