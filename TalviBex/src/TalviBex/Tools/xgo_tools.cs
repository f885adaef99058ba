/*
 * Moves color and ID values between .NET and the native xgo.dll engine. FilterAndIteratorID packs
 * two 16-bit IDs into one 32-bit value and unpacks it again. Color wraps a packed 32-bit engine
 * color. Set builds that color from a System.Drawing.Color through the engine's transparency call.
 * The implicit conversion reverses it through ColorRefToColor and GetTransparency, turning the
 * engine's 0–100 level back into an alpha byte.
 */
using System;
using System.Runtime.InteropServices;

namespace TalviBex.Tools
{
	public class FilterAndIteratorID
	{
		internal FilterAndIteratorID()
		{

		}
		/// <summary>
		/// Type goes in the low 16 bits and subtype in the high 16 bits, so type 3 with subtype 2
		/// gives 0x00020003, which RetrieveClassSubclassIDs splits back into 3 and 2.
		/// </summary>
		public static UInt32 MergeTypeSubtypeID(UInt16 usType, UInt16 usSubType)
		{
			UInt32 type = (UInt32) usType | ((UInt32)usSubType<<16);
			return type;
		}
		public static void RetrieveClassSubclassIDs(UInt32 uiMergedIDs, ref UInt16 usType, ref UInt16 usSubType )
		{
			usType = (UInt16)(uiMergedIDs & 0xffff);
			usSubType = (UInt16)(uiMergedIDs>>16);
		}
		public static int SelectionListID
		{
			// Fixed value with no stored state behind it.
			get { return -1; }
		}
	}	
	public struct Color
	{
		[DllImport("xgo.dll")]
		private static extern UInt32 XgoApp_GetTransparencyInfo([In] UInt32 crTransparentColor, ref UInt32 pcrColor, ref UInt32 pdwOpacityPercent);
		
		[DllImport("xgo.dll")]
		private static extern UInt32 XgoApp_MakeTransparentColor([In] UInt32 crColor, [In] UInt32 dwOpacityPercent, ref UInt32 pcrTransparentColor);
	
		
		
		/// <summary>
		/// Packed engine color: red in the low byte, green in the next, blue in the third;
		/// ColorRefToColor reads transparency data from the bits above these.
		/// </summary>
		public UInt32 uiColor;

		public static implicit operator System.Drawing.Color(Color color)
		{
			System.Drawing.Color GCColor = new System.Drawing.Color();
			ColorRefToColor(ref GCColor, color);
			return GCColor;
		}
		/// <summary>
		/// Alpha is scaled to a 0–100 level and truncated, so A 128 gives 50.19 and becomes 50. R,
		/// G and B are packed as R + G*256 + B*65536, and the engine then folds the level into the
		/// same field.
		/// </summary>
		public void Set(System.Drawing.Color crColor)
		{
			uiColor = 0;
			UInt16 transparency = (UInt16)( crColor.A * 100.0 / 255.0 );
			if (transparency >= 0 && transparency <= 100)
			{	
				uiColor = (UInt32)crColor.R;
				uiColor += (UInt32)crColor.G * 256;
				uiColor += (UInt32)crColor.B * 256 * 256;
				XgoApp_MakeTransparentColor(uiColor, transparency, ref uiColor);
			}

		}

		/// <summary>
		/// When the 0x04000000 bit is set, it is cleared and the level is taken as 100 without
		/// asking the engine; otherwise GetTransparency splits the value. The level maps back to
		/// alpha with rounding: 50 gives 50*255/100 + 0.5 = 128, so alpha 128 survives a Set
		/// followed by this conversion.
		/// </summary>
		static void ColorRefToColor(ref System.Drawing.Color crColor, Color color)
		{

			UInt32 uiInputColor = color.uiColor;
			UInt16 transparency = 0;
			if ((uiInputColor & 0x04000000) != 0)
			{
				transparency = 100;
				uiInputColor &= 0xFBFFFFFF;
			}
			else
			{
				UInt32 uiOpacityLevel = 0;
				GetTransparency(uiInputColor, ref uiInputColor, ref uiOpacityLevel);

				transparency = (UInt16)uiOpacityLevel;
			}
			
			int r = (int)(uiInputColor & 0x000000ff);
			int g = (int)((uiInputColor & 0x0000ff00) >>(8*1));
			int b = (int)((uiInputColor & 0x00ff0000) >>(8*2));
			int A = (int)( transparency * 255.0 / 100.0 + 0.5 );
			crColor = System.Drawing.Color.FromArgb(A, r, g, b);
		}

		static bool GetTransparency(UInt32 uiColorFromGC, ref UInt32 uiColorRGB, ref UInt32 uiOpacityLevel )
		{
			UInt32 tempColorRGB = 0;
			UInt32 tempOpacityLevel = 0;
			// When the engine reports no transparency info, the input is used as plain RGB with
			// level 100 (fully opaque). The method itself always returns true.
			if (XgoApp_GetTransparencyInfo(uiColorFromGC, ref tempColorRGB, ref tempOpacityLevel) != 0)
			{
				uiColorRGB = tempColorRGB;
				uiOpacityLevel = tempOpacityLevel;
			}
			else
			{
				uiColorRGB = uiColorFromGC;
				uiOpacityLevel = 100;
			}
			return true;
		}

	}
}
