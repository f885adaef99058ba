/*
 * Checks the value structs GEORECT and GEOZINFO. For GEORECT it checks that Set orders the corners
 * and how measures, containment, intersection, touching, inflation and union behave on ordered,
 * inverted and single-point rectangles. For GEOZINFO it checks that the precision is read as a
 * signed byte.
 */
using TalviBex;
using Xunit;

namespace TalviBex.Tests
{
    public class StructTests
    {
        /// <summary>
        /// Goes through Set, which orders the corners; the object initializers below bypass it to
        /// build inverted rectangles.
        /// </summary>
        private static GEORECT Rect(int x1, int y1, int x2, int y2)
        {
            GEORECT rect = new GEORECT();
            rect.Set(x1, y1, x2, y2);
            return rect;
        }

        [Fact]
        public void RectangleIsNormalizedAndMeasured()
        {
            // Set(10, 8, 2, 4) gives X 2..10 and Y 4..8: width 8, height 4, area 32, perimeter 2 ×
            // (8 + 4) = 24, centre (6, 6).
            GEORECT rect = Rect(10, 8, 2, 4);
            Assert.Equal(2, rect.X1);
            Assert.Equal(10, rect.X2);
            Assert.Equal(8, rect.Width);
            Assert.Equal(4, rect.Height);
            Assert.Equal(32.0, rect.Area);
            Assert.Equal(24.0, rect.Perimeter);
            // 50000 × 50000 = 2.5e9 is above int.MaxValue, so the area must not be computed in
            // int.
            Assert.Equal(2.5e9, Rect(0, 0, 50000, 50000).Area);
            Assert.Equal(6, rect.Center.X);
            Assert.Equal(6, rect.Center.Y);
        }

        [Fact]
        public void RectangleContainsIntersectsAndTouches()
        {
            GEORECT outer = Rect(0, 0, 10, 10);
            Assert.True(outer.Contains(Rect(2, 2, 5, 5)));
            Assert.False(outer.Contains(Rect(2, 2, 11, 5)));
            // Edges count as inside: the corner point (10, 0) is contained.
            Assert.True(outer.Contains(10, 0));
            Assert.True(outer.Intersects(Rect(9, 9, 20, 20)));
            Assert.False(outer.Intersects(Rect(11, 11, 20, 20)));
            Assert.False(outer.Touches(Rect(0, 50, 3, 60)));
            // Sharing only the corner (10, 10) counts as touching.
            Assert.True(outer.Touches(Rect(10, 10, 20, 20)));

            // Built without Set, this rectangle stays inverted: Contains refuses it, yet == finds
            // it equal to the ordered one.
            GEORECT inverted = new GEORECT { X1 = 10, Y1 = 10, X2 = 0, Y2 = 0 };
            Assert.False(inverted.Contains(Rect(2, 2, 5, 5)));
            Assert.True(inverted == outer);
        }

        [Fact]
        public void RectangleInflateRefusesToInvert()
        {
            GEORECT rect = Rect(0, 0, 4, 4);
            Assert.True(rect.Inflate(1, 1));
            Assert.Equal(-1, rect.X1);
            Assert.Equal(5, rect.Y2);
            // After growing to -1..5, shrinking X by 4 on each side would give a width of 6 − 8 =
            // −2, so Inflate returns false and leaves the rectangle as it was.
            Assert.False(rect.Inflate(-4, 0));
            Assert.Equal(-1, rect.X1);
        }

        [Fact]
        public void RectangleUnionGrowsToBothRectangles()
        {
            GEORECT rect = new GEORECT();
            // The second rectangle is inverted, yet the union still spans its corners: X reaches 8
            // and Y reaches 9.
            rect.Union(Rect(0, 0, 2, 2), new GEORECT { X1 = 8, Y1 = 9, X2 = 5, Y2 = 5 });
            Assert.Equal(0, rect.X1);
            Assert.Equal(8, rect.X2);
            Assert.Equal(9, rect.Y2);
            GEORECT point = new GEORECT();
            point.Set(3, 3);
            // Set with a single point gives a zero-size rectangle, which IsEmpty reports.
            Assert.True(point.IsEmpty());
        }

        [Fact]
        public void ZInfoPrecisionIsSigned()
        {
            GEOZINFO info = new GEOZINFO { ziPrecision = (char)1 };
            Assert.Equal(10.0, info.GetPrecisionRatio());
            // 0xFF is read as the signed byte −1, giving a ratio of 10^−1 = 0.1, as precision 1
            // gave 10^1 = 10.
            info.ziPrecision = (char)0xFF;
            Assert.Equal((short)-1, info.GetPrecision());
            Assert.Equal(0.1, info.GetPrecisionRatio(), 10);
        }
    }
}
