using System;
using System.Runtime.InteropServices;

namespace TalviBex
{
	/// <summary>
	/// GEOPOINT3D is a structure used to represent 3D geographical coordinates
	/// for irregular signals.
	/// </summary>
	[Serializable]
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	public struct GEOPOINT3D
	{
		/// <summary>
		/// X coordinate 
		/// </summary>
		public int X;
		/// <summary>
		/// Y coordinate 
		/// </summary>
		public int Y;
		/// <summary>
		/// Z coordinate 
		/// </summary>
		public int Z;

		/// <summary>
		/// The value that represents a Z component not being defined.
		/// </summary>
		static public int ZNoValue
		{
			get { return XGOZ_NOVALUE; }
		}

		/// <summary>
		/// Function used to set the geoPoint3D with (x, y) and ZNoValue.
		/// </summary>
		/// <param name="iX">The x coordinate.</param>
		/// <param name="iY">The y coordinate.</param>
		public void Set(int iX, int iY)
		{
			this.X = iX;
			this.Y = iY;
            this.Z = ZNoValue;
		}
		/// <summary>
		/// Function used to set the geoPoint3D with (x, y, z).
		/// </summary>
		/// <param name="iX">The x coordinate.</param>
		/// <param name="iY">The y coordinate.</param>
		/// <param name="iZ">The z coordinate.</param>
		public void Set(int iX, int iY, int iZ)
		{
			this.X = iX;
			this.Y = iY;
			// Negative values and anything at or above the sentinel collapse to ZNoValue, so valid
			// heights are 0 to 65534.
			if ((iZ >= 0) && (iZ < ZNoValue))
			{
				this.Z = iZ;
			}
			else
			{
                this.Z = ZNoValue;
			}
		}
		/// <summary>
		/// Function used to set the geoPoint3D with a GEOPOINT.
		/// </summary>
		/// <param name="pt">The point (x, y).</param>
		public void Set(GEOPOINT pt)
		{
			Set(pt.X, pt.Y, ZNoValue);
		}
		/// <summary>
		/// Function to get the state of value Z.
		/// </summary>
		/// <returns></returns>
		public bool IsZNoValue()
		{
			return (this.Z == ZNoValue);
		}
		/// <summary>
		/// Function to get a GEOPOINT version.
		/// </summary>
		/// <returns></returns>
		public GEOPOINT ToGEOPOINT()
		{
			GEOPOINT pt = new GEOPOINT();
			pt.Set(this);
			return pt;
		}

		/// <summary>
		/// Sentinel for an undefined Z; the range check in Set(x, y, z) depends on it being the
		/// upper bound.
		/// </summary>
		private static int XGOZ_NOVALUE = 65535;
	}
}
