namespace TalteVel
{
	using System;

	using System.Runtime.InteropServices;

	using System.Drawing;


	public partial class XgoApi : MarshalByRefObject, TalviBex.IXgoApi, IDisposable
	{
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool List_RemoveList(TalviBex.GEOMAP xgoMapID, int lListID, TalviBex.GEOLIST xgoList)
		{
			// The native result is treated as C-style: any nonzero value means success, and zero
			// means failure.
			return ((int) Module1.XgoList_RemoveList(xgoMapID.val, lListID, xgoList.val)) != 0;
		}

		public virtual TalviBex.GEOLIST List_GetList(TalviBex.GEOMAP xgoMapID, int lListID)
		{
			TalviBex.GEOLIST lIST = new TalviBex.GEOLIST();
			// The native handle is wrapped in a new GEOLIST. The class does not validate the
			// value.
			lIST.val = Module1.XgoList_GetList(xgoMapID.val, lListID);
			return lIST;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool List_Open(TalviBex.GEOMAP xgoMapID, int lListID, ushort wOpenMode)
		{
			return ((int) Module1.XgoList_Open(xgoMapID.val, lListID, wOpenMode)) != 0;
		}

		public virtual TalviBex.GEOLIST List_GetSelected(TalviBex.GEOMAP xgoMapID, int lListID)
		{
			TalviBex.GEOLIST lIST = new TalviBex.GEOLIST();
			lIST.val = Module1.XgoList_GetSelected(xgoMapID.val, lListID);
			return lIST;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool List_Save(TalviBex.GEOMAP xgoMapID, int lListID)
		{
			return ((int) Module1.XgoList_Save(xgoMapID.val, lListID)) != 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool ProcessWork(TalviBex.GEOMAP xgoMapID, int lAddValue, int lExtraValue)
		{
			return ((int) Module1.XgoProcessWork(xgoMapID.val, lAddValue, lExtraValue)) != 0;
		}

		public virtual void CloseWork(TalviBex.GEOMAP xgoMapID)
		{
			Module1.XgoCloseWork(xgoMapID.val);
		}

		public virtual void EnableWorkProgress([MarshalAs(UnmanagedType.U1)] bool bEnable)
		{
			// Native code takes the flag as an int, 1 for enable and 0 for disable.
			Module1.XgoEnableWorkProgress((int) (bEnable ? 1 : 0));
		}

		public virtual ushort Symbol_GetFirstFamily()
		{
			return Module1.XgoSymbol_GetFirstFamily();
		}

		public virtual ushort Symbol_GetNextFamily(ushort wPrevFamily)
		{
			// The families are walked by passing back the previous family ID, starting from
			// Symbol_GetFirstFamily. What value marks the end is decided by the native engine.
			return Module1.XgoSymbol_GetNextFamily(wPrevFamily);
		}

		public virtual int Symbol_GetFirstSymbol(ushort wFamily)
		{
			return Module1.XgoSymbol_GetFirstSymbol(wFamily);
		}

		public virtual int Symbol_GetNextSymbol(int lSymbolID)
		{
			// The symbols are walked the same way, starting from Symbol_GetFirstSymbol for one
			// family.
			return Module1.XgoSymbol_GetNextSymbol(lSymbolID);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Symbol_IsClipart(int lSymbolID)
		{
			return ((int) Module1.XgoSymbol_IsClipart(lSymbolID)) != 0;
		}

		public virtual ushort Symbol_GetFamilyID(int lSymbolID)
		{
			return Module1.XgoSymbol_GetFamilyID(lSymbolID);
		}

		public virtual TalviBex.GEOTHEME Theme_AddLayer(TalviBex.GEOMAP XgoMap, ushort wAssocType, ushort wAssocSubType, uint wType, int ThemeKind)
		{
			TalviBex.GEOTHEME tHEME = new TalviBex.GEOTHEME();
			// wType is a uint on the public surface but is narrowed to ushort, so bits above the
			// low 16 are dropped. For example, 0x10005 arrives as 5.
			tHEME.val = Module1.XgoTheme_AddLayer(XgoMap.val, wAssocType, wAssocSubType, (ushort) wType, ThemeKind);
			return tHEME;
		}

		public virtual TalviBex.GEOTHEME Theme_GetFromID(TalviBex.GEOMAP XgoMap, uint wType, ushort wLayer, int ThemeKind)
		{
			TalviBex.GEOTHEME tHEME = new TalviBex.GEOTHEME();
			// This is the same 16-bit narrowing of wType as in Theme_AddLayer.
			tHEME.val = Module1.XgoTheme_GetFromID(XgoMap.val, (ushort) wType, wLayer, ThemeKind);
			return tHEME;
		}

		public virtual TalviBex.GEOTHEME Theme_GetFromIDExt(TalviBex.GEOMAP XgoMap, uint wType, ushort wLayer, int ThemeKind, ushort wLogScale)
		{
			TalviBex.GEOTHEME tHEME = new TalviBex.GEOTHEME();
			tHEME.val = Module1.XgoTheme_GetFromIDExt(XgoMap.val, (ushort) wType, wLayer, ThemeKind, wLogScale);
			return tHEME;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Theme_Destroy(TalviBex.GEOTHEME XgoTheme)
		{
			// A theme that is already invalid is not passed to the native engine, and the method
			// reports false.
			bool flag = false;
			if (XgoTheme.IsValid())
			{
				flag = ((int) Module1.XgoTheme_Destroy(XgoTheme.val)) != 0;
				// The handle is cleared even when the native destroy reports failure. Because
				// GEOTHEME's kind is not shown, it is not known whether callers see this reset.
				XgoTheme.val = 0;
			}
			return flag;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Theme_RemoveLayer(TalviBex.GEOTHEME XgoTheme)
		{
			return ((int) Module1.XgoTheme_RemoveLayer(XgoTheme.val)) != 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Theme_SetKind(TalviBex.GEOTHEME XgoTheme, int ThemeKind)
		{
			return ((int) Module1.XgoTheme_SetKind(XgoTheme.val, ThemeKind)) != 0;
		}

		public virtual int Theme_GetKind(TalviBex.GEOTHEME XgoTheme)
		{
			return Module1.XgoTheme_GetKind(XgoTheme.val);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Theme_Apply(TalviBex.GEOTHEME XgoTheme)
		{
			return ((int) Module1.XgoTheme_Apply(XgoTheme.val)) != 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Theme_ApplyExt(TalviBex.GEOTHEME XgoTheme, ushort wMinScale, ushort wMaxScale)
		{
			return ((int) Module1.XgoTheme_ApplyExt(XgoTheme.val, wMinScale, wMaxScale)) != 0;
		}

		public virtual void Import_SetNext3DKind(TalviBex.GEOMAP xgoMap, ushort w3DKind)
		{
			Module1.XgoImport_SetNext3DKind(xgoMap.val, w3DKind);
		}

		public virtual void Import_SetNextTextOrientation(TalviBex.GEOMAP xgoMap, ushort wOrientation)
		{
			Module1.XgoImport_SetNextTextOrientation(xgoMap.val, wOrientation);
		}

		public virtual uint Import_SetLineSize(TalviBex.GEOMAP xgoMap, uint dwSize)
		{
			return Module1.XgoImport_SetLineSize(xgoMap.val, dwSize);
		}

		public virtual uint Import_GetLineSize(TalviBex.GEOMAP xgoMap)
		{
			return Module1.XgoImport_GetLineSize(xgoMap.val);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Legend_Remove(TalviBex.GEOMAP xgoMap, TalviBex.GEOLEGENDID xgoLegendID)
		{
			return ((int) Module1.XgoLegend_Remove(xgoMap.val, xgoLegendID.val)) != 0;
		}

		public virtual TalviBex.GEOLEGENDID Legend_GetFirst(TalviBex.GEOMAP xgoMap)
		{
			TalviBex.GEOLEGENDID gEOLEGENDID = new TalviBex.GEOLEGENDID();
			gEOLEGENDID.val = Module1.XgoLegend_GetFirst(xgoMap.val);
			return gEOLEGENDID;
		}

		public virtual TalviBex.GEOLEGENDID Legend_GetNext(TalviBex.GEOMAP xgoMap, TalviBex.GEOLEGENDID xgoLegendID)
		{
			TalviBex.GEOLEGENDID gEOLEGENDID = new TalviBex.GEOLEGENDID();
			// The legends are walked by passing the previous legend ID back together with the same
			// map.
			gEOLEGENDID.val = Module1.XgoLegend_GetNext(xgoMap.val, xgoLegendID.val);
			return gEOLEGENDID;
		}

		public virtual ushort Legend_GetKind(TalviBex.GEOMAP xgoMap, TalviBex.GEOLEGENDID xgoLegendID)
		{
			return Module1.XgoLegend_GetKind(xgoMap.val, xgoLegendID.val);
		}

		public virtual int Legend_GetDataSize(TalviBex.GEOMAP xgoMap, TalviBex.GEOLEGENDID xgoLegendID)
		{
			return Module1.XgoLegend_GetDataSize(xgoMap.val, xgoLegendID.val);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Legend_DrawInGraphics(TalviBex.GEOMAP xgoMap, TalviBex.GEOLEGENDID xgoLegendID, ref TalviBex.GEORemoteGraphics graphic, System.Drawing.Rectangle lprcDraw, double fXRatio, double fYRatio, Color crBackGroundColor)
		{
			// The .NET Color is converted to the engine's colour reference before it is passed to
			// the int overload. Any alpha in the Color is handled only by that conversion.
			int crBackGroundColor2 = Module1.DotNetColorToGCColorRef(crBackGroundColor);
			return this.Legend_DrawInGraphics(xgoMap, xgoLegendID, ref graphic, lprcDraw, fXRatio, fYRatio, crBackGroundColor2);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Legend_DrawInGraphics(TalviBex.GEOMAP xgoMap, TalviBex.GEOLEGENDID xgoLegendID, ref Graphics graphic, System.Drawing.Rectangle lprcDraw, double fXRatio, double fYRatio, Color crBackGroundColor)
		{
			// This does the same conversion for a local Graphics target.
			int crBackGroundColor2 = Module1.DotNetColorToGCColorRef(crBackGroundColor);
			return this.Legend_DrawInGraphics(xgoMap, xgoLegendID, ref graphic, lprcDraw, fXRatio, fYRatio, crBackGroundColor2);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Legend_DrawInGraphics(TalviBex.GEOMAP xgoMap, TalviBex.GEOLEGENDID xgoLegendID, ref TalviBex.GEORemoteGraphics graphic, System.Drawing.Rectangle lprcDraw, double fXRatio, double fYRatio, int crBackGroundColor)
		{
			// The ref parameter is copied to a local so the null test and SetBounds run on one
			// reference. SetBuffer below still goes through the ref parameter itself.
			TalviBex.GEORemoteGraphics gEORemoteGraphics = graphic;
			bool result;
			// A null remote graphics returns false without drawing anything and without creating a
			// bitmap.
			if (gEORemoteGraphics == null)
			{
				result = false;
			}
			else
			{
				// The bounds are stored on the remote object before drawing, so the client
				// receives the target rectangle together with the pixel buffer.
				gEORemoteGraphics.SetBounds(lprcDraw);
				// The bitmap is sized from the draw rectangle alone and always uses 24-bit RGB, so
				// the image a client receives has no alpha channel. A zero or negative width or
				// height makes the Bitmap constructor throw before any drawing happens.
				Bitmap bitmap = new Bitmap(lprcDraw.Width, lprcDraw.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
				Graphics graphics = Graphics.FromImage(bitmap);
				// This resolves to the overload that takes a local Graphics and an int colour,
				// which is not shown here. The legend is drawn into the bitmap before the bitmap
				// is serialized below, and its result is kept so it can be returned after the
				// buffer is filled.
				bool flag = this.Legend_DrawInGraphics(xgoMap, xgoLegendID, ref graphics, lprcDraw, fXRatio, fYRatio, crBackGroundColor);
				System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
				// The whole Bitmap object is serialized with BinaryFormatter, so the client must
				// deserialize it with a compatible formatter to get the image back.
				new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(memoryStream, bitmap);
				// GetBuffer hands over the stream's internal array, whose length can be greater
				// than the stream's Length. The extra bytes past the serialized data are sent as
				// well.
				graphic.SetBuffer(memoryStream.GetBuffer());
				result = flag;
			}
			return result;
		}

		/// <summary>
		/// The graphic parameter is not read here. The height is measured on a device context taken
		/// from a new square bitmap that is lWidth pixels on each side, for example 200 by 200 when
		/// lWidth is 200.
		/// </summary>
		public virtual int Legend_ComputeTotalHeight(TalviBex.GEOMAP xgoMap, TalviBex.GEOLEGENDID xgoLegendID, TalviBex.GEORemoteGraphics graphic, int lWidth)
		{
			Graphics graphics = Graphics.FromImage(new Bitmap(lWidth, lWidth, System.Drawing.Imaging.PixelFormat.Format24bppRgb));
			return this.Legend_ComputeTotalHeight(xgoMap, xgoLegendID, graphics, lWidth);
		}

		public unsafe virtual int Legend_ComputeTotalHeight(TalviBex.GEOMAP xgoMap, TalviBex.GEOLEGENDID xgoLegendID, Graphics graphic, int lWidth)
		{
			// The native engine needs a raw HDC. While it is held, the Graphics object cannot be
			// used for drawing until ReleaseHdc is called.
			IntPtr dc = graphic.GetHdc();
			// The handle goes through a 32-bit integer before it becomes a pointer, so this
			// conversion assumes handle values fit in 32 bits.
			HDC__* ptr = (HDC__*)(void *)dc.ToInt32();
			int result = Module1.XgoLegend_ComputeTotalHeight(xgoMap.val, xgoLegendID.val, ptr, lWidth);
			// ReleaseHdc must receive the same handle value that GetHdc returned, so the pointer
			// is wrapped back into an IntPtr.
			IntPtr tdc = new IntPtr(ptr);
			// This release only runs if the native call returns normally. An exception thrown by
			// the call would leave the device context acquired.
			graphic.ReleaseHdc(tdc);
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Legend_Open(TalviBex.GEOMAP xgoMap, TalviBex.GEOLEGENDID xgoLegendID, ushort wOpenMode)
		{
			return ((int) Module1.XgoLegend_Open(xgoMap.val, xgoLegendID.val, wOpenMode)) != 0;
		}

		public virtual TalviBex.VLAYER_KIND VLayer_GetKind(TalviBex.GEOMAP xgoMap, uint wType, uint wLayer, uint wLogScale)
		{
			// Every uint argument is narrowed to ushort, keeping only the low 16 bits. The native
			// int result is then cast to VLAYER_KIND without any range check.
			return (TalviBex.VLAYER_KIND) Module1.XgoVLayer_GetKind(xgoMap.val, (ushort) wType, (ushort) wLayer, (ushort) wLogScale);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool VLayer_SetKind(TalviBex.GEOMAP xgoMap, uint wType, uint wLayer, uint wLogScale, TalviBex.VLAYER_KIND wKind)
		{
			// The kind enum is narrowed to ushort together with the type, layer and scale values.
			return ((int) Module1.XgoVLayer_SetKind(xgoMap.val, (ushort) wType, (ushort) wLayer, (ushort) wLogScale, (ushort) wKind)) != 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool VLayer_IsUnique(TalviBex.GEOMAP xgoMap, uint wType, uint wLayer)
		{
			return ((int) Module1.XgoVLayer_IsUnique(xgoMap.val, (ushort) wType, (ushort) wLayer)) != 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool VLayer_SetUnique(TalviBex.GEOMAP xgoMap, uint wType, uint wLayer, [MarshalAs(UnmanagedType.U1)] bool bUnique)
		{
			// The bool is sent to native code as an int, 1 or 0.
			return ((int) Module1.XgoVLayer_SetUnique(xgoMap.val, (ushort) wType, (ushort) wLayer, (int) (bUnique ? 1 : 0))) != 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool VLayer_SetLogScales(TalviBex.GEOMAP xgoMap, uint wType, uint wLayer, uint wMinLogScale, uint wMaxLogScale)
		{
			// The minimum and maximum log scales are narrowed separately. The order between them
			// is not checked here.
			return ((int) Module1.XgoVLayer_SetLogScales(xgoMap.val, (ushort) wType, (ushort) wLayer, (ushort) wMinLogScale, (ushort) wMaxLogScale)) != 0;
		}

		public virtual int VLayer_GetParametersSize(TalviBex.GEOMAP xgoMap, uint wType, uint wLayer, uint wLogScale)
		{
			return Module1.XgoVLayer_GetParametersSize(xgoMap.val, (ushort) wType, (ushort) wLayer, (ushort) wLogScale);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool VLayer_Remove(TalviBex.GEOMAP xgoMap, uint wType, uint wLayer)
		{
			return ((int) Module1.XgoVLayer_Remove(xgoMap.val, (ushort) wType, (ushort) wLayer)) != 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool VLayer_AddPropertyFields(TalviBex.GEOMAP xgoMap, uint wType, uint wLayer)
		{
			return ((int) Module1.XgoVLayer_AddPropertyFields(xgoMap.val, (ushort) wType, (ushort) wLayer)) != 0;
		}

		public virtual TalviBex.GEOLEGENDID VLayer_GetLegendID(TalviBex.GEOMAP xgoMap, uint wType, uint wLayer)
		{
			TalviBex.GEOLEGENDID gEOLEGENDID = new TalviBex.GEOLEGENDID();
			gEOLEGENDID.val = Module1.XgoVLayer_GetLegendID(xgoMap.val, (ushort) wType, (ushort) wLayer);
			return gEOLEGENDID;
		}

		public virtual int VLayer_GetPropertyField(TalviBex.GEOMAP xgoMap, uint wType, uint wLayer, TalviBex.GEOVLAYER_PROPID xgoVLayPropID)
		{
			// The property ID's value is cast to uint for the native signature.
			return Module1.XgoVLayer_GetPropertyField(xgoMap.val, (ushort) wType, (ushort) wLayer, (uint) xgoVLayPropID.val);
		}

		public virtual uint VLayer_GetNumberOf(TalviBex.GEOMAP xgoMap, uint wType, uint wSubType)
		{
			return Module1.XgoVLayer_GetNumberOf(xgoMap.val, (ushort) wType, (ushort) wSubType);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool VLayer_EditParameters(TalviBex.GEOMAP xgoMap, uint wType, uint wSubType, uint wLogScale)
		{
			return ((int) Module1.XgoVLayer_EditParameters(xgoMap.val, (ushort) wType, (ushort) wSubType, (ushort) wLogScale)) != 0;
		}

		public virtual TalviBex.GEODTMID Dtm_GetFirst(TalviBex.GEOMAP xgoMap, int lFlags)
		{
			TalviBex.GEODTMID gEODTMID = new TalviBex.GEODTMID();
			gEODTMID.val = Module1.XgoDtm_GetFirst(xgoMap.val, lFlags);
			return gEODTMID;
		}

		public virtual TalviBex.GEODTMID Dtm_GetNext(TalviBex.GEOMAP xgoMap, TalviBex.GEODTMID xgoPrevious, int lFlags)
		{
			TalviBex.GEODTMID gEODTMID = new TalviBex.GEODTMID();
			// The terrain models are walked with the same lFlags value that was given to
			// Dtm_GetFirst, along with the previous ID.
			gEODTMID.val = Module1.XgoDtm_GetNext(xgoMap.val, xgoPrevious.val, lFlags);
			return gEODTMID;
		}

		public virtual int Dtm_Delete(TalviBex.GEOMAP xgoMap, TalviBex.GEODTMID xgoDtmID)
		{
			return Module1.XgoDtm_Delete(xgoMap.val, xgoDtmID.val);
		}

		public virtual int Dtm_Load(TalviBex.GEOMAP xgoMap, TalviBex.GEODTMID xgoDtmID)
		{
			return Module1.XgoDtm_Load(xgoMap.val, xgoDtmID.val);
		}

		public virtual int Dtm_Unload(TalviBex.GEOMAP xgoMap, TalviBex.GEODTMID xgoDtmID)
		{
			return Module1.XgoDtm_Unload(xgoMap.val, xgoDtmID.val);
		}

		public virtual int Dtm_Save(TalviBex.GEOMAP xgoMap, TalviBex.GEODTMID xgoDtmID)
		{
			return Module1.XgoDtm_Save(xgoMap.val, xgoDtmID.val);
		}

		public virtual int Dtm_RemoveFile(TalviBex.GEOMAP xgoMap, TalviBex.GEODTMID xgoDtmID, int lFile)
		{
			return Module1.XgoDtm_RemoveFile(xgoMap.val, xgoDtmID.val, lFile);
		}

		public virtual int Dtm_NumberOfFiles(TalviBex.GEOMAP xgoMap, TalviBex.GEODTMID xgoDtmID)
		{
			return Module1.XgoDtm_NumberOfFiles(xgoMap.val, xgoDtmID.val);
		}

		public virtual TalviBex.GEOPRINTCONFIG Print_GetFirstConfig(TalviBex.GEOMAP xgoMap)
		{
			TalviBex.GEOPRINTCONFIG gEOPRINTCONFIG = new TalviBex.GEOPRINTCONFIG();
			gEOPRINTCONFIG.val = Module1.XgoPrint_GetFirstConfig(xgoMap.val);
			return gEOPRINTCONFIG;
		}

		public virtual TalviBex.GEOPRINTCONFIG Print_GetNextConfig(TalviBex.GEOMAP xgoMap, TalviBex.GEOPRINTCONFIG xgoPrevious)
		{
			TalviBex.GEOPRINTCONFIG gEOPRINTCONFIG = new TalviBex.GEOPRINTCONFIG();
			// The print configurations are walked from Print_GetFirstConfig by passing the
			// previous configuration back.
			gEOPRINTCONFIG.val = Module1.XgoPrint_GetNextConfig(xgoMap.val, xgoPrevious.val);
			return gEOPRINTCONFIG;
		}

		public virtual TalviBex.GEOPRINT Print_GetConfigFromID(TalviBex.GEOMAP xgoMap, TalviBex.GEOPRINTCONFIG xgoConfig)
		{
			TalviBex.GEOPRINT gEOPRINT = new TalviBex.GEOPRINT();
			// This turns a configuration ID into a print handle. Print_ReleaseConfig is the
			// counterpart that takes a GEOPRINT handle.
			gEOPRINT.val = Module1.XgoPrint_GetConfigFromID(xgoMap.val, xgoConfig.val);
			return gEOPRINT;
		}

		public virtual TalviBex.GEOPRINT Print_CreateConfig(TalviBex.GEOMAP xgoMap)
		{
			TalviBex.GEOPRINT gEOPRINT = new TalviBex.GEOPRINT();
			// A new configuration is returned as a GEOPRINT handle, which can later be passed to
			// Print_ReleaseConfig.
			gEOPRINT.val = Module1.XgoPrint_CreateConfig(xgoMap.val);
			return gEOPRINT;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Print_RemoveConfig(TalviBex.GEOMAP xgoMap, TalviBex.GEOPRINTCONFIG xgoPrintConfig)
		{
			return ((int) Module1.XgoPrint_RemoveConfig(xgoMap.val, xgoPrintConfig.val)) != 0;
		}

		public virtual void Print_ReleaseConfig(TalviBex.GEOPRINT xgoPrint)
		{
			Module1.XgoPrint_ReleaseConfig(xgoPrint.val);
		}

		public virtual void Print_PrintConfig(TalviBex.GEOPRINT xgoPrint)
		{
			Module1.XgoPrint_PrintConfig(xgoPrint.val);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe virtual bool Print_SetPrinterDC(TalviBex.GEOPRINT xgoPrint, int hPrnDC)
		{
			// The printer DC arrives from the client as a plain int and is passed to native code
			// unchanged.
			return ((int) Module1.XgoPrint_SetPrinterDC(xgoPrint.val, hPrnDC)) != 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Print_DrawInGraphics(TalviBex.GEOPRINT xgoPrint, ref TalviBex.GEORemoteGraphics graphic, double fXRatio, double fYRatio, System.Drawing.Point ptCenter, System.Drawing.Rectangle rcDraw, int lFlags, Color crBackgroundColor)
		{
			// Unlike the legend path, there is no null check here, so a null graphic throws on
			// this call. The rest of the sequence matches it: set the bounds, draw into a 24-bit
			// bitmap, serialize the bitmap, then set the buffer.
			graphic.SetBounds(rcDraw);
			Bitmap bitmap = new Bitmap(rcDraw.Width, rcDraw.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			Graphics graphics = Graphics.FromImage(bitmap);
			// This draws into the local bitmap through the Graphics overload, which is not shown
			// here. The colour is passed on as a Color.
			bool result = this.Print_DrawInGraphics(xgoPrint, ref graphics, fXRatio, fYRatio, ptCenter, rcDraw, lFlags, crBackgroundColor);
			System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
			new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(memoryStream, bitmap);
			graphic.SetBuffer(memoryStream.GetBuffer());
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Print_DrawInGraphics(TalviBex.GEOPRINT xgoPrint, ref TalviBex.GEORemoteGraphics graphic, double fXRatio, double fYRatio, System.Drawing.Point ptCenter, System.Drawing.Rectangle rcDraw, int lFlags)
		{
			// This is the same sequence without a background colour. A null graphic throws here as
			// well.
			graphic.SetBounds(rcDraw);
			Bitmap bitmap = new Bitmap(rcDraw.Width, rcDraw.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			Graphics graphics = Graphics.FromImage(bitmap);
			bool result = this.Print_DrawInGraphics(xgoPrint, ref graphics, fXRatio, fYRatio, ptCenter, rcDraw, lFlags);
			System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
			new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(memoryStream, bitmap);
			graphic.SetBuffer(memoryStream.GetBuffer());
			return result;
		}

		public virtual int Print_NumberOfObjects(TalviBex.GEOPRINT xgoPrint)
		{
			return Module1.XgoPrint_NumberOfObjects(xgoPrint.val);
		}

		public virtual TalviBex.GEOPRINTOBJECT Print_ObjectFromNumber(TalviBex.GEOPRINT xgoPrint, int lNumber)
		{
			TalviBex.GEOPRINTOBJECT gEOPRINTOBJECT = new TalviBex.GEOPRINTOBJECT();
			// lNumber is a position in the object list, while Print_ObjectFromID below looks an
			// object up by its ID. Print_NumberOfObjects gives the count that positions are taken
			// from.
			gEOPRINTOBJECT.val = Module1.XgoPrint_ObjectFromNumber(xgoPrint.val, lNumber);
			return gEOPRINTOBJECT;
		}

		public virtual TalviBex.GEOPRINTOBJECT Print_ObjectFromID(TalviBex.GEOPRINT xgoPrint, int lObjectID)
		{
			TalviBex.GEOPRINTOBJECT gEOPRINTOBJECT = new TalviBex.GEOPRINTOBJECT();
			gEOPRINTOBJECT.val = Module1.XgoPrint_ObjectFromID(xgoPrint.val, lObjectID);
			return gEOPRINTOBJECT;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Print_RemoveObject(TalviBex.GEOPRINT xgoPrint, int lObjectID)
		{
			return ((int) Module1.XgoPrint_RemoveObject(xgoPrint.val, lObjectID)) != 0;
		}

		public virtual int Print_GetObjectKind(TalviBex.GEOPRINT xgoPrint, TalviBex.GEOPRINTOBJECT xgoPrintObject)
		{
			return Module1.XgoPrint_GetObjectKind(xgoPrint.val, xgoPrintObject.val);
		}

		public virtual int Print_GetObjectID(TalviBex.GEOPRINT xgoPrint, TalviBex.GEOPRINTOBJECT xgoPrintObject)
		{
			return Module1.XgoPrint_GetObjectID(xgoPrint.val, xgoPrintObject.val);
		}

		public virtual int Print_GetPropertySize(TalviBex.GEOPRINT xgoPrint, TalviBex.GEOPRINTOBJECT xgoPrintObject, int lPropID)
		{
			return Module1.XgoPrint_GetPropertySize(xgoPrint.val, xgoPrintObject.val, lPropID);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Print_SetZoomRatio(TalviBex.GEOPRINT xgoPrint, double fXRatio, double fYRatio)
		{
			// The X and Y ratios are set together, but Print_GetZoomRatio returns only a single
			// double.
			return ((int) Module1.XgoPrint_SetZoomRatio(xgoPrint.val, fXRatio, fYRatio)) != 0;
		}

		public virtual double Print_GetZoomRatio(TalviBex.GEOPRINT xgoPrint)
		{
			return Module1.XgoPrint_GetZoomRatio(xgoPrint.val);
		}

		public virtual int Print_GetPageCount(TalviBex.GEOPRINT xgoPrint)
		{
			return Module1.XgoPrint_GetPageCount(xgoPrint.val);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Print_SetPageCount(TalviBex.GEOPRINT xgoPrint, int lNrPages)
		{
			return ((int) Module1.XgoPrint_SetPageCount(xgoPrint.val, lNrPages)) != 0;
		}
	}

}
