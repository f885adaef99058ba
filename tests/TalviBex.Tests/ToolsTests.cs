/*
 * Unit tests for helpers from TalviBex and TalviBex.Tools: packing and splitting words and bytes,
 * the range checks of Pattern's setters, round trips between constraint names and IDs, and merging
 * a type and subtype into one 32-bit ID. No test needs a map or a native library.
 */
using TalviBex;
using TalviBex.Tools;
using Xunit;

namespace TalviBex.Tests
{
    public class ToolsTests
    {
        [Fact]
        public void Win32PacksAndUnpacksWordsAndBytes()
        {
            // The first argument becomes the low word and the second the high word, so 0x1234 and
            // 0xABCD give 0xABCD1234.
            uint packed = Win32.MakeLong(0x1234, 0xABCD);
            Assert.Equal(0xABCD1234u, packed);
            Assert.Equal((ushort)0x1234, Win32.LowWord(packed));
            Assert.Equal((ushort)0xABCD, Win32.HighWord(packed));
            Assert.Equal((byte)0xAB, Win32.HighByte(0xABCD));
            Assert.Equal((byte)0xCD, Win32.LowByte(0xABCD));
        }

        [Fact]
        public void PatternSettersKeepTheirRanges()
        {
            Pattern pattern = new Pattern();
            Assert.True(pattern.SetHatched(2));
            Assert.Equal(0x40000002u, pattern.uiPattern);
            Assert.True(pattern.IsHatch());
            // The test expects uiPattern to still be 0x40000002 after this call and the two
            // refused SetBitmap calls, so a setter that returns false changes nothing.
            Assert.False(pattern.SetHatched(6));
            Assert.False(pattern.SetBitmap(0));
            Assert.False(pattern.SetBitmap(112));
            Assert.Equal(0x40000002u, pattern.uiPattern);
            Assert.True(pattern.SetBitmap(5));
            Assert.True(pattern.IsBitmap());
            Assert.False(pattern.IsHatch());
            pattern.SetSolid();
            Assert.True(pattern.IsSolid());
        }

        [Fact]
        public void DigitConstraintNamesRoundTrip()
        {
            foreach (CONSTRAINTID id in System.Enum.GetValues(typeof(CONSTRAINTID)))
            {
                string name = DigitConstraints.GetConstraintName(id);
                // Enum members without a name come back as an empty string and are skipped; each
                // named member must map back to its own value.
                if (name != "")
                    Assert.Equal((int)id, DigitConstraints.GetConstraintID(name));
            }
            Assert.Equal("gcconst:InRect", DigitConstraints.GetConstraintName(CONSTRAINTID.InsideRectangle));
            // The test expects 0 both for the lowercase spelling of a known name and for a null
            // name.
            Assert.Equal(0, DigitConstraints.GetConstraintID("gcconst:inrect"));
            Assert.Equal(0, DigitConstraints.GetConstraintID(null));
        }

        [Fact]
        public void TypeAndSubtypeMergeIntoOneID()
        {
            uint merged = FilterAndIteratorID.MergeTypeSubtypeID(3, 2);
            // Type 3 fills the low word and subtype 2 the high word, and RetrieveClassSubclassIDs
            // splits the value back into its two ref parameters.
            Assert.Equal(0x00020003u, merged);
            ushort type = 0, subType = 0;
            FilterAndIteratorID.RetrieveClassSubclassIDs(merged, ref type, ref subType);
            Assert.Equal((ushort)3, type);
            Assert.Equal((ushort)2, subType);
            Assert.Equal(-1, FilterAndIteratorID.SelectionListID);
        }
    }
}
