/*
 * Defines the codes and record layouts that pass between this managed code and a native host API.
 * It holds one enum of message identifiers, several enums of options, flags and property
 * identifiers, and structs with sequential layout that mirror native records so the interop
 * marshaler can copy them field by field. No methods live here. The observer interfaces in this
 * namespace take these types as parameters and results, for example GEOOBJECTINFO in object events
 * and APP_CLOSE_STATUS in the close callback. Marshaling maps fields by position and size, so the
 * order, types and MarshalAs attributes of every struct field are the binary contract and must not
 * be reordered or retyped.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace MiteZo
{
	/// <summary>
	/// Message identifiers, one per request or event, and each value appears only once, so a switch
	/// over them needs no duplicate handling. Hex and decimal literals are mixed: STARTPRINT = 41
	/// is 0x29 and ENDPRINTPAGE = 39 is 0x27, which sit among the 0x26 to 0x2B menu and selection
	/// codes. Check both notations before picking a new value.
	/// </summary>
	public enum GEO_MESSAGE
	{
		// WINDOWS requests
		INIT = 0x0004,
		ISICONIC = 0x0022,
		BEGINCLOSE = 0x0042,
		CLOSESTATUS = 0x001A,
		CLOSE = 0x0005,
		// events
		READY = 0x0036,
		ALLREADY = 0x003D,
		GETREGISTERED = 0x0040,
		// menu request
		INITMENU = 0x0026,
		SELECTMENU = 0x0007,
		// object edition
		GETOBJECTCONTROL = 0x000A,
		ADVISECREATEOBJECT = 0x000B,
		ADVISECREATINGOBJECT = 0x001B,
		ADVISEEDITOBJECT = 0x000C,
		ADVISESTARTEDITOBJECT = 0x0041,
		ADVISEENDEDITOBJECT = 0x0031,
		ADVISEMODIFYOBJECT = 0x000D,
		ADVISEBEGINMODIFYOBJECT = 0x0038, 
		ADVISEENDMODIFYOBJECT = 0x0039, 
		ADVISEDELETEOBJECT = 0x000E,
		ADVISEMOVEOBJECT = 0x0037,
		ADVISESELECTOBJECTS = 0x0028,
		ADVISEUSERSELECTION = 0x002b,
		ISOBJECTPROTECTED = 0x000F,
		ISOBJECTATTACHED = 0x0010,
		// --- map management
		OPENMAP = 0x0011,
		OBJECTSLOADED = 0x002E,
		ACTIVATEMAP = 0x002C,
		BEGINCLOSEMAP = 0x004B,
		CLOSEMAPSTATUS = 0x001F,
		CLOSEMAP = 0x0009,
		REDRAWMAP = 0x002F,
		ENDREDRAWMAP = 0x0035,
		INVALIDATEMAP = 0x0030,
		// import & export
		BEGINIMPORT = 0x003A,
		ENDIMPORT = 0x0012,
		BEGINEXPORT = 0x003B,
		ENDEXPORT = 0x003C,
		// configuration
		GETCONFIGCONTROL = 0x16,
		CONFIGEVENT = 0x15,
		// timers
		ASKFORTIMER = 0x20,
		TIMER = 0x21,
		// 3.2 : views events
		OPENVIEW = 0x4C,
		BEGINCLOSEVIEW = 0x4D,
		CLOSEVIEW = 0x4E,
		ADVISELISTCHANGE = 0x32,
		OPENTOOLBOXES = 0x33,
		// API requests
		GETNUMFLDKIND = 1,
		GETFLDKINDS = 2,
		REGISTERFLDKIND = 3,
		GETMENUINFO = 6,
		// External Import Filters
		ISIMPORTFILTER = 0x23,
		// Printing
		GETPRINTCONTROL = 0x14,
		PRINTEVENT = 0x13,
		STARTPRINT = 41,
		ENDPRINTPAGE = 39,
		ENDPRINT = 42,
		// Commands
		CMDGETSTATE = 0x18,
		CMDEXECUTE = 0x17,
		// Other callback Messages
		GETNUMCONSTRAINTS = 0x24,
		GETCONSTRAINTS = 0x25,
		GETMOUSEMODECONTROL = 0x1D,
		MOUSEMODEEVENT = 0x1E
	}
	//--------------------------------------
	public enum CONFIG_EVENT_OPTION
	{
		/// <summary>
		/// This is the return type of IMapObserver.GetConfigControl, and NONE is zero, so a
		/// default-initialized value requests no extra events.
		/// </summary>
		NONE = 0x00,			// pas de conseil
		WANTSTRUCTURE = 0x01,	// wants "regular" MODIFIOBJET event
	}
	//-----------------------------
	// for WM_XGO_CLOSESTATUS
	public enum CLOSESTATUS_FLAG
	{
		/// <summary>
		/// Uses the same numbers 1 and 2 as APP_CLOSE_STATUS below, so a cast between the two enums
		/// keeps CANCELLED as CANCELLED and ACCEPTED as ACCEPTED.
		/// </summary>
		CANCELLED = 0x0001,
		ACCEPTED = 0x0002,
	};
	// for user appplication
	public enum APP_CLOSE_STATUS
	{
		/// <summary>
		/// IAppObserver.CloseStatus receives this type. Neither close enum defines a zero member,
		/// so default(APP_CLOSE_STATUS) has no name.
		/// </summary>
		CANCELLED = 0x0001,
		ACCEPTED = 0x0002,
	};
	//-----------------------------
	// FILTERS
	public enum FILTER_KIND
	{
		/// <summary>
		/// Single-bit values meant to be OR-ed, so LISTS | QUERIES is 0x0018. ALLFILTERS sets all
		/// 16 low bits and so contains every other member. The enum lacks the Flags attribute, so
		/// ToString prints a combined value as a number rather than as names.
		/// </summary>
		ALLOBJECTS	= 0x0001,
		NOOBJECTS	= 0x0002,
		BUILTINLISTS = 0x0004,
		LISTS		= 0x0008,
		QUERIES		= 0x0010,
		VIEWS		= 0x0020,
		ALLEVENEMPTY = 0x0040,
		ALLFILTERS	= 0xffff
	}
	//-------------------------
	// Internal use for iterators
	public enum ITERATOR_KIND
	{
		/// <summary>
		/// These are plain codes, not bits. LISTS (3) and VIEWS (5) share the low bit of ALLOBJECTS
		/// (1), so a mask test such as (kind &amp; ALLOBJECTS) != 0 is also true for them; compare
		/// with == instead.
		/// </summary>
		ALLOBJECTS	= 0x0001,
		LISTS		= 0x0003,
		QUERIES		= 0x0004,
		VIEWS		= 0x0005,
		TYPESUBTYPE = 0x0006,
		TOOLLIST	= 0x0008
	}
	//---------------------------
	public enum GEOMETRY_KIND
	{
		/// <summary>
		/// Declaration order is not value order: LINE is 2 and TEXT is 3, so sorting or range
		/// checks must use the numbers 1 to 4, not the listed sequence.
		/// </summary>
		PONCTUAL	= 0x0001,
		TEXT		= 0x0003,
		LINE		= 0x0002,
		POLY		= 0x0004
	}
	//---------------------------
	public enum GEOMETRY_3DKIND
	{
		/// <summary>
		/// KIND_2D is zero, so a field of this type that was never assigned reads as 2D.
		/// </summary>
		KIND_2D = 0,
		KIND_3D = 1,
		KIND_3DMONO = 2,
	}
	public enum CALLBACK_KIND
	{
		/// <summary>
		/// Only the first member has an explicit value and the rest count up by one, giving
		/// PROC_EXPORT_FILTER_EXECUTE = 3 and PROC_VIRTUAL_LAYER = 7. Inserting or reordering a
		/// member shifts every later value.
		/// </summary>
		PROC_IMPORT_FILTER_INIT = 0,
		PROC_IMPORT_FILTER_IMPORT,
		PROC_IMPORT_FILTER_CLOSE,
		PROC_EXPORT_FILTER_EXECUTE,
		PROC_DEPORTED_STORAGE_GETNATIVE,
		PROC_DEPORTED_STORAGE_GETTEXT,
		PROC_DEPORTED_STORAGE_VALIDATE,
		PROC_VIRTUAL_LAYER
	}
	//---------------------------
	public enum FIELD_LEVEL_FLAG
	{
		/// <summary>
		/// Bit flags, with ALL built from the four bits so that it equals 0x0F. Adding a new level
		/// bit leaves ALL unchanged unless it is added to that expression too.
		/// </summary>
		GLOBAL = 0x01,
		COMMON = 0x02,
		STANDARD = 0x04,
		VLAYER = 0x08,
		ALL = (GLOBAL | COMMON | STANDARD | VLAYER),
	}
	//---------------------------
	public enum FIELD_TEXT_FORMAT
	{
		/// <summary>
		/// Starts at 1, so default(FIELD_TEXT_FORMAT) is 0 and matches neither member.
		/// </summary>
		UNFORMATTED = 1,
		FORMATTED = 2,
	}
	//---------------------------
	public enum GEOM_CORRECT
	{
		/// <summary>
		/// Bit flags that can be combined, for example BRIDGE | INNERCONTACT = 0x0005. DEFAULT is
		/// 0, meaning no bit set, even though it is listed last.
		/// </summary>
		BRIDGE     = 0x0001,
		OPENGIS    = 0x0002,
		INNERCONTACT = 0x0004,
		DEFAULT		= 0x0000
	}
	//---------------------------
	public enum GEOM_ADD
	{
		/// <summary>
		/// Separate bits, so IFINSIDE and IFOUTSIDE can be set together (0x0003). No zero member is
		/// defined for the empty combination.
		/// </summary>
		IFINSIDE = 0x0001,
		IFOUTSIDE = 0x0002,
		ALLOWSHAREDPOINTS = 0x0004
	}
	//---------------------------
	public enum GEOM_INCLUDE
	{
		/// <summary>
		/// NORESTRICTION is zero and is therefore what an unassigned value holds.
		/// </summary>
		NORESTRICTION = 0x0000,
		STRICT = 0x0001
	}
	//---------------------------
	public enum GEOM_BUFFER
	{
		SYMMETRICAL = 0,
		ASYMMETRICAL = 1
	}
	public enum GEOM_CENTERMODE
	{
		/// <summary>
		/// DEFAULT50 (0) and CUTAPPROXIM (6) are described as the same mode yet have different
		/// numbers, so code testing for that mode has to accept both values.
		/// </summary>
		DEFAULT50 = 0,		// same as CUTAPPROXIM
		FROMMAPPREF = 1,
		SECONDPOINT = 2,	// Only for lines
		CURVILINEAR = 3,	// Only for lines
		MASS       = 4,		// Only for polygons
		CENTROID   = 5,		// Only for polygons
		CUTAPPROXIM = 6		// same as DEFAULT, CUT/APPROX based on angle
	}
	//---------------------------
	[StructLayout(LayoutKind.Sequential, Pack=1), Serializable]
	public struct GEOPOINT
	{
		/// <summary>
		/// Pack=1 removes padding. With only int fields the sizes match the default layout anyway:
		/// 8 bytes here, 12 for GEOPOINT3D and 16 for GEORECT.
		/// </summary>
		public int X;
		public int Y;
	}
	[StructLayout(LayoutKind.Sequential, Pack=1), Serializable]
	public struct GEOPOINT3D
	{
		public int X;
		public int Y;
		public int Z;
	}
	[StructLayout(LayoutKind.Sequential, Pack=1), Serializable]
	public struct GEORECT
	{
		/// <summary>
		/// Stores two corners rather than a size, unlike the System.Drawing.Rectangle used in
		/// GEOBIFIELDS and GEOSELECTOBJECTS. For example, corners (10,20) and (30,50) become a
		/// Rectangle with X 10, Y 20, Width 20 and Height 30.
		/// </summary>
		public int X1;
		public int Y1;
		public int X2;
		public int Y2;
	}
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct GEOREALPOINT
	{
		/// <summary>
		/// Uses default packing with two doubles, 16 bytes, and floating-point coordinates, while
		/// GEOPOINT uses integers.
		/// </summary>
		public double X;
		public double Y;
	}
	//---------------------------
	public enum FIELD_BUILTIN
	{
		/// <summary>
		/// Every member but NAME is negative, and the range has gaps: LENGTH (-9) is listed after
		/// POSITION (-10), and ANGLE jumps to -100.
		/// </summary>
		OBJECTID		= -11,
		X				= -1,
		Y				= -2,
		XP				= -3,
		YP				= -4,
		TYPE			= -5,
		SUBTYPE			= -6,
		SELECTION		= -7,
		SURFACE			= -8,
		POSITION		= -10,
		LENGTH			= -9,
		ANGLE			= -100,
		NAME			= 2,	// this is the constant used for the built in object name field (STD_NAME is not used for fields)
	}
	public enum APPLICATIONCTX : ulong
	{
		/// <summary>
		/// The underlying type is ulong, so conversion to or from int needs an explicit cast, and a
		/// marshaled value takes 8 bytes.
		/// </summary>
		UNKNOWN		= 0x0000,
		VALTAVO	= 0x0001,
		GEOXPLORER	= 0x0002
	}
	//	FROM LAYOUT.H (Valtavo API 9.0)
	// ================================================================
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct	GEOEXPORTFILTER
	{
		/// <summary>
		/// Strings cross as BSTR and the bool as a 4-byte Win32 BOOL. The three data fields line up
		/// with the filter name, file specs and iterator properties of IExportFilter.
		/// </summary>
		public ushort wVersion;
		[MarshalAs(UnmanagedType.BStr)] public string efFilterName;
		[MarshalAs(UnmanagedType.BStr)] public string efFileSpecs;
		[MarshalAs(UnmanagedType.Bool)] public bool efManagesIterator;
	}
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct GEOMENUITEMINFOS
	{
		public ushort wVersion;
		[MarshalAs(UnmanagedType.BStr)] public string szName;
		public uint dwFlags;
		public uint dwItemID;
		public int hInstanceAddon;
		public int hWnd;
		public uint dwIntItemID;
	}
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct GEOACCEL
	{
		/// <summary>
		/// Under default packing, key aligns to 2 bytes, so one pad byte follows fVirt. The offsets
		/// are 0, 2 and 4, and the struct is 6 bytes.
		/// </summary>
		public byte fVirt;
		public ushort key;
		public ushort cmd;
	}
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct GEOCMDINFORMATIONS
	{
		public ushort wVersion;
		public int hAddOnModule;
		[MarshalAs(UnmanagedType.BStr)] public string szCmdName;
		public uint iStringID;
		public int hStringInst;
		public uint iSmallBmpID;
		public uint iBigBmpID;
		public int hBmpInst;
		public int lCmdFlag;
	}
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct GEOCMDEXECUTE
	{
		/// <summary>
		/// iAction is a single byte, and the layout pads after it so that lCmdParam starts on a
		/// 4-byte boundary.
		/// </summary>
		[MarshalAs(UnmanagedType.BStr)] public string szCmdName;
		public byte iAction;
		public int lCmdParam;
		public int lCmdMessage;
	}
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct GEODASHEDLINEITEM
	{
		public GEODASHDOTID dliDashDot;
		public uint dliColor;
		public ushort dliWidth;
		public ushort dliSpacing;
	}
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct GEODTMINFO
	{
		[MarshalAs(UnmanagedType.BStr)] public string szFileName;	// file name (maybe partial)
		[MarshalAs(UnmanagedType.BStr)] public string szDtmName;	// name of the DTM entry as registered in the Geopackage
		public double fXOrigin;										// X origin (for 0,0 element), in meters
		public double fYOrigin;										// Y origin (for 0,0 element), in meters
		public double fXStep;										// X step, in meters
		public double fYStep;										// Y step, in meters
		public int lNrLines;										// Nr of lines (height of the grid)
		public int lNrColumns;										// Nr of columns (width)
		public double fXYMeterRatio;								// XY units in meters for 1 DTM unit
		public double fZMeterRatio;									// Z units in meters for 1 DTM unit
		[MarshalAs(UnmanagedType.Bool)] public bool bRotate;		// true if rotate <> 0
		/// <summary>
		/// The rotation is stored as its sine and cosine rather than as an angle, so a 90 degree
		/// rotation is held as 1 and 0.
		/// </summary>
		public double fSinRotate;									// SIN(rotate)
		public double fCosRotate;									// COS(rotate)
		[MarshalAs(UnmanagedType.Bool)] public bool bZMinMaxOk;		// are min and max values OK ?
		public double fZMinValue;									// Z value minimum
		public double fZMaxValue;									// Z value maximum
	}
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct GEODTMNODE
	{
		public int I;	// vertical grid
		public int J;	// horizontal grid
	}
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct GEOPROJECTIONPARAMEXT
	{
		public ushort wVersion;
		public PROJPARAMEXT_KIND wKindOfParam;
		[MarshalAs(UnmanagedType.BStr)] public string strParam;
		public int iTimeZone;
	}
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct GEOPROJECTIONPARAMS
	{
		public ushort wVersion;
		[MarshalAs(UnmanagedType.BStr)] public string szName;
		public short sSysCoordID;
		public short sGeodeticID;
		public int lFlags;
		public short sProjectionID;
	}
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct GEOFIELDSTORAGE
	{
		public ushort wVersion;
		public uint xfsKind;
		public uint xfsFlags;
		[MarshalAs(UnmanagedType.BStr)] public string xfsName;
	}
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct GEOFIELDSTORAGEDATA
	{
		public ushort wVersion;
		public ushort wType;
		public ushort wSubType;
		public int xgoFieldID;
		public uint dwDataSize;
		public object lpData;
		[MarshalAs(UnmanagedType.Bool)] public bool bSuccessful;
	}
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct GEOXMLEXPORT
	{
		public ushort wVersion;
		public int lFlags;
		[MarshalAs(UnmanagedType.BStr)] public string szXStylePath;
		public int lNrLogErrors;
		public int lNrLogWarnings;
		[MarshalAs(UnmanagedType.BStr)] public string szEncoding;
	}
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct GEOXMLIMPORT
	{
		public ushort wVersion;
		public ushort wInputKind;
		public int lFlags;
		public int lNrLogErrors;
		public int lNrLogWarnings;
	}
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct GEODATAEXCHANGE_FLDINFO
	{
		public ushort wVersion;
		public ushort wFieldAssocIndex;
		[MarshalAs(UnmanagedType.BStr)] public string szDBName;
 		[MarshalAs(UnmanagedType.BStr)] public string szGCName;
		public ushort wFldKind;
		public ushort wGeomKind;
		public ushort wKeyKind;
		public ushort wIsReadOnly;
	}
	// ===========================================================
	// ===========================================================
	// ===========================================================
	// ===========================================================
    [StructLayout(LayoutKind.Sequential), Serializable]
    public struct GEOSHEETFIELDINFO
	{
		public ushort wVersion;
		/// <summary>
		/// Each bool marshals as a 4-byte BOOL. sfiRect embeds a GEOFIELDRECT inline, four shorts
		/// or 8 bytes, at the end.
		/// </summary>
		[MarshalAs(UnmanagedType.Bool)]
		public bool sfiVisible;
		public int sfiTitlePosition;
		public int sfiFrameKind;
		[MarshalAs(UnmanagedType.Bool)]
		public bool sfiValueNeeded;
		[MarshalAs(UnmanagedType.Bool)]
		public bool sfiForbidInput;
		public GEOFIELDRECT sfiRect;
	}
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct GEOFORMULAERROR 
	{
		public int lErrorCode;
		public int lErrorPos;
		public int lErrorLen;
	}
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct GEOFAMILYREG
	{
		public GEOFORMULAFAMILYID ffID;
		[MarshalAs(UnmanagedType.BStr)] public string szFamilyName;
		[MarshalAs(UnmanagedType.BStr)] public string szFamilyDescription;
	}
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct GEOSORTFIELD 
	{
		public ushort wVersion;
		public ushort sfType;
		public ushort sfSubType;
		/// <summary>
		/// MarshalAs I4 on an int field restates the default 4-byte signed layout and changes
		/// nothing.
		/// </summary>
		[MarshalAs(UnmanagedType.I4)]
		public int sfFieldID;
		[MarshalAs(UnmanagedType.Bool)]
		public bool sfDescending;
	}
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct GEOQUERYPARAMINFO 
	{
		public ushort wVersion;
		[MarshalAs(UnmanagedType.BStr)] public string szParamQuestion;
		[MarshalAs(UnmanagedType.I4)]
		public int lType;
		[MarshalAs(UnmanagedType.I4)]
		public int lSubType;
		[MarshalAs(UnmanagedType.I4)]
		public int xgoField;
		[MarshalAs(UnmanagedType.I4)]
		public int lCompOperator;
	}
	// ===========================================================
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct GEOGEODETIC
	{
		public double gdLambdaWGS;	// WGS84
		public double gdPhiWGS;		// WGS84
		public double gdAltWGS;		// WGS84
		public double gdLambda;		// DATUM of Map or Page
		public double gdPhi;		// DATUM of Map or Page
		public double gdAlt;		// DATUM of Map or Page
	}
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct GEOLAYERPROPERTYFIELD
	{
		public ushort wVersion;
		public GEOVLAYER_PROPID xgoLayerPropID;
		public int xgoFieldID;
	}
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct GEOLINEAPP
	{
		public ushort wVersion;
		public uint laColor1;
		public uint laColor2;
		public ushort laWidth1;
		public ushort laWidth2;
	}
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct GEOIMPORTFILTER
	{
		public ushort wVersion;
		[MarshalAs(UnmanagedType.BStr)] public string ifFilterName;
		[MarshalAs(UnmanagedType.BStr)] public string ifFileSpecs;
	}
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct GEOTEXTOPTIONS
	{
		/// <summary>
		/// StructLayout defaults to CharSet.Ansi, so ctoSeparator marshals as one byte. The fields
		/// sit at offsets 0, 2, 4 and 8, with three pad bytes before ltoPragmaFlags, for 12 bytes
		/// in all.
		/// </summary>
		public ushort wVersion;
		public ushort wUnused;
		public char ctoSeparator;
		public int ltoPragmaFlags;
	}
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct GEOBIFIELDS
	{
		/// <summary>
		/// Under default packing the layout runs wVersion 0, biType 2, biSubType 4, two pad bytes,
		/// biX to biYP at 8 to 20, and biOrientation at 24. Two more pad bytes then put
		/// biSelectRect, four ints, at 28, for 44 bytes.
		/// </summary>
		public ushort wVersion;
		public ushort biType;
		public ushort biSubType;
		public int biX;
		public int biY;
		public int biXP;
		public int biYP;
		public ushort biOrientation;
		public Rectangle biSelectRect;
	}
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct GEOCMDPARAMS
	{
		/// <summary>
		/// wParam is only 16 bits, so a larger value cast into it keeps only its low half (70000
		/// becomes 4464). lParam starts at offset 8 after two pad bytes.
		/// </summary>
		public uint uiMessage;
		public ushort wParam;
		public int lParam;
	}
	//-------------------------------
	public enum DATAEXCHANGE_CFG_PROPID
	{
		/// <summary>
		/// Some names are aliases: GCCLASSNAME and GCTYPENAME are both 6, and GCSUBCLASSNAME and
		/// GCSUBTYPENAME are both 7. A switch cannot list both names of a pair as cases, and
		/// ToString on 6 may return either name.
		/// </summary>
		NAME			= 1,
		LINKKIND		= 2,
		// only for database import / export
		DBOBJECTNAME	= 3,
		DBSCHEMANAME	= 4,
		DBFILTER		= 5,
		GCCLASSNAME		= 6,
		GCTYPENAME		= 6,
		GCSUBCLASSNAME	= 7,
		GCSUBTYPENAME	= 7,	// old name
		JL_LASTUPDATE   = 8,
		JL_USEJOURNAL   = 9,
		/// <summary>
		/// The numbers skip 11, 25 to 29 and 34 to 39, so the values are not contiguous and cannot
		/// serve as array indexes.
		/// </summary>
		IMPCREATE_MODE	= 10,
		IMPCREATE_LIST	= 12,
		IMPUPDATE_MODE	= 13,
		IMPUPDATE_LIST	= 14,
		IMPDELETE_MODE	= 15,
		IMPDELETE_LIST	= 16,
		EXPORT_MODE		= 17,
		EXP_LIST		= 18,
		PROJ_ID			= 19,
		PROJ_TZ			= 20,
		PROJ_GLIB		= 21,
		PROJ_UNIT		= 22,
		PROJ_EXTID		= 23,
		PROJ_PREC		= 24,
		EXEC_MODE		= 30,
		EXEC_FREQ		= 31,
		EXEC_UNIT		= 32,
		EXEC_NEXTIME	= 33,
		// for configuration of query import / export
		FIELDNUMBER		= 40,
		FIELDDESC		= 41,
		KEYDESC			= 42,
		READONLY		= 43,
		FREEQUERY		= 44,
		JL_EXECMODE		= 45,
		JL_TABLE		= 46,
		JL_INDEXTABLE	= 47,
		JL_SCHEMA		= 48,
		GEOQUERY_USE	= 49,
		GEOQUERY_OP		= 50,
		GEOQUERY_MODE	= 51,
		GEOQUERY_REFRESH = 52
	}
	public enum DATAEXCHANGE_CTN_PROPID
	{
		/// <summary>
		/// Numbered 1 to 4 with no zero member.
		/// </summary>
		NAME				= 1,
		CONNECTIONSTR		= 2,
		USER				= 3,
		PWD					= 4
	}
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct GEOPOSITION
	{
		public ushort wVersion;
		public POS_FLAGS posFlags;
		public double posScale;
		public GEOPOINT posPoint;
		[MarshalAs(UnmanagedType.BStr)] public string posName;
		public GEOPOSID posID;
	}
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct GEOMAP_INFORMATIONS
	{
		public ushort wVersion;
		/// <summary>
		/// bMapPrecision is a char marshaled as one ANSI byte beside the byte bMapAxis. The extent
		/// comes as two sets of four ints, the plain bounds and the Used bounds, each given max
		/// before min.
		/// </summary>
		public byte bResVersion;
		public byte bResRelease;
		public int lResFlags;
		public int lResSerialNumber;
		[MarshalAs(UnmanagedType.BStr)] public string szMapName;
		public int lMapNrObjects;
		public int lMapXMax;
		public int lMapYMax;
		public int lMapXMin;
		public int lMapYMin;
		public int lMapXMaxUsed;
		public int lMapYMaxUsed;
		public int lMapXMinUsed;
		public int lMapYMinUsed;
		public char bMapPrecision;
		public byte bMapAxis;
		public int lMapUnit;
	}
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct GEOOBJECTINFO
	{
		/// <summary>
		/// Passed by value to IObjectObserver callbacks such as OnObjectCreate and OnObjectDelete,
		/// so a handler that changes its fields changes only its own copy.
		/// </summary>
		public ushort wVersion;
		public GEOMAP map;
		public GEOOBJECT objectRef;
	}
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct GEOOBJECTCOLOR
	{
		public ushort ocSize;
		public uint ocColor1;
		public uint ocColor2;
	}
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct GEOOBJECTINFOEXT
	{
		public ushort wVersion;
		public GEOMAP map;
		public int flags;
		public GEOOBJECT oldObjectRef;
		public GEOOBJECT newObjectRef;
	}
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct GEOCREATINGOBJECTINFO
	{
		public ushort wVersion;
		public GEOMAP oiMap;
		public GEOHFIELD oiHField;
		public uint oiWType;
		public uint oiWSubType;
		public int oiObjectEventReason;
	}
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct GEOCODINGDATA
	{
		public ushort wVersion;
		[MarshalAs(UnmanagedType.BStr)] public string gcdName;
		[MarshalAs(UnmanagedType.BStr)] public string gcdKey;
		public int gcdX;
		public int gcdY;
	}
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct GEOSELECTOBJECTS
	{
		/// <summary>
		/// Carries the selection point and rectangle twice, once as System.Drawing Point and
		/// Rectangle and once as GEOPOINT and GEORECT. Both OnObjectSelect and OnUserSelection
		/// receive this struct.
		/// </summary>
		public ushort wVersion;
		public ushort soSelectKind;
		public GEOMAP soMap;
		public GEOLIST soList;
		public Point soptSelect;
		public GEOPOINT soxptSelect;
		public Rectangle sorcSelect;
		public GEORECT soxrcSelect;
	}
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct GEOTYPESUBTYPE
	{
		/// <summary>
		/// Type and SubType are uint here but ushort in GEOTSTFNODE below, so copying between the
		/// two needs explicit narrowing casts.
		/// </summary>
		public uint Type;
		public uint SubType;
	}
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct GEOTSTFNODE
	{
		public ushort Type;
		public ushort SubType;
		public int FieldID;
	}
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct GEOPROJECTION
	{
		public double prLongitude;
		public double prLatitude;
		public double prAltitude;
		public double prX;
		public double prY;
		public double prNewAltitude;
	}
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct GEOZINFO
	{
		public ushort wVersion;
		/// <summary>
		/// ziPrecision is a one-byte ANSI char between two ints. The offsets are 0, 4, 8 and 12,
		/// with three pad bytes after ziPrecision, for 16 bytes.
		/// </summary>
		public int ziUnit;
		public char ziPrecision;
		public int ziShift;
	}
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct GEOCHECKSUMMARY
	{
		/// <summary>
		/// VariantBool marshals each flag as a 2-byte VARIANT_BOOL, where true is -1, unlike the
		/// 4-byte BOOL used elsewhere in this file.
		/// </summary>
		[MarshalAs(UnmanagedType.VariantBool)]
		public bool bHasWarningsOrErrors;
		[MarshalAs(UnmanagedType.VariantBool)]
		public bool bHasFatalError;
	}
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct GEOUNIT
	{
		/// <summary>
		/// A measurement is Value paired with a Unit code. Under default packing the ushort is
		/// followed by 6 pad bytes, so the struct is 16 bytes.
		/// </summary>
		public double Value;
		public ushort Unit;
	}
	//============================================
	// From unit.h
	// ================================================================
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct GEOUNITINFO
	{
		public ushort wVersion;
		public int uiNumber;
		[MarshalAs(UnmanagedType.BStr)] public string uiUnit;
		[MarshalAs(UnmanagedType.BStr)] public string uiInUnit;
		[MarshalAs(UnmanagedType.BStr)] public string uiSymbol;
		public double uiMeter;
	}
	// from parser.h
	// ==========================================
	[StructLayout(LayoutKind.Sequential), Serializable]
	public struct GEOFIELDRECT
	{
		/// <summary>
		/// The order is top, left, right, bottom, which differs from the left, top, right, bottom
		/// order of a Win32 RECT. Each side is a 16-bit short, so values must be mapped by name
		/// when copying from other rectangle types.
		/// </summary>
		public short top;
		public short left;
		public short right;
		public short bottom;
	}
	//---------------------------
	public enum COMMAND_ACTIONS
	{
		/// <summary>
		/// Sequential codes 1 to 5, not bits: PRESSED (3) equals CLICK | DBLCLICK, so test with
		/// equality.
		/// </summary>
		CLICK = 0x0001,
		DBLCLICK = 0x0002,
		PRESSED = 0x0003,
		CREATECTRL = 0x0004,
		MESSAGE = 0x0005
	}
}
