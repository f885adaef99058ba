using System;
using System.Runtime.InteropServices;

namespace TalviBex
{
	/// <summary>
	/// GEOPOINT is a 2D point structure used to specify a location in the geographical coordinate space.
	/// </summary>
	[Serializable]
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	public struct GEOPOINT
	{
		/// <summary>
		/// X coordinate in geographical space.
		/// </summary>
		public int X;
		/// <summary>
		/// Y coordinate in geographical space.
		/// </summary>
		public int Y;

		/// <summary>
		/// Function used to set the GEOPOINT.
		/// </summary>
		/// <param name="iX">The x coordinate.</param>
		/// <param name="iY">The y coordinate.</param>
		public void Set(int iX, int iY)
		{
			this.X = iX;
			this.Y = iY;
		}
		/// <summary>
		/// Function used to set the GEOPOINT.
		/// </summary>
		/// <param name="pt3D">The point with Z.</param>
		public void Set(GEOPOINT3D pt3D)
		{
			// The Z component is dropped.
			Set(pt3D.X, pt3D.Y);
		}


		/// <summary>
		/// Function to get a GEOPOINT3D version.
		/// </summary>
		/// <returns></returns>
		public GEOPOINT3D ToGEOPOINT3D()
		{
			// The resulting Z is ZNoValue, since GEOPOINT3D.Set(GEOPOINT) never carries a height.
			GEOPOINT3D pt3D = new GEOPOINT3D();
			pt3D.Set(this);
			return pt3D;
		}
	}
}
