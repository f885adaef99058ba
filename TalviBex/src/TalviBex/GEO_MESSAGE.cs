/*
 * Names the integer message codes for application, menu, object, map, view, import/export, print,
 * command, constraint and mouse-mode notifications; members are grouped by subject, not by number.
 */
namespace TalviBex {
    /// <summary>
    /// Each of the 63 members has its own explicit value between 1 and 78, so reordering lines
    /// changes no code. The values 8, 25, 28, 45, 52, 62, 63 and 67 to 74 are free. A new member
    /// must take one of them, or a number above 78, so that two names never share one code.
    /// </summary>
    public enum GEO_MESSAGE : int {
        INIT                    = 4,
        ISICONIC                = 34,
        BEGINCLOSE              = 66,
        CLOSESTATUS             = 26,
        CLOSE                   = 5,
        READY                   = 54,
        ALLREADY                = 61,
        GETREGISTERED           = 64,

        INITMENU                = 38,
        SELECTMENU              = 7,

        GETOBJECTCONTROL        = 10,
        ADVISECREATEOBJECT      = 11,
        ADVISECREATINGOBJECT    = 27,
        ADVISEEDITOBJECT        = 12,
        ADVISESTARTEDITOBJECT   = 65,
        ADVISEENDEDITOBJECT     = 49,
        ADVISEMODIFYOBJECT      = 13,
        ADVISEBEGINMODIFYOBJECT = 56,
        ADVISEENDMODIFYOBJECT   = 57,
        ADVISEDELETEOBJECT      = 14,
        ADVISEMOVEOBJECT        = 55,
        ADVISESELECTOBJECTS     = 40,
        ADVISEUSERSELECTION     = 43,
        ISOBJECTPROTECTED       = 15,
        ISOBJECTATTACHED        = 16,

        OPENMAP                 = 17,
        OBJECTSLOADED           = 46,
        ACTIVATEMAP             = 44,

        BEGINCLOSEMAP           = 75,
        CLOSEMAPSTATUS          = 31,
        CLOSEMAP                = 9,
        REDRAWMAP               = 47,
        ENDREDRAWMAP            = 53,
        INVALIDATEMAP           = 48,
        BEGINIMPORT             = 58,
        ENDIMPORT               = 18,
        BEGINEXPORT             = 59,
        ENDEXPORT               = 60,
        GETCONFIGCONTROL        = 22,
        CONFIGEVENT             = 21,
        ASKFORTIMER             = 32,
        TIMER                   = 33,
        OPENVIEW                = 76,
        BEGINCLOSEVIEW          = 77,
        CLOSEVIEW               = 78,

        ADVISELISTCHANGE        = 50,
        OPENTOOLBOXES           = 51,

        GETNUMFLDKIND           = 1,
        GETFLDKINDS             = 2,
        REGISTERFLDKIND         = 3,

        GETMENUINFO             = 6,

        ISIMPORTFILTER          = 35,

        GETPRINTCONTROL         = 20,
        PRINTEVENT              = 19,
        STARTPRINT              = 41,
        ENDPRINTPAGE            = 39,
        ENDPRINT                = 42,

        CMDGETSTATE             = 24,
        CMDEXECUTE              = 23,

        GETNUMCONSTRAINTS       = 36,
        GETCONSTRAINTS          = 37,

        GETMOUSEMODECONTROL     = 29,
        MOUSEMODEEVENT          = 30
    };
}
