using System;

namespace MiteZo
{
	/// <summary>
	///  class for internal use only
	/// </summary>
	public class wGCTools
	{
		public wGCTools()
		{ }

		// Retrieves the high word from the specified 32-bit value
		public static int HiWord(int number)
		{
			// An arithmetic right shift already fills with the sign bit, so a negative input keeps
			// its sign: 0xFFFE0001 gives -2.
			if ((number & 0x80000000) == 0x80000000)
				return (number >> 16);
			else
				return (number >> 16) & 0xffff;
		}
		// Retrieves the low word from the specified 32-bit value
		public static int LoWord(int number)
		{
			// Always non-negative: 0x0001FFFF gives 0xFFFF (65535), not -1.
			return number & 0xffff;
		}

		// Creates an integer value by concatenating the specified values. (LoWord is the low order word of the new value. HiWord is the high-order word of the new value.)
		public static int MakeLong(int LoWord, int HiWord)
		{
			// The low word is masked so that a negative LoWord cannot set the high bits;
			// MakeLong(-1, 1) gives 0x0001FFFF.
			return (HiWord << 16) | (LoWord & 0xffff);
		}

		// Creates a LPARAM value by concatenating the specified values. (LoWord is the low order word of the new value. HiWord is the high-order word of the new value.)
		public static IntPtr MakeLParam(int LoWord, int HiWord) 
		{	
			// Same packing as MakeLong, widened to a pointer-sized value.
			return (IntPtr)((HiWord << 16)|(LoWord & 0xffff));               
		}
	}
}
