/*
 * Defines data-exchange vocabulary: filter kinds with alias names, property IDs for exchange
 * configurations and connections, built-in and add-on field IDs, a text format choice, and
 * serializable records for query parameters, geocoding, exchange field mapping and XML import and
 * export settings.
 */
using System;
using TalviBex;

namespace TalviBex {
    /// <summary>
    /// Because many names share one value, Enum.ToString and the debugger may show any of them (NON
    /// may print as ALLOBJECTS), and a switch cannot list two aliases of one value as separate
    /// cases.
    /// </summary>
    public enum FILTER_KIND : int {
        ALLOBJECTS  = 1,
        NOOBJECTS   = 2,
        LISTS       = 3,
        QUERIES     = 4,
        VIEWS       = 5,
        TYPESUBTYPE = 6,
        // Names that the SmartIso dialogs use for these kinds (the selection is list -1).
        GEOFILTER_WHOLE      = ALLOBJECTS,
        FILTER_KIND_DOCUMENT = ALLOBJECTS,
        FILTER_NONE          = ALLOBJECTS,
        TYPEFILTER_NONE      = ALLOBJECTS,
        FCF_NONFILTERED      = ALLOBJECTS,
        NON                  = ALLOBJECTS,
        SELECT               = LISTS,
        FCF_LIST             = LISTS,
        GEOFILTER_VISIBLE    = VIEWS,
        FILTER_KIND_TYPE     = TYPESUBTYPE,
        TST                  = TYPESUBTYPE
    };

    /// <summary>
    /// A member without a value continues from the one before it, aliases included: GCSUBCLASSNAME
    /// is 7, so JL_LASTUPDATE is 8 and IMPCREATE_MODE 10, and 11 is skipped by IMPCREATE_LIST = 12.
    /// Adding a member inside an implicit run shifts every later member up to the next explicit
    /// value.
    /// </summary>
    public enum DATAEXCHANGE_CFG_PROPID : int {
        NAME = 1,
        LINKKIND,
        DBOBJECTNAME,
        DBSCHEMANAME,
        DBFILTER,
        GCTYPENAME = 6,
        GCCLASSNAME = GCTYPENAME,
        GCSUBTYPENAME = 7,
        GCSUBCLASSNAME = GCSUBTYPENAME,
        JL_LASTUPDATE,
        JL_USEJOURNAL,
        IMPCREATE_MODE,
        IMPCREATE_LIST = 12,
        IMPUPDATE_MODE,
        IMPUPDATE_LIST,
        IMPDELETE_MODE,
        IMPDELETE_LIST,
        EXPORT_MODE,
        EXP_LIST,
        PROJ_ID,
        PROJ_TZ,
        PROJ_GLIB,
        PROJ_UNIT,
        PROJ_EXTID,
        PROJ_PREC,
        /// <summary>
        /// The explicit restarts at 30 and 40 pin EXEC_MODE and FIELDNUMBER; the runs after them
        /// end at EXEC_NEXTIME = 33 and GEOQUERY_REFRESH = 52.
        /// </summary>
        EXEC_MODE = 30,
        EXEC_FREQ,
        EXEC_UNIT,
        EXEC_NEXTIME,
        FIELDNUMBER = 40,
        FIELDDESC,
        KEYDESC,
        READONLY,
        FREEQUERY,
        JL_EXECMODE,
        JL_TABLE,
        JL_INDEXTABLE,
        JL_SCHEMA,
        GEOQUERY_USE,
        GEOQUERY_OP,
        GEOQUERY_MODE,
        GEOQUERY_REFRESH
    };

    public enum DATAEXCHANGE_CTN_PROPID : int {
        NAME = 1,
        CONNECTIONSTR,
        USER,
        PWD
    };

    /// <summary>
    /// Built-in fields use the negative IDs -1 to -11 and -100, except NAME, which is 2.
    /// </summary>
    public enum FIELD_BUILTIN : int {
        OBJECTID   = -11,
        X    = -1,
        Y    = -2,
        XP   = -3,
        YP   = -4,
        TYPE = -5,
        SUBTYPE = -6,
        SELECTION = -7,
        SURFACE = -8,
        LENGTH  = -9,
        POSITION = -10,
        NAME    =  2,
        ANGLE   = -100
    };

    /// <summary>
    /// The built-in field names of the SmartIso add-on: those of FIELD_BUILTIN, and four that this
    /// host has not (shape, creation and update dates, unique ID), numbered below the others.
    /// </summary>
    public enum FIELD_ID : int {
        GEOFI_X = FIELD_BUILTIN.X, GEOFI_Y = FIELD_BUILTIN.Y, GEOFI_OBJECTID = FIELD_BUILTIN.OBJECTID,
        GEOFI_TYPE = FIELD_BUILTIN.TYPE, GEOFI_SUBTYPE = FIELD_BUILTIN.SUBTYPE,
        /// <summary>
        /// These four, -101 to -104, lie below FIELD_BUILTIN.ANGLE (-100), so none equals a
        /// FIELD_BUILTIN value.
        /// </summary>
        GEOFI_CTS_SHAPE = -101, GEOFI_CREATEDATE = -102, GEOFI_LASTUPDATE = -103, GEOFI_OBJECTUID = -104
    };

    public enum FIELD_TEXT_FORMAT : int {
        UNFORMATTED = 1,
        FORMATTED   = 2,
    };

    [Serializable]
    public struct GEOQUERYPARAMINFO {
        public ushort wVersion;
        public string szParamQuestion;
        public int lType;
        public int lSubType;
        public int xgoField;
        public int lCompOperator;
    };

    [Serializable]
    public struct GEOCODINGDATA {
        public ushort wVersion;
        public string gcdName;
        public string gcdKey;
        public int gcdX;
        public int gcdY;
    };

    // ************
    // * XML Data *
    // ************
    public enum DATAEXCHANGE_FLDINFO_KIND : int {
        GCFIELD = 1,
        RELATION,
        BUILTIN
    };

    public enum DATAEXCHANGE_FLDINFO_GEOMKIND : int {
        NONE = 0,
        PONCTUAL,
        LINEAR,
        TEXT,
        POLYGON,
        DOT,
        ALL
    };

    public enum DATAEXCHANGE_FLDINFO_KEYKIND : int {
        NONE = 0,
        FORWARD,
        BACKWARD,
        IS_BUILTIN,
        IS_KEY
    };

    [Serializable]
    public struct GEODATAEXCHANGE_FLDINFO {
        public ushort wVersion;
        public ushort wFieldAssocIndex;
        public string szDBName;
        public string szGCName;
        /// <summary>
        /// These three are plain ushorts; storing a DATAEXCHANGE_FLDINFO kind, geometry kind or key
        /// kind needs an explicit cast, and all those values (0 to 6) fit.
        /// </summary>
        public ushort wFldKind;
        public ushort wGeomKind;
        public ushort wKeyKind;
        public ushort wIsReadOnly;
    };

    [Serializable]
    public struct GEOXMLEXPORT {
        public ushort wVersion;
        public int lFlags;
        public string szXStylePath;
        public int lNrLogErrors;
        public int lNrLogWarnings;
        public string szEncoding;
    };

    [Serializable]
    public struct GEOXMLIMPORT {
        public ushort wVersion;
        public ushort wInputKind;
        public int lFlags;
        public int lNrLogErrors;
        public int lNrLogWarnings;
    };
}
