using System;
using TalviBex.Tools;

namespace TalviBex
{
	/// <summary>
	/// Structure used to helping provide CoordSys information.
	/// Use it in conjunction with function :
	///		GEOCOORDSYS GCNet::GCI_Create ()
	///		GEOCOORDSYS GCNet::GCI_CreateFromMap ()
	///		GEOCOORDSYS GCNet::GCI_CreateFromFrame ()
	///		GEOCOORDSYS GCNet::GCI_CreateFromLayer ()
	/// </summary>
	[Serializable]
	public struct GEOPROJECTIONPARAMEXT
	{
		/// <summary>
		/// Version of GEOPROJECTIONPARAMEXT, input
		/// </summary>
		public ushort wVersion;

		/// <summary>Specify :
		///		PROJPARAMEXT_KIND.GEOLIB_CODE_AND_DESCRIPTION for GeoLib Code
		///		PROJPARAMEXT_KIND.UTM_CODE_AND_TIMEZONE       for UTM Code and TimeZone
		/// </summary>
		public PROJPARAMEXT_KIND wKindOfParam;

		/// <summary>
		///  here is GeoLib's Code, UTM's Code or TimeZone
		/// </summary>
		public	string strParam;

		/// <summary>
		/// Time zone if needed (valid if wKindOfParam = PROJPARAMEXT_KIND.UTM_CODE_AND_TIMEZONE)
		/// </summary>
		public  int iTimeZone;

		/// <summary>
		/// Gets a value indicating whether this instance has time zone.
		/// </summary>
		/// <returns><c>true</c> if this instance has time zone; otherwise, <c>false</c>.</returns>
		public bool HasTimeZone()
		{
			// Only the UTM kind carries iTimeZone; the two checks are exclusive, as both test a
			// single kind.
			return wKindOfParam == PROJPARAMEXT_KIND.UTM_CODE_AND_TIMEZONE;
		}
		/// <summary>
		/// Gets a value indicating whether this instance has string code.
		/// </summary>
		/// <returns><c>true</c> if this instance has string code; otherwise, <c>false</c>.</returns>
		public bool HasStringCode()
		{
			return wKindOfParam == PROJPARAMEXT_KIND.GEOLIB_CODE_AND_DESCRIPTION;
		}

	}
}
