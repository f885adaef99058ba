using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace TalviBex
{
	/// <summary>
	/// Structure containing the coordinates of a window rectangle. (The same as System.Drawing.Rectangle)
	/// The WINRECT structure contains coordinates of the upper left and lower right 
	/// corners of a rectangle.
	/// </summary>
	[Serializable]
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	public struct WINRECT 
	{
		/// <summary>
		/// Specifies the x-coordinate of the upper left corner of the rectangle.
		/// </summary>
		public int left;
		/// <summary>
		/// Specifies the y-coordinate of the upper left corner of the rectangle.
		/// </summary>
		public int top;
		/// <summary>
		/// Specifies the x-coordinate of the lower right corner of the rectangle.
		/// </summary>
		public int right;
		/// <summary>
		/// Specifies the y-coordinate of the lower right corner of the rectangle.
		/// </summary>
		public int bottom;

		/// <summary>
		/// Returns a Rectangle from a WINRECT object.
		/// </summary>
		/// <returns></returns>
		public Rectangle ToRectangle()
		{
			// Corners may be in either order; the result always has non-negative width and height.
			return new Rectangle(Math.Min(this.left, this.right), Math.Min(this.top, this.bottom), 
								 Math.Abs(this.right - this.left), Math.Abs(this.bottom - this.top));
		}
		/// <summary>
		/// Converts a Rectangle to WINRECT object.
		/// </summary>
		/// <param name="rcRect"></param>
		public void FromRectangle(Rectangle rcRect)
		{
			this.left = rcRect.Left;
			// Right and Bottom are exclusive in Rectangle, so a round trip through ToRectangle
			// keeps the size.
			this.right = rcRect.Right;
			this.top = rcRect.Top;
			this.bottom = rcRect.Bottom;
		}
	}
}
