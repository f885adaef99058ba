using System;

namespace TalviBex 
{
	[Obsolete("Use TalviBex.Tools.Win32 instead")]
	public class wGCTools 
	{
		#region constructor and destructors
		public wGCTools()
		{
		}
		#endregion

		/// <summary>
		/// Extracts high-order word from the given 32-bit value. High-order word is defined as the higher 16 bits.
		/// </summary>
		public static int HiWord(int number)
		{
			// When the sign bit is set, the arithmetic shift keeps the sign, so a negative input
			// gives a negative high word. For example, 0xFFFF0000 gives -1, not 0xFFFF.
			if ((number & 0x80000000) == 0x80000000)
				return (number >> 16);
			else
				return (number >> 16) & 0xffff;
		}

		/// <summary>
		/// Extracts low-order word from the given 32-bit value. Low-order word is defined as the lower 16 bits.
		/// </summary>
		public static int LoWord(int number) 
		{
			return (number & 0xffff);
		}

		/// <summary>
		/// Makes a long from an integer LoWord and an integer HiWord
		/// </summary>
		public static int MakeLong(int LoWord, int HiWord) 
		{			
            // LoWord is masked to 16 bits so that its sign bits cannot overwrite HiWord; HiWord is
            // not masked, so its bits beyond 16 are shifted out.
            return (HiWord<<16 |  LoWord & 0xffff);
		}

		/// <summary>
		/// Makes an LPARAM from an integer LoWord and an integer HiWord
		/// </summary>
		public static IntPtr MakeLParam(int LoWord, int HiWord) 
		{
            return (IntPtr) ((HiWord << 16) | (LoWord & 0xffff));
		}
	}
}
