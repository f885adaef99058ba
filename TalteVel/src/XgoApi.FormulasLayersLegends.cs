/*
 * Exposes the native map engine behind Module1 to .NET and remoting clients, covering lists, work
 * progress, symbols, themes, legends, virtual layers, terrain models, printing, formulas, queries,
 * resources and profile settings. Handles travel as small TalviBex holders: each method passes
 * their val field into the engine and wraps any returned handle in a new holder, and a nonzero
 * native int becomes true. Many of the methods test the map, theme or coding handle with IsValid
 * first and return a zero, false or empty default without calling the engine. Text results are
 * written into the shared m_szBuffer between Lock and UnLock and copied out with
 * DotNet_StringCopy. Results of unknown size are fetched in two calls, one that reports the size
 * and one that fills a buffer of that size. Drawing for a remote client renders into a local
 * bitmap, which is sent to the GEORemoteGraphics as a BinaryFormatter byte buffer.
 */
namespace TalteVel
{
	using System;

	using System.Runtime.InteropServices;

	using System.Drawing;

	using TalviBex;


	public partial class XgoApi : MarshalByRefObject, TalviBex.IXgoApi, IDisposable
	{
		/// <summary>
		/// The U1 return attribute marshals the bool as a single byte when the method is reached
		/// through interop. Each bool-returning method below carries the same attribute on its
		/// return value.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool List_RemoveList(TalviBex.GEOMAP xgoMapID, int lListID, TalviBex.GEOLIST xgoList)
		{
			// The native result is treated as C-style: any nonzero value means success, and zero
			// means failure.
			return ((int) Module1.XgoList_RemoveList(xgoMapID.val, lListID, xgoList.val)) != 0;
		}

		/// <summary>
		/// xgoMapID is not checked with IsValid here, unlike the methods further down that guard
		/// their map. Whatever value the handle holds is passed to the engine as it is.
		/// </summary>
		public virtual TalviBex.GEOLIST List_GetList(TalviBex.GEOMAP xgoMapID, int lListID)
		{
			TalviBex.GEOLIST lIST = new TalviBex.GEOLIST();
			// The native handle is wrapped in a new GEOLIST. The class does not validate the
			// value.
			lIST.val = Module1.XgoList_GetList(xgoMapID.val, lListID);
			return lIST;
		}

		/// <summary>
		/// wOpenMode is passed to the engine unchanged. Which modes are accepted, and what a
		/// failure means, is decided on the native side.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool List_Open(TalviBex.GEOMAP xgoMapID, int lListID, ushort wOpenMode)
		{
			return ((int) Module1.XgoList_Open(xgoMapID.val, lListID, wOpenMode)) != 0;
		}

		/// <summary>
		/// The engine's value for the selected list of lListID is wrapped in a fresh GEOLIST. The
		/// value is not checked, so a failure value reaches the caller inside an ordinary holder
		/// instead of as an exception.
		/// </summary>
		public virtual TalviBex.GEOLIST List_GetSelected(TalviBex.GEOMAP xgoMapID, int lListID)
		{
			TalviBex.GEOLIST lIST = new TalviBex.GEOLIST();
			lIST.val = Module1.XgoList_GetSelected(xgoMapID.val, lListID);
			return lIST;
		}

		/// <summary>
		/// Only the map and the list ID are passed, so the list is saved by ID and not through a
		/// GEOLIST handle.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool List_Save(TalviBex.GEOMAP xgoMapID, int lListID)
		{
			return ((int) Module1.XgoList_Save(xgoMapID.val, lListID)) != 0;
		}

		/// <summary>
		/// This call belongs with OpenWork, CloseWork and EnableWorkProgress. Of these, only
		/// OpenWork tests the map with IsValid. This method and CloseWork pass the map's value
		/// without that test.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool ProcessWork(TalviBex.GEOMAP xgoMapID, int lAddValue, int lExtraValue)
		{
			return ((int) Module1.XgoProcessWork(xgoMapID.val, lAddValue, lExtraValue)) != 0;
		}

		/// <summary>
		/// The call returns nothing, so the caller cannot see whether the engine ended the work.
		/// </summary>
		public virtual void CloseWork(TalviBex.GEOMAP xgoMapID)
		{
			Module1.XgoCloseWork(xgoMapID.val);
		}

		public virtual void EnableWorkProgress([MarshalAs(UnmanagedType.U1)] bool bEnable)
		{
			// Native code takes the flag as an int, 1 for enable and 0 for disable.
			Module1.XgoEnableWorkProgress((int) (bEnable ? 1 : 0));
		}

		/// <summary>
		/// No map handle is passed, so the symbol family walk that starts here does not depend on
		/// any GEOMAP.
		/// </summary>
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

		/// <summary>
		/// This returns the first symbol ID of wFamily as an int, and Symbol_GetNextSymbol takes
		/// that int back to move on.
		/// </summary>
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

		/// <summary>
		/// The clipart test goes by symbol ID alone and uses the same nonzero rule as the other
		/// bool wrappers.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Symbol_IsClipart(int lSymbolID)
		{
			return ((int) Module1.XgoSymbol_IsClipart(lSymbolID)) != 0;
		}

		/// <summary>
		/// This maps a symbol ID back to its ushort family ID, the reverse of the
		/// family-then-symbol walk above.
		/// </summary>
		public virtual ushort Symbol_GetFamilyID(int lSymbolID)
		{
			return Module1.XgoSymbol_GetFamilyID(lSymbolID);
		}

		/// <summary>
		/// The engine's theme value is wrapped in a new GEOTHEME. ThemeKind is passed as a plain
		/// int, and wAssocType and wAssocSubType are already ushort, so only wType needs narrowing.
		/// </summary>
		public virtual TalviBex.GEOTHEME Theme_AddLayer(TalviBex.GEOMAP XgoMap, ushort wAssocType, ushort wAssocSubType, uint wType, int ThemeKind)
		{
			TalviBex.GEOTHEME tHEME = new TalviBex.GEOTHEME();
			// wType is a uint on the public surface but is narrowed to ushort, so bits above the
			// low 16 are dropped. For example, 0x10005 arrives as 5.
			tHEME.val = Module1.XgoTheme_AddLayer(XgoMap.val, wAssocType, wAssocSubType, (ushort) wType, ThemeKind);
			return tHEME;
		}

		/// <summary>
		/// This looks a theme up by numeric type and layer. Theme_GetFromName further down does the
		/// same by names and also returns a zero handle for an invalid map.
		/// </summary>
		public virtual TalviBex.GEOTHEME Theme_GetFromID(TalviBex.GEOMAP XgoMap, uint wType, ushort wLayer, int ThemeKind)
		{
			TalviBex.GEOTHEME tHEME = new TalviBex.GEOTHEME();
			// This is the same 16-bit narrowing of wType as in Theme_AddLayer.
			tHEME.val = Module1.XgoTheme_GetFromID(XgoMap.val, (ushort) wType, wLayer, ThemeKind);
			return tHEME;
		}

		/// <summary>
		/// This adds wLogScale to the lookup and narrows wType to 16 bits in the same way as the
		/// two methods above.
		/// </summary>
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

		/// <summary>
		/// Unlike Theme_Destroy, there is no IsValid test and no reset of the handle, so the theme
		/// value is passed to the engine whatever it holds.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Theme_RemoveLayer(TalviBex.GEOTHEME XgoTheme)
		{
			return ((int) Module1.XgoTheme_RemoveLayer(XgoTheme.val)) != 0;
		}

		/// <summary>
		/// Theme_GetKind reads back the int kind set here, through the same theme handle.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Theme_SetKind(TalviBex.GEOTHEME XgoTheme, int ThemeKind)
		{
			return ((int) Module1.XgoTheme_SetKind(XgoTheme.val, ThemeKind)) != 0;
		}

		public virtual int Theme_GetKind(TalviBex.GEOTHEME XgoTheme)
		{
			return Module1.XgoTheme_GetKind(XgoTheme.val);
		}

		/// <summary>
		/// Theme_ApplyExt is the variant that also passes a scale range. No range is given here.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Theme_Apply(TalviBex.GEOTHEME XgoTheme)
		{
			return ((int) Module1.XgoTheme_Apply(XgoTheme.val)) != 0;
		}

		/// <summary>
		/// wMinScale and wMaxScale go to the engine as ushort, and their order is not checked here.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Theme_ApplyExt(TalviBex.GEOTHEME XgoTheme, ushort wMinScale, ushort wMaxScale)
		{
			return ((int) Module1.XgoTheme_ApplyExt(XgoTheme.val, wMinScale, wMaxScale)) != 0;
		}

		/// <summary>
		/// This setter and the text orientation setter below return nothing, so the caller cannot
		/// learn whether the engine accepted the value.
		/// </summary>
		public virtual void Import_SetNext3DKind(TalviBex.GEOMAP xgoMap, ushort w3DKind)
		{
			Module1.XgoImport_SetNext3DKind(xgoMap.val, w3DKind);
		}

		public virtual void Import_SetNextTextOrientation(TalviBex.GEOMAP xgoMap, ushort wOrientation)
		{
			Module1.XgoImport_SetNextTextOrientation(xgoMap.val, wOrientation);
		}

		/// <summary>
		/// The engine's uint result is returned as it is. Import_GetLineSize reads the size back
		/// for the same map.
		/// </summary>
		public virtual uint Import_SetLineSize(TalviBex.GEOMAP xgoMap, uint dwSize)
		{
			return Module1.XgoImport_SetLineSize(xgoMap.val, dwSize);
		}

		public virtual uint Import_GetLineSize(TalviBex.GEOMAP xgoMap)
		{
			return Module1.XgoImport_GetLineSize(xgoMap.val);
		}

		/// <summary>
		/// The legend is removed by its GEOLEGENDID value within the given map. Success is the
		/// nonzero test.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Legend_Remove(TalviBex.GEOMAP xgoMap, TalviBex.GEOLEGENDID xgoLegendID)
		{
			return ((int) Module1.XgoLegend_Remove(xgoMap.val, xgoLegendID.val)) != 0;
		}

		/// <summary>
		/// This starts the legend walk that Legend_GetNext continues. A new GEOLEGENDID holder is
		/// returned whatever value the engine gives.
		/// </summary>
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

		/// <summary>
		/// The legend kind comes back as a ushort, narrower than the int kinds used by themes.
		/// </summary>
		public virtual ushort Legend_GetKind(TalviBex.GEOMAP xgoMap, TalviBex.GEOLEGENDID xgoLegendID)
		{
			return Module1.XgoLegend_GetKind(xgoMap.val, xgoLegendID.val);
		}

		/// <summary>
		/// The engine's size is returned as an int. This call fills no buffer.
		/// </summary>
		public virtual int Legend_GetDataSize(TalviBex.GEOMAP xgoMap, TalviBex.GEOLEGENDID xgoLegendID)
		{
			return Module1.XgoLegend_GetDataSize(xgoMap.val, xgoLegendID.val);
		}

		/// <summary>
		/// This overload differs from the int overload it delegates to only in the colour type.
		/// graphic is passed on by ref, so the callee works on the caller's variable.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Legend_DrawInGraphics(TalviBex.GEOMAP xgoMap, TalviBex.GEOLEGENDID xgoLegendID, ref TalviBex.GEORemoteGraphics graphic, System.Drawing.Rectangle lprcDraw, double fXRatio, double fYRatio, Color crBackGroundColor)
		{
			// The .NET Color is converted to the engine's colour reference before it is passed to
			// the int overload. Any alpha in the Color is handled only by that conversion.
			int crBackGroundColor2 = Module1.DotNetColorToGCColorRef(crBackGroundColor);
			return this.Legend_DrawInGraphics(xgoMap, xgoLegendID, ref graphic, lprcDraw, fXRatio, fYRatio, crBackGroundColor2);
		}

		/// <summary>
		/// This is the local-drawing counterpart of the overload above. It reaches the int overload
		/// that takes the HDC further down.
		/// </summary>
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
			// result holds false for the null case and the inner drawing result otherwise, so the
			// method has one exit.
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
				// The Graphics is disposed before the bitmap it was made from, the reverse of the
				// order in which they were created.
				graphics.Dispose();
				bitmap.Dispose();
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
			// Both using blocks dispose the square bitmap and its Graphics once the inner call
			// returns or throws.
			using (Bitmap bitmap = new Bitmap(lWidth, lWidth, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
			using (Graphics graphics = Graphics.FromImage(bitmap))
				return this.Legend_ComputeTotalHeight(xgoMap, xgoLegendID, graphics, lWidth);
		}

		/// <summary>
		/// lWidth goes to the engine unchanged, and the engine's int result is returned as the
		/// total height.
		/// </summary>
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

		/// <summary>
		/// This is opened by legend ID with a ushort mode, in the same form as List_Open for lists.
		/// </summary>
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

		/// <summary>
		/// Only type and layer are narrowed here. No log scale is involved in the uniqueness test.
		/// </summary>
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

		/// <summary>
		/// This returns the size the engine reports for the layer's parameters at one log scale.
		/// VLayer_EditParameters takes the same three values.
		/// </summary>
		public virtual int VLayer_GetParametersSize(TalviBex.GEOMAP xgoMap, uint wType, uint wLayer, uint wLogScale)
		{
			return Module1.XgoVLayer_GetParametersSize(xgoMap.val, (ushort) wType, (ushort) wLayer, (ushort) wLogScale);
		}

		/// <summary>
		/// The same 16-bit narrowing applies to wType and wLayer. For example, a wLayer of 65537
		/// reaches the engine as 1.
		/// </summary>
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

		/// <summary>
		/// This gives the legend ID that the Legend_ methods accept, wrapped in a new GEOLEGENDID.
		/// </summary>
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

		/// <summary>
		/// wSubType is narrowed to ushort here. VLayer_Get uses this method to size its array, so
		/// that array is sized from the count for the narrowed values.
		/// </summary>
		public virtual uint VLayer_GetNumberOf(TalviBex.GEOMAP xgoMap, uint wType, uint wSubType)
		{
			return Module1.XgoVLayer_GetNumberOf(xgoMap.val, (ushort) wType, (ushort) wSubType);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool VLayer_EditParameters(TalviBex.GEOMAP xgoMap, uint wType, uint wSubType, uint wLogScale)
		{
			return ((int) Module1.XgoVLayer_EditParameters(xgoMap.val, (ushort) wType, (ushort) wSubType, (ushort) wLogScale)) != 0;
		}

		/// <summary>
		/// This starts the terrain-model walk. The engine's value is wrapped without a check, and
		/// lFlags is passed unchanged.
		/// </summary>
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

		/// <summary>
		/// The Dtm_ calls in this group return the engine's int as it is, with no bool conversion
		/// and no IsValid test on the map.
		/// </summary>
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

		/// <summary>
		/// lFile is passed unchanged alongside the model ID. Dtm_NumberOfFiles reports the engine's
		/// file count for the same model.
		/// </summary>
		public virtual int Dtm_RemoveFile(TalviBex.GEOMAP xgoMap, TalviBex.GEODTMID xgoDtmID, int lFile)
		{
			return Module1.XgoDtm_RemoveFile(xgoMap.val, xgoDtmID.val, lFile);
		}

		public virtual int Dtm_NumberOfFiles(TalviBex.GEOMAP xgoMap, TalviBex.GEODTMID xgoDtmID)
		{
			return Module1.XgoDtm_NumberOfFiles(xgoMap.val, xgoDtmID.val);
		}

		/// <summary>
		/// Configuration IDs (GEOPRINTCONFIG) and print handles (GEOPRINT) are separate holder
		/// types. The walk and removal take IDs, while drawing, objects, zoom and page count take
		/// handles.
		/// </summary>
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

		/// <summary>
		/// Removal goes by configuration ID, not by a GEOPRINT handle from Print_GetConfigFromID or
		/// Print_CreateConfig.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Print_RemoveConfig(TalviBex.GEOMAP xgoMap, TalviBex.GEOPRINTCONFIG xgoPrintConfig)
		{
			return ((int) Module1.XgoPrint_RemoveConfig(xgoMap.val, xgoPrintConfig.val)) != 0;
		}

		public virtual void Print_ReleaseConfig(TalviBex.GEOPRINT xgoPrint)
		{
			Module1.XgoPrint_ReleaseConfig(xgoPrint.val);
		}

		/// <summary>
		/// The call returns nothing, so the caller cannot see the result of printing.
		/// </summary>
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
			graphics.Dispose();
			bitmap.Dispose();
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
			graphics.Dispose();
			bitmap.Dispose();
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

		/// <summary>
		/// Kind and ID are both read through the print handle together with the object holder, so
		/// the object must belong to that print.
		/// </summary>
		public virtual int Print_GetObjectKind(TalviBex.GEOPRINT xgoPrint, TalviBex.GEOPRINTOBJECT xgoPrintObject)
		{
			return Module1.XgoPrint_GetObjectKind(xgoPrint.val, xgoPrintObject.val);
		}

		public virtual int Print_GetObjectID(TalviBex.GEOPRINT xgoPrint, TalviBex.GEOPRINTOBJECT xgoPrintObject)
		{
			return Module1.XgoPrint_GetObjectID(xgoPrint.val, xgoPrintObject.val);
		}

		/// <summary>
		/// lPropID is passed unchanged, and the int result is the engine's size for that property
		/// of the object.
		/// </summary>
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

		/// <summary>
		/// The page count is read and set through the same print handle. Which counts the engine
		/// accepts is decided natively, and success is read as a nonzero result.
		/// </summary>
		public virtual int Print_GetPageCount(TalviBex.GEOPRINT xgoPrint)
		{
			return Module1.XgoPrint_GetPageCount(xgoPrint.val);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Print_SetPageCount(TalviBex.GEOPRINT xgoPrint, int lNrPages)
		{
			return ((int) Module1.XgoPrint_SetPageCount(xgoPrint.val, lNrPages)) != 0;
		}

		#region Geocoding / Geocoding Operations
		/// <summary>
		/// The out rectangle is set to a default GEORECT first, so the caller gets a defined value
		/// when the coding handle fails IsValid and the engine is not called.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Coding_GetSelectRect(GEOCODING xgoCoding, int lIndice, out GEORECT lpXgoRect)
		{
			bool ret = false;
			lpXgoRect = new GEORECT();
			if (xgoCoding.IsValid())
			{
				ret = (Module1.XgoCoding_GetSelectRect(xgoCoding.val, lIndice, out lpXgoRect) != 0);
			}
			return ret;
		}

		/// <summary>
		/// This follows the same pattern as Coding_GetSelectRect, using the street variant of the
		/// native call.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Coding_GetStreetSelectRect(GEOCODING xgoCoding, int lIndice, out GEORECT lpXgoRect)
		{
			bool ret = false;
			lpXgoRect = new GEORECT();
			if (xgoCoding.IsValid())
			{
				ret = (Module1.XgoCoding_GetStreetSelectRect(xgoCoding.val, lIndice, out lpXgoRect) != 0);
			}
			return ret;
		}
		#endregion

		#region selection only, not Sao Paulo
		/// <summary>
		/// lpfDist is left as the caller passed it when the map is invalid, because the engine is
		/// not called.
		/// </summary>
		public virtual void PointToSelectionDist(GEOMAP geoMap, int lX, int lY, ref double lpfDist)
		{
			if (geoMap.IsValid())
			{
				Module1.XgoPointToSelectionDist(geoMap.val, lX, lY, ref lpfDist);
			}
		}
		#endregion

		#region FORMULA management / Formula execution
		/// <summary>
		/// When the map is invalid, 0 is returned with an empty GEOVALUE. Otherwise the formula
		/// runs twice, once to learn the result size and once to fill a buffer of that size.
		/// </summary>
		public virtual unsafe int ExecuteFormula(GEOMAP geoMap, GEOOBJECT xgoObject, string szFormulaName, out GEOVALUE lpXgoForm)
		{
			int ret = 0;
			lpXgoForm = new GEOVALUE();
			if (geoMap.IsValid())
			{
				int lKind = 0;
				// The lKind from this first call is overwritten by the second call. Only the size
				// matters here.
				int lSize = Module1.XgoExecuteFormula(geoMap.val, xgoObject.val, szFormulaName, null, 0, out lKind);
				// The array keeps one zero byte past that size.
				byte[] valueData = new byte[Math.Max(lSize, 0) + 1];
				fixed (byte* pData = valueData)
				{
					// The capacity passed is one less than the array length. A reported size of 12
					// gives a 13-byte array with capacity 12, and a negative size gives a 1-byte
					// array with capacity 0.
					lSize = Module1.XgoExecuteFormula(geoMap.val, xgoObject.val, szFormulaName, pData, valueData.Length - 1, out lKind);
					// The value kind comes from the second call. GeoValueFromNative receives the
					// pinned pointer and that call's size while the pin still holds.
					lpXgoForm = new GEOVALUE((VALUE_KIND)lKind);
					GeoValueFromNative(ref lpXgoForm, pData, lSize);
				}
				// The returned int is the second call's size, so a caller sees that value even if
				// it differs from the first call's size.
				ret = lSize;
			}
			return ret;
		}

		/// <summary>
		/// The parameters reach the host as an array of 8-byte entries (value kind, text), the
		/// layout that Module1.FreeFormulaParams frees.
		/// </summary>
		public virtual unsafe int ExecuteFormulaParam(GEOMAP geoMap, GEOOBJECT xgoObject, string szFormulaName, GEOVALUE[] lpxgoParams, out GEOVALUE lpXgoForm)
		{
			int ret = 0;
			lpXgoForm = new GEOVALUE();
			if (geoMap.IsValid())
			{
				// A null parameter array is counted as zero parameters, and that count goes to
				// both native calls and to the free call.
				int iNrParams = (lpxgoParams != null) ? lpxgoParams.Length : 0;
				// The parameter block built here stays allocated across both native calls and is
				// released at the end of the method.
				byte* pParams = ValueParamsToNative(lpxgoParams);
				int lKind = 0;
				// With a null target the engine returns the size of the result without copying it,
				// so the array is sized first; the result's kind comes back with it.
				int lSize = Module1.XgoExecuteFormulaParam(geoMap.val, xgoObject.val, szFormulaName, pParams, iNrParams, null, 0, out lKind);
				byte[] data = new byte[Math.Max(lSize, 0) + 1];
				fixed (byte* pData = data)
				{
					lSize = Module1.XgoExecuteFormulaParam(geoMap.val, xgoObject.val, szFormulaName, pParams, iNrParams, pData, data.Length - 1, out lKind);
					lpXgoForm = new GEOVALUE((VALUE_KIND)lKind);
					GeoValueFromNative(ref lpXgoForm, pData, lSize);
				}
				ret = lSize;
				// The block is released only after the result has been copied out of the pinned
				// buffer. The same count that sized the calls is passed, with null as the first
				// argument.
				Module1.FreeFormulaParams(null, (tagXGOFORMULAPARAMS*)pParams, iNrParams);
			}
			return ret;
		}

		/// <summary>
		/// This uses the same two-call pattern as ExecuteFormula, but the formula is named by a
		/// GEOFORMULAID instead of a string.
		/// </summary>
		public virtual unsafe int Formula_Execute(GEOMAP geoMap, GEOOBJECT xgoObject, GEOFORMULAID xgoFormulaID, out GEOVALUE lpXgoForm)
		{
			int ret = 0;
			lpXgoForm = new GEOVALUE();
			if (geoMap.IsValid())
			{
				int lKind = 0;
				int lSize = Module1.XgoFormula_Execute(geoMap.val, xgoObject.val, xgoFormulaID.val, null, 0, out lKind);
				// The array keeps one zero byte past that size.
				byte[] valueData = new byte[Math.Max(lSize, 0) + 1];
				fixed (byte* pData = valueData)
				{
					lSize = Module1.XgoFormula_Execute(geoMap.val, xgoObject.val, xgoFormulaID.val, pData, valueData.Length - 1, out lKind);
					lpXgoForm = new GEOVALUE((VALUE_KIND)lKind);
					GeoValueFromNative(ref lpXgoForm, pData, lSize);
				}
				ret = lSize;
			}
			return ret;
		}

		/// <summary>
		/// This combines the ID lookup of Formula_Execute with the parameter block of
		/// ExecuteFormulaParam, which is released in the same way.
		/// </summary>
		public virtual unsafe int Formula_ExecuteParam(GEOMAP geoMap, GEOOBJECT xgoObject, GEOFORMULAID xgoFormulaID, GEOVALUE[] lpxgoParams, out GEOVALUE lpXgoForm)
		{
			int ret = 0;
			lpXgoForm = new GEOVALUE();
			if (geoMap.IsValid())
			{
				int iNrParams = (lpxgoParams != null) ? lpxgoParams.Length : 0;
				byte* pParams = ValueParamsToNative(lpxgoParams);
				int lKind = 0;
				// With a null target the engine returns the size of the result without copying it,
				// so the array is sized first; the result's kind comes back with it.
				int lSize = Module1.XgoFormula_ExecuteParam(geoMap.val, xgoObject.val, xgoFormulaID.val, pParams, iNrParams, null, 0, out lKind);
				byte[] data = new byte[Math.Max(lSize, 0) + 1];
				fixed (byte* pData = data)
				{
					lSize = Module1.XgoFormula_ExecuteParam(geoMap.val, xgoObject.val, xgoFormulaID.val, pParams, iNrParams, pData, data.Length - 1, out lKind);
					lpXgoForm = new GEOVALUE((VALUE_KIND)lKind);
					GeoValueFromNative(ref lpXgoForm, pData, lSize);
				}
				ret = lSize;
				Module1.FreeFormulaParams(null, (tagXGOFORMULAPARAMS*)pParams, iNrParams);
			}
			return ret;
		}

		/// <summary>
		/// The single parameter is passed as text, so no native parameter block is built or freed.
		/// </summary>
		public virtual unsafe int Formula_ExecuteTextParam(GEOMAP geoMap, GEOOBJECT xgoObject, GEOFORMULAID xgoFormulaID, string lpText, out GEOVALUE lpXgoForm)
		{
			int ret = 0;
			lpXgoForm = new GEOVALUE();
			if (geoMap.IsValid())
			{
				int lKind = 0;
				int lSize = Module1.XgoFormula_ExecuteTextParam(geoMap.val, xgoObject.val, xgoFormulaID.val, lpText, null, 0, out lKind);
				// The array keeps one zero byte past that size.
				byte[] valueData = new byte[Math.Max(lSize, 0) + 1];
				fixed (byte* pData = valueData)
				{
					lSize = Module1.XgoFormula_ExecuteTextParam(geoMap.val, xgoObject.val, xgoFormulaID.val, lpText, pData, valueData.Length - 1, out lKind);
					lpXgoForm = new GEOVALUE((VALUE_KIND)lKind);
					GeoValueFromNative(ref lpXgoForm, pData, lSize);
				}
				ret = lSize;
			}
			return ret;
		}
		#endregion

		#region FORMULA management / Formulas enumeration and identification
		/// <summary>
		/// lpKind is zeroed first, so it reads 0 when the map is invalid. The int return is then 0
		/// as well.
		/// </summary>
		public virtual int Formula_GetKind(GEOMAP geoMap, GEOFORMULAID xgoFormulaID, out uint lpKind)
		{
			int ret = 0;
			lpKind = 0;
			if (geoMap.IsValid())
			{
				ret = Module1.XgoFormula_GetKind(geoMap.val, xgoFormulaID.val, out lpKind);
			}
			return ret;
		}

		/// <summary>
		/// This has the same shape as Formula_GetKind, with the flags as the out value.
		/// </summary>
		public virtual int Formula_GetFlags(GEOMAP geoMap, GEOFORMULAID xgoFormulaID, out uint lpFlags)
		{
			int ret = 0;
			lpFlags = 0;
			if (geoMap.IsValid())
			{
				ret = Module1.XgoFormula_GetFlags(geoMap.val, xgoFormulaID.val, out lpFlags);
			}
			return ret;
		}

		/// <summary>
		/// Both outputs start at 0 and are filled by the engine only when the map is valid.
		/// </summary>
		public virtual int Formula_GetTypeSubType(GEOMAP geoMap, GEOFORMULAID xgoFormulaID, out ushort lpwType, out ushort lpwSubType)
		{
			int ret = 0;
			lpwType = 0;
			lpwSubType = 0;
			if (geoMap.IsValid())
			{
				ret = Module1.XgoFormula_GetTypeSubType(geoMap.val, xgoFormulaID.val, out lpwType, out lpwSubType);
			}
			return ret;
		}

		public virtual GEOFORMULAID Formula_GetID(GEOMAP geoMap, string lpFormulaName)
		{
			// The struct is declared unassigned, so val is set to 0 before any other use. That 0
			// is what an invalid map returns.
			GEOFORMULAID ret;
			ret.val = 0;
			if (geoMap.IsValid())
			{
				ret.val = Module1.XgoFormula_GetID(geoMap.val, lpFormulaName);
			}
			return ret;
		}

		/// <summary>
		/// lAllocatedSize sizes the shared buffer and is also passed to the engine as its capacity,
		/// so both sides use the same limit.
		/// </summary>
		public virtual unsafe int Formula_GetName(GEOMAP geoMap, GEOFORMULAID xgoFormulaID, out string lpFormulaName, int lAllocatedSize)
		{
			int ret = 0;
			lpFormulaName = "";
			if (geoMap.IsValid())
			{
				Lock();
				try
				{
					EnsureBufferSize((uint)lAllocatedSize);
					// The first byte is cleared so that DotNet_StringCopy yields an empty string
					// if the engine writes nothing. The string getters below do the same.
					m_szBuffer[0] = 0;
					ret = Module1.XgoFormula_GetName(geoMap.val, xgoFormulaID.val, m_szBuffer, lAllocatedSize);
					Module1.DotNet_StringCopy(ref lpFormulaName, m_szBuffer);
				}
				finally
				{
					// UnLock sits in finally so the lock is released even when the native call or
					// the copy throws. The other shared-buffer methods follow the same pattern.
					UnLock();
				}
			}
			return ret;
		}

		/// <summary>
		/// No capacity is passed and EnsureBufferSize is not called here, so the text is written
		/// into m_szBuffer at the size it already has.
		/// </summary>
		public virtual unsafe int Formula_GetText(GEOMAP geoMap, GEOFORMULAID lFormulaID, out string lpFormulaText)
		{
			int ret = 0;
			lpFormulaText = "";
			if (geoMap.IsValid())
			{
				Lock();
				try
				{
					m_szBuffer[0] = 0;
					ret = Module1.XgoFormula_GetText(geoMap.val, lFormulaID.val, m_szBuffer);
					Module1.DotNet_StringCopy(ref lpFormulaText, m_szBuffer);
				}
				finally
				{
					UnLock();
				}
			}
			return ret;
		}
		#endregion

		#region FORMULA management / Addition and suppression of formulas
		/// <summary>
		/// wType and wSubType reach the engine as uint, without the ushort narrowing of the earlier
		/// Theme and VLayer methods. Whatever the engine writes to lpFormError reaches the caller
		/// through the ref.
		/// </summary>
		public virtual GEOFORMULAID Formula_Add(GEOMAP geoMap, uint wType, uint wSubType, int xgoFldID, string lpFormName, string lpFormulaText, int lFlags, ref GEOFORMULAERROR lpFormError)
		{
			GEOFORMULAID ret;
			ret.val = 0;
			if (geoMap.IsValid())
			{
				ret.val = Module1.XgoFormula_Add(geoMap.val, wType, wSubType, xgoFldID, lpFormName, lpFormulaText, lFlags, ref lpFormError);
			}
			return ret;
		}
		#endregion

		#region FORMULA management / Formula Families
		/// <summary>
		/// No map is involved. The family is registered by its ID with a name and a description,
		/// and success is the nonzero test.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool FormFamily_Register(GEOFORMULAFAMILYID ffID, string lpszName, string lpszDescr)
		{
			bool ret = false;
			ret = (Module1.XgoFormFamily_Register(ffID.val, lpszName, lpszDescr) != 0);
			return ret;
		}

		/// <summary>
		/// lpFamilyReg is given a default value before the call, and the engine's output replaces
		/// it.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool FormFamily_Get(GEOFORMULAFAMILYID ffID, out GEOFAMILYREG lpFamilyReg)
		{
			bool ret = false;
			lpFamilyReg = new GEOFAMILYREG();
			ret = (Module1.XgoFormFamily_Get(ffID.val, out lpFamilyReg) != 0);
			return ret;
		}
		#endregion

		#region QUERIES management / Executes or not the query
		/// <summary>
		/// The method returns nothing, and an invalid map makes it do nothing.
		/// </summary>
		public virtual void ExecuteQuery(GEOMAP geoMap, string szQueryName)
		{
			if (geoMap.IsValid())
			{
				Module1.XgoExecuteQuery(geoMap.val, szQueryName);
			}
		}

		/// <summary>
		/// The parameters go as 8-byte entries (value kind, text), freed by
		/// Module1.FreeQueryParams after the call.
		/// </summary>
		public virtual unsafe void ExecuteQueryParam(GEOMAP geoMap, string szQueryName, GEOVALUE[] lpxgoParams)
		{
			// A null array is counted as zero parameters, the same as in ExecuteFormulaParam.
			if (geoMap.IsValid())
			{
				int iNrParams = (lpxgoParams != null) ? lpxgoParams.Length : 0;
				byte* pParams = ValueParamsToNative(lpxgoParams);
				Module1.XgoExecuteQueryParam(geoMap.val, szQueryName, pParams, iNrParams);
				Module1.FreeQueryParams(null, (tagXGOQUERYPARAMS*)pParams, iNrParams);
			}
		}
		#endregion

		#region QUERIES management / Identification
		/// <summary>
		/// This returns 0 for an invalid map without calling the engine. GetViewID below behaves
		/// the same way for views.
		/// </summary>
		public virtual int GetQueryID(GEOMAP geoMap, string szQueryName)
		{
			int ret = 0;
			if (geoMap.IsValid())
			{
				ret = Module1.XgoGetQueryID(geoMap.val, szQueryName);
			}
			return ret;
		}

		public virtual int GetViewID(GEOMAP geoMap, string szViewName)
		{
			int ret = 0;
			if (geoMap.IsValid())
			{
				ret = Module1.XgoGetViewID(geoMap.val, szViewName);
			}
			return ret;
		}

		/// <summary>
		/// szQueryName is copied from the shared buffer even when the engine reports failure. In
		/// that case it holds whatever the engine left, starting from the cleared first byte.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool GetQueryName(GEOMAP geoMap, int lQueryID, out string szQueryName)
		{
			bool ret = false;
			szQueryName = "";
			if (geoMap.IsValid())
			{
				Lock();
				try
				{
					m_szBuffer[0] = 0;
					ret = (Module1.XgoGetQueryName(geoMap.val, lQueryID, m_szBuffer) != 0);
					Module1.DotNet_StringCopy(ref szQueryName, m_szBuffer);
				}
				finally
				{
					UnLock();
				}
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool GetViewName(GEOMAP geoMap, int lViewID, out string szViewName)
		{
			bool ret = false;
			szViewName = "";
			if (geoMap.IsValid())
			{
				Lock();
				try
				{
					m_szBuffer[0] = 0;
					ret = (Module1.XgoGetViewName(geoMap.val, lViewID, m_szBuffer) != 0);
					Module1.DotNet_StringCopy(ref szViewName, m_szBuffer);
				}
				finally
				{
					UnLock();
				}
			}
			return ret;
		}
		#endregion

		#region QUERIES management / Query Management (Requetes object) / QUERY OBJECT MANAGEMENT
		/// <summary>
		/// The query handle is registered under szQueryName in the map. Query_Remove later takes
		/// only that name.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Query_Add(GEOMAP geoMap, GEOQUERY xgoQuery, string szQueryName)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoQuery_Add(geoMap.val, xgoQuery.val, szQueryName) != 0);
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Query_Remove(GEOMAP geoMap, string szQueryName)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoQuery_Remove(geoMap.val, szQueryName) != 0);
			}
			return ret;
		}

		/// <summary>
		/// hQuery is a GEOQUERY handle, such as one returned by Query_CreateFromText, and its text
		/// comes back through the shared buffer.
		/// </summary>
		public virtual unsafe int Query_GetText(GEOMAP geoMap, GEOQUERY hQuery, out string szQueryText)
		{
			int ret = 0;
			szQueryText = "";
			if (geoMap.IsValid())
			{
				Lock();
				try
				{
					m_szBuffer[0] = 0;
					ret = Module1.XgoQuery_GetText(geoMap.val, hQuery.val, m_szBuffer);
					Module1.DotNet_StringCopy(ref szQueryText, m_szBuffer);
				}
				finally
				{
					UnLock();
				}
			}
			return ret;
		}

		/// <summary>
		/// Query_GetID and GetQueryID take the same inputs but call different engine entries.
		/// </summary>
		public virtual int Query_GetID(GEOMAP geoMap, string szQueryName)
		{
			int ret = 0;
			if (geoMap.IsValid())
			{
				ret = Module1.XgoQuery_GetID(geoMap.val, szQueryName);
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Query_GetName(GEOMAP geoMap, int lQueryID, out string szQueryName)
		{
			bool ret = false;
			szQueryName = "";
			if (geoMap.IsValid())
			{
				Lock();
				try
				{
					m_szBuffer[0] = 0;
					ret = (Module1.XgoQuery_GetName(geoMap.val, lQueryID, m_szBuffer) != 0);
					Module1.DotNet_StringCopy(ref szQueryName, m_szBuffer);
				}
				finally
				{
					UnLock();
				}
			}
			return ret;
		}

		/// <summary>
		/// The parse error goes back through the val field of lprqstParserError, and the position
		/// through lprqstErrorPos. For an invalid map both are left as passed and the returned
		/// handle is 0.
		/// </summary>
		public virtual GEOQUERY Query_CreateFromText(GEOMAP geoMap, string szQueryText, ref GEOQUERYPARSER_ERROR lprqstParserError, ref uint lprqstErrorPos)
		{
			GEOQUERY ret;
			ret.val = 0;
			if (geoMap.IsValid())
			{
				ret.val = Module1.XgoQuery_CreateFromText(geoMap.val, szQueryText, ref lprqstParserError.val, ref lprqstErrorPos);
			}
			return ret;
		}

		/// <summary>
		/// This has the same error outputs as Query_CreateFromText, but only a bool is returned and
		/// no query handle is created for the caller.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Query_IsOK(GEOMAP geoMap, string szQueryText, ref GEOQUERYPARSER_ERROR lprqstParserError, ref uint lprqstErrorPos)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoQuery_IsOK(geoMap.val, szQueryText, ref lprqstParserError.val, ref lprqstErrorPos) != 0);
			}
			return ret;
		}

		/// <summary>
		/// This turns a parser error code and position, as reported by the parse calls, into text
		/// through the shared buffer.
		/// </summary>
		public virtual unsafe int Query_GetErrorString(GEOMAP geoMap, GEOQUERYPARSER_ERROR rqstParserError, int lErrorPos, out string szError)
		{
			int ret = 0;
			szError = "";
			if (geoMap.IsValid())
			{
				Lock();
				try
				{
					m_szBuffer[0] = 0;
					ret = Module1.XgoQuery_GetErrorString(geoMap.val, rqstParserError.val, lErrorPos, m_szBuffer);
					Module1.DotNet_StringCopy(ref szError, m_szBuffer);
				}
				finally
				{
					UnLock();
				}
			}
			return ret;
		}

		/// <summary>
		/// A zero GEOLEGENDID is returned for an invalid map, the same default used by the other ID
		/// lookups here.
		/// </summary>
		public virtual GEOLEGENDID Query_GetLegendID(GEOMAP geoMap, string szQueryName)
		{
			GEOLEGENDID ret;
			ret.val = 0;
			if (geoMap.IsValid())
			{
				ret.val = Module1.XgoQuery_GetLegendID(geoMap.val, szQueryName);
			}
			return ret;
		}
		#endregion

		#region QUERIES management / Query Management (Requetes object) / Subquery management
		/// <summary>
		/// This works like Query_CreateFromText, but the type and subtype are passed as uint and
		/// fill the same two error outputs.
		/// </summary>
		public virtual GEOSUBQUERY SubQuery_CreateFromText(GEOMAP geoMap, uint wType, uint wSubType, string szSubQueryText, ref GEOQUERYPARSER_ERROR lprqstParserError, ref uint lprqstErrorPos)
		{
			GEOSUBQUERY ret;
			ret.val = 0;
			if (geoMap.IsValid())
			{
				ret.val = Module1.XgoSubQuery_CreateFromText(geoMap.val, wType, wSubType, szSubQueryText, ref lprqstParserError.val, ref lprqstErrorPos);
			}
			return ret;
		}

		public virtual unsafe int SubQuery_GetText(GEOMAP geoMap, GEOSUBQUERY hSubQuery, out string szSubQueryText)
		{
			int ret = 0;
			szSubQueryText = "";
			if (geoMap.IsValid())
			{
				Lock();
				try
				{
					m_szBuffer[0] = 0;
					ret = Module1.XgoSubQuery_GetText(geoMap.val, hSubQuery.val, m_szBuffer);
					Module1.DotNet_StringCopy(ref szSubQueryText, m_szBuffer);
				}
				finally
				{
					UnLock();
				}
			}
			return ret;
		}

		/// <summary>
		/// This checks subquery text for the given type and subtype and reports errors in the same
		/// way, without creating a handle.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool SubQuery_IsOK(GEOMAP geoMap, uint wType, uint wSubType, string szSubQueryText, ref GEOQUERYPARSER_ERROR lprqstParserError, ref uint lprqstErrorPos)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoSubQuery_IsOK(geoMap.val, wType, wSubType, szSubQueryText, ref lprqstParserError.val, ref lprqstErrorPos) != 0);
			}
			return ret;
		}
		#endregion

		#region QUERIES management / Parameters
		/// <summary>
		/// A first call with no buffer returns the number of parameters; the second fills the
		/// array.
		/// </summary>
		public virtual int Query_GetParametersInfos(GEOMAP geoMap, int lQueryID, out GEOQUERYPARAMINFO[] lpxgoQPI)
		{
			int ret = 0;
			// The caller always gets a non-null array, which is empty when the map is invalid or
			// the query reports no parameters.
			lpxgoQPI = new GEOQUERYPARAMINFO[0];
			if (geoMap.IsValid())
			{
				// With a null array and size 0 the engine returns the parameter count. For
				// example, 3 gives a three-entry array that the second call fills.
				int iNrParams = Module1.XgoQuery_GetParametersInfos(geoMap.val, lQueryID, null, 0);
				if (iNrParams > 0)
				{
					lpxgoQPI = new GEOQUERYPARAMINFO[iNrParams];
					// The return value is the second call's result. It stays 0 when the count was
					// 0 or negative.
					ret = Module1.XgoQuery_GetParametersInfos(geoMap.val, lQueryID, lpxgoQPI, iNrParams);
				}
			}
			return ret;
		}
		#endregion

		#region QUERIES management / Query MFC functions
		/// <summary>
		/// lpxgoSortFields is the first of lNrFields entries, as when the caller passes
		/// ref array[0]; they are read from there and sorted with the array form.
		/// </summary>
		[Obsolete("Obsolete method, use the other versions of this method instead")]
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool SortList(GEOMAP geoMap, GEOLIST xgoList, int lNrFields, ref GEOSORTFIELD lpxgoSortFields)
		{
			// A count of 0 or less gives an empty array. For lNrFields 3, entries 0 to 2 are read
			// from the pinned first entry.
			GEOSORTFIELD[] lstSortFields = new GEOSORTFIELD[(lNrFields > 0) ? lNrFields : 0];
			fixed (GEOSORTFIELD* pSortFields = &lpxgoSortFields)
			{
				for (int i = 0; i < lstSortFields.Length; i++)
				{
					lstSortFields[i] = pSortFields[i];
				}
			}
			// This delegates to the array overload, which still calls the engine when the copied
			// array is empty.
			return SortList(geoMap, xgoList, lstSortFields);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool SortList(GEOMAP geoMap, GEOLIST xgoList, GEOSORTFIELD[] lstSortFields)
		{
			bool ret = false;
			// A null array returns false without a native call. An empty array is passed with a
			// count of 0.
			if (geoMap.IsValid() && lstSortFields != null)
			{
				ret = (Module1.XgoSortList(geoMap.val, xgoList.val, lstSortFields.Length, lstSortFields) != 0);
			}
			return ret;
		}
		#endregion

		#region QUERIES management / Lists of objects
		/// <summary>
		/// This returns the new list's int ID, or 0 when the map is invalid.
		/// </summary>
		public virtual int List_Create(GEOMAP geoMap, string szName)
		{
			int ret = 0;
			if (geoMap.IsValid())
			{
				ret = Module1.XgoList_Create(geoMap.val, szName);
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool List_Rename(GEOMAP geoMap, int lListID, string szNewName)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoList_Rename(geoMap.val, lListID, szNewName) != 0);
			}
			return ret;
		}

		public virtual int List_GetID(GEOMAP geoMap, string szName)
		{
			int ret = 0;
			if (geoMap.IsValid())
			{
				ret = Module1.XgoList_GetID(geoMap.val, szName);
			}
			return ret;
		}

		/// <summary>
		/// The name comes back through the shared buffer and is copied even when the engine reports
		/// failure.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool List_GetName(GEOMAP geoMap, int lListID, out string szName)
		{
			bool ret = false;
			szName = "";
			if (geoMap.IsValid())
			{
				Lock();
				try
				{
					m_szBuffer[0] = 0;
					ret = (Module1.XgoList_GetName(geoMap.val, lListID, m_szBuffer) != 0);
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

		#region WORK MANAGEMENT
		/// <summary>
		/// bCancelable reaches the engine as 1 or 0. ProcessWork and CloseWork, by contrast, pass
		/// the map without the IsValid test used here.
		/// </summary>
		public virtual void OpenWork(GEOMAP geoMap, int lMaxValue, string szProcess, bool bCancelable)
		{
			if (geoMap.IsValid())
			{
				Module1.XgoOpenWork(geoMap.val, lMaxValue, szProcess, (bCancelable ? 1 : 0));
			}
		}
		#endregion

		#region RESOURCE MANAGEMENT
		/// <summary>
		/// All three strings are passed to the engine unchanged, and the nonzero test gives the
		/// result.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool CreateStrResource(GEOMAP geoMap, string szResource, string szResName, string szResData)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoCreateStrResource(geoMap.val, szResource, szResName, szResData) != 0);
			}
			return ret;
		}

		/// <summary>
		/// hData is a plain int. GetWrdResource returns an int for the same resource and number.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool CreateWrdResource(GEOMAP geoMap, string szResource, ushort wResNumber, int hData)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoCreateWrdResource(geoMap.val, szResource, wResNumber, hData) != 0);
			}
			return ret;
		}

		/// <summary>
		/// A first call with no buffer returns the length of the resource data, so data longer
		/// than the default buffer still comes back whole. A missing resource gives an empty string.
		/// </summary>
		public virtual unsafe string GetStrResource(GEOMAP geoMap, string szResource, string szResName)
		{
			string ret = "";
			if (geoMap.IsValid())
			{
				Lock();
				try
				{
					// The first call passes a null buffer and receives the length. A zero or
					// negative length leaves the result empty.
					int iLength = Module1.XgoGetStrResource(geoMap.val, szResource, szResName, null);
					// The buffer is asked for one more than the length, so a length of 40 needs 41
					// bytes. If EnsureBufferSize returns false, the result also stays empty.
					if (iLength > 0 && EnsureBufferSize((uint)iLength + 1))
					{
						Module1.XgoGetStrResource(geoMap.val, szResource, szResName, m_szBuffer);
						Module1.DotNet_StringCopy(ref ret, m_szBuffer);
					}
				}
				finally
				{
					UnLock();
				}
			}
			return ret;
		}

		public virtual int GetWrdResource(GEOMAP geoMap, string szResource, ushort wResNumber)
		{
			int ret = 0;
			if (geoMap.IsValid())
			{
				ret = Module1.XgoGetWrdResource(geoMap.val, szResource, wResNumber);
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool DeleteStrResource(GEOMAP geoMap, string szResource, string szResName)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoDeleteStrResource(geoMap.val, szResource, szResName) != 0);
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool DeleteWrdResource(GEOMAP geoMap, string szResource, ushort wResNumber)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoDeleteWrdResource(geoMap.val, szResource, wResNumber) != 0);
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool FindFirstStrResource(GEOMAP geoMap, string szResource, ref string szResName)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				// The name goes in and the name found comes back in the same buffer.
				Lock();
				try
				{
					// GetOutBufferMax sets both the buffer size and the limit that CopyToBuffer
					// uses for the incoming name.
					int lSize = (int)GetOutBufferMax();
					EnsureBufferSize((uint)lSize);
					CopyToBuffer(szResName, lSize);
					ret = (Module1.XgoFindFirstStrResource(geoMap.val, szResource, m_szBuffer) != 0);
					// szResName is overwritten from the buffer whether or not the engine reports a
					// match.
					Module1.DotNet_StringCopy(ref szResName, m_szBuffer);
				}
				finally
				{
					UnLock();
				}
			}
			return ret;
		}

		/// <summary>
		/// The number is both input and output through the ref parameter, as the name is in
		/// FindFirstStrResource.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool FindFirstWrdResource(GEOMAP geoMap, string szResource, ref ushort lpwResNumber)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoFindFirstWrdResource(geoMap.val, szResource, ref lpwResNumber) != 0);
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool FindNextStrResource(GEOMAP geoMap, string szResource, ref string szResName)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				// The name goes in and the name found comes back in the same buffer.
				Lock();
				try
				{
					int lSize = (int)GetOutBufferMax();
					EnsureBufferSize((uint)lSize);
					CopyToBuffer(szResName, lSize);
					ret = (Module1.XgoFindNextStrResource(geoMap.val, szResource, m_szBuffer) != 0);
					Module1.DotNet_StringCopy(ref szResName, m_szBuffer);
				}
				finally
				{
					UnLock();
				}
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool FindNextWrdResource(GEOMAP geoMap, string szResource, ref ushort lpwResNumber)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoFindNextWrdResource(geoMap.val, szResource, ref lpwResNumber) != 0);
			}
			return ret;
		}
		#endregion

		#region PROFILE MANAGEMENT
		/// <summary>
		/// The profile calls take no map and make no validity test. Each passes the section and
		/// variable names straight to the engine.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool WriteStringParam(string szSection, string szVariable, string szValue)
		{
			bool ret = false;
			ret = (Module1.XgoWriteStringParam(szSection, szVariable, szValue) != 0);
			return ret;
		}

		/// <summary>
		/// szDefault is passed to the engine with the shared buffer, and the value copied out is
		/// whatever the engine wrote there.
		/// </summary>
		public virtual unsafe int GetStringParam(string szSection, string szVariable, out string szValue, string szDefault)
		{
			int ret = 0;
			szValue = "";
			Lock();
			try
			{
				m_szBuffer[0] = 0;
				ret = Module1.XgoGetStringParam(szSection, szVariable, m_szBuffer, szDefault);
				Module1.DotNet_StringCopy(ref szValue, m_szBuffer);
			}
			finally
			{
				UnLock();
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool WriteLongParam(string szSection, string szVariable, int lValue)
		{
			bool ret = false;
			ret = (Module1.XgoWriteLongParam(szSection, szVariable, lValue) != 0);
			return ret;
		}

		/// <summary>
		/// lDefault goes to the engine, and the engine's int is returned as it is.
		/// </summary>
		public virtual int GetLongParam(string szSection, string szVariable, int lDefault)
		{
			int ret = 0;
			ret = Module1.XgoGetLongParam(szSection, szVariable, lDefault);
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool WriteBooleanParam(string szSection, string szVariable, ushort wValue)
		{
			bool ret = false;
			ret = (Module1.XgoWriteBooleanParam(szSection, szVariable, wValue) != 0);
			return ret;
		}

		/// <summary>
		/// The boolean goes in as a ushort and comes out as a bool through the nonzero test.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool GetBooleanParam(string szSection, string szVariable, ushort wDefault)
		{
			bool ret = false;
			ret = (Module1.XgoGetBooleanParam(szSection, szVariable, wDefault) != 0);
			return ret;
		}
		#endregion

		#region SYMBOLS management / Symbol families management
		/// <summary>
		/// This uses the same shared-buffer pattern without any map handle, so it runs without an
		/// IsValid test.
		/// </summary>
		public virtual unsafe int Symbol_GetFamilyName(ushort wFamily, out string lpName)
		{
			int ret = 0;
			lpName = "";
			Lock();
			try
			{
				m_szBuffer[0] = 0;
				ret = Module1.XgoSymbol_GetFamilyName(wFamily, m_szBuffer);
				Module1.DotNet_StringCopy(ref lpName, m_szBuffer);
			}
			finally
			{
				UnLock();
			}
			return ret;
		}
		#endregion

		#region SYMBOLS management / Symbols (in families) management
		public virtual unsafe int Symbol_GetName(int lSymbolID, out string lpName)
		{
			int ret = 0;
			lpName = "";
			Lock();
			try
			{
				m_szBuffer[0] = 0;
				ret = Module1.XgoSymbol_GetName(lSymbolID, m_szBuffer);
				Module1.DotNet_StringCopy(ref lpName, m_szBuffer);
			}
			finally
			{
				UnLock();
			}
			return ret;
		}

		/// <summary>
		/// This returns the engine's uint, or 0 for an invalid map, with the path copied from the
		/// shared buffer.
		/// </summary>
		public virtual unsafe uint Symbol_GetFullPath(GEOMAP geoMap, int lSymbolID, out string lpFullPath)
		{
			uint ret = 0;
			lpFullPath = "";
			if (geoMap.IsValid())
			{
				Lock();
				try
				{
					m_szBuffer[0] = 0;
					ret = Module1.XgoSymbol_GetFullPath(geoMap.val, lSymbolID, m_szBuffer);
					Module1.DotNet_StringCopy(ref lpFullPath, m_szBuffer);
				}
				finally
				{
					UnLock();
				}
			}
			return ret;
		}

		/// <summary>
		/// No map is passed, and the ID comes from the family and symbol names alone.
		/// </summary>
		public virtual int Symbol_GetID(string szFamily, string szSymbol)
		{
			int ret = 0;
			ret = Module1.XgoSymbol_GetID(szFamily, szSymbol);
			return ret;
		}

		/// <summary>
		/// This returns the engine's int for the added clipart, or 0 for an invalid map.
		/// </summary>
		public virtual int Symbol_AddClipartToMap(GEOMAP geoMap, string szSymbolPath)
		{
			int ret = 0;
			if (geoMap.IsValid())
			{
				ret = Module1.XgoSymbol_AddClipartToMap(geoMap.val, szSymbolPath);
			}
			return ret;
		}
		#endregion

		#region SYMBOLS management / Drawing and computing functions
		/// <summary>
		/// hDC arrives as an int, as in Print_SetPrinterDC, and goes to the engine unchanged.
		/// lpPoint is by ref, so any change the engine makes reaches the caller.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Symbol_DrawInDC(int lSymbolID, int hDC, ref Point lpPoint, ushort wSize, short sAngle)
		{
			bool ret = false;
			ret = (Module1.XgoSymbol_DrawInDC(lSymbolID, hDC, ref lpPoint, wSize, sAngle) != 0);
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Symbol_ComputeRect(int lSymbolID, ref Point lpPoint, ref Rectangle lpRect, ushort wSize, short sAngle)
		{
			bool ret = false;
			// The engine works on a WINRECT, so the Rectangle is converted in before the call and
			// back out after it.
			TalviBex.WINRECT lpRectWin = new TalviBex.WINRECT();
			lpRectWin.FromRectangle(lpRect);
			ret = (Module1.XgoSymbol_ComputeRect(lSymbolID, ref lpPoint, ref lpRectWin, wSize, sAngle) != 0);
			// lpRect is replaced by the converted WINRECT even when the engine reports failure.
			lpRect = lpRectWin.ToRectangle();
			return ret;
		}
		#endregion

		#region SYMBOLS management
		/// <summary>
		/// lpSymbolID is passed by ref, so the engine both reads the caller's value and can change
		/// it.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Ctl_EditSymbol(ref uint lpSymbolID)
		{
			bool ret = false;
			ret = (Module1.XgoCtl_EditSymbol(ref lpSymbolID) != 0);
			return ret;
		}
		#endregion

		#region THEME management
		/// <summary>
		/// This is the name-based theme lookup. An invalid map gives a GEOTHEME with val 0.
		/// </summary>
		public virtual GEOTHEME Theme_GetFromName(GEOMAP XgoMap, string szType, string szLayer, int ThemeKind)
		{
			GEOTHEME ret;
			ret.val = 0;
			if (XgoMap.IsValid())
			{
				ret.val = Module1.XgoTheme_GetFromName(XgoMap.val, szType, szLayer, ThemeKind);
			}
			return ret;
		}

		public virtual GEOTHEME Theme_GetFromNameExt(GEOMAP XgoMap, string szType, string szLayer, int ThemeKind, ushort wLogScale)
		{
			GEOTHEME ret;
			ret.val = 0;
			if (XgoMap.IsValid())
			{
				ret.val = Module1.XgoTheme_GetFromNameExt(XgoMap.val, szType, szLayer, ThemeKind, wLogScale);
			}
			return ret;
		}

		/// <summary>
		/// Both outputs are 0 when the theme fails IsValid, because the engine is not called.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Theme_GetLayerTypeSubType(GEOTHEME XgoTheme, out ushort lpwType, out ushort lpwSubType)
		{
			bool ret = false;
			lpwType = 0;
			lpwSubType = 0;
			if (XgoTheme.IsValid())
			{
				ret = (Module1.XgoTheme_GetLayerTypeSubType(XgoTheme.val, out lpwType, out lpwSubType) != 0);
			}
			return ret;
		}

		/// <summary>
		/// Only the val field of lpThemeKind is passed by reference, next to the count
		/// lNrThemeKind.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool RegisterLayerThemeKind(ushort wKind, int lNrThemeKind, ref GEOTHEME_KIND lpThemeKind)
		{
			bool ret = false;
			ret = (Module1.XgoRegisterLayerThemeKind(wKind, lNrThemeKind, ref lpThemeKind.val) != 0);
			return ret;
		}

		/// <summary>
		/// The filter structure is passed by ref, so any field the engine writes is seen by the
		/// caller.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool RegisterImportFilter(ref GEOIMPORTFILTER lpxgoImportFilter)
		{
			bool ret = false;
			ret = (Module1.XgoRegisterImportFilter(ref lpxgoImportFilter) != 0);
			return ret;
		}
		#endregion

		#region Import/Export management / Import management
		/// <summary>
		/// The three Import_SetNext setters that take strings do nothing when the map is invalid
		/// and report nothing either way.
		/// </summary>
		public virtual void Import_SetNextProjection(GEOMAP geoMap, string szPragma)
		{
			if (geoMap.IsValid())
			{
				Module1.XgoImport_SetNextProjection(geoMap.val, szPragma);
			}
		}

		public virtual void Import_SetNextUnit(GEOMAP geoMap, string szPragma)
		{
			if (geoMap.IsValid())
			{
				Module1.XgoImport_SetNextUnit(geoMap.val, szPragma);
			}
		}

		public virtual void Import_SetNextFormat(GEOMAP geoMap, string szPragma)
		{
			if (geoMap.IsValid())
			{
				Module1.XgoImport_SetNextFormat(geoMap.val, szPragma);
			}
		}
		#endregion

		#region Import/Export management / Export management
		/// <summary>
		/// As with the import filter, the structure is passed by ref and the result is the nonzero
		/// test.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Export_RegisterFilter(ref GEOEXPORTFILTER lpxgoExportFilter)
		{
			bool ret = false;
			ret = (Module1.XgoExport_RegisterFilter(ref lpxgoExportFilter) != 0);
			return ret;
		}
		#endregion

		#region LEGEND management
		/// <summary>
		/// The host type and the layer ID are both 0 when the map is invalid.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Legend_GetLayer(GEOMAP geoMap, GEOLEGENDID xgoLegendID, out uint uiHostType, out uint uiLayerID)
		{
			bool ret = false;
			uiHostType = 0;
			uiLayerID = 0;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoLegend_GetLayer(geoMap.val, xgoLegendID.val, out uiHostType, out uiLayerID) != 0);
			}
			return ret;
		}

		/// <summary>
		/// The legend is drawn by the host into the HDC of the Graphics.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Legend_DrawInGraphics(TalviBex.GEOMAP xgoMap, TalviBex.GEOLEGENDID xgoLegendID, ref Graphics graphic, System.Drawing.Rectangle lprcDraw, double fXRatio, double fYRatio, int crBackGroundColor)
		{
			// A null Graphics or an invalid map returns false before any HDC is taken, so there is
			// nothing to release.
			bool ret = false;
			if (graphic != null && xgoMap.IsValid())
			{
				// The engine takes the rectangle as a WINRECT converted from the System.Drawing
				// rectangle.
				TalviBex.WINRECT rcDraw = new TalviBex.WINRECT();
				rcDraw.FromRectangle(lprcDraw);
				IntPtr dc = graphic.GetHdc();
				try
				{
					// The HDC is narrowed to a 32-bit int for the engine, and the colour is
					// already the engine's int reference.
					ret = (Module1.XgoLegend_DrawInDC(xgoMap.val, xgoLegendID.val, dc.ToInt32(), ref rcDraw, fXRatio, fYRatio, crBackGroundColor) != 0);
				}
				finally
				{
					// ReleaseHdc runs in finally, so the Graphics can be used again even if the
					// native draw throws.
					graphic.ReleaseHdc(dc);
				}
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Legend_SaveAsImage(GEOMAP geoMap, GEOLEGENDID xgoLegendID, string strFilePath, Size sDrawingSize, uint uiFlags, Color crBkColor)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				// A local copy is passed by ref, so any change the engine makes to the size is not
				// returned to the caller.
				Size sDrawingSizeCopy = sDrawingSize;
				// The background Color is converted with the same DotNetColorToGCColorRef used by
				// the drawing overloads.
				ret = (Module1.XgoLegend_SaveAsImage(geoMap.val, xgoLegendID.val, strFilePath, ref sDrawingSizeCopy, uiFlags, Module1.DotNetColorToGCColorRef(crBkColor)) != 0);
			}
			return ret;
		}

		public virtual unsafe int Legend_GetName(GEOMAP geoMap, GEOLEGENDID xgoLegendID, out string szName)
		{
			int ret = 0;
			szName = "";
			if (geoMap.IsValid())
			{
				Lock();
				try
				{
					m_szBuffer[0] = 0;
					ret = Module1.XgoLegend_GetName(geoMap.val, xgoLegendID.val, m_szBuffer);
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

		#region THEME Management support
		/// <summary>
		/// hInstance is a plain int passed with the bitmap name. No map is involved.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool RegisterLayerBitmap(ushort wKind, int hInstance, string szBitmap)
		{
			bool ret = false;
			ret = (Module1.XgoRegisterLayerBitmap(wKind, hInstance, szBitmap) != 0);
			return ret;
		}
		#endregion

		#region VLAYER Management
		/// <summary>
		/// The VLayer methods from here pass type and layer as uint without narrowing, unlike the
		/// earlier group that casts to ushort. This one returns 0 for an invalid map.
		/// </summary>
		public virtual uint VLayer_Add(GEOMAP geoMap, uint wType, string szLayer, uint wKind, uint wAssType, uint wAssSubType)
		{
			uint ret = 0;
			if (geoMap.IsValid())
			{
				ret = Module1.XgoVLayer_Add(geoMap.val, wType, szLayer, wKind, wAssType, wAssSubType);
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool VLayer_GetAssociated(GEOMAP geoMap, uint wType, uint wLayer, out uint lpwType, out uint lpwSubType)
		{
			bool ret = false;
			lpwType = 0;
			lpwSubType = 0;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoVLayer_GetAssociated(geoMap.val, wType, wLayer, out lpwType, out lpwSubType) != 0);
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool VLayer_GetName(GEOMAP geoMap, uint wType, uint wLayer, out string szLayer)
		{
			bool ret = false;
			szLayer = "";
			if (geoMap.IsValid())
			{
				Lock();
				try
				{
					m_szBuffer[0] = 0;
					ret = (Module1.XgoVLayer_GetName(geoMap.val, wType, wLayer, m_szBuffer) != 0);
					Module1.DotNet_StringCopy(ref szLayer, m_szBuffer);
				}
				finally
				{
					UnLock();
				}
			}
			return ret;
		}

		/// <summary>
		/// This looks a layer number up by name. VLayer_GetName goes the other way through the
		/// shared buffer.
		/// </summary>
		public virtual uint VLayer_GetNumber(GEOMAP geoMap, uint wType, string szLayer)
		{
			uint ret = 0;
			if (geoMap.IsValid())
			{
				ret = Module1.XgoVLayer_GetNumber(geoMap.val, wType, szLayer);
			}
			return ret;
		}

		/// <summary>
		/// Both scales are 0 when the map is invalid. VLayer_SetLogScales, in contrast, narrows its
		/// inputs to ushort.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool VLayer_GetLogScales(GEOMAP geoMap, uint wType, uint wLayer, out uint lpwMinLogScale, out uint lpwMaxLogScale)
		{
			bool ret = false;
			lpwMinLogScale = 0;
			lpwMaxLogScale = 0;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoVLayer_GetLogScales(geoMap.val, wType, wLayer, out lpwMinLogScale, out lpwMaxLogScale) != 0);
			}
			return ret;
		}

		/// <summary>
		/// lpxgoLayerPropField is the first of dwNrProps entries (ref array[0]); the host fills
		/// them in place.
		/// </summary>
		public virtual unsafe uint VLayer_GetPropertyFields(TalviBex.GEOMAP xgoMap, uint wType, uint wLayer, uint dwNrProps, out TalviBex.GEOLAYERPROPERTYFIELD lpxgoLayerPropField)
		{
			uint ret = 0;
			lpxgoLayerPropField = new TalviBex.GEOLAYERPROPERTYFIELD();
			// The out value gets a default first, so the caller sees that value when the map is
			// invalid.
			if (xgoMap.IsValid())
			{
				fixed (TalviBex.GEOLAYERPROPERTYFIELD* pPropFields = &lpxgoLayerPropField)
				{
					ret = Module1.XgoVLayer_GetPropertyFields(xgoMap.val, wType, wLayer, dwNrProps, pPropFields);
				}
			}
			return ret;
		}

		/// <summary>
		/// A first call with no buffer returns the number of property fields.
		/// </summary>
		public virtual unsafe uint VLayer_GetPropertyFields(TalviBex.GEOMAP xgoMap, uint wType, uint wLayer, out TalviBex.GEOLAYERPROPERTYFIELD[] xgoLayerPropFields)
		{
			uint ret = 0;
			xgoLayerPropFields = new TalviBex.GEOLAYERPROPERTYFIELD[0];
			if (xgoMap.IsValid())
			{
				// The counting call passes 0 entries and a null pointer. For 4 property fields, a
				// four-entry array is then pinned and filled.
				uint dwNrProps = Module1.XgoVLayer_GetPropertyFields(xgoMap.val, wType, wLayer, 0, null);
				if (dwNrProps > 0)
				{
					xgoLayerPropFields = new TalviBex.GEOLAYERPROPERTYFIELD[dwNrProps];
					fixed (TalviBex.GEOLAYERPROPERTYFIELD* pPropFields = xgoLayerPropFields)
					{
						// ret is the engine's result from the fill call and is returned unchanged.
						ret = Module1.XgoVLayer_GetPropertyFields(xgoMap.val, wType, wLayer, dwNrProps, pPropFields);
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// The array is sized from VLayer_GetNumberOf before the host fills it.
		/// </summary>
		public virtual unsafe uint VLayer_Get(TalviBex.GEOMAP xgoMap, uint wType, uint wSubType, out TalviBex.GEOTYPESUBTYPE[] lpxgoTypeSubType)
		{
			uint ret = 0;
			lpxgoTypeSubType = new TalviBex.GEOTYPESUBTYPE[0];
			if (xgoMap.IsValid())
			{
				// The count comes from the virtual VLayer_GetNumberOf, so an override of it
				// changes how many entries are allocated and passed. That method narrows its
				// arguments to ushort, while XgoVLayer_Get receives them as uint.
				uint dwNrLayers = VLayer_GetNumberOf(xgoMap, wType, wSubType);
				if (dwNrLayers > 0)
				{
					lpxgoTypeSubType = new TalviBex.GEOTYPESUBTYPE[dwNrLayers];
					fixed (TalviBex.GEOTYPESUBTYPE* pTypeSubType = lpxgoTypeSubType)
					{
						// The array length is passed as the capacity after the pointer, so the
						// engine fills at most that many entries.
						ret = Module1.XgoVLayer_Get(xgoMap.val, wType, wSubType, pTypeSubType, dwNrLayers);
					}
				}
			}
			return ret;
		}
		#endregion

		#region DTM support / DTM files management
		/// <summary>
		/// No map is needed. lSize sizes the shared buffer and is given to the engine as its limit.
		/// </summary>
		public virtual unsafe int Dtm_GetFileSpecs(out string szFileSpecs, int lSize)
		{
			int ret = 0;
			szFileSpecs = "";
			Lock();
			try
			{
				EnsureBufferSize((uint)lSize);
				m_szBuffer[0] = 0;
				ret = Module1.XgoDtm_GetFileSpecs(m_szBuffer, lSize);
				Module1.DotNet_StringCopy(ref szFileSpecs, m_szBuffer);
			}
			finally
			{
				UnLock();
			}
			return ret;
		}

		/// <summary>
		/// This reads terrain information from a file name alone, without the lock or the shared
		/// buffer.
		/// </summary>
		public virtual int Dtm_GetInfoFromFile(string szFileName, out GEODTMINFO lpxgoDtmInfo)
		{
			int ret = 0;
			lpxgoDtmInfo = new GEODTMINFO();
			ret = Module1.XgoDtm_GetInfoFromFile(szFileName, out lpxgoDtmInfo);
			return ret;
		}
		#endregion

		#region DTM support / DTM Objects management
		/// <summary>
		/// This returns a zero GEODTMID for an invalid map, and lFlags goes to the engine
		/// unchanged.
		/// </summary>
		public virtual GEODTMID Dtm_Create(GEOMAP geoMap, string szName, int lFlags)
		{
			GEODTMID ret;
			ret.val = 0;
			if (geoMap.IsValid())
			{
				ret.val = Module1.XgoDtm_Create(geoMap.val, szName, lFlags);
			}
			return ret;
		}

		/// <summary>
		/// This uses the same capacity-then-buffer pattern as Formula_GetName, with lSize as both
		/// the buffer size and the engine's limit.
		/// </summary>
		public virtual unsafe int Dtm_GetName(GEOMAP geoMap, GEODTMID xgoDtmID, out string szName, int lSize)
		{
			int ret = 0;
			szName = "";
			if (geoMap.IsValid())
			{
				Lock();
				try
				{
					EnsureBufferSize((uint)lSize);
					m_szBuffer[0] = 0;
					ret = Module1.XgoDtm_GetName(geoMap.val, xgoDtmID.val, m_szBuffer, lSize);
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

		#region DTM support / File <--> Objects
		/// <summary>
		/// This returns the engine's int, or 0 for an invalid map.
		/// </summary>
		public virtual int Dtm_AddFile(GEOMAP geoMap, GEODTMID xgoDtmID, string szFileName)
		{
			int ret = 0;
			if (geoMap.IsValid())
			{
				ret = Module1.XgoDtm_AddFile(geoMap.val, xgoDtmID.val, szFileName);
			}
			return ret;
		}

		/// <summary>
		/// lpxgoDtmInfo gets a default first, so it is defined when the map is invalid.
		/// </summary>
		public virtual int Dtm_GetInfoFromID(GEOMAP geoMap, GEODTMID xgoDtmID, int lFile, out GEODTMINFO lpxgoDtmInfo)
		{
			int ret = 0;
			lpxgoDtmInfo = new GEODTMINFO();
			if (geoMap.IsValid())
			{
				ret = Module1.XgoDtm_GetInfoFromID(geoMap.val, xgoDtmID.val, lFile, out lpxgoDtmInfo);
			}
			return ret;
		}
		#endregion

		#region DTM support / File & Z
		/// <summary>
		/// Whatever the engine writes to lplFile reaches the caller, while changes to the point
		/// copy do not.
		/// </summary>
		public virtual int Dtm_FileFromPoint(GEOMAP geoMap, GEODTMID xgoDtmID, GEOPOINT lpxgoPoint, ref uint lplFile)
		{
			int ret = 0;
			if (geoMap.IsValid())
			{
				GEOPOINT lpxgoPointCopy = lpxgoPoint;
				ret = Module1.XgoDtm_FileFromPoint(geoMap.val, xgoDtmID.val, ref lpxgoPointCopy, ref lplFile);
			}
			return ret;
		}

		/// <summary>
		/// lpxgoPoint3D is passed through by ref, so whatever the engine writes into it lands in
		/// the caller's struct. lStrategy is passed unchanged.
		/// </summary>
		public virtual int Dtm_GetZ(GEOMAP geoMap, GEODTMID xgoDtmID, ref GEOPOINT3D lpxgoPoint3D, int lStrategy)
		{
			int ret = 0;
			if (geoMap.IsValid())
			{
				ret = Module1.XgoDtm_GetZ(geoMap.val, xgoDtmID.val, ref lpxgoPoint3D, lStrategy);
			}
			return ret;
		}
		#endregion

		#region DTM support / Transparent Nodes management
		/// <summary>
		/// pdZ starts at 0 and stays 0 when the map is invalid. The node is handed over as a local
		/// copy.
		/// </summary>
		public virtual int Dtm_GetZFromNode(GEOMAP geoMap, GEODTMID xgoDtmID, int lFile, GEODTMNODE lpxgoDtmNode, out double pdZ)
		{
			int ret = 0;
			pdZ = 0;
			if (geoMap.IsValid())
			{
				GEODTMNODE lpxgoDtmNodeCopy = lpxgoDtmNode;
				ret = Module1.XgoDtm_GetZFromNode(geoMap.val, xgoDtmID.val, lFile, ref lpxgoDtmNodeCopy, out pdZ);
			}
			return ret;
		}

		/// <summary>
		/// The input point is copied and passed by ref, and only lpxgoDtmPoint carries the engine's
		/// writes back.
		/// </summary>
		public virtual int Dtm_MapToDtm(GEOMAP geoMap, GEODTMID xgoDtmID, int lFile, GEOPOINT lpxgoPoint, ref GEOREALPOINT lpxgoDtmPoint)
		{
			int ret = 0;
			if (geoMap.IsValid())
			{
				GEOPOINT lpxgoPointCopy = lpxgoPoint;
				ret = Module1.XgoDtm_MapToDtm(geoMap.val, xgoDtmID.val, lFile, ref lpxgoPointCopy, ref lpxgoDtmPoint);
			}
			return ret;
		}

		/// <summary>
		/// The same copy-in, ref-out pattern runs in the other direction, from a real terrain point
		/// to a map point.
		/// </summary>
		public virtual int Dtm_DtmToMap(GEOMAP geoMap, GEODTMID xgoDtmID, int lFile, GEOREALPOINT lpxgoDtmPoint, ref GEOPOINT lpxgoPoint)
		{
			int ret = 0;
			if (geoMap.IsValid())
			{
				GEOREALPOINT lpxgoDtmPointCopy = lpxgoDtmPoint;
				ret = Module1.XgoDtm_DtmToMap(geoMap.val, xgoDtmID.val, lFile, ref lpxgoDtmPointCopy, ref lpxgoPoint);
			}
			return ret;
		}

		/// <summary>
		/// The real point is copied in, and the node the engine writes comes back through
		/// lpxgoDtmNode.
		/// </summary>
		public virtual int Dtm_NodeFromPoint(GEOMAP geoMap, GEODTMID xgoDtmID, int lFile, GEOREALPOINT lpxgoPoint, ref GEODTMNODE lpxgoDtmNode)
		{
			int ret = 0;
			if (geoMap.IsValid())
			{
				GEOREALPOINT lpxgoPointCopy = lpxgoPoint;
				ret = Module1.XgoDtm_NodeFromPoint(geoMap.val, xgoDtmID.val, lFile, ref lpxgoPointCopy, ref lpxgoDtmNode);
			}
			return ret;
		}

		/// <summary>
		/// The node is copied in, and the engine's point comes back through lpxgoPoint, the reverse
		/// of Dtm_NodeFromPoint.
		/// </summary>
		public virtual int Dtm_PointFromNode(GEOMAP geoMap, GEODTMID xgoDtmID, int lFile, GEODTMNODE lpxgoDtmNode, ref GEOREALPOINT lpxgoPoint)
		{
			int ret = 0;
			if (geoMap.IsValid())
			{
				GEODTMNODE lpxgoDtmNodeCopy = lpxgoDtmNode;
				ret = Module1.XgoDtm_PointFromNode(geoMap.val, xgoDtmID.val, lFile, ref lpxgoDtmNodeCopy, ref lpxgoPoint);
			}
			return ret;
		}
		#endregion

	}

}
