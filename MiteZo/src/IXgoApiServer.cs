using System;

namespace MiteZo {

	/// <summary>
	/// Core interface for Xgo Api server
	/// </summary>
	public interface IXgoApiServer {

		/// <summary>
		/// Serve the Xgo Api
		/// </summary>
		/// <returns>Xgo Api ready status message</returns>
		string ServeXgoApi();

		/// <summary>
		/// Serve the Xgo Api with multi-session support
		/// </summary>
		/// <returns>Xgo Api ready status message</returns>
		string ServeXgoApiMultiSession();

		/// <summary>
		/// Register an application connector component
		/// </summary>
		/// <param name="appConnector">The application connector component to register</param>
		/// <returns>returns the execution status</returns>
		bool RegisterAppConnector(IAppConnector appConnector);

		/// <summary>
		/// Un-register a previously registered application connector component 
		/// </summary>
		/// <param name="appConnector">The application connector component to unregister</param>
		/// <returns>returns the execution status</returns>
		bool UnregisterAppConnector(IAppConnector appConnector);

		/// <summary>
		/// Register MapObserver for notification of map open and close activity 
		/// </summary>
		/// <param name="mapObserver">The map observer component to register</param>
		/// <returns>returns the execution status</returns>
		bool RegisterMapObserver(IMapObserver mapObserver);

		/// <summary>
		/// Un-register a previously registered map observer component
		/// </summary>
		/// <param name="mapObserver">The map observer component to unregister</param>
		/// <returns>returns the execution status</returns>
		bool UnregisterMapObserver(IMapObserver mapObserver);

		/// <summary>
		/// Register ObjectObserver for notification of object creation and deletion 
		/// </summary>
		/// <param name="objObserver">The object observer component to register</param>
		/// <returns>returns the execution status</returns>
		bool RegisterObjectObserver(IObjectObserver objObserver);

		/// <summary>
		/// Un-register a previously registered object observer component 
		/// </summary>
		/// <param name="objObserver">The object observer component to unregister</param>
		/// <returns>returns the execution status</returns>
		bool UnregisterObjectObserver(IObjectObserver objObserver);

		/// <summary>
		/// Register CommandHandler component to be associated with a menu
		/// </summary>
		/// <param name="cmdHandler">The command handler component to register</param>
		/// <returns>returns the execution status</returns>
		bool RegisterCommandHandler(ICommandHandler cmdHandler);

		/// <summary>
		/// Un-register a previously registered command handler component
		/// </summary>
		/// <param name="cmdHandler">The CmdHandler component to unregister</param>
		/// <returns>returns the execution status</returns>
		bool UnregisterCommandHandler(ICommandHandler cmdHandler);

		/// <summary>
		/// Register a PrintObserver for the visit of Graphic Canvas components  
		/// </summary>
		/// <param name="printObserver">The print observer component to register</param>
		/// <returns>returns the execution status</returns>
		bool RegisterPrintObserver(IPrintObserver printObserver);

		/// <summary>
		/// Un register a PrintObserver for the visit of Graphic Canvas components  
		/// </summary>
		/// <param name="printObserver">The print observer component to unregister</param>
		/// <returns>returns the execution status</returns>
		bool UnregisterPrintObserver(IPrintObserver printObserver);

		/// <summary>
		/// Register CommandHandler component to be associated with a menu
		/// </summary>
		/// <param name="cmdHandler">Associated command handler</param>
		/// <param name="strMenuText">The menu item text</param>
		/// <param name="iInsertPos">Insert position</param>
		/// <param name="iMenuID">Identifier of the new menu when created</param>
		/// <param name="lMenuStyle">Style of the new menu</param>
		/// <returns>returns the execution status</returns>
		int RegisterMenuHandler(ICommandHandler cmdHandler, string strMenuText, int iInsertPos, UInt16 iMenuID, MENU_ITEM_STYLE lMenuStyle);

		/// <summary>
		/// Checks the validity of the object
		/// </summary>
		/// <returns>returns the execution status</returns>
		bool IsValid();

	}

	/// <summary>
	/// Predefined lists
	/// </summary>
	public enum LIST_PREDEF {
		SELECTION = -1,
		MEMORY = -2
	}

	/// <summary>
	/// Close map flag
	/// </summary>
	public enum MAP_CLOSE_FLAG {
		/// <summary>
		/// AUTHORIZECLOSE is 0, so an unset MAP_CLOSE_FLAG, default(MAP_CLOSE_FLAG), allows the
		/// close.
		/// </summary>
		AUTHORIZECLOSE = 0,
		FORBIDCLOSE = 1
	}

	/// <summary>
	/// Close map status
	/// </summary>
	public enum MAP_CLOSE_STATUS {
		/// <summary>
		/// Values start at 1, so default(MAP_CLOSE_STATUS) is 0, which is neither CANCELLED nor
		/// ACCEPTED.
		/// </summary>
		CANCELLED = 1,
		ACCEPTED = 2
	}

	/// <summary>
	/// Menu items IDs
	/// </summary>
	public enum MENU_ID_VALUE {
		/// <summary>
		/// Every member has an explicit value and declaration order does not follow numeric order.
		/// A new member without a value would take the previous value plus one and could clash with
		/// an existing ID.
		/// </summary>
		POPUP_FILE = 1,
		NEW = 2,
		OPEN = 3,
		CLOSE = 4,
		SAVE = 5,
		PRINTERSETUP = 8,
		PAGESETUP = 39,
		PRINTSHEET = 9,
		PRINTMAP = 10,
		POPUP_IMPORT = 43,
		IMPORT = 12,
		POPUP_EXPORT = 44,
		EXPORT = 6,
		INFO = 13,	// Information sur la carte 
		MAPPROPERTIES = 41,
		QUIT = 15,
		POPUP_EDIT = 19,
		CANCEL = 20,
		STOPUNDO = 188,
		CUT = 21,
		COPY = 22,
		PASTE = 23,
		ERASE = 24,
		POPUP_DIGITIZER = 34,
		TAB_CONFIG = 28,
		TAB_DIGITIZE = 29,
		TAB_HELMERT = 35,
		PREFERENCES = 33,
		POPUP_APPEARANCE = 49,
		DISPLAY = 60,
		CREATEVLAYER = 63,
		COLORIZE = 50,
		STANDARDAPP = 51,
		SAVEAPPEARANCE = 7,
		ASSOCIATEPICTURE = 52,
		SHOWSELECTION = 53,
		HIDESELECTION = 54,
		HIDEALLBUTSELECTION = 55,
		SHOWALL = 56,
		LINEWAY = 57,
		POPUP_OBJECTS = 42,
		READINFO = 27,
		PREVIOUSOBJECT = 74,
		NEXTOBJECT = 75,
		POPUP_LISTS = 948,
		NEWLIST = 949,
		ALLOBJECTSLIST = 114,
		SELECTIONLIST = 109,
		SELECTIONTOMEMORY = 78,
		MEMORYTOSELECTION = 77,
		CLEARMEMORY = 76,
		PROTECTION = 79,
		SAVEPROTECTION = 16,
		CREATETEXTS = 73,
		CHANGECLASSSUBCLASS = 126,
		POPUP_TRANSFORMATION = 25,
		SHIFTOBJECTS = 59,
		CHANGEPROJECTION = 58,
		VECTORREG = 61,
		LOADUNLOAD = 37,
		OBJECTORDER = 110,
		POPUP_DATA = 68,
		QUICKSEARCH = 69,
		SEARCH = 70,
		POPUP_REQUESTS = 71,  
		OPENREQUESTSMANAGER = 72,
		SELECTALL = 80,
		DESELECTALL = 83,
		INVERTSELECTION = 81,
		SELECTCOLLECTION = 82,
		POPUP_ANALYSES = 46,
		CREATEATHEMATIC = 62,
		CHARTS = 115,
		POPUP_FORMULAE = 94,
		EDITFORMULA = 95,
		FILLFIELD = 86,
		CONFIG = 14,
		POPUP_TOPO = 88,
		LAYERINTERSECT = 93,
		LAYERUNION = 96,
		INTERPOINTS = 90,
		COHERENCY = 91,
		COHERENCYCORRECTION = 92,
		POPUP_WINDOWS = 99,
		TILE = 100,
		CASCADE = 101,
		ALIGNICON = 102,
		NEWMAPVIEW = 120,
		POPUP_SYNCHRO = 45,
		SYNC_SCALE = 121,
		SYNC_ORIGIN = 122,
		SYNC_SELECTION = 123,
		SYNC_VISIBILITY = 124,
		SYNC_PREFERENCES = 125,
		REFRESH = 117,
		STANDARDTOOLBAR = 652,
		TOOLBOX = 103,
		GLOBALVIEW = 104,
		VLAYERTOOLS = 116,
		CREATETOOLS = 105,
		TOPOTOOL = 112,
		CONSTRAINT = 111,
		NAVIGATIONBAR = 118,
		GOTO = 38,
		COORDINATES = 106,
		DISTANCETOOL = 119,
		LENGTHANDAREA = 107,
		LEGENDS = 113,
		POPUP_ABOUT = 200,
		ABOUT = 201,

		/// <summary>
		/// Names from here down are aliases that reuse values above, so several names share one
		/// number. Converting such a value back to text may give any of its names, so switch on the
		/// value or compare with ==, not on the name.
		/// </summary>
		MAP = MENU_ID_VALUE.POPUP_FILE,
		EDIT = MENU_ID_VALUE.POPUP_EDIT,
		TAB_SAISIE = MENU_ID_VALUE.TAB_DIGITIZE,
		PREF = MENU_ID_VALUE.PREFERENCES,
		APPEARANCE = MENU_ID_VALUE.POPUP_APPEARANCE,
		TYPEVISIBILITY = MENU_ID_VALUE.DISPLAY,
		DATA = MENU_ID_VALUE.POPUP_DATA,
		LISTS = MENU_ID_VALUE.POPUP_LISTS,	// redefining "LIST" with the CORBA API idl enum keyword 
		/// <summary>
		/// SHEET and DATA both equal POPUP_DATA (68).
		/// </summary>
		SHEET = MENU_ID_VALUE.POPUP_DATA,
		WINDOWS = MENU_ID_VALUE.POPUP_WINDOWS,
		TOPO = MENU_ID_VALUE.POPUP_TOPO,
		OBJECTS = MENU_ID_VALUE.POPUP_OBJECTS,
		QUERY = MENU_ID_VALUE.POPUP_REQUESTS,
		TABLE = MENU_ID_VALUE.ALLOBJECTSLIST,
		FORMULA = MENU_ID_VALUE.POPUP_FORMULAE,
		THEMATIC = MENU_ID_VALUE.CREATEATHEMATIC,
		DIGITIZER = MENU_ID_VALUE.POPUP_DIGITIZER,
		SELECTION = MENU_ID_VALUE.SELECTIONLIST,
		TRANSFORMATION = MENU_ID_VALUE.POPUP_TRANSFORMATION,
		/// <summary>
		/// OR_DIRECT, OR_NONE and OR_REVERSE all equal LINEWAY (57), so a value alone cannot tell
		/// them apart.
		/// </summary>
		OR_DIRECT = MENU_ID_VALUE.LINEWAY,
		OR_NONE = MENU_ID_VALUE.LINEWAY,
		OR_REVERSE = MENU_ID_VALUE.LINEWAY,
		EDITFIELDS = MENU_ID_VALUE.CONFIG,
		/// <summary>
		/// ALLSELECTABLE through UNPROTECTALL all equal PROTECTION (79) and cannot be told apart by
		/// value.
		/// </summary>
		ALLSELECTABLE = MENU_ID_VALUE.PROTECTION,
		ATTACH = MENU_ID_VALUE.PROTECTION,
		DETACH = MENU_ID_VALUE.PROTECTION,
		DETACHALL = MENU_ID_VALUE.PROTECTION,
		NOTSELECTABLE = MENU_ID_VALUE.PROTECTION,
		PROTECT = MENU_ID_VALUE.PROTECTION,
		SELECTABLE = MENU_ID_VALUE.PROTECTION,
		UNPROTECT = MENU_ID_VALUE.PROTECTION,
		UNPROTECTALL = MENU_ID_VALUE.PROTECTION,
		CORRECTARC = MENU_ID_VALUE.POPUP_TRANSFORMATION,
		TABLET = MENU_ID_VALUE.POPUP_DIGITIZER,
		LOGSCALE = MENU_ID_VALUE.GLOBALVIEW,
		ADDREMOVE = MENU_ID_VALUE.LOADUNLOAD,
		SAVEAPPARENCE = MENU_ID_VALUE.SAVEAPPEARANCE,
		PRINTWINDOW = MENU_ID_VALUE.PRINTMAP,
		HELP = MENU_ID_VALUE.POPUP_ABOUT
	}

	/// <summary>
	/// Allow to show or hide menu items
	/// </summary>
	public enum MENU_ITEM_PROPERTY {
		/// <summary>
		/// Values are single bits. 8 has no name.
		/// </summary>
		NOHIDDEN = 1,
		NOPROTECTED = 2,
		NOSTANDARD = 4,
		NOSEPARATOR = 16
	}

	/// <summary>
	/// Insertion position
	/// </summary>
	public enum MENU_ITEM_STYLE {
		/// <summary>
		/// Values are single bits, so styles can be combined with |. For example, POPUP | APPEND is
		/// 68.
		/// </summary>
		INSERTAFTER = 1,
		INSERTBEFORE = 2,
		POPUP = 4,
		INPOPUP = 8,
		STANDARD = 16,
		SEPARATOR = 32,
		APPEND = 64
	}

	/// <summary>
	/// Menu item status
	/// </summary>
	public enum MENU_STATUS {
		/// <summary>
		/// NORMAL is 0, meaning neither bit is set. Testing (x &amp; NORMAL) is always 0, so
		/// compare with == instead.
		/// </summary>
		NORMAL = 0,
		DISABLED = 0x00010000,
		CHECKED = 0x00020000
	}

	/// <summary>
	/// Object edit flag
	/// </summary>
	public enum OBJECT_EDIT_FLAG {
		/// <summary>
		/// AUTHORIZE is 0, so an unset OBJECT_EDIT_FLAG allows editing.
		/// </summary>
		AUTHORIZE = 0,
		LOCKOBJECT = 1,
		FORBIDEDIT = 2
	}

	/// <summary>
	/// Options are single bits from 1 to 512 and combine with |. NONE (0) sets no bit.
	/// </summary>
	public enum OBJECT_LISTEN_OPTION {
		NONE = 0,
		CREATE = 1,
		EDIT = 2,	// Edit object fired by WmDigFinishedObject, WmDigFinishedHandle, WmDigFinishedRedraw
		MODIFY = 4,
		DELETE = 8,
		PROTECT = 16,
		ATTACH = 32,
		SELECTION = 64,
		MOVE = 128,	// Edit object fired by any event other than WmDigFinishedObject, WmDigFinishedHandle, WmDigFinishedRedraw
		MODIFYEXT = 256,
		DIGIT = 512,
		/// <summary>
		/// ALL is 511, the sum of CREATE through MODIFYEXT (1 + 2 + ... + 256). DIGIT (512) is
		/// outside it and has to be added separately.
		/// </summary>
		ALL = 511
	}

	public enum POS_FLAGS {
		VISIBLE = 0,
		INVISIBLE = 1
	}

	public enum POS_SEEKING_FLAGS {
		NORMAL = 0,
		ONLYVISIBLE = 1
	}

	/// <summary>
	/// This enum and PRINT_PROPERTY use long, while several print enums use ulong. Moving values
	/// between them needs an explicit cast.
	/// </summary>
	public enum PRINTKIND : long {
		MAP = 17,
		BOX = 100,
		TEXT = 101,
		SCALE = 102,
		DATE = 103,
		LINE = 104,
		BITMAP = 105,
		ELLIPSE = 106,
		LEGEND = 107,
		LIST = 108,
		SYMBOL = 109,
		PAGE = 110,
		CHART = 111
	}

	/// <summary>
	/// Extremities of the lines 
	/// </summary>
	public enum PRINTLINEEXTREMITIES : ulong {
		NOARROW = 0,
		STARTARROW = 1,
		ENDARROW = 2
	}

	/// <summary>
	/// Shape of MapFrame
	/// </summary>
	public enum PRINTMAPSHAPE : ulong {
		RECTANGLE = 0,
		ELLIPSE = 1
	}

	/// <summary>
	/// Printing of text on division marks 
	/// </summary>
	public enum PRINTSCALE_TEXTDIVISIONS : long {
		TEXTSUBDIV = 1,
		TEXTEXTREMITY = 2,
		NOTEXT = 3
	}

	/// <summary>
	/// Text format 
	/// </summary>
	public enum PRINTTEXTALIGN : ulong {
		/// <summary>
		/// LEFT, HCENTER and RIGHT take bits 1 to 4, and TOP, VCENTER and BOTTOM take bits 8 to 32.
		/// One of each can be combined, for example HCENTER | VCENTER = 18.
		/// </summary>
		LEFT = 1,	// Vertical on left 
		HCENTER = 2,	// Vertical with horizontal centering 
		RIGHT = 4,	// Vertical with Cartesian origin on right 
		TOP = 8,	// Horizontal, with cartesian reference on top 
		VCENTER = 16,	// Centered on Y-axis  
		BOTTOM = 32,	// Horizontal with cartesian reference on bottom 
		ADJUST = 64	// Automatic adjustment of attachment coordinates 
	}

	/// <summary>
	/// Text style 
	/// </summary>
	public enum PRINTTEXTSTYLE : ulong {
		/// <summary>
		/// Styles are single bits and combine, for example BOLD | ITALIC = 9.
		/// </summary>
		ITALIC = 1,
		UNDERLINE = 2,
		STRIKEOUT = 4,
		BOLD = 8
	}

	/// <summary>
	/// Page printing 
	/// </summary>
	public enum PRINT_BLOCKPAGEOCCURRENCE : long {
		/// <summary>
		/// ODDPAGES is -2 and EVENPAGES is -3, the reverse of declaration order. Compare by name,
		/// not by ordering.
		/// </summary>
		ALLPAGES = -1,
		EVENPAGES = -3,
		ODDPAGES = -2
	}

	/// <summary>
	/// Drawing of "canvas" components
	/// </summary>
	public enum PRINT_DRAWINGFLAGS {
		ENTIREPAGE = 1,
		PRINTERDC = 2
	}

	/// <summary>
	/// Patterns for surface fill 
	/// </summary>
	public enum PRINT_PATTERN {
		SOLID = 0,
		HORIZONTAL = 1,
		VERTICAL = 2,
		CROSS = 3,
		BDIAGONAL = 4,	// Diagonal in "slash" format. 
		FDIAGONAL = 5,	// Diagonal in "backslash" format. 
		DIAGCROSS = 6,	// Diagonal cross  
		NULL = 7
	}

	/// <summary>
	/// Stroke styles 
	/// </summary>
	public enum PRINT_PEN {
		SOLID = 0,
		DASH = 1,	// _______	
		DOT = 2,	// .........	
		DASHDOT = 3,	// _._._._._.	
		DASHDOTDOT = 4,	// __ __ .. __ __..	
		NULL = 5	// Invisible stroke 
	}

	/// <summary>
	/// Graphic element attributes 
	/// </summary>
	public enum PRINT_PROPERTY : long {
		LINECOLOR = 3,
		LINESTYLE = 4,
		LINEWIDTH = 5,
		BGCOLOR = 7,
		BGPATTERN = 8,
		TEXTSTRING = 10,
		TEXTALIGN = 11,
		TEXTCOLOR = 12,
		TFNAME = 13,
		TFSTYLE = 14,
		TFHEIGHT = 15,
		SCALEVALUE = 18,
		BMPNAME = 20,
		BMPSMART = 21,
		MAPVISIBILITY = 23,
		MAPPOSITION = 24,
		MAPCENTERX = 25,
		MAPCENTERY = 26,
		NORTHANGLE = 27,
		BLOCKPAGE = 28,
		SCREENRECT = 29,
		BROWSERID = 30,
		FILTERTYPE = 31,
		FILTERSUBTYPE = 32,
		SHOWLISTNAME = 33,
		SHOWOBJECTS = 34,
		SHOWBREAKS = 35,
		SHOWFIELDBREAKS = 36,
		SHOWFINALBREAK = 37,
		BLOCKNAME = 38,
		MAPROTATION = 39,
		LEGENDID = 40,
		LOGICALSCALE = 41,
		LINKTOMAP = 42,
		ROUNDED = 50,	//Display one digit after the decimal point for numeric variables 
		/// <summary>
		/// NUMERIC and SHORTDATE are both 60 and cannot be told apart by value.
		/// </summary>
		NUMERIC = 60,
		SHORTDATE = 60,
		SEPARATOR = 61,
		SHOWASTEXT = 71,
		NRDIVISIONS = 72,
		NRSUBDIVISIONS = 73,
		DIVISIONTEXT = 74,
		NRPOINT = 82,
		GETPOINT = 83,
		SETPOINT = 84,
		ADDPOINT = 85,
		REMOVEPOINT = 86,
		GRADIENT = 90,
		SYMBOLID = 91,
		ANGLE = 92,
		CHARTID = 100,
		MAPVISIBILITYID = 110,
		INTLINECOLOR = 111,
		INTLINESTYLE = 112,
		INTLINEWIDTH = 113,
		LINEEXTREMITIESSTYLE = 114,
		MAPFRAMESHAPE = 115,
		MAPMARGINS = 116,
		FRAMESTYLE = 117,
		MAPFRAMEWIDTH = 118,
		MAPRECT = 120,
		USESEPARATOR = 121,
		USEFORMAT = 122,
		FORMAT = 123
	}

	/// <summary>
	/// Available projection system
	/// </summary>
	public enum PROJECTION_KIND {
		EXTENDEDLAMBERT2 = 0,
		LAMBERT1 = 1,
		/// <summary>
		/// Each CARTO value is 1000 plus its base kind, for example LAMBERT2CARTO 1002 = 1000 +
		/// LAMBERT2. UTMNORTH_ED50IGN (1011) follows this for UTMNORTH_ED50.
		/// </summary>
		LAMBERT1CARTO = 1001,
		LAMBERT2 = 2,
		LAMBERT2CARTO = 1002,
		LAMBERT3 = 3,
		LAMBERT3CARTO = 1003,
		LAMBERT4 = 4,
		LAMBERT4CARTO = 1004,
		/// <summary>
		/// LAMBERT93 is 1005, but 5 is NONE, so subtracting 1000 does not give a base kind here.
		/// </summary>
		LAMBERT93 = 1005,
		NONE = 5,
		/// <summary>
		/// BONNE and BONNENTF share the value 10.
		/// </summary>
		BONNE = 10,
		BONNENTF = 10,
		UTMNORTH_ED50 = 11,
		PLATECARREE = 12,
		UTMMILITARY = 13,
		/// <summary>
		/// UTMNORTH_WGS84 is 16 and UTMSOUTH_WGS84 is 14, with NATIONALGB (15) between them, so
		/// these kinds do not form a range.
		/// </summary>
		UTMNORTH_WGS84 = 16,
		UTMSOUTH_WGS84 = 14,
		NATIONALGB = 15,
		UTMNORTH_ED50IGN = 1011
	}

	/// <summary>
	/// Defines the additional fields returned by the ProjExPL() method 
	/// </summary>
	public enum PROJPARAMEXT_KIND {
		NO_ADDPARAM = 0,
		UTM_CODE_AND_TIMEZONE = 1,
		GEOLIB_CODE_AND_DESCRIPTION = 2
	}

	/// <summary>
	/// Tab viewing
	/// </summary>
	public enum TAB_FLAGS {
		/// <summary>
		/// Values start at 1, so 0 is neither NORMAL nor HIDDEN.
		/// </summary>
		NORMAL = 1,
		HIDDEN = 2
	}

	public enum TSTF_ADD_FLAG {
		ALREADY = 1,
		ERROR = 2,
		ADDED = 4
	}

	public enum TSTF_OPTIONS {
		TYPES = 1,
		LOCALSUBTYPES = 2,
		/// <summary>
		/// SUBTYPES is 8194 = 8192 | 2, so it contains the LOCALSUBTYPES bit. A test such as (x
		/// &amp; LOCALSUBTYPES) != 0 is also true for SUBTYPES.
		/// </summary>
		SUBTYPES = 8194,
		FIELDS = 4,
		GLOBALFIELDS = 8,
		COMMONFIELDS = 16,
		STANDARDFIELDS = 32,
		VIRTUALLAYERS = 64,
		ANYTYPE = 128,
		VLAYERFIELDS = 256,
		VLAYERPROPERTIES = 512,
		/// <summary>
		/// The composites work out to TYPSUBTYPES 8195, LOCALTYPSUBTYPES 3, TYPSUBTYPFIELD 8199 and
		/// LOCALTYPSUBTYPFIELD 7.
		/// </summary>
		TYPSUBTYPES = (SUBTYPES | TSTF_OPTIONS.TYPES),
		LOCALTYPSUBTYPES = (LOCALSUBTYPES | TSTF_OPTIONS.TYPES),
		TYPSUBTYPFIELD = (TYPSUBTYPES | FIELDS),
		LOCALTYPSUBTYPFIELD = (LOCALTYPSUBTYPES | FIELDS)
	}

	/// <summary>
	/// Variable type 
	/// </summary>
	public enum VALUE_KIND {
		/// <summary>
		/// UNKNOWN_TEXT, UNKNOWN_INT, UNKNOWN_REAL and UNKNOWN_BIN are the negations of TEXT, INT,
		/// REAL and BINARY. WINRECT (-5) and GEORECT (-4) do not follow that pattern, because 5 and
		/// 4 are DATE and BOOLEAN.
		/// </summary>
		UNKNOWN_BIN = -14,
		WINRECT = -5,
		GEORECT = -4,
		UNKNOWN_REAL = -3,
		UNKNOWN_INT = -2,
		UNKNOWN_TEXT = -1,
		TEXT = 1,
		INT = 2,
		REAL = 3,
		BOOLEAN = 4,
		DATE = 5,
		TIME = 6,
		PICT = 7,
		SOUND = 8,
		MOVIE = 9,
		LIST = 10,
		MEMO = 11,
		LENGTH = 12,
		AREA = 13,
		BINARY = 14,
		EDITABLELIST = 15,
		ARROW = 17,
		DATETIME = 18,
		ALTITUDE = 20,
		OBJECTSLIST = 21,
		URL = 22,
		CODEFIELD = 34
	}

	/// <summary>
	/// Flags for virtual layers
	/// </summary>
	public enum VLAYER_FLAG {
		/// <summary>
		/// Single flags are distinct bits. STANDARDPROP 28672 = 4096 + 8192 + 16384, ALLCOMP 983040
		/// = 65536 + 131072 + 262144 + 524288, and INALLSUPPORT 1879048192 = 268435456 + 536870912
		/// + 1073741824. INPOLYSUPPORT (0x40000000) is the highest bit that fits a positive int,
		/// the default underlying type here.
		/// </summary>
		VISIBLE = 4,
		UNIQUE = 64,
		LEGEND = 128,
		THEMATIC = 256,
		STANDARDBASED = 512,
		VISIBILITYPROP = 4096,
		ARROWPROP = 8192,
		DELTAPROP = 16384,
		STANDARDPROP = 28672,
		INRECTSUPPORT = 268435456,
		INCIRCLESUPPORT = 536870912,
		INPOLYSUPPORT = 1073741824,
		INALLSUPPORT = 1879048192,
		ICONCOMP = 65536,
		TEXTCOMP = 131072,
		LINECOMP = 262144,
		POLYCOMP = 524288,
		ALLCOMP = 983040
	}

	/// <summary>
	/// Virtual layer category
	/// </summary>
	public enum VLAYER_KIND {
		/// <summary>
		/// Text-based virtual layer
		/// </summary>
		LABEL = 10,
		/// <summary>
		/// Diagram-based virtual layer
		/// </summary>
		PIE = 11,
		/// <summary>
		/// Diagram with lines
		/// </summary>
		BAR = 12,
		/// <summary>
		/// Symbol-based virtual layer
		/// </summary>
		SYMBOL = 21,
		RASTER = 22,
		TRACK = 23,
		/// <summary>
		/// STATS and COLORRANGE are both 25.
		/// </summary>
		STATS = 25,
		COLORRANGE = 25,
		/// <summary>
		/// Enables video control 
		/// </summary>
		CTRLVIDEO = 26,
		/// <summary>
		/// Enables url control 
		/// </summary>
		CTRLURL = 27,
		WAM = 28,
		/// <summary>
		/// Virtual layer of grid projection type (UTM)
		/// </summary>
		PROJECTIONGRID = 29,
		/// <summary>
		/// Enables advanced layer management 
		/// </summary>
		COLOUR_GROUPS = 30,
		/// <summary>
		/// symbols per group 
		/// </summary>
		GROUP_SYMBOLS = 31,
		DASHEDLINE = 501,
		BARBEDLINE = 504,
		FLOWS = 516,
		COMPORASTER = 522
	}

}
