/*
 * Declares static extern methods that bind, one for one, to functions exported by Xgo32.dll, so
 * code in the partial Module1 class can call them directly. Each binding uses stdcall, asks the
 * marshaller to save the native last-error value, and skips the UnmanagedCode permission stack
 * walk. Native output lands in memory the caller supplies: byte* and sbyte* buffers that stay
 * pinned for the call, out or ref structures, and ref scalars. Return values come back unchanged
 * as int or uint, so each caller decides what counts as success. This part of the class keeps no
 * state between calls.
 */
using System.Runtime.InteropServices;
using System.Security;
using TalviBex;

// The host program's exported API (Xgo32.dll) as the second half of IXgoApi
// (XgoApi.FormulasLayersLegends.cs, XgoApi.PrintTabsViews.cs and XgoApi.GeometryContexts.cs) calls
// it, in the same form as Module1.Xgo.cs, which holds the functions that the rest of
// XgoApi calls. Handles and flags are 32-bit ints, strings ANSI char*; a GEOVALUE crosses as the
// bytes of its kind's native form with their size (see XgoApi.GeoValueToNative), and structures
// go through the default marshalling of their fields.
internal partial class Module1
{
	/// <summary>
	/// Methods taking a raw pointer are unsafe, so callers need an unsafe context and must pin the
	/// buffer (fixed, stackalloc or native memory) while the call runs. lSize tells the callee how
	/// many bytes it may use at lpBlock, and the marshaller does not keep the pointer after return.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoApp_GetBlock", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoApp_GetBlock(int xgoApp, byte* lpBlock, int lSize);

	/// <summary>
	/// SetLastError=true makes the marshaller copy the OS last-error value right after the native
	/// function returns. Read it through Marshal.GetLastWin32Error before the thread makes another
	/// such call, which replaces it. The ref WINRECT passes the address of the caller's rectangle,
	/// so any change the callee makes is visible after return.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoChart_DrawInDC", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoChart_DrawInDC(int geoMap, int lChartID, int hDC, ref TalviBex.WINRECT lprcDraw, int lFlags);

	/// <summary>
	/// DllImport defaults to CharSet.Ansi, so szName is copied into a temporary null-terminated
	/// buffer in the system ANSI code page. Characters that code page lacks are mapped best-fit or
	/// replaced, which can make two different managed names arrive as the same bytes. A null string
	/// arrives as a null pointer.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoChart_GetID", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoChart_GetID(int geoMap, string szName);

	/// <summary>
	/// Output text is written as ANSI bytes into a buffer the caller allocates, and lLength gives
	/// its capacity. Convert it with Marshal.PtrToStringAnsi or new string(sbyte*); both stop at
	/// the first zero byte.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoChart_GetName", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoChart_GetName(int geoMap, int lChartID, sbyte* szName, int lLength);

	/// <summary>
	/// out GEORECT sends no input value: the marshaller hands over the address of a rectangle for
	/// the callee to fill. The caller sees whatever the callee left there, so check the int result
	/// before using the rectangle.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoCoding_GetSelectRect", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoCoding_GetSelectRect(int xgoCoding, int lIndice, out GEORECT lpXgoRect);

	/// <summary>
	/// Same shape as XgoCoding_GetSelectRect; only the exported name differs. The EntryPoint string
	/// is what selects the native routine, so renaming the C# method would not change the binding.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoCoding_GetStreetSelectRect", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoCoding_GetStreetSelectRect(int xgoCoding, int lIndice, out GEORECT lpXgoRect);

	/// <summary>
	/// SuppressUnmanagedCodeSecurity replaces the per-call stack walk with a single check against
	/// the immediate caller when the call is linked. hAddonModule, xgoReferenceMap and lFlags cross
	/// as plain 32-bit values with no conversion.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoCommand_CanExecute", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoCommand_CanExecute(string szCmdName, int hAddonModule, int xgoReferenceMap, int lFlags);

	/// <summary>
	/// bEnable is an int rather than a bool, so the value is passed exactly as given. With bool,
	/// the marshaller would instead send 1 or 0 as a four-byte BOOL.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoCommand_Enable", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoCommand_Enable(string szCmdName, int hAddonModule, int bEnable);

	[DllImport("Xgo32.dll", EntryPoint="XgoCommand_Execute", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoCommand_Execute(string szCmdName, int hAddonModule);

	[DllImport("Xgo32.dll", EntryPoint="XgoCommand_ExecuteExt", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoCommand_ExecuteExt(string szCmdName, int hAddonModule, int hWndParent, int xgoReferenceMap, int lFlags);

	/// <summary>
	/// ref GEOCMDINFORMATIONS passes the structure by address in both directions. If it has string
	/// fields, the marshaller builds native copies for the call and frees them afterwards, so the
	/// callee cannot keep those pointers past return.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoCommand_Register", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoCommand_Register(ref GEOCMDINFORMATIONS lpCmdInfos);

	[DllImport("Xgo32.dll", EntryPoint="XgoCommand_Unregister", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoCommand_Unregister(string szCmdName, int hAddonModule);

	/// <summary>
	/// The center point comes back through out GEOPOINT, and contextID is sent by value.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoContext_GetCenterPoint", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoContext_GetCenterPoint(int contextID, out GEOPOINT lpxgoPoint);

	/// <summary>
	/// Each of the three strings is converted to ANSI on its own, as a temporary copy that is freed
	/// when the call returns.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoCreateStrResource", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoCreateStrResource(int geoMap, string szResource, string szResName, string szResData);

	/// <summary>
	/// wResNumber is a 16-bit ushort, so resource numbers range from 0 to 65535. A larger int needs
	/// an explicit cast, which wraps without warning in an unchecked context: 65536 becomes 0.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoCreateWrdResource", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoCreateWrdResource(int geoMap, string szResource, ushort wResNumber, int hData);

	/// <summary>
	/// System.Drawing.Point is laid out as two ints, X then Y, and goes by reference. lpdwColor is
	/// also ref, so the caller's color is sent in and the value the callee stores is read back.
	/// Because ref needs a definitely assigned variable, the caller must set it first.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoCtl_Color", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoCtl_Color(int hWndParent, ref System.Drawing.Point lpColorsCoords, ref uint lpdwColor, int bEnableTransparency);

	/// <summary>
	/// ref uint makes lpSymbolID both input and output: the callee sees the caller's current value
	/// and may overwrite it.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoCtl_EditSymbol", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoCtl_EditSymbol(ref uint lpSymbolID);

	/// <summary>
	/// Same in-out pattern as XgoCtl_Color, with a point and a uint by ref but no transparency
	/// flag.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoCtl_Pattern", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoCtl_Pattern(int hWndParent, ref System.Drawing.Point lpPatternCoords, ref uint lpdwNewPattern);

	[DllImport("Xgo32.dll", EntryPoint="XgoDashDot_Add", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDashDot_Add(int geoMap, int lDashedLineID, string lpDescription);

	[DllImport("Xgo32.dll", EntryPoint="XgoDashDot_Exists", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDashDot_Exists(int geoMap, string lpDescription);

	/// <summary>
	/// Unlike XgoDashDot_Add and XgoDashDot_Exists, the description here is an output buffer of
	/// lSize bytes. The same text therefore goes in as a string in one call and comes out through
	/// sbyte* in another.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoDashDot_GetDescription", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoDashDot_GetDescription(int geoMap, int lDashedLineID, sbyte* lpDescription, int lSize);

	/// <summary>
	/// Add takes the line item by ref and Get returns one by out; both are addressed through
	/// hdlData.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoDashLines_Add", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDashLines_Add(int hdlData, ref GEODASHEDLINEITEM lpLineItem);

	/// <summary>
	/// lNrLine is a signed int picking the item, and out means the struct starts with no value the
	/// callee can read.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoDashLines_Get", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDashLines_Get(int hdlData, int lNrLine, out GEODASHEDLINEITEM lpLineItem);

	/// <summary>
	/// The property getters and setters share one shape: a handle, a 32-bit property ID, and a byte
	/// buffer with its byte count. Nothing in the signature gives the direction, so the same
	/// pinned-buffer pattern serves both. The caller must size the buffer for the property's native
	/// layout.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoDataExchangeConfig_GetProperty", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoDataExchangeConfig_GetProperty(int xgoConfig, int xgoPropID, byte* lpData, int lSize);

	[DllImport("Xgo32.dll", EntryPoint="XgoDataExchangeConfig_SetProperty", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoDataExchangeConfig_SetProperty(int xgoConfig, int xgoPropID, byte* lpData, int lSize);

	[DllImport("Xgo32.dll", EntryPoint="XgoDataExchangeConnect_GetProperty", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoDataExchangeConnect_GetProperty(int xgoConnect, int xgoPropID, byte* lpData, int lSize);

	[DllImport("Xgo32.dll", EntryPoint="XgoDataExchangeConnect_SetProperty", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoDataExchangeConnect_SetProperty(int xgoConnect, int xgoPropID, byte* lpData, int lSize);

	/// <summary>
	/// lpConfigIDs points at dwNrConfigs consecutive ints. For an int[] of three IDs, a caller pins
	/// it with fixed (int* p = ids) and passes p and 3u. The count is unsigned, so an array Length
	/// needs a cast.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoDataExchange_ExportConfigs", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoDataExchange_ExportConfigs(int geoMap, int* lpConfigIDs, uint dwNrConfigs, string szXMLFileName, uint dwFlags);

	/// <summary>
	/// The string-keyed delete takes a resource name; the word-keyed one below takes a 16-bit
	/// number instead.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoDeleteStrResource", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDeleteStrResource(int geoMap, string szResource, string szResName);

	[DllImport("Xgo32.dll", EntryPoint="XgoDeleteWrdResource", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDeleteWrdResource(int geoMap, string szResource, ushort wResNumber);

	[DllImport("Xgo32.dll", EntryPoint="XgoDtm_AddFile", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDtm_AddFile(int geoMap, int xgoDtmID, string szFileName);

	[DllImport("Xgo32.dll", EntryPoint="XgoDtm_Create", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDtm_Create(int geoMap, string szName, int lFlags);

	/// <summary>
	/// GEOREALPOINT and GEOPOINT go by ref in both DtmToMap and MapToDtm, so both are marshalled in
	/// and out and both must be assigned before the call.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoDtm_DtmToMap", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDtm_DtmToMap(int geoMap, int xgoDtmID, int lFile, ref GEOREALPOINT lpxgoDtmPoint, ref GEOPOINT lpxgoPoint);

	/// <summary>
	/// lplFile is ref uint, so an unsigned variable must be passed even though lFile is a signed
	/// int in the neighbouring calls. Moving a value between the two needs a cast.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoDtm_FileFromPoint", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDtm_FileFromPoint(int geoMap, int xgoDtmID, ref GEOPOINT lpxgoPoint, ref uint lplFile);

	/// <summary>
	/// Takes no map handle, only a buffer and its byte size.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoDtm_GetFileSpecs", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoDtm_GetFileSpecs(sbyte* szFileSpecs, int lSize);

	/// <summary>
	/// The file name crosses as ANSI, so a path with characters outside the code page may be
	/// altered before the callee sees it. The info struct comes back through out.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoDtm_GetInfoFromFile", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDtm_GetInfoFromFile(string szFileName, out GEODTMINFO lpxgoDtmInfo);

	[DllImport("Xgo32.dll", EntryPoint="XgoDtm_GetInfoFromID", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDtm_GetInfoFromID(int geoMap, int xgoDtmID, int lFile, out GEODTMINFO lpxgoDtmInfo);

	[DllImport("Xgo32.dll", EntryPoint="XgoDtm_GetName", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoDtm_GetName(int geoMap, int xgoDtmID, sbyte* szName, int lSize);

	/// <summary>
	/// lpxgoPoint3D is ref, so the point's current fields reach the callee and the updated
	/// structure comes back in the same variable. lStrategy is sent as a plain int.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoDtm_GetZ", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDtm_GetZ(int geoMap, int xgoDtmID, ref GEOPOINT3D lpxgoPoint3D, int lStrategy);

	/// <summary>
	/// pdZ is out double: eight bytes the callee writes, read after return, separate from the int
	/// result.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoDtm_GetZFromNode", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDtm_GetZFromNode(int geoMap, int xgoDtmID, int lFile, ref GEODTMNODE lpxgoDtmNode, out double pdZ);

	[DllImport("Xgo32.dll", EntryPoint="XgoDtm_MapToDtm", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDtm_MapToDtm(int geoMap, int xgoDtmID, int lFile, ref GEOPOINT lpxgoPoint, ref GEOREALPOINT lpxgoDtmPoint);

	/// <summary>
	/// NodeFromPoint and PointFromNode take the same two ref structures in opposite order, so a
	/// swapped call would still compile only if the types matched; here they differ.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoDtm_NodeFromPoint", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDtm_NodeFromPoint(int geoMap, int xgoDtmID, int lFile, ref GEOREALPOINT lpxgoPoint, ref GEODTMNODE lpxgoDtmNode);

	[DllImport("Xgo32.dll", EntryPoint="XgoDtm_PointFromNode", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDtm_PointFromNode(int geoMap, int xgoDtmID, int lFile, ref GEODTMNODE lpxgoDtmNode, ref GEOREALPOINT lpxgoPoint);

	/// <summary>
	/// errFlags is sent as a 32-bit int next to two ANSI strings.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoErrorsLog_Add", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoErrorsLog_Add(string strErrorSource, string strErrorString, int errFlags);

	/// <summary>
	/// No size goes with szLogName, so the callee has no bound on how much it writes. The caller
	/// must supply a buffer large enough for any value the native side can produce.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoErrorsLog_GetCurrentLog", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoErrorsLog_GetCurrentLog(sbyte* szLogName);

	/// <summary>
	/// Same sizeless output-buffer form as XgoErrorsLog_GetCurrentLog.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoErrorsLog_GetFilePath", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoErrorsLog_GetFilePath(sbyte* strErrorLogPath);

	/// <summary>
	/// uiIndexFromLast0 is unsigned, so a negative int must not be cast in: -1 would become
	/// 4294967295. Two separate sizeless buffers receive the source and error text, and errFlags
	/// comes back through out.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoErrorsLog_GetItemAt", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoErrorsLog_GetItemAt(uint uiIndexFromLast0, sbyte* strSourceString, sbyte* strErrorString, out int errFlags);

	/// <summary>
	/// Same two sizeless output buffers as XgoErrorsLog_GetItemAt, without an index or flags.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoErrorsLog_GetLast", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoErrorsLog_GetLast(sbyte* strSourceString, sbyte* strErrorString);

	[DllImport("Xgo32.dll", EntryPoint="XgoErrorsLog_SetCurrentLog", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoErrorsLog_SetCurrentLog(string strLogName);

	/// <summary>
	/// The result is written into the lSize-byte buffer at lpXgoForm, and its kind comes back
	/// through out lKind. The caller needs lKind to know how to read those bytes.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoExecuteFormula", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoExecuteFormula(int geoMap, int xgoObject, string szFormulaName, byte* lpXgoForm, int lSize, out int lKind);

	/// <summary>
	/// Adds a parameter block at lpxgoParams with lNrParams. That count is separate from lSize,
	/// which bounds only the result buffer. Both pointers must stay pinned until the call returns.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoExecuteFormulaParam", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoExecuteFormulaParam(int geoMap, int xgoObject, string szFormulaName, byte* lpxgoParams, int lNrParams, byte* lpXgoForm, int lSize, out int lKind);

	[DllImport("Xgo32.dll", EntryPoint="XgoExecuteQuery", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoExecuteQuery(int geoMap, string szQueryName);

	/// <summary>
	/// Parameters go as raw bytes with a count, and nothing comes back except the int result.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoExecuteQueryParam", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoExecuteQueryParam(int geoMap, string szQueryName, byte* lpxgoParams, int lNrParams);

	/// <summary>
	/// Same signature shape as XgoExecuteQueryParam; the binding treats lstParams as opaque bytes
	/// in the same way.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoExecuteQueryTextParam", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoExecuteQueryTextParam(int geoMap, string szQueryName, byte* lstParams, int lNrParams);

	/// <summary>
	/// Default marshalling copies the structure's fields in declaration order, so its field layout
	/// must match the native definition field for field.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoExport_RegisterFilter", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoExport_RegisterFilter(ref GEOEXPORTFILTER lpxgoExportFilter);

	/// <summary>
	/// A field control is addressed by a window handle in a 32-bit int; the bytes travel through
	/// the caller's pinned buffer, in the same form for get and set.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFieldCtl_GetData", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoFieldCtl_GetData(int geoMap, int hWndCtl, byte* lpData, int lSize);

	[DllImport("Xgo32.dll", EntryPoint="XgoFieldCtl_SetData", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoFieldCtl_SetData(int geoMap, int hWndCtl, byte* lpData, int lSize);

	/// <summary>
	/// wType and wSubType are declared uint here, while XgoFormula_GetTypeSubType and
	/// XgoTheme_GetLayerTypeSubType return them as ushort. A ushort widens to uint implicitly, but
	/// going back needs an explicit cast.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFieldDefault_GetValue", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoFieldDefault_GetValue(int xgoFldsDefault, uint wType, uint wSubType, int xgoFieldID, byte* lpData, int lSize);

	/// <summary>
	/// bUsed is one more int than the getter has, and it is sent exactly as given.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFieldDefault_SetValue", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoFieldDefault_SetValue(int xgoFldsDefault, uint wType, uint wSubType, int xgoFieldID, byte* lpData, int lSize, int bUsed);

	[DllImport("Xgo32.dll", EntryPoint="XgoFieldExtraData_Get", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoFieldExtraData_Get(int geoMap, uint wType, uint wSubType, int xgoFieldID, byte* lpExtraData, int lSize);

	[DllImport("Xgo32.dll", EntryPoint="XgoFieldExtraData_Set", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoFieldExtraData_Set(int geoMap, uint wType, uint wSubType, int xgoFieldID, byte* lpExtraData, int lSize);

	/// <summary>
	/// Only the kind number and a sizeless output buffer are passed.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFieldKind_GetName", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoFieldKind_GetName(int lFieldKind, sbyte* szName);

	/// <summary>
	/// The first and next string lookups both write the name they find into a sizeless sbyte*
	/// buffer. szResource is converted to ANSI again on each call.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFindFirstStrResource", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoFindFirstStrResource(int geoMap, string szResource, sbyte* szResName);

	/// <summary>
	/// lpwResNumber is ref ushort, so the same 16-bit variable carries a value in and receives one
	/// back. XgoFindNextWrdResource has the same shape.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFindFirstWrdResource", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFindFirstWrdResource(int geoMap, string szResource, ref ushort lpwResNumber);

	[DllImport("Xgo32.dll", EntryPoint="XgoFindNextStrResource", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoFindNextStrResource(int geoMap, string szResource, sbyte* szResName);

	[DllImport("Xgo32.dll", EntryPoint="XgoFindNextWrdResource", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFindNextWrdResource(int geoMap, string szResource, ref ushort lpwResNumber);

	/// <summary>
	/// out GEOFAMILYREG is filled by the callee, and ffID is sent by value.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFormFamily_Get", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFormFamily_Get(int ffID, out GEOFAMILYREG lpFamilyReg);

	[DllImport("Xgo32.dll", EntryPoint="XgoFormFamily_Register", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFormFamily_Register(int ffID, string lpszName, string lpszDescr);

	/// <summary>
	/// Two uint type fields, a field ID, two ANSI strings and flags go in. The ref GEOFORMULAERROR
	/// must be initialised before the call and carries back whatever error details the callee
	/// writes.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFormula_Add", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFormula_Add(int geoMap, uint wType, uint wSubType, int xgoFldID, string lpFormName, string lpFormulaText, int lFlags, ref GEOFORMULAERROR lpFormError);

	/// <summary>
	/// Same result-buffer and out-kind contract as XgoExecuteFormula, but the formula is chosen by
	/// an int ID rather than a name.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFormula_Execute", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoFormula_Execute(int geoMap, int xgoObject, int xgoFormulaID, byte* lpXgoForm, int lSize, out int lKind);

	[DllImport("Xgo32.dll", EntryPoint="XgoFormula_ExecuteParam", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoFormula_ExecuteParam(int geoMap, int xgoObject, int xgoFormulaID, byte* lpxgoParams, int lNrParams, byte* lpXgoForm, int lSize, out int lKind);

	/// <summary>
	/// The parameter here is an ANSI string rather than a byte block, so no count goes with it;
	/// lSize still bounds only the result buffer.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFormula_ExecuteTextParam", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoFormula_ExecuteTextParam(int geoMap, int xgoObject, int xgoFormulaID, string lpText, byte* lpXgoForm, int lSize, out int lKind);

	/// <summary>
	/// Flags come back as out uint. A value with the top bit set appears as a number above
	/// int.MaxValue, not as a negative int.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFormula_GetFlags", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFormula_GetFlags(int geoMap, int xgoFormulaID, out uint lpFlags);

	[DllImport("Xgo32.dll", EntryPoint="XgoFormula_GetID", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFormula_GetID(int geoMap, string lpFormulaName);

	[DllImport("Xgo32.dll", EntryPoint="XgoFormula_GetKind", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFormula_GetKind(int geoMap, int xgoFormulaID, out uint lpKind);

	/// <summary>
	/// lAllocatedSize is the byte capacity of lpFormulaName.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFormula_GetName", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoFormula_GetName(int geoMap, int xgoFormulaID, sbyte* lpFormulaName, int lAllocatedSize);

	/// <summary>
	/// Unlike XgoFormula_GetName, no capacity goes with the output buffer here.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFormula_GetText", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoFormula_GetText(int geoMap, int lFormulaID, sbyte* lpFormulaText);

	/// <summary>
	/// Both outputs are ushort, each a 16-bit value from 0 to 65535.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFormula_GetTypeSubType", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFormula_GetTypeSubType(int geoMap, int xgoFormulaID, out ushort lpwType, out ushort lpwSubType);

	/// <summary>
	/// ulPartIndex0 is unsigned, so no negative part index can be expressed. The point goes by ref,
	/// which also lets the callee write back into it.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGeom_AddPoint", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGeom_AddPoint(int geoGeometry, uint ulPartIndex0, ref GEOPOINT3D pXgoPoint3D);

	/// <summary>
	/// Returns uint, unlike most bindings here. ref int passes the address of a single int. If
	/// ulNbGeometries is above 1, the memory after it must belong to the caller too; that holds for
	/// ref arr[0] on an int[] at least that long, which the runtime pins for the call.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGeom_Cut", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern uint XgoGeom_Cut(int geoGeometry1, int geoGeometry2, ref int tGeometries, uint ulNbGeometries);

	[DllImport("Xgo32.dll", EntryPoint="XgoGeom_DistanceToPoint", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern uint XgoGeom_DistanceToPoint(int geoGeometry, ref GEOPOINT3D xgoPoint3D);

	/// <summary>
	/// The centroid comes back through out GEOPOINT, with lFlags sent as given.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGeom_GetCentroid", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGeom_GetCentroid(int geoGeometry, out GEOPOINT lpxgoCentroid, int lFlags);

	/// <summary>
	/// Both indexes are unsigned, and the point comes back through out GEOPOINT3D.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGeom_GetPoint", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGeom_GetPoint(int geoGeometry, uint ulPartIndex0, uint ulPointIndex0, out GEOPOINT3D lpxgo3DPoint);

	/// <summary>
	/// Two doubles, bAtRight and a map handle go by value. The result struct and searchErrorCode go
	/// by ref, so both need assigned variables first. The int result and searchErrorCode are
	/// separate values to check.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGeom_GetPointAtAbscissa", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGeom_GetPointAtAbscissa(int geoGeometry, int searchFlags, double dAbscissa, double dOffset, int bAtRight, int geoMap, ref GEOGEOMETRY_POINTATABSCISSA geoProjectedInfo, ref int searchErrorCode);

	/// <summary>
	/// A pointer to GEOPOINT3D compiles only if that struct is unmanaged, so what crosses is the
	/// element memory itself. ulNrPoints gives how many elements the caller's buffer holds: for
	/// example, fixed over a GEOPOINT3D[10] with 10u.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGeom_GetPoints", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoGeom_GetPoints(int geoGeometry, uint ulPartIndex0, GEOPOINT3D* lpxgo3DPoints, uint ulNrPoints);

	/// <summary>
	/// projOptions is sent as given. geoPoint and geoProjectedInfo are both ref, so the caller's
	/// point may be altered as well as the info filled.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGeom_GetProjectedPoint", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGeom_GetProjectedPoint(int geoGeometry, int projOptions, ref GEOREALPOINT geoPoint, int geoMap, ref GEOGEOMETRY_PROJECTEDPOINTINFO geoProjectedInfo);

	/// <summary>
	/// Same part-and-point index pair as XgoGeom_GetPoint, with the point passed by ref.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGeom_InsertPoint", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGeom_InsertPoint(int geoGeometry, uint ulPartIndex0, uint ulPointIndex0, ref GEOPOINT3D pXgoPoint3D);

	/// <summary>
	/// bTouch is ref int, so it must be assigned first and holds the callee's value afterwards,
	/// apart from the int result.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGeom_IsPointIncluded", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGeom_IsPointIncluded(int geoGeometry, ref GEOPOINT3D xgoPoint3D, ref int bTouch);

	[DllImport("Xgo32.dll", EntryPoint="XgoGeom_SetPoint", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGeom_SetPoint(int geoGeometry, uint ulPartIndex0, uint ulPointIndex0, ref GEOPOINT3D pXgoPoint3D);

	/// <summary>
	/// Same pointer-and-count contract as XgoGeom_GetPoints; the array must stay pinned for the
	/// call.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGeom_SetPoints", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoGeom_SetPoints(int geoGeometry, uint ulPartIndex0, GEOPOINT3D* lpxgo3DPoints, uint ulNrPoints);

	/// <summary>
	/// Section and variable names go as ANSI strings, and the value moves through a byte buffer of
	/// lSize bytes.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetBinaryParam", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoGetBinaryParam(string szSection, string szVariable, byte* lpValue, int lSize);

	/// <summary>
	/// wDefault is a 16-bit ushort while the result is a 32-bit int.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetBooleanParam", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetBooleanParam(string szSection, string szVariable, ushort wDefault);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetLongParam", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetLongParam(string szSection, string szVariable, int lDefault);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetQueryID", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetQueryID(int geoMap, string szQueryName);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetQueryName", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoGetQueryName(int geoMap, int lQueryID, sbyte* szQueryName);

	/// <summary>
	/// The resource name is an ANSI input and the data comes back in a sizeless output buffer.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetStrResource", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoGetStrResource(int geoMap, string szResource, string szResName, sbyte* szResData);

	/// <summary>
	/// szValue is the sizeless output buffer and szDefault an ANSI input, so the default and the
	/// result travel by different routes.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetStringParam", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoGetStringParam(string szSection, string szVariable, sbyte* szValue, string szDefault);

	/// <summary>
	/// Only a rectangle by ref crosses; no map or window handle is passed.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetValtaVoClientRect", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetValtaVoClientRect(ref TalviBex.WINRECT lpMDIClientRect);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetViewID", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetViewID(int geoMap, string szViewName);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetViewName", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoGetViewName(int geoMap, int lViewID, sbyte* szViewName);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetWrdResource", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetWrdResource(int geoMap, string szResource, ushort wResNumber);

	/// <summary>
	/// The three import setters each take a map handle and one ANSI string, with identical
	/// signatures.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoImport_SetNextFormat", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoImport_SetNextFormat(int geoMap, string szPragma);

	[DllImport("Xgo32.dll", EntryPoint="XgoImport_SetNextProjection", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoImport_SetNextProjection(int geoMap, string szPragma);

	[DllImport("Xgo32.dll", EntryPoint="XgoImport_SetNextUnit", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoImport_SetNextUnit(int geoMap, string szPragma);

	/// <summary>
	/// wKind is ushort here, though the layer-add call further on takes its kinds as uint. The
	/// parameter block is raw bytes with their count.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoLegend_Add", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoLegend_Add(int geoMap, ushort wKind, byte* lpParam, int lSize);

	/// <summary>
	/// fXRatio and fYRatio are doubles passed by value, and crBkColor is a 32-bit int sent
	/// unchanged. The rectangle goes by ref.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoLegend_DrawInDC", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoLegend_DrawInDC(int geoMap, int xgoLegendID, int hDC, ref TalviBex.WINRECT lprcDraw, double fXRatio, double fYRatio, int crBkColor);

	[DllImport("Xgo32.dll", EntryPoint="XgoLegend_GetData", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoLegend_GetData(int geoMap, int xgoLegendID, byte* lpData, int lSize);

	/// <summary>
	/// Two out uint values come back beside the int result.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoLegend_GetLayer", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoLegend_GetLayer(int geoMap, int xgoLegendID, out uint uiHostType, out uint uiLayerID);

	[DllImport("Xgo32.dll", EntryPoint="XgoLegend_GetName", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoLegend_GetName(int geoMap, int xgoLegendID, sbyte* szName);

	/// <summary>
	/// System.Drawing.Size is two ints, Width then Height, passed by ref. uiFlags is unsigned and
	/// crBkColor signed.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoLegend_SaveAsImage", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoLegend_SaveAsImage(int geoMap, int xgoLegendID, string strFilePath, ref System.Drawing.Size sDrawingSize, uint uiFlags, int crBkColor);

	[DllImport("Xgo32.dll", EntryPoint="XgoLegend_SetData", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoLegend_SetData(int geoMap, int xgoLegendID, byte* lpParam, int lSize);

	[DllImport("Xgo32.dll", EntryPoint="XgoList_Create", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoList_Create(int geoMap, string szName);

	[DllImport("Xgo32.dll", EntryPoint="XgoList_GetID", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoList_GetID(int geoMap, string szName);

	[DllImport("Xgo32.dll", EntryPoint="XgoList_GetName", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoList_GetName(int geoMap, int lListID, sbyte* szName);

	[DllImport("Xgo32.dll", EntryPoint="XgoList_Rename", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoList_Rename(int geoMap, int lListID, string szNewName);

	/// <summary>
	/// lMaxValue and bCancelable are sent as plain ints with the ANSI process string.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoOpenWork", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoOpenWork(int geoMap, int lMaxValue, string szProcess, int bCancelable);

	/// <summary>
	/// lX and lY are ints by value. The distance comes back through ref double, so the caller must
	/// initialise it first.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoPointToSelectionDist", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPointToSelectionDist(int geoMap, int lX, int lY, ref double lpfDist);

	/// <summary>
	/// Change and Create take the same scale, origin point by ref and flags; Create also takes a
	/// name and identifies nothing by ID.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoPos_Change", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPos_Change(int geoMap, int posID, double dScale, ref GEOPOINT lpOrgPoint, int lFlags);

	[DllImport("Xgo32.dll", EntryPoint="XgoPos_Create", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPos_Create(int geoMap, string szName, double dScale, ref GEOPOINT lpOrgPoint, int lFlags);

	/// <summary>
	/// out GEOPOSITION is filled by the callee. XgoPos_GetPosition has the same output but selects
	/// by posID.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoPos_GetCurrent", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPos_GetCurrent(int geoMap, out GEOPOSITION lpPosition);

	[DllImport("Xgo32.dll", EntryPoint="XgoPos_GetID", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPos_GetID(int geoMap, string szName);

	[DllImport("Xgo32.dll", EntryPoint="XgoPos_GetName", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoPos_GetName(int geoMap, int posID, sbyte* szName);

	[DllImport("Xgo32.dll", EntryPoint="XgoPos_GetPosition", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPos_GetPosition(int geoMap, int posID, out GEOPOSITION lpPosition);

	[DllImport("Xgo32.dll", EntryPoint="XgoPos_SetName", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPos_SetName(int geoMap, int posID, string szName);

	/// <summary>
	/// Get and set take lpPrefs as an int handle, while the Direct variant takes a map handle
	/// instead. All three move the value through a sized byte buffer.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoPreferences_GetProperty", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoPreferences_GetProperty(int lpPrefs, int lPropID, byte* lpPropValue, int lSize);

	[DllImport("Xgo32.dll", EntryPoint="XgoPreferences_GetPropertyDirect", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoPreferences_GetPropertyDirect(int geoMap, int lPropID, byte* lpPropValue, int lSize);

	[DllImport("Xgo32.dll", EntryPoint="XgoPreferences_SetProperty", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoPreferences_SetProperty(int lpPrefs, int lPropID, byte* lpPropValue, int lSize);

	/// <summary>
	/// lKind is an int, and the object rectangle goes by ref WINRECT.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoPrint_CreateObject", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPrint_CreateObject(int xgoPrint, int lKind, ref TalviBex.WINRECT lprcObject);

	/// <summary>
	/// Both ratios are doubles by value. The center point and draw rectangle both go by ref, so
	/// they must be assigned and may be changed by the callee.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoPrint_DrawInDC", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPrint_DrawInDC(int xgoPrint, int hDC, double fXRatio, double fYRatio, ref System.Drawing.Point lpptCenter, ref TalviBex.WINRECT lprcDraw, int lFlags);

	[DllImport("Xgo32.dll", EntryPoint="XgoPrint_GetConfigFromName", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPrint_GetConfigFromName(int geoMap, string lpszName);

	[DllImport("Xgo32.dll", EntryPoint="XgoPrint_GetConfigID", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPrint_GetConfigID(int geoMap, string lpszConfig);

	/// <summary>
	/// lpszName is a sizeless output buffer here, while XgoPrint_GetConfigFromName takes a name as
	/// input.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoPrint_GetConfigName", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoPrint_GetConfigName(int geoMap, int xgoConfig, sbyte* lpszName);

	[DllImport("Xgo32.dll", EntryPoint="XgoPrint_GetObjectName", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoPrint_GetObjectName(int xgoPrint, int xgoPrintObject, sbyte* lpszName);

	[DllImport("Xgo32.dll", EntryPoint="XgoPrint_GetPageName", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoPrint_GetPageName(int xgoPrint, int lPage, sbyte* szPageName);

	/// <summary>
	/// out Size receives Width and Height as ints, and the two doubles travel by value.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoPrint_GetPageSize", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPrint_GetPageSize(int xgoPrint, double fXRatio, double fYRatio, out System.Drawing.Size lpScreenSize);

	/// <summary>
	/// Print properties are addressed by the print handle, an object within it and a property ID.
	/// The buffer and its byte count carry the value, in the same shape as XgoPrint_SetProperty.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoPrint_GetProperty", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoPrint_GetProperty(int xgoPrint, int xgoPrintObject, int lPropID, byte* lpParameters, int lSize);

	/// <summary>
	/// Two out uint counts come back, one per axis, while lPage is sent as a signed int.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoPrint_GetSubPageCount", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPrint_GetSubPageCount(int xgoPrint, int lPage, out uint lplXSubPage, out uint lplYSubPage);

	[DllImport("Xgo32.dll", EntryPoint="XgoPrint_LoadXML", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPrint_LoadXML(int xgoPrint, string szXMLConfigPath, int lConfigPos0, int lFlags);

	/// <summary>
	/// The object is looked up by ANSI name, and the int return is the only output.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoPrint_ObjectFromName", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPrint_ObjectFromName(int xgoPrint, string lpszName);

	[DllImport("Xgo32.dll", EntryPoint="XgoPrint_OpenConfig", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPrint_OpenConfig(int geoMap, int hWndParent, string szConfigName, int lFlags);

	/// <summary>
	/// uiPageNr, uiDrawingFlags and uiColorDepth are unsigned and dRatio is a double, all by value.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoPrint_SaveAsImage", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPrint_SaveAsImage(int xgoPrint, string strImgFile, uint uiPageNr, double dRatio, uint uiDrawingFlags, uint uiColorDepth);

	[DllImport("Xgo32.dll", EntryPoint="XgoPrint_SaveConfig", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPrint_SaveConfig(int xgoPrint, string strConfigName);

	[DllImport("Xgo32.dll", EntryPoint="XgoPrint_SetName", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPrint_SetName(int xgoPrint, string szName);

	[DllImport("Xgo32.dll", EntryPoint="XgoPrint_SetPageCenter", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPrint_SetPageCenter(int xgoPrint, ref System.Drawing.Point lpptCenter);

	[DllImport("Xgo32.dll", EntryPoint="XgoPrint_SetPageName", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPrint_SetPageName(int xgoPrint, int lPage, string szPageName);

	[DllImport("Xgo32.dll", EntryPoint="XgoPrint_SetProperty", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoPrint_SetProperty(int xgoPrint, int xgoPrintObject, int lPropID, byte* lpParameters, int lSize);

	[DllImport("Xgo32.dll", EntryPoint="XgoQuery_Add", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoQuery_Add(int geoMap, int xgoQuery, string szQueryName);

	/// <summary>
	/// lprqstParserError and lprqstErrorPos are ref, one int and one uint, so the caller must
	/// assign both and reads the callee's values afterwards. XgoQuery_IsOK,
	/// XgoSubQuery_CreateFromText and XgoSubQuery_IsOK use the same pair.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoQuery_CreateFromText", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoQuery_CreateFromText(int geoMap, string szQueryText, ref int lprqstParserError, ref uint lprqstErrorPos);

	/// <summary>
	/// lErrorPos is a signed int here, while the creating and checking calls hand the position out
	/// as uint. A position above int.MaxValue would need an unchecked cast.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoQuery_GetErrorString", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoQuery_GetErrorString(int geoMap, int rqstParserError, int lErrorPos, sbyte* szError);

	[DllImport("Xgo32.dll", EntryPoint="XgoQuery_GetID", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoQuery_GetID(int geoMap, string szQueryName);

	[DllImport("Xgo32.dll", EntryPoint="XgoQuery_GetLegendID", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoQuery_GetLegendID(int geoMap, string szQueryName);

	[DllImport("Xgo32.dll", EntryPoint="XgoQuery_GetName", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoQuery_GetName(int geoMap, int lQueryID, sbyte* szQueryName);

	/// <summary>
	/// [In, Out] asks the marshaller to copy the array to native memory and back, so the callee's
	/// writes show in the managed elements. The array's Length is not sent: lNrParams alone tells
	/// the callee how many elements exist, so it must not exceed that length.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoQuery_GetParametersInfos", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoQuery_GetParametersInfos(int geoMap, int lQueryID, [In, Out] GEOQUERYPARAMINFO[] lpxgoQPI, int lNrParams);

	[DllImport("Xgo32.dll", EntryPoint="XgoQuery_GetText", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoQuery_GetText(int geoMap, int hQuery, sbyte* szQueryText);

	[DllImport("Xgo32.dll", EntryPoint="XgoQuery_IsOK", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoQuery_IsOK(int geoMap, string szQueryText, ref int lprqstParserError, ref uint lprqstErrorPos);

	[DllImport("Xgo32.dll", EntryPoint="XgoQuery_Remove", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoQuery_Remove(int geoMap, string szQueryName);

	/// <summary>
	/// A raster property comes back as bytes plus an out lKind that tells how to read them.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoRaster_GetProperty", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoRaster_GetProperty(int xgoRaster, int lRasterPropID, byte* data, int lSize, out int lKind);

	[DllImport("Xgo32.dll", EntryPoint="XgoRegisterImportFilter", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoRegisterImportFilter(ref GEOIMPORTFILTER lpxgoImportFilter);

	/// <summary>
	/// hInstance is a module handle as int, and szBitmap is converted to ANSI like every string
	/// here.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoRegisterLayerBitmap", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoRegisterLayerBitmap(ushort wKind, int hInstance, string szBitmap);

	/// <summary>
	/// ref int lpThemeKind gives the address of one int. When lNrThemeKind is above 1, the caller
	/// must pass the first element of an int array at least that long: for example, ref kinds[0]
	/// with 3 for a three-element array.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoRegisterLayerThemeKind", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoRegisterLayerThemeKind(ushort wKind, int lNrThemeKind, ref int lpThemeKind);

	/// <summary>
	/// Get uses out and Set uses ref for the same GEOSHEETFIELDINFO. The getter's struct needs no
	/// prior value, while the setter's must be filled in.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoSheet_GetInfos", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSheet_GetInfos(int geoMap, uint wType, uint wSubType, int FieldID, out GEOSHEETFIELDINFO lpxgoSheetFieldInfos);

	[DllImport("Xgo32.dll", EntryPoint="XgoSheet_SetInfos", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSheet_SetInfos(int geoMap, uint wType, uint wSubType, int FieldID, ref GEOSHEETFIELDINFO lpxgoSheetFieldInfos);

	/// <summary>
	/// [In] requests only the managed-to-native direction. lNrFields must not exceed how many
	/// GEOSORTFIELD elements the array holds, since the length is not sent.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoSortList", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSortList(int geoMap, int xgoList, int lNrFields, [In] GEOSORTFIELD[] lpxgoSortFields);

	/// <summary>
	/// The field's kind comes back as out ushort, while XgoStorage_SetField takes it by value. The
	/// data moves through a sized byte buffer in both.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoStorage_GetField", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoStorage_GetField(int geoMap, uint wType, uint wSubType, int lFieldID, out ushort lpwKind, byte* lpData, int lSize);

	[DllImport("Xgo32.dll", EntryPoint="XgoStorage_SetField", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoStorage_SetField(int geoMap, uint wType, uint wSubType, int lFieldID, ushort wKind, byte* lpData, int lSize);

	/// <summary>
	/// Same error pair as XgoQuery_CreateFromText, with an added uint type and subtype; the pair is
	/// in-out in the same way.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoSubQuery_CreateFromText", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSubQuery_CreateFromText(int geoMap, uint wType, uint wSubType, string szSubQueryText, ref int lprqstParserError, ref uint lprqstErrorPos);

	[DllImport("Xgo32.dll", EntryPoint="XgoSubQuery_GetText", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoSubQuery_GetText(int geoMap, int hSubQuery, sbyte* szSubQueryText);

	[DllImport("Xgo32.dll", EntryPoint="XgoSubQuery_IsOK", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSubQuery_IsOK(int geoMap, uint wType, uint wSubType, string szSubQueryText, ref int lprqstParserError, ref uint lprqstErrorPos);

	[DllImport("Xgo32.dll", EntryPoint="XgoSubTypeKind_GetName", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoSubTypeKind_GetName(int lSTKind, sbyte* szName);

	[DllImport("Xgo32.dll", EntryPoint="XgoSymbol_AddClipartToMap", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSymbol_AddClipartToMap(int geoMap, string szSymbolPath);

	/// <summary>
	/// wSize is a 16-bit unsigned value and sAngle a 16-bit signed one, so angles run from -32768
	/// to 32767. The point and rectangle go by ref.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoSymbol_ComputeRect", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSymbol_ComputeRect(int lSymbolID, ref System.Drawing.Point lpPoint, ref TalviBex.WINRECT lpRect, ushort wSize, short sAngle);

	/// <summary>
	/// Same point, size and angle as XgoSymbol_ComputeRect, plus a device-context handle as int.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoSymbol_DrawInDC", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSymbol_DrawInDC(int lSymbolID, int hDC, ref System.Drawing.Point lpPoint, ushort wSize, short sAngle);

	/// <summary>
	/// wFamily is ushort, and the name lands in a sizeless buffer.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoSymbol_GetFamilyName", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoSymbol_GetFamilyName(ushort wFamily, sbyte* lpName);

	/// <summary>
	/// Returns uint, unlike the other name getters, and writes the path into a sizeless buffer.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoSymbol_GetFullPath", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint XgoSymbol_GetFullPath(int geoMap, int lSymbolID, sbyte* lpFullPath);

	/// <summary>
	/// Two ANSI strings go in, and the int return value is the only output.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoSymbol_GetID", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSymbol_GetID(string szFamily, string szSymbol);

	[DllImport("Xgo32.dll", EntryPoint="XgoSymbol_GetName", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoSymbol_GetName(int lSymbolID, sbyte* lpName);

	/// <summary>
	/// out GEOTSTFNODE needs no prior value; the ref WINRECT does.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoTSTFCtl_GetRect", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoTSTFCtl_GetRect(int hWndCtl, out GEOTSTFNODE lpItem, ref TalviBex.WINRECT lprcItem);

	/// <summary>
	/// The Is-queries and XgoTSTFCtl_OpenClose all pass a window handle and a node by ref, so the
	/// caller's node must be assigned and may be rewritten.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoTSTFCtl_IsAbove", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoTSTFCtl_IsAbove(int hWnd, ref GEOTSTFNODE lpNode);

	[DllImport("Xgo32.dll", EntryPoint="XgoTSTFCtl_IsBelow", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoTSTFCtl_IsBelow(int hWnd, ref GEOTSTFNODE lpNode);

	[DllImport("Xgo32.dll", EntryPoint="XgoTSTFCtl_IsOpened", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoTSTFCtl_IsOpened(int hWnd, ref GEOTSTFNODE lpNode);

	[DllImport("Xgo32.dll", EntryPoint="XgoTSTFCtl_IsVisible", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoTSTFCtl_IsVisible(int hWndCtl, ref GEOTSTFNODE lpItem);

	[DllImport("Xgo32.dll", EntryPoint="XgoTSTFCtl_OpenClose", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoTSTFCtl_OpenClose(int hWnd, ref GEOTSTFNODE lpNode);

	[DllImport("Xgo32.dll", EntryPoint="XgoTabs_Create", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoTabs_Create(int geoMap, string szName, int lFlags);

	[DllImport("Xgo32.dll", EntryPoint="XgoTabs_GetID", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoTabs_GetID(int geoMap, string szName);

	[DllImport("Xgo32.dll", EntryPoint="XgoTabs_GetName", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoTabs_GetName(int geoMap, int xgoTabID, sbyte* szName);

	[DllImport("Xgo32.dll", EntryPoint="XgoTabs_SetName", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoTabs_SetName(int geoMap, int xgoTabID, string szName);

	/// <summary>
	/// Class-level theme properties add lClassIndex ahead of the property ID. Otherwise they share
	/// the byte-buffer form of XgoTheme_GetProperty and XgoTheme_SetProperty.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoTheme_GetClassProperty", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoTheme_GetClassProperty(int XgoTheme, int lClassIndex, int XgoPropID, byte* lpParam, int lSize);

	/// <summary>
	/// ThemeKind is a plain int. The Ext variant below adds wLogScale as a ushort.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoTheme_GetFromName", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoTheme_GetFromName(int XgoMap, string szType, string szLayer, int ThemeKind);

	[DllImport("Xgo32.dll", EntryPoint="XgoTheme_GetFromNameExt", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoTheme_GetFromNameExt(int XgoMap, string szType, string szLayer, int ThemeKind, ushort wLogScale);

	/// <summary>
	/// Type and subtype come out as ushort here; several other calls take them as uint.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoTheme_GetLayerTypeSubType", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoTheme_GetLayerTypeSubType(int XgoTheme, out ushort lpwType, out ushort lpwSubType);

	[DllImport("Xgo32.dll", EntryPoint="XgoTheme_GetProperty", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoTheme_GetProperty(int XgoTheme, int XgoPropID, byte* lpParam, int lSize);

	[DllImport("Xgo32.dll", EntryPoint="XgoTheme_SetClassProperty", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoTheme_SetClassProperty(int XgoTheme, int lClassIndex, int XgoPropID, byte* lpParam, int lSize);

	[DllImport("Xgo32.dll", EntryPoint="XgoTheme_SetProperty", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoTheme_SetProperty(int XgoTheme, int XgoPropID, byte* lpParam, int lSize);

	/// <summary>
	/// lStyle and hAddonModule are sent as ints beside the ANSI command name.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoToolbar_AddCommand", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoToolbar_AddCommand(int hWndBar, string szCmdName, int hAddonModule, int lStyle);

	[DllImport("Xgo32.dll", EntryPoint="XgoToolbar_Create", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoToolbar_Create(string szTbName, int tbFlags);

	/// <summary>
	/// ptFloat is a Point passed by ref, so it needs a value before the call.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoToolbar_Float", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoToolbar_Float(int hWndBar, ref System.Drawing.Point ptFloat);

	[DllImport("Xgo32.dll", EntryPoint="XgoToolbar_GetCommandCtrl", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoToolbar_GetCommandCtrl(int hWndBar, string szCmdName, int hAddonModule);

	[DllImport("Xgo32.dll", EntryPoint="XgoToolbar_RemoveCommand", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoToolbar_RemoveCommand(int hWndBar, string szCmdName, int hAddonModule);

	/// <summary>
	/// Returns uint, and all four numeric inputs after the map handle are uint.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoVLayer_Add", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern uint XgoVLayer_Add(int geoMap, uint wType, string szLayer, uint wKind, uint wAssType, uint wAssSubType);

	/// <summary>
	/// GEOTYPESUBTYPE* with dwNrLayers follows the pointer-and-count form: pin an array of at least
	/// that many elements. The uint result is passed back unchanged.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoVLayer_Get", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint XgoVLayer_Get(int geoMap, uint wType, uint wSubType, TalviBex.GEOTYPESUBTYPE* lpxgoTypeSubType, uint dwNrLayers);

	/// <summary>
	/// Both outputs are out uint, next to the int result.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoVLayer_GetAssociated", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoVLayer_GetAssociated(int geoMap, uint wType, uint wLayer, out uint lpwType, out uint lpwSubType);

	/// <summary>
	/// The minimum and maximum come back as out uint.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoVLayer_GetLogScales", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoVLayer_GetLogScales(int geoMap, uint wType, uint wLayer, out uint lpwMinLogScale, out uint lpwMaxLogScale);

	[DllImport("Xgo32.dll", EntryPoint="XgoVLayer_GetName", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoVLayer_GetName(int geoMap, uint wType, uint wLayer, sbyte* szLayer);

	[DllImport("Xgo32.dll", EntryPoint="XgoVLayer_GetNumber", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern uint XgoVLayer_GetNumber(int geoMap, uint wType, string szLayer);

	/// <summary>
	/// wLayer and wLogScale are ushort here, but wLayer is uint in the neighbouring VLayer calls.
	/// Moving a value from one to the other needs a cast when narrowing.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoVLayer_GetParameters", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoVLayer_GetParameters(int geoMap, uint wType, ushort wLayer, ushort wLogScale, byte* lpParameters, int lSize);

	/// <summary>
	/// The count comes before the pointer here, the reverse of XgoVLayer_Get. The compiler catches
	/// a swap, because one is uint and the other a pointer.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoVLayer_GetPropertyFields", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint XgoVLayer_GetPropertyFields(int geoMap, uint wType, uint wLayer, uint dwNrProps, TalviBex.GEOLAYERPROPERTYFIELD* lpxgoLayerPropField);

	/// <summary>
	/// Same signature as XgoVLayer_GetParameters, so only the entry name tells them apart.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoVLayer_SetParameters", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoVLayer_SetParameters(int geoMap, uint wType, ushort wLayer, ushort wLogScale, byte* lpParameters, int lSize);

	/// <summary>
	/// The write calls mirror the get calls: binary through a pinned byte buffer, boolean as
	/// ushort, long as int and string as ANSI.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoWriteBinaryParam", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoWriteBinaryParam(string szSection, string szVariable, byte* lpValue, int lSize);

	[DllImport("Xgo32.dll", EntryPoint="XgoWriteBooleanParam", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoWriteBooleanParam(string szSection, string szVariable, ushort wValue);

	[DllImport("Xgo32.dll", EntryPoint="XgoWriteLongParam", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoWriteLongParam(string szSection, string szVariable, int lValue);

	/// <summary>
	/// szValue is an input string here, whereas XgoGetStringParam returns the value through a
	/// sizeless sbyte* buffer.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoWriteStringParam", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoWriteStringParam(string szSection, string szVariable, string szValue);
}
