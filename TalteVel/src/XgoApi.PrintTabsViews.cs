using System;
using System.Drawing;
using System.Runtime.InteropServices;
using TalviBex;

namespace TalteVel
{

	//***********************************************************************************************
	//                                         XgoApi Class
	//***********************************************************************************************
	// This class implements the API interface of the TalviBex namespace
	// It is a wrapper for the API entry points into GES
	public partial class XgoApi : MarshalByRefObject, IXgoApi, IDisposable
	{
		//
		// Print functions
		//
		//
		// Define the page size, of a subpage size of a valtavo print
		// 
		// Parameters:
		//		xgoPrint, The handle of the valtavo print
		//		lPage the page index (1 based)
		//		lXSubPage the subpage index in X (0 based)
		//		lYSubPage the subpage index in Y (0 based)
		// Returns: False if any fails in any way 
		public virtual bool Print_SetPage(GEOPRINT xgoPrint, int lPage, int lXSubPage, int lYSubPage)
		{
			// Every bool-returning wrapper here maps the native integer result with != 0, so any
			// non-zero value counts as success.
			return (Module1.XgoPrint_SetPage(xgoPrint.val,lPage,lXSubPage,lYSubPage))!=0;
		}
		//
		// MapView functions
		//
		//
		// Get first instance of the view window associated with the map
		// 
		// Parameters:
		//		xgoMapID, The handle of the valtavo map
		// Returns: Window handle of the first window 
		public virtual int MapView_GetFirst(GEOMAP xgoMapID)
		{
			return Module1.XgoMapView_GetFirst(xgoMapID.val);
		}
		//
		// Get next instance of the view associated with the map
		// 
		// Parameters:
		//		xgoMapID, The handle of the valtavo map
		//		hWndView, The current window handle of the map instance
		// Returns: Window handle of the next window 
		public virtual int MapView_GetNext(GEOMAP xgoMapID, int hWndView)
		{
			return Module1.XgoMapView_GetNext(xgoMapID.val,hWndView);
		}
		//
		// Opens a new instance of the window view associated 
		// with the corresponding valtavo Map
		// In the same time, a new window is CREATED
		//		only This window can be activated by the user, like the window 
		//		already created when a map is opened
		// 
		// Parameters:
		//		xgoMapID, The handle of the valtavo map
		// Returns: Window handle of the new window 
		public virtual int MapView_Open(GEOMAP xgoMapID)
		{
			return Module1.XgoMapView_Open(xgoMapID.val);
		}
		//
		// Closes provided window or "the last window opened" if hWndView is unspecified (0)
		//		never close the original window, still open
		//		Be carefull, never assume the window you CLOSE was the window you are thinking 
		//		To close a window, use another API MapView_GetFirst, Next to find the
		//		window you want to close, or use the option to get the active window 
		//		by using MapView_GetActive function
		// 
		// Parameters:
		//		xgoMapID, The handle of the valtavo map
		//		hWndView, Window handle to close, 0 means "the last opened" window
		// Returns: none 
		public virtual void MapView_Close(GEOMAP xgoMapID, int hWndView)
		{
			// Passing 0 for hWndView closes the last opened view rather than a specific one, so
			// callers needing a particular window should pass its handle obtained from
			// MapView_GetFirst/GetNext or MapView_GetActive.
			Module1.XgoMapView_Close(xgoMapID.val,hWndView);
		}
		//
		// Get the active window associated with the map
		// 
		// Parameters:
		//		xgoMapID, The handle of the valtavo map
		// Returns: Window handle of the active window 
		public virtual int MapView_GetActive(GEOMAP xgoMapID)
		{
			return Module1.XgoMapView_GetActive(xgoMapID.val);
		}
		//
		// Make active the window associated with the map
		// 
		// Parameters:
		//		xgoMapID, The handle of the valtavo map
		//		hWndView, Window handle of the window to activate
		// Returns: none 
		public virtual void MapView_SetActive(GEOMAP xgoMapID, int hWndView)
		{
			Module1.XgoMapView_SetActive(xgoMapID.val,hWndView);
		}
		//
		// Get the active tab associated with a window of the map
		// 
		// Parameters:
		//		xgoMapID, The handle of the valtavo map
		//		hWndView, Window handle of the window 
		// Returns: The active GEOTAB or empty GEOTABID if none 
		public virtual GEOTABID MapView_GetTab(GEOMAP xgoMapID, int hWndView)
		{
			GEOTABID geotab = new GEOTABID();

			// The native tab ID is wrapped as is; a zero value means no active tab and is returned
			// rather than raised as an error.
			geotab.val = Module1.XgoMapView_GetTab(xgoMapID.val, hWndView);
			return geotab;
		}
		//
		// Chart functions
		//
		//
		// Get first instance of the chart associated with the map
		// 
		// Parameters:
		//		xgoMap, The handle of the valtavo map
		// Returns: chart ID of the first window or 0 if no chart 
		public virtual GEOCHARTID Chart_GetFirst(GEOMAP xgoMap)
		{
			GEOCHARTID geochart = new GEOCHARTID();

			// Enumeration ends when the returned ID's val is 0; pass each result to Chart_GetNext
			// to continue.
			geochart.val = Module1.XgoChart_GetFirst(xgoMap.val);
			return geochart;
		}
		//
		// Get next instance of the chart associated with the map
		// 
		// Parameters:
		//		xgoMap, The handle of the valtavo map
		//		lPreviousID, The current chart ID of the map instance
		// Returns: chart ID of the next window or 0 if no chart left 
		public virtual GEOCHARTID Chart_GetNext(GEOMAP xgoMap, GEOCHARTID lPreviousID)
		{
			GEOCHARTID geochart = new GEOCHARTID();

			geochart.val = Module1.XgoChart_GetNext(xgoMap.val,lPreviousID.val);
			return geochart;
		}
		//
		// Get the name of a Chart
		// 
		// Parameters:
		//		xgoMap, The handle of the valtavo map
		//		lChartID, The current chart ID of the map instance
		//		szName, the string
		//		lLength is ignored, string space is used, to get string, use other methode Chart_GetName
		// Returns: True if success, or false 
		public virtual bool Chart_GetName(GEOMAP xgoMap, GEOCHARTID lChartID, out string szName, int lLength)
		{
			// lLength is ignored; this overload only forwards to the two-argument Chart_GetName,
			// which fills szName itself.
			return Chart_GetName(xgoMap, lChartID, out szName);
		}
		//
		// Get the chart window and assign it mode, visible or not
		// 
		// Parameters:
		//		xgoMap, The handle of the valtavo map
		//		lChartID, The current chart ID of the map instance
		//		wOpenMode,  GCCHARTMODE_NOACTIVE hide the window
		//					GCCHARTMODE_ACTIVE shows the window
		// Returns: false if mode is undefined 
		public virtual bool Chart_OpenExt(GEOMAP xgoMap, GEOCHARTID lChartID, UInt16 wOpenMode)
		{
			return (Module1.XgoChart_OpenExt(xgoMap.val,lChartID.val,wOpenMode))!=0;
		}
		//
		// Test if found the chart window is open
		// 
		// Parameters:
		//		xgoMap, The handle of the valtavo map
		//		lChartID, The current chart ID of the map instance
		// Returns: True if window is open, False otherwise
		public virtual bool Chart_IsOpen(GEOMAP xgoMap, GEOCHARTID lChartID)
		{
			return (Module1.XgoChart_IsOpen(xgoMap.val,lChartID.val))!=0;
		}
		//
		// Get the chart window and assign it visible
		// 
		// Parameters:
		//		xgoMap, The handle of the valtavo map
		//		lChartID, The current chart ID of the map instance
		// Returns: False if fails 
		public virtual bool Chart_Open(GEOMAP xgoMap, GEOCHARTID lChartID)
		{
			return (Module1.XgoChart_Open(xgoMap.val,lChartID.val))!=0;
		}
		//
		// Get the chart window and assign it not visible
		// 
		// Parameters:
		//		xgoMap, The handle of the valtavo map
		//		lChartID, The current chart ID of the map instance
		// Returns: False if fails 
		public virtual bool Chart_Close(GEOMAP xgoMap, GEOCHARTID lChartID)
		{
			return (Module1.XgoChart_Close(xgoMap.val,lChartID.val))!=0;
		}
		//
		// Tabs functions
		//
		//
		// Delete a Tab,
		// 
		// Parameters:
		//		xgoMapID, The handle of the valtavo map
		//		xgoTabID, The tab ID to delete
		// Returns: False if cant be deleted
		public virtual bool Tabs_Delete(GEOMAP xgoMapID, GEOTABID xgoTabID)
		{
			return (Module1.XgoTabs_Delete(xgoMapID.val, xgoTabID.val))!=0;
		}
		//
		// Get the first Tab,
		// 
		// Parameters:
		//		xgoMapID, The handle of the valtavo map
		//		GCTAB_FLAGS lFlags The filter used
		// Returns: The tabID of the first tab in the tab list
		public virtual GEOTABID Tabs_GetFirst(GEOMAP xgoMapID, TAB_FLAGS lFlags)
		{
			GEOTABID geotab = new GEOTABID();

			// The flags enum is passed as its int value, so the same filter must be given to
			// Tabs_GetNext to walk a consistent list.
			geotab.val = Module1.XgoTabs_GetFirst(xgoMapID.val, (int) lFlags);
			return geotab;
		}
		//
		// Get the next Tab,
		// 
		// Parameters:
		//		xgoMapID, The handle of the valtavo map
		//		xgoTabID, The ID of the previous Tab
		//		GCTAB_FLAGS lFlags The filter used
		// Returns: The tabID of the next tab in the tab list
		public virtual GEOTABID Tabs_GetNext(GEOMAP xgoMapID, GEOTABID xgoTabID, TAB_FLAGS lFlags)
		{
			GEOTABID geotab = new GEOTABID();

			geotab.val = Module1.XgoTabs_GetNext(xgoMapID.val, xgoTabID.val, (int) lFlags);
			return geotab;
		}
		//
		// Get the current (active or selected) Tab,
		// 
		// Parameters:
		//		xgoMapID, The handle of the valtavo map
		// Returns: The tabID of the selected tab
		public virtual GEOTABID Tabs_GetCurrent(GEOMAP xgoMapID)
		{
			GEOTABID geotab = new GEOTABID();

			geotab.val = Module1.XgoTabs_GetCurrent(xgoMapID.val);
			return geotab;
		}
		//
		// Make the current (active or selected) Tab
		// 
		// Parameters:
		//		xgoMapID, The handle of the valtavo map
		// Returns: False if invalid tabID
		public virtual bool Tabs_SetCurrent(GEOMAP xgoMapID, GEOTABID xgoTabID)
		{
			return (Module1.XgoTabs_SetCurrent(xgoMapID.val,xgoTabID.val))!=0;
		}
		//
		// Record the current (active or selected) Tab in Stack
		// 
		// Parameters:
		//		xgoMapID, The handle of the valtavo map
		// Returns: False if invalid tabID
		public virtual bool Tabs_Record(GEOMAP xgoMapID, GEOTABID xgoTabID)
		{
			return (Module1.XgoTabs_Record(xgoMapID.val,xgoTabID.val))!=0;
		}
		//
		// UpdateInterface, to be used after any modification on Query
		// 
		// Parameters:
		//		xgoMapID, The handle of the valtavo map
		// Returns: False if a problem has occured
		public virtual bool Tabs_UpdateInterface(GEOMAP xgoMapID)
		{
			return (Module1.XgoTabs_UpdateInterface(xgoMapID.val))!=0;
		}
		//
		// Refresh the current Tab, useful if object is modified in its table but
		// not updated in display
		// 
		// Parameters:
		//		xgoMapID, The handle of the valtavo map
		// Returns: False if invalid tabID
		public virtual bool Tabs_Refresh(GEOMAP xgoMapID)
		{
			return (Module1.XgoTabs_Refresh(xgoMapID.val))!=0;
		}
		//
		// Remove any tab active 
		// 
		// Parameters:
		//		xgoMapID, The handle of the valtavo map
		// Returns: False if a problem has occured
		public virtual bool Tabs_None(GEOMAP xgoMapID)
		{
			return (Module1.XgoTabs_None(xgoMapID.val))!=0;
		}
		//
		// Get the visibility state of an object type (e.g. grid) 
		// 
		// Parameters:
		//		xgoMapID, The handle of the valtavo map
		//		xgoTabID, xgoTabID[in] Identifier of the query results that is concerned, 0 means all 
		//		wType, wType Object type, one of the following: (GRIDTOPOL, CHAOSTOPOL,
		//							CONTOURSTOPOL, RNETTOPOL, RESEAUTOPOL) 
		//		wSubType, wSubType Object sub-type, must be set to 0 at the moment 
		// Returns: Returns the visibility state (true -> visible, false -> hidden)
		public virtual bool Tabs_GetVisibility(GEOMAP xgoMapID, GEOTABID xgoTabID, uint wType, uint wSubType)
		{
			// wType and wSubType are narrowed to 16 bits; values above 65535 lose their high bits,
			// e.g. 65537 becomes 1. wSubType is expected to be 0.
			return (Module1.XgoTabs_GetVisibility(xgoMapID.val, xgoTabID.val, (UInt16)wType, (UInt16)wSubType))!=0;
		}
		//
		// Set the visibility state of an object type (e.g. grid) --- xgoTabID = 0 means all tabs 
		// 
		// Parameters:
		//		xgoMapID, The handle of the valtavo map
		//		xgoTabID, Identifier of the query results that is concerned, 0 means all 
		//		wType, Object type, one of the following: (GRIDTOPOL, CHAOSTOPOL,
		//							CONTOURSTOPOL, RNETTOPOL, RESEAUTOPOL) 
		//		wSubType, Object sub-type, must be set to 0 at the moment 
		//		bVisible, New visibility state (true -> visible, false -> hidden) 
		// Returns: False if a problem has occured
		public virtual bool Tabs_SetVisibility(GEOMAP xgoMapID, GEOTABID xgoTabID, uint wType, uint wSubType, bool bVisible)
		{
			// Same 16-bit narrowing as Tabs_GetVisibility; bVisible is passed as 1 or 0. A tab ID
			// of 0 applies the setting to every tab.
			return (Module1.XgoTabs_SetVisibility(xgoMapID.val, xgoTabID.val, (UInt16)wType, (UInt16)wSubType, bVisible?1:0))!=0;
		}
		//
		// Gets the visibility of an individual GEOTAB
		// 
		// Parameters:
		//		xgoMapID, The handle of the valtavo map
		//		xgoTabID, Identifier of the GEOTAB
		// Returns: True if tab is visible
		public virtual bool Tabs_IsVisible(GEOMAP xgoMapID, GEOTABID xgoTabID)
		{
			return (Module1.XgoTabs_IsVisible(xgoMapID.val, xgoTabID.val))!=0;
		}
		//
		// Positional infos
		//
		// @func Delete a positional info from the toplogical query results  
		//
		// @syntax XgoPos_Delete(xgoMapID, posID)
		//
		// @parm GEOMAP  |		xgoMapID |  valtavo map handle 
		// @parm GEOPOSID |		posID |  Positionnal-Info object ID 
		// @rdesc bool | True if done
		//
		public virtual bool Pos_Delete(GEOMAP xgoMapID, GEOPOSID posID)
		{
			return (Module1.XgoPos_Delete(xgoMapID.val,posID.val))!=0;
		}
		//
		// @func Get first positional info from query results
		// 		Get the first positional info from query results
		//
		// @syntax XgoPos_GetFirst(xgoMapID, lFlags)
		//
		// @parm GEOMAP  |		xgoMapID |  valtavo map handle 
		// @parm POS_SEEKING_FLAGS  |		lFlags |  Seeking flags
		// @rdesc GEOPOSID  |  positional info identifier
		//
		public virtual GEOPOSID Pos_GetFirst(GEOMAP xgoMapID, POS_SEEKING_FLAGS lFlags)
		{
			GEOPOSID geoPos = new GEOPOSID();

			// The seeking flags are cast to int; use the same flags with Pos_GetNext to continue
			// the same walk.
			geoPos.val = Module1.XgoPos_GetFirst(xgoMapID.val,(int) lFlags);
			return geoPos;
		}
		//
		// @func Get next positional info from toplogical query results
		// 		Get the next positional info following a provided one
		//
		// @syntax XgoPos_GetNext(xgoMapID, posID, lFlags)
		//
		// @parm GEOMAP  |		xgoMapID |  valtavo map handle 
		// @parm GEOPOSID |		posID |  Positionnal-Info object ID
		// @parm POS_SEEKING_FLAGS  |		lFlags |  Seeking flags
		// @rdesc GEOPOSID  |  positional info identifier
		//
		public virtual GEOPOSID Pos_GetNext(GEOMAP xgoMapID, GEOPOSID posID, POS_SEEKING_FLAGS lFlags)
		{
			GEOPOSID geoPos = new GEOPOSID();

			geoPos.val = Module1.XgoPos_GetNext(xgoMapID.val,posID.val,(int) lFlags);
			return geoPos;
		}
		//
		// @func Set current positional info in map display.
		//
		// Use this function to manage history selection of positional info
		//
		// @syntax XgoPos_SetCurrent(xgoMapID, posID)
		//
		// @parm GEOMAP  |		xgoMapID |  valtavo map handle 
		// @parm GEOPOSID |		posID |  Positionnal-Info object ID
		// @rdesc bool | True if done
		//
		public virtual bool Pos_SetCurrent(GEOMAP xgoMapID, GEOPOSID posID)
		{
			return (Module1.XgoPos_SetCurrent(xgoMapID.val,posID.val))!=0;
		}
		//
		//
		// @func Get the map associated with a provided window.
		//
		// Get the map associated with a provided window. Verifies if the window
		// handle provided is a map window or an included window.
		//
		// @rvalue GEOMAP 
		//
		// @syntax XgoGetMapFromWindow( hWndMap)
		//
		// @parm int |  hWndMap | Window handle
		//
		// @rdesc valtavo map object 
		//
		public virtual GEOMAP GetMapFromWindow(int hWndMap)
		{
			GEOMAP geoMap = new GEOMAP();

			geoMap.val = Module1.XgoGetMapFromWindow(hWndMap);
			return geoMap;
		}
		//
		// @func Get client area window handle (included window) of a map.
		//
		// Get client area window handle (included window) of a map.
		//
		// @rvalue Window handle
		//
		// @syntax XgoGetMapClientWindow( xgoMap)
		//
		// @parm GEOMAP |  xgoMap | Valtavo map
		//
		// @devnote External application can modify the window handle of the client area overloading
		//	the WM_PAINT message, and handling the user interface.
		//	
		public virtual int GetMapClientWindow(GEOMAP xgoMap)
		{
			return Module1.XgoGetMapClientWindow(xgoMap.val);
		}
		//
		// @func Get valtavo window associable to a parent window.
		//
		// Use this function to get directly (MDI window or SDI window) the
		// valtavo Window or MainWindow associated to a window handle.
		//
		// @rvalue Valtavo window
		//
		// @syntax XgoGetValtaVoWindow()
		//
		//
		// @devnote Returns 0 if none found
		//	
		public virtual int GetValtaVoWindow()
		{
			return Module1.XgoGetValtaVoWindow();
		}
		//
		// @func Get the main windows handle which acts as a parent for any creation
		//		of windows or dialog box window handle associated to a parent window.
		//
		// Use this function to get directly (MDI window or SDI window) main window
		// associated to the running instance of valtavo. Most of Xgonet API require
		// these functions to be valid when called.
		//
		// @rvalue Valtavo window
		//
		// @syntax XgoGetValtaVoInstance()
		//
		//
		// @devnote Returns 0 if none found
		//	
		public virtual int GetValtaVoInstance()
		{
			return Module1.XgoGetValtaVoInstance();
		}
		//
		// GetApplicationContext
		// 
		// Return the application context handle APPLICATIONCTX
		//
		// Parameters:
		//		none
		// Returns: APPLICATIONCTX value
		//
		//
		public virtual APPLICATIONCTX GetApplicationContext()
		{
			
			// The native context value is cast directly to APPLICATIONCTX with no check.
			return (APPLICATIONCTX) Module1.XgoGetApplicationContext();
			
		}
		//
		// @func Get valtavo client window (included window) associable to a parent window.
		//
		// Use this function to get directly (MDI window or SDI window) the
		// geconcept client window associated to a window handle.
		//
		// @rvalue Valtavo client window
		//
		// @syntax XgoGetValtaVoClientWindow()
		//
		//
		// @devnote Returns 0 if none found
		//	
		public virtual int GetValtaVoClientWindow()
		{
			return Module1.XgoGetValtaVoClientWindow();
		}
		//
		// @func Get window handle for a map.
		//
		// Get window handle associated to a map.
		//
		// @rvalue Window handle
		//
		// @syntax XgoGetMapWindow( xgoMap)
		//
		// @parm GEOMAP |  xgoMap | Valtavo map
		//
		// @devnote External application can modify the window handle of the map overloading
		//	the WM_DESTROYWINDOW message, and handling the user interface.
		//
		public virtual int GetMapWindow(GEOMAP xgoMap)
		{
			return Module1.XgoGetMapWindow(xgoMap.val);
		}
		//
		//
		// InfoBox_SetOptions
		//
		//
		// Set the Infobox options for a map
		// 
		// Parameters:
		//		xgoMap The handle of the valtavo map
		//		lFlags Flags of Infobox we want to display. See GEOINFOBOX_OPTIONS flags
		// Returns: true if success, or false 
		//
		public virtual bool InfoBox_SetOptions(GEOMAP xgoMap, int lFlags)
		{
			return (Module1.XgoInfoBox_SetOptions(xgoMap.val, lFlags))!= 0;
		}
		//
		// InfoBox_GetOptions
		//
		//
		// Get the Infobox options for a map
		// 
		// Parameters:
		//		xgoMap The handle of the valtavo map
		// Returns: Flags of Infobox displayed. See GEOINFOBOX_OPTIONS flags
		//
		public virtual int InfoBox_GetOptions(GEOMAP xgoMap )
		{
			return Module1.XgoInfoBox_GetOptions(xgoMap.val);
		}
		//
		// InfoBox_SetVisibility
		//
		// Show or hide an field on the InfoBox window
		// 
		// Parameters:
		//		xgoMap, The handle of the valtavo map
		//		wType, Object type, one of the following: (GRIDTOPOL, CHAOSTOPOL,
		//							CONTOURSTOPOL, RNETTOPOL, RESEAUTOPOL) 
		//		wSubType, Object sub-type, must be set to 0 at the moment 
		//		lFieldID, Field identifier relative to the type and subtype
		//		bVisible, true to show the field on the InfoBox, false else
		// Returns: false if fail 
		public virtual bool InfoBox_SetVisibility(GEOMAP xgoMap, uint wType, uint wSubType, int lFieldID, bool bVisible)
		{
			// wType and wSubType are cast to ushort, so only values up to 65535 reach the native
			// call unchanged.
			return (Module1.XgoInfoBox_SetVisibility(xgoMap.val, (ushort)wType, (ushort)wSubType, lFieldID, bVisible?1:0))!= 0;
		}
		//
		// InfoBox_IsFieldVisible
		//
		// Test if a field is shown on the InfoBox window
		// 
		// Parameters:
		//		xgoMapID, The handle of the valtavo map
		//		wType, Object type, one of the following: (GRIDTOPOL, CHAOSTOPOL,
		//							CONTOURSTOPOL, RNETTOPOL, RESEAUTOPOL) 
		//		wSubType, Object sub-type, must be set to 0 at the moment 
		//		lFieldID, Field identifier relative to the type and subtype
		// Returns: true if the field is visible;  false else
		public virtual bool InfoBox_IsFieldVisible(GEOMAP xgoMapID, uint wType, uint wSubType, int lFieldID)
		{
			// Same ushort narrowing as InfoBox_SetVisibility.
			return (Module1.XgoInfoBox_IsFieldVisible(xgoMapID.val, (ushort)wType, (ushort)wSubType, lFieldID))!=0;
		}
		//
		// AddOn_RegisterAdvise
		// 
		// Registers a valtavo continuously repeated message to which addons
		// wish to be informed. These messages will then be called repeatedly like WM_TIMER.
		// 
		// Parameters:
		//		hXgoInst the valtavo Instance given by XgoGetValtaVoInstance
		//		lFlags specifies the message to be subscribed to. (can be a combination)
		// Returns: Returns TRUE if success, else FALSE 
		//
		public virtual bool AddOn_RegisterAdvise(int hXgoInst, int lFlags)
		{
			return (Module1.XgoAddOn_RegisterAdvise(hXgoInst, lFlags))!= 0;
		}
		//
		// AddOn_UnRegisterAdvise
		// 
		// Unregisters a valtavo continuously repeated message so that no more event is
		// generated.
		// 
		// Parameters:
		//		hXgoInst the valtavo Instance given by XgoGetValtaVoInstance
		//		lFlags specifies the message to be unsubscribed from. (can be a combination)
		// Returns: Returns TRUE if success, else FALSE 
		//
		public virtual bool AddOn_UnRegisterAdvise(int hXgoInst, int lFlags)
		{
			return (Module1.XgoAddOn_UnRegisterAdvise(hXgoInst, lFlags))!= 0;
		}
		//
		// LoadVALTAVO
		// 
		// Loads a valtavo dll from the addon clean directory
		// 
		// Parameters:
		//		n/a 
		// Returns: T/F 
		//
		public virtual bool LoadVALTAVO()
		{
			return (Module1.XgoLoadVALTAVO())!= 0;
		}
		//
		// UnloadVALTAVO
		// 
		// unloads a VALTAVO dll as loaded by LoadVALTAVO
		// 
		// Parameters:
		//		 n/a
		// Returns: T/F 
		//
		public virtual bool UnloadVALTAVO()
		{
			return (Module1.XgoUnloadVALTAVO())!= 0;
		}
		//
		// DashDot_GetFirst
		//
		//	 return first GEODASHDOTID
		// 
		// Parameters:
		//		xgoMap map where the resource is situated
		// Returns: GEODASHDOTID, ,GEODASHDOTID.val=0 when none
		//
		public virtual GEODASHDOTID DashDot_GetFirst(GEOMAP xgoMap)
		{
			GEODASHDOTID geo = new GEODASHDOTID();

			// A val of 0 means the map has no dash styles; feed each non-zero result to
			// DashDot_GetNext.
			geo.val = Module1.XgoDashDot_GetFirst(xgoMap.val);
			return geo;
		}
		//
		// DashDot_GetNext
		//
		//	 return next GEODASHDOTID
		// 
		// Parameters:
		//		xgoMap map where the resource is situated
		//		lPreviousDashedLine, previous GEODASHDOTID
		// Returns: GEODASHDOTID, ,GEODASHDOTID.val=0 when none
		//
		public virtual GEODASHDOTID DashDot_GetNext(GEOMAP xgoMap, GEODASHDOTID lPreviousDashedLine)
		{
			GEODASHDOTID geo = new GEODASHDOTID();

			geo.val = Module1.XgoDashDot_GetNext(xgoMap.val, lPreviousDashedLine.val);
			return geo; 
		}
		//
		// XgoDashDot_Remove
		//
		//	 Remove given GEODASHDOTID
		// 
		// Parameters:
		//		xgoMap map where the resource is situated
		//		lDashedLineID, GEODASHDOTID to remove
		// Returns: True if done
		//
		public virtual bool DashDot_Remove(GEOMAP xgoMap, GEODASHDOTID lDashedLineID)
		{
			return (Module1.XgoDashDot_Remove(xgoMap.val, lDashedLineID.val))!=0;
		}
		//
		// XgoDashDot_Empty
		//
		//	 Remove all GEODASHDOTID for the map
		// 
		// Parameters:
		//		xgoMap map where the resource is situated
		// Returns: none
		//
		public virtual void DashDot_Empty(GEOMAP xgoMap)
		{
			Module1.XgoDashDot_Empty(xgoMap.val);
		}
		//
		// XgoDashDot_DlgCreateNew
		//
		//	 Gets the dash dot resource analyser dialog box so that a new dash dot
		//		can be created
		// 
		// Parameters:
		//		xgoMap map where the resource is situated
		//		hWndParent window handle that will own the dialog box
		// Returns: GEODASHDOTID ID of the new dash dot which is zero if none
		//
		public virtual GEODASHDOTID DashDot_DlgCreateNew(GEOMAP xgoMap, int hWndParent)
		{
			GEODASHDOTID geo = new GEODASHDOTID();

			geo.val = Module1.XgoDashDot_DlgCreateNew(xgoMap.val, hWndParent);
			return geo;
		}
		//
		// XgoDashDot_DlgModify
		//
		//	 Gets the dash dot resource analyser dialog box for modifying
		// 
		// Parameters:
		//		xgoMap map where the resource is situated
		//		hWndParent window handle that will own the dialog box
		//		DashID ID of the existing dash dot to modify
		// Returns: TRUE if everything fine 
		//
		public virtual bool DashDot_DlgModify(GEOMAP xgoMap, int hWndParent, GEODASHDOTID DashID)
		{
			return (Module1.XgoDashDot_DlgModify(xgoMap.val, hWndParent, DashID.val))!=0;
		}
		//
		// DashLines_Create
		//
		//	 Retrieves the handle of the resource that stores information about a map 
		//		dashed lines.
		//	 After using the handle, use DashLines_Destroy.
		// 
		// Parameters:
		//		GEOMAP  xgoMap The map handle that we want query dashes informations from
		// Returns: dashes lines stucture handle 
		//
		public virtual GEODASHEDLINES DashLines_Create(GEOMAP xgoMap)
		{
			GEODASHEDLINES geo = new GEODASHEDLINES();

			// The returned handle owns native memory and must be released with DashLines_Destroy.
			geo.val = Module1.XgoDashLines_Create(xgoMap.val);
			return geo;
		}
		//
		// DashLines_NumberOfLines
		//
		//	 the way to query the number of lines stored in the dashes structure
		//	 returns the number of storage in dashes array
		// 
		// Parameters:
		//		GEODASHEDLINES 	hdlData [in] The handle of the map dashes to query.
		// Returns: count of dash lines for the map
		//
		public virtual int DashLines_NumberOfLines(GEODASHEDLINES hdlData)
		{
			return Module1.XgoDashLines_NumberOfLines(hdlData.val);
		}
		//
		// DashLines_Destroy
		//
		//	 releases the handler Object GEODASHEDLINES to destroy the associated memory
		// // Assume GEODASHEDLINES IS INVALID AFTER THIS CALL
		// Parameters:
		//		GEODASHEDLINES 	hdlData stucture of dashed lines
		// Returns: none
		//
		public virtual void DashLines_Destroy(GEODASHEDLINES hdlData)
		{
			// The IsValid test makes a second Destroy on the same handle a no-op; only the native
			// destroy is guarded, so an invalid handle never reaches the native side.
			if (hdlData.IsValid())
			{
				Module1.XgoDashLines_Destroy(hdlData.val);
			    // Zeroing val clears only this copy of the handle; if GEODASHEDLINES is a value
			    // type the caller's variable still holds the released handle, so the caller must
			    // stop using it after this call.
			    hdlData.val=0;
			}
            	
		}
		//
		// Sheet_SetLocalFieldsVisibility
		//
		//	 Show or hide the local table fields in table views of the map
		//	 Local Columns are shown or hidden in: 
		//		  	Query window result
		//		  	Tables in edit mode
		//		  	Reports for result
		//			Reports for sheet administration
		// 
		// Parameters:
		//		xgoMap the map corresponding to the result
		//		bVisible true to show the fields, false otherwise.
		// Returns: void
			public virtual void Sheet_SetLocalFieldsVisibility(GEOMAP xgoMap, bool bVisible)
		{
			Module1.XgoSheet_SetLocalFieldsVisibility(xgoMap.val, bVisible?1:0);
		}
		//
		// Sheet_GetLocalFieldsVisibility
		//
		//	 Returns True if the local table fields are shown in table views of the map
		//	 Local Columns are shown or hidden in: 
		//		  	Query window result
		//		  	Tables in edit mode
		//		  	Reports for result
		//			Reports for sheet administration
		// 
		// Parameters:
		//		xgoMap the map corresponding to the result
		// Returns: yes or no
			public virtual bool Sheet_GetLocalFieldsVisibility(GEOMAP xgoMap)
		{
			return (Module1.XgoSheet_GetLocalFieldsVisibility(xgoMap.val))!=0;
		}
		//
		// FieldDefault_Create
		//
		//	 Retrieves the handle of the resource that manage fields defaults.
		//	 After using the handle, use FieldDefault_Destroy.
		// 
		// Parameters:
		//		xgoMap, ResFldDefault geomap handle 
		// Returns: fields defaults stucture handle 
		//
		public virtual GEOFIELDSDEFAULT FieldDefault_Create(GEOMAP xgoMap)
		{
			GEOFIELDSDEFAULT geo = new GEOFIELDSDEFAULT();

			// The returned handle owns native memory and must be released with
			// FieldDefault_Destroy.
			geo.val = Module1.XgoFieldDefault_Create(xgoMap.val);
			return geo;
		}
		//
		// FieldDefault_Destroy
		//
		//	 releases the handler Object geoFldsDefault to destroy the associated memory
		// // Assume geoFldsDefault IS INVALID AFTER THIS CALL
		// Parameters:
		//		xgoFldsDefault structure of fields defaults
		// Returns: none
		//
		public virtual void FieldDefault_Destroy(GEOFIELDSDEFAULT xgoFldsDefault)
		{
			// Same pattern as DashLines_Destroy: an invalid handle is skipped so the native
			// destroy is called at most once per handle value passed here.
			if (xgoFldsDefault.IsValid())
			{
				Module1.XgoFieldDefault_Destroy(xgoFldsDefault.val);
				// Resetting val affects the parameter only; callers must treat their own copy as
				// released after this call.
				xgoFldsDefault.val = 0;
			}
		}
		//
		// FieldDefault_Save
		//
		//	 Save the field default infos inside the sheet description of the resource.
		// 
		// Parameters:
		//		xgoFldsDefault structure of fields defaults
		// Returns: none
		//
		public virtual void FieldDefault_Save(GEOFIELDSDEFAULT xgoFldsDefault)
		{
			Module1.XgoFieldDefault_Save(xgoFldsDefault.val);
		}
		//
		// FieldDefault_IsUsed
		//
		//	 Test if field has a default value
		// 
		// Parameters:
		//		xgoFldsDefault structure of fields defaults
		//		wType, Object type, one of the following: (GRIDTOPOL, CHAOSTOPOL,
		//							CONTOURSTOPOL, RNETTOPOL, RESEAUTOPOL) 
		//		wSubType, Object sub-type, must be set to 0 at the moment 
		//		xgoFieldID Field identifier
		// Returns: TRUE default value exits
		//
		public virtual bool FieldDefault_IsUsed(GEOFIELDSDEFAULT xgoFldsDefault, uint wType, uint wSubType, int xgoFieldID)
		{
			// Type and subtype are truncated to 16 bits before the native call, as in the other
			// field-level functions.
			return (Module1.XgoFieldDefault_IsUsed(xgoFldsDefault.val, (ushort)wType, (ushort)wSubType, xgoFieldID))!=0;
		}
		//
		// FieldDefault_Remove
		//
		//	 Remove the field defaults
		// 
		// Parameters:
		//		xgoFldsDefault structure of fields defaults
		//		wType, Object type, one of the following: (GRIDTOPOL, CHAOSTOPOL,
		//							CONTOURSTOPOL, RNETTOPOL, RESEAUTOPOL) 
		//		wSubType, Object sub-type, must be set to 0 at the moment 
		//		xgoFieldID Field identifier
		// Returns: True if done 
		//
		public virtual bool FieldDefault_Remove(GEOFIELDSDEFAULT xgoFldsDefault, uint wType, uint wSubType, int xgoFieldID)
		{
			// Same 16-bit truncation of type and subtype as FieldDefault_IsUsed.
			return (Module1.XgoFieldDefault_Remove(xgoFldsDefault.val, (ushort)wType, (ushort)wSubType, xgoFieldID))!=0;
		}
		//
		// MapPreview_Exists
		//
		//	 Question if a map preview draw object (bitmap, jpeg, movie) is associated to the geomap such
		// 		as it can be seen in the geomap backdrop
		// 
		// Parameters:
		//		GEOMAP  xgoMap The map handle
		// Returns: T/F 
		//
		public virtual bool MapPreview_Exists(GEOMAP xgoMap)
		{
			return (Module1.XgoMapPreview_Exists(xgoMap.val))!=0; 
		}
		//
		// MapPreview_Create
		//
		//	 Create a new map preview draw object (bitmap, jpeg, movie) object to the geomap such
		// 		as it can be seen in the geomap backdrop
		// 
		// Parameters:
		//		GEOMAP  xgoMap The map handle
		// Returns: TRUE if opereation executed well 
		//
		public virtual bool MapPreview_Create(GEOMAP xgoMap)
		{
			return Module1.XgoMapPreview_Create(xgoMap.val)!=0;
		}
		//
		// MapPreview_DrawInDC
		//
		//	 Draw your preview in any DC
		// 
		// Parameters:
		//		GEOMAP  xgoMap The map handle
		//		hDC - Handle of the user device context.
		//		lFlags [in] Reserved, should be set to 0.
		// Returns: True if done
		//
		public virtual bool MapPreview_DrawInDC(GEOMAP xgoMap, int hDC, int lFlags)
		{
			return (Module1.XgoMapPreview_DrawInDC(xgoMap.val, hDC, lFlags))!=0;
		}
		// Preferences_Create
		//
		//	 Create and acquire the monitor of VALTAVO preferences
		//		use the function Preferences_Destroy when no longer needed
		// 
		// Parameters:
		//		xgoMap geomap handle  
		// Returns: the resource handle  
		//
		public virtual GEOPREFERENCESINFO Preferences_Create(GEOMAP xgoMap)
		{
			GEOPREFERENCESINFO geo = new GEOPREFERENCESINFO();

			// The returned handle must be released with Preferences_Destroy, which is also where
			// the save decision is made.
			geo.val = Module1.XgoPreferences_Create(xgoMap.val);
			return geo;
		}
		//
		// Preferences_Destroy
		//
		//	 destroy the data created by the function Preferences_Create
		// 
		// Parameters:
		//		lpPrefs resource created using Preferences_Create
		//		bSave: save flag passed to the application
		// Returns: void  
		//
		public virtual void Preferences_Destroy(GEOPREFERENCESINFO lpPrefs, bool bSave)
		{
			// Preferences are released only when the handle is valid, so bSave is never forwarded
			// for an invalid handle and nothing is saved in that case.
			if (lpPrefs.IsValid())
			{
				// bSave is converted to the native 1/0 integer convention used by every boolean
				// passed to Module1.
				Module1.XgoPreferences_Destroy(lpPrefs.val,bSave?1:0);
				lpPrefs.val = 0;
			}
		}
		//
		// FieldKind_GetFirst
		//
		//	 Get the first field kind value of the valtavo
		// 
		// Parameters:
		//	 n/a
		// Returns: kind value  
		//
		public virtual int FieldKind_GetFirst()
		{
			return Module1.XgoFieldKind_GetFirst();
		}
		//
		// FieldKind_GetNext
		//
		//	 Get the next field kind value of the valtavo following
		//		the provided one
		// 
		// Parameters:
		//	 lPrevKind
		// Returns: kind value or 0 when none more available
		//
		public virtual int FieldKind_GetNext(int lPrevKind)
		{
			// Enumeration ends when 0 is returned.
			return Module1.XgoFieldKind_GetNext(lPrevKind);
		}
		//
		// SubTypeKind_GetFirst
		//
		//	 Get the first subtype kind value of the valtavo
		// 
		// Parameters:
		//	 n/a
		// Returns: kind value  
		//
		public virtual int SubTypeKind_GetFirst()
		{
			return Module1.XgoSubTypeKind_GetFirst();
		}
		//
		// SubTypeKind_GetNext
		//
		//	 Get the next subtype kind value of the valtavo following
		//		the provided one
		// 
		// Parameters:
		//	 lPreviousKind
		// Returns: kind value or 0 if none left
		//
		public virtual int SubTypeKind_GetNext(int lPreviousKind)
		{
			// Enumeration ends when 0 is returned.
			return Module1.XgoSubTypeKind_GetNext(lPreviousKind);
		}
		//
		// Toolbar_Delete
		//
		//	 Deletes the toolbar and all decorations associated
		// 
		// Parameters:
		//	 window handle of the toolbar
		// Returns: none
		//
		public virtual void Toolbar_Delete(int hWndBar)
		{
			Module1.XgoToolbar_Delete(hWndBar);
		}
		//
		// Toolbar_Show
		//
		//	 Shows or hides the toolbar
		// 
		// Parameters:
		//		hWndBar window handle of the toolbar
		//		bShow, TRUE = show the toolbar, FALSE = hide the toolbar.
		// Returns: none
		//
		public virtual void Toolbar_Show(int hWndBar, bool bShow)
		{
			Module1.XgoToolbar_Show(hWndBar, bShow?1:0);
		}
		//
		// Toolbar_Dock
		//
		//	 Docks a toolbar. If the toolbar was not docked to begin with, the toolbar will be removed
		// 	from its floating window and docked along the indicated side of the client area.
		//
		// Parameters:
		//		hWndBar  Handle to the toolbar window.
		//		iDockSide  Position of docking area.
		//					TOOLBAR_DOCK_TOP Docks the toolbar against the top of the client area.
		//					TOOLBAR_DOCK_BOTTOM Docks the toolbar against the bottom of the client area.
		//					TOOLBAR_DOCK_LEFT Docks the toolbar against the left edge of the client area.
		//					TOOLBAR_DOCK_RIGHT Docks the toolbar against the right edge of the client area.
		// Returns: none
		//
		public virtual void Toolbar_Dock(int hWndBar, uint iDockSide)
		{
			Module1.XgoToolbar_Dock(hWndBar, iDockSide);
		}
		//
		// Separator_Set
		//
		//	 set Query string separator character
		// 
		// Parameters:
		//		cNewSeparator, new separator
		// Returns: OLD separator value
		//
		public virtual char Separator_Set(char cNewSeparator)
		{
			// The char is narrowed to sbyte, so only characters in the single-byte range survive;
			// e.g. ';' (59) round-trips unchanged, but a char above 127 is truncated to its low
			// byte and comes back as a different value. The returned previous separator is widened
			// back from the native signed byte.
			return (char)Module1.XgoSeparator_Set((sbyte)cNewSeparator);
		}
		//
		// Separator_Get
		//
		//	 return Query string current separator character
		// 
		// Parameters:
		//		none
		// Returns: current value of query separator
		//
		public virtual char Separator_Get()
		{
			// The native value is a single signed byte; casting it to char gives the separator for
			// characters up to 127.
			return (char)Module1.XgoSeparator_Get();
		}
		//
		// Geom_GetFromObject
		//
		//	 Get an instance of GEOGEOMETRY based on a GEOOBJECT (see valtavo manual for
		// specifications) when GEOOBJECT is not a located point object. You only have access
		// to the GEOOBJECT's attached GEOMETRY.
		//
		// This Object must be destroyed using Geom_Destroy
		// 
		// Parameters:
		//		xgoMapID the Geomap ID
		//		xgoObject ,Handle to the object from which the geometry is requested 
		// Returns: GEOGEOMETRY, 0 if failed
		//
		public virtual GEOGEOMETRY Geom_GetFromObject(GEOMAP xgoMapID, GEOOBJECT xgoObject)
		{
			GEOGEOMETRY geo = new GEOGEOMETRY();

			// A val of 0 signals failure; a non-zero geometry must later be released with
			// Geom_Destroy.
			geo.val = Module1.XgoGeom_GetFromObject(xgoMapID.val, xgoObject.val);
			return geo;
		}
		//
		// Geom_SetToObject
		//
		//	 Set the GEOMETRY on the object
		// 
		// Parameters:
		//		xgomap the Geomap ID
		//		xgoGeometry ,Handle to the Geometry in which would be effective after execution
		//		xgoObject , handle to the Object whose we need to set the geometry into
		// Returns: T/F
		//
		public virtual bool Geom_SetToObject(GEOMAP xgomap, GEOGEOMETRY xgoGeometry, GEOOBJECT xgoObject)
		{
			return (Module1.XgoGeom_SetToObject(xgomap.val, xgoGeometry.val, xgoObject.val))!=0;
		}
		//
		// Geom_Create
		//
		//	 Create an empty GEOGEOMETRY Object
		//
		// This Object must be destroyed using Geom_Destroy
		// 
		// Parameters:
		//		kind , Kind of Geometry we wan to create
		// Returns: GEOGEOMETRY, 0 if failed
		//
		public virtual GEOGEOMETRY Geom_Create(GEOMETRY_KIND kind)
		{
			GEOGEOMETRY geo = new GEOGEOMETRY();

			// The kind enum is passed as its int value; a val of 0 signals failure and a non-zero
			// result must be released with Geom_Destroy.
			geo.val = Module1.XgoGeom_Create((int) kind);
			return geo;
		}
		//
		// Geom_Destroy
		//
		//	 Destroy a GEOGEOMETRY DATA Object
		// Assume GEOGEOMETRY should NOT BE USED ANY MORE
		// 
		// Parameters:
		//		xgoGeometry , Geometry we want to detroy
		// Returns: True if destroyed
		//
		public virtual bool Geom_Destroy(GEOGEOMETRY xgoGeometry)
		{
			// Returns false both when the handle was already invalid and when the native destroy
			// reports failure, so false alone does not tell the two cases apart.
			bool bOk = false;
			if(xgoGeometry.IsValid())
			{
				bOk = (Module1.XgoGeom_Destroy(xgoGeometry.val))!=0;
				// val is cleared even when the native destroy returned 0, so this copy of the
				// handle is never passed to the native side again.
				xgoGeometry.val=0;
			}
			return bOk;
		}
		//
		// Geom_GetKind
		//
		//	 Returns the GEOMETRY kind
		//
		// Parameters: 
		//		xgoGeometry , Geometry we want to know
		// Returns: kind of geometry
		//
		public virtual GEOMETRY_KIND Geom_GetKind(GEOGEOMETRY xgoGeometry)
		{
			// The native integer is cast to GEOMETRY_KIND without checking that it is a defined
			// member.
			return (GEOMETRY_KIND) Module1.XgoGeom_GetKind(xgoGeometry.val);
		}
		//
		// Geom_PartsCount
		//
		//	 Return the count of Parts found in geometry
		//
		// Parameters: 
		//		xgoGeometry , Geometry we want to know
		// Returns: count of geometry parts
		//
		public virtual uint Geom_PartsCount(GEOGEOMETRY xgoGeometry)
		{
			return Module1.XgoGeom_PartsCount(xgoGeometry.val);
		}
		//
		// Geom_GetPart
		//
		//	 Get a geometry part
		// 
		// Parameters:
		//		xgoGeometry , Geometry we want to know
		//		ulPartIndex0 part index
		// Returns: GEOGEOMETRY, 0 if failed
		//
		public virtual GEOGEOMETRY Geom_GetPart(GEOGEOMETRY xgoGeometry, uint ulPartIndex0)
		{
			GEOGEOMETRY geo = new GEOGEOMETRY();

			// Part indexes are zero based; a val of 0 means the part could not be obtained.
			geo.val = Module1.XgoGeom_GetPart(xgoGeometry.val, ulPartIndex0);
			return geo;
		}
		//
		// Geom_AddPart
		//
		//	 Adds a 'Virgin' part to the geometry
		// 
		// Parameters:
		//		xgoGeometry , Geometry we want to add something to
		//		xgoPartGeometry , Geometry that will be copied as a new part
		//		lFlags flags describing the decalage
		// Returns: True ok
		//
		public virtual bool Geom_AddPart(GEOGEOMETRY xgoGeometry, GEOGEOMETRY xgoPartGeometry, GEOM_ADD lFlags)
		{
			// The part geometry is copied into the target, so the caller still owns
			// xgoPartGeometry and must destroy it separately.
			return (Module1.XgoGeom_AddPart(xgoGeometry.val, xgoPartGeometry.val, (int) lFlags))!=0;
		}
		//
		// Geom_RemovePart
		//
		//	 Removes a part of a geometry
		// 
		// Parameters:
		//		xgoGeometry , Geometry we want to remove a part from
		//		ulPartIndex0 part to remove
		// Returns: True ok
		//
		public virtual bool Geom_RemovePart(GEOGEOMETRY xgoGeometry, uint ulPartIndex0)
		{
			return (Module1.XgoGeom_RemovePart(xgoGeometry.val, ulPartIndex0))!=0;
		}
		//
		// Geom_PointsCount
		//
		//	 Return the count of Points found in a geometry part if any
		//
		// Parameters: 
		//		xgoGeometry , Geometry we want to know
		//		ulPartIndex0 part index
		// Returns: count of geometry points
		//
		public virtual uint Geom_PointsCount(GEOGEOMETRY xgoGeometry, uint ulPartIndex0)
		{
			return Module1.XgoGeom_PointsCount(xgoGeometry.val, ulPartIndex0);
		}
		//
		// Geom_RemovePoint
		//
		//	 Removes a point of a geometry
		// 
		// Parameters:
		//		xgoGeometry , Geometry we want to remove a point from
		//		ulPartIndex0 , part containing the point
		//		ulPointIndex0 , point to remove
		// Returns: True ok
		//
		public virtual bool Geom_RemovePoint(GEOGEOMETRY xgoGeometry, uint ulPartIndex0, uint ulPointIndex0)
		{
			return (Module1.XgoGeom_RemovePoint(xgoGeometry.val, ulPartIndex0, ulPointIndex0))!=0;
		}
		//
		// Geom_Correct
		//
		//	 Corrects a geometry against double points, invalid polygon and orientation
		// 
		// Parameters:
		//		xgoGeometry , Geometry we want to correct
		//		lFlags , corrections to apply
		// Returns: result code of the correction
		//
		public virtual int Geom_Correct(GEOGEOMETRY xgoGeometry, GEOM_CORRECT lFlags)
		{
			// The correction flags are passed as int and the native result code is returned
			// unchanged for the caller to interpret.
			return Module1.XgoGeom_Correct(xgoGeometry.val, (int) lFlags);
		}

		#region PRINT Management / PRINT Configuration / Enumeration of print configuration(s)
		public virtual GEOPRINTCONFIG Print_GetConfigID(GEOMAP geoMap, string lpszConfig)
		{
			GEOPRINTCONFIG ret;
			ret.val = 0;
			if (geoMap.IsValid())
			{
				ret.val = Module1.XgoPrint_GetConfigID(geoMap.val, lpszConfig);
			}
			return ret;
		}
		#endregion

		#region PRINT Management / PRINT Configuration / Config opening and data retrieval
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Print_OpenConfig(GEOMAP geoMap, int hWndParent, string szConfigName, int lFlags)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoPrint_OpenConfig(geoMap.val, hWndParent, szConfigName, lFlags) != 0);
			}
			return ret;
		}

		public virtual GEOPRINT Print_GetConfigFromName(GEOMAP geoMap, string lpszName)
		{
			GEOPRINT ret;
			ret.val = 0;
			if (geoMap.IsValid())
			{
				ret.val = Module1.XgoPrint_GetConfigFromName(geoMap.val, lpszName);
			}
			return ret;
		}
		#endregion

		#region PRINT Management / PRINT Configuration / Loading / saving methods
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Print_LoadXML(GEOPRINT xgoPrint, string szXMLConfigPath, int lConfigPos0, int lFlags)
		{
			bool ret = false;
			if (xgoPrint.IsValid())
			{
				ret = (Module1.XgoPrint_LoadXML(xgoPrint.val, szXMLConfigPath, lConfigPos0, lFlags) != 0);
			}
			return ret;
		}

		public virtual void Print_SetName(GEOPRINT xgoPrint, string szName)
		{
			if (xgoPrint.IsValid())
			{
				Module1.XgoPrint_SetName(xgoPrint.val, szName);
			}
		}
		#endregion

		#region PRINT Management / Print from GEOPRINT (enumeration, object creation, etc)
		public virtual GEOPRINTCONFIG Print_SaveConfig(GEOPRINT xgoPrint, string strConfigName)
		{
			GEOPRINTCONFIG ret;
			ret.val = 0;
			if (xgoPrint.IsValid())
			{
				ret.val = Module1.XgoPrint_SaveConfig(xgoPrint.val, strConfigName);
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Print_SaveAsImage(GEOPRINT xgoPrint, string strImgFile, uint uiPageNr, double dRatio, uint uiDrawingFlags, uint uiColorDepth)
		{
			bool ret = false;
			if (xgoPrint.IsValid())
			{
				ret = (Module1.XgoPrint_SaveAsImage(xgoPrint.val, strImgFile, uiPageNr, dRatio, uiDrawingFlags, uiColorDepth) != 0);
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Print_GetConfigName(GEOMAP geoMap, GEOPRINTCONFIG xgoConfig, out string lpszName)
		{
			bool ret = false;
			lpszName = "";
			if (geoMap.IsValid())
			{
				Lock();
				try
				{
					m_szBuffer[0] = 0;
					ret = (Module1.XgoPrint_GetConfigName(geoMap.val, xgoConfig.val, m_szBuffer) != 0);
					Module1.DotNet_StringCopy(ref lpszName, m_szBuffer);
				}
				finally
				{
					UnLock();
				}
			}
			return ret;
		}
		#endregion

		#region PRINT Management / Object enumeration, properties, etc.
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Print_DrawInDC(GEOPRINT xgoPrint, int hDC, double fXRatio, double fYRatio, ref Point lpptCenter, ref Rectangle lprcDraw, int lFlags)
		{
			bool ret = false;
			if (xgoPrint.IsValid())
			{
				TalviBex.WINRECT lprcDrawWin = new TalviBex.WINRECT();
				lprcDrawWin.FromRectangle(lprcDraw);
				ret = (Module1.XgoPrint_DrawInDC(xgoPrint.val, hDC, fXRatio, fYRatio, ref lpptCenter, ref lprcDrawWin, lFlags) != 0);
				lprcDraw = lprcDrawWin.ToRectangle();
			}
			return ret;
		}

		/// <summary>
		/// The print is drawn by the host into the HDC of the Graphics, through Print_DrawInDC.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Print_DrawInGraphics(GEOPRINT xgoPrint, ref Graphics graphics, double fXRatio, double fYRatio, Point ptCenter, Rectangle rcDraw, int lFlags)
		{
			bool ret = false;
			if (graphics != null && xgoPrint.IsValid())
			{
				IntPtr dc = graphics.GetHdc();
				try
				{
					ret = Print_DrawInDC(xgoPrint, dc.ToInt32(), fXRatio, fYRatio, ref ptCenter, ref rcDraw, lFlags);
				}
				finally
				{
					graphics.ReleaseHdc(dc);
				}
			}
			return ret;
		}

		/// <summary>
		/// The drawing rectangle is filled with the background colour before the print is drawn.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Print_DrawInGraphics(GEOPRINT xgoPrint, ref Graphics graphics, double fXRatio, double fYRatio, Point ptCenter, Rectangle rcDraw, int lFlags, Color crBckColor)
		{
			if (graphics != null)
			{
				using (SolidBrush brush = new SolidBrush(crBckColor))
				{
					graphics.FillRectangle(brush, rcDraw);
				}
			}
			return Print_DrawInGraphics(xgoPrint, ref graphics, fXRatio, fYRatio, ptCenter, rcDraw, lFlags);
		}

		public virtual GEOPRINTOBJECT Print_ObjectFromName(GEOPRINT xgoPrint, string lpszName)
		{
			GEOPRINTOBJECT ret;
			ret.val = 0;
			if (xgoPrint.IsValid())
			{
				ret.val = Module1.XgoPrint_ObjectFromName(xgoPrint.val, lpszName);
			}
			return ret;
		}

		public virtual GEOPRINTOBJECT Print_CreateObject(GEOPRINT xgoPrint, int lKind, ref Rectangle lprcObject)
		{
			GEOPRINTOBJECT ret;
			ret.val = 0;
			if (xgoPrint.IsValid())
			{
				TalviBex.WINRECT lprcObjectWin = new TalviBex.WINRECT();
				lprcObjectWin.FromRectangle(lprcObject);
				ret.val = Module1.XgoPrint_CreateObject(xgoPrint.val, lKind, ref lprcObjectWin);
				lprcObject = lprcObjectWin.ToRectangle();
			}
			return ret;
		}

		public virtual unsafe int Print_GetObjectName(GEOPRINT xgoPrint, GEOPRINTOBJECT xgoPrintObject, out string lpszName)
		{
			int ret = 0;
			lpszName = "";
			if (xgoPrint.IsValid())
			{
				Lock();
				try
				{
					m_szBuffer[0] = 0;
					ret = Module1.XgoPrint_GetObjectName(xgoPrint.val, xgoPrintObject.val, m_szBuffer);
					Module1.DotNet_StringCopy(ref lpszName, m_szBuffer);
				}
				finally
				{
					UnLock();
				}
			}
			return ret;
		}
		#endregion

		#region PRINT Management / Page & scale management
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Print_SetPageCenter(GEOPRINT xgoPrint, ref Point lpptCenter)
		{
			bool ret = false;
			if (xgoPrint.IsValid())
			{
				ret = (Module1.XgoPrint_SetPageCenter(xgoPrint.val, ref lpptCenter) != 0);
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Print_GetPageSize(GEOPRINT xgoPrint, double fXRatio, double fYRatio, out Size lpScreenSize)
		{
			bool ret = false;
			lpScreenSize = new Size();
			if (xgoPrint.IsValid())
			{
				ret = (Module1.XgoPrint_GetPageSize(xgoPrint.val, fXRatio, fYRatio, out lpScreenSize) != 0);
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Print_GetSubPageCount(GEOPRINT xgoPrint, int lPage, out uint lplXSubPage, out uint lplYSubPage)
		{
			bool ret = false;
			lplXSubPage = 0;
			lplYSubPage = 0;
			if (xgoPrint.IsValid())
			{
				ret = (Module1.XgoPrint_GetSubPageCount(xgoPrint.val, lPage, out lplXSubPage, out lplYSubPage) != 0);
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Print_SetPageName(GEOPRINT xgoPrint, int lPage, string szPageName)
		{
			bool ret = false;
			if (xgoPrint.IsValid())
			{
				ret = (Module1.XgoPrint_SetPageName(xgoPrint.val, lPage, szPageName) != 0);
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Print_GetPageName(GEOPRINT xgoPrint, int lPage, out string szPageName)
		{
			bool ret = false;
			szPageName = "";
			if (xgoPrint.IsValid())
			{
				Lock();
				try
				{
					m_szBuffer[0] = 0;
					ret = (Module1.XgoPrint_GetPageName(xgoPrint.val, lPage, m_szBuffer) != 0);
					Module1.DotNet_StringCopy(ref szPageName, m_szBuffer);
				}
				finally
				{
					UnLock();
				}
			}
			return ret;
		}
		#endregion

		#region WINDOWS/CHARTS/TABS/POSITIONS Management / Charts Management / Charts enumeration and identification
		public virtual GEOCHARTID Chart_GetID(GEOMAP geoMap, string szName)
		{
			GEOCHARTID ret;
			ret.val = 0;
			if (geoMap.IsValid())
			{
				ret.val = Module1.XgoChart_GetID(geoMap.val, szName);
			}
			return ret;
		}

		// Get the name of a chart into the output buffer
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Chart_GetName(GEOMAP xgoMap, GEOCHARTID lChartID, out string szName)
		{
			bool ret = false;
			szName = "";
			if (xgoMap.IsValid())
			{
				Lock();
				try
				{
					m_szBuffer[0] = 0;
					ret = (Module1.XgoChart_GetName(xgoMap.val, lChartID.val, m_szBuffer, (int)GetOutBufferMax()) != 0);
					Module1.DotNet_StringCopy(ref szName, m_szBuffer);
				}
				finally
				{
					UnLock();
				}
			}
			return ret;
		}
		#endregion

		#region WINDOWS/CHARTS/TABS/POSITIONS Management / Charts Management / Chart drawing
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Chart_DrawInDC(GEOMAP geoMap, int lChartID, int hDC, Rectangle lprcDraw, int lFlags)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				TalviBex.WINRECT lprcDrawWin = new TalviBex.WINRECT();
				lprcDrawWin.FromRectangle(lprcDraw);
				ret = (Module1.XgoChart_DrawInDC(geoMap.val, lChartID, hDC, ref lprcDrawWin, lFlags) != 0);
			}
			return ret;
		}
		#endregion

		#region WINDOWS/CHARTS/TABS/POSITIONS Management / Tabs management / TAB/Tab control creation and deletion
		public virtual GEOTABID Tabs_Create(GEOMAP geoMap, string szName, TAB_FLAGS lFlags)
		{
			GEOTABID ret;
			ret.val = 0;
			if (geoMap.IsValid())
			{
				ret.val = Module1.XgoTabs_Create(geoMap.val, szName, (int)lFlags);
			}
			return ret;
		}
		#endregion

		#region WINDOWS/CHARTS/TABS/POSITIONS Management / Tabs management / TAB enumeration and identification
		public virtual GEOTABID Tabs_GetID(GEOMAP geoMap, string szName)
		{
			GEOTABID ret;
			ret.val = 0;
			if (geoMap.IsValid())
			{
				ret.val = Module1.XgoTabs_GetID(geoMap.val, szName);
			}
			return ret;
		}
		#endregion

		#region WINDOWS/CHARTS/TABS/POSITIONS Management / Tabs management / Access and modification of TAB information
		public virtual unsafe int Tabs_GetName(GEOMAP geoMap, GEOTABID xgoTabID, out string szName)
		{
			int ret = 0;
			szName = "";
			if (geoMap.IsValid())
			{
				Lock();
				try
				{
					m_szBuffer[0] = 0;
					ret = Module1.XgoTabs_GetName(geoMap.val, xgoTabID.val, m_szBuffer);
					Module1.DotNet_StringCopy(ref szName, m_szBuffer);
				}
				finally
				{
					UnLock();
				}
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Tabs_SetName(GEOMAP geoMap, GEOTABID xgoTabID, string szName)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoTabs_SetName(geoMap.val, xgoTabID.val, szName) != 0);
			}
			return ret;
		}
		#endregion

		#region WINDOWS/CHARTS/TABS/POSITIONS Management / Positions management
		public virtual GEOPOSID Pos_Create(GEOMAP geoMap, string szName, double dScale, ref GEOPOINT lpOrgPoint, POS_FLAGS lFlags)
		{
			GEOPOSID ret;
			ret.val = 0;
			if (geoMap.IsValid())
			{
				ret.val = Module1.XgoPos_Create(geoMap.val, szName, dScale, ref lpOrgPoint, (int)lFlags);
			}
			return ret;
		}

		public virtual GEOPOSID Pos_GetID(GEOMAP geoMap, string szName)
		{
			GEOPOSID ret;
			ret.val = 0;
			if (geoMap.IsValid())
			{
				ret.val = Module1.XgoPos_GetID(geoMap.val, szName);
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Pos_GetPosition(GEOMAP geoMap, GEOPOSID posID, out GEOPOSITION lpPosition)
		{
			bool ret = false;
			lpPosition = new GEOPOSITION();
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoPos_GetPosition(geoMap.val, posID.val, out lpPosition) != 0);
			}
			return ret;
		}

		public virtual unsafe int Pos_GetName(GEOMAP geoMap, GEOPOSID posID, out string szName)
		{
			int ret = 0;
			szName = "";
			if (geoMap.IsValid())
			{
				Lock();
				try
				{
					m_szBuffer[0] = 0;
					ret = Module1.XgoPos_GetName(geoMap.val, posID.val, m_szBuffer);
					Module1.DotNet_StringCopy(ref szName, m_szBuffer);
				}
				finally
				{
					UnLock();
				}
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Pos_SetName(GEOMAP geoMap, GEOPOSID posID, string szName)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoPos_SetName(geoMap.val, posID.val, szName) != 0);
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Pos_GetCurrent(GEOMAP geoMap, out GEOPOSITION lpPosition)
		{
			bool ret = false;
			lpPosition = new GEOPOSITION();
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoPos_GetCurrent(geoMap.val, out lpPosition) != 0);
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Pos_Change(GEOMAP geoMap, GEOPOSID posID, double dScale, GEOPOINT lpOrgPoint, POS_FLAGS lFlags)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				GEOPOINT lpOrgPointCopy = lpOrgPoint;
				ret = (Module1.XgoPos_Change(geoMap.val, posID.val, dScale, ref lpOrgPointCopy, (int)lFlags) != 0);
			}
			return ret;
		}
		#endregion

		#region Windows and window information / Getting information on ValtaVo windows and layout
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool GetValtaVoClientRect(out Rectangle lpMDIClientRect)
		{
			bool ret = false;
			lpMDIClientRect = Rectangle.Empty;
			TalviBex.WINRECT lpMDIClientRectWin = new TalviBex.WINRECT();
			ret = (Module1.XgoGetValtaVoClientRect(ref lpMDIClientRectWin) != 0);
			lpMDIClientRect = lpMDIClientRectWin.ToRectangle();
			return ret;
		}
		#endregion

		#region Windows and window information / Retrieving / setting various handles in the ValtaVo window hierarchy
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Ctl_Color(int hWndParent, ref Point lpColorsCoords, ref uint lpdwColor, bool bEnableTransparency)
		{
			bool ret = false;
			ret = (Module1.XgoCtl_Color(hWndParent, ref lpColorsCoords, ref lpdwColor, (bEnableTransparency ? 1 : 0)) != 0);
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Ctl_Pattern(int hWndParent, ref Point lpPatternCoords, ref uint lpdwNewPattern)
		{
			bool ret = false;
			ret = (Module1.XgoCtl_Pattern(hWndParent, ref lpPatternCoords, ref lpdwNewPattern) != 0);
			return ret;
		}
		#endregion

		#region UTILITIES / DASHED LINES management
		public virtual unsafe int DashDot_GetDescription(GEOMAP geoMap, GEODASHDOTID lDashedLineID, out string lpDescription, int lSize)
		{
			int ret = 0;
			lpDescription = "";
			if (geoMap.IsValid())
			{
				Lock();
				try
				{
					EnsureBufferSize((uint)lSize);
					m_szBuffer[0] = 0;
					ret = Module1.XgoDashDot_GetDescription(geoMap.val, lDashedLineID.val, m_szBuffer, lSize);
					Module1.DotNet_StringCopy(ref lpDescription, m_szBuffer);
				}
				finally
				{
					UnLock();
				}
			}
			return ret;
		}

		public virtual GEODASHDOTID DashDot_Add(GEOMAP geoMap, GEODASHDOTID lDashedLineID, string lpDescription)
		{
			GEODASHDOTID ret;
			ret.val = 0;
			if (geoMap.IsValid())
			{
				ret.val = Module1.XgoDashDot_Add(geoMap.val, lDashedLineID.val, lpDescription);
			}
			return ret;
		}

		public virtual GEODASHDOTID DashDot_Exists(GEOMAP geoMap, string lpDescription)
		{
			GEODASHDOTID ret;
			ret.val = 0;
			if (geoMap.IsValid())
			{
				ret.val = Module1.XgoDashDot_Exists(geoMap.val, lpDescription);
			}
			return ret;
		}
		#endregion

		#region UTILITIES / DASHED LINES Utilities
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool DashLines_Add(GEODASHEDLINES hdlData, GEODASHEDLINEITEM lpLineItem)
		{
			bool ret = false;
			if (hdlData.IsValid())
			{
				GEODASHEDLINEITEM lpLineItemCopy = lpLineItem;
				ret = (Module1.XgoDashLines_Add(hdlData.val, ref lpLineItemCopy) != 0);
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool DashLines_Get(GEODASHEDLINES hdlData, int lNrLine, out GEODASHEDLINEITEM lpLineItem)
		{
			bool ret = false;
			lpLineItem = new GEODASHEDLINEITEM();
			if (hdlData.IsValid())
			{
				ret = (Module1.XgoDashLines_Get(hdlData.val, lNrLine, out lpLineItem) != 0);
			}
			return ret;
		}
		#endregion

		#region UTILITIES / FIELD BOX
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Sheet_GetInfos(GEOMAP geoMap, uint wType, uint wSubType, int FieldID, out GEOSHEETFIELDINFO lpxgoSheetFieldInfos)
		{
			bool ret = false;
			lpxgoSheetFieldInfos = new GEOSHEETFIELDINFO();
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoSheet_GetInfos(geoMap.val, wType, wSubType, FieldID, out lpxgoSheetFieldInfos) != 0);
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Sheet_SetInfos(GEOMAP geoMap, uint wType, uint wSubType, int FieldID, ref GEOSHEETFIELDINFO lpxgoSheetFieldInfos)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoSheet_SetInfos(geoMap.val, wType, wSubType, FieldID, ref lpxgoSheetFieldInfos) != 0);
			}
			return ret;
		}
		#endregion

		#region UTILITIES / FIELD DEFAULT
		public virtual unsafe int FieldDefault_GetValue(GEOFIELDSDEFAULT xgoFldsDefault, uint wType, uint wSubType, int xgoFieldID, ref GEOVALUE lpData)
		{
			int ret = 0;
			if (xgoFldsDefault.IsValid())
			{
				int lSize = Module1.XgoFieldDefault_GetValue(xgoFldsDefault.val, wType, wSubType, xgoFieldID, null, 0);
				// The array keeps one zero byte past that size.
				byte[] valueData = new byte[Math.Max(lSize, 0) + 1];
				fixed (byte* pData = valueData)
				{
					lSize = Module1.XgoFieldDefault_GetValue(xgoFldsDefault.val, wType, wSubType, xgoFieldID, pData, valueData.Length - 1);
					GeoValueFromNative(ref lpData, pData, lSize);
				}
				ret = lSize;
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool FieldDefault_SetValue(GEOFIELDSDEFAULT xgoFldsDefault, uint wType, uint wSubType, int xgoFieldID, GEOVALUE lpData, bool bUsed)
		{
			bool ret = false;
			if (xgoFldsDefault.IsValid())
			{
				byte[] valueData = GeoValueToNative(lpData);
				fixed (byte* pValue = valueData)
				{
					ret = (Module1.XgoFieldDefault_SetValue(xgoFldsDefault.val, wType, wSubType, xgoFieldID, pValue, valueData.Length, (bUsed ? 1 : 0)) != 0);
				}
			}
			return ret;
		}
		#endregion

		#region UTILITIES / PREFERENCES Management
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Preferences_SetProperty(GEOPREFERENCESINFO lpPrefs, int lPropID, GEOVALUE lpPropValue)
		{
			bool ret = false;
			if (lpPrefs.IsValid())
			{
				byte[] valueData = GeoValueToNative(lpPropValue);
				fixed (byte* pValue = valueData)
				{
					ret = (Module1.XgoPreferences_SetProperty(lpPrefs.val, lPropID, pValue, valueData.Length) != 0);
				}
			}
			return ret;
		}

		public virtual unsafe int Preferences_GetProperty(GEOPREFERENCESINFO lpPrefs, int lPropID, ref GEOVALUE lpPropValue)
		{
			int ret = 0;
			if (lpPrefs.IsValid())
			{
				int lSize = Module1.XgoPreferences_GetProperty(lpPrefs.val, lPropID, null, 0);
				// The array keeps one zero byte past that size.
				byte[] valueData = new byte[Math.Max(lSize, 0) + 1];
				fixed (byte* pData = valueData)
				{
					lSize = Module1.XgoPreferences_GetProperty(lpPrefs.val, lPropID, pData, valueData.Length - 1);
					GeoValueFromNative(ref lpPropValue, pData, lSize);
				}
				ret = lSize;
			}
			return ret;
		}

		public virtual unsafe int Preferences_GetPropertyDirect(GEOMAP geoMap, int lPropID, ref GEOVALUE lpPropValue)
		{
			int ret = 0;
			if (geoMap.IsValid())
			{
				int lSize = Module1.XgoPreferences_GetPropertyDirect(geoMap.val, lPropID, null, 0);
				// The array keeps one zero byte past that size.
				byte[] valueData = new byte[Math.Max(lSize, 0) + 1];
				fixed (byte* pData = valueData)
				{
					lSize = Module1.XgoPreferences_GetPropertyDirect(geoMap.val, lPropID, pData, valueData.Length - 1);
					GeoValueFromNative(ref lpPropValue, pData, lSize);
				}
				ret = lSize;
			}
			return ret;
		}
		#endregion

		#region UTILITIES / FIELDS KIND & SUBTYPE KIND UTILITIES / FieldKind handling procs
		public virtual unsafe int FieldKind_GetName(int lFieldKind, out string szName)
		{
			int ret = 0;
			szName = "";
			Lock();
			try
			{
				m_szBuffer[0] = 0;
				ret = Module1.XgoFieldKind_GetName(lFieldKind, m_szBuffer);
				Module1.DotNet_StringCopy(ref szName, m_szBuffer);
			}
			finally
			{
				UnLock();
			}
			return ret;
		}
		#endregion

		#region UTILITIES / FIELDS KIND & SUBTYPE KIND UTILITIES / SubtypeKind handling procs
		public virtual unsafe int SubTypeKind_GetName(int lSTKind, out string szName)
		{
			int ret = 0;
			szName = "";
			Lock();
			try
			{
				m_szBuffer[0] = 0;
				ret = Module1.XgoSubTypeKind_GetName(lSTKind, m_szBuffer);
				Module1.DotNet_StringCopy(ref szName, m_szBuffer);
			}
			finally
			{
				UnLock();
			}
			return ret;
		}
		#endregion

		#region UTILITIES / TOOLBAR MANAGEMENT
		public virtual int Toolbar_Create(string szTbName, int tbFlags)
		{
			int ret = 0;
			ret = Module1.XgoToolbar_Create(szTbName, tbFlags);
			return ret;
		}

		public virtual void Toolbar_Float(int hWndBar, Point ptFloat)
		{
			Point ptFloatCopy = ptFloat;
			Module1.XgoToolbar_Float(hWndBar, ref ptFloatCopy);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Toolbar_AddCommand(int hWndBar, string szCmdName, int hAddonModule, int lStyle)
		{
			bool ret = false;
			ret = (Module1.XgoToolbar_AddCommand(hWndBar, szCmdName, hAddonModule, lStyle) != 0);
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Toolbar_RemoveCommand(int hWndBar, string szCmdName, int hAddonModule)
		{
			bool ret = false;
			ret = (Module1.XgoToolbar_RemoveCommand(hWndBar, szCmdName, hAddonModule) != 0);
			return ret;
		}

		public virtual int Toolbar_GetCommandCtrl(int hWndBar, string szCmdName, int hAddonModule)
		{
			int ret = 0;
			ret = Module1.XgoToolbar_GetCommandCtrl(hWndBar, szCmdName, hAddonModule);
			return ret;
		}
		#endregion

		#region UTILITIES / COMMAND MANAGEMENT
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Command_Register(ref GEOCMDINFORMATIONS lpCmdInfos)
		{
			bool ret = false;
			ret = (Module1.XgoCommand_Register(ref lpCmdInfos) != 0);
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Command_Unregister(string szCmdName, int hAddonModule)
		{
			bool ret = false;
			ret = (Module1.XgoCommand_Unregister(szCmdName, hAddonModule) != 0);
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Command_Execute(string szCmdName, int hAddonModule)
		{
			bool ret = false;
			ret = (Module1.XgoCommand_Execute(szCmdName, hAddonModule) != 0);
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Command_ExecuteExt(string szCmdName, int hAddonModule, int hWndParent, GEOMAP xgoReferenceMap, int lFlags)
		{
			bool ret = false;
			ret = (Module1.XgoCommand_ExecuteExt(szCmdName, hAddonModule, hWndParent, xgoReferenceMap.val, lFlags) != 0);
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Command_CanExecute(string szCmdName, int hAddonModule, GEOMAP xgoReferenceMap, int lFlags)
		{
			bool ret = false;
			ret = (Module1.XgoCommand_CanExecute(szCmdName, hAddonModule, xgoReferenceMap.val, lFlags) != 0);
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Command_Enable(string szCmdName, int hAddonModule, bool bEnable)
		{
			bool ret = false;
			ret = (Module1.XgoCommand_Enable(szCmdName, hAddonModule, (bEnable ? 1 : 0)) != 0);
			return ret;
		}
		#endregion

	}
}
