/*
 * Exposes a native GIS engine to managed callers through the remotable XgoApi class, whose methods
 * mostly forward to native Xgo functions imported through Module. Handles travel as small wrapper
 * values that carry an integer val. A typical method builds a zeroed result and calls the native
 * function only when the incoming handles pass IsValid. It then turns nonzero C-style results into
 * true, so a zero handle or false is the usual failure result. Enumerations follow a
 * GetFirst/GetNext pattern in which the caller passes each result back in, and the drawing methods
 * bridge System.Drawing to the native layer through a device context or a serialized bitmap.
 */
namespace GCNetSrv
{
using System;
using MiteZo;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using static Module;


/// <summary>
/// Deriving from MarshalByRefObject means a caller in another application domain or remoting
/// channel gets a proxy, so every call runs here, inside the process that hosts the native engine,
/// and no copy of this object travels to the caller.
/// </summary>
public unsafe class XgoApi : MarshalByRefObject, IXgoApi
{
	/// <summary>
	/// Native mutex that Lock wraps in a CSingleLock; it has to point at a constructed CMutex
	/// before Lock is called, because Lock passes it straight to the native constructor.
	/// </summary>
	CMutex*			m_pMutex;
	/// <summary>
	/// Holds the CSingleLock acquired by the last successful Lock until UnLock releases and deletes
	/// it; null means this object holds no lock.
	/// </summary>
	CSingleLock*	m_pLock;
	SByte*			m_pstrOutString;
	SByte*			m_szBuffer;


	// utility functions

	void
	Lock ()
	{
		// Allocates raw native storage for a CSingleLock and constructs the object in that
		// storage; the size argument is what the native allocator is given.
		CSingleLock* pNew = (CSingleLock*) Module.@new (12);
		CSingleLock* p = null;
		// bConstructed becomes true only after the constructor call returns, so an exception
		// thrown inside CSingleLock_Construct leaves it false and the finally block frees the raw
		// block instead of leaking it.
		bool bConstructed = false;
		try {
			if (pNew != null)
				p = Module.CSingleLock_Construct (pNew, (CSyncObject*) m_pMutex, 0);
			bConstructed = true;
		}
		finally {
			// Runs on both paths out of the try; it frees pNew only when construction did not
			// finish, because a finished object is either kept or deleted further down.
			if (!bConstructed)
				Module.delete ((void*) pNew);
		}
		// uint.MaxValue is the Win32 INFINITE timeout, so the call blocks until the mutex is
		// acquired; a nonzero result hands ownership of p to m_pLock.
		if (Module.CSingleLock_Lock (p, uint.MaxValue) != 0)
			m_pLock = p;
		else {	// it failed
			// On failure the lock object is unlocked and deleted here, so nothing stays allocated
			// and m_pLock keeps the value it had before the call.
			if (p != null) {
				Module.CSingleLock_Unlock (p);
				Module.delete ((void*) p);
			}
		}
	}

	void
	UnLock ()
	{
		// With no held lock, UnLock returns without calling the native layer, so calling it after
		// a failed Lock changes nothing.
		if (m_pLock != null) {
		 	Module.CSingleLock_Unlock (m_pLock);
			CSingleLock* p = m_pLock;
			if (p != null) {
				Module.CSingleLock_Unlock (p);
				// The lock object is deleted once released, so the next Lock allocates and
				// constructs a fresh one rather than reusing this one.
				Module.delete ((void*) p);
			}
			// Clearing the field marks that nothing is held, so a second UnLock in a row falls
			// through the null check above.
			m_pLock = null;
		}
	}

	// CONSTRAINTS interface

	public override GEOCONSTRAINTINST
	Constraint_GetFirst (int lFlags)
	{
		// lFlags goes straight to the native call with no handle to validate, so the result is
		// whatever the engine returns, zero included.
		GEOCONSTRAINTINST ConstraintInst = new GEOCONSTRAINTINST ();
		ConstraintInst.val = 0;
	
		ConstraintInst.val = XgoConstraint_GetFirst (lFlags);
		return (ConstraintInst);
	}

	/// <summary>
	/// Continues an enumeration started by Constraint_GetFirst; pass the instance returned by the
	/// previous call. An invalid previous instance yields a zero result without calling the native
	/// layer.
	/// </summary>
	public override GEOCONSTRAINTINST
	Constraint_GetNext (GEOCONSTRAINTINST xgoPrevConstraintInst, int lFlags)
	{
		GEOCONSTRAINTINST ConstraintInst = new GEOCONSTRAINTINST ();
		ConstraintInst.val = 0;

		if (xgoPrevConstraintInst.IsValid())
			ConstraintInst.val = XgoConstraint_GetNext (xgoPrevConstraintInst.val, lFlags);
		return (ConstraintInst);
	}

 	/// <summary>
 	/// An invalid instance reports false without a native call; otherwise any nonzero native result
 	/// becomes true.
 	/// </summary>
 	public override bool
	Constraint_IsActive (
		GEOCONSTRAINTINST		xgoConstraintInst)
	{
	
		bool rc = false;
		if (xgoConstraintInst.IsValid())
			rc = (XgoConstraint_IsActive (xgoConstraintInst.val) != 0) ? true : false;
		return (rc);
	}	
	
 	/// <summary>
 	/// bActivate is turned into 1 or 0 because the native function takes an integer flag; the
 	/// returned bool is the native success code, and an invalid instance gives false.
 	/// </summary>
 	public override bool
	Constraint_Activate (
		GEOCONSTRAINTINST		xgoConstraintInst,
		bool					bActivate)
	{
		bool rc = false;
		if (xgoConstraintInst.IsValid())
			rc = (XgoConstraint_Activate (xgoConstraintInst.val, bActivate ? 1 : 0) != 0) ? true : false;
		return (rc);
	}	
	
	
	// PROJECTION interface

	public override GEOPROJECTIONINFO 
	StartMapProjection (
		GEOMAP				xgoMapID)
	{
		// The info starts at zero and stays zero when the map handle fails IsValid, so a zero
		// handle is the failure result here.
		GEOPROJECTIONINFO ProjectionInfo = new GEOPROJECTIONINFO ();
		ProjectionInfo.val = 0;

		if (xgoMapID.IsValid())
			ProjectionInfo.val = XgoStartMapProjection (xgoMapID.val);
	
		return (ProjectionInfo);
	}
	
	/// <summary>
	/// Calls native destroy only for a valid handle; a zero handle returns false with no native
	/// call.
	/// </summary>
	public override bool
	Projection_Destroy (
		GEOPROJECTIONINFO	xgoProjectionInfo)
	{
		bool rc = false;
		if (xgoProjectionInfo.IsValid())
			rc = (XgoProjection_Destroy (xgoProjectionInfo.val) != 0) ? true : false;
		return (rc);
	}
	
	/// <summary>
	/// Projection_GetFirst and Projection_GetNext take no cursor, so the enumeration position is
	/// kept by the native engine and two enumerations running at once share it.
	/// </summary>
	public override int
	Projection_GetFirst ()
	{
		return (XgoProjection_GetFirst ());
	}
	
	public override int
	Projection_GetNext ()
	{
		return (XgoProjection_GetNext ());
	}

	// GEODETIC

	public override GEOGEODETICINFO
	Geodetic_Create (ushort wGeodeticID)
	{
		// wGeodeticID is a plain number, not a handle, so no IsValid guard applies and the zero
		// written first is overwritten by the native result in every case.
		GEOGEODETICINFO Info = new GEOGEODETICINFO ();
		Info.val = 0;
	
		Info.val = XgoGeodetic_Create (wGeodeticID);
		return (Info);
	}	

	public override bool
	Geodetic_Destroy (
		GEOGEODETICINFO			xgoGeodetic)
	{
		// Only a valid geodetic handle reaches native destroy; a zero handle returns false.
		bool rc = false;
		if (xgoGeodetic.IsValid())
			rc = (XgoGeodetic_Destroy (xgoGeodetic.val) != 0) ? true : false;
		return (rc);
	}

	/// <summary>
	/// Like the projection pair, Geodetic_GetFirst and Geodetic_GetNext keep no managed state, so
	/// the position between calls lives on the native side.
	/// </summary>
	public override int
	Geodetic_GetFirst ()
	{
		return (XgoGeodetic_GetFirst());
	}
	
	public override int
	Geodetic_GetNext ()
	{
		return (XgoGeodetic_GetNext());
	}


	// GLOBAL interface

	public override ushort
	SetMessageBoxBehaviour (
		ushort		wNewBehaviour)
	{
		// Passes the new behaviour code straight through and returns the native result unchanged;
		// no validation is done on the value.
		return (XgoSetMessageBoxBehaviour (wNewBehaviour));
	}
	
	// MAPMANAGER interface
	
	public override GEOMAP
	GetCurrentMapID ()
	{
		// Wraps the native current-map handle without validation; a zero value from the engine
		// comes back as a GEOMAP whose val is zero.
		GEOMAP map = new GEOMAP ();
		map.val = 0;
	
		map.val = XgoGetCurrentMapID ();
		return (map);
	}	

	/// <summary>
	/// Start a map enumeration here, then pass each returned map to GetNextMap; a loop that checks
	/// IsValid on the result stops when a zero map comes back.
	/// </summary>
	public override GEOMAP
	GetFirstMap ()
	{
		GEOMAP map = new GEOMAP ();
		map.val = 0;
	
		map.val = XgoGetFirstMap ();
		return (map);
	}

	public override GEOMAP
	GetNextMap (
		GEOMAP			xgoMap)
	{
		// An invalid map passed in gives a zero map out without calling the native layer.
		GEOMAP map = new GEOMAP ();
		map.val = 0;
			
		if (xgoMap.IsValid())
			map.val = XgoGetNextMap (xgoMap.val);
		return (map);
	}

	public override bool
	CloseMap (
		GEOMAP			xgoMap)
	{
		// Validation comes before the native call, so closing a zero handle returns false and
		// leaves the engine untouched.
		bool rc = false;
		if (xgoMap.IsValid())
			rc = (XgoCloseMap (xgoMap.val) != 0) ? true : false;
		return (rc);
	}

	public override bool
	ReLoadMap (
		GEOMAP			xgoMap)
	{
		// Same guard as CloseMap: an invalid map returns false, otherwise the native success code.
		bool rc = false;
		if (xgoMap.IsValid())
			rc = (XgoReLoadMap (xgoMap.val) != 0) ? true : false;
		return (rc);
	}

	// MAPLOADING interface

	public override bool
	LoadObjectsInMap (
		GEOMAP			xgoMap,
		GEOITERATOR		xgoIterator)
	{
		// Only the map is validated; the iterator value is forwarded even when it is zero, so that
		// case is left to the native function.
		bool rc = false;
		if (xgoMap.IsValid())
			rc = (XgoLoadObjectsInMap (xgoMap.val, xgoIterator.val) != 0) ? true : false;
		return (rc);
	}


	public override bool
	LoadObjectInMap (
		GEOMAP			xgoMap,
		GEOOBJECTID		xgoObjectID)
	{
		// The object ID is forwarded unchecked; only the map handle guards the native call.
		bool rc = false;
		if (xgoMap.IsValid())
			rc = (XgoLoadObjectInMap (xgoMap.val, xgoObjectID.val) != 0) ? true : false;
		return (rc);
	}

	public override bool
	UnloadObjectsFromMap (
		GEOMAP			xgoMap,
		GEOITERATOR		xgoIterator)
	{
		// Mirrors LoadObjectsInMap: the map is checked, the iterator is passed as is.
		bool rc = false;
		if (xgoMap.IsValid())
			rc = (XgoUnloadObjectsFromMap (xgoMap.val, xgoIterator.val) != 0) ? true : false;
		return (rc);
	}
	
	public override bool
	UnloadObjectFromMap (
		GEOMAP			xgoMap,
		GEOOBJECT		xgoObject)
	{
		// Only the map is checked; the object handle reaches the native call even when it is zero.
		bool rc = false;
		if (xgoMap.IsValid())
			rc = (XgoUnloadObjectFromMap (xgoMap.val, xgoObject.val) != 0) ? true : false;
		return (rc);
	}
	
	public override bool
	ActivateMap (
		GEOMAP				xgoMapID)
	{
		// Activating an invalid map returns false without a native call.
		bool rc = false;
		if (xgoMapID.IsValid())
			rc = (XgoActivateMap (xgoMapID.val) != 0) ? true : false;
		return (rc);
	}
	
	public override bool
	CompactMap (
		GEOMAP				xgoMapID)
	{
		// CompactMap, ComputeMapLimits and UpdateGlobalView below share the same shape: guard on
		// the map, then report the native success code.
		bool rc = false;
		if (xgoMapID.IsValid())
			rc = (XgoCompactMap (xgoMapID.val) != 0) ? true : false;
		return (rc);
	}
	
	public override bool
	ComputeMapLimits (
		GEOMAP				xgoMapID)
	{
		bool rc = false;
		if (xgoMapID.IsValid())
			rc = (XgoComputeMapLimits (xgoMapID.val) != 0) ? true : false;
		return (rc);
	}
	
	public override bool
	UpdateGlobalView (
		GEOMAP				xgoMapID)
	{
		bool rc = false;
		if (xgoMapID.IsValid())
			rc = (XgoUpdateGlobalView (xgoMapID.val) != 0) ? true : false;
		return (rc);
	}

	public override GEORASTER
	Raster_CreateFromObject (
		GEOMAP				xgoMapID,
		GEOOBJECT			xgoObject)
	{	
		// Both the map and the object must be valid; if either fails, the raster handle stays
		// zero.
		GEORASTER Raster = new GEORASTER ();
		Raster.val = 0;
			
		if (xgoMapID.IsValid() && xgoObject.IsValid())
			Raster.val = XgoRaster_CreateFromObject (xgoMapID.val, xgoObject.val);
		return (Raster);
	}	

	public override bool
	Raster_Delete (
		GEORASTER				xgoRaster)
	{
		// Deletes only a valid raster; a zero handle gives false.
		bool rc = false;
		if (xgoRaster.IsValid())
			rc = (XgoRaster_Delete (xgoRaster.val) != 0) ? true : false;
		return (rc);
	}	
	
	public override bool
	Raster_ResetTransparency (
		GEORASTER				xgoRaster)
	{
		// Same guard as Raster_Delete, forwarding to the transparency reset.
		bool rc = false;
		if (xgoRaster.IsValid())
			rc = (XgoRaster_ResetTransparency (xgoRaster.val) != 0) ? true : false;
		return (rc);
	}
	
	// DATAEXCHANGE interface
	
	public override uint
	DataExchange_GetLastError ()
	{
		// Takes no handle, so it reports whatever the engine recorded for its last data-exchange
		// call, for any map.
		return (XgoDataExchange_GetLastError());
	}

	public override uint
	DataExchange_GetConfigCount (
		GEOMAP			xgoMapID)
	{
		// The native count is cast to int and back to uint; in the default unchecked context these
		// casts keep the 32-bit pattern, so 4294967295 returns as 4294967295. An invalid map
		// returns 0.
		int dwNrConfigs = 0;
		if (xgoMapID.IsValid())
			dwNrConfigs = (int)XgoDataExchange_GetConfigCount (xgoMapID.val);
		return ((uint)dwNrConfigs);
	}

	public override GEODATAEXCHANGECONFIGID
	DataExchange_GetConfigID (
		GEOMAP			xgoMapID,
		uint			dwIndex0)
	{
		// dwIndex0 is forwarded unchanged, so the range of valid indexes is set by the native
		// function, not here.
		GEODATAEXCHANGECONFIGID xgoConfigID = new GEODATAEXCHANGECONFIGID ();
		xgoConfigID.val = 0;
			
		if (xgoMapID.IsValid())
			xgoConfigID.val = XgoDataExchange_GetConfigID (xgoMapID.val, dwIndex0);
		return (xgoConfigID);
	}	
	
	public override bool
	DataExchange_DeleteConfig (
		GEODATAEXCHANGECONFIGID	xgoConfigID)
	{
		// An invalid configuration ID returns false without a native call.
		bool rc = false;
		if (xgoConfigID.IsValid())
			rc = (XgoDataExchange_DeleteConfig (xgoConfigID.val) != 0) ? true : false;
		return (rc);
	}

	public override bool
	DataExchange_ActivateConfig (
		GEODATAEXCHANGECONFIGID	xgoConfigID,
		bool					bActivate)
	{
		// bActivate becomes 1 or 0 for the native flag; an invalid ID returns false.
		bool rc = false;
		if (xgoConfigID.IsValid())
			rc = (XgoDataExchange_ActivateConfig (xgoConfigID.val, bActivate ? 1 : 0) != 0) ? true : false;
		return (rc);
	}

	public override bool
	DataExchange_IsConfigActive (
		GEODATAEXCHANGECONFIGID	xgoConfigID)
	{
		bool rc = false;
		// An invalid ID reads as inactive, the same false an inactive configuration gives.
		if (xgoConfigID.IsValid())
			rc = (XgoDataExchange_IsConfigActive (xgoConfigID.val) != 0) ? true : false;
		return (rc);
	}
	
	public override bool
	DataExchange_ExecuteConfig (
		GEODATAEXCHANGECONFIGID	xgoConfigID,
		uint					dwFlags)
	{
		// dwFlags pass through unchanged; an invalid ID returns false.
		bool rc = false;
		if (xgoConfigID.IsValid())
			rc = (XgoDataExchange_ExecuteConfig (xgoConfigID.val, dwFlags) != 0) ? true : false;
		return (rc);
	}

	public override uint
	DataExchange_GetConnectCount (
		GEOMAP			xgoMapID)
	{
		// Same int round trip as DataExchange_GetConfigCount, here for connections; an invalid map
		// returns 0.
		int dwNrConfigs = 0;
		if (xgoMapID.IsValid())
			dwNrConfigs = (int) XgoDataExchange_GetConnectCount (xgoMapID.val);
		return ((uint)dwNrConfigs);
	}

	public override GEODATAEXCHANGECONNECTID
	DataExchange_GetConnectID (
		GEOMAP			xgoMapID,
		uint			dwIndex0)
	{
		// The index is forwarded unchanged; an invalid map yields a zero connection ID.
		GEODATAEXCHANGECONNECTID xgoConnectID = new GEODATAEXCHANGECONNECTID ();
		xgoConnectID.val = 0;
			
		if (xgoMapID.IsValid())
			xgoConnectID.val = XgoDataExchange_GetConnectID (xgoMapID.val, dwIndex0);
		return (xgoConnectID);
	}
	
	public override bool
	DataExchange_DeleteConnect (
		GEODATAEXCHANGECONNECTID	xgoConnectID)
	{
		// Only a valid connection ID reaches the native delete.
		bool rc = false;
		if (xgoConnectID.IsValid())
			rc = (XgoDataExchange_DeleteConnect (xgoConnectID.val) != 0) ? true : false;
		return (rc);
	}
	
	public override GEODATAEXCHANGECONFIG
	DataExchangeConfig_Get (
		GEODATAEXCHANGECONFIGID		xgoConfigID)
	{
		// Turns a configuration ID into a configuration object; DataExchangeConfig_Destroy and
		// DataExchangeConfig_Save below take the object this returns.
		GEODATAEXCHANGECONFIG xgoConfig = new GEODATAEXCHANGECONFIG ();
		xgoConfig.val = 0;
			
		if (xgoConfigID.IsValid())
			xgoConfig.val = XgoDataExchangeConfig_Get (xgoConfigID.val);
		return (xgoConfig);
	}	
	
	public override void
	DataExchangeConfig_Destroy (
		GEODATAEXCHANGECONFIG		xgoConfig)
	{
		// A zero configuration is skipped silently; with a void return the caller gets no signal
		// either way.
		if (xgoConfig.IsValid())
			XgoDataExchangeConfig_Destroy (xgoConfig.val);
	}
	
	public override bool
	DataExchangeConfig_Save (
		GEODATAEXCHANGECONFIG		xgoConfig)
	{
		bool rc = false;
		// Saving an invalid configuration returns false.
		if (xgoConfig.IsValid())
			rc = (XgoDataExchangeConfig_Save (xgoConfig.val) != 0) ? true : false;
		return (rc);
	}

	public override GEODATAEXCHANGECONNECT
	DataExchangeConnect_Get (
		GEODATAEXCHANGECONNECTID		xgoConnectID)
	{
		// Connection counterpart of DataExchangeConfig_Get; the returned object goes to
		// DataExchangeConnect_Destroy and DataExchangeConnect_Save.
		GEODATAEXCHANGECONNECT	xgoConnect = new GEODATAEXCHANGECONNECT ();
		xgoConnect.val = 0;
			
		if (xgoConnectID.IsValid())
			xgoConnect.val = XgoDataExchangeConnect_Get (xgoConnectID.val);
		return (xgoConnect);
	}	

	public override void
	DataExchangeConnect_Destroy (
		GEODATAEXCHANGECONNECT		xgoConnect)
	{
		// An invalid connection object is skipped with no result reported.
		if (xgoConnect.IsValid())
			XgoDataExchangeConnect_Destroy (xgoConnect.val);
	}
	
	public override bool
	DataExchangeConnect_Save (
		GEODATAEXCHANGECONNECT		xgoConnect)
	{
		bool rc = false;
		// Saving an invalid connection returns false.
		if (xgoConnect.IsValid())
			rc = (XgoDataExchangeConnect_Save (xgoConnect.val) != 0) ? true : false;
		return (rc);
	}

	public override bool
	DB_BeginUpdate ()
	{
		// DB_BeginUpdate and DB_EndUpdate take no handle and the managed side keeps no state
		// between them, so matching and nesting are left to the engine.
		return ((XgoDB_BeginUpdate () != 0) ? true : false);
	}
	
	public override bool
	DB_EndUpdate ()
	{
		return ((XgoDB_EndUpdate () != 0) ? true : false);
	}
	
	// IMPORTEXPORT interface
	
	public override bool
	ImportFieldSets_GetFirst (GEOMAP xgoMap, ref string szImportSet, int lSize)
	{
		// Forwards to the overload without a size argument, so lSize is not used and szImportSet
		// gets whatever that overload writes.
		GEOMAP ar = xgoMap;
		return (ImportFieldSets_GetFirst (ar, ref szImportSet));
	}
	
	public override bool
	ExportFieldSets_GetFirst (GEOMAP xgoMap, ref string szExportSet, int lSize)
	{
		// Same forwarding as ImportFieldSets_GetFirst; lSize is not passed on.
		GEOMAP ar = xgoMap;
		return (ExportFieldSets_GetFirst (ar, ref szExportSet));
	}
	
	public override int
	ExportFieldSets_GetNext (GEOMAP xgoMap, ref string szExportSet, int lSize)
	{
		GEOMAP ar = xgoMap;
		// The overload returns bool while this signature returns int, so the result is mapped to 1
		// or 0.
		return (ExportFieldSets_GetNext (ar, ref szExportSet) ? 1 : 0);
	}
	
	public override bool
	IsMapMacCompatible (GEOMAP xgoMapID)
	{
		// An invalid map reports false, the same value as an incompatible map.
		bool rc = false;
		if (xgoMapID.IsValid())
			rc = (XgoIsMapMacCompatible (xgoMapID.val) != 0) ? true : false;
		return (rc);
	}
	
	// MESSAGEBOX interface
	
	public override int
	GetMessageDefaultReturn (ushort wMsg)
	{
		// wMsg goes straight to the engine and its default return comes back unchanged.
		return (XgoGetMessageDefaultReturn (wMsg));
	}

	// MISCELLANEOUS interface
	
	public override int
	GetVersion ()
	{
		return (XgoGetVersion());
	}
	
	public unsafe override int
	GetPrinterDC ()
	{
		// Returns the native device-context handle as an int, unchanged.
		return (XgoGetPrinterDC ());
	}

	public unsafe override bool
	IsPrinterDC (int hDC)
	{
		// hDC is passed through as an int; any nonzero native answer becomes true.
		return (((XgoIsPrinterDC (hDC) != 0) ? true : false));
	}
	
	// PALETTE interface
	
	public override uint
	ShowPalette (
		GEOMAP					xgoMapID,
		uint					wPaletteNr)
	{
		// The palette number travels through int and back to uint, which keeps its bits; an
		// invalid map returns 0 without a native call.
		int wNewPaletteNr = 0;
		if (xgoMapID.IsValid())
			wNewPaletteNr = (int) XgoShowPalette (xgoMapID.val, wPaletteNr);
		return ((uint)wNewPaletteNr);
	}

	public override uint
	HidePalette (
		GEOMAP					xgoMapID,
		uint					wPaletteNr)
	{
		// Same shape as ShowPalette; an invalid map returns 0.
		int wNewPaletteNr = 0;
		if (xgoMapID.IsValid())
			wNewPaletteNr = (int) XgoHidePalette (xgoMapID.val, wPaletteNr);
		return ((uint)wNewPaletteNr);
	}

	// PANNING interface

	public override void
	EnableMessage (
		GEOMAP					xgoMapID,
		int						lMessageKind,
		bool					bEnable)
	{
		// Unlike most map methods here there is no IsValid check, so an invalid map handle reaches
		// the native function.
		XgoEnableMessage (xgoMapID.val, lMessageKind, bEnable ? 1 : 0);
	}

	// POLYGONS interface

	public override bool
	IsHoleInObject (
		GEOMAP					xgoMapID,
		GEOOBJECT				xgoObject)
	{
		// Only the map is checked; the object handle goes through unchecked.
		bool rc = false;
		if (xgoMapID.IsValid())
			rc = (XgoIsHoleInObject (xgoMapID.val, xgoObject.val) != 0) ? true : false;
		return (rc);
	}
	
	
	public override ushort
	NumberOfHolesInObject (
		GEOMAP					xgoMapID,
		GEOOBJECT				xgoObject)
	{
		// Returns 0 both for an invalid map and for an object the engine reports with no holes.
		ushort Nbholes = 0;
		if (xgoMapID.IsValid())
			Nbholes = XgoNumberOfHolesInObject (xgoMapID.val, xgoObject.val);
		return (Nbholes);
	}

	// POLYGONS (TOPOLOGY) interface

	public override GEOLIST
	Topo_PolygonUnion (
		GEOMAP			xgoMapID,
		uint			wType,
		uint			wSubType,
		GEOOBJECT		xgoObject1,
		GEOOBJECT		xgoObject2)
	{
		// Returns a list handle from the engine; wType and wSubType stay uint here, while
		// Topo_CutPolygonByLine narrows them to ushort. An invalid map gives a zero list.
		GEOLIST List = new GEOLIST ();
		List.val = 0;
			
		if (xgoMapID.IsValid())
			List.val = XgoPolygonUnion (xgoMapID.val, wType, wSubType, xgoObject1.val, xgoObject2.val);
		return (List);
	}

	public override GEOLIST
	Topo_PolygonIntersection (
		GEOMAP			xgoMapID,
		uint			wType,
		uint			wSubType,
		GEOOBJECT		xgoObject1,
		GEOOBJECT		xgoObject2)
	{
		// Same guard and argument flow as Topo_PolygonUnion, with the intersection call.
		GEOLIST List = new GEOLIST ();
		List.val = 0;
			
		if (xgoMapID.IsValid())
			List.val = XgoPolygonIntersection (xgoMapID.val, wType, wSubType, xgoObject1.val, xgoObject2.val);
		return (List);
	}

	public override GEOLIST
	Topo_PolygonDifference (
		GEOMAP			xgoMapID,
		uint			wType,
		uint			wSubType,
		GEOOBJECT		xgoObject1,
		GEOOBJECT		xgoObject2)
	{
		// Same guard as the union and intersection methods; the order of the two objects is kept
		// as given.
		GEOLIST List = new GEOLIST ();
		List.val = 0;
			
		if (xgoMapID.IsValid())
			List.val = XgoPolygonDifference (xgoMapID.val, wType, wSubType, xgoObject1.val, xgoObject2.val);
		return (List);
	}

	public override GEOLIST
	Topo_PolygonListUnion (
		GEOMAP			xgoMapID,
		uint			wType,
		uint			wSubType,
		GEOLIST			xgoList)
	{
		// Works on a whole list instead of two objects; only the map is validated, the list handle
		// is forwarded as is.
		GEOLIST List = new GEOLIST ();
		List.val = 0;
			
		if (xgoMapID.IsValid())
			List.val = XgoPolygonListUnion (xgoMapID.val, wType, wSubType, xgoList.val);
		return (List);
	}	
	
	public override GEOLIST
	Topo_PolygonListIntersection (
		GEOMAP			xgoMapID,
		uint			wType,
		uint			wSubType,
		GEOLIST			xgoList)
	{	
		// List form of the intersection, with the same map-only guard.
		GEOLIST List = new GEOLIST ();
		List.val = 0;
			
		if (xgoMapID.IsValid())
			List.val = XgoPolygonListIntersection (xgoMapID.val, wType, wSubType, xgoList.val);
		return (List);
	}
	
	public override GEOLIST
	Topo_CutPolygonByLine (
		GEOMAP				xgoMap,
		uint				wType,
		uint				wSubType,
		GEOOBJECT			xgoPolygon,
		GEOOBJECT			xgoLine)
	{
		GEOLIST List = new GEOLIST ();
		List.val = 0;
			
		if (xgoMap.IsValid())
			List.val = XgoCutPolygonByLine (xgoMap.val, (ushort)wType, (ushort)wSubType, xgoPolygon.val, xgoLine.val);
		return (List);
	}

		
	
	public override int
	Topo_GetLastError ()
	{
		// Reports the engine's last topology error; no handle is involved, so it isn't tied to one
		// map.
		return (XgoTopoGetLastError ());
	}

	public override bool
	Topo_ReduceNumberOfPoints (
		GEOMAP			xgoMapID,
		GEOOBJECT		xgoObject,
		ushort			wTolerance)
	{
		// Both the map and the object must be valid before the tolerance reaches the native
		// reduction.
		bool rc = false;
		if (xgoMapID.IsValid() && xgoObject.IsValid())
			rc = (XgoReduceNumberOfPoints (xgoMapID.val, xgoObject.val, wTolerance) != 0) ? true : false;
		return (rc);
	}

	public override GEOLIST
	Topo_CreateBuffers (
		GEOMAP							xgoMapID,
		uint							wType,
		uint							wSubType,
		GEOLIST							xgoInList,
		double							fSize)
	{	
		GEOLIST List = new GEOLIST ();
		List.val = 0;
			
		// Both the map and the input list are checked; the types are narrowed to ushort and fSize
		// is passed as a double.
		if (xgoMapID.IsValid() && xgoInList.IsValid())
			List.val = XgoCreateBuffers (xgoMapID.val, (ushort)wType, (ushort)wSubType, xgoInList.val, fSize);
		return (List);
	}	

	public override bool
	Topo_SimplifyGeometries (
		GEOMAP						xgoMapID,
		GEOITERATOR					xgoIterator,
		GEOFILTER					xgoFilter,
		int							lDist,
		ushort						wReduceMode)
	{
		// Only the map is validated; the iterator and the filter values are forwarded even when
		// zero.
		bool rc = false;
		if (xgoMapID.IsValid())
			rc = (XgoSimplifyGeometries (xgoMapID.val, xgoIterator.val, xgoFilter.val, lDist, wReduceMode) != 0) ? true : false;
		return (rc);
	}	
	
	public override GEOLINTINFOID
	GetFirstLIntInfo (
		GEOMAP							xgoMapID)
	{
		// Starts the enumeration that GetNextLIntInfo continues; an invalid map gives a zero ID.
		GEOLINTINFOID ID = new GEOLINTINFOID ();
		ID.val = 0;
			
		if (xgoMapID.IsValid())
			ID.val = XgoGetFirstLIntInfo (xgoMapID.val);
		return (ID);
	}

	public override GEOLINTINFOID
	GetNextLIntInfo (
		GEOMAP							xgoMapID,
		GEOLINTINFOID					liiID)
	{
		GEOLINTINFOID ID = new GEOLINTINFOID ();
		ID.val = 0;
			
		// The previous ID is forwarded without an IsValid check; only the map is guarded.
		if (xgoMapID.IsValid())
			ID.val = XgoGetNextLIntInfo (xgoMapID.val, liiID.val);
		return (ID);
	}

	public override GEOLIST
	Topo_ObjectListUnion (
		GEOMAP							xgoMapID,
		GEOLUNIINFOID					lid)
	{
		GEOLIST List = new GEOLIST ();
		List.val = 0;
			
		// lid is forwarded unchecked; an invalid map gives a zero list.
		if (xgoMapID.IsValid())
			List.val = XgoTopo_ObjectListUnion (xgoMapID.val, lid.val);
		return (List);
	}	
	
	public override GEOLUNIINFOID
	Topo_GetFirstUnionInfo (
		GEOMAP							xgoMapID)
	{
		// Starts the union-info enumeration that Topo_GetNextUnionInfo continues with the previous
		// ID.
		GEOLUNIINFOID ID = new GEOLUNIINFOID ();
		ID.val = 0;
			
		if (xgoMapID.IsValid())
			ID.val = XgoTopo_GetFirstUnionInfo (xgoMapID.val);
		return (ID);
	}
	
	public override GEOLUNIINFOID
	Topo_GetNextUnionInfo (
		GEOMAP							xgoMapID,
		GEOLUNIINFOID					lPrevUnionID)
	{
		GEOLUNIINFOID ID = new GEOLUNIINFOID ();
		ID.val = 0;
			
		if (xgoMapID.IsValid())
			ID.val = XgoTopo_GetNextUnionInfo (xgoMapID.val, lPrevUnionID.val);
		return (ID);
	}

	public override int
	Topo_UIGetList (
		GEOMAP							xgoMapID,
		GEOLUNIINFOID					lUnionID)
	{
		// Returns the native int unchanged, or 0 for an invalid map, so 0 doesn't by itself tell
		// the two cases apart.
		int rc = 0;
		if (xgoMapID.IsValid())
			rc = XgoTopo_UIGetList (xgoMapID.val, lUnionID.val);
		return (rc);
	}
	
	public override int
	Topo_UIGetFieldID (
		GEOMAP							xgoMapID,
		GEOLUNIINFOID					lUnionID)
	{
		// Same map-only guard as Topo_UIGetList.
		int rc = 0;
		if (xgoMapID.IsValid())
			rc = XgoTopo_UIGetFieldID (xgoMapID.val, lUnionID.val);
		return (rc);
	}
	
	// POLYGONS (FLOODFILL) interface

	public override void
	FloodFill_End (
		GEOFLOODFILL			xgoFloodFill)
	{
		// Ending a zero flood-fill handle is skipped silently.
		if (xgoFloodFill.IsValid())
			XgoFloodFill_End (xgoFloodFill.val);
	}
	
	// MOUSE MODE

	public override bool
	SetMouseMode (
		int	lModeID,
		int	lFlags)
	{
		// Mode ID and flags pass straight to the engine; nonzero means success.
		return ((XgoSetMouseMode (lModeID, lFlags) != 0) ? true : false);
	}

	public override int
	GetMouseMode ()
	{
		return (XgoGetMouseMode ());
	}

	// MENU interface

	public override bool
	Menu_DeleteItem (
		uint		wMenuItem)
	{
		// The menu item number goes straight through; the native success code becomes the bool
		// result.
		return ((XgoDeleteMenu (wMenuItem) != 0) ? true : false);
	}

	public override bool
	Menu_Call (
		uint		wMenuItem,
		IntPtr		hWndParent)
	{
		bool rc = false;
		// The call goes ahead when no parent is given or when the parent is a live window; a
		// nonzero handle that fails IsWindow returns false without calling the menu.
		// IntPtr.ToInt32 throws OverflowException for a value that doesn't fit in 32 bits.
		if (hWndParent.ToInt32 () == 0 || IsWindow (hWndParent.ToInt32 ()) != 0) {
			// A nonzero parent is installed as the engine's temporary window for the length of the
			// menu call.
			if (hWndParent.ToInt32 () != 0)
				XgoSetTempValtaVoWindow (hWndParent.ToInt32 ());
			rc = (XgoCallMenu (wMenuItem) != 0) ? true : false;
			// Resets the temporary window to 0 after the call, so later menu calls do not keep
			// using the caller's window.
			if (hWndParent.ToInt32 () != 0)
				XgoSetTempValtaVoWindow(0);
		}
		return (rc);
	}

	public override bool
	Menu_Call (
		uint		wMenuItem)
	{
		// Calls the menu without any window check or temporary window.
		return ((XgoCallMenu (wMenuItem) != 0) ? true : false);
	}

	public override bool
	Menu_ShowItem (
		uint	dwReserved,
		uint		wMenuItem,
		bool		bShow)
	{
		// dwReserved is forwarded unchanged and bShow becomes 1 or 0.
		return ((XgoMenu_ShowItem (dwReserved, wMenuItem, bShow ? 1 : 0) != 0) ? true : false);
	}

	public override void
	Menu_Refresh ()
	{
		XgoMenu_Refresh ();		
	}

	public override void
	Menu_SetCurrent (int lMenu)
	{
		// lMenu is forwarded unchanged; Menu_GetCurrent reads the value back from the engine.
		XgoMenu_SetCurrent (lMenu);
	}

	public override int
	Menu_GetCurrent ()
	{
		return (XgoMenu_GetCurrent ());
	}	
	
	public override GEOMENUITEM
	MenuItem_GetFirst (
		uint		dwFlags)
	{
		GEOMENUITEM	ItemId = new GEOMENUITEM ();
		ItemId.val = 0;
			
		// The native result is cast to int to fit GEOMENUITEM.val; no validation applies because
		// no handle is passed in.
		ItemId.val = (int)XgoMenuItem_GetFirst (dwFlags);
		return (ItemId);
	}		

	public override GEOMENUITEM
	MenuItem_GetNextSibling (
		GEOMENUITEM	xgoPrevMenuItem,
		uint		dwFlags)
	{
		GEOMENUITEM	ItemId = new GEOMENUITEM ();
		ItemId.val = 0;
			
		// val is cast to uint for the native call, which keeps the bits: -1 reaches the engine as
		// 4294967295.
		ItemId.val = (int)XgoMenuItem_GetNextSibling((uint)xgoPrevMenuItem.val, dwFlags);
		return (ItemId);
	}	
	
	public override GEOMENUITEM
	MenuItem_GetFirstChild (
		GEOMENUITEM	xgoParentMenuItem,
		uint		dwFlags)
	{
		GEOMENUITEM	ItemId = new GEOMENUITEM ();
		ItemId.val = 0;
			
		// Same casts as MenuItem_GetNextSibling, starting from a parent item instead of a sibling.
		ItemId.val = (int)XgoMenuItem_GetFirstChild((uint)xgoParentMenuItem.val, dwFlags);
		return (ItemId);
	}	

	// ONLINE interface
	
	public override int
	GetPrecision (
		GEOMAP		xgoMapID)
	{
		int rc = 0;
		// An invalid map returns 0; otherwise the native precision value.
		if (xgoMapID.IsValid())
			rc = XgoGetPrecision (xgoMapID.val);
		return  (rc);
	}
	
	public override int
	GetUnit (
		GEOMAP		xgoMapID)
	{
		int rc = 0;
		// Same guard as GetPrecision.
		if (xgoMapID.IsValid())
			rc = XgoGetUnit (xgoMapID.val);
		return  (rc);
	}

	public override uint
	SetScale (
		GEOMAP		xgoMapID,
		double		fScaleValue)
	{
		// fScaleValue is forwarded as a double; the result goes through int to uint, and an
		// invalid map gives 0.
		int rc = 0;
		if (xgoMapID.IsValid())
			rc = (int)XgoSetScale (xgoMapID.val, fScaleValue);
		return  ((uint)rc);
	}

	public override int
	SetScaleExt (
		GEOMAP		xgoMapID,
		uint		wLogScale,
		int			lNewValue,
		bool		bRefresh)
	{
		int rc = 0;
		// bRefresh becomes 1 or 0; an invalid map returns 0 with no native call.
		if (xgoMapID.IsValid())
			rc = XgoSetScaleExt (xgoMapID.val, wLogScale, lNewValue, bRefresh ? 1 : 0);
		return  (rc);
	}

	public override uint
	GetLogicalScale (
		GEOMAP		xgoMapID)
	{
		int rc = 0;
		// Same int round trip as the other uint getters; an invalid map gives 0.
		if (xgoMapID.IsValid())
			rc = (int)XgoGetLogicalScale (xgoMapID.val);
		return  ((uint)rc);
	}

	public override uint
	ChangeLogicalScale (
		GEOMAP		xgoMapID,
		uint		wLogScale,
		uint		bRedraw)
	{
		int rc = 0;
		// bRedraw is already a uint here and is forwarded as is, with no bool-to-int conversion.
		if (xgoMapID.IsValid())
			rc = (int)XgoChangeLogicalScale (xgoMapID.val, wLogScale, bRedraw);
		return  ((uint)rc);
	}

	public override int
	SetCurrentLogicalScaleValue (
		GEOMAP		xgoMapID,
		int			lNewValue)
	{
		int rc = 0;
		// lNewValue is forwarded unchanged; 0 is returned for an invalid map.
		if (xgoMapID.IsValid())
			rc = XgoSetCurrentLogicalScaleValue (xgoMapID.val, lNewValue);
		return  (rc);
	}

	public override double
	GetLogicalScaleValue (
		GEOMAP		xgoMapID,
		uint		wLogScale)
	{
		// The default is 1, so an invalid map returns 1.0 here rather than the 0 most getters in
		// this class return.
		double rc = 1;
		if (xgoMapID.IsValid())
			rc = XgoGetLogicalScaleValue (xgoMapID.val, wLogScale);
		return  (rc);
	}

	public override void
	SetMapCenterPoint (
		GEOMAP		xgoMapID,
		int			lX,
		int			lY)
	{
		// The coordinates are forwarded unchecked; an invalid map skips the call.
		if (xgoMapID.IsValid())
			XgoSetMapCenterPoint (xgoMapID.val, lX, lY);
	}
	
	public override void
	RedrawMap (
		GEOMAP		xgoMapID)
	{
		// RedrawMap and UpdateMap below both skip the native call for an invalid map and report
		// nothing.
		if (xgoMapID.IsValid())
			XgoRedrawMap (xgoMapID.val);
	}

	public override void
	UpdateMap (
		GEOMAP		xgoMapID)
	{
		if (xgoMapID.IsValid())
			XgoUpdateMap (xgoMapID.val);
	}

	public override uint
	GetMapBackGroundColor (
		GEOMAP		xgoMapID)
	{
		int rc = 0;
		// The colour value passes through int to uint unchanged; an invalid map gives 0.
		if (xgoMapID.IsValid())
			rc = (int) XgoGetMapBackGroundColor (xgoMapID.val);
		return  ((uint)rc);
	}
	
	public override void
	LockScreen (
		GEOMAP		xgoMapID)
	{
		// LockScreen and UnlockScreen keep no managed count, so pairing them is left to the caller
		// and the engine.
		if (xgoMapID.IsValid())
			XgoLockScreen (xgoMapID.val);
	}

	public override void
	UnlockScreen (
		GEOMAP		xgoMapID)
	{
		if (xgoMapID.IsValid())
			XgoUnlockScreen (xgoMapID.val);
	}

	public override void
	FlushMap (
		GEOMAP		xgoMapID)
	{
		// Flushing an invalid map is skipped silently.
		if (xgoMapID.IsValid())
			XgoFlushMap (xgoMapID.val);
	}
	
	public override void
	SetFlushMode (
		GEOMAP		xgoMapID,
		bool		bEnable)
	{
		// bEnable becomes 1 or 0; GetFlushMode below reads the setting back.
		if (xgoMapID.IsValid())
			XgoSetFlushMode (xgoMapID.val, bEnable ? 1 : 0);
	}

	public override bool
	GetFlushMode (
		GEOMAP		xgoMap)
	{
		bool rc = false;
		// An invalid map reads as false.
		if (xgoMap.IsValid())
			rc = (XgoGetFlushMode (xgoMap.val) != 0) ? true : false;
		return (rc);
	}

	// ONLINE : TYPE

	public override bool
	MoveType (
		GEOMAP		xgoMapID,
		uint		wType,
		ushort		wInsertType,
		bool		bInsertAfter)
	{
		bool rc = false;
		// wType is narrowed to ushort while wInsertType already is one; bInsertAfter becomes 1 or
		// 0.
		if (xgoMapID.IsValid())
			rc = (XgoMoveType (xgoMapID.val, (ushort)wType, wInsertType, bInsertAfter ? 1 : 0) != 0) ? true : false;
		return (rc);
	}

	public override bool
	MoveSubType (
		GEOMAP		xgoMapID,
		uint		wType,
		uint		wSubType,
		ushort		wInsertSubType,
		bool		bInsertAfter)
	{
		bool rc = false;
		// Both type and subtype are narrowed to ushort, so values above 65535 lose their high
		// bits.
		if (xgoMapID.IsValid())
			rc = (XgoMoveSubType (xgoMapID.val, (ushort)wType, (ushort)wSubType, wInsertSubType, bInsertAfter ? 1 : 0) != 0) ? true : false;
		return (rc);
	}

	public override uint
	GetFirstType (
		GEOMAP		xgoMapID)
	{
		int rc = 0;
		// Begins type enumeration; pass each returned type to GetNextType as wPreviousType. An
		// invalid map gives 0.
		if (xgoMapID.IsValid())
			rc = (int)XgoGetFirstType (xgoMapID.val);
		return ((uint)rc);
	}
	
	public override uint
	GetNextType (
		GEOMAP		xgoMapID,
		uint		wPreviousType)
	{
		int rc = 0;
		// wPreviousType is forwarded unchanged; only the map is validated.
		if (xgoMapID.IsValid())
			rc = (int)XgoGetNextType (xgoMapID.val, wPreviousType);
		return ((uint)rc);
	}
	
	public override uint
	GetFirstSubType (
		GEOMAP		xgoMapID,
		uint		wType)
	{
		int rc = 0;
		// Starts subtype enumeration within one type; GetNextSubType continues it.
		if (xgoMapID.IsValid())
			rc = (int)XgoGetFirstSubType (xgoMapID.val, wType);
		return ((uint)rc);
	}

	public override uint
	GetFirstSubTypeExt (
		GEOMAP		xgoMapID,
		uint		wType,
		bool		bEnumVirtualAlso)
	{
		int rc = 0;
		// bEnumVirtualAlso becomes 1 or 0; this is the only difference from GetFirstSubType.
		if (xgoMapID.IsValid())
			rc = (int)XgoGetFirstSubTypeExt (xgoMapID.val, wType, bEnumVirtualAlso ? 1 : 0);
		return ((uint)rc);
	}

	public override uint
	GetNextSubType (
		GEOMAP		xgoMapID,
		uint		wType,
		uint		wPreviousSubType)
	{
		int rc = 0;
		// Continues a subtype enumeration from wPreviousSubType within wType.
		if (xgoMapID.IsValid())
			rc = (int)XgoGetNextSubType (xgoMapID.val, wType, wPreviousSubType);
		return ((uint)rc);
	}

	public override uint
	GetNextSubTypeExt (
		GEOMAP		xgoMapID,
		uint		wType,
		uint		wPreviousSubType,
		bool		bEnumVirtualAlso)
	{
		int rc = 0;
		// Continues an Ext enumeration; the same virtual flag should be passed as in
		// GetFirstSubTypeExt for a consistent walk.
		if (xgoMapID.IsValid())
			rc = (int)XgoGetNextSubTypeExt (xgoMapID.val, wType, wPreviousSubType, bEnumVirtualAlso ? 1 : 0);
		return ((uint)rc);
	}
	
	public override uint
	GetSubTypeKind (
		GEOMAP		xgoMapID,
		uint		wType,
		uint		wSubType)
	{
		int rc = 0;
		// The kind is returned as a uint, or 0 for an invalid map.
		if (xgoMapID.IsValid())
			rc = (int)XgoGetSubTypeKind (xgoMapID.val, wType, wSubType);
		return ((uint)rc);
	}
	
	public override uint
	NumberOfFields (
		GEOMAP		xgoMapID,
		uint		wType,
		uint		wSubType)
	{
		int rc = 0;
		// The field count travels through int to uint; an invalid map gives 0.
		if (xgoMapID.IsValid())
			rc = (int)XgoNumberOfFields (xgoMapID.val, wType, wSubType);
		return ((uint)rc);
	}
	

	public override uint
	IsKindCommon (
		GEOMAP		xgoMapID,
		uint		wType)
	{
		int rc = 0;
		// The native value is returned as a uint rather than a bool, so callers get the raw
		// number.
		if (xgoMapID.IsValid())
			rc = (int)XgoIsKindCommon (xgoMapID.val, wType);
		return ((uint)rc);
	}

	public override int
	NumberOfObjectsForType (
		GEOMAP		xgoMapID,
		uint		wType)
	{
		int rc = 0;
		// Returns the native count as is, or 0 for an invalid map.
		if (xgoMapID.IsValid())
			rc = XgoNumberOfObjectsForType (xgoMapID.val, wType);
		return (rc);
	}		

	public override bool
	GetTypeSubTypeVisibility (
		GEOMAP		xgoMapID,
		uint		wType,
		uint		wSubType)
	{
		bool rc = false;
		// The visibility, selectability and protection getters below return false for an invalid
		// map, so false can mean the flag is off or the map failed IsValid.
		if (xgoMapID.IsValid())
			rc = (XgoGetTypeSubTypeVisibility (xgoMapID.val, wType, wSubType) != 0) ? true : false;
		return (rc);
	}

	public override bool
	SetTypeSubTypeVisibility (
		GEOMAP		xgoMapID,
		uint		wType,
		uint		wSubType,
		bool		bVisible)
	{
		bool rc = false;
		// bVisible becomes 1 or 0; the setters in this group return false for an invalid map
		// without a native call.
		if (xgoMapID.IsValid())
			rc = (XgoSetTypeSubTypeVisibility (xgoMapID.val, wType, wSubType, bVisible ? 1 : 0) != 0) ? true : false;
		return (rc);
	}

	public override bool
	GetTypeSubTypeSelectability (
		GEOMAP		xgoMapID,
		uint		wType,
		uint		wSubType)
	{
		bool rc = false;
		// Same guard and mapping as GetTypeSubTypeVisibility.
		if (xgoMapID.IsValid())
			rc = (XgoGetTypeSubTypeSelectability (xgoMapID.val, wType, wSubType) != 0) ? true : false;
		return (rc);
	}

	public override bool
	SetTypeSubTypeSelectability (
		GEOMAP		xgoMapID,
		uint		wType,
		uint		wSubType,
		bool		bSelectable)
	{
		bool rc = false;
		// bSelectable becomes 1 or 0; an invalid map returns false.
		if (xgoMapID.IsValid())
			rc = (XgoSetTypeSubTypeSelectability (xgoMapID.val, wType, wSubType, bSelectable ? 1 : 0) != 0) ? true : false;
		return (rc);
	}

	public override bool
	GetTypeSubTypeProtection (
		GEOMAP		xgoMapID,
		uint		wType,
		uint		wSubType)
	{
		bool rc = false;
		// Same guard as the other type and subtype getters.
		if (xgoMapID.IsValid())
			rc = (XgoGetTypeSubTypeProtection (xgoMapID.val, wType, wSubType) != 0) ? true : false;
		return (rc);
	}

	public override bool
	SetTypeSubTypeProtection (
		GEOMAP		xgoMapID,
		uint		wType,
		uint		wSubType,
		bool		bVisible)
	{
		bool rc = false;
		// The bool argument becomes 1 or 0 and is forwarded as the protection flag.
		if (xgoMapID.IsValid())
			rc = (XgoSetTypeSubTypeProtection (xgoMapID.val, wType, wSubType, bVisible ? 1 : 0) != 0) ? true : false;
		return (rc);
	}

	public override ushort
	Is3DSubType (
		GEOMAP		xgoMapID,
		uint		wType,
		uint		wSubType)
	{
		// Returns the native ushort unchanged, or 0 for an invalid map.
		ushort rc = 0;
		if (xgoMapID.IsValid())
			rc = (XgoIs3DSubType (xgoMapID.val, wType, wSubType));
		return (rc);
	}
	
	public override GEOITERATOR
	Iterator_Create (
		GEOMAP			xgoMapID,
		ushort			wKind,
		int				lID)
	{
		// wKind and lID pass unchanged to the native iterator; an invalid map gives a zero
		// iterator.
		GEOITERATOR xgoIterator = new GEOITERATOR ();
		xgoIterator.val = 0;
			
		if (xgoMapID.IsValid())
			xgoIterator.val = XgoIterator_Create (xgoMapID.val, wKind, lID);
		return (xgoIterator);
	}	
	
	public override bool
	Iterator_Destroy (
		GEOITERATOR		xgoIterator)
	{
		bool rc = false;
		// Only a valid iterator reaches native destroy; a zero handle returns false.
		if (xgoIterator.IsValid())
			rc = (XgoIterator_Destroy (xgoIterator.val) != 0) ? true : false;
		return (rc);
	}
	
	public override int
	Iterator_GetCount (
		GEOITERATOR		xgoIterator)
	{
		int rc = 0;
		// The native count is cast to int; an invalid iterator gives 0.
		if (xgoIterator.IsValid())
			rc = (int)XgoIterator_GetCount (xgoIterator.val);
		return (rc);
	}
	
	public override int
	Iterator_GetSkipped (
		GEOITERATOR		xgoIterator)
	{
		int rc = 0;
		// Same guard and cast as Iterator_GetCount.
		if (xgoIterator.IsValid())
			rc = (int)XgoIterator_GetSkipped (xgoIterator.val);
		return (rc);
	}

	public override GEOOBJECT
	Iterator_GetFirst (
		GEOITERATOR		xgoIterator)
	{
		GEOOBJECT xgoObject = new GEOOBJECT ();
		xgoObject.val = 0;
			
		// The iterator's position is kept natively; GetFirst starts it and Iterator_GetNext
		// advances it, and an invalid iterator gives a zero object.
		if (xgoIterator.IsValid())
			xgoObject.val = XgoIterator_GetFirst (xgoIterator.val);
		return (xgoObject);
	}	

	public override GEOOBJECT
	Iterator_GetNext (
		GEOITERATOR		xgoIterator)
	{
		GEOOBJECT xgoObject = new GEOOBJECT ();
		xgoObject.val = 0;
			
		// Each call advances the native position; an invalid iterator yields a zero object without
		// a call.
		if (xgoIterator.IsValid())
			xgoObject.val = XgoIterator_GetNext (xgoIterator.val);
		return (xgoObject);
	}	

	public override GEOFILTER
	Filter_Create (
		GEOMAP			xgoMapID,
		ushort			wKind,
		int				lID)
	{
		GEOFILTER xgoFilter = new GEOFILTER ();
		xgoFilter.val = 0;
			
		// Same argument flow as Iterator_Create; an invalid map gives a zero filter.
		if (xgoMapID.IsValid())
			xgoFilter.val = XgoFilter_Create (xgoMapID.val, wKind, lID);
		return (xgoFilter);
	}	
			
	public override bool
	Filter_Destroy (
		GEOFILTER		xgoFilter)
	{
		bool rc = false;
		// Only a valid filter reaches native destroy.
		if (xgoFilter.IsValid())
			rc = (XgoFilter_Destroy (xgoFilter.val) != 0) ? true : false;
		return (rc);
	}
	
	public override ushort
	GetObjectKind (
		GEOMAP			xgoMapID,
		GEOOBJECT		xgoObject)
	{
		ushort wObjectKind = 0;
		// Both handles must be valid; otherwise kind 0 is returned.
		if (xgoMapID.IsValid() && xgoObject.IsValid())
			wObjectKind = XgoGetObjectKind (xgoMapID.val, xgoObject.val);
		return (wObjectKind);
	}
	
	// ONLINE : OBJECT

	public override bool
	DeleteObject (
		GEOMAP					xgoMapID,
		GEOOBJECT				xgoObject)
	{
		bool rc = false;
		// Both the map and the object must be valid before the native delete runs; otherwise
		// false.
		if (xgoMapID.IsValid() && xgoObject.IsValid())
			rc = (XgoDeleteObject (xgoMapID.val, xgoObject.val) != 0) ? true : false;
		return (rc);
	}

	public override GEOOBJECT
	CreateObject (
		GEOMAP					xgoMapID,
		uint					wType,
		uint					wSubType,
		int						lX,
		int						lY)
	{
		GEOOBJECT xgoObject = new GEOOBJECT ();
		xgoObject.val = 0;
			
		// Only the map is checked; the type, subtype and point go through unchanged, and a zero
		// object means nothing was created.
		if (xgoMapID.IsValid())
			xgoObject.val = XgoCreateObject (xgoMapID.val, wType, wSubType, lX, lY);
		return (xgoObject);
	}

	public override GEOOBJECT
	CreateAnimatedObject (
		GEOMAP					xgoMapID,
		uint					wType,
		uint					wSubType,
		int						lX,
		int						lY)
	{
		GEOOBJECT xgoObject = new GEOOBJECT ();
		xgoObject.val = 0;
			
		// Same guard and arguments as CreateObject, calling the animated variant.
		if (xgoMapID.IsValid())
			xgoObject.val = XgoCreateAnimatedObject (xgoMapID.val, wType, wSubType, lX, lY);
		return (xgoObject);
	}

	public override GEOOBJECT
	DuplicateObject (
		GEOMAP					xgoMapID,
		GEOOBJECT				xgoObject)
	{
		GEOOBJECT xgoNewObject = new GEOOBJECT ();
		xgoNewObject.val = 0;
			
		// Both handles are checked; a zero object comes back if either fails.
		if (xgoMapID.IsValid() && xgoObject.IsValid())
			xgoNewObject.val = XgoDuplicateObject (xgoMapID.val, xgoObject.val);
		return (xgoNewObject);
	}
	
	public override ushort
	Is3DObject (
		GEOMAP					xgoMapID,
		GEOOBJECT				xgoObject)
	{
		ushort nKind = 0;
		// The object-status and object-info methods that follow check both handles and return 0 or
		// false when either fails.
		if (xgoMapID.IsValid() && xgoObject.IsValid())
			nKind = XgoIs3DObject (xgoMapID.val, xgoObject.val);
		return (nKind);
	}	
	
	public override ushort
	GetObjectAltitude (
		GEOMAP					xgoMapID,
		GEOOBJECT				xgoObject)
	{
		ushort wAltitude = 0;
		if (xgoMapID.IsValid() && xgoObject.IsValid())
			wAltitude = XgoGetObjectAltitude (xgoMapID.val, xgoObject.val);
		return (wAltitude);
	}
	
	public override ushort
	SetObjectAltitude (
		GEOMAP					xgoMapID,
		GEOOBJECT				xgoObject,
		ushort					wAltitude)
	{
		// Returns the native ushort, or 0 when either handle is invalid, so 0 cannot by itself
		// confirm the set.
		ushort wRetAltitude = 0;
		if (xgoMapID.IsValid() && xgoObject.IsValid())
			wRetAltitude = XgoSetObjectAltitude (xgoMapID.val, xgoObject.val, wAltitude);
		return (wRetAltitude);
	}
		
	public override bool
	SetObjectOrientation (
		GEOMAP					xgoMapID,
		GEOOBJECT				xgoObject,
		ushort					wOrientation)
	{
		// wOrientation is forwarded as is; the bool is the native success code.
		bool rc = false;
		if (xgoMapID.IsValid() && xgoObject.IsValid())
			rc = (XgoSetObjectOrientation (xgoMapID.val, xgoObject.val, wOrientation) != 0) ? true : false;
		return (rc);
	}
	
	public override bool
	BringObjectInWindow (
		GEOMAP					xgoMapID,
		GEOOBJECT				xgoObject)
	{
		// Both handles are guarded; the native success code becomes the result.
		bool rc = false;
		if (xgoMapID.IsValid() && xgoObject.IsValid())
			rc = (XgoBringObjectInWindow (xgoMapID.val, xgoObject.val) != 0) ? true : false;
		return (rc);
	}	
	
	public override bool
	ZoomOnObject (
		GEOMAP					xgoMapID,
		GEOOBJECT				xgoObject)
	{
		bool rc = false;
		if (xgoMapID.IsValid() && xgoObject.IsValid())
			rc = (XgoZoomOnObject (xgoMapID.val, xgoObject.val) != 0) ? true : false;
		return (rc);
	}
	
	public override void
	ShowObject (
		GEOMAP					xgoMapID,
		GEOOBJECT				xgoObject,
		bool					bShow)
	{
		// bShow becomes 1 or 0; invalid handles skip the call with no result reported.
		if (xgoMapID.IsValid() && xgoObject.IsValid())
			XgoShowObject (xgoMapID.val, xgoObject.val, bShow ? 1 : 0);
	}	
	
	public override bool
	MoveObject (
		GEOMAP					xgoMapID,
		GEOOBJECT				xgoObject,
		int						lX,
		int						lY,
		bool					bSaveToDisk,
		bool					bRefresh)
	{
		bool rc = false;
		// Both bools become 1 or 0 before the native call; invalid handles return false.
		if (xgoMapID.IsValid() && xgoObject.IsValid())
			rc = (XgoMoveObject (xgoMapID.val, xgoObject.val, lX, lY, bSaveToDisk ? 1 : 0, bRefresh ? 1 : 0) != 0) ? true : false;
		return (rc);
	}
	
	public override void
	FlashObject (
		GEOMAP					xgoMapID,
		GEOOBJECT				xgoObject,
		uint					wNrTime)
	{
		// wNrTime is forwarded unchanged; invalid handles skip the call.
		if (xgoMapID.IsValid() && xgoObject.IsValid())
			XgoFlashObject (xgoMapID.val, xgoObject.val, wNrTime);
	}

	// ONLINE : OBJECT STATUS

	public override bool
	IsObjectVisible (
		GEOMAP					xgoMapID,
		GEOOBJECT				xgoObject)
	{
		// The IsObject* checks below share this shape, so false is both the answer for an unset
		// flag and for an invalid map or object.
		bool rc = false;
		if (xgoMapID.IsValid() && xgoObject.IsValid())
			rc = (XgoIsObjectVisible (xgoMapID.val, xgoObject.val) != 0) ? true : false;
		return (rc);
	}

	public override bool
	IsObjectMasked (
		GEOMAP					xgoMapID,
		GEOOBJECT				xgoObject)
	{
		bool rc = false;
		if (xgoMapID.IsValid() && xgoObject.IsValid())
			rc = (XgoIsObjectMasked (xgoMapID.val, xgoObject.val) != 0) ? true : false;
		return (rc);
	}
	
	public override bool
	IsObjectOnScreen (
		GEOMAP					xgoMapID,
		GEOOBJECT				xgoObject)
	{
		bool rc = false;
		if (xgoMapID.IsValid() && xgoObject.IsValid())
			rc = (XgoIsObjectOnScreen (xgoMapID.val, xgoObject.val) != 0) ? true : false;
		return (rc);
	}
	
	public override bool
	IsObjectCompound (
		GEOMAP					xgoMapID,
		GEOOBJECT				xgoObject)
	{
		bool rc = false;
		if (xgoMapID.IsValid() && xgoObject.IsValid())
			rc = (XgoIsObjectCompound (xgoMapID.val, xgoObject.val) != 0) ? true : false;
		return (rc);
	}

	public override bool
	IsObjectSelected (
		GEOMAP					xgoMapID,
		GEOOBJECT				xgoObject)
	{
		bool rc = false;
		if (xgoMapID.IsValid() && xgoObject.IsValid())
			rc = (XgoIsObjectSelected (xgoMapID.val, xgoObject.val) != 0) ? true : false;
		return (rc);
	}

	public override bool
	IsObjectMemorized (
		GEOMAP					xgoMapID,
		GEOOBJECT				xgoObject)
	{
		bool rc = false;
		if (xgoMapID.IsValid() && xgoObject.IsValid())
			rc = (XgoIsObjectMemorized (xgoMapID.val, xgoObject.val) != 0) ? true : false;
		return (rc);
	}

	public override bool
	IsObjectProtected (
		GEOMAP					xgoMapID,
		GEOOBJECT				xgoObject)
	{
		bool rc = false;
		if (xgoMapID.IsValid() && xgoObject.IsValid())
			rc = (XgoIsObjectProtected (xgoMapID.val, xgoObject.val) != 0) ? true : false;
		return (rc);
	}

	public override bool
	IsObjectGraphicsProtected (
		GEOMAP					xgoMapID,
		GEOOBJECT				xgoObject)
	{
		bool rc = false;
		if (xgoMapID.IsValid() && xgoObject.IsValid())
			rc = (XgoIsObjectGraphicsProtected (xgoMapID.val, xgoObject.val) != 0) ? true : false;
		return (rc);
	}

	public override bool
	IsObjectDataProtected (
		GEOMAP					xgoMapID,
		GEOOBJECT				xgoObject)
	{
		bool rc = false;
		if (xgoMapID.IsValid() && xgoObject.IsValid())
			rc = (XgoIsObjectDataProtected (xgoMapID.val, xgoObject.val) != 0) ? true : false;
		return (rc);
	}

	public override bool
	IsObjectIncludeInSelection (
		GEOMAP					xgoMapID,
		GEOOBJECT				xgoObject)
	{
		bool rc = false;
		if (xgoMapID.IsValid() && xgoObject.IsValid())
			rc = (XgoIsObjectIncludeInSelection (xgoMapID.val, xgoObject.val) != 0) ? true : false;
		return (rc);
	}

	public override bool
	IsObjectIntersectSelection (
		GEOMAP					xgoMapID,
		GEOOBJECT				xgoObject)
	{
		bool rc = false;
		if (xgoMapID.IsValid() && xgoObject.IsValid())
			rc = (XgoIsObjectIntersectSelection (xgoMapID.val, xgoObject.val) != 0) ? true : false;
		return (rc);
	}

	// ONLINE : OBJECT INFO

	public override uint
	GetObjectType (
		GEOMAP					xgoMapID,
		GEOOBJECT				xgoObject)
	{
		// Returns 0 when either handle fails IsValid; otherwise the native type number.
		uint wType = 0;
		if (xgoMapID.IsValid() && xgoObject.IsValid())
			wType = XgoGetObjectType (xgoMapID.val, xgoObject.val);
		return (wType);
	}

	public override uint
	GetObjectSubType (
		GEOMAP					xgoMapID,
		GEOOBJECT				xgoObject)
	{
		// Same guard as GetObjectType.
		uint wSubType = 0;
		if (xgoMapID.IsValid() && xgoObject.IsValid())
			wSubType = XgoGetObjectSubType (xgoMapID.val, xgoObject.val);
		return (wSubType);
	}

	public override GEOOBJECTID
	GetObjectID (
		GEOMAP					xgoMapID,
		GEOOBJECT				xgoObject)
	{
		GEOOBJECTID xgoObjectID = new GEOOBJECTID ();
		xgoObjectID.val = 0;

		// Both handles must be valid; the ID wrapper stays zero otherwise.
		if (xgoMapID.IsValid() && xgoObject.IsValid())
			xgoObjectID.val = XgoGetObjectID (xgoMapID.val, xgoObject.val);
		return (xgoObjectID);
	}

	public override GEOOBJECTID
	SetObjectID (
		GEOMAP					xgoMapID,
		GEOOBJECT				xgoObject,
		GEOOBJECTID				xgoNewObjectID)
	{
		GEOOBJECTID xgoObjectID = new GEOOBJECTID ();
		xgoObjectID.val = 0;
		
		// The new ID itself is not validated; only the map and the object guard the call.
		if (xgoMapID.IsValid() && xgoObject.IsValid())
			xgoObjectID.val = XgoSetObjectID (xgoMapID.val, xgoObject.val, xgoNewObjectID.val);
		return (xgoObjectID);
	}

	public override GEOOBJECT
	GetObjectFromID (
		GEOMAP					xgoMapID,
		GEOOBJECTID				xgoObjectID)
	{
		GEOOBJECT xgoObject = new GEOOBJECT ();
		xgoObject.val = 0;
			
		// Both the map and the ID must be valid; a zero object means not found or bad input.
		if (xgoMapID.IsValid() && xgoObjectID.IsValid())
			xgoObject.val = XgoGetObjectFromID (xgoMapID.val, xgoObjectID.val);
		return (xgoObject);
	}
	
	public override GEOOBJECTID
	GetTempObjectID (
		GEOMAP					xgoMapID)
	{
		GEOOBJECTID xgoObjectID = new GEOOBJECTID ();
		xgoObjectID.val = 0;
			
		// An invalid map returns a zero ID without calling the engine.
		if (xgoMapID.IsValid())
			xgoObjectID.val = XgoGetTempObjectID (xgoMapID.val);
		return (xgoObjectID);
	}
 
	// ONLINE APPEARANCE 

	public override GEOAPP		
	App_GetFromObject (
		GEOMAP					xgoMapID,
		GEOOBJECT				xgoObject)
	{
		GEOAPP xgoApp = new GEOAPP ();
		xgoApp.val = 0;
			
		// Both handles are checked; a zero appearance comes back if either fails.
		if (xgoMapID.IsValid() && xgoObject.IsValid())
			xgoApp.val = XgoApp_GetFromObject (xgoMapID.val, xgoObject.val);
		return (xgoApp);
	}

	public override GEOAPP		
	App_GetFromSubType (
		GEOMAP					xgoMapID,
		uint					wType,
		uint					wSubType,
		uint					wLogScale)
	{
		GEOAPP xgoApp = new GEOAPP ();
		xgoApp.val = 0;
			
		// Type, subtype and logical scale pass through; only the map is validated.
		if (xgoMapID.IsValid())
			xgoApp.val = XgoApp_GetFromSubType (xgoMapID.val, wType, wSubType, wLogScale);
		return (xgoApp);
	}

	public override bool
	App_SetToSubType (
		GEOMAP					xgoMapID,
		GEOAPP					xgoApp,
		uint					wType,
		uint					wSubType,
		uint					wLogScale)
	{
		bool rc = false;
		// The map and the appearance must both be valid; otherwise false.
		if (xgoMapID.IsValid() && xgoApp.IsValid())
			rc = (XgoApp_SetToSubType (xgoMapID.val, xgoApp.val, wType, wSubType, wLogScale) != 0) ? true : false;
		return (rc);
	}

	public override GEOAPP
	App_CreateStandard (ushort wKind)
	{
		GEOAPP xgoApp = new GEOAPP ();
		xgoApp.val = 0;
			
		// The App_Create* methods below have no handle to validate and return the native
		// appearance handle, zero included.
		xgoApp.val = XgoApp_CreateStandard (wKind);
		return (xgoApp);
	}

	public override GEOAPP
	App_CreateColors ()
	{
		GEOAPP xgoApp = new GEOAPP ();
		xgoApp.val = 0;
			
		xgoApp.val = XgoApp_CreateColors ();
		return (xgoApp);
	}

	public override GEOAPP
	App_CreateColor ()
	{
		GEOAPP xgoApp = new GEOAPP ();
		xgoApp.val = 0;
			
		xgoApp.val = XgoApp_CreateColor ();
		return (xgoApp);
	}

	public override GEOAPP
	App_CreatePattern ()
	{
		GEOAPP xgoApp = new GEOAPP ();
		xgoApp.val = 0;
			
		xgoApp.val = XgoApp_CreatePattern ();
		return (xgoApp);
	}

	public override GEOAPP
	App_CreateWidth ()
	{
		GEOAPP xgoApp = new GEOAPP ();
		xgoApp.val = 0;
			
		xgoApp.val = XgoApp_CreateWidth ();
		return (xgoApp);
	}

	public override bool
	App_Destroy (
		GEOAPP			xgoApp)
	{
		// No IsValid check here, so a zero appearance reaches the native destroy.
		return ((XgoApp_Destroy (xgoApp.val) != 0) ? true : false);
	}

	public override GEOAPP
	App_Duplicate (
		GEOAPP			xgoApp)
	{
		GEOAPP xgoNewApp = new GEOAPP ();
		xgoNewApp.val = 0;
			
		// The source appearance is forwarded unchecked; the result is a new handle from the
		// engine.
		xgoNewApp.val = XgoApp_Duplicate (xgoApp.val);
		return (xgoNewApp);
	}

	public override bool
	App_ApplyToObject (
		GEOMAP					xgoMapID,
		GEOOBJECT				xgoObject,
		GEOAPP					xgoApp)
	{
		// None of the three handles is validated before the native call.
		return ((XgoApp_ApplyToObject (xgoMapID.val, xgoObject.val, xgoApp.val) != 0) ? true : false);
	}

	public override int
	App_GetProperties (
		GEOAPP			xgoApp)
	{
		// The App_Get* and App_Set* accessors from here on forward the appearance handle without
		// validation and return the native value, with nonzero success codes mapped to true.
		return (XgoApp_GetProperties (xgoApp.val));
	}

	public override bool
	App_SetPrimaryColor (
		GEOAPP			xgoApp,
		uint			dwColor)
	{
		return ((XgoApp_SetPrimaryColor (xgoApp.val, dwColor) != 0) ? true : false);
	}
	
	public override uint
	App_GetPrimaryColor (
		GEOAPP			xgoApp)
	{
		return (XgoApp_GetPrimaryColor (xgoApp.val));
	}

	public override bool
	App_SetSecondaryColor (
		GEOAPP			xgoApp,
		uint			dwColor)
	{
		return ((XgoApp_SetSecondaryColor (xgoApp.val, dwColor) != 0) ? true : false);
	}

	public override uint
	App_GetSecondaryColor (
		GEOAPP			xgoApp)
	{
		return (XgoApp_GetSecondaryColor (xgoApp.val));
	}

	public override bool
	App_SetTernaryColor (
		GEOAPP			xgoApp,
		uint			dwColor)
	{
		return ((XgoApp_SetTernaryColor (xgoApp.val, dwColor) != 0) ? true : false);
	}

	public override uint
	App_GetTernaryColor (
		GEOAPP			xgoApp)
	{
		return (XgoApp_GetTernaryColor (xgoApp.val));
	}

	public override bool
	App_SetPattern (
		GEOAPP			xgoApp,
		uint			dwPattern)
	{
		return ((XgoApp_SetPattern (xgoApp.val, dwPattern) != 0) ? true : false);
	}

	public override uint
	App_GetPattern (
		GEOAPP			xgoApp)
	{
		return (XgoApp_GetPattern (xgoApp.val));
	}

	public override bool
	App_SetPrimaryWidth (
		GEOAPP			xgoApp,
		ushort			wWidth)
	{
		return ((XgoApp_SetPrimaryWidth (xgoApp.val, wWidth) != 0) ? true : false);
	}

	public override ushort
	App_GetPrimaryWidth (
		GEOAPP			xgoApp)
	{
		return (XgoApp_GetPrimaryWidth (xgoApp.val));
	}
	
	public override bool
	App_SetSecondaryWidth (
		GEOAPP			xgoApp,
		ushort			wWidth)
	{
		return ((XgoApp_SetSecondaryWidth (xgoApp.val, wWidth) != 0) ? true : false);
	}

	public override ushort
	App_GetSecondaryWidth (
		GEOAPP			xgoApp)
	{
		return (XgoApp_GetSecondaryWidth (xgoApp.val));
	}

	public override uint
	App_GetFlags (
		GEOAPP			xgoApp)
	{
		return (XgoApp_GetFlags (xgoApp.val));
	}

	public override void
	App_SetFlags (
		GEOAPP			xgoApp,
		uint			dwFlag)
	{
		// A void wrapper, so the caller gets no indication whether the flags were applied.
		XgoApp_SetFlags (xgoApp.val, dwFlag);
	}

	public override void
	App_SetRatios (
		GEOAPP			xgoApp,
		double			fXRatio,
		double			fYRatio)
	{
		// Both ratios pass through as doubles with no range check.
		XgoApp_SetRatios (xgoApp.val, fXRatio, fYRatio);
	}

	public override bool
	App_GetVisibility (
		GEOAPP			xgoApp)
	{
		return ((XgoApp_GetVisibility (xgoApp.val) != 0) ? true : false);
	}

	public override bool
	App_SetVisibility (
		GEOAPP			xgoApp,
		bool			bVisible)
	{
		// bVisible becomes 1 or 0 for the native call.
		return ((XgoApp_SetVisibility (xgoApp.val, bVisible ? 1 : 0) != 0) ? true : false);
	}

	public override bool
	App_SetSymbol (
		GEOAPP			xgoApp,
		int				lSymbolID)
	{
		return ((XgoApp_SetSymbol (xgoApp.val, lSymbolID) != 0) ? true : false);
	}

	public override int
	App_GetSymbol (
		GEOAPP			xgoApp)
	{
		return (XgoApp_GetSymbol (xgoApp.val));
	}

	public override bool
	App_SetIcon (
		GEOAPP			xgoApp,
		ushort			wIcon)
	{
		return ((XgoApp_SetIcon (xgoApp.val, wIcon) != 0) ? true : false);
	}

	public override ushort
	App_GetIcon (
		GEOAPP			xgoApp)
	{
		return (XgoApp_GetIcon (xgoApp.val));
	}

	public override bool
	App_SetTextAttributes (
		GEOAPP			xgoApp,
		byte			bAttribs)
	{
		return ((XgoApp_SetTextAttributes (xgoApp.val, bAttribs) != 0) ? true : false);
	}

	public override byte
	App_GetTextAttributes (
		GEOAPP			xgoApp)
	{
		return (XgoApp_GetTextAttributes (xgoApp.val));
	}

	public override ushort
	App_GetKind (
		GEOAPP			xgoApp)
	{
		return (XgoApp_GetKind (xgoApp.val));
	}

	public override bool
	App_SetHasInline (
		GEOAPP			xgoApp,
		bool			bSet)
	{
		// bSet becomes 1 or 0; App_GetHasInline reads it back.
		return ((XgoApp_SetHasInline (xgoApp.val, bSet ? 1 : 0) != 0) ? true : false);
	}

	public override bool
	App_GetHasInline (
		GEOAPP			xgoApp)
	{
		return ((XgoApp_GetHasInline (xgoApp.val) != 0) ? true : false);
	}

	public override bool
	SaveObjectAppearance (
		GEOMAP					xgoMapID,
		GEOOBJECT				xgoObject)
	{
		// No handle validation; the map and the object go straight to the engine.
		return ((XgoSaveObjectAppearance (xgoMapID.val, xgoObject.val) != 0) ? true : false);
	}

	public override bool
	GetSaveAppearancesStatus (
		GEOMAP					xgoMapID)
	{
		return ((XgoGetSaveAppearancesStatus (xgoMapID.val) != 0) ? true : false);
	}
	
	public override void
	SetSaveAppearancesStatus (
		GEOMAP			xgoMapID,
		bool		bSet)
	{
		// bSet becomes 1 or 0; the call has no result.
		XgoSetSaveAppearancesStatus (xgoMapID.val, bSet ? 1 : 0);
	}

	// ONLINE : APPEARANCE GLOBAL

	public override bool
	SaveObjectProtection (
		GEOMAP					xgoMapID,
		GEOOBJECT				xgoObject)
	{
		// Protection counterpart of SaveObjectAppearance, also without validation.
		return ((XgoSaveObjectProtection (xgoMapID.val, xgoObject.val) != 0) ? true : false);
	}

	public override bool
	GetSaveProtectionStatus (
		GEOMAP					xgoMapID)
	{
		return ((XgoGetSaveProtectionStatus (xgoMapID.val) != 0) ? true : false);
	}

	public override void
	SetSaveProtectionStatus (
		GEOMAP			xgoMapID,
		bool			bSet)
	{
		// Protection counterpart of SetSaveAppearancesStatus.
		XgoSetSaveProtectionStatus  (xgoMapID.val, bSet ? 1 : 0);
	}

	// ONLINE : FIELD
	
	public override int
	GetFirstField (
		GEOMAP			xgoMapID,
		uint			wType,
		uint			wSubType)
	{
		// Returns a field ID as a plain int; pass it to GetNextField as xgoPreviousFieldID to
		// continue.
		return (XgoGetFirstField (xgoMapID.val, wType, wSubType));
	}

	public override int		
	GetNextField (
		GEOMAP			xgoMapID,
		uint			wType,
		uint			wSubType,
		int				xgoPreviousFieldID)
	{
		// Continues the field walk from the previous ID; no handle is validated.
		return (XgoGetNextField (xgoMapID.val, wType, wSubType, xgoPreviousFieldID));		
	}
	
	public override int
	GetFirstFieldExt (
		GEOMAP					xgoMapID,
		uint					wType,
		uint					wSubType,
		FIELD_LEVEL_FLAG		wFlags)
	{
		// The FIELD_LEVEL_FLAG enum is narrowed to ushort before the call, so only its low 16 bits
		// reach the engine.
		return (XgoGetFirstFieldExt (xgoMapID.val, wType, wSubType, (ushort)wFlags));
	}

	public override int
	GetNextFieldExt (
		GEOMAP					xgoMapID,
		uint					wType,
		uint					wSubType,
		int						xgoPreviousFieldID,
		FIELD_LEVEL_FLAG		wFlags)
	{
		// Same flag narrowing as GetFirstFieldExt, continuing from the previous field ID.
		return (XgoGetNextFieldExt (xgoMapID.val, wType, wSubType, xgoPreviousFieldID, (ushort)wFlags));
	}
		
	public override VALUE_KIND
	GetFieldKindExt (
		GEOMAP			xgoMapID,
		uint			wType,
		uint			wSubType,
		int				xgoFldID)
	{
		// The native kind number is cast to VALUE_KIND as is; a number with no matching member
		// still yields that enum value.
		return ((VALUE_KIND) XgoGetFieldKindExt (xgoMapID.val, wType, wSubType, xgoFldID));
	}
	
	public override ushort
	GetFieldPosition (
		GEOMAP			xgoMapID,
		uint			wType,
		uint			wSubType,
		int				xgoFieldID)
	{
		return (XgoGetFieldPosition (xgoMapID.val, wType, wSubType, xgoFieldID));
	}

	public override GEOHFIELD
	Fields_Get (
		GEOMAP				xgoMapID,
		GEOOBJECT			xgoObject)
	{
		GEOHFIELD xgohField = new GEOHFIELD ();
		xgohField.val = 0;
			
		// Returns a field handle for an object; Fields_Save and Fields_Free below take the same
		// map and handle.
		xgohField.val = XgoGetFields (xgoMapID.val, xgoObject.val);
		return (xgohField);
	}	

	public override bool
	Fields_SetNumericValue (
		GEOMAP				xgoMapID,
		GEOHFIELD			xgohField,
		int					lFieldID,
		double				fValue)
	{
		// fValue is forwarded as a double for the given field ID; no handle is validated.
		return ((XgoSetFieldNumericValue (xgoMapID.val, xgohField.val, lFieldID, fValue) != 0) ? true : false);
	}
	
	public override bool
	Fields_Save (
		GEOMAP				xgoMapID,
		GEOHFIELD			xgohField)
	{
		return ((XgoSaveFields (xgoMapID.val, xgohField.val) != 0) ? true : false);
	}
	
	public override bool	
	Fields_Free (
		GEOMAP				xgoMapID,
		GEOHFIELD			xgohField)
	{
		// The native release result maps to the bool; the handle itself is not cleared on the
		// managed side.
		return ((XgoFreeFields (xgoMapID.val, xgohField.val) != 0) ? true : false);
	}
	
	public override uint	
	Fields_GetSize (
		GEOMAP				xgoMapID,
		GEOHFIELD			xgohField,
		int					lFieldID)
	{
		// Returns the native size for one field as a uint.
		return (XgoFields_GetSize (xgoMapID.val, xgohField.val, lFieldID));
	}
	
	public override bool	
	Fields_SetAppearance (
		GEOMAP				xgoMapID,
		GEOHFIELD			xgohField,
		GEOAPP				xgoApp)
	{
		return ((XgoFields_SetAppearance (xgoMapID.val, xgohField.val, xgoApp.val) != 0) ? true : false);
	}
	
	
	public override GEOAPP	
	Fields_GetAppearance (
		GEOMAP				xgoMap,
		GEOHFIELD			xgohField)
	{
		GEOAPP xgoApp = new GEOAPP ();
		xgoApp.val = 0;
			
		// No validation; the appearance handle from the engine is wrapped as is.
		xgoApp.val = XgoFields_GetAppearance (xgoMap.val, xgohField.val);
		return (xgoApp);
	}

	public override GEOGEOMETRY
	Fields_GetGeometry (
		GEOMAP				xgoMapID,
		GEOHFIELD			xgohField)
	{
		GEOGEOMETRY xgoGeometry = new GEOGEOMETRY ();
		xgoGeometry.val = 0;
			
		// Returns the geometry attached to the field handle; zero means none was returned.
		xgoGeometry.val = XgoFields_GetGeometry (xgoMapID.val, xgohField.val);
		return (xgoGeometry);
	}
	
	public override bool
	Fields_SetGeometry (
		GEOMAP				xgoMapID,
		GEOHFIELD			xgohField,
		GEOGEOMETRY			xgoNewGeometry)
	{
		// The new geometry goes to the engine unchecked.
		return ((XgoFields_SetGeometry (xgoMapID.val, xgohField.val, xgoNewGeometry.val) != 0) ? true : false);
	}
	
	public override bool
	Fields_Copy (
		GEOMAP				xgoMapID,
		GEOHFIELD			hFieldsOrg,
		GEOHFIELD			hFieldDest,
		int					lCopyFlags)
	{
		// lCopyFlags selects what is copied; both field handles are forwarded without checks.
		return ((XgoFields_Copy (xgoMapID.val, hFieldsOrg.val, hFieldDest.val, lCopyFlags) != 0) ? true : false);
	}
	
	public override bool		
	IsMemoryField (
		GEOMAP			xgoMapID,
		uint			wType,
		uint			wSubType,
		int				lFieldID)
	{
		return ((XgoIsMemoryField (xgoMapID.val, wType, wSubType, lFieldID) != 0) ? true : false);
	}

	public override bool
	SetMemoryField (
		GEOMAP			xgoMapID,
		uint			wType,
		uint			wSubType,
		int				xgoFieldID,
		bool			bSet)
	{
		// bSet becomes 1 or 0 for the native flag.
		return ((XgoSetMemoryField (xgoMapID.val, wType, wSubType, xgoFieldID, bSet ? 1 : 0) != 0) ? true : false);
	}
	
	public override int
	GetMemoryFieldSize (
		GEOMAP			xgoMapID,
		GEOOBJECT		xgoObject,
		int				lFieldID)
	{
		return (XgoGetMemoryFieldSize (xgoMapID.val, xgoObject.val, lFieldID));
	}

	public override GEOHFIELD
	Fields_Create (
		GEOMAP			xgoMapID,
		uint			wType,
		uint			wSubType)
	{
		GEOHFIELD xgohField = new GEOHFIELD ();
		xgohField.val = 0;
			
		// wType and wSubType are narrowed to ushort here, unlike GetFirstField, which keeps them
		// uint.
		xgohField.val = XgoFields_Create (xgoMapID.val, (ushort)wType, (ushort)wSubType);
		return (xgohField); 
	}

	public override GEOFIELDLIST_VALUES
	FieldList_Create (
		int				lFlags)
	{
		GEOFIELDLIST_VALUES xgoFieldList = new GEOFIELDLIST_VALUES ();
		xgoFieldList.val = 0;

		// lFlags is forwarded unchanged; the list handle comes straight from the engine.
		xgoFieldList.val = XgoFieldList_Create (lFlags);
		return (xgoFieldList);
	}

	public override void
	FieldList_Destroy (
		GEOFIELDLIST_VALUES		xgoFieldList)
	{	
		// Destroys the list with no result and no validation.
		XgoFieldList_Destroy (xgoFieldList.val);
	}
	
	public override int
	FieldList_GetCount (
		GEOFIELDLIST_VALUES		xgoFieldList)
	{
		return (XgoFieldList_GetCount (xgoFieldList.val));
	}
	
	public override int		
	FieldList_GetFlags (
		GEOFIELDLIST_VALUES		xgoFieldList)
	{
		return (XgoFieldList_GetFlags (xgoFieldList.val));
	}
	
	public override bool		
	FieldList_RemoveItem (
		GEOFIELDLIST_VALUES		xgoFieldList,
		int						lIndex1)
	{
		// lIndex1 is forwarded unchanged; the valid range is left to the native function.
		return ((XgoFieldList_RemoveItem (xgoFieldList.val, lIndex1) != 0) ? true : false);
	}
	
	public override int		
	FieldList_GetSize (
		GEOFIELDLIST_VALUES		xgoFieldList)
	{
		return (XgoFieldList_GetSize (xgoFieldList.val));
	}
	
	public override ushort		
	FieldCtl_GetDataSize (
		GEOMAP			xgoMapID,
		int				hWndCtl)						// Window handle
	{
		// hWndCtl is a window handle carried as an int.
		return (XgoFieldCtl_GetDataSize (xgoMapID.val, hWndCtl));
	}	
	
	public override bool		
	FieldCtl_SetNumericValue (
		GEOMAP			xgoMapID,
		uint			wType,
		uint			wSubType,
		int				xgoFieldID,						// Identifier du fields
		int				hWndCtl,						// Window handle
		double			fValue)
	{
		// Type and subtype are narrowed to ushort and the control handle is passed as an int.
		return ((XgoFieldCtl_SetNumericValue (xgoMapID.val, (ushort)wType, (ushort)wSubType, xgoFieldID, hWndCtl, fValue) != 0) ? true : false);
	}
	
	// ONLINE : CODING
	
	public override bool
	Coding_IsEnabled ()
	{
		// Coding_IsEnabled and Coding_Enable read and set one engine-wide flag; no map is
		// involved.
		return ((XgoCoding_IsEnabled () != 0) ? true : false);
	}
	
	public override bool
	Coding_Enable (
		bool			bEnable)
	{
		return ((XgoCoding_Enable (bEnable ? 1 : 0) != 0) ? true : false);
	}
	
	public override bool		
	Coding_Destroy (	
		GEOCODING	 	xgoCoding)						//Descripteur identifiant le résultat du codage
	{
		// The Coding_* accessors below forward the coding handle without validation.
		return ((XgoCoding_Destroy (xgoCoding.val) != 0) ? true : false);
	}
	
	public override bool		
	Coding_IsAddress (	
		GEOCODING	 	xgoCoding)						//Descripteur identifiant le résultat du codage
	{
		return ((XgoCoding_IsAddress (xgoCoding.val) != 0) ? true : false);
	}
	
	public override bool
	Coding_SetAddressLineOffset (
		GEOCODING	 	xgoCoding,						//Descripteur identifiant le résultat du codage
		ushort			wDelta)							//Decalage en scanlines
	{
		// wDelta is forwarded unchanged as a ushort.
		return ((XgoCoding_SetAddressLineOffset (xgoCoding.val, wDelta) != 0) ? true : false);
	}
	
	public override bool
	Coding_FoundWithNearest (
		GEOCODING	 	xgoCoding)						//Descripteur identifiant le résultat du codage
	{
		return ((XgoCoding_FoundWithNearest (xgoCoding.val) != 0) ? true : false);
	}
	
	public override bool
	Coding_FoundStreetNumber (
		GEOCODING	 	xgoCoding)						//Descripteur identifiant le résultat du codage
	{	
		return ((XgoCoding_FoundStreetNumber (xgoCoding.val) != 0) ? true : false);
	}
	
	public override bool		
	Coding_SetDestinationMap (
		GEOCODING	 	xgoCoding,						//Descripteur identifiant le résultat du codage
		GEOMAP			xgoMap)							//Carte destination
	{
		// Ties the coding result to a destination map; both handles are forwarded as is.
		return ((XgoCoding_SetDestinationMap (	xgoCoding.val, xgoMap.val) != 0) ? true : false);
	}

	public override GEOMAP		
	Coding_GetMap (
		GEOCODING	 	xgoCoding)						//Descripteur identifiant le résultat du codage
	{
		GEOMAP xgoMap = new GEOMAP ();
		xgoMap.val = 0;
			
		// Wraps the native map handle returned for the coding result.
		xgoMap.val = XgoCoding_GetMap (xgoCoding.val);
		return (xgoMap);
	}

	public override GEOOBJECT
	Coding_GetObject (
		GEOCODING	 	xgoCoding,						//Descripteur identifiant le résultat du codage
		int				lIndice)						//Indice de l'objet géographique que l'on veut récupérer
	{
		GEOOBJECT xgoObject = new GEOOBJECT ();
		xgoObject.val = 0;
			
		// lIndice is forwarded unchanged; a zero object means the engine returned none.
		xgoObject.val = XgoCoding_GetObject (xgoCoding.val, lIndice);
		return (xgoObject);
	}

	public override GEOLIST
	Coding_GetStreetObjects (
		GEOCODING	 	xgoCoding,						//Descripteur identifiant le résultat du codage
		int				lIndice)						//Indice de l'objet géographique que l'on veut récupérer
	{
		GEOLIST xgoList = new GEOLIST ();
		xgoList.val = 0;
			
		// Same index handling as Coding_GetObject, returning a list handle.
		xgoList.val = XgoCoding_GetStreetObjects (xgoCoding.val, lIndice);
		return (xgoList);
	}
	
	// ONLINE : TABLET
	
	public unsafe override void
	OpenDigitizer (
		int		hWnd,
		ushort	wFlags)
	{
		// The window handle and flags pass straight to the native digitizer call.
		XgoOpenDigitizer (hWnd, wFlags);
	}

	public override void
	CloseDigitizer ()
	{
		XgoCloseDigitizer ();
	}

	// ONLINE : SELECTION

	public override void
	FlashSelection (
		GEOMAP				xgoMapID,
		uint				wNrTime)
	{
		// The selection methods below skip IsValid and pass the map handle directly to the engine.
		XgoFlashSelection (xgoMapID.val, wNrTime);
	}

	public override void
	ClearSelection (
		GEOMAP				xgoMapID)
	{
		XgoClearSelection (xgoMapID.val);
	}

	public override void
	AddObjectToSelection (
		GEOMAP				xgoMapID,
		GEOOBJECT			xgoObject)
	{
		XgoAddObjectToSelection (xgoMapID.val, xgoObject.val);
	}

	public override void
	RemoveObjectFromSelection (
		GEOMAP				xgoMapID,
		GEOOBJECT			xgoObject)
	{
		XgoRemoveObjectFromSelection (xgoMapID.val, xgoObject.val);
	}

	public override int
	NumberOfSelectedObjects (
		GEOMAP				xgoMapID)
	{
		// Returns the native count; GetSelectedObject takes a number within that count.
		return (XgoNumberOfSelectedObjects (xgoMapID.val));
	}

	public override GEOOBJECT
	GetSelectedObject (
		GEOMAP				xgoMapID,
		int					lObjectNr)
	{
		GEOOBJECT xgoObject = new GEOOBJECT ();
		xgoObject.val = 0;
			
		// lObjectNr is forwarded unchanged; bounds are set by the engine.
		xgoObject.val = XgoGetSelectedObject (xgoMapID.val, lObjectNr);
		return (xgoObject);
	}	
	
	public override GEOLIST
	DuplicateSelection (
		GEOMAP				xgoMapID)
	{
		GEOLIST xgoList = new GEOLIST ();
		xgoList.val = 0;
			
		// Returns a new list handle built from the selection by the engine.
		xgoList.val = XgoDuplicateSelection (xgoMapID.val);
		return (xgoList);
	}	
	
	public override void
	RedrawSelection (
		GEOMAP				xgoMapID)
	{
		XgoRedrawSelection (xgoMapID.val);
	}

	public override void
	SetSelectionProperties (
		GEOMAP				xgoMapID,
		int					lCode)
	{
		// lCode is forwarded as is.
		XgoSetSelectionProperties (xgoMapID.val, lCode);
	}

	public override int
	Formula_GetNumber (
		GEOMAP		xgoMapID,
		int			lFlags)
	{
		// Formula methods forward the map and flags unchanged with no validation.
		return (XgoFormula_GetNumber (xgoMapID.val, lFlags));
	}	

	public override GEOFORMULAID
	Formula_GetFirst (
		GEOMAP				xgoMapID,
		int					lFlags)
	{
		GEOFORMULAID	xgoFormulaID = new GEOFORMULAID ();
		xgoFormulaID.val = 0;
			
		// Starts the formula enumeration; Formula_GetNext takes the previous ID and the same kind
		// of flags.
		xgoFormulaID.val = XgoFormula_GetFirst (xgoMapID.val, lFlags);
		return (xgoFormulaID);
	}	
	
	public override GEOFORMULAID
	Formula_GetNext (
		GEOMAP				xgoMapID,
		GEOFORMULAID		xgoPrevFormulaID,
		int					lFlags)
	{
		GEOFORMULAID	xgoFormulaID = new GEOFORMULAID ();
		xgoFormulaID.val = 0;

		// The previous formula ID is forwarded unchecked.
		xgoFormulaID.val = XgoFormula_GetNext (xgoMapID.val, xgoPrevFormulaID.val, lFlags);
		return (xgoFormulaID);
	}	

	public override int
	Formula_SetFlags (
		GEOMAP					xgoMapID,
		GEOFORMULAID			xgoFormulaID,
		int						lNewFlags)
	{
		// Returns the native int result for the new flags unchanged.
		return (XgoFormula_SetFlags (xgoMapID.val, xgoFormulaID.val, lNewFlags));
	}	

	public override bool
	Formula_Remove (
		GEOMAP					xgoMapID,
		GEOFORMULAID				formID)
	{
		return ((XgoFormula_Remove (xgoMapID.val, formID.val) != 0) ? true : false);
	}	

	public override GEOFORMULAID
	Formula_GetFromField (
		GEOMAP			xgoMapID,
		uint			wType,
		uint			wSubType,
		int				xgoFldID)
	{
		GEOFORMULAID	xgoFormulaID = new GEOFORMULAID  ();
		xgoFormulaID.val = 0;

		// Type and subtype are narrowed to ushort before the lookup.
		xgoFormulaID.val = XgoFormula_GetFromField (xgoMapID.val, (ushort)wType, (ushort)wSubType, xgoFldID);
		return (xgoFormulaID);
	}
	
	public override GEOFORMULAFAMILYID
	FormFamily_GetFirst ()
	{
		GEOFORMULAFAMILYID xgoFormulaFamilyID = new GEOFORMULAFAMILYID ();
		xgoFormulaFamilyID.val = 0;
			
		// Formula family enumeration takes no map; pass each returned ID to FormFamily_GetNext.
		xgoFormulaFamilyID.val = XgoFormFamily_GetFirst ();
		return (xgoFormulaFamilyID);
	}

	public override GEOFORMULAFAMILYID
	FormFamily_GetNext (
		GEOFORMULAFAMILYID	ffID)
	{
		GEOFORMULAFAMILYID xgoFormulaFamilyID = new GEOFORMULAFAMILYID ();
		xgoFormulaFamilyID.val = 0;
			
		xgoFormulaFamilyID.val = XgoFormFamily_GetNext (ffID.val);
		return (xgoFormulaFamilyID);
	}
	
	public override int
	Formula_Notification (
		int					lMsg,
		int					lParam)
	{
		// Both message and parameter go straight to the engine.
		return (XgoFormula_Notification (lMsg, lParam));
	}

	public override int
	GetFirstQuery (
		GEOMAP					xgoMapID)
	{
		// Queries and views are enumerated by plain int IDs; pass the previous ID to GetNextQuery
		// or GetNextView.
		return (XgoGetFirstQuery (xgoMapID.val));
	}
	
	public override int
	GetFirstView (
		GEOMAP					xgoMapID)
	{
		return (XgoGetFirstView (xgoMapID.val));
	}

	public override int
	GetNextQuery (
		GEOMAP				xgoMapID,
		int					lPreviousQueryID)
	{
		return (XgoGetNextQuery (xgoMapID.val, lPreviousQueryID));
	}	
	
	public override int
	GetNextView (
		GEOMAP				xgoMapID,
		int					lPreviousViewID)
	{
		return (XgoGetNextView (xgoMapID.val, lPreviousViewID));
	}	
	
	public unsafe override GEOQUERY
	Query_Get (
		GEOMAP				xgoMapID,
		int					lQueryID)
	{
		GEOQUERY xgoQuery = new GEOQUERY ();
		xgoQuery.val = 0;
			
		// Wraps the native query for an int query ID; Query_Destroy releases it.
		xgoQuery.val = XgoQuery_Get (xgoMapID.val, lQueryID);
		return (xgoQuery);
	}	

	public unsafe override void
	Query_Destroy (GEOQUERY xgoQuery)
	{
		XgoQuery_Destroy (xgoQuery.val);
	}
	
	public unsafe override bool
	Query_Execute (
		GEOMAP				xgoMap,
		GEOQUERY			xgoQuery)
	{
		// Runs the query against the given map; neither handle is validated.
		return ((XgoQuery_Execute (xgoMap.val, xgoQuery.val) != 0) ? true : false);
	}

	// ONLINE : DATABASE MANAGEMENT

	public unsafe override void
	SubQuery_Destroy (
		GEOSUBQUERY		xgoSubQuery)
	{
		// Destroys a subquery handle with no result.
		XgoSubQuery_Destroy (xgoSubQuery.val);
	}
	
	public override GEOLIST
	CreateNewList (
		GEOMAP				xgoMapID)
	{
		GEOLIST xgoList = new GEOLIST ();
		xgoList.val = 0;
			
		// Creates a list through the engine; DeleteList releases it with the same map.
		xgoList.val = XgoCreateNewList (xgoMapID.val);
		return (xgoList);
	}	

	public override void
	DeleteList (
		GEOMAP					xgoMapID,
		GEOLIST					xgoList)
	{
		XgoDeleteList (xgoMapID.val, xgoList.val);
	}
	
	public override bool
	ClearList (
		GEOMAP					xgoMapID,
		GEOLIST					xgoList)
	{
		// The list-editing methods below forward every handle without validation and map the
		// native code to a bool.
		return ((XgoClearList (xgoMapID.val, xgoList.val) != 0) ? true : false);
	}

	public override bool
	AddObjectToList (
		GEOMAP					xgoMapID,
		GEOLIST					xgoList,
		GEOOBJECT				xgoObject)
	{
		return ((XgoAddObjectToList (xgoMapID.val, xgoList.val, xgoObject.val) != 0) ? true : false);
	}

	public override bool
	RemoveObjectFromList (
		GEOMAP					xgoMapID,
		GEOLIST					xgoList,
		GEOOBJECT				xgoObject)
	{
		return ((XgoRemoveObjectFromList (xgoMapID.val, xgoList.val, xgoObject.val) != 0) ? true : false);
	}

	public override bool
	AddListToList (
		GEOMAP					xgoMapID,
		GEOLIST					xgoList,
		GEOLIST					xgoListToAdd)
	{
		return ((XgoAddListToList (xgoMapID.val, xgoList.val, xgoListToAdd.val) != 0) ? true : false);
	}

	public override bool
	RemoveListFromList (
		GEOMAP					xgoMapID,
		GEOLIST					xgoList,
		GEOLIST					xgoListToRemove)
	{
		return ((XgoRemoveListFromList (xgoMapID.val, xgoList.val, xgoListToRemove.val) != 0) ? true : false);
	}

	public override bool
	ZoomOnList (
		GEOMAP				xgoMapID,
		GEOLIST				xgoList)
	{
		bool rc = false;
		// Unlike the other list methods here, both the map and the list are validated before the
		// zoom.
		if (xgoMapID.IsValid() && xgoList.IsValid())
			rc = (XgoZoomOnList (xgoMapID.val, xgoList.val) != 0) ? true : false;
		return (rc);
	}
	
	public override uint
	NumberOfObjectsInList (
		GEOMAP					xgoMapID,
		GEOLIST					xgoList)
	{
		// Returns the native count as a uint.
		return (XgoNumberOfObjectsInList (xgoMapID.val, xgoList.val));
	}
				
	public override uint
	IsObjectInList (
		GEOMAP					xgoMapID,
		GEOLIST					xgoList,
		GEOOBJECT				xgoObject)
	{
		// Returns the native answer as a uint rather than a bool.
		return (XgoIsObjectInList (xgoMapID.val, xgoList.val, xgoObject.val));
	}
		
	public override GEOOBJECT
	GetObjectFromList (
		GEOMAP					xgoMapID,
		GEOLIST					xgoList,
		uint					wIndex)
	{
		GEOOBJECT xgoObject = new GEOOBJECT ();
		xgoObject.val = 0;
			
		// wIndex is forwarded unchanged; a zero object is the engine's answer for no object.
		xgoObject.val = XgoGetObjectFromList (xgoMapID.val, xgoList.val, wIndex);
		return (xgoObject);
	}	
	
	public override void
	FlashList (
		GEOMAP					xgoMapID,
		GEOLIST					xgoList,
		uint					wNrTime)
	{
		XgoFlashList (xgoMapID.val, xgoList.val, wNrTime);
	}	

	public unsafe override void
	FlashListInWindow (
		GEOMAP					xgoMapID,
		GEOLIST					xgoList,
		uint					wNrTime,
		int						hWnd)
	{
		// hWnd picks the window to flash in, passed as an int.
		XgoFlashListInWindow (xgoMapID.val, xgoList.val, wNrTime, hWnd);
	}
	
	public override void
	TransferListToSelection (
		GEOMAP					xgoMapID,
		GEOLIST					xgoList)	
	{
		// Moves the list into the map's selection; nothing is returned.
		XgoTransferListToSelection (xgoMapID.val, xgoList.val);
	}

	public override bool
	List_Destroy (
		GEOMAP					xgoMapID,
		int						lListID)
	{
		// The List_* methods address lists by int ID, while the methods above take GEOLIST
		// handles.
		return ((XgoList_Destroy (xgoMapID.val, lListID) != 0) ? true : false);
	}

	public override int
	List_GetFirst (
		GEOMAP					xgoMapID)
	{
		// Start a list-ID enumeration here and pass each ID to List_GetNext.
		return (XgoList_GetFirst (xgoMapID.val));
	}

	public override int		
	List_GetNext (
		GEOMAP					xgoMapID,
		int						lPreviousListID)
	{
		return (XgoList_GetNext (xgoMapID.val, lPreviousListID));
	}

	public override bool		
	List_AddObject (
		GEOMAP					xgoMapID,
		int						lListID,
		GEOOBJECT				xgoObject)
	{
		return ((XgoList_AddObject (xgoMapID.val, lListID, xgoObject.val) != 0) ? true : false);
	}
	
	public override bool		
	List_AddList (
		GEOMAP					xgoMapID,
		int						lListID,
		GEOLIST					xgoList)
	{
		return ((XgoList_AddList (xgoMapID.val, lListID, xgoList.val) != 0 ) ? true : false);
	}
	
	public override bool		
	List_RemoveObject (
		GEOMAP					xgoMapID,
		int						lListID,
		GEOOBJECT				xgoObject)
	{
		return ((XgoList_RemoveObject (xgoMapID.val, lListID, xgoObject.val) != 0) ? true : false);
	}
	
	public override bool		
	List_RemoveList (
		GEOMAP					xgoMapID,
		int						lListID,
		GEOLIST					xgoList)
	{
		return ((XgoList_RemoveList (xgoMapID.val, lListID, xgoList.val) != 0) ? true : false);
	}	
	
	public override GEOLIST		
	List_GetList (
		GEOMAP					xgoMapID,
		int						lListID)
	{
		GEOLIST xgoList = new GEOLIST ();
		xgoList.val = 0;
			
		// Converts a list ID into a GEOLIST handle usable by the handle-based methods.
		xgoList.val = XgoList_GetList (xgoMapID.val, lListID);
		return (xgoList);
	}

	public override bool		
	List_Open (
		GEOMAP					xgoMapID,
		int						lListID,
		ushort					wOpenMode)				// Mode d'ouverture
	{
		// wOpenMode is forwarded unchanged.
		return ((XgoList_Open (xgoMapID.val, lListID, wOpenMode) != 0 ) ? true : false);
	}
	
	public override GEOLIST		
	List_GetSelected (
		GEOMAP					xgoMapID,
		int						lListID)			// Liste a charge
	{
		GEOLIST xgoList = new GEOLIST ();
		xgoList.val = 0;
			
		// Returns the selected objects of the list as a handle.
		xgoList.val = XgoList_GetSelected (xgoMapID.val, lListID);
		return (xgoList);

	}
	
	public override bool		
	List_Save (
		GEOMAP					xgoMapID,
		int						lListID)
	{
		return ((XgoList_Save (xgoMapID.val, lListID) != 0) ? true : false);
	}
	
	public override bool
	ProcessWork (
		GEOMAP					xgoMapID,
		int						lAddValue,
		int						lExtraValue)
	{
		// Both values go straight to the native work call; nonzero means success.
		return ((XgoProcessWork (xgoMapID.val, lAddValue, lExtraValue) != 0) ? true : false);
	}

	public override void
	CloseWork (
		GEOMAP					xgoMapID)
	{
		XgoCloseWork (xgoMapID.val);
	}

	public override void
	EnableWorkProgress (bool	bEnable)
	{
		// bEnable becomes 1 or 0 for a setting that isn't tied to a map.
		XgoEnableWorkProgress (bEnable ? 1 : 0);
	}

	public override bool
	CreateWrdResource (
		GEOMAP					xgoMapID,
		string					szResource,
		ushort					wResNumber,
		int						hData)
	{
		// Returns false for any input without calling the native layer.
		return (false);
	}

	public override ushort
	Symbol_GetFirstFamily ()
	{
		// Symbol families are walked by ushort ID; Symbol_GetNextFamily continues from the
		// previous one.
		return (XgoSymbol_GetFirstFamily ());
	}

	public override ushort
	Symbol_GetNextFamily (ushort wPrevFamily)
	{
		return (XgoSymbol_GetNextFamily (wPrevFamily));
	}

	public override int
	Symbol_GetFirstSymbol (ushort wFamily)
	{
		// Symbols within a family are walked by int ID; Symbol_GetNextSymbol takes the previous
		// ID.
		return (XgoSymbol_GetFirstSymbol (wFamily));
	}

	public override int
	Symbol_GetNextSymbol (int lSymbolID)
	{
		return (XgoSymbol_GetNextSymbol (lSymbolID));
	}

	public override bool
	Symbol_IsClipart (int lSymbolID)
	{
		return ((XgoSymbol_IsClipart (lSymbolID) != 0) ? true : false);
	}

	public override ushort
	Symbol_GetFamilyID (int lSymbolID)
	{
		return (XgoSymbol_GetFamilyID (lSymbolID));
	}	

	public override GEOTHEME
	Theme_AddLayer (
		GEOMAP		XgoMap,
		ushort		wAssocType,
		ushort		wAssocSubType,
		uint		wType,
		int			ThemeKind)
	{
		GEOTHEME XgoTheme = new GEOTHEME ();
		XgoTheme.val = 0;
			
		// wType is narrowed to ushort while the associated type and subtype are already ushort.
		XgoTheme.val = XgoTheme_AddLayer (XgoMap.val, wAssocType, wAssocSubType, (ushort)wType, ThemeKind);
		return (XgoTheme);
	}
	
	public override GEOTHEME
	Theme_GetFromID (
		GEOMAP		XgoMap,
		uint		wType,
		ushort		wLayer,
		int			ThemeKind)
	{
		GEOTHEME XgoTheme = new GEOTHEME ();
		XgoTheme.val = 0;
			
		// Same narrowing of wType as Theme_AddLayer.
		XgoTheme.val = XgoTheme_GetFromID (XgoMap.val, (ushort)wType, wLayer, ThemeKind);
		return (XgoTheme);
	}	

	public override GEOTHEME
	Theme_GetFromIDExt (
		GEOMAP		XgoMap,
		uint		wType,
		ushort		wLayer,
		int			ThemeKind,
		ushort		wLogScale)
	{
		GEOTHEME XgoTheme = new GEOTHEME ();
		XgoTheme.val = 0;
			
		// Adds the logical scale to the lookup; wType is narrowed as in Theme_GetFromID.
		XgoTheme.val = XgoTheme_GetFromIDExt (XgoMap.val, (ushort)wType, wLayer, ThemeKind, wLogScale);
		return (XgoTheme);
	}	

	public override bool
	Theme_Destroy (
		GEOTHEME		XgoTheme)
	{
		// The Theme_* methods below forward the theme handle without validation.
		return ((XgoTheme_Destroy (XgoTheme.val) != 0) ? true : false);
	}

	public override bool
	Theme_RemoveLayer (
		GEOTHEME		XgoTheme)
	{
		return ((XgoTheme_RemoveLayer (XgoTheme.val) != 0) ? true : false);
	}
	
	public override bool
	Theme_SetKind (
		GEOTHEME		XgoTheme,
		int				ThemeKind)
	{
		return ((XgoTheme_SetKind (XgoTheme.val, ThemeKind) != 0) ? true : false);
	}

	public override int
	Theme_GetKind (
		GEOTHEME		XgoTheme)
	{
		return (XgoTheme_GetKind (XgoTheme.val));
	}

	public override bool
	Theme_Apply (
		GEOTHEME		XgoTheme)
	{
		return ((XgoTheme_Apply (XgoTheme.val) != 0) ? true : false);
	}

	public override bool
	Theme_ApplyExt (
		GEOTHEME		XgoTheme,
		ushort			wMinScale,
		ushort			wMaxScale)
	{
		// The two scales are forwarded as given; their order is not checked here.
		return ((XgoTheme_ApplyExt (XgoTheme.val, wMinScale, wMaxScale) != 0) ? true : false);
	}

	public override void
	Import_SetNext3DKind (
		GEOMAP		xgoMap,
		ushort		w3DKind)
	{
		// Sets a value the import uses next for this map; nothing is returned.
		XgoImport_SetNext3DKind (xgoMap.val, w3DKind);
	}

	public override void
	Import_SetNextTextOrientation (
		GEOMAP		xgoMap,
		ushort		wOrientation)
	{
	XgoImport_SetNextTextOrientation (xgoMap.val, wOrientation);
	}

	public override uint
	Import_SetLineSize (
		GEOMAP		xgoMap,
		uint		dwSize)
	{
		// Returns the native value as a uint.
		return (XgoImport_SetLineSize (xgoMap.val, dwSize));
	}

	public override uint
	Import_GetLineSize (
		GEOMAP		xgoMap)
	{
		return (XgoImport_GetLineSize (xgoMap.val));
	}

	public override bool
	Legend_Remove (
		GEOMAP		xgoMap,
		GEOLEGENDID	xgoLegendID)
	{
		// Legend methods forward the map and the legend ID without validation.
		return ((XgoLegend_Remove (xgoMap.val, xgoLegendID.val) != 0) ? true : false);
	}

	public override GEOLEGENDID
	Legend_GetFirst (
		GEOMAP		xgoMap)
	{
		GEOLEGENDID LgdID = new GEOLEGENDID ();
		LgdID.val = 0;
			
		// Starts a legend enumeration; Legend_GetNext takes the previous ID.
		LgdID.val = XgoLegend_GetFirst (xgoMap.val);
		return (LgdID);
	}

	public override GEOLEGENDID
	Legend_GetNext (
		GEOMAP		xgoMap,
		GEOLEGENDID	xgoLegendID)
	{
		GEOLEGENDID LgdID = new GEOLEGENDID ();
		LgdID.val = 0;
	
		LgdID.val = XgoLegend_GetNext (xgoMap.val, xgoLegendID.val);
		return (LgdID);
	}

	public override ushort
	Legend_GetKind (
		GEOMAP		xgoMap,
		GEOLEGENDID	xgoLegendID)
	{
		return (XgoLegend_GetKind (xgoMap.val, xgoLegendID.val));
	}

	public override int
	Legend_GetDataSize (
		GEOMAP		xgoMap,
		GEOLEGENDID	xgoLegendID)
	{
		return (XgoLegend_GetDataSize (xgoMap.val, xgoLegendID.val));
	}

	public override bool
	Legend_DrawInGraphics (
		GEOMAP				xgoMap,
		GEOLEGENDID			xgoLegendID,
		ref GEORemoteGraphics			graphic,
		System.Drawing.Rectangle					lprcDraw,
		double				fXRatio,
		double				fYRatio,
		System.Drawing.Color			crBackGroundColor)
	{
		GEOMAP ar = xgoMap;
		GEOLEGENDID ar2 = xgoLegendID;
		// The System.Drawing colour is converted to the engine's integer colour before the call is
		// forwarded.
		int ar3 = Module.DotNetColorToGCColorRef (ref crBackGroundColor);
		// Forwards to the overload that takes the integer colour; the remote graphic is passed by
		// ref.
		return (Legend_DrawInGraphics (ar, ar2, ref graphic, lprcDraw, fXRatio, fYRatio, ar3));
		
	}

	public override bool	 	
	Legend_DrawInGraphics (
		GEOMAP				xgoMap,
		GEOLEGENDID			xgoLegendID,
		ref System.Drawing.Graphics		graphic,
		System.Drawing.Rectangle				lprcDraw,
		double				fXRatio,
		double				fYRatio,
		System.Drawing.Color 			crBackGroundColor)
	{
		GEOMAP ar = xgoMap;
		GEOLEGENDID ar2 = xgoLegendID;
		// Same colour conversion as the remote overload, this time for a local Graphics.
		int ar3 = Module.DotNetColorToGCColorRef (ref crBackGroundColor);
		return (Legend_DrawInGraphics (ar, ar2, ref graphic, lprcDraw, fXRatio, fYRatio, ar3));
	}

	public override int
	Legend_ComputeTotalHeight (
		GEOMAP					xgoMap,
		GEOLEGENDID				xgoLegendID,
		GEORemoteGraphics			graphic,					// Graphic Environment to use
		int					lWidth)						// Width to use
	{
		// The graphic argument is not read; the height is measured on a local bitmap instead.
		GEOMAP ar = xgoMap;
		GEOLEGENDID ar2 = xgoLegendID;
		
		// The temporary bitmap is lWidth square in 24-bit RGB; a zero or negative lWidth makes the
		// Bitmap constructor throw ArgumentException.
		using (Bitmap bmpTmp = new Bitmap(lWidth,lWidth,System.Drawing.Imaging.PixelFormat.Format24bppRgb))
		using (Graphics g = System.Drawing.Graphics.FromImage(bmpTmp))
		{
			// Both using blocks dispose the Graphics and the bitmap after the inner call returns.
			return (Legend_ComputeTotalHeight (ar, ar2, g, lWidth));
		}
	}

	public unsafe override int
	Legend_ComputeTotalHeight (
	GEOMAP				xgoMap,
	GEOLEGENDID			xgoLegendID,
	System.Drawing.Graphics			graphic,
	int				lWidth)
	{
		// GetHdc locks the Graphics for GDI use, and the handle is cast to the native HDC pointer
		// type.
		HDC__*	hdc = (HDC__*) graphic.GetHdc ().ToInt32 ();
		int ret = XgoLegend_ComputeTotalHeight (xgoMap.val, xgoLegendID.val, hdc, lWidth);
		IntPtr ptr = new IntPtr ();
		ptr = new IntPtr (hdc);
		// ReleaseHdc has to follow GetHdc before the Graphics can be drawn on again; until then
		// GDI+ calls on it throw InvalidOperationException.
		graphic.ReleaseHdc (ptr);
		return (ret);
	}


	public override bool
	Legend_Open (
		GEOMAP				xgoMap,
		GEOLEGENDID			xgoLegendID,
		ushort				wOpenMode)
	{
		// wOpenMode is forwarded unchanged and the nonzero result becomes true.
		return (XgoLegend_Open (xgoMap.val, xgoLegendID.val, wOpenMode) != 0 ? true : false);
	}

	public override VLAYER_KIND
	VLayer_GetKind (
		GEOMAP		xgoMap,
		uint		wType,
		uint		wLayer,
		uint		wLogScale)
	{
		// Type, layer and scale are all narrowed to ushort, and the native kind is cast to
		// VLAYER_KIND as is.
		return ((VLAYER_KIND)(XgoVLayer_GetKind (xgoMap.val, (ushort)wType, (ushort)wLayer, (ushort)wLogScale)));
	}

	public override bool
	VLayer_SetKind (
		GEOMAP		xgoMap,
		uint		wType,
		uint		wLayer,
		uint		wLogScale,
		VLAYER_KIND		wKind)
	{
		// The kind enum is narrowed to ushort with the other arguments.
		return ((XgoVLayer_SetKind (xgoMap.val, (ushort)wType, (ushort)wLayer, (ushort)wLogScale, (ushort)wKind) != 0) ? true : false);
	}
	
	public override bool
	VLayer_IsUnique (
		GEOMAP		xgoMap,
		uint		wType,
		uint		wLayer)
	{
		return ((XgoVLayer_IsUnique (xgoMap.val, (ushort)wType, (ushort)wLayer) != 0) ? true : false);
	}

	public override bool
	VLayer_SetUnique (
		GEOMAP		xgoMap,
		uint		wType,
		uint		wLayer,
		bool		bUnique)
	{
		// bUnique becomes 1 or 0 after the ushort narrowing.
		return ((XgoVLayer_SetUnique (xgoMap.val, (ushort)wType, (ushort)wLayer, bUnique ? 1 : 0) != 0) ? true : false);
	}
	
	public override bool
	VLayer_SetLogScales (
		GEOMAP		xgoMap,
		uint		wType,
		uint		wLayer,
		uint		wMinLogScale,
		uint		wMaxLogScale)
	{
		// Minimum and maximum scales are narrowed but not compared with each other here.
		return ((XgoVLayer_SetLogScales (xgoMap.val, (ushort)wType, (ushort)wLayer, (ushort)wMinLogScale, (ushort)wMaxLogScale) != 0) ? true : false);
	}
	
	public override int
	VLayer_GetParametersSize (
		GEOMAP		xgoMap,
		uint		wType,
		uint		wLayer,
		uint		wLogScale)
	{
		// Returns the native size unchanged.
		return XgoVLayer_GetParametersSize (xgoMap.val, (ushort)wType, (ushort)wLayer, (ushort)wLogScale);
	}

	public override bool
	VLayer_Remove (
		GEOMAP		xgoMap,
		uint		wType,
		uint		wLayer)
	{
		return ((XgoVLayer_Remove(xgoMap.val, (ushort)wType, (ushort)wLayer) != 0) ? true : false);
	}
	
	public override bool
	VLayer_AddPropertyFields (
		GEOMAP		xgoMap,
		uint		wType,
		uint		wLayer)
	{
		return ((XgoVLayer_AddPropertyFields (xgoMap.val, (ushort)wType, (ushort)wLayer) != 0) ? true : false);
	}

	public override GEOLEGENDID
	VLayer_GetLegendID (
		GEOMAP		xgoMap,
		uint		wType,
		uint		wLayer)
	{
		GEOLEGENDID LgdID = new GEOLEGENDID ();
		LgdID.val = 0;
			
		// Returns the legend ID linked to the virtual layer; zero means none.
		LgdID.val = XgoVLayer_GetLegendID (xgoMap.val, (ushort)wType, (ushort)wLayer);
		return (LgdID);
	}

	public override int
	VLayer_GetPropertyField (
		GEOMAP							xgoMap,
		uint							wType,
		uint							wLayer,
		GEOVLAYER_PROPID				xgoVLayPropID) 
	{
		// The property ID's val is cast to uint for the native call, which keeps its bits.
		return (XgoVLayer_GetPropertyField (xgoMap.val, (ushort)wType, (ushort)wLayer, (uint) xgoVLayPropID.val));
	}

	public override uint
	VLayer_GetNumberOf (
		GEOMAP		xgoMap,
		uint		wType,
		uint		wSubType)
	{
		return (XgoVLayer_GetNumberOf (xgoMap.val, (ushort)wType, (ushort)wSubType));
	}

	public override bool	
	VLayer_EditParameters (
		GEOMAP				xgoMap,
		uint				wType,
		uint				wSubType,
		uint				wLogScale)
	{
		return ((XgoVLayer_EditParameters (xgoMap.val, (ushort)wType, (ushort)wSubType, (ushort)wLogScale) != 0) ? true : false);
	}
	
	public override GEODTMID
	Dtm_GetFirst (
		GEOMAP					xgoMap,
		int						lFlags)
	{
		GEODTMID xgoDTMID = new GEODTMID ();
		xgoDTMID.val = 0;
			
		// DTM enumeration: pass the previous ID and the same flags to Dtm_GetNext.
		xgoDTMID.val = XgoDtm_GetFirst (xgoMap.val, lFlags);
		return (xgoDTMID);
	}
		
	
	public override GEODTMID
	Dtm_GetNext (
		GEOMAP					xgoMap,
		GEODTMID				xgoPrevious,
		int						lFlags)
	{
		GEODTMID xgoDTMID = new GEODTMID ();
		xgoDTMID.val = 0;
			
		xgoDTMID.val = XgoDtm_GetNext (xgoMap.val, xgoPrevious.val, lFlags);
		return (xgoDTMID);
	}
	
	public override int
	Dtm_Delete (
		GEOMAP					xgoMap,
		GEODTMID				xgoDtmID)
	{
		// The DTM methods below return the native int result as is, with no validation.
		return (XgoDtm_Delete (xgoMap.val, xgoDtmID.val));
	}	

	public override int 
	Dtm_Load (
		GEOMAP					xgoMap,
		GEODTMID				xgoDtmID)
	{
		return (XgoDtm_Load (xgoMap.val, xgoDtmID.val));
	}	
	
	public override int
	Dtm_Unload (
		GEOMAP					xgoMap,
		GEODTMID				xgoDtmID)
	{
		return (XgoDtm_Unload (xgoMap.val, xgoDtmID.val));
	}	
	
	public override int
	Dtm_Save (
		GEOMAP					xgoMap,
		GEODTMID				xgoDtmID)
	{
		return (XgoDtm_Save (xgoMap.val, xgoDtmID.val));
	}

	public override int
	Dtm_RemoveFile (
		GEOMAP					xgoMap,
		GEODTMID				xgoDtmID,
		int						lFile)
	{
		// lFile is forwarded unchanged.
		return (XgoDtm_RemoveFile (xgoMap.val, xgoDtmID.val, lFile));
	}

	public override int
	Dtm_NumberOfFiles (
		GEOMAP					xgoMap,
		GEODTMID				xgoDtmID)
	{
		return (XgoDtm_NumberOfFiles (xgoMap.val, xgoDtmID.val));
	}

	public override GEOPRINTCONFIG
	Print_GetFirstConfig (
		GEOMAP			xgoMap)
	{
		GEOPRINTCONFIG xgoConfig = new GEOPRINTCONFIG ();
		xgoConfig.val = 0;
			
		// Print configurations are enumerated per map; Print_GetNextConfig takes the previous one.
		xgoConfig.val = XgoPrint_GetFirstConfig (xgoMap.val);
		return (xgoConfig);
	}

	public override GEOPRINTCONFIG
	Print_GetNextConfig (
		GEOMAP			xgoMap,
		GEOPRINTCONFIG 	xgoPrevious)
	{
		GEOPRINTCONFIG xgoConfig = new GEOPRINTCONFIG ();
		xgoConfig.val = 0;
			
		xgoConfig.val = XgoPrint_GetNextConfig (xgoMap.val, xgoPrevious.val);
		return (xgoConfig);
	}	
	
	public override GEOPRINT
	Print_GetConfigFromID (
		GEOMAP			xgoMap,
		GEOPRINTCONFIG	xgoConfig)
	{
		GEOPRINT xgoPrint = new GEOPRINT ();
		xgoPrint.val = 0;
			
		// Turns a configuration ID into a GEOPRINT object; Print_ReleaseConfig releases it.
		xgoPrint.val = XgoPrint_GetConfigFromID (xgoMap.val, xgoConfig.val);
		return (xgoPrint);
	}

	public override GEOPRINT 
	Print_CreateConfig (
		GEOMAP			xgoMap)
	{	
		GEOPRINT xgoPrint = new GEOPRINT ();
		xgoPrint.val = 0;
			
		// Creates a new print object for the map through the engine.
		xgoPrint.val = XgoPrint_CreateConfig (xgoMap.val);
		return (xgoPrint);
	}	
	
	public override bool
	Print_RemoveConfig (
		GEOMAP			xgoMap,
		GEOPRINTCONFIG	xgoPrintConfig)
	{
		return ((XgoPrint_RemoveConfig (xgoMap.val, xgoPrintConfig.val) != 0) ? true : false);
	}

	public override void
	Print_ReleaseConfig (
		GEOPRINT		xgoPrint)
	{
		XgoPrint_ReleaseConfig (xgoPrint.val);
	}

	public override void
	Print_PrintConfig (
		GEOPRINT		xgoPrint)
	{
		XgoPrint_PrintConfig (xgoPrint.val);
	}

	public unsafe override bool
	Print_SetPrinterDC (
		GEOPRINT		xgoPrint,
		int				hPrnDC)							//HDC DC de l'imprimante (MFC = CDC::GetSafeHdc)
		{
	// hPrnDC is carried as an int and passed through unchanged.
	return ((XgoPrint_SetPrinterDC (xgoPrint.val, hPrnDC) != 0) ? true : false);
		}
	
	public override bool
	Print_DrawInGraphics (
		GEOPRINT		xgoPrint,
		ref GEORemoteGraphics graphic,
		double			fXRatio,
		double			fYRatio,
		System.Drawing.Point			ptCenter,
		System.Drawing.Rectangle			rcDraw,
		int				lFlags,
		System.Drawing.Color 			crBackgroundColor)
	{
		// Passes rcDraw to the remote graphic first, then renders locally into a bitmap the size
		// of rcDraw. A zero width or height makes the Bitmap constructor throw before the try.
		graphic.SetBounds(rcDraw);
		BinaryFormatter binary = new BinaryFormatter();

		Bitmap bmp = new Bitmap(rcDraw.Width,rcDraw.Height,System.Drawing.Imaging.PixelFormat.Format24bppRgb);

		Graphics gra = null;
		try {
			gra = Graphics.FromImage(bmp);
			// Draws through the overload that takes a local Graphics; its result is what this
			// method returns.
			bool b = Print_DrawInGraphics (xgoPrint, ref gra, fXRatio, fYRatio, ptCenter, rcDraw, lFlags, crBackgroundColor);

			using (MemoryStream stream = new MemoryStream()) {
				// BinaryFormatter serializes the finished bitmap, so the remote object receives a
				// byte image rather than a live Graphics.
				binary.Serialize(stream, bmp);
				// GetBuffer returns the stream's internal array without copying, and that array
				// can be longer than the bytes written.
				graphic.SetBuffer(stream.GetBuffer());
			}
			return b;
		}
		finally {
			// The finally block disposes the Graphics and the bitmap whether drawing or
			// serialization returns or throws.
			if (gra != null)
				gra.Dispose();
			bmp.Dispose();
		}
	}

	public override bool 
	Print_DrawInGraphics (
		GEOPRINT		xgoPrint,
		ref GEORemoteGraphics graphic,
		double			fXRatio,
		double			fYRatio,
		System.Drawing.Point			ptCenter,
		System.Drawing.Rectangle			rcDraw,
		int				lFlags)
	{
		// Same steps as the overload above, without a background colour.
		graphic.SetBounds(rcDraw);
		BinaryFormatter binary = new BinaryFormatter();

		Bitmap bmp = new Bitmap(rcDraw.Width,rcDraw.Height,System.Drawing.Imaging.PixelFormat.Format24bppRgb);

		Graphics gra = null;
		try {
			gra = Graphics.FromImage(bmp);
			bool b = Print_DrawInGraphics (xgoPrint, ref gra, fXRatio, fYRatio, ptCenter, rcDraw, lFlags);

			using (MemoryStream stream = new MemoryStream()) {
				binary.Serialize(stream, bmp);
				graphic.SetBuffer(stream.GetBuffer());
			}
			return b;
		}
		finally {
			if (gra != null)
				gra.Dispose();
			bmp.Dispose();
		}
	}

	public override int
	Print_NumberOfObjects (
		GEOPRINT		xgoPrint)
	{
		// Print objects are reached by number or by ID through the methods below.
		return (XgoPrint_NumberOfObjects (xgoPrint.val));
	}

	public override GEOPRINTOBJECT
	Print_ObjectFromNumber (
		GEOPRINT		xgoPrint,
		int				lNumber)
	{
		GEOPRINTOBJECT xgoPrintObject = new GEOPRINTOBJECT ();
		xgoPrintObject.val = 0;
			
		// lNumber is forwarded unchanged; the range comes from Print_NumberOfObjects.
		xgoPrintObject.val = XgoPrint_ObjectFromNumber (xgoPrint.val, lNumber);
		return (xgoPrintObject);
	}

	public override GEOPRINTOBJECT
	Print_ObjectFromID (
		GEOPRINT		xgoPrint,
		int				lObjectID)
	{
		GEOPRINTOBJECT xgoPrintObject = new GEOPRINTOBJECT ();
		xgoPrintObject.val = 0;
			
		xgoPrintObject.val = XgoPrint_ObjectFromID (xgoPrint.val, lObjectID);
		return (xgoPrintObject);
	}

	public override bool
	Print_RemoveObject (
		GEOPRINT		xgoPrint,
		int				lObjectID)
	{
		return ((XgoPrint_RemoveObject (xgoPrint.val, lObjectID) != 0) ? true : false);
	}

	public override int
	Print_GetObjectKind (
		GEOPRINT		xgoPrint, 
		GEOPRINTOBJECT	xgoPrintObject)
	{
		return (XgoPrint_GetObjectKind (xgoPrint.val, xgoPrintObject.val));
	}

	public override int
	Print_GetObjectID (
		GEOPRINT		xgoPrint, 
		GEOPRINTOBJECT	xgoPrintObject)
	{
		return (XgoPrint_GetObjectID (xgoPrint.val, xgoPrintObject.val));
	}

	public override int
	Print_GetPropertySize (
		GEOPRINT		xgoPrint, 
		GEOPRINTOBJECT	xgoPrintObject,
		int				lPropID)
	{
		return (XgoPrint_GetPropertySize (xgoPrint.val, xgoPrintObject.val, lPropID));
	}

	public override bool
	Print_SetZoomRatio (
		GEOPRINT		xgoPrint,
		double			fXRatio,
		double			fYRatio)						//Expansion vertical
	{
		// Both ratios are forwarded as doubles; the getter below returns a single double.
		return ((XgoPrint_SetZoomRatio (xgoPrint.val, fXRatio, fYRatio) != 0) ? true : false);
	} 

	public override double
	Print_GetZoomRatio (
		GEOPRINT		xgoPrint)
	{
		return (XgoPrint_GetZoomRatio (xgoPrint.val));
	}

	public override int
	Print_GetPageCount (
		GEOPRINT		xgoPrint)
	{
		return (XgoPrint_GetPageCount (xgoPrint.val));
	}	

	public override bool
	Print_SetPageCount (
		GEOPRINT		xgoPrint,
		int				lNrPages)
	{
		// lNrPages is forwarded unchanged.
		return  ((XgoPrint_SetPageCount (xgoPrint.val, lNrPages) != 0) ? true : false);
	}

	public override bool
	Print_SetPage (
		GEOPRINT		xgoPrint,
		int				lPage,
		int				lXSubPage,
		int				lYSubPage)
	{
		// Page and sub-page numbers pass straight through.
		return ((XgoPrint_SetPage (xgoPrint.val, lPage, lXSubPage, lYSubPage) != 0) ? true : false);
	}	

	public unsafe override int
	MapView_GetFirst (
		GEOMAP		xgoMapID)
	{
		// Map views are enumerated by window handle; pass the previous handle to MapView_GetNext.
		return (XgoMapView_GetFirst (xgoMapID.val));
	}

	public unsafe override int
	MapView_GetNext (
		GEOMAP		xgoMapID,
		int			hWndView)
	{
		return (XgoMapView_GetNext (xgoMapID.val, hWndView));
	}

	public unsafe override int
	MapView_Open (
		GEOMAP		xgoMapID)
	{
		// Returns the window handle of the view opened by the engine.
		return (XgoMapView_Open (xgoMapID.val));
	}

	public unsafe override void
	MapView_Close (
		GEOMAP		xgoMapID,
		int			hWndView)
	{
		XgoMapView_Close (xgoMapID.val, hWndView);
	}

	public unsafe override int
	MapView_GetActive (
		GEOMAP		xgoMapID)
	{
		return (XgoMapView_GetActive (xgoMapID.val));
	}

	public unsafe override void
	MapView_SetActive (
		GEOMAP		xgoMapID,
		int			hWndView)
	{
		XgoMapView_SetActive (xgoMapID.val, hWndView);
	}

	public unsafe override GEOTABID
	MapView_GetTab (
		GEOMAP		xgoMapID,
		int			hWndView)
	{
		GEOTABID xgoTabID = new GEOTABID ();
		xgoTabID.val = 0;
			
		// Returns the tab bound to a view window.
		xgoTabID.val = XgoMapView_GetTab (xgoMapID.val, hWndView);
		return (xgoTabID);
	}
	
	public override GEOCHARTID
	Chart_GetFirst (
		GEOMAP					xgoMap)
	{
		GEOCHARTID xgoChartID = new GEOCHARTID ();
		xgoChartID.val = 0;
			
		// Charts are enumerated per map; Chart_GetNext takes the previous ID.
		xgoChartID.val = XgoChart_GetFirst (xgoMap.val);
		return (xgoChartID);
	}
	
	public override GEOCHARTID
	Chart_GetNext (
		GEOMAP					xgoMap,
		GEOCHARTID				lPreviousID)
	{
		GEOCHARTID xgoChartID = new GEOCHARTID ();
		xgoChartID.val = 0;
			
		xgoChartID.val = XgoChart_GetNext (xgoMap.val, lPreviousID.val);
		return (xgoChartID);
	}
	

	public override bool
	Chart_GetName (
		GEOMAP					xgoMap,
		GEOCHARTID				lChartID,
		ref string					szName,
		int						lLength)
	{
		GEOMAP ar = xgoMap;
		GEOCHARTID ar2 = lChartID;
	// Forwards to the overload without lLength, so the length argument is not used here.
	return (Chart_GetName (ar, ar2, ref szName));
	}
	
	public override bool		
	Chart_OpenExt (
		GEOMAP					xgoMap,
		GEOCHARTID				lChartID,
		ushort					wOpenMode)
	{
		// wOpenMode is forwarded unchanged.
		return (XgoChart_OpenExt (xgoMap.val, lChartID.val, wOpenMode) != 0 ? true : false);
	}
	
	public override bool		
	Chart_IsOpen (
		GEOMAP					xgoMap,
		GEOCHARTID				lChartID)
	{
		return ((XgoChart_IsOpen (xgoMap.val, lChartID.val) != 0) ? true : false);
	}
	
	public override bool
	Chart_Open (
		GEOMAP					xgoMap,
		GEOCHARTID				lChartID)
	{
		return ((XgoChart_Open (xgoMap.val, lChartID.val) != 0) ? true : false);
	}
	
	public override bool
	Chart_Close (
		GEOMAP					xgoMap,
		GEOCHARTID				lChartID)
	{
		return ((XgoChart_Close (xgoMap.val, lChartID.val) != 0) ? true : false);
	}
	
	public override bool
	Tabs_Delete (
		GEOMAP					xgoMapID,
		GEOTABID				xgoTabID)
	{
		return ((XgoTabs_Delete (xgoMapID.val, xgoTabID.val) != 0) ? true : false);
	}
	
	
	public override GEOTABID
	Tabs_GetFirst (
		GEOMAP					xgoMapID,
		TAB_FLAGS				lFlags)							// une ou plusieurs des valeur XGO_TAB_FLAGS
	{
		GEOTABID xgoTabID = new GEOTABID ();
		xgoTabID.val = 0;
			
		// The TAB_FLAGS enum is cast to int for the native call.
		xgoTabID.val = XgoTabs_GetFirst (xgoMapID.val, (int)lFlags);
		return (xgoTabID);
	}
	
	public override GEOTABID
	Tabs_GetNext (
		GEOMAP					xgoMapID,
		GEOTABID				xgoTabID,
		TAB_FLAGS				lFlags)							// une ou plusieurs des valeur XGO_TAB_FLAGS
	{
		GEOTABID xgoTabID1 = new GEOTABID ();
		xgoTabID1.val = 0;
			
		// Continues the tab walk with the same flag cast.
		xgoTabID1.val = XgoTabs_GetNext (xgoMapID.val, xgoTabID.val, (int)lFlags);
		return (xgoTabID1);
	}
	
	public override GEOTABID
	Tabs_GetCurrent (
		GEOMAP					xgoMapID)
	{
		GEOTABID xgoTabID = new GEOTABID ();
		xgoTabID.val = 0;
			
		xgoTabID.val = XgoTabs_GetCurrent (xgoMapID.val);
		return (xgoTabID);

	}
	
	public override bool
	Tabs_SetCurrent (
		GEOMAP					xgoMapID,
		GEOTABID				xgoTabID)
	{
		return ((XgoTabs_SetCurrent (xgoMapID.val, xgoTabID.val) != 0) ? true : false);
	}

	public override bool
	Tabs_Record (
		GEOMAP					xgoMapID,
		GEOTABID				xgoTabID)
	{
		return ((XgoTabs_Record (xgoMapID.val, xgoTabID.val) != 0) ? true : false);
	}

	public override bool
	Tabs_UpdateInterface (
		GEOMAP					xgoMapID)
	{
		return ((XgoTabs_UpdateInterface (xgoMapID.val) != 0) ? true : false);
	}	

	public override bool
	Tabs_Refresh (
		GEOMAP					xgoMapID)
	{
		return ((XgoTabs_Refresh (xgoMapID.val) != 0) ? true : false);
	}	

	public override bool
	Tabs_None (
		GEOMAP					xgoMapID)
	{
		return ((XgoTabs_None (xgoMapID.val) != 0) ? true : false);
	}	

	public override bool
	Tabs_GetVisibility (
		GEOMAP					xgoMapID,
		GEOTABID				xgoTabID,
		uint					wType,
		uint					wSubType)
	{
		// Type and subtype are narrowed to ushort before the call.
		return ((XgoTabs_GetVisibility (xgoMapID.val, xgoTabID.val, (ushort)wType, (ushort)wSubType) != 0) ? true : false);
	}

	public override bool
	Tabs_SetVisibility (
		GEOMAP					xgoMapID,
		GEOTABID				xgoTabID,
		uint					wType,
		uint					wSubType,
		bool					bVisible)
	{
		// bVisible becomes 1 or 0 after the narrowing.
		return ((XgoTabs_SetVisibility (xgoMapID.val, xgoTabID.val, (ushort)wType, (ushort)wSubType, bVisible ? 1 : 0) != 0) ? true : false);
	}	

	public override bool
	Tabs_IsVisible (
		GEOMAP					xgoMapID,
		GEOTABID				xgoTabID)
	{
		return ((XgoTabs_IsVisible (xgoMapID.val, xgoTabID.val) != 0) ? true : false);
	}	

	public override bool
	Pos_Delete (
		GEOMAP					xgoMapID,
		GEOPOSID				posID)
	{
		return ((XgoPos_Delete (xgoMapID.val, posID.val) != 0) ? true : false);
	}

	public override GEOPOSID
	Pos_GetFirst (
		GEOMAP					xgoMapID,
		POS_SEEKING_FLAGS		lFlags)
	{
		GEOPOSID posID = new GEOPOSID ();
		posID.val = 0;
			
		// POS_SEEKING_FLAGS is cast to int; Pos_GetNext takes the previous ID.
		posID.val = XgoPos_GetFirst (xgoMapID.val, (int)lFlags);
		return (posID);
	}

	public override GEOPOSID
	Pos_GetNext (
		GEOMAP					xgoMapID,
		GEOPOSID				posID,
		POS_SEEKING_FLAGS		lFlags)
	{
		GEOPOSID posID1 = new GEOPOSID ();
		posID1.val = 0;
			
		posID1.val = XgoPos_GetNext (xgoMapID.val, posID.val, (int)lFlags);
		return (posID1);
	}

	public override bool
	Pos_SetCurrent (
		GEOMAP					xgoMapID,
		GEOPOSID				posID)
	{
		return ((XgoPos_SetCurrent (xgoMapID.val, posID.val) != 0) ? true : false);
	}

	public unsafe override GEOMAP
	GetMapFromWindow (int hWndMap)
	{
		GEOMAP mapID = new GEOMAP ();
		mapID.val = 0;
			
		// Maps a window handle back to its map; zero means no map was found.
		mapID.val = XgoGetMapFromWindow (hWndMap);
		return (mapID);
	}	

	public unsafe override int
	GetMapClientWindow (
		GEOMAP					xgoMap)
	{
		return (XgoGetMapClientWindow (xgoMap.val));
	}

	public unsafe override int
	GetValtaVoWindow ()
	{
		return (XgoGetValtaVoWindow ());
	}	
	
	public override APPLICATIONCTX
	GetApplicationContext ()
	{
		// The native context value is widened to ulong before being cast to APPLICATIONCTX.
		return ((APPLICATIONCTX) (ulong)XgoGetApplicationContext ());
	}

	public unsafe override int
	GetValtaVoClientWindow ()
	{
		return (XgoGetValtaVoClientWindow ());
	}	

	public unsafe override int
	GetMapWindow (
		GEOMAP					xgoMap)
	{
		return (XgoGetMapWindow (xgoMap.val));
	}
	
	public unsafe override int
	GetValtaVoInstance ()
	{
		return (XgoGetValtaVoInstance ());
	}	


	// CONTROLBOX interface
	
	public override bool
	InfoBox_SetOptions (
		GEOMAP				xgoMap,
		int					lFlags)
	{
		// lFlags is forwarded unchanged for the map's info box.
		return ((XgoInfoBox_SetOptions (xgoMap.val, lFlags) != 0) ? true : false);
	}
	
	public override int
	InfoBox_GetOptions (
		GEOMAP				xgoMap)
	{
		return (XgoInfoBox_GetOptions (xgoMap.val));
	}
	
	public override bool
	InfoBox_SetVisibility (
		GEOMAP			xgoMap,
		uint			wType,
		uint			wSubType,
		int				lFieldID,
		bool			bVisible)
	{
		// Type and subtype are narrowed to ushort and bVisible becomes 1 or 0.
		return ((XgoInfoBox_SetVisibility (xgoMap.val, (ushort)wType, (ushort)wSubType, lFieldID, bVisible ? 1 : 0) != 0) ? true : false);
	}
		
	public override bool
	InfoBox_IsFieldVisible (
		GEOMAP		xgoMapID,
		uint		wType,
		uint		wSubType,
		int			lFieldID)
	{
		return ((XgoInfoBox_IsFieldVisible (xgoMapID.val, (ushort)wType, (ushort)wSubType, lFieldID) != 0) ? true : false);
	}
	
	public unsafe override bool
	AddOn_RegisterAdvise (
		int				hXgoInst,				// Handle sur .DLL openGIS
		int				lFlags)
	{
		// hXgoInst and lFlags go straight to the registration call; AddOn_UnRegisterAdvise undoes
		// it with the same arguments.
		return ((XgoAddOn_RegisterAdvise (hXgoInst, lFlags) != 0) ? true : false);
	}
	
	public unsafe override bool
	AddOn_UnRegisterAdvise (
		int				hXgoInst,				// Handle sur .DLL openGIS
		int				lFlags)
	{
		return ((XgoAddOn_UnRegisterAdvise (hXgoInst, lFlags) != 0) ? true : false);
	}

	public override bool
	LoadVALTAVO ()
	{
		// LoadVALTAVO and UnloadVALTAVO take no arguments and return the native success code.
		return ((XgoLoadVALTAVO () != 0) ? true : false);
	}
	
	public override bool
	UnloadVALTAVO ()
	{
		return ((XgoUnloadVALTAVO () != 0) ? true : false);
	}

	// DASHEDLINES interface
	
	public override GEODASHDOTID				
	DashDot_GetFirst (
		GEOMAP					xgoMap)
	{
		GEODASHDOTID DashDotID = new GEODASHDOTID ();
		DashDotID.val = 0;
			
		// Dash patterns are enumerated per map; DashDot_GetNext takes the previous ID.
		DashDotID.val = XgoDashDot_GetFirst (xgoMap.val);
		return (DashDotID);
	}

	public override GEODASHDOTID
	DashDot_GetNext (			
		GEOMAP					xgoMap,
		GEODASHDOTID			lPreviousDashedLine)
	{
		GEODASHDOTID DashDotID = new GEODASHDOTID ();
		DashDotID.val = 0;
			
		DashDotID.val = XgoDashDot_GetNext (xgoMap.val, lPreviousDashedLine.val);
		return (DashDotID);
	}

	public override bool
	DashDot_Remove (
		GEOMAP					xgoMap,
		GEODASHDOTID			lDashedLineID)
	{
		return ((XgoDashDot_Remove (xgoMap.val, lDashedLineID.val) != 0) ? true : false);
	}	
	
	public override void
	DashDot_Empty (
		GEOMAP					xgoMap)
	{
		// Clears the map's dash patterns with no result.
		XgoDashDot_Empty (xgoMap.val);
	}

	public unsafe override GEODASHDOTID
	DashDot_DlgCreateNew (
		GEOMAP					xgoMap,
		int						hWndParent)
	{
		GEODASHDOTID DashDotID = new GEODASHDOTID ();
		DashDotID.val = 0;
			
		// hWndParent is passed to the native dialog call; a zero ID means no pattern was created.
		DashDotID.val = XgoDashDot_DlgCreateNew (xgoMap.val, hWndParent);
		return (DashDotID);
	}
	
	public unsafe override bool
	DashDot_DlgModify (
		GEOMAP					xgoMap,
		int						hWndParent,
		GEODASHDOTID			DashID)
	{
		return ((XgoDashDot_DlgModify (xgoMap.val, hWndParent, DashID.val) != 0) ? true : false);
	}
	
	public override GEODASHEDLINES
	DashLines_Create (
		GEOMAP					xgoMap)
	{
		GEODASHEDLINES DashID = new GEODASHEDLINES ();
		DashID.val = 0;
			
		// Creates a dashed-lines handle; DashLines_Destroy releases it.
		DashID.val = XgoDashLines_Create (xgoMap.val);
		return (DashID);
	}	
	
	public override int
	DashLines_NumberOfLines (
		GEODASHEDLINES		hdlData)
	{
		return (XgoDashLines_NumberOfLines (hdlData.val));
	}	

	public override void 
	DashLines_Destroy (
		GEODASHEDLINES 		hdlData)
	{
		XgoDashLines_Destroy (hdlData.val);
	}

	public override void					
	Sheet_SetLocalFieldsVisibility (
		GEOMAP					xgoMap,
		bool					bVisible)
	{
		// bVisible becomes 1 or 0; Sheet_GetLocalFieldsVisibility reads it back.
		XgoSheet_SetLocalFieldsVisibility (xgoMap.val, bVisible ? 1 : 0);
	}

	public override bool
	Sheet_GetLocalFieldsVisibility (
		GEOMAP					xgoMap)
	{
		return ((XgoSheet_GetLocalFieldsVisibility (xgoMap.val) != 0) ? true : false);
	}

	public override GEOFIELDSDEFAULT
	FieldDefault_Create (
		GEOMAP			xgoMap)
	{
		GEOFIELDSDEFAULT fldsDefault = new GEOFIELDSDEFAULT ();
		fldsDefault.val = 0;
			
		// Creates a field-defaults handle; FieldDefault_Destroy releases it.
		fldsDefault.val = XgoFieldDefault_Create (xgoMap.val);
		return (fldsDefault);
	}	
	
	public override void
	FieldDefault_Destroy (
		GEOFIELDSDEFAULT	xgoFldsDefault)
	{
		XgoFieldDefault_Destroy (xgoFldsDefault.val);
	}	
	
	public override void		
	FieldDefault_Save (
		GEOFIELDSDEFAULT	xgoFldsDefault)
	{
		XgoFieldDefault_Save (xgoFldsDefault.val);
	}

	public override bool
	FieldDefault_IsUsed (
		GEOFIELDSDEFAULT	xgoFldsDefault,
		uint				wType,
		uint				wSubType,
		int					xgoFieldID)
	{
		// Type and subtype are narrowed to ushort before the lookup.
		return ((XgoFieldDefault_IsUsed (xgoFldsDefault.val, (ushort)wType, (ushort)wSubType, xgoFieldID) != 0) ? true : false);
	}
	
	public override bool
	FieldDefault_Remove (
		GEOFIELDSDEFAULT	xgoFldsDefault,
		uint				wType,
		uint				wSubType,
		int					xgoFieldID)
	{
		return ((XgoFieldDefault_Remove (xgoFldsDefault.val, (ushort)wType, (ushort)wSubType, xgoFieldID) != 0) ? true : false);
	}
	
	public override bool
	MapPreview_Exists (
		GEOMAP			xgoMap)
	{
		return ((XgoMapPreview_Exists (xgoMap.val) != 0) ? true : false);
	}
	
	public override bool
	MapPreview_Create (
		GEOMAP			xgoMap)
	{
		return ((XgoMapPreview_Create (xgoMap.val) != 0) ? true : false);
	}
	
	public unsafe override bool
	MapPreview_DrawInDC (
		GEOMAP			xgoMap,
		int	hDC,
		int				lFlags)
	{
		// hDC is carried as an int and drawn into by the engine.
		return ((XgoMapPreview_DrawInDC (xgoMap.val, hDC, lFlags) != 0) ? true : false);
	}	
	
	public override GEOPREFERENCESINFO
	Preferences_Create (
		GEOMAP					xgoMap)
	{
		GEOPREFERENCESINFO prefsinfo = new GEOPREFERENCESINFO ();
		prefsinfo.val = 0;
			
		// Creates a preferences handle; Preferences_Destroy releases it and bSave picks whether it
		// is saved first.
		prefsinfo.val = XgoPreferences_Create (xgoMap.val);
		return (prefsinfo);
	}	

	public override void		
	Preferences_Destroy (
		GEOPREFERENCESINFO lpPrefs,
		bool			bSave)
	{
		XgoPreferences_Destroy (lpPrefs.val, bSave ? 1 : 0);
	}
	
	// DOMAIN interface
	
	public override int				
	FieldKind_GetFirst ()
	{
		// Field kinds and subtype kinds are enumerated by int; pass the previous kind to the
		// matching GetNext.
		return (XgoFieldKind_GetFirst());
	}

	public override int				
	FieldKind_GetNext (
		int						lPrevKind)
	{
		return (XgoFieldKind_GetNext (lPrevKind));
	}

	public override int
	SubTypeKind_GetFirst ()
	{
		return (XgoSubTypeKind_GetFirst());
	}

	public override int
	SubTypeKind_GetNext (
		int						lPreviousKind)
	{
		return (XgoSubTypeKind_GetNext (lPreviousKind));
	}
	
	public unsafe override void			
	Toolbar_Delete (
		int						hWndBar)
	{
		// Toolbar methods take the bar's window handle as an int.
		XgoToolbar_Delete (hWndBar);
	}

	public unsafe override void			
	Toolbar_Show (
		int						hWndBar,
		bool					bShow)
	{
		XgoToolbar_Show (hWndBar, bShow ? 1 : 0);
	}

	public unsafe override void
	Toolbar_Dock (
		int						hWndBar,
		uint					iDockSide)
	{
		XgoToolbar_Dock (hWndBar, iDockSide);
	}

	public override char
	Separator_Set (
		char		cNewSeparator)
	{
		return ((char) XgoSeparator_Set ((sbyte)cNewSeparator));
	}

	public override char
	Separator_Get ()
	{
		// The native sbyte is cast to char, so negative values map into the U+FF80 to U+FFFF
		// range.
		return ((char) XgoSeparator_Get ());
	}

	public override GEOGEOMETRY
	Geom_GetFromObject (
		GEOMAP				xgoMapID,
		GEOOBJECT			xgoObject)
	{
		GEOGEOMETRY xgoGeometry  = new GEOGEOMETRY ();
		xgoGeometry.val = 0;
			
		// Returns the object's geometry handle without validation.
		xgoGeometry.val = XgoGeom_GetFromObject (xgoMapID.val, xgoObject.val);
		return (xgoGeometry);
	}	

	public override bool
	Geom_SetToObject (
		GEOMAP				xgomap,
		GEOGEOMETRY			xgoGeometry,
		GEOOBJECT			xgoObject)
	{
		return ((XgoGeom_SetToObject (xgomap.val, xgoGeometry.val, xgoObject.val) != 0) ? true : false);
	}
	
	public override GEOGEOMETRY
	Geom_Create (
		GEOMETRY_KIND		 	kind)
	{
		GEOGEOMETRY xgoGeometry = new GEOGEOMETRY ();
		xgoGeometry.val = 0;
			
		// The GEOMETRY_KIND enum is cast to int for the native call.
		xgoGeometry.val = XgoGeom_Create ((int) kind);
		return (xgoGeometry);
	}	
	
	public override bool
	Geom_Destroy (	GEOGEOMETRY		xgoGeometry)
	{
		return ((XgoGeom_Destroy (xgoGeometry.val) != 0) ? true : false);
	}
	
	public override GEOMETRY_KIND
	Geom_GetKind (	
		GEOGEOMETRY		 	xgoGeometry)
	{
		// The native kind is cast to GEOMETRY_KIND as is.
		return ((GEOMETRY_KIND) XgoGeom_GetKind (xgoGeometry.val));
	}

	public override uint
	Geom_PartsCount (
		GEOGEOMETRY		 	xgoGeometry)
	{
		return (XgoGeom_PartsCount (xgoGeometry.val));
	}	

	public override GEOGEOMETRY
	Geom_GetPart (
		GEOGEOMETRY		 	xgoGeometry,
		uint			 	ulPartIndex0)
	{
		GEOGEOMETRY xgoPartGeometry = new GEOGEOMETRY ();
		xgoPartGeometry.val = 0;
		
		// The part index is forwarded unchanged; the range comes from Geom_PartsCount.
		xgoPartGeometry.val = XgoGeom_GetPart (xgoGeometry.val, ulPartIndex0);
		return (xgoPartGeometry);
	}
	
	public override bool
	Geom_AddPart (
		GEOGEOMETRY			xgoGeometry,
		GEOGEOMETRY			xgoPartGeometry,
		GEOM_ADD		lFlags)
	{
		// The GEOM_ADD flags are cast to int before the call.
		return ((XgoGeom_AddPart (xgoGeometry.val, xgoPartGeometry.val, (int)lFlags) != 0) ? true : false); 	
	}
	
	public override bool
	Geom_RemovePart (
		GEOGEOMETRY		 	xgoGeometry,
		uint			 	ulPartIndex0)
	{
		return ((XgoGeom_RemovePart (xgoGeometry.val, ulPartIndex0) != 0) ? true : false);
	}
	
	public override uint
	Geom_PointsCount (
		GEOGEOMETRY		 	xgoGeometry,
		uint			 	ulPartIndex0)
	{
		// Counts the points of one part, selected by index.
		return (XgoGeom_PointsCount (xgoGeometry.val, ulPartIndex0));
	}
	
	public override bool
	Geom_RemovePoint (
		GEOGEOMETRY		 	xgoGeometry,
		uint			 	ulPartIndex0,
		uint			 	ulPointIndex0)
	{
		return ((XgoGeom_RemovePoint (xgoGeometry.val, ulPartIndex0, ulPointIndex0) != 0) ? true : false);
	}
	
	public override int
	Geom_Correct (
		GEOGEOMETRY		 	xgoGeometry,
		GEOM_CORRECT		lFlags)
	{
		// Returns the native int result with the GEOM_CORRECT flags cast to int.
		return (XgoGeom_Correct (xgoGeometry.val, (int)lFlags)); 		
	}

	public override bool
	Geom_Copy (
		GEOGEOMETRY		 	xgoGeometrySrc,
		GEOGEOMETRY		 	xgoGeometryDest)
	{
		// Copies from the first handle into the second.
		return ((XgoGeom_Copy (xgoGeometrySrc.val, xgoGeometryDest.val) != 0) ? true : false);
	}
	
	public override bool
	Geom_Reverse (
		GEOGEOMETRY		 	xgoGeometry)
	{
		return ((XgoGeom_Reverse (xgoGeometry.val) != 0) ? true : false);
	}
	
	public override double
	Geom_GetArea (
		GEOGEOMETRY		 	xgoGeometry)
	{
		return (XgoGeom_GetArea (xgoGeometry.val));
	}
	
	public override double
	Geom_GetLength (
		GEOGEOMETRY		 	xgoGeometry)
	{
		return (XgoGeom_GetLength (xgoGeometry.val));
	}
	
	public override bool
	Geom_DoesIntersect (
		GEOGEOMETRY		 	xgoGeometry1,
		GEOGEOMETRY		 	xgoGeometry2)
	{
		return ((XgoGeom_DoesIntersect (xgoGeometry1.val, xgoGeometry2.val) != 0) ? true : false);
	}
	
	public override bool
	Geom_IsIncluded (
		GEOGEOMETRY		 	xgoGeometry1,
		GEOGEOMETRY		 	xgoGeometry2,
		GEOM_INCLUDE		lFlags)
	{
		return ((XgoGeom_IsIncluded (xgoGeometry1.val, xgoGeometry2.val, (int)lFlags) != 0) ? true : false); 		
	}
	
	public override uint
	Geom_Distance (
		GEOGEOMETRY		 	xgoGeometry1,
		GEOGEOMETRY		 	xgoGeometry2)
	{
		// Returns the native distance as a uint.
		return (XgoGeom_Distance (xgoGeometry1.val, xgoGeometry2.val));
	}
	
	public override GEOGEOMETRY
	Geom_Union (
		GEOGEOMETRY		 	xgoGeometry1,
		GEOGEOMETRY		 	xgoGeometry2)
	{
		GEOGEOMETRY xgoGeometry = new GEOGEOMETRY ();
		xgoGeometry.val = 0;
			
		// The set operations below return a new geometry handle from the engine, zero when none
		// was produced.
		xgoGeometry.val = XgoGeom_Union (xgoGeometry1.val, xgoGeometry2.val);
		return (xgoGeometry);
	}	
	
	public override GEOGEOMETRY
	Geom_Intersection (
		GEOGEOMETRY		 	xgoGeometry1,
		GEOGEOMETRY		 	xgoGeometry2)
	{
		GEOGEOMETRY xgoGeometry = new GEOGEOMETRY ();
		xgoGeometry.val = 0; 
		xgoGeometry.val = XgoGeom_Intersection (xgoGeometry1.val, xgoGeometry2.val);
		return (xgoGeometry);
	}	

	public override GEOGEOMETRY
	Geom_Difference (
		GEOGEOMETRY		 	xgoGeometry1,
		GEOGEOMETRY		 	xgoGeometry2)
	{
		GEOGEOMETRY xgoGeometry = new GEOGEOMETRY ();
		xgoGeometry.val = 0;
			
		xgoGeometry.val = XgoGeom_Difference (xgoGeometry1.val, xgoGeometry2.val);
		return (xgoGeometry);
	}	
	
	public override GEOGEOMETRY
	Geom_Buffer (
		GEOGEOMETRY		 	xgoGeometry,
		int			 	lWidth,
		int			 	lWidth2,
		GEOM_BUFFER		lFlags)
	{
		GEOGEOMETRY xgoBufferGeometry = new GEOGEOMETRY ();
		xgoBufferGeometry.val = 0;
			
		// Both widths are forwarded unchanged and the GEOM_BUFFER flags are cast to int.
		xgoBufferGeometry.val = XgoGeom_Buffer (xgoGeometry.val, lWidth, lWidth2, (int)lFlags); 	
		return (xgoBufferGeometry);
	}
		
	public override GEOGEOMETRY
	Geom_ConvexHull (
		GEOGEOMETRY		 	xgoGeometry)
	{
		GEOGEOMETRY xgoHullGeometry = new GEOGEOMETRY ();
		xgoHullGeometry.val = 0;
			
		// Returns a new geometry holding the hull.
		xgoHullGeometry.val = XgoGeom_ConvexHull (xgoGeometry.val);
		return (xgoHullGeometry);
	}	
		
	public override bool
	Geom_IsValid (
		GEOGEOMETRY		 	xgoGeometry)
	{
		return ((XgoGeom_IsValid (xgoGeometry.val) != 0) ? true : false);
	}

	public unsafe override GEOOBJECT
	CreateObjectWithFields (
		GEOMAP			xgoMapID,
		uint			wType,
		uint			wSubType,
		int				lX,
		int				lY,
		GEOHFIELD		xgoHF)
	{
		GEOOBJECT xgoObject = new GEOOBJECT ();
		xgoObject.val = 0;
			
		// Creates an object from a point and a field handle; no handle is validated.
		xgoObject.val = XgoCreateObjectWithFields (xgoMapID.val, wType, wSubType, lX, lY, xgoHF.val);
		return (xgoObject);
	}	
	
	public unsafe override GEOOBJECT
	CreateObjectExtWithFields (
		GEOMAP			xgoMapID,
		uint			wType,
		uint			wSubType,
		GEOGEOMETRY		xgoObjectGeometry,
		GEOHFIELD		xgoHF)
	{
		GEOOBJECT xgoObject = new GEOOBJECT ();
		xgoObject.val = 0;
			
		// Creates an object from a geometry and a field handle instead of a point.
		xgoObject.val = XgoCreateObjectExtWithFields (xgoMapID.val, wType, wSubType, xgoObjectGeometry.val, xgoHF.val);
		return (xgoObject);
	}

	public override GEOCONTEXTID
	Context_GetFirst (GEOMAP xgoMapID)
	{
		GEOCONTEXTID CxtID = new GEOCONTEXTID ();
		CxtID.val = 0;
			
		// Contexts are enumerated per map; Context_GetNext takes the previous ID.
		CxtID.val = XgoContext_GetFirst (xgoMapID.val);
		return (CxtID);
	}

	public override GEOCONTEXTID
	Context_GetNext (GEOMAP xgoMapID,
			GEOCONTEXTID contextID)
	{
		GEOCONTEXTID CxtID = new GEOCONTEXTID ();
		CxtID.val = 0;
			
		CxtID.val = XgoContext_GetNext (xgoMapID.val, contextID.val);
		return (CxtID);
	}
		
	public unsafe override GEOCONTEXTID
	Context_GetID (
		GEOMAP		xgoMapID, 
		int			hWndView)
	{
		GEOCONTEXTID CxtID = new GEOCONTEXTID ();
		CxtID.val = 0;
			
		// Maps a view window to its context ID.
		CxtID.val = XgoContext_GetID (xgoMapID.val, hWndView);
		return (CxtID);
	}		

	public override double
	Context_GetScale (GEOCONTEXTID		contextID)
	{
		// The Context_* methods below take only the context ID, not the map.
		return (XgoContext_GetScale (contextID.val));
	}

	public override void
	Context_SetScale (GEOCONTEXTID		contextID,	
		double				dScale)
	{
		XgoContext_SetScale (contextID.val, dScale);
	}

	public override void
	Context_SetCenterPoint (GEOCONTEXTID		contextID,	
		int			lX,
		int			lY)
	{
		XgoContext_SetCenterPoint (contextID.val, lX, lY);
	}

	public override int
	Context_NumberOfSelectedObjects (GEOCONTEXTID		contextID)
	{
		return (XgoContext_NumberOfSelectedObjects (contextID.val));
	}

	public override void
	Context_TransfertListToSelection (GEOCONTEXTID		contextID,
		GEOLIST		xgoList)			// Liste resultante
	{
		// Moves the list into the context's selection; nothing is returned.
		XgoContext_TransfertListToSelection (contextID.val, xgoList.val);
	}

	public override GEOLIST
	Context_TransfertSelectionToList (GEOCONTEXTID		contextID)
	{
		GEOLIST xgoList = new GEOLIST ();
		xgoList.val = 0;
			
		// Returns the context's selection as a new list handle.
		xgoList.val = XgoContext_TransfertSelectionToList (contextID.val);
		return (xgoList);
	}

	public override void
	Context_ClearSelection (GEOCONTEXTID		contextID)
	{
		XgoContext_ClearSelection (contextID.val);
	}

	// Log functions

	public override bool
	OperationsLog_Undo (
		GEOMAP	xgoMapID,
		uint	dwUndoDepth)
	{
		// dwUndoDepth is forwarded unchanged and the nonzero native result becomes true.
		return ((XgoOperationsLog_Undo (xgoMapID.val, dwUndoDepth) != 0) ? true : false);
	}
	
	public override bool
	OperationsLog_RemoveLast (
		GEOMAP	xgoMapID,
		uint	dwRemoveDepth)
	{
		// dwRemoveDepth is forwarded unchanged, in the same way as the undo call.
		return ((XgoOperationsLog_RemoveLast (xgoMapID.val, dwRemoveDepth) != 0) ? true : false);
	}

	public bool
	GetProperty (
		GEOMAP				xgoMapID,
		ref						object mavalue)
	{
		// Returns false for any value; mavalue.GetType() throws NullReferenceException when
		// mavalue is null.
		Type type = mavalue.GetType ();
		return (false);
	}	
	
	public bool
	GetProperty (
		GEOMAP				xgoMapID,
		ref					GEOVALUE mavalue)
	{
		// Returns false for any input without a native call.
		return (false);
	}


	public override int
	Legend_GetQueryID (
		GEOMAP				xgoMap,
		GEOLEGENDID			xgoLegendID)
	{
		// Returns the query ID linked to the legend as a plain int.
		return (XgoLegend_GetQueryID (xgoMap.val, xgoLegendID.val));
	}	

	public override bool
	Print_GetProperty (
		GEOPRINT			xgoPrint,
		GEOPRINTOBJECT		xgoPrintObject,
		PRINT_PROPERTY		lPropID,
		ref GEOVALUE		lpParameters)
	{	
		GEOPRINT ar = xgoPrint;
		GEOPRINTOBJECT ar2 = xgoPrintObject;
		// PRINT_PROPERTY is cast to int and the call goes to the overload that takes the integer
		// ID.
		return (Print_GetProperty (ar, ar2, (int)lPropID, ref lpParameters));
	} 
	public override bool
	Print_SetProperty (
		GEOPRINT			xgoPrint,
		GEOPRINTOBJECT		xgoPrintObject,
		PRINT_PROPERTY		lPropID,
		GEOVALUE			lpParameters)
	{	
		GEOPRINT ar = xgoPrint;
		GEOPRINTOBJECT ar2 = xgoPrintObject;
		// Same enum cast and forwarding as Print_GetProperty.
		return (Print_SetProperty (ar, ar2, (int)lPropID, lpParameters));
	}		

	// TopoScan
	public unsafe override int
	TSTFCtl_Refresh (System.IntPtr hWndCtl)
	{
		// The TSTFCtl_* methods send a numbered message to the control window through SendMessageA
		// with wParam 0 and return the control's reply.
		return (Module.SendMessageA (hWndCtl.ToInt32(), 1094, 0, 0));
	}
	public unsafe override int
	TSTFCtl_SetMap (System.IntPtr hWndCtl,
			GEOMAP		xgoMap)
	{
		// The map handle's val travels as lParam.
		return (Module.SendMessageA (hWndCtl.ToInt32(), 1095, 0, xgoMap.val));
	}

	public unsafe override int
	TSTFCtl_SetFlags (System.IntPtr hWndCtl,
			int			lFlags)
	{
		return (Module.SendMessageA (hWndCtl.ToInt32(), 1096, 0, lFlags));
	}
	
	public unsafe override int
	TSTFCtl_SetFilter (System.IntPtr hWndCtl,
			int			lFilter)
	{
		return (Module.SendMessageA (hWndCtl.ToInt32(), 1104, 0, lFilter));
	}

	public unsafe override int
	TSTFCtl_SetOptions (System.IntPtr hWndCtl,
			int			lOptions)
	{
		return (Module.SendMessageA (hWndCtl.ToInt32(), 1097, 0, lOptions));
	}

	public unsafe override int
	TSTFCtl_GetSelCount (System.IntPtr hWndCtl)
	{
		return (Module.SendMessageA (hWndCtl.ToInt32(), 1098, 0, 0));
	}

/* FilterScan */

	public unsafe override void
	FilterCtl_SetMap (System.IntPtr hWndCtl, 
		GEOMAP		lpGeoMap)
	{
		// FilterCtl_* send numbered messages in the same way but discard the control's reply.
		Module.SendMessageA (hWndCtl.ToInt32(), 1084, 0, lpGeoMap.val);
	}

	public unsafe override void
	FilterCtl_SetFlags (System.IntPtr hWndCtl,
		int		lFlags)
	{
		Module.SendMessageA (hWndCtl.ToInt32(), 1085, 0, lFlags);
	}

	public unsafe override void
	FilterCtl_RefreshList (System.IntPtr hWndCtl)
	{
		Module.SendMessageA (hWndCtl.ToInt32(), 1088, 0, 0);
	}
	
	public void
	__dtor ()
	{
		// Tells the runtime not to run a finalizer for this object.
		GC.SuppressFinalize (this);
	}

}// End XgoApi class

} //End of namespace
