/*
 * Exposes a native map engine to managed callers by wrapping the exported functions reached
 * through Module1. Most public methods check each handle struct with IsValid, pass its val to the
 * engine, and turn a nonzero int result into true; an invalid handle gives false, zero or an empty
 * handle without calling the engine. Methods that return text share one native CString buffer of
 * at least 1024 bytes. They take a per-instance native mutex through Lock, clear or fill that
 * buffer, call the engine, copy the result into a managed string, and release the lock in a
 * finally block. GeoValueToNative and GeoValueFromNative translate GEOVALUE to and from the byte
 * layout the projection functions exchange. The constructor must build the mutex and buffer before
 * any text-returning call runs.
 */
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

		/// <summary>
		/// Builds the native state that every text-returning call needs: a mutex that serializes
		/// use of the shared buffer, and a CString whose character buffer is preset to
		/// GetOutBufferMax bytes. Both are placed on the native heap through Module1, so their
		/// addresses stay fixed and the garbage collector never moves them.
		/// </summary>
		public unsafe XgoApi()
		{
			// No lock is held until Lock stores one here, so UnLock has nothing to release before
			// the first locked call.
			m_pLock = null;
			CMutex* pMutex = (CMutex*)Module1.@new(8u);
			bool bConstructed = false;
			try
			{
				if (pMutex != null)
				{
					pMutex = Module1.CMutex_Construct(pMutex, 0, null, null);
				}
				// bConstructed turns true only if the construct call returns; if it throws, the
				// finally frees the raw 8-byte block so no half-built mutex stays allocated.
				bConstructed = true;
			}
			finally
			{
				if (!bConstructed)
				{
					Module1.delete(pMutex);
				}
			}
			m_pMutex = pMutex;
			// The CString gets its own 4-byte native block; if allocation gives null, the field
			// stays null instead of pointing at unconstructed memory.
			CString* pString = (CString*)Module1.@new(4u);
			m_pstrOutString = (pString != null) ? Module1.CString_Construct(pString) : null;
			// Presizing to 1024 bytes means each string getter can write up to that many bytes
			// into m_szBuffer without a size call of its own.
			m_szBuffer = m_pstrOutString->GetBufferSetLength((int)GetOutBufferMax());
		}

		#endregion

		#region Private methods and variables

		/// <summary>
		/// The one mutex of this instance; every Lock call builds a new single-lock object on it,
		/// so all buffer users of the same XgoApi wait on each other.
		/// </summary>
		private unsafe CMutex* m_pMutex;
		/// <summary>
		/// Holds the single-lock object while a locked call runs and is null otherwise; Lock sets
		/// it only after the wait succeeds, and UnLock clears it.
		/// </summary>
		private unsafe CSingleLock* m_pLock;
		/// <summary>
		/// Owns the memory that m_szBuffer points into, so resizing it through GetBufferSetLength
		/// may move that memory, and m_szBuffer must be refreshed after each resize.
		/// </summary>
		private unsafe CString* m_pstrOutString;
		/// <summary>
		/// Raw pointer into the CString's characters; the engine writes returned text here and
		/// DotNet_StringCopy reads it back, so it is only meaningful between Lock and UnLock.
		/// </summary>
		private unsafe sbyte* m_szBuffer;


		// Handling of temporary returned string objects
		// Make sure, that no such pointer returned by a function
		// exists more than once in one function call
		private unsafe void DestroyReturnStringPointer()
		{
			// After the CString is destructed and freed, m_pstrOutString and m_szBuffer still hold
			// the freed address, so no buffer method may run once this has been called.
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
			// Each call allocates a 12-byte native block and constructs a single-lock object over
			// m_pMutex in it. The try/finally frees the raw block if construction throws, the same
			// way the constructor protects the mutex block.
			CSingleLock* pLock = (CSingleLock*)Module1.@new(12u);
			bool bConstructed = false;
			try
			{
				if (pLock != null)
				{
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
			// A timeout of uint.MaxValue is the Win32 INFINITE value, so the wait only ends once
			// the mutex is owned. Only then does the lock object become the one UnLock will
			// release.
			if (pLock->Lock(uint.MaxValue) != 0)
			{
				m_pLock = pLock;
			}
			else
			{
				// If the wait reports failure, the lock object is destructed and freed at once,
				// m_pLock stays null, and the caller runs on without owning the mutex.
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
			// Releasing works by destructing and freeing the stored lock object; no separate
			// unlock call is made. Clearing m_pLock afterwards makes a second UnLock, or an UnLock
			// after a failed Lock, do nothing.
			CSingleLock* pLock = m_pLock;
			if (pLock != null)
			{
				pLock = m_pLock;
				if (pLock != null)
				{
					pLock->Destruct();
					Module1.delete(pLock);
				}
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
			// The constructor, EnsureBufferSize and the field-set getters all size the buffer from
			// this value, so changing it here changes the minimum buffer length everywhere.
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
			// The request is raised to at least the default size. For example, dwSize 300 asks for
			// 1024 bytes, and dwSize 5000 asks for 5000.
			int iReqSize = (int)GetOutBufferMax();
			if (dwSize > iReqSize)
			{
				iReqSize = (int)dwSize;
			}
			sbyte* szNewBuffer = m_pstrOutString->GetBufferSetLength(iReqSize);
			// If the resize fails, the buffer is set back to the default length and m_szBuffer is
			// refreshed, so later writes still have a pointer to a valid buffer of known size.
			if (szNewBuffer == null)
			{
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
		// Copies an in/out string into m_szBuffer as ANSI text, cut to lSize - 1 characters, so a
		// call that reads the previous value and writes the next one can use the same buffer.
		// EnsureBufferSize(lSize) must come first.
		private unsafe void CopyToBuffer(string szText, int lSize)
		{
			byte[] text = System.Text.Encoding.Default.GetBytes(szText ?? "");
			// The copy is cut at lSize - 1 bytes so the terminating zero still fits. With lSize
			// 1024 and 2000 encoded bytes, bytes 0 to 1022 are copied and index 1023 gets the
			// zero. With lSize 0 or 1, only a zero is written at index 0. The cut counts encoded
			// bytes, not characters.
			int lLength = Math.Min(text.Length, Math.Max(lSize - 1, 0));
			for (int i = 0; i < lLength; i++)
			{
				m_szBuffer[i] = (sbyte)text[i];
			}
			m_szBuffer[lLength] = 0;
		}

		// Copies bytes to the native heap, where pointers fit the 4-byte fields of the engine's
		// records. A null array gives a null pointer; the block is freed with Module1.delete.
		private static unsafe byte* NativeBytes(byte[] data)
		{
			if (data == null)
			{
				return null;
			}
			// At least one byte is allocated, so an empty array still yields a non-null block;
			// nothing is written into it.
			byte* pData = (byte*)Module1.@new((uint)Math.Max(data.Length, 1));
			for (int i = 0; i < data.Length; i++)
			{
				pData[i] = data[i];
			}
			return pData;
		}

		// A GEOVALUE crosses to the engine as the bytes of its kind's native form: an int for the
		// integer kinds, a double for the real kinds, a double and the ushort unit for lengths and
		// areas, four ints for GEORECT and WINRECT, an OLE date for the date kinds, the ANSI text
		// with its terminating zero for the text kinds, and the raw bytes for the others. A null
		// value has no bytes.
		internal static byte[] GeoValueToNative(GEOVALUE value)
		{
			// A null GEOVALUE gives an empty array, so callers pass a length of zero to the
			// engine.
			if (value.IsNull())
			{
				return new byte[0];
			}
			switch (value.GetKind())
			{
				case VALUE_KIND.INT:
				case VALUE_KIND.BOOLEAN:
				case VALUE_KIND.LIST:
				case VALUE_KIND.UNKNOWN_INT:
					return BitConverter.GetBytes((int)value);
				case VALUE_KIND.REAL:
				case VALUE_KIND.UNKNOWN_REAL:
				case VALUE_KIND.ALTITUDE:
					return BitConverter.GetBytes((double)value);
				case VALUE_KIND.LENGTH:
				case VALUE_KIND.AREA:
				{
					// The assignment converts the GEOVALUE to its unit form. The result is 10
					// bytes: the double value in bytes 0 to 7 and the ushort unit in bytes 8 and
					// 9. GeoValueFromNative reads them back at the same offsets.
					GEOUNIT unit = value;
					byte[] data = new byte[10];
					BitConverter.GetBytes(unit.Value).CopyTo(data, 0);
					BitConverter.GetBytes(unit.Unit).CopyTo(data, 8);
					return data;
				}
				case VALUE_KIND.GEORECT:
				{
					GEORECT rect = value;
					return RectToNative(rect.X1, rect.Y1, rect.X2, rect.Y2);
				}
				case VALUE_KIND.WINRECT:
				{
					WINRECT rect = value;
					return RectToNative(rect.left, rect.top, rect.right, rect.bottom);
				}
				case VALUE_KIND.DATE:
				case VALUE_KIND.TIME:
				case VALUE_KIND.DATETIME:
					// The date is sent as an OLE Automation date, a double counting days from
					// midnight on 30 December 1899; noon on that day is sent as 0.5.
					return BitConverter.GetBytes(((DateTime)value).ToOADate());
				case VALUE_KIND.UNKNOWN_TEXT:
				case VALUE_KIND.TEXT:
				case VALUE_KIND.PICT:
				case VALUE_KIND.SOUND:
				case VALUE_KIND.MOVIE:
				case VALUE_KIND.OBJECTSLIST:
				case VALUE_KIND.MEMO:
				case VALUE_KIND.ARROW:
				case VALUE_KIND.URL:
					// The zero is appended before encoding, so the engine receives a terminated
					// string even when the text is empty, which yields a one-byte array.
					return System.Text.Encoding.Default.GetBytes((string)value + "\0");
				default:
					// Every other kind is sent as its raw bytes, and a value whose byte form is
					// null is treated like a null value.
					return ((byte[])value) ?? new byte[0];
			}
		}

		private static byte[] RectToNative(int lLeft, int lTop, int lRight, int lBottom)
		{
			// The four ints go in argument order at offsets 0, 4, 8 and 12, in the machine byte
			// order that BitConverter uses.
			byte[] data = new byte[16];
			BitConverter.GetBytes(lLeft).CopyTo(data, 0);
			BitConverter.GetBytes(lTop).CopyTo(data, 4);
			BitConverter.GetBytes(lRight).CopyTo(data, 8);
			BitConverter.GetBytes(lBottom).CopyTo(data, 12);
			return data;
		}

		// Reads lSize bytes written by the engine into value, in the native form GeoValueToNative
		// gives for the value's kind. No bytes leave the value null.
		internal static unsafe void GeoValueFromNative(ref GEOVALUE value, byte* pData, int lSize)
		{
			// A null pointer or a non-positive size sets the value to null, so a failed or empty
			// engine read never leaves stale data in it.
			if (pData == null || lSize <= 0)
			{
				value.SetNull();
				return;
			}
			// The kind comes from the value passed in, so the caller must give it the expected
			// kind before the call. Only the default case limits its copy to lSize; the other
			// cases read the fixed width of their form.
			switch (value.GetKind())
			{
				case VALUE_KIND.INT:
				case VALUE_KIND.BOOLEAN:
				case VALUE_KIND.LIST:
				case VALUE_KIND.UNKNOWN_INT:
					value.Set(*(int*)pData);
					break;
				case VALUE_KIND.REAL:
				case VALUE_KIND.UNKNOWN_REAL:
				case VALUE_KIND.ALTITUDE:
					value.Set(*(double*)pData);
					break;
				case VALUE_KIND.LENGTH:
				case VALUE_KIND.AREA:
				{
					GEOUNIT unit;
					unit.Value = *(double*)pData;
					unit.Unit = *(ushort*)(pData + 8);
					value.Set(unit);
					break;
				}
				case VALUE_KIND.GEORECT:
				{
					GEORECT rect;
					rect.X1 = ((int*)pData)[0];
					rect.Y1 = ((int*)pData)[1];
					rect.X2 = ((int*)pData)[2];
					rect.Y2 = ((int*)pData)[3];
					value.Set(rect);
					break;
				}
				case VALUE_KIND.WINRECT:
				{
					WINRECT rect;
					rect.left = ((int*)pData)[0];
					rect.top = ((int*)pData)[1];
					rect.right = ((int*)pData)[2];
					rect.bottom = ((int*)pData)[3];
					value.Set(rect);
					break;
				}
				case VALUE_KIND.DATE:
				case VALUE_KIND.TIME:
				case VALUE_KIND.DATETIME:
					value.Set(DateTime.FromOADate(*(double*)pData));
					break;
				case VALUE_KIND.UNKNOWN_TEXT:
				case VALUE_KIND.TEXT:
				case VALUE_KIND.PICT:
				case VALUE_KIND.SOUND:
				case VALUE_KIND.MOVIE:
				case VALUE_KIND.OBJECTSLIST:
				case VALUE_KIND.MEMO:
				case VALUE_KIND.ARROW:
				case VALUE_KIND.URL:
				{
					string szText = "";
					// Text is read up to its terminating zero by DotNet_StringCopy, so lSize does
					// not limit it; the byte array that Projection_GetExtraInfo pins keeps one
					// zero byte past the data for this case.
					Module1.DotNet_StringCopy(ref szText, (sbyte*)pData);
					value.Set(szText);
					break;
				}
				default:
				{
					// Kinds with no fixed form are copied byte for byte, exactly lSize bytes, into
					// a new managed array.
					byte[] data = new byte[lSize];
					System.Runtime.InteropServices.Marshal.Copy(new IntPtr(pData), data, 0, lSize);
					value.Set(data);
					break;
				}
			}
		}
		#endregion

		public virtual TalviBex.GEOCONSTRAINTINST Constraint_GetFirst(int lFlags)
		{
			TalviBex.GEOCONSTRAINTINST ret;
			// Starts an enumeration of constraint instances; the handle is returned as is, so a
			// val of zero marks the end of the list or a failure, and Constraint_GetNext continues
			// from it.
			ret.val = Module1.XgoConstraint_GetFirst(lFlags);
			return ret;

		}

		public virtual TalviBex.GEOCONSTRAINTINST Constraint_GetNext(TalviBex.GEOCONSTRAINTINST xgoPrevConstraintInst, int lFlags)
		{
			TalviBex.GEOCONSTRAINTINST ret;
			ret.val = 0;
			// An invalid previous handle ends the walk with a zero handle and no engine call, so a
			// loop that stops on an invalid result ends cleanly.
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
				// Booleans cross to the engine as the ints 1 and 0; every bool parameter in this
				// class is converted this way.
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
				// The returned handle is meant to be released later with Projection_Destroy; a
				// zero val means no projection was started.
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
				// Clearing val changes only this method's copy of the struct, since the handle is
				// passed by value, so the caller's copy still holds the old value and must not be
				// used again.
				xgoProjectionInfo.val = 0;
			}
			return ret;

		}

		public virtual int Projection_GetFirst()
		{
			// Projection_GetFirst and Projection_GetNext keep no state on the managed side;
			// whatever walk they perform lives in the engine, so calls from different threads
			// share it.
			return Module1.XgoProjection_GetFirst();

		}

		public virtual int Projection_GetNext()
		{
			return Module1.XgoProjection_GetNext();

		}

		public virtual TalviBex.GEOGEODETICINFO Geodetic_Create(ushort wGeodeticID)
		{
			TalviBex.GEOGEODETICINFO ret;
			// The ID goes to the engine without any check here; a zero val in the returned handle
			// is what reports failure.
			ret.val = Module1.XgoGeodetic_Create(wGeodeticID);
			return ret;

		}

		public virtual bool Geodetic_Destroy(TalviBex.GEOGEODETICINFO xgoGeodetic)
		{
			bool ret = false;
			if (xgoGeodetic.IsValid())
			{
				ret = (Module1.XgoGeodetic_Destroy(xgoGeodetic.val) != 0);
				// As in Projection_Destroy, only the local copy of the handle is cleared.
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
			// The enum overload casts to ushort and back, so it gives the same result as the
			// ushort overload below for every value.
			return (MESSAGEBOX_BEHAVIOUR)Module1.XgoSetMessageBoxBehaviour((ushort)wNewBehaviour) ;

		}

		public virtual ushort SetMessageBoxBehaviour(ushort wNewBehaviour)
		{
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
				// Takes the map just visited and returns the following one; an invalid map stops
				// the walk with a zero handle.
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
				// Only the map handle is checked; the iterator val goes to the engine unchecked,
				// as it does in UnloadObjectsFromMap.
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
			// Both the map and the object must be valid, or the engine is not called and a zero
			// raster handle comes back.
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
			int ret = 0;
			if (xgoMapID.IsValid())
			{
				// The engine's count passes through int and back to uint; both casts keep the
				// bits, so the value reaches the caller unchanged.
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
				// Clearing val again affects only this method's copy of the struct.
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
			// The wrapper keeps no count of begin and end calls; each one goes to the engine on
			// its own, so pairing them is up to the caller.
			bool ret = (Module1.XgoDB_BeginUpdate() != 0);
			return ret;

		}

		public virtual bool DB_EndUpdate()
		{
			bool ret = (Module1.XgoDB_EndUpdate() != 0);
			return ret;

		}

		public virtual bool ImportFieldSets_GetFirst(TalviBex.GEOMAP xgoMap, out string szImportSet, int lSize)
		{
			// lSize is ignored, because the string is returned as a managed out string and needs
			// no caller-supplied buffer length.
			return ImportFieldSets_GetFirst(xgoMap, out szImportSet);

		}

		public virtual bool ExportFieldSets_GetFirst(TalviBex.GEOMAP xgoMap, out string szExportSet, int lSize)
		{
			return ExportFieldSets_GetFirst(xgoMap, out szExportSet);

		}

		public virtual int ExportFieldSets_GetNext(TalviBex.GEOMAP xgoMap, ref string szExportSet, int lSize)
		{
			// lSize is ignored here as well: the call goes to the overload that uses the default
			// buffer size, and its bool becomes 1 or 0.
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
			// Unlike most wrappers, no validity check is made, so even an invalid map handle goes
			// to the engine as it is.
			Module1.XgoEnableMessage(xgoMapID.val, lMessageKind, (int)(bEnable ? 1 : 0));

		}

		public virtual bool IsHoleInObject(TalviBex.GEOMAP xgoMapID, TalviBex.GEOOBJECT xgoObject)
		{
			bool ret = false;
			if (xgoMapID.IsValid())
			{
				// Only the map is checked; the object val goes to the engine as is, here and in
				// NumberOfHolesInObject.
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
				// The topology calls return a list handle for the resulting objects; a zero val
				// means an invalid map or an engine failure, which Topo_GetLastError may describe.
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
				// The type and subtype are narrowed to ushort without a check, so only their low
				// 16 bits reach the engine; 65537 arrives as 1.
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
			if (xgoMapID.IsValid()&&xgoObject.IsValid())
			{
				ret = (Module1.XgoReduceNumberOfPoints(xgoMapID.val, xgoObject.val, wTolerance) != 0);
			}
			return ret;

		}

		public virtual bool GetVersionInfos(ref TalviBex.GEOVERSIONINFO versionInfo)
		{
			bool ret = false;
			ret = (Module1.XgoGetVersionInfos(ref versionInfo) != 0);
			return ret;

		}

		public virtual bool Constraint_GetPoint(TalviBex.GEOMAP geoMap, ushort wMode, out TalviBex.GEOPOINT3D lpxgoPointToTransform, out TalviBex.GEOPOINT3D lpxgoPreviousPoint, out TalviBex.GEOPOINT3D lpxgoTransformedPoint, out TalviBex.GEOPOINT3D lpxgoMorePoints)
		{
			// The out points are zeroed first, so an invalid map still gives the caller four
			// defined points along with the false result.
			lpxgoPointToTransform = new GEOPOINT3D();
			lpxgoPreviousPoint = new GEOPOINT3D();
			lpxgoTransformedPoint = new GEOPOINT3D();
			lpxgoMorePoints = new GEOPOINT3D();
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoConstraint_GetPoint(geoMap.val, wMode, out lpxgoPointToTransform, out lpxgoPreviousPoint, out lpxgoTransformedPoint, out lpxgoMorePoints) != 0);
			}
			return ret;

		}

		public virtual TalviBex.GEOCONSTRAINTINST Constraint_Get(string szConstraintName)
		{
			TalviBex.GEOCONSTRAINTINST ret;
			ret.val = 0;
			// The name goes straight to the engine with no check here, and a zero val in the
			// result means nothing was found.
			ret.val = Module1.XgoConstraint_Get(szConstraintName);
			return ret;

		}

		public virtual unsafe uint Constraint_GetName(TalviBex.GEOCONSTRAINTINST xgoConstraintInst, out string szName)
		{
			szName = "";
			uint ret = 0;
			if (xgoConstraintInst.IsValid())
			{
				Lock();
				try
				{
					// Clearing the first byte means that if the engine writes nothing, an empty
					// string is copied back instead of text left by an earlier call. The copy
					// happens inside the lock, because once it is released another thread may
					// overwrite the buffer.
					m_szBuffer[0] = 0;
					ret = Module1.XgoConstraint_GetName(xgoConstraintInst.val, m_szBuffer);
					Module1.DotNet_StringCopy(ref szName, m_szBuffer);
				}
				finally
				{
					UnLock();
				}
			}
			return ret;

		}

		public virtual bool Constraint_Setup(TalviBex.GEOCONSTRAINTINST xgoConstraintInst, TalviBex.GEOMAP geoMap, string szSetupString, int lFlags)
		{
			bool ret = false;
			if (xgoConstraintInst.IsValid()&&geoMap.IsValid())
			{
				ret = (Module1.XgoConstraint_Setup(xgoConstraintInst.val, geoMap.val, szSetupString, lFlags) != 0);
			}
			return ret;

		}

		public virtual bool Projection_Do(TalviBex.GEOPROJECTIONINFO xgoProjectionInfo, ref TalviBex.GEOPROJECTION lpxgoProjection)
		{
			bool ret = false;
			if (xgoProjectionInfo.IsValid())
			{
				ret = (Module1.XgoProjection_Do(xgoProjectionInfo.val, ref lpxgoProjection) != 0);
			}
			return ret;

		}

		public virtual bool Projection_Reverse(TalviBex.GEOPROJECTIONINFO xgoProjectionInfo, ref TalviBex.GEOPROJECTION lpxgoProjection)
		{
			bool ret = false;
			if (xgoProjectionInfo.IsValid())
			{
				ret = (Module1.XgoProjection_Reverse(xgoProjectionInfo.val, ref lpxgoProjection) != 0);
			}
			return ret;

		}

		public virtual unsafe bool Projection_ToText(TalviBex.GEOPROJECTIONINFO xgoProjectionInfo, ref TalviBex.GEOPROJECTION lpxgoProjection, out string lpszText)
		{
			lpszText = "";
			bool ret = false;
			if (xgoProjectionInfo.IsValid())
			{
				Lock();
				try
				{
					m_szBuffer[0] = 0;
					// The engine writes the text into the shared buffer. The bool result and the
					// copied text are independent, so on failure the text is whatever the engine
					// left there, starting from the cleared first byte.
					ret = (Module1.XgoProjection_ToText(xgoProjectionInfo.val, ref lpxgoProjection, m_szBuffer) != 0);
					Module1.DotNet_StringCopy(ref lpszText, m_szBuffer);
				}
				finally
				{
					UnLock();
				}
			}
			return ret;

		}

		public virtual bool Projection_FromText(TalviBex.GEOPROJECTIONINFO xgoProjectionInfo, ref TalviBex.GEOPROJECTION lpxgoProjection, string lpszText)
		{
			bool ret = false;
			if (xgoProjectionInfo.IsValid())
			{
				ret = (Module1.XgoProjection_FromText(xgoProjectionInfo.val, ref lpxgoProjection, lpszText) != 0);
			}
			return ret;

		}

		public virtual bool Projection_GetInfo(int wProjection, out TalviBex.GEOPROJECTIONPARAMS lpProjParams)
		{
			// The engine fills the out struct directly; the preset value only stands if the call
			// writes nothing.
			lpProjParams = new GEOPROJECTIONPARAMS();
			bool ret = false;
			ret = (Module1.XgoProjection_GetInfo(wProjection, out lpProjParams) != 0);
			return ret;

		}

		public virtual bool Projection_GetID(TalviBex.GEOPROJECTIONINFO lpProjection, out int lpwProjID)
		{
			lpwProjID = 0;
			bool ret = false;
			if (lpProjection.IsValid())
			{
				ret = (Module1.XgoProjection_GetID(lpProjection.val, out lpwProjID) != 0);
			}
			return ret;

		}

		public virtual bool Projection_GetIDFromMap(TalviBex.GEOMAP geoMap, out int lpwProjID)
		{
			lpwProjID = 0;
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoProjection_GetIDFromMap(geoMap.val, out lpwProjID) != 0);
			}
			return ret;

		}

		public virtual bool Geodetic_FromWGS84(TalviBex.GEOGEODETICINFO xgoGeodetic, ref TalviBex.GEOGEODETIC lpXgoGeodetic)
		{
			bool ret = false;
			if (xgoGeodetic.IsValid())
			{
				ret = (Module1.XgoGeodetic_FromWGS84(xgoGeodetic.val, ref lpXgoGeodetic) != 0);
			}
			return ret;

		}

		public virtual bool Geodetic_ToWGS84(TalviBex.GEOGEODETICINFO xgoGeodeticInfo, ref TalviBex.GEOGEODETIC lpXgoGeodetic)
		{
			bool ret = false;
			if (xgoGeodeticInfo.IsValid())
			{
				ret = (Module1.XgoGeodetic_ToWGS84(xgoGeodeticInfo.val, ref lpXgoGeodetic) != 0);
			}
			return ret;

		}

		public virtual unsafe bool Geodetic_GetInfo(ushort wGeodeticID, out string lpGeodeticParams)
		{
			lpGeodeticParams = "";
			bool ret = false;
			// The only ID here is a number, so no validity check is made; the lock and engine call
			// happen every time.
			Lock();
			try
			{
				m_szBuffer[0] = 0;
				ret = (Module1.XgoGeodetic_GetInfo(wGeodeticID, m_szBuffer) != 0);
				Module1.DotNet_StringCopy(ref lpGeodeticParams, m_szBuffer);
			}
			finally
			{
				UnLock();
			}
			return ret;

		}

		public virtual bool Geodetic_GetID(TalviBex.GEOGEODETICINFO xgoGeodeticInfo, out ushort lpwGeodID)
		{
			lpwGeodID = 0;
			bool ret = false;
			if (xgoGeodeticInfo.IsValid())
			{
				ret = (Module1.XgoGeodetic_GetID(xgoGeodeticInfo.val, out lpwGeodID) != 0);
			}
			return ret;

		}

		public virtual TalviBex.GEOMAP LoadMap(string szFileName)
		{
			TalviBex.GEOMAP ret;
			ret.val = 0;
			// Loading goes through the engine with the file name as given, and a zero val in the
			// map handle marks failure.
			ret.val = Module1.XgoLoadMap(szFileName);
			return ret;

		}

		public virtual TalviBex.GEOMAP LoadMapExt(string szFileName, string szViewName)
		{
			TalviBex.GEOMAP ret;
			ret.val = 0;
			ret.val = Module1.XgoLoadMapExt(szFileName, szViewName);
			return ret;

		}

		public virtual bool GetMapFileInfos(string szMapFile, out TalviBex.GEOMAP_INFORMATIONS lpMapInfos)
		{
			lpMapInfos = new GEOMAP_INFORMATIONS();
			bool ret = false;
			ret = (Module1.XgoGetMapFileInfos(szMapFile, out lpMapInfos) != 0);
			return ret;

		}

		public virtual bool GetMapInfos(TalviBex.GEOMAP geoMap, out TalviBex.GEOMAP_INFORMATIONS lpMapInfos)
		{
			lpMapInfos = new GEOMAP_INFORMATIONS();
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoGetMapInfos(geoMap.val, out lpMapInfos) != 0);
			}
			return ret;

		}

		public virtual bool IsValtaVoMap(string szFileName, ref uint lpMapVer)
		{
			bool ret = false;
			// lpMapVer is passed by ref, so the engine can write a version value into it whatever
			// the bool result is.
			ret = (Module1.XgoIsValtaVoMap(szFileName, ref lpMapVer) != 0);
			return ret;

		}

		public virtual TalviBex.GEORASTER Raster_CreateFromFile(string lpszName)
		{
			TalviBex.GEORASTER ret;
			ret.val = 0;
			ret.val = Module1.XgoRaster_CreateFromFile(lpszName);
			return ret;

		}

		public virtual unsafe int Raster_GetName(TalviBex.GEORASTER xgoRaster, out string lpName)
		{
			lpName = "";
			int ret = 0;
			if (xgoRaster.IsValid())
			{
				Lock();
				try
				{
					m_szBuffer[0] = 0;
					ret = Module1.XgoRaster_GetName(xgoRaster.val, m_szBuffer);
					Module1.DotNet_StringCopy(ref lpName, m_szBuffer);
				}
				finally
				{
					UnLock();
				}
			}
			return ret;

		}

		public virtual bool Raster_DrawInDC(TalviBex.GEORASTER xgoRaster, int hDC, ref System.Drawing.Rectangle lphDCRect, ref System.Drawing.Rectangle lpDIBRect)
		{
			bool ret = false;
			if (xgoRaster.IsValid())
			{
				// The System.Drawing rectangles are converted to WINRECT for the engine and
				// converted back afterwards, so any change the engine makes to either rectangle
				// reaches the caller.
				TalviBex.WINRECT rcNativeLphDCRect = new TalviBex.WINRECT();
				rcNativeLphDCRect.FromRectangle(lphDCRect);
				TalviBex.WINRECT rcNativeLpDIBRect = new TalviBex.WINRECT();
				rcNativeLpDIBRect.FromRectangle(lpDIBRect);
				ret = (Module1.XgoRaster_DrawInDC(xgoRaster.val, hDC, ref rcNativeLphDCRect, ref rcNativeLpDIBRect) != 0);
				lphDCRect = rcNativeLphDCRect.ToRectangle();
				lpDIBRect = rcNativeLpDIBRect.ToRectangle();
			}
			return ret;

		}

		public virtual bool Raster_MapToPixel(TalviBex.GEORASTER xgoRaster, TalviBex.GEOMAP geoMap, ref TalviBex.GEOPOINT lpxgoPoint, ref System.Drawing.Point lpPoint)
		{
			bool ret = false;
			if (xgoRaster.IsValid()&&geoMap.IsValid())
			{
				// Both handles must be valid; the points are passed by ref, so the engine writes
				// the converted coordinates into the caller's variables.
				ret = (Module1.XgoRaster_MapToPixel(xgoRaster.val, geoMap.val, ref lpxgoPoint, ref lpPoint) != 0);
			}
			return ret;

		}

		public virtual bool Raster_PixelToMap(TalviBex.GEORASTER xgoRaster, TalviBex.GEOMAP geoMap, ref System.Drawing.Point lpPoint, ref TalviBex.GEOPOINT lpxgoPoint)
		{
			bool ret = false;
			if (xgoRaster.IsValid()&&geoMap.IsValid())
			{
				ret = (Module1.XgoRaster_PixelToMap(xgoRaster.val, geoMap.val, ref lpPoint, ref lpxgoPoint) != 0);
			}
			return ret;

		}

		public virtual unsafe uint DataExchange_GetConfigName(TalviBex.GEODATAEXCHANGECONFIGID xgoConfigID, out string szConfigName)
		{
			szConfigName = "";
			uint ret = 0;
			if (xgoConfigID.IsValid())
			{
				Lock();
				try
				{
					m_szBuffer[0] = 0;
					ret = Module1.XgoDataExchange_GetConfigName(xgoConfigID.val, m_szBuffer);
					Module1.DotNet_StringCopy(ref szConfigName, m_szBuffer);
				}
				finally
				{
					UnLock();
				}
			}
			return ret;

		}

		public virtual bool DataExchange_ImportConfigs(TalviBex.GEOMAP geoMap, string szXMLFileName, uint dwFlags)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoDataExchange_ImportConfigs(geoMap.val, szXMLFileName, dwFlags) != 0);
			}
			return ret;

		}

		public virtual unsafe uint DataExchange_GetConnectName(TalviBex.GEODATAEXCHANGECONNECTID xgoConnectID, out string szConfigName)
		{
			szConfigName = "";
			uint ret = 0;
			if (xgoConnectID.IsValid())
			{
				Lock();
				try
				{
					m_szBuffer[0] = 0;
					ret = Module1.XgoDataExchange_GetConnectName(xgoConnectID.val, m_szBuffer);
					Module1.DotNet_StringCopy(ref szConfigName, m_szBuffer);
				}
				finally
				{
					UnLock();
				}
			}
			return ret;

		}

		public virtual bool UpdateFile(TalviBex.GEOMAP geoMap, string szImportFile, ushort wFormat, string szConfigName)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoUpdateFile(geoMap.val, szImportFile, wFormat, szConfigName) != 0);
			}
			return ret;

		}

		public virtual bool UpdateTextFile(TalviBex.GEOMAP geoMap, string szImportFile, int lFlags, char szFieldSep, uint wType, uint wSubType, int xgoFieldID, int lKeyCol)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				// The separator is narrowed to one signed byte, keeping only the low 8 bits of the
				// char; ';' arrives unchanged, but a char above 0xFF loses its high bits.
				ret = (Module1.XgoUpdateTextFile(geoMap.val, szImportFile, lFlags, (sbyte)szFieldSep, wType, wSubType, xgoFieldID, lKeyCol) != 0);
			}
			return ret;

		}

		public virtual bool UpdateObjectFromDB(TalviBex.GEOMAP geoMap, string szTextKey, int lFlags)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoUpdateObjectFromDB(geoMap.val, szTextKey, lFlags) != 0);
			}
			return ret;

		}

		public virtual bool DB_UpdateObject(TalviBex.GEOMAP geoMap, string szTextKey, int lFlags)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoDB_UpdateObject(geoMap.val, szTextKey, lFlags) != 0);
			}
			return ret;

		}

		public virtual int DB_Update(TalviBex.GEOMAP geoMap, string lpConfigName, string lpTableName, string lpKeyValue, int lObjectID, int lActionKind)
		{
			int ret = 0;
			if (geoMap.IsValid())
			{
				ret = Module1.XgoDB_Update(geoMap.val, lpConfigName, lpTableName, lpKeyValue, lObjectID, lActionKind);
			}
			return ret;

		}

		public virtual int DB_ExecConfig(TalviBex.GEOMAP geoMap, int lSource, string lpConfigName)
		{
			int ret = 0;
			if (geoMap.IsValid())
			{
				ret = Module1.XgoDB_ExecConfig(geoMap.val, lSource, lpConfigName);
			}
			return ret;

		}

		public virtual TalviBex.GEOLIST DB_ExecQuery(TalviBex.GEOMAP geoMap, int lSource, string lpQueryName)
		{
			TalviBex.GEOLIST ret;
			ret.val = 0;
			if (geoMap.IsValid())
			{
				ret.val = Module1.XgoDB_ExecQuery(geoMap.val, lSource, lpQueryName);
			}
			return ret;

		}

		public virtual TalviBex.GEOLIST DB_ExecQueryText(TalviBex.GEOMAP geoMap, int lSource, string lpQueryName, int lNbParams, string lpParameters)
		{
			TalviBex.GEOLIST ret;
			ret.val = 0;
			if (geoMap.IsValid())
			{
				ret.val = Module1.XgoDB_ExecQueryText(geoMap.val, lSource, lpQueryName, lNbParams, lpParameters);
			}
			return ret;

		}

		public virtual unsafe TalviBex.GEOLIST DB_TransferToXgoList(TalviBex.GEOMAP geoMap, int lNbKeys, out string lpKeys)
		{
			lpKeys = "";
			TalviBex.GEOLIST ret;
			ret.val = 0;
			if (geoMap.IsValid())
			{
				Lock();
				try
				{
					m_szBuffer[0] = 0;
					// Besides the list handle, the engine writes key text into the shared buffer,
					// which is copied out under the lock like the other string results.
					ret.val = Module1.XgoDB_TransferToXgoList(geoMap.val, lNbKeys, m_szBuffer);
					Module1.DotNet_StringCopy(ref lpKeys, m_szBuffer);
				}
				finally
				{
					UnLock();
				}
			}
			return ret;

		}

		public virtual int DB_ExecuteConfig(TalviBex.GEOMAP geoMap, int lSource, string lpConfigName, int lNrParams, string lpParamNames, string lpParamValues)
		{
			int ret = 0;
			if (geoMap.IsValid())
			{
				ret = Module1.XgoDB_ExecuteConfig(geoMap.val, lSource, lpConfigName, lNrParams, lpParamNames, lpParamValues);
			}
			return ret;

		}

		public virtual TalviBex.GEOLIST DB_ExecuteQuery(TalviBex.GEOMAP geoMap, int lSource, string lpQueryName, int lNrParams, string lpParamNames, string lpParamValues)
		{
			TalviBex.GEOLIST ret;
			ret.val = 0;
			if (geoMap.IsValid())
			{
				ret.val = Module1.XgoDB_ExecuteQuery(geoMap.val, lSource, lpQueryName, lNrParams, lpParamNames, lpParamValues);
			}
			return ret;

		}

		public virtual bool ImportFile(TalviBex.GEOMAP geoMap, string szImportFile, ushort wFormat)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoImportFile(geoMap.val, szImportFile, wFormat) != 0);
			}
			return ret;

		}

		public virtual bool ExportObjects(TalviBex.GEOMAP geoMap, string szExportFile, ushort wFormat, ushort wRange)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoExportObjects(geoMap.val, szExportFile, wFormat, wRange) != 0);
			}
			return ret;

		}

		public virtual bool ImportFileExt(TalviBex.GEOMAP geoMap, string szImportFile, ushort wFormat, string szImportFieldSet, ref TalviBex.GEOTEXTOPTIONS lpxgoTextOptions)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoImportFileExt(geoMap.val, szImportFile, wFormat, szImportFieldSet, ref lpxgoTextOptions) != 0);
			}
			return ret;

		}

		public virtual bool ExportObjectsExt(TalviBex.GEOMAP geoMap, string szExportFile, ushort wFormat, string szExportFieldSet, ushort wIteratorKind, int lIteratorID, ref TalviBex.GEOTEXTOPTIONS lpxgoTextOptions)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoExportObjectsExt(geoMap.val, szExportFile, wFormat, szExportFieldSet, wIteratorKind, lIteratorID, ref lpxgoTextOptions) != 0);
			}
			return ret;

		}

		public virtual bool XML_ExportAll(TalviBex.GEOMAP geoMap, string szOutputPath, ref TalviBex.GEOXMLEXPORT lpxgoXMLExport)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoXML_ExportAll(geoMap.val, szOutputPath, ref lpxgoXMLExport) != 0);
			}
			return ret;

		}

		public virtual bool XML_ExportDbStructure(TalviBex.GEOMAP geoMap, string szOutputPath, ref TalviBex.GEOXMLEXPORT lpxgoXMLExport, int lReserved, int lReserved2)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoXML_ExportDbStructure(geoMap.val, szOutputPath, ref lpxgoXMLExport, lReserved, lReserved2) != 0);
			}
			return ret;

		}

		public virtual bool XML_Import(TalviBex.GEOMAP geoMap, string szInput, ref TalviBex.GEOXMLIMPORT lpxgoXMLImport, int lReserved, int lReserved2)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoXML_Import(geoMap.val, szInput, ref lpxgoXMLImport, lReserved, lReserved2) != 0);
			}
			return ret;

		}

		public virtual bool ImportFieldSets_SetImported(TalviBex.GEOMAP geoMap, string szImportSet, TalviBex.GEOTSTFNODE lpxgoTSTFNode, bool bImported)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				// Every set call in this group reaches the engine with the flag as 1 or 0 and the
				// node struct passed as is.
				ret = (Module1.XgoImportFieldSets_SetImported(geoMap.val, szImportSet, lpxgoTSTFNode, (int)(bImported ? 1 : 0)) != 0);
			}
			return ret;

		}

		public virtual bool ImportFieldSets_IsImported(TalviBex.GEOMAP geoMap, string szImportSet, TalviBex.GEOTSTFNODE lpxgoTSTFNode)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoImportFieldSets_IsImported(geoMap.val, szImportSet, lpxgoTSTFNode) != 0);
			}
			return ret;

		}

		public virtual bool ImportFieldSets_CopyField(TalviBex.GEOMAP geoMap, string szImportSet, TalviBex.GEOTSTFNODE lpxgoTSTFMovedNode, TalviBex.GEOTSTFNODE lpxgoTSTFInsertNode, bool bInsertAfter)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoImportFieldSets_CopyField(geoMap.val, szImportSet, lpxgoTSTFMovedNode, lpxgoTSTFInsertNode, (int)(bInsertAfter ? 1 : 0)) != 0);
			}
			return ret;

		}

		public virtual bool ImportFieldSets_RemoveField(TalviBex.GEOMAP geoMap, string szImportSet, TalviBex.GEOTSTFNODE lpxgoTSTFRemoveNode)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoImportFieldSets_RemoveField(geoMap.val, szImportSet, lpxgoTSTFRemoveNode) != 0);
			}
			return ret;

		}

		public virtual bool ImportFieldSets_Create(TalviBex.GEOMAP geoMap, string szNewImportSet, string szModel)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoImportFieldSets_Create(geoMap.val, szNewImportSet, szModel) != 0);
			}
			return ret;

		}

		public virtual bool ImportFieldSets_Delete(TalviBex.GEOMAP geoMap, string szImportSet)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoImportFieldSets_Delete(geoMap.val, szImportSet) != 0);
			}
			return ret;

		}

		public virtual bool ImportFieldSets_Exists(TalviBex.GEOMAP geoMap, string szImportSet)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoImportFieldSets_Exists(geoMap.val, szImportSet) != 0);
			}
			return ret;

		}

		public virtual bool ExportFieldSets_SetExported(TalviBex.GEOMAP geoMap, string szExportSet, TalviBex.GEOTSTFNODE lpxgoTSTFNode, bool bExported)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoExportFieldSets_SetExported(geoMap.val, szExportSet, lpxgoTSTFNode, (int)(bExported ? 1 : 0)) != 0);
			}
			return ret;

		}

		public virtual bool ExportFieldSets_IsExported(TalviBex.GEOMAP geoMap, string szExportSet, TalviBex.GEOTSTFNODE lpxgoTSTFNode)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoExportFieldSets_IsExported(geoMap.val, szExportSet, lpxgoTSTFNode) != 0);
			}
			return ret;

		}

		public virtual bool ExportFieldSets_CopyField(TalviBex.GEOMAP geoMap, string szExportSet, TalviBex.GEOTSTFNODE lpxgoTSTFMovedNode, TalviBex.GEOTSTFNODE lpxgoTSTFInsertNode, bool bInsertAfter)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoExportFieldSets_CopyField(geoMap.val, szExportSet, lpxgoTSTFMovedNode, lpxgoTSTFInsertNode, (int)(bInsertAfter ? 1 : 0)) != 0);
			}
			return ret;

		}

		public virtual bool ExportFieldSets_RemoveField(TalviBex.GEOMAP geoMap, string szExportSet, TalviBex.GEOTSTFNODE lpxgoTSTFRemoveNode)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoExportFieldSets_RemoveField(geoMap.val, szExportSet, lpxgoTSTFRemoveNode) != 0);
			}
			return ret;

		}

		public virtual bool ExportFieldSets_Create(TalviBex.GEOMAP geoMap, string szNewExportSet, string szModel)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoExportFieldSets_Create(geoMap.val, szNewExportSet, szModel) != 0);
			}
			return ret;

		}

		public virtual bool ExportFieldSets_Delete(TalviBex.GEOMAP geoMap, string szExportSet)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoExportFieldSets_Delete(geoMap.val, szExportSet) != 0);
			}
			return ret;

		}

		public virtual bool ExportFieldSets_Exists(TalviBex.GEOMAP geoMap, string szExportSet)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoExportFieldSets_Exists(geoMap.val, szExportSet) != 0);
			}
			return ret;

		}

		public virtual unsafe bool GetMapName(TalviBex.GEOMAP geoMap, out string szMapName)
		{
			szMapName = "";
			bool ret = false;
			if (geoMap.IsValid())
			{
				Lock();
				try
				{
					m_szBuffer[0] = 0;
					ret = (Module1.XgoGetMapName(geoMap.val, m_szBuffer) != 0);
					Module1.DotNet_StringCopy(ref szMapName, m_szBuffer);
				}
				finally
				{
					UnLock();
				}
			}
			return ret;

		}

		public virtual unsafe bool GetMapFileName(TalviBex.GEOMAP geoMap, out string szMapFileName)
		{
			szMapFileName = "";
			bool ret = false;
			if (geoMap.IsValid())
			{
				Lock();
				try
				{
					m_szBuffer[0] = 0;
					ret = (Module1.XgoGetMapFileName(geoMap.val, m_szBuffer) != 0);
					Module1.DotNet_StringCopy(ref szMapFileName, m_szBuffer);
				}
				finally
				{
					UnLock();
				}
			}
			return ret;

		}

		public virtual bool GetMapRect(TalviBex.GEOMAP geoMap, out TalviBex.GEORECT lpxgoRect)
		{
			lpxgoRect = new GEORECT();
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoGetMapRect(geoMap.val, out lpxgoRect) != 0);
			}
			return ret;

		}

		public virtual int GetMapColorPalette(TalviBex.GEOMAP geoMap)
		{
			int ret = 0;
			if (geoMap.IsValid())
			{
				ret = Module1.XgoGetMapColorPalette(geoMap.val);
			}
			return ret;

		}

		/// <summary>
		/// The host hands back its native connection pointer. It is kept as an IntPtr, so it is
		/// not cut to 32 bits.
		/// </summary>
		public virtual IntPtr Connect()
		{
			return Module1.XgoConnect();

		}

		public virtual void AppInitialize()
		{
			Module1.XgoAppInitialize();

		}

		public virtual void AppClose()
		{
			Module1.XgoAppClose();

		}

		public virtual unsafe bool Constraint_Apply(TalviBex.GEOCONSTRAINTINST xgoConstraintInst, TalviBex.GEOMAP geoMap, ref TalviBex.GEOPOINT3D lpxgoPoint, ref TalviBex.GEOPOINT3D lpPreviousPoint, ref TalviBex.GEOPOINT3D lpPoints, ref uint pdwNrPoints, int lFlags)
		{
			bool ret = false;
			if (xgoConstraintInst.IsValid()&&geoMap.IsValid())
			{
				// lpPoints is the first of the pdwNrPoints points the engine may fill, so a native
				// array of that many points is handed over and its first point is copied back.
				GEOPOINT3D[] points = new GEOPOINT3D[Math.Max(pdwNrPoints, 1u)];
				// Only the first point is filled from the caller; with pdwNrPoints 5, a five-point
				// array goes over with points 1 to 4 zeroed. A count of 0 still gets a one-point
				// array so the fixed pointer is never null.
				points[0] = lpPoints;
				fixed (GEOPOINT3D* pPoints = points)
				{
					// The engine may change pdwNrPoints through the ref, but only points[0] is
					// copied back to lpPoints.
					ret = (Module1.XgoConstraint_Apply(xgoConstraintInst.val, geoMap.val, ref lpxgoPoint, ref lpPreviousPoint, pPoints, ref pdwNrPoints, lFlags) != 0);
				}
				lpPoints = points[0];
			}
			return ret;

		}

		public virtual unsafe int Projection_GetExtraInfo(TalviBex.GEOPROJECTIONINFO lpProjection, ref TalviBex.GEOVALUE lpParams)
		{
			int ret = 0;
			if (lpProjection.IsValid())
			{
				// With a null target the engine returns the size of the extra information without
				// copying it, so the buffer is sized first.
				// The array keeps one zero byte past that size.
				ret = Module1.XgoProjection_GetExtraInfo(lpProjection.val, null, 0);
				// With a size of 8 the array has 9 bytes and 8 are offered to the engine; a
				// negative size gives a 1-byte array and a length of 0.
				byte[] data = new byte[Math.Max(ret, 0) + 1];
				fixed (byte* pData = data)
				{
					ret = Module1.XgoProjection_GetExtraInfo(lpProjection.val, pData, data.Length - 1);
					// The second call's result is used as the byte count, so a failing read, zero
					// or below, leaves lpParams null.
					GeoValueFromNative(ref lpParams, pData, ret);
				}
			}
			return ret;

		}

		public virtual unsafe bool Projection_GetExtraInfo(TalviBex.GEOPROJECTIONINFO gcProjection, ref TalviBex.GEOPROJECTIONPARAM_UTM utmInfo)
		{
			bool ret = false;
			if (gcProjection.IsValid())
			{
				// The UTM extra information is the time zone, a short.
				short sTimeZone = 0;
				// The engine writes into the local short, whose address stays fixed because it is
				// a stack local; it is then copied into the caller's struct.
				ret = (Module1.XgoProjection_GetExtraInfo(gcProjection.val, (byte*)&sTimeZone, sizeof(short)) != 0);
				utmInfo.sTimeZone = sTimeZone;
			}
			return ret;

		}

		public virtual unsafe bool Projection_GetExtraInfo(TalviBex.GEOPROJECTIONINFO gcProjection, ref TalviBex.GEOPROJECTIONPARAM_GEOLIB geolibInfo)
		{
			bool ret = false;
			if (gcProjection.IsValid())
			{
				// The GEOLIB extra information is the code text, read like the other returned
				// strings.
				Lock();
				try
				{
					int lSize = Module1.XgoProjection_GetExtraInfo(gcProjection.val, null, 0);
					// The size call comes first so the buffer can hold the code plus its zero; a
					// size of 20 asks for 21 bytes, and the buffer stays at 1024.
					EnsureBufferSize((uint)(lSize + 1));
					m_szBuffer[0] = 0;
					ret = (Module1.XgoProjection_GetExtraInfo(gcProjection.val, (byte*)m_szBuffer, lSize + 1) != 0);
					Module1.DotNet_StringCopy(ref geolibInfo.strGeolibCode, m_szBuffer);
				}
				finally
				{
					UnLock();
				}
			}
			return ret;

		}

		public virtual unsafe TalviBex.GEOPROJECTIONINFO Projection_Create(int wProjection, TalviBex.GEOVALUE lpParam)
		{
			TalviBex.GEOPROJECTIONINFO ret;
			// The value's native bytes are pinned only for the duration of the call. A null value
			// sends an empty array, and fixed on an empty array gives a null pointer with length
			// 0.
			byte[] data = GeoValueToNative(lpParam);
			fixed (byte* pData = data)
			{
				ret.val = Module1.XgoProjection_Create(wProjection, pData, data.Length);
			}
			return ret;

		}

		public virtual unsafe TalviBex.GEOPROJECTIONINFO Projection_Create(int wProjection, TalviBex.GEOPROJECTIONPARAM_UTM utmParam)
		{
			TalviBex.GEOPROJECTIONINFO ret;
			short sTimeZone = utmParam.sTimeZone;
			// The time zone is sent in the same 2-byte form that the UTM Projection_GetExtraInfo
			// overload reads back.
			ret.val = Module1.XgoProjection_Create(wProjection, (byte*)&sTimeZone, sizeof(short));
			return ret;

		}

		public virtual unsafe TalviBex.GEOPROJECTIONINFO Projection_Create(int wProjection, TalviBex.GEOPROJECTIONPARAM_GEOLIB geolibParam)
		{
			TalviBex.GEOPROJECTIONINFO ret;
			// The code goes to the engine as ANSI text with its terminating zero.
			byte[] data = System.Text.Encoding.Default.GetBytes((geolibParam.strGeolibCode ?? "") + "\0");
			fixed (byte* pData = data)
			{
				ret.val = Module1.XgoProjection_Create(wProjection, pData, data.Length);
			}
			return ret;

		}

		public virtual unsafe bool Raster_GetRectExt(TalviBex.GEORASTER xgoRaster, ref TalviBex.GEOPOINT xgoSrcPoint, int lSrcWidth, int lSrcHeight, ref TalviBex.GEOPOINT xgoDestPoint, int lDestWidth, int lDestHeight, ref byte[] lpDestBuffer, int lDestByte)
		{
			bool ret = false;
			if (xgoRaster.IsValid())
			{
				// The engine writes lDestByte bytes per line for lDestHeight lines, so the
				// destination array is grown to that size before it is pinned.
				int lSize = lDestByte * lDestHeight;
				// The needed size is lDestByte times lDestHeight; 400 bytes per line and 300 lines
				// need 120000 bytes. A null or shorter array is replaced, and through ref the
				// caller receives the new one. A longer array is kept as it is.
				if (lpDestBuffer == null || lpDestBuffer.Length < lSize)
				{
					lpDestBuffer = new byte[Math.Max(lSize, 1)];
				}
				fixed (byte* pDest = lpDestBuffer)
				{
					ret = (Module1.XgoRaster_GetRectExt(xgoRaster.val, ref xgoSrcPoint, lSrcWidth, lSrcHeight, ref xgoDestPoint, lDestWidth, lDestHeight, pDest, lDestByte) != 0);
				}
			}
			return ret;

		}

		public virtual unsafe bool Raster_GetColorTableExt(TalviBex.GEORASTER xgoRaster, out System.Drawing.Color[] lpxgoColors)
		{
			lpxgoColors = new System.Drawing.Color[0];
			bool ret = false;
			if (xgoRaster.IsValid())
			{
				// The engine fills a colour block: a short count followed by up to 256 colours.
				Lock();
				try
				{
					// The colour block needs 2 + 256 * 4 = 1026 bytes, just over the default 1024,
					// so the buffer grows for this call and stays at that size for later calls.
					EnsureBufferSize(2 + 256 * 4);
					*(short*)m_szBuffer = 0;
					ret = (Module1.XgoRaster_GetColorTableExt(xgoRaster.val, m_szBuffer) != 0);
					// The count is zeroed before the engine call, so if the engine writes nothing
					// the conversion yields an empty colour array.
					Module1.MarshalColorArray(null, (tagXGOCOLORS*)m_szBuffer, ref lpxgoColors);
				}
				finally
				{
					UnLock();
				}
			}
			return ret;

		}

		public virtual unsafe bool Raster_InitTransparency(TalviBex.GEORASTER xgoRaster, int lNrColors, ref System.Drawing.Color lpColors, bool bIndex)
		{
			bool ret = false;
			if (xgoRaster.IsValid())
			{
				// lpColors is the first of lNrColors colours; they reach the engine as an array of
				// COLORREF values.
				int[] colors = new int[Math.Max(lNrColors, 1)];
				// Only the first colour comes from the caller and is converted to a COLORREF; the
				// other lNrColors - 1 entries stay zero. A count of 0 still gets a one-entry array
				// so the pointer is valid.
				colors[0] = Module1.DotNetColorToGCColorRef(lpColors);
				fixed (int* pColors = colors)
				{
					ret = (Module1.XgoRaster_InitTransparency(xgoRaster.val, lNrColors, pColors, (int)(bIndex ? 1 : 0)) != 0);
				}
			}
			return ret;

		}

		public virtual unsafe bool ImportFieldSets_GetFirst(TalviBex.GEOMAP geoMap, out string szImportSet)
		{
			szImportSet = "";
			bool ret = false;
			if (geoMap.IsValid())
			{
				Lock();
				try
				{
					int lSize = (int)GetOutBufferMax();
					// Asking for the default size resets the buffer to 1024 bytes, which also sets
					// the length that is passed to the engine.
					EnsureBufferSize((uint)lSize);
					m_szBuffer[0] = 0;
					ret = (Module1.XgoImportFieldSets_GetFirst(geoMap.val, m_szBuffer, lSize) != 0);
					Module1.DotNet_StringCopy(ref szImportSet, m_szBuffer);
				}
				finally
				{
					UnLock();
				}
			}
			return ret;

		}

		public virtual unsafe int ImportFieldSets_GetNext(TalviBex.GEOMAP geoMap, ref string szImportSet, int lSize)
		{
			int ret = 0;
			if (geoMap.IsValid())
			{
				// The previous set name goes in and the next one comes back in the same buffer.
				Lock();
				try
				{
					// The buffer is sized to lSize, but never below 1024, before the previous name
					// is copied in, so CopyToBuffer's write of lSize - 1 bytes plus a zero always
					// fits.
					EnsureBufferSize((uint)lSize);
					CopyToBuffer(szImportSet, lSize);
					ret = Module1.XgoImportFieldSets_GetNext(geoMap.val, m_szBuffer, lSize);
					Module1.DotNet_StringCopy(ref szImportSet, m_szBuffer);
				}
				finally
				{
					UnLock();
				}
			}
			return ret;

		}

		public virtual bool ImportFieldSets_GetNext(TalviBex.GEOMAP geoMap, ref string szImportSet)
		{
			// The bool overload uses the default buffer size and maps the engine's int result to
			// true when it is nonzero.
			return (ImportFieldSets_GetNext(geoMap, ref szImportSet, (int)GetOutBufferMax()) != 0);

		}

		public virtual unsafe bool ExportFieldSets_GetFirst(TalviBex.GEOMAP geoMap, out string szExportSet)
		{
			szExportSet = "";
			bool ret = false;
			if (geoMap.IsValid())
			{
				Lock();
				try
				{
					int lSize = (int)GetOutBufferMax();
					EnsureBufferSize((uint)lSize);
					m_szBuffer[0] = 0;
					ret = (Module1.XgoExportFieldSets_GetFirst(geoMap.val, m_szBuffer, lSize) != 0);
					Module1.DotNet_StringCopy(ref szExportSet, m_szBuffer);
				}
				finally
				{
					UnLock();
				}
			}
			return ret;

		}

		public virtual unsafe bool ExportFieldSets_GetNext(TalviBex.GEOMAP geoMap, ref string szExportSet)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				Lock();
				try
				{
					int lSize = (int)GetOutBufferMax();
					EnsureBufferSize((uint)lSize);
					// As in ImportFieldSets_GetNext, the previous export set name is placed in the
					// buffer for the engine to read, and the engine writes the next name over it.
					CopyToBuffer(szExportSet, lSize);
					ret = (Module1.XgoExportFieldSets_GetNext(geoMap.val, m_szBuffer, lSize) != 0);
					Module1.DotNet_StringCopy(ref szExportSet, m_szBuffer);
				}
				finally
				{
					UnLock();
				}
			}
			return ret;

		}
	}

}
