/*
 * Identifies drawing constraints and holds the flags for enumerating and setting them up.
 */
using System;

namespace TalviBex
{
    /// <summary>
    /// IDs are grouped by hundreds: 101 to 105, 201 to 206 and 301 to 302.
    /// </summary>
    public enum CONSTRAINTID : int
    {
        MagneticGrid        = 101,
        SnapToExistingPoints= 102,
        SnapToExtremities   = 103,
        Direction           = 104,
        GeometrySharing     = 105,
        Parallel            = 201,
        Angles              = 202,
        InsideRectangle     = 203,
        OutsideRectangle    = 204,
        InsideEllipse       = 205,
        OutsideEllipse      = 206,
        ZCapture            = 301,
        DTM                 = 302
    };

    [Flags]
    public enum CONSTRAINT_ENUM_FLAG : int
    {
        /// <summary>
        /// ~0 is -1, with all 32 bits set, so it covers any other flag value.
        /// </summary>
        EnumAll = ~0
    }

    [Flags]
    public enum CONSTRAINT_SETUP_FLAG: int
    {
        Save = 1
    }
}
