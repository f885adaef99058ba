using System;

namespace TalviBex
{
	/// <summary>
	/// Structure to get informations about the Z component of a signal (irregular format Type STG/IER)
	/// Use it in conjunction with the GetFileInfo function
	/// </summary>
	[Serializable]
	public struct GEOZINFO
	{
		/// <summary>
		/// Input, this field must be set to XGO_VERSION prior tu use it in a call to API functions.
		/// </summary>
		public ushort wVersion;

		/// <summary>
		/// Output, represents the unit used for the Z component of the signal (XGOZ_METER, XGOZ_US_FEET, XGOZ_INT_FEET) 
		/// </summary>
		public int ziUnit;

		/// <summary>
		///Output, represents the resolution used for storing the Z component of the signal 
		/// Ex : 1 -> 0.1 m (If XGOZ_METER), 1 -> 0.1 US Feet (If XGOZ_US_FEET), 1 -> 0.1 Intl Feet (If XGOZ_INT_FEET)
		/// </summary>
		public char ziPrecision;

		/// <summary>
		/// Output, represents the OFFSET in unit to get the real Z component 
		///	Ex : Real = Stored / 10.power(Precision) - ziShift
		/// </summary>
		public int ziShift;

		/// <summary>
		///  GetPrecision
		///	Ex : 1 -> 0.1 (If XGOZ_METER), 1 -> 0.1 US Feet (If XGOZ_US_FEET), 1 -> 0.1 Intl Feet (If XGOZ_INT_FEET)
		/// </summary>
		/// <returns></returns>
		public short GetPrecision()
		{
			// The char is read as a signed byte, so stored values above 127 become negative
			// precisions.
			return (short)(sbyte)(ziPrecision);
		}
		/// <summary>
		/// GetPrecisionRatio
		///	Ex : 10.(If XGOZ_METER),10 US Feet (If XGOZ_US_FEET),10 Intl Feet (If XGOZ_INT_FEET)
		/// </summary>
		/// <returns></returns>
		public double GetPrecisionRatio()
		{
			// E.g. precision 1 gives 10 and precision -1 gives 0.1; the stored Z is divided by
			// this ratio.
			return Math.Pow(10.0, (sbyte)(ziPrecision));
		}

	}
}
