using System;
using System.Collections.Generic;

namespace TalviBex
{
    /// <summary>
    /// Interface of IXgoApi
    /// </summary>
    public interface IXgoApiServer
    {
        /// <summary>
        /// Serve function : only usable for applet
        /// </summary>
        string ServeXgoApi();

        /// <summary>
        ///  Serve function for multi session : only usable for applet
        /// </summary>
        string ServeXgoApiMultiSession();

        /// <summary>
        /// Register an IAppConnector
        /// </summary>
        bool RegisterAppConnector(IAppConnector appConnector);

        /// <summary>
        /// Unregister an IAppConnector
        /// </summary>
        bool UnregisterAppConnector(IAppConnector appConnector);

        /// <summary>
        /// Register an IMapObserver
        /// </summary>
        bool RegisterMapObserver(IMapObserver mapObserver);

        /// <summary>
        /// Unregister an IMapObserver
        /// </summary>
        bool UnregisterMapObserver(IMapObserver mapObserver);

        /// <summary>
        /// Register an IObjectObserver
        /// </summary>
        bool RegisterObjectObserver(IObjectObserver objObserver);

        /// <summary>
        /// Unregister an IObjectObserver
        /// </summary>
        bool UnregisterObjectObserver(IObjectObserver objObserver);

        /// <summary>
        /// Register an ICommandHandler
        /// </summary>
        bool RegisterCommandHandler(ICommandHandler cmdHandler);

        /// <summary>
        /// Unregister an ICommandHandler
        /// </summary>
        bool UnregisterCommandHandler(ICommandHandler cmdHandler);

        /// <summary>
        /// Register an IPrintObserver
        /// </summary>
        bool RegisterPrintObserver(IPrintObserver printObserver);

        /// <summary>
        /// Unregister an IPrintObserver
        /// </summary>
        bool UnregisterPrintObserver(IPrintObserver printObserver);

        /// <summary>
        /// Add menu of the handler on menubar
        /// </summary>
        /// <param name="cmdHandler">handler</param>
        ///<param name="strMenuText">menu text</param>
        /// <param name="iInsertPos">insert position</param>
        /// <param name="iMenuID">menu id</param>
        /// <param name="lMenuStyle">menu style</param>
        /// <returns>an id to undo the menu adding</returns>
        int RegisterMenuHandler(ICommandHandler cmdHandler,string strMenuText, int iInsertPos , ushort iMenuID, MENU_ITEM_STYLE lMenuStyle );

        /// <summary>
        /// Return true if the current map is valid
        /// </summary>
        bool IsValid();
    }

    /// <summary>
    /// Constants of MiteZo version 2.0
    /// </summary>
    public enum KIND_3D
    {
        /// <summary>
        /// Values are passed to the host as plain integers, so they must stay as they are.
        /// </summary>
        Kind2D = 0,
        Kind3D = 1,
        Kind3DMono = 2
    }

    /// <summary>
    /// length units
    /// </summary>
    public enum LENGTHUNIT
    {
        /// <summary>
        /// The numbers are not in order of size: Inch is 7 and Decimeter 8. Never assume a higher
        /// value means a longer unit.
        /// </summary>
        Angstrom     = 1,
        Nanometer    = 2,
        Micron       = 3,
        Millimeter   = 4,
        Centimeter   = 5,
        Meter        = 6,
        Inch         = 7,
        Decimeter    = 8,
        Foot         = 9,
        Yards        = 10,
        Decameter    = 11,
        Kilometer    = 12,
        Mile         = 13,
        NauticalMile = 14,
        /// <summary>
        /// Ken, Shaku and Sun are traditional units, kept as separate values rather than mapped to
        /// a metric unit.
        /// </summary>
        Ken          = 15,
        Shaku        = 16,
        Sun          = 17
    }

    public enum MAP_CLOSE_FLAG
    {
        /// <summary>
        /// AUTHORIZECLOSE is 0, so a zero returned by a handler lets the map close.
        /// </summary>
        AUTHORIZECLOSE   = 0,           // the application can close the map if he wants
        FORBIDCLOSE      = 1,           // the application cannot close the map
    }

    public enum MAP_CLOSE_STATUS
    {
        /// <summary>
        /// No status has the value 0. Treat a zero as neither cancelled nor accepted.
        /// </summary>
        CANCELLED = 1,      // canceled by user
        ACCEPTED  = 2,      // accepted by user (and maybe by other module)
    }

    public enum MENU_ITEM_PROPERTY
    {
        /// <summary>
        /// These are bit values and can be combined. 0x0008 is left unused between NOSTANDARD and
        /// NOSEPARATOR.
        /// </summary>
        NOHIDDEN        = 0x0001,       // menu always visible
        NOPROTECTED     = 0x0002,       // menu always usable
        NOSTANDARD      = 0x0004,       // only for msg indications
        NOSEPARATOR     = 0x0010,  // impose StandardToolbar not to add start separator
    }

    public enum MENU_ITEM_STYLE
    {
        /// <summary>
        /// These are single bits for the lMenuStyle argument of RegisterMenuHandler. INSERTAFTER
        /// and INSERTBEFORE are placed relative to the iMenuID given there.
        /// </summary>
        INSERTAFTER   = 0x0001,   // insert item after menu_ID
        INSERTBEFORE  = 0x0002,   // insert item before menu_ID
        POPUP         = 0x0004,   // insert item as a popup
        INPOPUP       = 0x0008,   // insert item in a popup
        STANDARD      = 0x0010,	  // insert item at end of toolbar
        SEPARATOR     = 0x0020,  // insert a separator in toolbar
        APPEND        = 0x0040,  // insert item at end of menu
    }

    /// <summary>
    /// only when MENU_ID_VALUE==8 (XPOP_MNU_POPMENU)
    /// </summary>
    public enum MENU_STATUS
    {
        /// <summary>
        /// The status bits start at 0x00010000, above the low 16 bits, so they can be ORed onto a
        /// 16 bit menu id without overlapping it.
        /// </summary>
        NORMAL      = 0x0000,       // item must appear normaly          
        DISABLED    = 0x00010000,   // item must appear as disabled (grayed)
        CHECKED     = 0x00020000,   // item must appear as checked
        // Names that the SmartIso add-on uses for these states.
        MENU_NONE    = NORMAL,
        MENU_GRAYED  = DISABLED,
        MENU_CHECKED = CHECKED,
    }

    /// <summary>
    /// flag for MessageBox() function of IMapForm
    /// </summary>
    public enum MESSAGEBOX_BEHAVIOUR : uint
    {
        /// <summary>
        /// The underlying type is uint to match the host flag, so negative values cannot be
        /// expressed.
        /// </summary>
        Query       = 0,    // displayed without ok/cancel choice
        Normal      = 1,	// displayed again every time    
        Tempo       = 2,	// only displayed every few minutes
        Disabled    = 3, 	// never displayed
    }

    [Flags]
    public enum MouseAcceptedEvents
    {
        /// <summary>
        /// Each member is one bit. For example, WantLButton | WantMouseMove is 0x0009.
        /// </summary>
        WantLButton = 0x0001,
        WantMButton = 0x0002,
        WantRButton = 0x0004,
        WantMouseMove = 0x0008,
        WantSetCursor = 0x0010,
        WantMouseWheel = 0x0020
    }

    /// <summary>
    /// The underlying type is ushort to match the width the host expects for this action.
    /// </summary>
    public enum NamedListAction : ushort
    {
        Open    = 1, 
        Close   = 2
    }

    public enum LIST_PREDEF
    {
        /// <summary>
        /// The predefined lists use negative ids so they never clash with user list ids, which this
        /// code leaves non-negative.
        /// </summary>
        SELECTION = -1,	    // predefined selection list
        MEMORY    = -2	    // predefined memory list
    }

    public enum OBJECT_EDIT_FLAG
    {
        /// <summary>
        /// AUTHORIZE is 0, so returning the default value allows the edit.
        /// </summary>
        AUTHORIZE     = 0x0000,		// edit authorized
        LOCKOBJECT    = 0x0001,		// in this case, MiteZo does not update the standard fields "CREATOR", "CREATION", "MODIF" and "EDITOR" of the edited object(s)
        FORBIDEDIT    = 0x0002,		// in this case, map data structure can not be modify by the application
    }

    public enum OBJECT_LISTEN_OPTION
    {
        /// <summary>
        /// These are single bits; combine them to listen for several kinds of event.
        /// </summary>
        NONE         = 0x0000,        // nothing
        CREATE       = 0x0001,        // create object
        EDIT         = 0x0002,        // edition of an object : the notification is send just before the call to the object destructor
        // in this situation, the object always remains valid for the MapObserver (to send messages for example)
        MODIFY       = 0x0004,        // before, this option is the sum of MOVE | MODIFYEXT | DIGIT
        DELETE       = 0x0008,        // delete object
        PROTECT      = 0x0010,        // (de)protect object
        ATTACH       = 0x0020,        // (de)attach object
        SELECTION    = 0x0040,        // (un)select object
        MOVE         = 0x0080,        // move an object or a group of objects (applied or done)
        MODIFYEXT    = 0x0100,        // any other modification on an object or a group of objects (applied or done)
        DIGIT        = 0x0200,        // insertion, delete of points and node (not used for the moment, used for topological operations & points editing)
        /// <summary>
        /// ALL is 0x01FF, which covers bits 0x0001 to 0x0100 but not DIGIT (0x0200). A listener
        /// registered with ALL does not include the DIGIT bit.
        /// </summary>
        ALL          = 0x01FF
    }

    public enum OBJECT_ORIENTATION : ushort
    {
        /// <summary>
        /// Only None is valid for points. Direct and Reverse describe the direction of lines and
        /// areas.
        /// </summary>
        None    = 0,          // for point
        Direct  = 1,		// (left) => (right) => inside area
        Reverse = 2
    }

    /// <summary>
    /// flag for xPictureObject_Draw function
    /// </summary>
    [Flags]
    public enum PICTUREOBJECT_FLAGS
    {
        /// <summary>
        /// Percent is 0, so testing it with a bit AND is always false. Its absence is what selects
        /// percentage mode.
        /// </summary>
        Percent			= 0x0000,  /* The screen rectangle is expressed in percentage (but the origin is not expressed in percentage) */
        Proportionnal	= 0x0001,  /* The image aspect is conserved */
        DPI			    = 0x0002,  /* Convert from DPI to palette resolution */
    }

    /// <summary>
    ///  flags taken by some functions
    /// </summary>
    public enum POS_FLAGS
    {
        /// <summary>
        /// VISIBLE is 0, the default when no flag is given.
        /// </summary>
        VISIBLE     = 0x0000,		// seek the position the visible first field
        INVISIBLE   = 0x0001		// don't seek the position the visible first field
    }

    /// <summary>
    /// Function CreatePosition with flags
    /// </summary>
    public enum POS_SEEKING_FLAGS
    {
        /// <summary>
        /// Only NORMAL should be relied on. ONLYVISIBLE is marked as reserved.
        /// </summary>
        NORMAL      = 0x0000,       // Use standard algorithm to find the Nth visible position
        ONLYVISIBLE = 0x0001	    // RFU !!! - Use quick algorithm to find the Nth visible position (Cloud already does it)
    }

    public enum PREFERENCE_PROPERTY : uint
    {
        // General tab
        General_StatusBarPosition     =   1,
        General_FullScreen            =   2,
        General_QuickHelp             =   3,
        General_MaxPointInLineOrPoly  =   4,
        General_ScreenWidth           =   5,    // in screen pixels
        General_ScreenHeight          =   6,
        General_UnlimitedMaxPoints    =  53,
        General_ConversionStatus      =  54,
        General_NoGUIMessages         =  79,
        // ------------------------------------------
        // Map tab
        //
        Map_ConfirmObjectDeletion     =   7,
        Map_ConfirmObjectMove         =   8,
        Map_SaveScreen                =   9,
        Map_DragMap                   =  10,
        Map_ShowLineEnd               =  11,
        Map_ShowLineOrientation       =  12,
        Map_RefineImage               =  13,
        Map_TrueDrawOrder             =  14,
        Map_WantTrace                 =  15,
        Map_TracePixSize              =  16,
        Map_ShowVisibilityTabs        =  17,
        /// <summary>
        /// A single colour value applies to both the map plane and the selection pattern.
        /// </summary>
        Map_BackgroundColor           =  18,  // applies to the map plane and to the selection pattern
        Map_WorkspaceColor            =  19,

        Map_ShowPrintGrid             =  55,
        Map_Fragmentation             =  77,
        // ------------------------------------------
        // MapInfo tab
        MapInfo_Name                  =  43,
        MapInfo_Title                 =  44,
        MapInfo_Editor                =  45,
        MapInfo_ConfigVer             =  46,
        MapInfo_CopyrightHead         =  47,
        MapInfo_CopyrightText         =  48,
        MapInfo_LogoPath              =  49,
        MapInfo_EditionDate           =  50,
        MapInfo_IntegrationDate       =  51,
        MapInfo_ShowLogo              =  52,
        // ------------------------------------------
        // Selection tab
        Selection_Mode                =  20,
        Selection_PatternColor        =  80,
        Selection_PatternBckColor     =  81,
        Selection_Pattern             =  82,
        /// <summary>
        /// This property can be read but not written.
        /// </summary>
        Selection_Area                =  21, // Output only (get), in world coordinates

        // ------------------------------------------
        // Clipboard tab
        Clipboard_AsBitmap            =  22,
        Clipboard_AsMetafile          =  23,
        Clipboard_AsText              =  24, // exchange with other apps
        /// <summary>
        /// Valid values are 0 for canonical text and 1 for the spreadsheet format.
        /// </summary>
        Clipboard_TextFormat          =  25, // 0:canonical, 1:excel
        Clipboard_NoUseRegionalParams =  26,

        // ------------------------------------------
        // Export fields tab
        ExportFields_UseForCopy       =  71,
        ExportFields_UseForExport     =  72,

        // ------------------------------------------
        // Import fields tab
        ImportFields_UseForImport     =  73,

        // ------------------------------------------
        // Screen tab
        Screen_Save                   =  27,
        Screen_MoveWithGrabber        =  28,
        Screen_SaveDelay              =  29,
        Screen_Width                  =  30,
        Screen_Height                 =  31,

        // ------------------------------------------
        // Objects tab
        Objects_LoadMode              =  83,

        // ------------------------------------------
        // Digitizing tab
        Digit_UseCross                =  35,
        Digit_DblClkToEnd             =  36,
        Digit_Helmert                 =  37,
        Digit_OpenSheet               =  38,
        Digit_FreeHand                =  39,
        Digit_FH_Tolerance            =  40,
        Digit_PointShare              =  41,
        Digit_PS_Tolerance            =  42,
        // -------------------------------------------
        // Topology tab
        //
        Topology_LineInter            =  61,
        Topology_LineCut              =  62,
        Topology_Inconsist            =  63,
        Topology_Generalization       =  64,
        Topology_HolesCreation        =  65,
        Topology_AreaIntersection     =  66,
        Topology_AreaUnion            =  67,
        Topology_AreaDifference       =  68,
        Topology_AreaCutByLine        =  69,
        Topology_PaintPot             =  70,
        Topology_LineCenterMode       =  74,
        Topology_PolycenterMode       =  75,
    }

    /// <summary>
    /// kind of printer objects
    /// </summary>
    public enum PRINTKIND : long
    {
        /// <summary>
        /// The underlying type is long because print values travel as Int64, as described for
        /// PRINT_PROPERTY.
        /// </summary>
        MAP         = 17,
	    BOX         = 100,
	    TEXT        = 101,
	    SCALE       = 102,
	    DATE        = 103,
	    LINE        = 104,
	    BITMAP      = 105,
	    ELLIPSE     = 106,
	    LEGEND      = 107,
	    LIST        = 108,  
		SYMBOL      = 109,
		PAGE        = 110,
	    CHART       = 111
    }

    public enum PRINTLINEEXTREMITIES : ulong
    {
        /// <summary>
        /// These are bits, so STARTARROW | ENDARROW (0x03) draws arrows at both ends.
        /// </summary>
        NOARROW		= 0x00,
        STARTARROW	= 0x01,
	    ENDARROW	= 0x02
    }

    public enum PRINTMAPSHAPE : ulong
    {
        RECTANGLE   = 0x00,
	    ELLIPSE = 0x01
    };

    public enum PRINTSCALE_TEXTDIVISIONS : long
    {
	    /// <summary>
	    /// The values start at 1, so 0 is not a valid choice.
	    /// </summary>
	    TEXTSUBDIV   = 1,
	    TEXTEXTREMITY = 2,
	    NOTEXT        = 3
    }

    public enum PRINTTEXTALIGN : ulong
    {
        /// <summary>
        /// Combine one horizontal bit (0x01 to 0x04) with one vertical bit (0x08 to 0x20). For
        /// example, HCENTER | VCENTER is 0x12.
        /// </summary>
        LEFT	= 0x01,     // horizontal alignment
        HCENTER	= 0x02,
        RIGHT	= 0x04,
        TOP		= 0x08,		// vertical alignment
        VCENTER	= 0x10,
        BOTTOM  = 0x20,
        ADJUST	= 0x40,	    // tells if text size or height must be adjusted depending on the other parameter
    }

    public enum PRINTTEXTSTYLE : ulong
    {
        /// <summary>
        /// These are bits that can be combined. For example, BOLD | ITALIC is 0x0009.
        /// </summary>
        ITALIC		= 0x0001,
        UNDERLINE	= 0x0002,
        STRIKEOUT	= 0x0004,
        BOLD		= 0x0008
    }

    /// <summary>
    /// flag for Print properties : PRINT_PROPERTY_MAP_CENTERX PRINT_PROPERTY_MAP_CENTERX
    /// </summary>
    public enum PRINTUNIT
    {
        /// <summary>
        /// A pica is 1/6 inch and a point here is 1/12 inch, so one pica equals two of these
        /// points.
        /// </summary>
        Pica			= 101,       // units of 1/6 inch
        Point			= 102,       // units of 1/12 inch
    }

    /// <summary>
    /// Individual pages of block to print (the xPrinter_SetProperty() function with property  PRINT_PROPERTY_BLOCKPAGE)
    /// </summary>
    public enum PRINT_BLOCKPAGEOCCURRENCE : long
    {
        /// <summary>
        /// The values are negative so they cannot be confused with a real page number passed
        /// through the same BLOCKPAGE property. Note that EVENPAGES is -3 and ODDPAGES is -2.
        /// </summary>
        ALLPAGES    = -1,       // for all pages
        EVENPAGES   = -3,       // for only even pages (for duplex printing)
        ODDPAGES    = -2        // for only odd pages (for duplex printing)
    }

    /// <summary>
    /// Flags for IPrintObserver.Draw() 
    /// </summary>
    public enum PRINT_DRAWINGFLAGS
    {
        /// <summary>
        /// These are bits and both may be set in one Draw call.
        /// </summary>
        ENTIREPAGE      = 0x0001,       // the page can contain blocks + blank first line
	    PRINTERDC       = 0x0002,       // valid drawing destination
    }

    public enum PRINT_PATTERN		//GDI
    {
        /// <summary>
        /// The numbers follow the GDI hatch order, with NULL added as 7 for no fill.
        /// </summary>
        SOLID       = 0x0,
        HORIZONTAL  = 0x1,
        VERTICAL    = 0x2,
        CROSS       = 0x3,
        BDIAGONAL   = 0x4,
        FDIAGONAL   = 0x5,
        DIAGCROSS   = 0x6,
        NULL        = 0x7
    }

    /// <summary>
    ///  (GDI PS_)
    /// </summary>
    public enum PRINT_PEN
    {
	    /// <summary>
	    /// The numbers match the GDI PS_ pen styles, where NULL is 5.
	    /// </summary>
	    SOLID      = 0x0,
	    DASH       = 0x1,
	    DOT        = 0x2,
	    DASHDOT    = 0x3,
	    DASHDOTDOT = 0x4,
	    NULL       = 0x5
    }

    /// <summary>
    /// with xPrintObject_SetProperty(), all the property parameters must be Int64, even if some 
    /// parameters are just a pointer, like the string value PRINT_PROPERTY_MAP_NAME.
    /// but for the compatibility with .dll on 64bits architecture, we must specify each parameter even though they are just pointer or fake Int64.
    /// </summary>
    public enum PRINT_PROPERTY : long
    {
	    /// <summary>
	    /// Every value is passed to the host as Int64, including string properties, so the width
	    /// must stay long.
	    /// </summary>
	    LINECOLOR      = 3,
	    LINESTYLE      = 4,
	    LINEWIDTH      = 5,
	    BGCOLOR        = 7,
	    BGPATTERN      = 8,
	    TEXTSTRING     = 10,
	    TEXTALIGN      = 11,
	    TEXTCOLOR      = 12,
	    TFNAME         = 13,
	    TFSTYLE        = 14,
	    TFHEIGHT       = 15,
	    SCALEVALUE     = 18,
	    BMPNAME        = 20,
	    BMPSMART       = 21,
	    MAPVISIBILITY  = 23,
	    MAPPOSITION    = 24,
	    MAPCENTERX     = 25,
	    MAPCENTERY     = 26,
	    NORTHANGLE     = 27,
	    BLOCKPAGE      = 28,
	    SCREENRECT     = 29,
	    BROWSERID      =  30,         // for Browser Block
	    FILTERTYPE     =  31,
	    FILTERSUBTYPE  =  32,
	    SHOWLISTNAME   =  33,
	    SHOWOBJECTS    =  34,
	    SHOWBREAKS     =  35,
	    SHOWFIELDBREAKS =  36,
	    SHOWFINALBREAK  =  37,
	    BLOCKNAME       =  38,
	    MAPROTATION     =  39,
	    LEGENDID        =  40,
	    LOGICALSCALE    =  41,
	    LINKTOMAP       =  42,
	    ROUNDED         =  50,
	    /// <summary>
	    /// NUMERIC and SHORTDATE share the value 60. Which one applies depends on the kind of
	    /// block, so the number cannot be mapped back to one name.
	    /// </summary>
	    NUMERIC         =  60,        // Longitude, Latitude, UTM
	    SHORTDATE       =  60,        // Date
	    SEPARATOR       =  61,        // Longitude, Latitude, UTM
	    SHOWASTEXT      =  71,
	    NRDIVISIONS     =  72,
	    NRSUBDIVISIONS  =  73,
	    DIVISIONTEXT    =  74,
	    NRPOINT         =  82,
	    GETPOINT        =  83,
	    SETPOINT        =  84,
	    ADDPOINT        =  85,
	    REMOVEPOINT     =  86,
        GRADIENT        =  90, // for LineChart
	    SYMBOLID        =  91,
	    ANGLE           =  92,

	    CHARTID         =  100,           // Chart
	    MAPVISIBILITYID =  110,           // Map 
	    INTLINECOLOR    =  111,      // Inter lines in Map
	    INTLINESTYLE    =  112,
	    INTLINEWIDTH    =  113,
        LINEEXTREMITIESSTYLE = 114,
        MAPFRAMESHAPE        = 115,
        MAPMARGINS           = 116,
        FRAMESTYLE		     =  117,
        MAPFRAMEWIDTH        = 118,
	    /// <summary>
	    /// MAPRECT can only be read.
	    /// </summary>
	    MAPRECT         =  120,          // only possible get the PrinterMapRect5 (dst rect)
	    USESEPARATOR	=  121,
        USEFORMAT		=  122,
        FORMAT			=  123
    }

    /// <summary>
    /// enumeration of the projections
    /// </summary>
    public enum PROJECTION_KIND
    {
        /// <summary>
        /// INVALID_ID is 0xFFFF, not 0, because 0 is already EXTENDEDLAMBERT2.
        /// </summary>
        INVALID_ID = 0xFFFF,
        EXTENDEDLAMBERT2 = 0,
        LAMBERT1    = 1,
        /// <summary>
        /// Each xxxCARTO value is its base projection plus 1000, for example LAMBERT2CARTO = 1002 =
        /// 2 + 1000. This does not hold for LAMBERT93, which is 1005 while NONE is 5.
        /// </summary>
        LAMBERT1CARTO = 1001,
        LAMBERT2 	= 2,
        LAMBERT2CARTO = 1002,
        LAMBERT3 	= 3,
        LAMBERT3CARTO = 1003,
        LAMBERT4    = 4,
        LAMBERT4CARTO = 1004,
        LAMBERT93 = 1005,
        NONE 		= 5,
        BONNE = 10,
        /// <summary>
        /// BONNE and BONNENTF are both 10. A switch statement cannot list both, and converting 10
        /// back to a name gives only one of them.
        /// </summary>
        BONNENTF = 10,
        UTMNORTH_ED50 = 11,
        PLATECARREE   = 12,
        UTMMILITARY   = 13,
        UTMNORTH_WGS84 = 16,
        /// <summary>
        /// UTMSOUTH_WGS84 is 14 and UTMNORTH_WGS84 is 16, so the numbers are not in hemisphere
        /// order.
        /// </summary>
        UTMSOUTH_WGS84 = 14,
        NATIONALGB     = 15,
        UTMNORTH_ED50IGN = 1011,
        GEOLIB = 1999,
    }

    [Flags]
    public enum PROJFLAG
    {
        None            = 0x00,
        Numeric         = 0x01,     // east/north in meters instead of degrees
        TimeZone        = 0x02,     // derived by timezone
        /// <summary>
        /// Geographic is Numeric | TimeZone (0x01 | 0x02 = 0x03), so testing for Geographic with a
        /// bit AND is also true when only one of them is set.
        /// </summary>
        Geographic      = 0x03,     // derived by geographic coordinates (numeric plus timezone)
    }

    public enum PROJPARAMEXT_KIND
    {
        NO_ADDPARAM = 0,
        UTM_CODE_AND_TIMEZONE = 1,
        GEOLIB_CODE_AND_DESCRIPTION = 2,
    }

    /// <summary>
    /// Option flags used with MiteZo.Conversion.ProjectedPoint
    /// </summary>
    [Flags]
    public enum ProjectedPointOption
    {
        None = 0x0000,
        /// <summary>
        /// These are bits and both options may be combined.
        /// </summary>
        AllowOutboundProjection = 0x0001,           // allow projection at a "virtual" segment if the actual position
        // is outside of the segment range
        AllowNonOrthoProjection = 0x0002            // allow projection on "non orthagonal" positions, 
        // i.e. between the position at half the distance of the segment in a given direction, and the position at 
        // the same half-distance in the opposite direction
    }

    public enum ProjectedPointRelativePosition
    {
        On = 0,
        ToRight = 1,
        ToLeft = 2
    }

    /// <summary>
    /// Flags returned from MiteZo.Conversion.ProjectedPoint to indicate how the projection was performed
    /// </summary>
    [Flags]
    public enum ProjectedPointUsedMethod : uint
    {
        None = 0x0000,
        /// <summary>
        /// These are bits. More than one may be set in the result, for example AfterLastSegment |
        /// NonOrthoProjected = 0x0006.
        /// </summary>
        BeforeFirstSegment = 0x0001,           // projection was calculated on a virtual segment before the beginning of the segment range
        AfterLastSegment = 0x0002,            // projection was calculated on a virtual segment after the end of the segment range,
        NonOrthoProjected = 0x0004             // the projection was done normal (i.e. perpendicular to the line on the non-yet-used half-distance of a segment
    }

    public enum STANDARD_FIELD_KIND
    {
        /// <summary>
        /// The values follow VALUE_KIND for the same kinds. Keep the two enums in step.
        /// </summary>
        Text			= 1,
        Integer			= 2,
        Real			= 3,
        Boolean			= 4,
        Date			= 5,
        Time			= 6,
        Picture			= 7,
        Sound			= 8,
        Movie			= 9,
        List			= 10,
        Memo			= 11,
        Length			= 12,
        Area			= 13,
        Binary			= 14,
        EditableList	= 15,
        Arrow	        = 17,
        DateTime        = 18,
        Altitude        = 20,
        ObjectsList     = 21,
        /// <summary>
        /// WMP is 24 and Url is 22. The ids are not in order and some numbers are skipped.
        /// </summary>
        WMP             = 24,
        Url             = 22,
        CodeField       = 34
    }

    /// <summary>
    /// Enum STATUSBAR POSITION and visibility
    /// </summary>
    public enum STATUSBAR_POSITION : uint
    {
        /// <summary>
        /// The values start at 1, so 0 is not a valid position.
        /// </summary>
        Top         = 1,                // top of the application window
        Bottom      = 2,                // bottom of the application window
        None        = 3,                // statusbar always hidden
    }

    /// <summary>
    /// options when seeking a point at a given abscissa
    /// </summary>
    public enum SearchPointAtAbscissa
    {
        None = 0x0000
    }

    /// <summary>
    /// errors when seeking a point at a given abscissa
    /// </summary>
    public enum SearchPointAtAbscissaErrors
    {
        /// <summary>
        /// NoError is 0, so any non-zero value is a failure.
        /// </summary>
        NoError         = 0,
        BadGeometryKind = 1,
        BadGeometry     = 2,
        BadDistance     = 3
    }

    public enum TAB_FLAGS
    {
        NORMAL = 1,
        HIDDEN = 2
    }

    /// <summary>
    /// use with xXxxFieldDescriptionList_Add() for flag (see the 3DIntegrator api for more information)
    /// </summary>
    public enum TSTF_ADD_FLAG
    {
	    None    = 0,
	    /// <summary>
	    /// These are result bits. For example, ALREADY and ADDED are separate bits and can be
	    /// checked separately.
	    /// </summary>
	    ALREADY = 0x0001,	    // item already in list
	    ERROR   = 0x0002,	    // internal error occured
	    ADDED   = 0x0004
    }

    [Flags]
    public enum TSTF_OPTIONS
    {
        None = 0x00,
        TYPES = 0x0001,
        LOCALSUBTYPES = 0x0002,
        /// <summary>
        /// SUBTYPES (0x2002) contains the LOCALSUBTYPES bit. Testing flags &amp; LOCALSUBTYPES is
        /// therefore true for SUBTYPES too; test the 0x2000 bit to tell them apart.
        /// </summary>
        SUBTYPES = 0x2002,
        FIELDS = 0x0004,
        GLOBALFIELDS = 0x0008,
        COMMONFIELDS = 0x0010,
        STANDARDFIELDS = 0x0020,
        VIRTUALLAYERS = 0x0040,
        ANYTYPE = 0x0080,
        VLAYERFIELDS = 0x0100,
        VLAYERPROPERTIES = 0x0200,

        /// <summary>
        /// TYPSUBTYPES = 0x0001 | 0x2002 = 0x2003.
        /// </summary>
        TYPSUBTYPES = TYPES | SUBTYPES,
        LOCALTYPSUBTYPES = TYPES | LOCALSUBTYPES,
        /// <summary>
        /// TYPSUBTYPFIELD = 0x2003 | 0x0004 = 0x2007.
        /// </summary>
        TYPSUBTYPFIELD = TYPSUBTYPES | FIELDS,
        LOCALTYPSUBTYPFIELD = LOCALTYPSUBTYPES | FIELDS
    }

    /// <summary>
    /// TSTF_VALUE_KIND
    /// </summary>
    public enum VALUE_KIND
    {
        /// <summary>
        /// Negative values are extra kinds beyond the field kinds. Positive values match
        /// STANDARD_FIELD_KIND.
        /// </summary>
        UNKNOWN_BIN  = -14,
        WINRECT  = -5,
        GEORECT  = -4,
        UNKNOWN_REAL = -3,
        UNKNOWN_INT  = -2,
        UNKNOWN_TEXT = -1,
        TEXT    = 1,
        INT     = 2,
        REAL    = 3,
        BOOLEAN = 4,
        DATE    = 5,
        TIME    = 6,
        PICT    = 7,
        SOUND   = 8,
        MOVIE   = 9,
        LIST    = 10,
        MEMO    = 11,
        LENGTH  = 12,
        AREA    = 13,
        BINARY  = 14,
        EDITABLELIST = 15,
        ARROW        = 17,
        DATETIME     = 18,
        ALTITUDE     = 20,
        OBJECTSLIST  = 21,
        URL          = 22,
        CODEFIELD    = 34,
        WMP          = 24,
        // Names that the SmartIso add-on uses for these kinds; VK_UNKNOWN is what the host gives
        // for a field that does not exist.
        VK_UNKNOWN = 0, GEOVK_NONE = VK_UNKNOWN, NANA = VK_UNKNOWN, vkUNKOWN = VK_UNKNOWN, INVALID = VK_UNKNOWN,
        VK_STRING = TEXT, VK_CHAR = TEXT, STRING = TEXT, STR = TEXT,
        VK_INT = INT, VK_UINT = INT, GEOVK_INT = INT, INTEGER = INT, LONG_INTEGER = INT,
        VK_REAL = REAL, GEOVK_DOUBLE = REAL,
        VK_REAL_RES = LENGTH, DISTANCE = LENGTH,
        VK_TIME = TIME, GEOVK_SITITIME = TIME,
        GEOVK_SITIDATE = DATE,
    }

    /// <summary>
    /// flags for function CXINT_GetViewActivationFlags
    /// </summary>
    [Flags]
    public enum VIEW_ACTIVATION_FLAGS
    {
        /// <summary>
        /// These are bits, so a value of 0 means neither state is changing.
        /// </summary>
        Activating	  = 0x01,	/* The view is being set active as current view */
        Deactivating  = 0x02	/* The view is being set inactive as current view */
    }

    public enum VLAYER_FLAG
    {
	    /// <summary>
	    /// Property, component and support bits occupy separate ranges, so they can be combined in
	    /// one value without overlap.
	    /// </summary>
	    VISIBLE	      = 0x00004,
	    UNIQUE	      = 0x00040,
	    LEGEND	      = 0x00080,
	    THEMATIC	  = 0x00100,
	    STANDARDBASED  =0x00200,
	    VISIBILITYPROP =0x01000,
	    ARROWPROP      =0x02000,
	    DELTAPROP      =0x04000,

	    /// <summary>
	    /// STANDARDPROP = 0x1000 | 0x2000 | 0x4000 = 0x7000.
	    /// </summary>
	    STANDARDPROP  = (VISIBILITYPROP | ARROWPROP | DELTAPROP),

	    INRECTSUPPORT  = 0x10000000,
	    INCIRCLESUPPORT= 0x20000000,
	    INPOLYSUPPORT  = 0x40000000,

	    /// <summary>
	    /// INALLSUPPORT = 0x10000000 | 0x20000000 | 0x40000000 = 0x70000000.
	    /// </summary>
	    INALLSUPPORT   = 0x70000000,

	    ICONCOMP      = 0x010000,
	    TEXTCOMP      = 0x020000,
	    LINECOMP      = 0x040000,
	    POLYCOMP      = 0x080000,

	    /// <summary>
	    /// ALLCOMP = 0x10000 | 0x20000 | 0x40000 | 0x80000 = 0xF0000.
	    /// </summary>
	    ALLCOMP       = (ICONCOMP | TEXTCOMP | LINECOMP | POLYCOMP)
    };

    /// <summary>
    /// kind of virtual layers
    /// </summary>
    public enum VLAYER_KIND
    {
        LABEL	  = 10,
	    PIE		  = 11 ,
	    BAR		  = 12 ,

	    SYMBOL	  = 21 ,
	    RASTER	  = 22,
	    TRACK	  = 23,
	    STATS	  = 25,
	    /// <summary>
	    /// COLORRANGE and STATS share the value 25, so converting 25 back to a name gives only one
	    /// of them.
	    /// </summary>
	    COLORRANGE= 25,	/* idem stats ! */
	    CTRLVIDEO = 26,
	    CTRLURL   = 27,
	    WAM       = 28,   /* RFU */
	    PROJECTIONGRID = 29,	/* RFU */
	    COLOUR_GROUPS = 30,	/* RFU */
	    GROUP_SYMBOLS = 31,	/* RFU */

	    DASHEDLINE= 501,
	    BARBEDLINE= 504,
	    FLOWS	  = 516,

	    COMPORASTER =522 /* RFU */
    }

    /// <summary>
    /// a ENUM for all the IDs of the CmdTrigger
    /// </summary>
    public enum MENU_ID_VALUE
    {
        /// <summary>
        /// Several names below share a number, for example POPUP_FILE and MAP are both 1. A switch
        /// statement cannot list two names with the same value, and converting a number back to a
        /// name picks one of them.
        /// </summary>
        POPUP_FILE              = 1,
        NEW                     = 2,
        OPEN                    = 3,
        CLOSE                   = 4,
        SAVE                    = 5,
        SAVEAPPEARANCE          = 7, ////ALIAS de SAVEAPPARENCE 
        PRINTERSETUP            = 8,
        PAGESETUP               = 39,
        PRINTSHEET              = 9,
        PRINTMAP                = 10,
        POPUP_IMPORT            = 43,
        IMPORT                  = 12,
        POPUP_EXPORT            = 44,
        EXPORT                  = 6,
        INFO                    = 13,
        MAPPROPERTIES           = 41,
        QUIT                    = 15,             // File menu
        POPUP_EDIT              = 19,
        CANCEL                  = 20,
        STOPUNDO                = 188,
        CUT                     = 21,
        COPY                    = 22,
        PASTE                   = 23,
        ERASE                   = 24,
        POPUP_DIGITIZER         = 34,
        TAB_CONFIG              = 28,
        TAB_DIGITIZE            = 29,
        TAB_HELMERT             = 35,
        PREFERENCES             = 33,
        POPUP_APPEARANCE        = 49,
        DISPLAY                 = 60,
        CREATEVLAYER            = 63,
        COLORIZE                = 50,
        STANDARDAPP             = 51,
        ASSOCIATEPICTURE        = 52,
        SHOWSELECTION           = 53,
        HIDESELECTION           = 54,
        HIDEALLBUTSELECTION     = 55,
        SHOWALL                 = 56,
        LINEWAY                 = 57,
        POPUP_OBJECTS           = 42,
        READINFO                = 27,
        PREVIOUSOBJECT          = 74,
        NEXTOBJECT              = 75,
        POPUP_LISTS             = 948,		// Preference du fichier MapInfo.ini 
        NEWLIST                 = 949,
        ALLOBJECTSLIST          = 114,
        SELECTIONLIST           = 109,
        SELECTIONTOMEMORY       = 78,
        MEMORYTOSELECTION       = 77,
        CLEARMEMORY             = 76,
        PROTECTION              = 79,
        SAVEPROTECTION          = 16,
        CREATETEXTS             = 73,
        CHANGECLASSSUBCLASS     = 126,
        POPUP_TRANSFORMATION    = 25,
        SHIFTOBJECTS            = 59,
        CHANGEPROJECTION        = 58,
        VECTORREG               = 61,
        LOADUNLOAD              = 37,
        OBJECTORDER             = 110,
        POPUP_DATA              = 68,
        QUICKSEARCH             = 69,
        SEARCH                  = 70,
        POPUP_REQUESTS          = 71,
        OPENREQUESTSMANAGER     = 72,
        SELECTALL               = 80,
        DESELECTALL             = 83,
        INVERTSELECTION         = 81,
        SELECTCOLLECTION        = 82,
        POPUP_ANALYSES          = 46,
        CREATEATHEMATIC         = 62,
        CHARTS                  = 115,
        POPUP_FORMULAE          = 94,
        EDITFORMULA             = 95,
        FILLFIELD               = 86,
        CONFIG                  = 14,	// Fields configuration
        POPUP_TOPO              = 88,
        LAYERINTERSECT          = 93,
        LAYERUNION              = 96,
        INTERPOINTS             = 90,
        COHERENCY               = 91,
        COHERENCYCORRECTION     = 92,
        POPUP_WINDOWS           = 99,	// MDI menu hard coded inside MapInfo.exe so far 
        TILE                    = 100,
        CASCADE                 = 101,
        ALIGNICON               = 102,
        NEWMAPVIEW              = 120,
        POPUP_SYNCHRO           = 45,
        SYNC_SCALE              = 121,
        SYNC_ORIGIN             = 122,
        SYNC_SELECTION          = 123,
        SYNC_VISIBILITY         = 124,
        SYNC_PREFERENCES        = 125,
        REFRESH                 = 117,

        /// <summary>
        /// 0x028C is 652.
        /// </summary>
        STANDARDTOOLBAR         = 0x028C,
        TOOLBOX                 = 103,
        GLOBALVIEW              = 104,
        VLAYERTOOLS             = 116,
        CREATETOOLS             = 105,
        TOPOTOOL                = 112,
        CONSTRAINT              = 111,
        NAVIGATIONBAR           = 118,
        GOTO                    = 38,    //  Map/Navigation
        COORDINATES             = 106,
        DISTANCETOOL            = 119,
        LENGTHANDAREA           = 107,
        LEGENDS                 = 113,
        POPUP_ABOUT             = 200,
        ABOUT                   = 201,   // About MapInfo ...
        //
        MAP                     = 1,
        EDIT                    = 19, // popup menu Edit
        TAB_SAISIE              = 29, // Edit Digitizing
        PREF                    = 33, // Edit Preferences...
        APPEARANCE              = 49, // popup menu Appearance
        TYPEVISIBILITY          = 60, // Appearance Display...
        DATA                    = 68, // Data popup menu
        LISTS                   = 948, // Data named lists
        SHEET                   = 68, // Data popup menu
        WINDOWS                 = 99, // popup menu Windows
        TOPO                    = 88, // Analysis Topological analysis
        OBJECTS                 = 42, // popup menu Objects
        QUERY                   = 71, // popup menu Query    
        TABLE                   = 114,// Query Query Table, 
        THEMATIC                = 62, // Query Thematic search
        FORMULA                 = 94, // Query Formula 
        DIGITIZER               = 34, // popup menu Digizer
        SELECTION               = 109,// Query Select
        TRANSFORMATION          = 25, // popup menu Transformation
        /// <summary>
        /// OR_DIRECT, OR_NONE and OR_REVERSE are all 57, the same as LINEWAY, so the id alone
        /// cannot tell which orientation was chosen.
        /// </summary>
        OR_DIRECT               = 57, // Objects Direct Orient
        OR_NONE                 = 57, // Objects No orientation
        OR_REVERSE              = 57, // Objects Reverse Orient
        EDITFIELDS              = 14, // Edit Fields... - see also CONFIG
        /// <summary>
        /// All of these object commands share 79, the same as PROTECTION, so the id alone cannot
        /// tell them apart.
        /// </summary>
        ALLSELECTABLE           = 79, // Objects All Selectable
        ATTACH                  = 79, // Objects Attach
        DETACH                  = 79, // Objects Detach
        DETACHALL               = 79, // Objects DetachAll
        NOTSELECTABLE           = 79, // Objects Not Selectable
        PROTECT                 = 79, // Objects Protect
        SELECTABLE              = 79, // Objects Selectable
        UNPROTECT               = 79, // Objects UnProtect
        UNPROTECTALL            = 79, // Objects UnprotectAll
        CORRECTARC              = 25, // Transformation CorrectArc
        TABLET                  = 34, // Digitizer
        LOGSCALE                = 104,// Display Logical Scale
        ADDREMOVE               = 37, // Load/Unload Load/Unload Map
        SAVEAPPARENCE           = 7,  // Appareance Save
        PRINTWINDOW             = 10, // Print
        HELP                    = 200
    }
}
