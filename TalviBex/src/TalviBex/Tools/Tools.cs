/*
 * Packs and unpacks 16- and 32-bit values, encodes display patterns as a kind flag in the high
 * bits plus an index in the low bits, and maps digitizing constraint IDs to and from their
 * "gcconst:" names. The three types share no state. Win32 is pure static arithmetic. Pattern is a
 * value type holding one UInt32, which its Set methods overwrite and its Is methods test.
 * DigitConstraints translates through a fixed table of name constants.
 */
using System;
using System.Windows.Forms;

namespace TalviBex.Tools
{
    public class Win32
    {
        /// <summary>
        /// Places usHigh in the upper 16 bits and usLow in the lower 16. For example, usLow 0x1234
        /// and usHigh 0x0005 give 0x00051234, and LowWord and HighWord split that back into the
        /// same two halves.
        /// </summary>
        public static UInt32 MakeLong(UInt16 usLow, UInt16 usHigh) { return ((UInt32)usLow) + (((UInt32)usHigh) << 16); }
        public static UInt16 LowWord(UInt32 usLong) { return ((UInt16)(usLong & 0xFFFF)); }
        public static UInt16 HighWord(UInt32 usLong) { return ((UInt16)(usLong >> 16)); }
        /// <summary>
        /// LowByte keeps bits 0-7 and HighByte keeps bits 8-15, so 0xABCD yields 0xCD and 0xAB
        /// respectively.
        /// </summary>
        public static byte LowByte(UInt16 usShort) { return ((byte)(usShort & 0xFF)); }
        public static byte HighByte(UInt16 usShort) { return ((byte)((usShort >> 8) & 0xFF)); }
    }
    /// <summary>
    /// A defaulted Pattern holds 0, so every Is method reports false until one of the Set methods
    /// runs.
    /// </summary>
    public struct Pattern
    {
        /// <summary>
        /// One APPPATTERN_FLAGS bit selects the kind; for hatches and bitmaps the index is added
        /// into the low bits of the same value.
        /// </summary>
        public UInt32 uiPattern;
        /// <summary>
        /// Each Is method tests only its own flag bit, so the index part of the value never changes
        /// the answer.
        /// </summary>
        public bool IsSolid() { return ((this.uiPattern & (UInt32)APPPATTERN_FLAGS.Solid) != 0); }    // 0x80000000
        public bool IsNull() { return ((this.uiPattern & (UInt32)APPPATTERN_FLAGS.Null) != 0); }
        public bool IsHatch() { return ((this.uiPattern & (UInt32)APPPATTERN_FLAGS.Hatch) != 0); }    // 0x40000000
        public bool IsBitmap() { return ((this.uiPattern & (UInt32)APPPATTERN_FLAGS.Bitmap) != 0); }
        /// <summary>
        /// SetNull and SetSolid replace the whole value, discarding any index and any other kind
        /// flag.
        /// </summary>
        public void SetNull() { this.uiPattern = (UInt32)APPPATTERN_FLAGS.Null; }
        public void SetSolid() { this.uiPattern = (UInt32)APPPATTERN_FLAGS.Solid; }
        public bool SetHatched(byte hatchIndex0)
        {
            bool bOK = false;
            // Accepts hatch indices 0 through 5 only; outside that range the stored value is left
            // unchanged and false is returned. Index 3, for instance, stores 0x40000003.
            if (hatchIndex0 < 6)
            {
                this.uiPattern = (UInt32)(APPPATTERN_FLAGS.Hatch + hatchIndex0);
                bOK = true;
            }
            return bOK;
        }
        public bool SetBitmap(byte bitmapIndex1)
        {
            bool bOK = false;
            // Bitmap indices run from 1 through 111; 0 and anything from 112 up are refused
            // without touching the value. Index 5 stores 0x08000005.
            if (bitmapIndex1 > 0 && bitmapIndex1 < 112)
            {
                this.uiPattern = (UInt32)(APPPATTERN_FLAGS.Bitmap + bitmapIndex1);
                bOK = true;
            }
            return bOK;
        }
    }
    public class DigitConstraints
    {
        private const string GCCONSTR_NAME_MAGNETICGRID = "gcconst:MagneticGrid";
        private const string GCCONSTR_NAME_SNAPTOEXISTINGPOINTS = "gcconst:SnapToExistingPoints";
        private const string GCCONSTR_NAME_SNAPTOEXTREMITIES = "gcconst:SnapToExtremities";
        private const string GCCONSTR_NAME_DIRECTION = "gcconst:Direction";
        private const string GCCONSTR_NAME_GEOMETRYSHARING = "gcconst:GeometrySharing";
        private const string GCCONSTR_NAME_PARALLEL = "gcconst:Parallel";
        private const string GCCONSTR_NAME_ANGLES = "gcconst:Angles";
        private const string GCCONSTR_NAME_INSIDERECTANGLE = "gcconst:InRect";
        private const string GCCONSTR_NAME_OUTSIDERECTANGLE = "gcconst:OutRect";
        private const string GCCONSTR_NAME_INSIDEELLIPSE = "gcconst:InEllipse";
        private const string GCCONSTR_NAME_OUTSIDEELLIPSE = "gcconst:OutEllipse";
        private const string GCCONSTR_NAME_ZCAPTURE = "gcconst:ZCapture";
        private const string GCCONSTR_NAME_DTM = "gcconst:DTM";

        public static string GetConstraintName(CONSTRAINTID knownConstraintID)
        {
            // Any ID without a case, including values outside the enum, falls through and yields
            // the empty string.
            string strConstraintName = "";
            switch (knownConstraintID)
            {
                case CONSTRAINTID.MagneticGrid: strConstraintName = GCCONSTR_NAME_MAGNETICGRID; break;
                case CONSTRAINTID.SnapToExistingPoints: strConstraintName = GCCONSTR_NAME_SNAPTOEXISTINGPOINTS; break;
                case CONSTRAINTID.SnapToExtremities: strConstraintName = GCCONSTR_NAME_SNAPTOEXTREMITIES; break;
                case CONSTRAINTID.Direction: strConstraintName = GCCONSTR_NAME_DIRECTION; break;
                case CONSTRAINTID.GeometrySharing: strConstraintName = GCCONSTR_NAME_GEOMETRYSHARING; break;
                case CONSTRAINTID.Parallel: strConstraintName = GCCONSTR_NAME_PARALLEL; break;
                case CONSTRAINTID.Angles: strConstraintName = GCCONSTR_NAME_ANGLES; break;
                case CONSTRAINTID.InsideRectangle: strConstraintName = GCCONSTR_NAME_INSIDERECTANGLE; break;
                case CONSTRAINTID.OutsideRectangle: strConstraintName = GCCONSTR_NAME_OUTSIDERECTANGLE; break;
                case CONSTRAINTID.InsideEllipse: strConstraintName = GCCONSTR_NAME_INSIDEELLIPSE; break;
                case CONSTRAINTID.OutsideEllipse: strConstraintName = GCCONSTR_NAME_OUTSIDEELLIPSE; break;
                case CONSTRAINTID.ZCapture: strConstraintName = GCCONSTR_NAME_ZCAPTURE; break;
                case CONSTRAINTID.DTM: strConstraintName = GCCONSTR_NAME_DTM; break;
            }
            return strConstraintName;
        }

        /// <summary>
        /// Reverses GetConstraintName with exact, case-sensitive comparison; a name matching no
        /// constant, or null, yields 0.
        /// </summary>
        public static int GetConstraintID(string strConstraintName)
        {
            int iConstraintID = 0;
            if (strConstraintName == GCCONSTR_NAME_MAGNETICGRID) iConstraintID = (int)CONSTRAINTID.MagneticGrid;
            else if (strConstraintName == GCCONSTR_NAME_SNAPTOEXISTINGPOINTS) iConstraintID = (int)CONSTRAINTID.SnapToExistingPoints;
            else if (strConstraintName == GCCONSTR_NAME_SNAPTOEXTREMITIES) iConstraintID = (int)CONSTRAINTID.SnapToExtremities;
            else if (strConstraintName == GCCONSTR_NAME_DIRECTION) iConstraintID = (int)CONSTRAINTID.Direction;
            else if (strConstraintName == GCCONSTR_NAME_GEOMETRYSHARING) iConstraintID = (int)CONSTRAINTID.GeometrySharing;
            else if (strConstraintName == GCCONSTR_NAME_PARALLEL) iConstraintID = (int)CONSTRAINTID.Parallel;
            else if (strConstraintName == GCCONSTR_NAME_ANGLES) iConstraintID = (int)CONSTRAINTID.Angles;
            else if (strConstraintName == GCCONSTR_NAME_INSIDERECTANGLE) iConstraintID = (int)CONSTRAINTID.InsideRectangle;
            else if (strConstraintName == GCCONSTR_NAME_OUTSIDERECTANGLE) iConstraintID = (int)CONSTRAINTID.OutsideRectangle;
            else if (strConstraintName == GCCONSTR_NAME_INSIDEELLIPSE) iConstraintID = (int)CONSTRAINTID.InsideEllipse;
            else if (strConstraintName == GCCONSTR_NAME_OUTSIDEELLIPSE) iConstraintID = (int)CONSTRAINTID.OutsideEllipse;
            else if (strConstraintName == GCCONSTR_NAME_ZCAPTURE) iConstraintID = (int)CONSTRAINTID.ZCapture;
            else if (strConstraintName == GCCONSTR_NAME_DTM) iConstraintID = (int)CONSTRAINTID.DTM;
            return iConstraintID;
        }
    }
}
