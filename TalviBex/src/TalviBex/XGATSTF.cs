using System;

using TalviBex.Tools;

namespace TalviBex
{
	/// <summary>
	/// Structure used to add Type/SubType/Field by TSTF_AddEx
	/// Use it in conjunction with TSTF_AddEx function 
	/// </summary>
	[Serializable]
	public struct GEOADDTSTF
	{
		/// <summary>
		/// Input flag, used to tell where to get info from input fields
		/// </summary>
		public TSTF_ADD_FLAG xatFlags;
		/// <summary>
		/// Input, Type of object name 
		/// </summary>
		public string xatTypeName;
		/// <summary>
		/// Input, Subtype of object name
		/// </summary>
		public string xatSubTypeName;
		/// <summary>
		/// Input, field name
		/// </summary>
		public string xatFieldName;

		/// <summary>
		/// Input, COORDSYS_KIND specifies the type of the geographic space where to add :
		/// COORD_VIRTUAL	A virtual space with null origin
		/// COORD_NATURAL	Natural
		///	COORD_PROJECTED	Geographical projection of the zone
		///	COORD_EXTERN	Undetermined space
		/// </summary>
		public int xatKind;
		/// <summary>
		/// ouput, Type reference ,Valid if xatFlags = TSTF_ADD_FLAG.USING_ID
		/// </summary>
		public ushort xatType;
		/// <summary>
		/// ouput, SubType referenc ,Valid if xatFlags = TSTF_ADD_FLAG.USING_ID
		/// </summary>
		public ushort xatSubType;
		/// <summary>
		/// ouput, Field reference ,Valid if xatFlags = TSTF_ADD_FLAG.USING_ID
		/// </summary>
		public int xatFieldID;

		public void Init()
		{
			// ERROR is the starting flag, so a structure never filled in does not read as a valid
			// request.
			xatFlags = TSTF_ADD_FLAG.ERROR;
			xatTypeName = null;
			xatSubTypeName = null;
			xatFieldName = null;
			xatKind = 0;
			xatType = 0;
			xatSubType = 0;
			xatFieldID = 0;
		}
	}

	/// <summary>
	/// Structure used to helping fill GEOADDTSTF and usefull to GATS_Set_AttributName
	/// Use it in conjunction with TSTF_Test function 
	/// </summary>
	[Serializable]
	public struct GEOTSTFNODE
	{
		/// <summary>
		/// Index of the   TypeRef 
		///</summary>
		public ushort Type; 
		/// <summary>
		/// Index of the   SubType 
		///</summary>
		public ushort SubType;
		/// <summary>
		/// Field identifier 
		///</summary>
		public int	FieldID;

		public uint MergeTypeSubtypeID()
		{
            // Packs Type and SubType into one 32-bit key; their order inside it is decided by
            // Win32.MakeLong.
            return Win32.MakeLong(this.Type, this.SubType); 
		}
	}
}
