namespace TalteVel
{
	using System;
	using TalviBex;

	/// <summary>
	/// XgoApi Implements main jalviRioXtractor functions.
	/// This is the interface used by non C++ based clients to access jalviRioXtractor.
	/// This class is thread-safe. This means, that Clients may call any service provided by 
	/// through this interface from different threads safely.
	///
	/// </summary>
	public partial class XgoApi : System.MarshalByRefObject, IXgoApi, System.IDisposable
	{
		#region Public methods

		public unsafe XgoApi()
		{
			m_pLock = null;
			// The mutex lives on the native heap and is reached only through this pointer. The
			// constructor's result replaces the raw allocation pointer, and m_pMutex stores that
			// result.
			CMutex* pMutex = (CMutex*)Module1.@new(8u);
			bool bConstructed = false;
			try
			{
				if (pMutex != null)
				{
					pMutex = Module1.CMutex_Construct(pMutex, 0, null, null);
				}
				bConstructed = true;
			}
			finally
			{
				// If construction throws, the raw memory is freed here and the exception
				// propagates, so m_pMutex is never assigned a half-built object.
				if (!bConstructed)
				{
					Module1.delete(pMutex);
				}
			}
			// Every instance has its own mutex, so the locking serialises calls made on the same
			// XgoApi object.
			m_pMutex = pMutex;
			CString* pString = (CString*)Module1.@new(4u);
			m_pstrOutString = (pString != null) ? Module1.CString_Construct(pString) : null;
			// The fixed-size buffer is reserved once here, so every string-returning call can
			// write into m_szBuffer without sizing it first. This line needs m_pstrOutString to be
			// non-null.
			m_szBuffer = m_pstrOutString->GetBufferSetLength((int)GetOutBufferMax());
		}

		#endregion

		#region Private methods and variables

		private unsafe CMutex* m_pMutex;
		private unsafe CSingleLock* m_pLock;
		private unsafe CString* m_pstrOutString;
		private unsafe sbyte* m_szBuffer;


		// Handling of temporary returned string objects
		// Make sure, that no such pointer returned by a function
		// exists more than once in one function call
		private unsafe void DestroyReturnStringPointer()
		{
			// After this call m_pstrOutString and m_szBuffer refer to freed memory until they are
			// reassigned.
			if (m_pstrOutString != null)
			{
				CString* pString = m_pstrOutString;
				pString->Destruct();
				Module1.delete(pString);
			}
		}



		// Thread safety: Wait for ownership of the mutex
		private unsafe void Lock()
		{
			// The CSingleLock is allocated again on every call, so each Lock allocates and its
			// matching UnLock frees.
			CSingleLock* pLock = (CSingleLock*)Module1.@new(12u);
			bool bConstructed = false;
			try
			{
				if (pLock != null)
				{
					// The lock is bound to this instance's mutex. The final 0 asks for
					// construction without acquiring, and acquisition happens explicitly below.
					pLock = Module1.CSingleLock_Construct(pLock, (CSyncObject*)m_pMutex, 0);
				}
				bConstructed = true;
			}
			finally
			{
				if (!bConstructed)
				{
					Module1.delete(pLock);
				}
			}
			// uint.MaxValue is the infinite timeout, so the calling thread blocks until it owns
			// the mutex. A nonzero result means ownership was acquired.
			if (pLock->Lock(uint.MaxValue) != 0)
			{
				// m_pLock is the only record of the held lock, and UnLock releases through it.
				// Lock and UnLock must therefore be paired on the same instance, with no second
				// Lock nested before the UnLock.
				m_pLock = pLock;
			}
			else
			{
				// When acquisition fails, the lock object is freed at once and m_pLock keeps its
				// previous value. The caller then continues without owning the mutex.
				if (pLock != null)
				{
					pLock->Destruct();
					Module1.delete(pLock);
				}
			}
		}

		// Release ownership of the mutex
		private unsafe void UnLock()
		{
			CSingleLock* pLock = m_pLock;
			if (pLock != null)
			{
				pLock->Destruct();
				pLock = m_pLock;
				if (pLock != null)
				{
					pLock->Destruct();
					Module1.delete(pLock);
				}
				// Clearing m_pLock makes a second UnLock without a Lock a no-op.
				m_pLock = null;
			}
		}

		// Returns the maximum size of return strings
		// WARNING: The returned value depends on the implementation
		// in the dll.cpp file !!!
		// Changing the max output buffer value therefore must be done
		// in this function only.
		private uint GetOutBufferMax()
		{
			// Every output buffer is at least this many bytes. EnsureBufferSize never shrinks
			// below it, and the constructor uses it for the initial size.
			return 1024;
		}


		// Make sure, that there is enough space in the object to store
		// the requested out string
		// This function should be called prior to a CyteLin function.
		// The CyteLin function(s) are called through the macros XGOAPIGETSTRING0 and
		// XGOAPIGETSTRING where the (size of) the return value is not calculated
		// but set at a fixed size
		// Paramter:
		// dwSize: the requested output string size
		// Return:
		// FALSE: new buffer size could not be set (old buffer still valid)
		// TRUE: the new buffer size was accepted

		private unsafe bool EnsureBufferSize(uint dwSize)
		{
			bool result;
			// The requested size is raised to at least the default maximum. A request of 200 gives
			// 1024, while a request of 4000 gives 4000.
			int iReqSize = (int)GetOutBufferMax();
			// The comparison is unsigned, so a dwSize above int.MaxValue still counts as larger.
			// The int cast below then turns it negative.
			if (dwSize > iReqSize)
			{
				iReqSize = (int)dwSize;
			}
			// GetBufferSetLength may move the buffer, so m_szBuffer must be refreshed from its
			// result every time. A previously cached pointer is not used after this call.
			sbyte* szNewBuffer = m_pstrOutString->GetBufferSetLength(iReqSize);
			if (szNewBuffer == null)
			{
				// On failure the buffer is reset to the default size, so m_szBuffer still points
				// at a usable 1024-byte area and false tells the caller its size was not granted.
				result = false;
				m_szBuffer = m_pstrOutString->GetBufferSetLength((int)GetOutBufferMax());

			}
			else
			{
				result = true;
				m_szBuffer = szNewBuffer;
			}
			return result;
		}
		#endregion

		public virtual TalviBex.GEOCONSTRAINTINST Constraint_GetFirst(int lFlags)
		{
			TalviBex.GEOCONSTRAINTINST ret;
			// The result is passed through unchecked, so a zero value from the engine means there
			// is no first constraint.
			ret.val = Module1.XgoConstraint_GetFirst(lFlags);
			return ret;

		}

		public virtual TalviBex.GEOCONSTRAINTINST Constraint_GetNext(TalviBex.GEOCONSTRAINTINST xgoPrevConstraintInst, int lFlags)
		{
			TalviBex.GEOCONSTRAINTINST ret;
			ret.val = 0;
			// A zero value is returned for an invalid handle without calling the engine. This lets
			// callers end an enumeration loop on the first invalid result.
			if (xgoPrevConstraintInst.IsValid())
			{
				ret.val = Module1.XgoConstraint_GetNext(xgoPrevConstraintInst.val, lFlags);
			}
			return ret;

		}

		public virtual bool Constraint_IsActive(TalviBex.GEOCONSTRAINTINST xgoConstraintInst)
		{
			bool ret = false;
			if (xgoConstraintInst.IsValid())
			{
				ret = (Module1.XgoConstraint_IsActive(xgoConstraintInst.val) != 0);
			}
			return ret;

		}

		public virtual bool Constraint_Activate(TalviBex.GEOCONSTRAINTINST xgoConstraintInst, bool bActivate)
		{
			bool ret = false;
			if (xgoConstraintInst.IsValid())
			{
				// The bool is passed as 1 or 0 because the native side takes an int flag.
				ret = (Module1.XgoConstraint_Activate(xgoConstraintInst.val, (int)(bActivate ? 1 : 0)) != 0);
			}
			return ret;

		}

		public virtual TalviBex.GEOPROJECTIONINFO StartMapProjection(TalviBex.GEOMAP xgoMapID)
		{
			TalviBex.GEOPROJECTIONINFO ret;
			ret.val = 0;
			if (xgoMapID.IsValid())
			{
				ret.val = Module1.XgoStartMapProjection(xgoMapID.val);
			}
			return ret;

		}

		public virtual bool Projection_Destroy(TalviBex.GEOPROJECTIONINFO xgoProjectionInfo)
		{
			bool ret = false;
			if (xgoProjectionInfo.IsValid())
			{
				ret = (Module1.XgoProjection_Destroy(xgoProjectionInfo.val) != 0);
				// Only this method's copy of the handle is cleared; the struct the caller passed
				// is not changed.
				xgoProjectionInfo.val = 0;
			}
			return ret;

		}

		public virtual int Projection_GetFirst()
		{
			return Module1.XgoProjection_GetFirst();

		}

		public virtual int Projection_GetNext()
		{
			return Module1.XgoProjection_GetNext();

		}

		public virtual TalviBex.GEOGEODETICINFO Geodetic_Create(ushort wGeodeticID)
		{
			TalviBex.GEOGEODETICINFO ret;
			// No input check is done here, because any ushort ID is passed to the engine and an
			// unknown ID shows up only in the returned handle.
			ret.val = Module1.XgoGeodetic_Create(wGeodeticID);
			return ret;

		}

		public virtual bool Geodetic_Destroy(TalviBex.GEOGEODETICINFO xgoGeodetic)
		{
			bool ret = false;
			if (xgoGeodetic.IsValid())
			{
				ret = (Module1.XgoGeodetic_Destroy(xgoGeodetic.val) != 0);
				xgoGeodetic.val = 0;
			}
			return ret;

		}

		public virtual int Geodetic_GetFirst()
		{
			return Module1.XgoGeodetic_GetFirst();

		}

		public virtual int Geodetic_GetNext()
		{
			return Module1.XgoGeodetic_GetNext();

		}

		public virtual TalviBex.MESSAGEBOX_BEHAVIOUR SetMessageBoxBehaviour(TalviBex.MESSAGEBOX_BEHAVIOUR wNewBehaviour)
		{
			// This overload casts the enum through ushort both ways. Enum values outside the
			// ushort range are truncated before reaching the engine.
			return (MESSAGEBOX_BEHAVIOUR)Module1.XgoSetMessageBoxBehaviour((ushort)wNewBehaviour) ;

		}

		public virtual ushort SetMessageBoxBehaviour(ushort wNewBehaviour)
		{
			// The raw ushort overload exists for clients that do not use the enum type. Both
			// overloads reach the same engine call.
			return Module1.XgoSetMessageBoxBehaviour(wNewBehaviour);

		}

		public virtual TalviBex.GEOMAP GetCurrentMapID()
		{
			TalviBex.GEOMAP ret;
			ret.val = Module1.XgoGetCurrentMapID();
			return ret;

		}

		public virtual TalviBex.GEOMAP GetFirstMap()
		{
			TalviBex.GEOMAP ret;
			ret.val = Module1.XgoGetFirstMap();
			return ret;

		}

		public virtual TalviBex.GEOMAP GetNextMap(TalviBex.GEOMAP xgoMap)
		{
			TalviBex.GEOMAP ret;
			ret.val = 0;
			if (xgoMap.IsValid())
			{
				ret.val = Module1.XgoGetNextMap(xgoMap.val);
			}
			return ret;

		}

		public virtual bool CloseMap(TalviBex.GEOMAP xgoMap)
		{
			bool ret = false;
			if (xgoMap.IsValid())
			{
				ret = (Module1.XgoCloseMap(xgoMap.val) != 0);
			}
			return ret;

		}

		public virtual bool ReLoadMap(TalviBex.GEOMAP xgoMap)
		{
			bool ret = false;
			if (xgoMap.IsValid())
			{
				ret = (Module1.XgoReLoadMap(xgoMap.val) != 0);
			}
			return ret;

		}

		public virtual bool LoadObjectsInMap(TalviBex.GEOMAP xgoMap, TalviBex.GEOITERATOR xgoIterator)
		{
			bool ret = false;
			if (xgoMap.IsValid())
			{
				// Only the map is checked, so a zero iterator is still passed to the engine.
				ret = (Module1.XgoLoadObjectsInMap(xgoMap.val, xgoIterator.val) != 0);
			}
			return ret;

		}

		public virtual bool LoadObjectInMap(TalviBex.GEOMAP xgoMap, TalviBex.GEOOBJECTID xgoObjectID)
		{
			bool ret = false;
			if (xgoMap.IsValid())
			{
				ret = (Module1.XgoLoadObjectInMap(xgoMap.val, xgoObjectID.val) != 0);
			}
			return ret;

		}

		public virtual bool UnloadObjectsFromMap(TalviBex.GEOMAP xgoMap, TalviBex.GEOITERATOR xgoIterator)
		{
			bool ret = false;
			if (xgoMap.IsValid())
			{
				ret = (Module1.XgoUnloadObjectsFromMap(xgoMap.val, xgoIterator.val) != 0);
			}
			return ret;

		}

		public virtual bool UnloadObjectFromMap(TalviBex.GEOMAP xgoMap, TalviBex.GEOOBJECT xgoObject)
		{
			bool ret = false;
			if (xgoMap.IsValid())
			{
				ret = (Module1.XgoUnloadObjectFromMap(xgoMap.val, xgoObject.val) != 0);
			}
			return ret;

		}

		public virtual bool ActivateMap(TalviBex.GEOMAP xgoMapID)
		{
			bool ret = false;
			if (xgoMapID.IsValid())
			{
				ret = (Module1.XgoActivateMap(xgoMapID.val) != 0);
			}
			return ret;

		}

		public virtual bool CompactMap(TalviBex.GEOMAP xgoMapID)
		{
			bool ret = false;
			if (xgoMapID.IsValid())
			{
				ret = (Module1.XgoCompactMap(xgoMapID.val) != 0);
			}
			return ret;

		}

		public virtual bool ComputeMapLimits(TalviBex.GEOMAP xgoMapID)
		{
			bool ret = false;
			if (xgoMapID.IsValid())
			{
				ret = (Module1.XgoComputeMapLimits(xgoMapID.val) != 0);
			}
			return ret;

		}

		public virtual bool UpdateGlobalView(TalviBex.GEOMAP xgoMapID)
		{
			bool ret = false;
			if (xgoMapID.IsValid())
			{
				ret = (Module1.XgoUpdateGlobalView(xgoMapID.val) != 0);
			}
			return ret;

		}

		public virtual TalviBex.GEORASTER Raster_CreateFromObject(TalviBex.GEOMAP xgoMapID, TalviBex.GEOOBJECT xgoObject)
		{
			TalviBex.GEORASTER ret;
			ret.val = 0;
			// The raster is created only when both the map and the object handles are valid.
			// Otherwise the returned handle stays zero.
			if (xgoMapID.IsValid()&&xgoObject.IsValid())
			{
				ret.val = Module1.XgoRaster_CreateFromObject(xgoMapID.val, xgoObject.val);
			}
			return ret;

		}

		public virtual bool Raster_Delete(TalviBex.GEORASTER xgoRaster)
		{
			bool ret = false;
			if (xgoRaster.IsValid())
			{
				ret = (Module1.XgoRaster_Delete(xgoRaster.val) != 0);
			}
			return ret;

		}

		public virtual bool Raster_ResetTransparency(TalviBex.GEORASTER xgoRaster)
		{
			bool ret = false;
			if (xgoRaster.IsValid())
			{
				ret = (Module1.XgoRaster_ResetTransparency(xgoRaster.val) != 0);
			}
			return ret;

		}

		public virtual uint DataExchange_GetLastError()
		{
			return Module1.XgoDataExchange_GetLastError();

		}

		public virtual uint DataExchange_GetConfigCount(TalviBex.GEOMAP xgoMapID)
		{
			// The count is carried through int and back to uint. With an invalid map it stays 0,
			// so it cannot be told apart from a map with no configurations.
			int ret = 0;
			if (xgoMapID.IsValid())
			{
				ret = (int) Module1.XgoDataExchange_GetConfigCount(xgoMapID.val);
			}
			return (uint)ret;

		}

		public virtual TalviBex.GEODATAEXCHANGECONFIGID DataExchange_GetConfigID(TalviBex.GEOMAP xgoMapID, uint dwIndex0)
		{
			TalviBex.GEODATAEXCHANGECONFIGID ret;
			ret.val = 0;
			if (xgoMapID.IsValid())
			{
				ret.val = Module1.XgoDataExchange_GetConfigID(xgoMapID.val, dwIndex0);
			}
			return ret;

		}

		public virtual bool DataExchange_DeleteConfig(TalviBex.GEODATAEXCHANGECONFIGID xgoConfigID)
		{
			bool ret = false;
			if (xgoConfigID.IsValid())
			{
				ret = (Module1.XgoDataExchange_DeleteConfig(xgoConfigID.val) != 0);
			}
			return ret;

		}

		public virtual bool DataExchange_ActivateConfig(TalviBex.GEODATAEXCHANGECONFIGID xgoConfigID, bool bActivate)
		{
			bool ret = false;
			if (xgoConfigID.IsValid())
			{
				ret = (Module1.XgoDataExchange_ActivateConfig(xgoConfigID.val, (int)(bActivate ? 1 : 0)) != 0);
			}
			return ret;

		}

		public virtual bool DataExchange_IsConfigActive(TalviBex.GEODATAEXCHANGECONFIGID xgoConfigID)
		{
			bool ret = false;
			if (xgoConfigID.IsValid())
			{
				ret = (Module1.XgoDataExchange_IsConfigActive(xgoConfigID.val) != 0);
			}
			return ret;

		}

		public virtual bool DataExchange_ExecuteConfig(TalviBex.GEODATAEXCHANGECONFIGID xgoConfigID, uint dwFlags)
		{
			bool ret = false;
			if (xgoConfigID.IsValid())
			{
				ret = (Module1.XgoDataExchange_ExecuteConfig(xgoConfigID.val, dwFlags) != 0);
			}
			return ret;

		}

		public virtual uint DataExchange_GetConnectCount(TalviBex.GEOMAP xgoMapID)
		{
			int ret = 0;
			if (xgoMapID.IsValid())
			{
				ret = (int) Module1.XgoDataExchange_GetConnectCount(xgoMapID.val);
			}
			return (uint)ret;

		}

		public virtual TalviBex.GEODATAEXCHANGECONNECTID DataExchange_GetConnectID(TalviBex.GEOMAP xgoMapID, uint dwIndex0)
		{
			TalviBex.GEODATAEXCHANGECONNECTID ret;
			ret.val = 0;
			if (xgoMapID.IsValid())
			{
				ret.val = Module1.XgoDataExchange_GetConnectID(xgoMapID.val, dwIndex0);
			}
			return ret;

		}

		public virtual bool DataExchange_DeleteConnect(TalviBex.GEODATAEXCHANGECONNECTID xgoConnectID)
		{
			bool ret = false;
			if (xgoConnectID.IsValid())
			{
				ret = (Module1.XgoDataExchange_DeleteConnect(xgoConnectID.val) != 0);
			}
			return ret;

		}

		public virtual TalviBex.GEODATAEXCHANGECONFIG DataExchangeConfig_Get(TalviBex.GEODATAEXCHANGECONFIGID xgoConfigID)
		{
			TalviBex.GEODATAEXCHANGECONFIG ret;
			ret.val = 0;
			if (xgoConfigID.IsValid())
			{
				ret.val = Module1.XgoDataExchangeConfig_Get(xgoConfigID.val);
			}
			return ret;

		}

		public virtual void DataExchangeConfig_Destroy(TalviBex.GEODATAEXCHANGECONFIG xgoConfig)
		{
			if (xgoConfig.IsValid())
			{
				Module1.XgoDataExchangeConfig_Destroy(xgoConfig.val) ;
				xgoConfig.val = 0;
			}


		}

		public virtual bool DataExchangeConfig_Save(TalviBex.GEODATAEXCHANGECONFIG xgoConfig)
		{
			bool ret = false;
			if (xgoConfig.IsValid())
			{
				ret = (Module1.XgoDataExchangeConfig_Save(xgoConfig.val) != 0);
			}
			return ret;

		}

		public virtual TalviBex.GEODATAEXCHANGECONNECT DataExchangeConnect_Get(TalviBex.GEODATAEXCHANGECONNECTID xgoConnectID)
		{
			TalviBex.GEODATAEXCHANGECONNECT ret;
			ret.val = 0;
			if (xgoConnectID.IsValid())
			{
				ret.val = Module1.XgoDataExchangeConnect_Get(xgoConnectID.val);
			}
			return ret;

		}

		public virtual void DataExchangeConnect_Destroy(TalviBex.GEODATAEXCHANGECONNECT xgoConnect)
		{
			if (xgoConnect.IsValid())
			{
				Module1.XgoDataExchangeConnect_Destroy(xgoConnect.val) ;
				xgoConnect.val = 0;
			}


		}

		public virtual bool DataExchangeConnect_Save(TalviBex.GEODATAEXCHANGECONNECT xgoConnect)
		{
			bool ret = false;
			if (xgoConnect.IsValid())
			{
				ret = (Module1.XgoDataExchangeConnect_Save(xgoConnect.val) != 0);
			}
			return ret;

		}

		public virtual bool DB_BeginUpdate()
		{
			bool ret = (Module1.XgoDB_BeginUpdate() != 0);
			return ret;

		}

		public virtual bool DB_EndUpdate()
		{
			bool ret = (Module1.XgoDB_EndUpdate() != 0);
			return ret;

		}

		public virtual bool ImportFieldSets_GetFirst(TalviBex.GEOMAP xgoMap, ref string szImportSet, int lSize)
		{
			// lSize is ignored, because the string is returned as a managed ref string and needs
			// no caller-supplied buffer length.
			return ImportFieldSets_GetFirst(xgoMap, ref szImportSet);

		}

		public virtual bool ExportFieldSets_GetFirst(TalviBex.GEOMAP xgoMap, ref string szExportSet, int lSize)
		{
			return ExportFieldSets_GetFirst(xgoMap, ref szExportSet);

		}

		public virtual int ExportFieldSets_GetNext(TalviBex.GEOMAP xgoMap, ref string szExportSet, int lSize)
		{
			// The bool result is mapped to 1 or 0 to keep this overload's int return.
			return ExportFieldSets_GetNext(xgoMap, ref szExportSet) ? (int) 1 : (int) 0;

		}

		public virtual bool IsMapMacCompatible(TalviBex.GEOMAP xgoMapID)
		{
			bool ret = false;
			if (xgoMapID.IsValid())
			{
				ret = (Module1.XgoIsMapMacCompatible(xgoMapID.val) != 0);
			}
			return ret;

		}

		public virtual int GetMessageDefaultReturn(ushort wMsg)
		{
			return Module1.XgoGetMessageDefaultReturn(wMsg);

		}

		public virtual int GetVersion()
		{
			return Module1.XgoGetVersion();

		}

		public virtual unsafe int GetPrinterDC()
		{
			return Module1.XgoGetPrinterDC();

		}

		public virtual unsafe bool IsPrinterDC(int hDC)
		{
			bool ret = (Module1.XgoIsPrinterDC(hDC) != 0);
			return ret;

		}

		public virtual uint ShowPalette(TalviBex.GEOMAP xgoMapID, uint wPaletteNr)
		{
			int ret = 0;
			if (xgoMapID.IsValid())
			{
				ret = (int) Module1.XgoShowPalette(xgoMapID.val, wPaletteNr);
			}
			return (uint)ret;

		}

		public virtual uint HidePalette(TalviBex.GEOMAP xgoMapID, uint wPaletteNr)
		{
			int ret = 0;
			if (xgoMapID.IsValid())
			{
				ret = (int) Module1.XgoHidePalette(xgoMapID.val, wPaletteNr);
			}
			return (uint)ret;

		}

		public virtual void EnableMessage(TalviBex.GEOMAP xgoMapID, int lMessageKind, bool bEnable)
		{
			// Unlike the other map methods, the handle is not checked here, so an invalid map
			// value is passed straight to the engine.
			Module1.XgoEnableMessage(xgoMapID.val, lMessageKind, (int)(bEnable ? 1 : 0));

		}

		public virtual bool IsHoleInObject(TalviBex.GEOMAP xgoMapID, TalviBex.GEOOBJECT xgoObject)
		{
			bool ret = false;
			if (xgoMapID.IsValid())
			{
				// Only the map is checked. The object handle is passed unchecked, and its validity
				// is left to the engine.
				ret = (Module1.XgoIsHoleInObject(xgoMapID.val, xgoObject.val) != 0);
			}
			return ret;

		}

		public virtual ushort NumberOfHolesInObject(TalviBex.GEOMAP xgoMapID, TalviBex.GEOOBJECT xgoObject)
		{
			ushort ret = 0;
			if (xgoMapID.IsValid())
			{
				ret = Module1.XgoNumberOfHolesInObject(xgoMapID.val, xgoObject.val);
			}
			return ret;

		}

		public virtual TalviBex.GEOLIST Topo_PolygonUnion(TalviBex.GEOMAP xgoMapID, uint wType, uint wSubType, TalviBex.GEOOBJECT xgoObject1, TalviBex.GEOOBJECT xgoObject2)
		{
			TalviBex.GEOLIST ret;
			ret.val = 0;
			if (xgoMapID.IsValid())
			{
				// A zero list handle means either an invalid map or a failed operation.
				// Topo_GetLastError may tell the two apart.
				ret.val = Module1.XgoPolygonUnion(xgoMapID.val, wType, wSubType, xgoObject1.val, xgoObject2.val);
			}
			return ret;

		}

		public virtual TalviBex.GEOLIST Topo_PolygonIntersection(TalviBex.GEOMAP xgoMapID, uint wType, uint wSubType, TalviBex.GEOOBJECT xgoObject1, TalviBex.GEOOBJECT xgoObject2)
		{
			TalviBex.GEOLIST ret;
			ret.val = 0;
			if (xgoMapID.IsValid())
			{
				ret.val = Module1.XgoPolygonIntersection(xgoMapID.val, wType, wSubType, xgoObject1.val, xgoObject2.val);
			}
			return ret;

		}

		public virtual TalviBex.GEOLIST Topo_PolygonDifference(TalviBex.GEOMAP xgoMapID, uint wType, uint wSubType, TalviBex.GEOOBJECT xgoObject1, TalviBex.GEOOBJECT xgoObject2)
		{
			TalviBex.GEOLIST ret;
			ret.val = 0;
			if (xgoMapID.IsValid())
			{
				ret.val = Module1.XgoPolygonDifference(xgoMapID.val, wType, wSubType, xgoObject1.val, xgoObject2.val);
			}
			return ret;

		}

		public virtual TalviBex.GEOLIST Topo_PolygonListUnion(TalviBex.GEOMAP xgoMapID, uint wType, uint wSubType, TalviBex.GEOLIST xgoList)
		{
			TalviBex.GEOLIST ret;
			ret.val = 0;
			if (xgoMapID.IsValid())
			{
				ret.val = Module1.XgoPolygonListUnion(xgoMapID.val, wType, wSubType, xgoList.val);
			}
			return ret;

		}

		public virtual TalviBex.GEOLIST Topo_PolygonListIntersection(TalviBex.GEOMAP xgoMapID, uint wType, uint wSubType, TalviBex.GEOLIST xgoList)
		{
			TalviBex.GEOLIST ret;
			ret.val = 0;
			if (xgoMapID.IsValid())
			{
				ret.val = Module1.XgoPolygonListIntersection(xgoMapID.val, wType, wSubType, xgoList.val);
			}
			return ret;

		}

		public virtual TalviBex.GEOLIST Topo_CutPolygonByLine(TalviBex.GEOMAP xgoMap, uint wType, uint wSubType, TalviBex.GEOOBJECT xgoPolygon, TalviBex.GEOOBJECT xgoLine)
		{
			TalviBex.GEOLIST ret;
			ret.val = 0;
			if (xgoMap.IsValid())
			{
				// The type and subtype are narrowed to ushort for this call only. Values above
				// 65535 lose their high bits, while the other Topo_ methods pass them unchanged.
				ret.val = Module1.XgoCutPolygonByLine(xgoMap.val, (ushort)wType, (ushort)wSubType, xgoPolygon.val, xgoLine.val);
			}
			return ret;

		}

		public virtual int Topo_GetLastError()
		{
			return Module1.XgoTopoGetLastError();

		}

		public virtual bool Topo_ReduceNumberOfPoints(TalviBex.GEOMAP xgoMapID, TalviBex.GEOOBJECT xgoObject, ushort wTolerance)
		{
			bool ret = false;
			// Both the map and the object must be valid, otherwise false is returned without any
			// engine call.
			if (xgoMapID.IsValid()&&xgoObject.IsValid())
			{
				ret = (Module1.XgoReduceNumberOfPoints(xgoMapID.val, xgoObject.val, wTolerance) != 0);
			}
			return ret;

		}
	}

}
