/*
 * Wraps the API's named error logs, gives widgets a base class with short and long display text
 * and a configuration stored as a map string resource, keeps two deprecated query wrappers, and
 * declares the integer handle structs and enums shared with the API. Every Log operation follows
 * one pattern: remember the API's current log, switch to this log's name, make the call, then
 * switch back. Callers therefore never see the current log changed. Handle structs hold a single
 * int and count as valid only when it is nonzero. GCQuery fetches its API handle lazily, and
 * GCQueries iterates queries by ID.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;

namespace ValtaVo.ValtaVo
{
	using TalviBex;

    public class Logs : XgoApiDependent, IStringKeyCollectionR<Log>
    {
        internal Logs(TalviBex.IXgoApi api) : base(api) { }

        /// <summary>
        /// Each access builds a new Log holding only a name, so two Logs with the same name switch
        /// to the same API log.
        /// </summary>
        public Log DefaultLog { get { return new Log(Api, ""); } }
        public Log SDKLog { get { return new Log(Api, "SDK"); } }

        /// <summary>
        /// The indexer never checks existence, and Contains answers true for every name, so any
        /// name yields a usable Log.
        /// </summary>
        public Log this[string strLogName] { get { return new Log(Api, strLogName); } }

        //IStringKeyCollectionR<Log> IMPLEMENTATION
        public bool Contains(string strLogName) { return true; }
    }
	public class Log : XgoApiDependent, IIndexableCollection<LogEntry>
	{
		private string m_strLogName = "";
		/// <summary>
		/// Holds the API's current-log names saved by PushLog and restored by PopLog, one entry per
		/// pending switch.
		/// </summary>
		private Stack<string> m_stackLogs = new Stack<string>();

		internal Log(TalviBex.IXgoApi api, string strLogName) : base(api)
		{
			this.m_strLogName = strLogName;
		}

		/// <summary>
		/// Clears only the log named by this object, because the clear runs while that log is the
		/// API's current one.
		/// </summary>
		public void Clear()
		{
			this.PushLog(this.m_strLogName);
			this.Api.ErrorsLog_Clear();
			this.PopLog();
		}

		public void Add(LogEntry newEntry)
		{
			this.PushLog(this.m_strLogName);
			ErrorLogFlags errFlag = ErrorLogFlags.None;
			// Each of the three severities maps to one flag; any other status is written with
			// ErrorLogFlags.None.
			if (newEntry.Status == LogEntry.Severity.Error) errFlag |= ErrorLogFlags.Severity1;
			else if (newEntry.Status == LogEntry.Severity.Warning) errFlag |= ErrorLogFlags.Severity2;
			else if (newEntry.Status == LogEntry.Severity.Message) errFlag |= ErrorLogFlags.Severity3;
			this.Api.ErrorsLog_Add(newEntry.Source, newEntry.Description, errFlag);
			this.PopLog();
		}

		#region cleanup trick
		/// <summary>
		/// Must be paired with PopLog after the API call. The previous current-log name is pushed
		/// before switching so that PopLog can restore it.
		/// </summary>
		private void PushLog(string strLog)
		{
			string strCurrentLog = "";
			Api.ErrorsLog_GetCurrentLog(out strCurrentLog);
			m_stackLogs.Push(strCurrentLog);
			Api.ErrorsLog_SetCurrentLog(strLog);
		}
		private void PopLog()
		{
			// An empty stack leaves the current log untouched instead of throwing.
			if (this.m_stackLogs.Count > 0)
			{
				string strLog = m_stackLogs.Pop();
				Api.ErrorsLog_SetCurrentLog(strLog);
			}
		}
		#endregion

		#region IIndexableCollection<LogEntry> Members
		public uint Count
		{
			get
			{
				this.PushLog(this.m_strLogName);
				uint uiCount = this.Api.ErrorsLog_GetCount();
				this.PopLog();
				return uiCount;
			}
		}
		public LogEntry ItemAt(uint uiIndex0)
		{
			// Indices are zero-based and checked against Count, which itself switches logs and
			// back. An index equal to or above Count throws InvalidIndexException.
			if (uiIndex0 < this.Count)
			{
				LogEntry entry = new LogEntry();
				this.PushLog(this.m_strLogName);
				ErrorLogFlags flags = ErrorLogFlags.None;
				// If the API reports failure, Status keeps its default. When several severity bits
				// are set, Error wins over Warning and Warning over Message.
				if (this.Api.ErrorsLog_GetItemAt(uiIndex0, out entry.Source, out entry.Description, out flags))
				{
					if ((flags & ErrorLogFlags.Severity1) != 0) entry.Status = LogEntry.Severity.Error;
					else if ((flags & ErrorLogFlags.Severity2) != 0) entry.Status = LogEntry.Severity.Warning;
					else if ((flags & ErrorLogFlags.Severity3) != 0) entry.Status = LogEntry.Severity.Message;
				}
				this.PopLog();
				return entry;
			}
			throw new InvalidIndexException(MethodInfo.GetCurrentMethod());
		}

		#endregion
	}
}

namespace TalviBex
{
    public class defWidget : IWidget
    {
        private string m_strMinText, m_strMaxText;
        private GEOMAP m_MapID;
        private IXgoApi m_XgoApi;
        private bool m_bIsVisible = false;
        private bool m_bIsMaximized = false;
        /// <summary>
        /// Starts hidden and not maximized; the text fields stay null until SetShortText or
        /// SetLongText is called.
        /// </summary>
        public defWidget(GEOMAP mapID, IXgoApi XgoApi)
        {
            m_XgoApi = XgoApi;
            m_MapID = mapID;
        }

        #region IWidget Members
        public virtual void OnQueryText(out string strText)
        {
            strText = "";
            // A hidden widget reports an empty string. A visible one reports the long text when
            // maximized and the short text otherwise, which is null if never set.
            if (IsVisible)
            {
                if (this.IsMaximized) strText = this.m_strMaxText;
                else strText = this.m_strMinText;
            }
        }

        public virtual void OnClickLink(string strLink)
        {
        }
        public virtual void OnShow(bool bShow)
        {
            // OnShow is the only member that changes visibility.
            this.m_bIsVisible = bShow;
        }
        public void SetShortText(string strMinText)
        {
            this.m_strMinText = strMinText;
        }
        public void SetLongText(string strMaxText)
        {
            this.m_strMaxText = strMaxText;
        }
        #endregion

        #region configuration
        /// <summary>
        /// Reads the stored config, lets the virtual overload edit it, and saves it back only when
        /// that overload returns true. The base overload returns false, so nothing is saved unless
        /// a derived widget overrides it.
        /// </summary>
        public bool OnEditConfig()
        {
            string strConfigText = this.Config;
            bool bStatus = this.OnEditConfig(ref strConfigText);
            if (bStatus) this.Config = strConfigText;
            return bStatus;
        }
        public virtual bool OnEditConfig(ref string strConfigText)
        {
            return false;
        }
        #endregion

        public bool IsVisible { get { return this.m_bIsVisible; } }
        public bool IsMaximized { get { return this.m_bIsMaximized; } set { this.m_bIsMaximized = value; } }
        public GEOMAP MapID { get { return this.m_MapID; } }
        public IXgoApi XgoApi { get { return this.m_XgoApi; } }
        public string Config
        {
            set
            {
                // GetType returns the runtime type, so each derived widget class keeps its own
                // entry in the WDG resource group, keyed by its full type name.
                Type widgetType = this.GetType();
                string strWidgetClassFullName = widgetType.FullName;
                string strConfigText = value;
                XgoApi.CreateStrResource(MapID, "WDG", strWidgetClassFullName, strConfigText);
            }
            get
            {
                Type widgetType = this.GetType();
                string strWidgetClassFullName = widgetType.FullName;
                string strConfigText = XgoApi.GetStrResource(MapID, "WDG", strWidgetClassFullName);
                // When nothing is stored under the full name, falls back to the plain class name.
                // The setter writes only the full name, so once Config has been set, that entry
                // takes precedence.
                if (strConfigText.Length == 0)
                {
                    string strWidgetClassName = widgetType.Name;
                    strConfigText = XgoApi.GetStrResource(MapID, "WDG", strWidgetClassName);
                }
                return strConfigText;
            }
        }
    }

	#region OBSOLETE
    [Obsolete("Use ValtaVo.ValtaVo.Resources.StoredQuery instead", false)]
	public class GCQuery : wGCBaseReleasable
	{
		private Int32 m_queryID;
		private GEOQUERY m_hQuery;

		/// <summary>
		/// Only the ID is kept; the handle stays 0 until Handle is first read.
		/// </summary>
		public GCQuery(IXgoApi xgoApi, GEOMAP mapID, Int32 QueryID) : base(xgoApi, mapID)
		{
			this.m_queryID = QueryID;
			this.m_hQuery.val = 0;
		}
		public override void Release()
		{
			// Destroys the handle only if one was fetched, then zeroes it so the next Handle read
			// fetches a new one.
			if (this.m_hQuery.IsValid())
			{
				this.Api.Query_Destroy(m_hQuery);
			}
			this.m_hQuery.val = 0;
		}
		public bool Execute() { return this.Api.Query_Execute(this.MapID, this.Handle); }
		/// <summary>
		/// Execute and Text go through this property, so they fetch the handle on demand; Name
		/// works from the ID alone.
		/// </summary>
		public GEOQUERY Handle { get { if (!m_hQuery.IsValid()) { m_hQuery = this.Api.Query_Get(this.MapID, this.ID); } return this.m_hQuery; } }
		public Int32 ID { get { return this.m_queryID; } }
		public string Name { get { string strName; this.Api.Query_GetName(MapID, ID, out strName); return strName; } }
		public string Text { get { string str; this.Api.Query_GetText(MapID, this.Handle, out str); return str; } }
	}

    [Obsolete("Use ValtaVo.ValtaVo.Resources.StoredQueries instead", false)]
    public class GCQueries : wGCEntitiesEnum
    {
        private GCQuery m_currentQuery;
        public GCQueries(IXgoApi xgoApi, GEOMAP mapID) : base(xgoApi, mapID)
        {
            this.m_currentQuery = null;
        }

        /// <summary>
        /// Ready becomes true after the first successful GetFirst and stays true until Release.
        /// </summary>
        public override bool Ready { get { return (m_currentQuery != null); } }

        public override bool GetFirst()
        {
            bool bOK = false;
            // When there are no queries, returns false and leaves any previously current query in
            // place.
            int queryID = this.Api.GetFirstQuery(this.MapID);
            if (queryID != 0)
            {
                m_currentQuery = new GCQuery(this.Api, this.MapID, queryID);
                bOK = true;
            }
            return bOK;
        }

        public override bool GetNext()
        {
            bool bOK = false;
            if (this.Ready)
            {
                // Advances from the current query's ID. When there is no next query, the current
                // one is kept and false is returned.
                int queryID = this.Api.GetNextQuery(this.MapID, m_currentQuery.ID);
                if (queryID != 0)
                {
                    m_currentQuery = new GCQuery(this.Api, this.MapID, queryID);
                    bOK = true;
                }
            }
            return bOK;
        }

        public override void Release()
        {
            m_currentQuery = null;
        }

        public override object GetCurrentObject()
        {
            return m_currentQuery;
        }

        public virtual uint Count
        {
            get
            {
                uint uCnt = 0;
                // Walks the full first/next chain on every read, making one API call per query.
                for (int queryID = this.Api.GetFirstQuery(this.MapID); queryID != 0; queryID = this.Api.GetNextQuery(this.MapID, queryID))
                    uCnt++;
                return uCnt;
            }
        }

        /// <summary>
        /// The int indexer builds a GCQuery for any ID without checking that it exists. The string
        /// indexer instead returns null when Query_GetID gives 0.
        /// </summary>
        public GCQuery this[int iQuery] { get { return new GCQuery(this.Api, this.MapID, iQuery); } }
        public GCQuery this[string strQuery]
        {
            get
            {
                int iQuery = this.Api.Query_GetID(this.MapID, strQuery);
                if (iQuery != 0) return new GCQuery(this.Api, this.MapID, iQuery);
                return null;
            }
        }
    }
	#endregion

	#region API handles
	/// <summary>
	/// All handle structs below default to val 0, which IsValid treats as invalid. Only GEOAPP and
	/// GEOOBJECT have a constructor that sets the value.
	/// </summary>
	[Serializable]
	public struct GEOAPP { public GEOAPP(int v) { this.val = v; } public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEOCHARTID { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEOCODING { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEOCONSTRAINTINST { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEOCONTEXTID { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEODASHDOTID { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEODASHEDLINES { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEODATAEXCHANGECONFIG { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEODATAEXCHANGECONFIGID { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEODATAEXCHANGECONNECT { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEODATAEXCHANGECONNECTID { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	[Obsolete]
	public struct GEODISKOBJECT { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEODTMID { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEOFIELDLIST_VALUES { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEOFIELDSDEFAULT { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEOFILTER { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEOFLOODFILL { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEOFORMULAFAMILYID { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEOFORMULAID { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEOGEODETICINFO { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEOGEOMETRY { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEOHFIELD { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEOITERATOR { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEOLEGENDID { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEOLINTINFOID { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEOLIST { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEOLUNIINFOID { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEOMAP { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEOMENUITEM { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEOOBJECT { public GEOOBJECT(int v) { this.val = v; } public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEOOBJECTID { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEOPOSID { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEOPREFERENCESINFO { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEOPRINT { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEOPRINTCONFIG { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEOPRINTOBJECT { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEOPROJECTIONINFO { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEOQUERY { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEOQUERYPARSER_ERROR { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEORASTER { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEOSUBQUERY { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEOTABID { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEOTHEME { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEOTHEME_KIND { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEOTHEME_PROPID { public bool IsValid() { return (this.val != 0); } public int val; }
	[Serializable]
	public struct GEOVLAYER_PROPID { public bool IsValid() { return (this.val != 0); } public int val; }
    #endregion

    #region Enums
    public enum ANGLEUNIT : int	
	{
		DecimalDegree = 1,
		Radian = 2,
		Grade = 3,
	};

	public enum APPLICATIONCTX : ulong
	{
		UNKNOWN	= 0,
		VALTAVO	= 1,
		GEOXPLORER	= 2,
	};

	/// <summary>
	/// Pattern combines one of these bits with an index added into the low bits; this enum carries
	/// no Flags attribute.
	/// </summary>
	public enum APPPATTERN_FLAGS : uint	
	{
		Solid = 0x80000000,
		Hatch = 0x40000000,
		Bitmap = 0x08000000,
		Null = 0x10000000
	};

	/// <summary>
	/// Values can be combined; Bold with Italic gives 0x0A.
	/// </summary>
	[Flags]
	public enum APPTEXT_FLAGS : byte	
	{
		None = 0x00,
		Underline	= 0x01,
		Italic		= 0x02,
		StrikeOut	= 0x04,
		Bold		= 0x08,
		Framed		= 0x80
	};

	public enum APP_CLOSE_STATUS	
	{
		CANCELLED = 1,
		ACCEPTED = 2
	};

	public enum APP_KIND : int	
	{
		Point	= 1,
		Line	= 2,
		Text	= 3,
		Poly	= 4,
		Virtual = 500
	};

	/// <summary>
	/// Property bits can be combined; PrimaryColor with Pattern gives 0x9.
	/// </summary>
	[Flags]
	public enum APP_PROPERTIES : uint	
	{
		None				= 0x0,	
		PrimaryColor		= 0x1,	
		SecondaryColor		= 0x2,	
		TernaryColor		= 0x4,	
		Pattern				= 0x8,	
		PrimaryWidth		= 0x40,	
		SecondaryWidth		= 0x80,	
		Symbol				= 0x200,	
		Icon				= 0x400,	
		Text				= 0x800,	
		NrColors			= 0x1000,	
		Inline				= 0x2000
	};

	public enum AREAUNIT	
	{
		Millimeter = 1,
		Centimeter = 2,
		Decimeter = 3,
		Meter = 4,
		Are = 5,
		Decameter = 6,
		Hectare = 7,
		Kilometer = 8,
		Inch = 9,
		Foot = 10,
		Yard = 11,
		Acres = 12,
		Mile = 13,
		Tsubo = 14
	};

	public enum CALLBACK_KIND : int	
	{
		PROC_IMPORT_FILTER_INIT	= 0,
		PROC_IMPORT_FILTER_IMPORT	= 1,
		PROC_IMPORT_FILTER_CLOSE	= 2,
		PROC_EXPORT_FILTER_EXECUTE	= 3,
		PROC_DEPORTED_STORAGE_GETNATIVE	= 4,
		PROC_DEPORTED_STORAGE_GETTEXT	= 5,
		PROC_DEPORTED_STORAGE_VALIDATE	= 6,
		PROC_VIRTUAL_LAYER	= 7
	};

	/// <summary>
	/// Has the same names and values as APP_CLOSE_STATUS.
	/// </summary>
	public enum CLOSESTATUS_FLAG
	{
		CANCELLED = 1,
		ACCEPTED = 2
	};

	public enum COMMAND_ACTIONS : int	
	{
		CLICK	= 1,
		DBLCLICK	= 2,
		PRESSED	= 3,
		CREATECTRL	= 4,
		MESSAGE	= 5
	};

	public enum CONFIG_EVENT_MESSAGE	
	{
		StructureHasChanged = 0
	};

	public enum CONFIG_EVENT_OPTION	
	{
		NONE = 0,
		WANTSTRUCTURE = 1
	};

	#endregion
}
