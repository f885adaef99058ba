using System;
using System.Threading;

namespace MiteZo
{
    /// <summary>
	/// This interface exposes the methods that are exported from GCAPI to be utilised
	/// by the callback procedures.
	/// </summary>
	public interface IAppObserver
	{
		// from GCWIN - these methods are called when Valtavo sends
		// corresponding Windows message to the application window
		// A correspondance is shown in parenthesis after each method
		// all user callbacks may not be defined (check GCAPI.H to verify)
		// -- APPLICATION --
		int Initialize();									// (WM_INIT)
		/// <summary>
		/// Return codes are passed back to the host unchanged, and their meaning is set by the
		/// matching message.
		/// </summary>
		int Close();										// (WM_CLOSE)
		/// <summary>
		/// Returning false asks the host to keep the application open. CloseStatus later reports
		/// whether closing went ahead.
		/// </summary>
		bool CanCloseGC();						// (WM_BEGINCLOSE)
		/// <summary>
		/// Catch-all for message codes without a dedicated method. LPARAM has to be cast according
		/// to iMessage.
		/// </summary>
		int OnNotify(ushort iMessage, int LPARAM);		// general - based on message, cast LPARAM refer to GCAPI.H header file
		void CloseStatus(APP_CLOSE_STATUS closeStatus);				// (WM_CLOSESTATUS)
		void OnReady();										// (WM_READY)
		void OnAllReady();										// (WM_ALLREADY)
		/// <summary>
		/// Only after this returns true should Timer be expected.
		/// </summary>
		bool AskForTimer();										// (WM_ASKFORTIMER)
		void Timer(ushort dwTime);							// (WM_TIMER)
		void OnOpenToolBoxes(bool bOpen);
		int GetRegistered();
	}

	public interface IAppConnector
	{
		void AppClose();
	}

    // -- OBJECT (optional - to listen object changes) --
    public interface IObjectObserver
    {
        // intercepts : WM_GETOBJECTCONTROL, WM_ADVISE*OBJECT, ISOBJECTPROTECTED, ISOOBJECTATTACHED
        OBJECT_LISTEN_OPTION GetObjectControl();
        void OnObjectCreate(GEOOBJECTINFO objInfos);
        /// <summary>
        /// Returning false can stop the creation, so keep this call fast and free of side effects.
        /// </summary>
        bool OnObjectCreating(GEOCREATINGOBJECTINFO objInfos);
        OBJECT_EDIT_FLAG OnObjectCanDisplayForm(GEOOBJECTINFO objInfos);
        void OnObjectBeginEdit(GEOOBJECTINFO objInfos);
        /// <summary>
        /// Marked as an error, so any direct call fails to compile. Implementers still have to
        /// provide a body.
        /// </summary>
        [Obsolete("This event is not used anymore", true)]
        bool OnObjectEndEdit(GEOOBJECTINFO objInfos);
        void OnObjectModify(GEOOBJECTINFO objInfos);
        /// <summary>
        /// Carries both the old and the new object reference. Returning false can veto the change,
        /// and then OnObjectEndModify should not be relied on.
        /// </summary>
        bool OnObjectBeginModify(GEOOBJECTINFOEXT objInfos);
        void OnObjectEndModify(GEOOBJECTINFOEXT objInfos);
        bool OnObjectDelete(GEOOBJECTINFO objInfos);
        void OnObjectMove(GEOOBJECTINFO objInfos);
        bool OnObjectSelect(GEOSELECTOBJECTS selObjects);
        bool OnUserSelection(GEOSELECTOBJECTS selObjects);

        bool IsObjectProtected(GEOOBJECTINFO objInfos);
        bool IsObjectAttached(GEOOBJECTINFO objInfos);
        bool OnObjectFormClosing(bool bValidate);
    }

    /// <summary>
	/// MAP OBJECT (optional - to listen map changes) 
	/// </summary>
    public interface IMapObserver
    {
        // intercepts messages : OPENMAP, CLOSEMAP, REDRAWMAP, last two in conjunction with TYPEISHOWN
        void OnOpenMap(GEOMAP gcMapID);
        void OnCloseMap(GEOMAP gcMapID);
        // after load of all map objects (before display)
        void OnObjectsLoaded(GEOMAP gcMapID);
        void OnActivateMap(GEOMAP gcMapID);
        /// <summary>
        /// The result lets the observer refuse closing. OnCloseMapStatus then reports the outcome.
        /// </summary>
        MAP_CLOSE_FLAG OnBeginCloseMap(GEOMAP gcMapID);
        void OnRedrawMap(GEOMAP gcMapID);
        void OnEndRedrawMap(GEOMAP gcMapID);
        void OnInvalidateMap(GEOMAP gcMapID);
        void OnCloseMapStatus(GEOMAP gcMapID, MAP_CLOSE_STATUS closeStaus);
        void OnBeginImport(GEOMAP gcMapID, string strFiles);
        void OnEndImport(GEOMAP gcMapID);
        void OnBeginExport(GEOMAP gcMapID, string strFiles);
        void OnEndExport(GEOMAP gcMapID);
        
        /// <summary>
        /// Determine what kind of aditional event support is needed act.
        /// </summary>
        CONFIG_EVENT_OPTION GetConfigControl();
        /// <summary>
        /// Called for additional event support, see GetConfigControl method.
        /// </summary>
        /// <param name="gcMapID">The ID of the map triggering the event.</param>
        /// <param name="iMessage">The integer number representing the occurred event type.</param>
        /// <param name="flags">The flag that determines what optional support has been requested (CONFIG_EVENT_OPTION).</param>
        void OnConfigEvent(GEOMAP gcMapID, int iMessage, int flags);
        
        void OnOpenView(int viewID);
        MAP_CLOSE_FLAG OnBeginCloseView(int viewID);
        void OnCloseView(int viewID);
        void AdviseListChange(int listID);
    }

	// PLUGIN EXTENSIONS : MENU, CMD, FILTERS
	public interface ICommandHandler
	{
		bool OnSelectMenu(ushort lMenuID);
		MENU_STATUS OnInitMenu(ushort lMenuID);
	}

	public interface IImportFilter
	{
		bool Init();
		bool Import();
		bool Close();
	}

	public interface IExportFilter
	{
		bool Init();
		bool Execute();
		bool End();
		/// <summary>
		/// Property names keep the m_ prefix because they map onto the fields of GEOEXPORTFILTER.
		/// Renaming them breaks every implementer.
		/// </summary>
		string m_strFilterName { get; }
		string m_strFileSpecs { get; }
		/// <summary>
		/// True means the filter walks the objects itself instead of the host passing each one.
		/// </summary>
		bool m_bManagesIterator { get; }
	}

	public interface IDeportedStorage
	{
		bool GetNative();
		bool GetText();
		bool Validate();
	}
}
