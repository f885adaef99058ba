/*
 * Lists the internal operation codes for constraint-related operations; being internal, they are
 * visible only within this assembly.
 */
using TalviBex;

namespace TalviBex {
    /// <summary>
    /// Members take implicit values from 0, so GETNUM is 0 and SAVESETTINGS 9; inserting a member
    /// mid-list renumbers every member after it.
    /// </summary>
    enum XGOCONSTRAINTOP {
         GETNUM,
         GETORDER,
         ISSELECTABLE,
         ISACTIVE,
         SETACTIVE,
         ISCOMPLIANT,
         GETPOINT,
         GETSETUPWND,
         LOADSETTINGS,
         SAVESETTINGS
    };

    /// <summary>
    /// Shared names do not share values: LOADSETTINGS is 7 here but 8 in XGOCONSTRAINTOP, so codes
    /// from different enums must not be mixed.
    /// </summary>
    enum XGOORDEROP {
         GETNUM,
         GETORDER,
         MIN,
         MAX,
         SETORDERPARAMS,
         GETORDERPARAMS,
         GETORDERSETUPWND,
         LOADSETTINGS,
         SAVESETTINGS,
         AUTOMODIFICATION
    }

    /// <summary>
    /// The trailing comma after SAVESETTINGS (11) is allowed and adds no member.
    /// </summary>
    enum XGODIRECTIONOP {
         GETNUMPATTERNS,
         GETPATTERN,
         SETDIRECTION,
         ISDIRECTIONSTATIC,
         SETACTIVE,
         ISCOMPLIANT,
         SETORIGINREFPOINT,
         GETDIRECTION,
         GETPARAMS,
         SETPARAMS,
         LOADSETTINGS,
         SAVESETTINGS,
    }

    enum XGOANGLEOP {
         GETTYPE,
         ISACTIVE,
         SETACTIVE,
         GETANGLE,
         GETPARAMS,
         SETPARAMS,
         LOADSETTINGS,
         SAVESETTINGS,
         GETSETUPWND
    }

    enum XGOPARALLELOP {
         ANGLETOLERANCE,
         ALIGNMENTTOLERANCE,
         DISPLAYLINE,
         DISPLAYSEGMENTS,
         ALLOWSAMEPOINT,
         ALLOWALIGNED,
         GETPARAMS,
         SETPARAMS,
         LOADSETTINGS,
         SAVESETTINGS,
         GETSETUPWND
    }

    enum XGOCURVATUREOP {
         MODE,
         MAXDISTANCE,
         ISACTIVE,
         SETACTIVE,
         GETPARAMS,
         SETPARAMS
    }

    enum XGOGEOMETRYSHARINGOP {
        GETPARAMS,
        SETPARAMS,
        LOADSETTINGS,
        SAVESETTINGS,
        GETSETUPWND
    }

    enum XGOINSIDERECTANGLEOP {
        ZOOM,
        ISACTIVE,
        SETACTIVE,
        COVERAGE,
        GETPARAMS,
        SETPARAMS,
        LOADSETTINGS,
        SAVESETTINGS,
        GETSETUPWND
    }

    enum XGOMAJORELLIPSEOP {
        ISACTIVE,
        SETACTIVE,
        SETANGLE,
        INSIDE,
        COVERAGE,
        GETPARAMS,
        SETPARAMS,
        LOADSETTINGS,
        SAVESETTINGS,
        GETSETUPWND
    }

    enum XGOYODESIROP {
    }
}
