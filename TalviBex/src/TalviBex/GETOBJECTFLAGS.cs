/*
 * Bit flags for object retrieval, combined with |: OnlyVisible | ZOrdered is 0x42, and None (0)
 * sets no bit.
 */
using System;

namespace TalviBex {
    [Flags]
    public enum GETOBJECTFLAGS : int {
        None               = 0x0000,
        OnlySelectable     = 0x0001,
        OnlyVisible        = 0x0002,
        OnlyIncluded       = 0x0004,
        OnlyOnScreen       = 0x0008,
        VirtualLayers      = 0x0010,
        Strict             = 0x0020,
        ZOrdered           = 0x0040,
        ComputeRect        = 0x0400
    };
}
