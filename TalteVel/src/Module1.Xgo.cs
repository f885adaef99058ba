/*
 * Declares the host's exported functions as static extern methods of Module1, one per export, so
 * managed code reaches Xgo32.dll through ordinary static calls. The runtime loads the library on
 * the first call to any of these methods and binds each export by its EntryPoint name on that
 * method's first call. A misspelt or absent export therefore surfaces as
 * EntryPointNotFoundException at that call, not at startup. Nothing here keeps managed state:
 * handles, IDs and counts come back as plain values, and pairing creates with destroys or first
 * calls with next calls is left to the callers. The declarations up to XgoZoomOnObject pass
 * numbers by value, apart from two pointer parameters; those from XgoAddField on add strings,
 * structures and raw pointers.
 */
using System.Runtime.InteropServices;
using System.Security;

// The host program's exported API (Xgo32.dll) as XgoApi calls it: one declaration per host
// function, in the form of XgoGetVersion in Module1.Startup.cs. Handles, flags and results
// are 32-bit ints unless the call sites say otherwise; strings are ANSI char*.
// - A char* output with no size parameter is XgoApi's m_szBuffer, at least 1024 bytes
//   (XgoApi.GetOutBufferMax); one with a size parameter holds that many bytes.
// - Where XgoApi sizes its buffer first, it calls once with a null target, and the host returns
//   the size (text length, or byte count) without copying.
// - A GEOVALUE crosses as the bytes of its kind's native form (XgoApi.GeoValueToNative).
// - Structures passed by ref or out use the default marshalling: a string field is a char*, and
//   one the host writes into an out structure is freed by the marshaller, so the host allocates
//   it with malloc.
internal partial class Module1
{
	/// <summary>
	/// Every declaration in this class carries the attribute set shown here. EntryPoint names the
	/// export explicitly, so renaming the C# method does not change which function binds.
	/// SetLastError=true makes the marshaller save the thread's Win32 last-error value as soon as
	/// the call returns, so Marshal.GetLastWin32Error can read it before a later call overwrites
	/// it. StdCall must match how the export was built, because under it the callee pops its own
	/// arguments. SuppressUnmanagedCodeSecurity skips the per-call permission stack walk wherever
	/// code access security is in force.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoActivateMap", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoActivateMap(int xgoMapID);

	/// <summary>
	/// All three arguments are plain ints, so passing them in the wrong order compiles and only the
	/// host can catch it. XgoRemoveListFromList takes the same three in the same order, while
	/// XgoList_AddList puts an lListID in the middle place and the list handle last.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoAddListToList", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoAddListToList(int xgoMapID, int xgoList, int xgoListToAdd);

	/// <summary>
	/// The xgoList here is the same int that XgoCreateNewList returns. XgoRemoveObjectFromList and
	/// XgoIsObjectInList take map, list and object in this same order, so one call shape serves all
	/// three.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoAddObjectToList", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoAddObjectToList(int xgoMapID, int xgoList, int xgoObject);

	/// <summary>
	/// Works on the map's selection rather than on a list, so it takes no list handle.
	/// XgoRemoveObjectFromSelection has the same two arguments, and XgoTransferListToSelection
	/// hands over a whole list in one call instead of one object per call.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoAddObjectToSelection", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoAddObjectToSelection(int xgoMapID, int xgoObject);

	/// <summary>
	/// hXgoInst is the same int-typed instance value that XgoInsertAddonMenu and
	/// XgoMenu_InsertItemExt take as their first argument. XgoAddOn_UnRegisterAdvise has an
	/// identical signature, so the code on the other side of a registration passes it the same
	/// instance and flag values.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoAddOn_RegisterAdvise", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoAddOn_RegisterAdvise(int hXgoInst, int lFlags);

	[DllImport("Xgo32.dll", EntryPoint="XgoAddOn_UnRegisterAdvise", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoAddOn_UnRegisterAdvise(int hXgoInst, int lFlags);

	/// <summary>
	/// The argument order is map, object, appearance, while XgoFields_SetAppearance takes map,
	/// field handle, appearance. Both end with an xgoApp handle of the kind that
	/// XgoApp_GetFromObject and the XgoApp_Create calls return.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoApp_ApplyToObject", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoApp_ApplyToObject(int xgoMapID, int xgoObject, int xgoApp);

	/// <summary>
	/// Like XgoApp_CreateColors, XgoApp_CreatePattern and XgoApp_CreateWidth, this takes no
	/// arguments and returns an int appearance handle. Most XgoApp_ members below take that handle
	/// as their first argument, and XgoApp_Destroy takes it back. The managed side keeps no record
	/// of which handles are still live.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoApp_CreateColor", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoApp_CreateColor();

	[DllImport("Xgo32.dll", EntryPoint="XgoApp_CreateColors", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoApp_CreateColors();

	[DllImport("Xgo32.dll", EntryPoint="XgoApp_CreatePattern", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoApp_CreatePattern();

	/// <summary>
	/// wKind is a ushort, the type XgoApp_GetKind returns, so the two pair without casts. A caller
	/// holding an int must cast it, and the cast keeps only the low 16 bits: (ushort)65536 becomes
	/// 0 and (ushort)70000 becomes 4464. An out-of-range kind therefore reaches the host as a
	/// different value instead of failing in managed code.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoApp_CreateStandard", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoApp_CreateStandard(ushort wKind);

	[DllImport("Xgo32.dll", EntryPoint="XgoApp_CreateWidth", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoApp_CreateWidth();

	/// <summary>
	/// Takes only the appearance handle, with no map ID, unlike XgoApp_GetFromObject and
	/// XgoApp_ApplyToObject; an appearance handle is passed on its own once it exists.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoApp_Destroy", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoApp_Destroy(int xgoApp);

	[DllImport("Xgo32.dll", EntryPoint="XgoApp_Duplicate", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoApp_Duplicate(int xgoApp);

	/// <summary>
	/// Returns the flag word as uint, and XgoApp_SetFlags takes a uint, so a read-modify-write such
	/// as flags | bit needs no cast when bit is also uint. If the top bit is set, the value reads
	/// 2147483648 here but -2147483648 after an unchecked cast to int. This matters when it is
	/// stored beside the int results most declarations return.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoApp_GetFlags", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern uint XgoApp_GetFlags(int xgoApp);

	/// <summary>
	/// Returns an appearance handle for an object, the same int kind that the XgoApp_Get and
	/// XgoApp_Set members take. XgoFields_GetAppearance reaches an appearance from a field handle
	/// instead of an object.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoApp_GetFromObject", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoApp_GetFromObject(int xgoMapID, int xgoObject);

	/// <summary>
	/// wType, wSubType and wLogScale are declared uint here and in XgoApp_SetToSubType, but ushort
	/// in XgoFields_Create, XgoTheme_GetFromIDExt and other calls. A ushort widens to uint
	/// implicitly, but going the other way needs a cast that keeps only the low 16 bits, so 65537
	/// passed to a ushort parameter arrives as 1.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoApp_GetFromSubType", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoApp_GetFromSubType(int xgoMapID, uint wType, uint wSubType, uint wLogScale);

	/// <summary>
	/// Returns the flag as int, and XgoApp_SetHasInline takes an int bSet, so a value read here can
	/// be passed straight back unchanged.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoApp_GetHasInline", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoApp_GetHasInline(int xgoApp);

	/// <summary>
	/// The icon number is 16 bits both ways: this returns ushort and XgoApp_SetIcon takes ushort,
	/// so only values from 0 to 65535 can be read or written.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoApp_GetIcon", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern ushort XgoApp_GetIcon(int xgoApp);

	/// <summary>
	/// Declared ushort, so only the low 16 bits of the native return register become the result.
	/// Widening it to int for storage never changes its value, which stays between 0 and 65535.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoApp_GetKind", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern ushort XgoApp_GetKind(int xgoApp);

	/// <summary>
	/// The pattern is uint both here and in XgoApp_SetPattern, so a value read from one appearance
	/// can be applied to another without a cast and with all 32 bits intact.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoApp_GetPattern", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern uint XgoApp_GetPattern(int xgoApp);

	/// <summary>
	/// Colours come back as uint here and from the secondary and ternary getters, matching the uint
	/// setters, but XgoGetMapBackGroundColor returns int. When the top byte is 0xFF, the same bits
	/// read 4278190080 as uint and -16777216 as int, so comparing colours from both sources needs a
	/// cast to one type first.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoApp_GetPrimaryColor", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern uint XgoApp_GetPrimaryColor(int xgoApp);

	/// <summary>
	/// The width is ushort here and in XgoApp_SetPrimaryWidth, the same type XgoCtl_Width writes
	/// into its ref ushort lpdNewWidth. A width from that control can therefore go to the setter
	/// without a cast.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoApp_GetPrimaryWidth", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern ushort XgoApp_GetPrimaryWidth(int xgoApp);

	[DllImport("Xgo32.dll", EntryPoint="XgoApp_GetProperties", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoApp_GetProperties(int xgoApp);

	[DllImport("Xgo32.dll", EntryPoint="XgoApp_GetSecondaryColor", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern uint XgoApp_GetSecondaryColor(int xgoApp);

	[DllImport("Xgo32.dll", EntryPoint="XgoApp_GetSecondaryWidth", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern ushort XgoApp_GetSecondaryWidth(int xgoApp);

	/// <summary>
	/// The symbol ID is int here and in XgoApp_SetSymbol. That is the type XgoSymbol_GetFirstSymbol
	/// and XgoSymbol_GetNextSymbol return and XgoSymbol_GetFamilyID and XgoSymbol_IsClipart take,
	/// so IDs move between these calls without casts.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoApp_GetSymbol", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoApp_GetSymbol(int xgoApp);

	[DllImport("Xgo32.dll", EntryPoint="XgoApp_GetTernaryColor", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern uint XgoApp_GetTernaryColor(int xgoApp);

	/// <summary>
	/// Returns a byte, of which only the low 8 bits of the native result are kept, and
	/// XgoApp_SetTextAttributes takes a byte back. In C# a | b on two bytes yields an int, so
	/// combining attributes before setting them needs a cast such as (byte)(a | b).
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoApp_GetTextAttributes", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern byte XgoApp_GetTextAttributes(int xgoApp);

	[DllImport("Xgo32.dll", EntryPoint="XgoApp_GetVisibility", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoApp_GetVisibility(int xgoApp);

	[DllImport("Xgo32.dll", EntryPoint="XgoApp_SetFlags", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoApp_SetFlags(int xgoApp, uint dwFlag);

	[DllImport("Xgo32.dll", EntryPoint="XgoApp_SetHasInline", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoApp_SetHasInline(int xgoApp, int bSet);

	[DllImport("Xgo32.dll", EntryPoint="XgoApp_SetIcon", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoApp_SetIcon(int xgoApp, ushort wIcon);

	[DllImport("Xgo32.dll", EntryPoint="XgoApp_SetPattern", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoApp_SetPattern(int xgoApp, uint dwPattern);

	[DllImport("Xgo32.dll", EntryPoint="XgoApp_SetPrimaryColor", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoApp_SetPrimaryColor(int xgoApp, uint dwColor);

	[DllImport("Xgo32.dll", EntryPoint="XgoApp_SetPrimaryWidth", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoApp_SetPrimaryWidth(int xgoApp, ushort wWidth);

	/// <summary>
	/// Takes an X and a Y double after the handle. XgoPrint_SetZoomRatio and
	/// XgoDrawMapInGraphicsWithRatios take their ratio pairs in the same X-then-Y order, so one
	/// pair of variables can feed all three.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoApp_SetRatios", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoApp_SetRatios(int xgoApp, double fXRatio, double fYRatio);

	[DllImport("Xgo32.dll", EntryPoint="XgoApp_SetSecondaryColor", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoApp_SetSecondaryColor(int xgoApp, uint dwColor);

	[DllImport("Xgo32.dll", EntryPoint="XgoApp_SetSecondaryWidth", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoApp_SetSecondaryWidth(int xgoApp, ushort wWidth);

	[DllImport("Xgo32.dll", EntryPoint="XgoApp_SetSymbol", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoApp_SetSymbol(int xgoApp, int lSymbolID);

	[DllImport("Xgo32.dll", EntryPoint="XgoApp_SetTernaryColor", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoApp_SetTernaryColor(int xgoApp, uint dwColor);

	[DllImport("Xgo32.dll", EntryPoint="XgoApp_SetTextAttributes", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoApp_SetTextAttributes(int xgoApp, byte bAttribs);

	/// <summary>
	/// Has the argument list of XgoApp_GetFromSubType with the appearance handle inserted after the
	/// map ID. The three uint values come in the same type, subtype, logical-scale order.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoApp_SetToSubType", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoApp_SetToSubType(int xgoMapID, int xgoApp, uint wType, uint wSubType, uint wLogScale);

	[DllImport("Xgo32.dll", EntryPoint="XgoApp_SetVisibility", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoApp_SetVisibility(int xgoApp, int bVisible);

	/// <summary>
	/// Takes only map and object. XgoZoomOnObject, XgoFlashObject and XgoShowObject start with the
	/// same pair and differ in what follows it, so a wrong choice among them still compiles.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoBringObjectInWindow", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoBringObjectInWindow(int xgoMapID, int xgoObject);

	/// <summary>
	/// The menu item is a uint, the type that XgoInsertAddonMenu, XgoMenu_InsertItemExt and
	/// XgoMenu_GetItemID return, so an item ID from any of them is passed here without a cast.
	/// XgoDeleteMenu and XgoMenu_ShowItem take the same uint.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoCallMenu", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoCallMenu(uint wMenuItem);

	/// <summary>
	/// bRedraw is declared uint, while the refresh flags of XgoSetScaleExt and XgoMoveObject are
	/// int. A caller therefore passes 1u or 0u here, since a C# bool converts implicitly to
	/// neither.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoChangeLogicalScale", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoChangeLogicalScale(int xgoMapID, uint wLogScale, uint bRedraw);

	/// <summary>
	/// Chart IDs are ints obtained from XgoChart_GetFirst and XgoChart_GetNext. Open, OpenExt,
	/// IsOpen and Close all take the map before the ID, so the same two values serve each call.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoChart_Close", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoChart_Close(int xgoMap, int lChartID);

	[DllImport("Xgo32.dll", EntryPoint="XgoChart_GetFirst", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoChart_GetFirst(int xgoMap);

	/// <summary>
	/// Takes the ID returned by the previous XgoChart_GetFirst or XgoChart_GetNext call, so the
	/// walk keeps its position in the caller's loop variable rather than in a handle.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoChart_GetNext", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoChart_GetNext(int xgoMap, int lPreviousID);

	[DllImport("Xgo32.dll", EntryPoint="XgoChart_IsOpen", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoChart_IsOpen(int xgoMap, int lChartID);

	[DllImport("Xgo32.dll", EntryPoint="XgoChart_Open", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoChart_Open(int xgoMap, int lChartID);

	/// <summary>
	/// wOpenMode is a ushort, as in XgoLegend_Open and XgoList_Open, so one open-mode value can be
	/// shared across the three without casts; XgoChart_Open takes no mode at all.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoChart_OpenExt", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoChart_OpenExt(int xgoMap, int lChartID, ushort wOpenMode);

	/// <summary>
	/// Has the same map-and-list signature as XgoDeleteList, XgoZoomOnList and
	/// XgoTransferListToSelection. The compiler cannot tell these apart by argument, so the choice
	/// rests on the name alone.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoClearList", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoClearList(int xgoMapID, int xgoList);

	[DllImport("Xgo32.dll", EntryPoint="XgoClearSelection", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoClearSelection(int xgoMapID);

	/// <summary>
	/// Takes nothing, while XgoOpenDigitizer takes a window and flags. No value links a close to a
	/// particular open on the managed side; whatever the open sets up is tracked by the host.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoCloseDigitizer", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoCloseDigitizer();

	/// <summary>
	/// Names its argument xgoMap where most declarations say xgoMapID. Both are the same 32-bit
	/// int, so the difference has no effect on marshalling.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoCloseMap", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoCloseMap(int xgoMap);

	/// <summary>
	/// Takes the map ID, as XgoProcessWork does, whose two extra ints are passed through untouched;
	/// XgoEnableWorkProgress takes only a flag and no map.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoCloseWork", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoCloseWork(int xgoMapID);

	/// <summary>
	/// Takes the int that XgoCoding_Create returned for a file name. Every XgoCoding_ member except
	/// Create, Enable and IsEnabled takes that same handle first, including Find, GetItem,
	/// GetObject and SetDestinationMap.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoCoding_Destroy", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoCoding_Destroy(int xgoCoding);

	/// <summary>
	/// Unlike the other XgoCoding_ members, this and XgoCoding_IsEnabled take no coding handle, so
	/// the setting they touch is not tied to any one object from XgoCoding_Create.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoCoding_Enable", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoCoding_Enable(int bEnable);

	[DllImport("Xgo32.dll", EntryPoint="XgoCoding_FoundStreetNumber", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoCoding_FoundStreetNumber(int xgoCoding);

	[DllImport("Xgo32.dll", EntryPoint="XgoCoding_FoundWithNearest", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoCoding_FoundWithNearest(int xgoCoding);

	[DllImport("Xgo32.dll", EntryPoint="XgoCoding_GetMap", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoCoding_GetMap(int xgoCoding);

	/// <summary>
	/// lIndice is a plain int index. XgoCoding_GetStreetObjects and XgoCoding_GetItem take it in
	/// the same way, so one loop variable can drive all three for each result.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoCoding_GetObject", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoCoding_GetObject(int xgoCoding, int lIndice);

	[DllImport("Xgo32.dll", EntryPoint="XgoCoding_GetStreetObjects", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoCoding_GetStreetObjects(int xgoCoding, int lIndice);

	[DllImport("Xgo32.dll", EntryPoint="XgoCoding_IsAddress", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoCoding_IsAddress(int xgoCoding);

	[DllImport("Xgo32.dll", EntryPoint="XgoCoding_IsEnabled", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoCoding_IsEnabled();

	/// <summary>
	/// wDelta is a ushort, so the offset can only be 0 to 65535. A negative int cast to it wraps,
	/// e.g. (ushort)-1 is 65535.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoCoding_SetAddressLineOffset", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoCoding_SetAddressLineOffset(int xgoCoding, ushort wDelta);

	[DllImport("Xgo32.dll", EntryPoint="XgoCoding_SetDestinationMap", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoCoding_SetDestinationMap(int xgoCoding, int xgoMap);

	[DllImport("Xgo32.dll", EntryPoint="XgoCompactMap", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoCompactMap(int xgoMapID);

	[DllImport("Xgo32.dll", EntryPoint="XgoComputeMapLimits", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoComputeMapLimits(int xgoMapID);

	/// <summary>
	/// Constraint instances come from XgoConstraint_GetFirst, XgoConstraint_GetNext or
	/// XgoConstraint_Get by name. This takes an instance with an int on-off flag, and
	/// XgoConstraint_IsActive reads the state back as an int.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoConstraint_Activate", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoConstraint_Activate(int xgoConstraintInst, int bActivate);

	/// <summary>
	/// Takes flags only. XgoConstraint_GetNext takes the previous instance plus flags, so a loop
	/// passes its lFlags value to both calls and the previous result to each next call.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoConstraint_GetFirst", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoConstraint_GetFirst(int lFlags);

	[DllImport("Xgo32.dll", EntryPoint="XgoConstraint_GetNext", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoConstraint_GetNext(int xgoPrevConstraintInst, int lFlags);

	[DllImport("Xgo32.dll", EntryPoint="XgoConstraint_IsActive", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoConstraint_IsActive(int xgoConstraintInst);

	/// <summary>
	/// Context IDs come from XgoContext_GetFirst, XgoContext_GetNext or XgoContext_GetID. The
	/// XgoContext_ members that act on a context take that ID alone or with their own values, so no
	/// map ID travels with them.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoContext_ClearSelection", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoContext_ClearSelection(int contextID);

	[DllImport("Xgo32.dll", EntryPoint="XgoContext_GetFirst", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoContext_GetFirst(int xgoMapID);

	/// <summary>
	/// hWndView is a window handle passed as int. XgoMapView_GetFirst, XgoMapView_GetNext and
	/// XgoMapView_GetActive return int, so a view from those feeds this directly, giving the ID the
	/// other XgoContext_ members take.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoContext_GetID", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoContext_GetID(int xgoMapID, int hWndView);

	[DllImport("Xgo32.dll", EntryPoint="XgoContext_GetNext", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoContext_GetNext(int xgoMapID, int contextID);

	/// <summary>
	/// Returns a double, which comes back in a floating-point register rather than the integer one,
	/// so it is read correctly only while the declared return type stays double.
	/// XgoContext_SetScale takes the same type back.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoContext_GetScale", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern double XgoContext_GetScale(int contextID);

	[DllImport("Xgo32.dll", EntryPoint="XgoContext_NumberOfSelectedObjects", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoContext_NumberOfSelectedObjects(int contextID);

	/// <summary>
	/// Takes the centre as two separate ints rather than a GEOPOINT, the same form
	/// XgoSetMapCenterPoint uses. XgoGetMapCenterPoint, by contrast, returns a map's centre as an
	/// out GEOPOINT.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoContext_SetCenterPoint", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoContext_SetCenterPoint(int contextID, int lX, int lY);

	[DllImport("Xgo32.dll", EntryPoint="XgoContext_SetScale", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoContext_SetScale(int contextID, double dScale);

	/// <summary>
	/// Spelt Transfert, unlike the map-level XgoTransferListToSelection. The EntryPoint string
	/// carries that spelling, so renaming the C# method alone would keep the binding, but changing
	/// the EntryPoint string would not.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoContext_TransfertListToSelection", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoContext_TransfertListToSelection(int contextID, int xgoList);

	/// <summary>
	/// Takes only the context and returns an int; with no list argument, any list produced can only
	/// come back through that return value.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoContext_TransfertSelectionToList", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoContext_TransfertSelectionToList(int contextID);

	/// <summary>
	/// Has the same five-argument shape as XgoCreateObject: map, uint type and subtype, then lX and
	/// lY as ints.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoCreateAnimatedObject", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoCreateAnimatedObject(int xgoMapID, uint wType, uint wSubType, int lX, int lY);

	/// <summary>
	/// Type and subtype are ushort here but uint in XgoCreateObject, so values from
	/// XgoGetTypeNumber, which returns uint, need an explicit cast that keeps only the low 16 bits.
	/// fSize is a double, and xgoInList is the same int list kind that XgoCreateNewList returns.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoCreateBuffers", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoCreateBuffers(int xgoMapID, ushort wType, ushort wSubType, int xgoInList, double fSize);

	/// <summary>
	/// Returns the int that XgoAddObjectToList, XgoClearList, XgoDeleteList and the other xgoList
	/// parameters take. Lists from XgoList_GetList have the same type, so the compiler does not
	/// distinguish where a list came from.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoCreateNewList", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoCreateNewList(int xgoMapID);

	/// <summary>
	/// lX and lY are plain ints. XgoCreateObjectWithFields adds a fields handle after them, and
	/// XgoCreateObjectExtWithFields replaces the point with a geometry handle of the kind
	/// XgoGeom_Create returns.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoCreateObject", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoCreateObject(int xgoMapID, uint wType, uint wSubType, int lX, int lY);

	[DllImport("Xgo32.dll", EntryPoint="XgoCreateObjectExtWithFields", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoCreateObjectExtWithFields(int xgoMapID, uint wType, uint wSubType, int xgoObjectGeometry, int xgoHF);

	[DllImport("Xgo32.dll", EntryPoint="XgoCreateObjectWithFields", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoCreateObjectWithFields(int xgoMapID, uint wType, uint wSubType, int lX, int lY, int xgoHF);

	/// <summary>
	/// Takes the map, a ushort type and subtype, then the polygon before the line.
	/// XgoPolygonDifference and the other polygon calls take uint types instead, so shared type
	/// variables need a cast here.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoCutPolygonByLine", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoCutPolygonByLine(int xgoMap, ushort wType, ushort wSubType, int xgoPolygon, int xgoLine);

	/// <summary>
	/// Neither this nor XgoDB_EndUpdate takes any argument, so nothing on the managed side ties the
	/// pair to a map or handle.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoDB_BeginUpdate", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDB_BeginUpdate();

	[DllImport("Xgo32.dll", EntryPoint="XgoDB_EndUpdate", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDB_EndUpdate();

	/// <summary>
	/// hWndParent is a window handle passed as int. XgoDashDot_DlgModify adds a DashID, the same
	/// int kind that XgoDashDot_GetFirst and XgoDashDot_GetNext return and XgoDashDot_Remove takes.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoDashDot_DlgCreateNew", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDashDot_DlgCreateNew(int xgoMap, int hWndParent);

	[DllImport("Xgo32.dll", EntryPoint="XgoDashDot_DlgModify", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDashDot_DlgModify(int xgoMap, int hWndParent, int DashID);

	[DllImport("Xgo32.dll", EntryPoint="XgoDashDot_Empty", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDashDot_Empty(int xgoMap);

	[DllImport("Xgo32.dll", EntryPoint="XgoDashDot_GetFirst", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDashDot_GetFirst(int xgoMap);

	[DllImport("Xgo32.dll", EntryPoint="XgoDashDot_GetNext", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDashDot_GetNext(int xgoMap, int lPreviousDashedLine);

	[DllImport("Xgo32.dll", EntryPoint="XgoDashDot_Remove", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDashDot_Remove(int xgoMap, int lDashedLineID);

	/// <summary>
	/// Returns an int that XgoDashLines_Destroy and XgoDashLines_NumberOfLines take as hdlData.
	/// Unlike this call and the XgoDashDot_ members, those two take no map.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoDashLines_Create", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDashLines_Create(int xgoMap);

	[DllImport("Xgo32.dll", EntryPoint="XgoDashLines_Destroy", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDashLines_Destroy(int hdlData);

	[DllImport("Xgo32.dll", EntryPoint="XgoDashLines_NumberOfLines", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDashLines_NumberOfLines(int hdlData);

	/// <summary>
	/// xgoConfig here is the object from XgoDataExchangeConfig_Get, while
	/// XgoDataExchange_ActivateConfig and its neighbours take an xgoConfigID. Both are int, so
	/// mixing them up compiles and only the host can reject it.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoDataExchangeConfig_Destroy", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDataExchangeConfig_Destroy(int xgoConfig);

	/// <summary>
	/// Turns a config ID, such as one from XgoDataExchange_GetConfigID, into an object for
	/// XgoDataExchangeConfig_Save and Destroy. The XgoDataExchangeConnect_ members repeat the same
	/// Get, Save, Destroy shape for connects.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoDataExchangeConfig_Get", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDataExchangeConfig_Get(int xgoConfigID);

	[DllImport("Xgo32.dll", EntryPoint="XgoDataExchangeConfig_Save", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDataExchangeConfig_Save(int xgoConfig);

	[DllImport("Xgo32.dll", EntryPoint="XgoDataExchangeConnect_Destroy", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDataExchangeConnect_Destroy(int xgoConnect);

	[DllImport("Xgo32.dll", EntryPoint="XgoDataExchangeConnect_Get", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDataExchangeConnect_Get(int xgoConnectID);

	[DllImport("Xgo32.dll", EntryPoint="XgoDataExchangeConnect_Save", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDataExchangeConnect_Save(int xgoConnect);

	[DllImport("Xgo32.dll", EntryPoint="XgoDataExchange_ActivateConfig", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDataExchange_ActivateConfig(int xgoConfigID, int bActivate);

	[DllImport("Xgo32.dll", EntryPoint="XgoDataExchange_DeleteConfig", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDataExchange_DeleteConfig(int xgoConfigID);

	[DllImport("Xgo32.dll", EntryPoint="XgoDataExchange_DeleteConnect", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDataExchange_DeleteConnect(int xgoConnectID);

	/// <summary>
	/// dwFlags is a uint, unlike the int lFlags most declarations take, so flag constants held as
	/// int need a cast. An int with its top bit set, such as -2147483648, casts unchecked to
	/// 2147483648 with the same bits.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoDataExchange_ExecuteConfig", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDataExchange_ExecuteConfig(int xgoConfigID, uint dwFlags);

	/// <summary>
	/// Returns an int count while XgoDataExchange_GetConfigID takes a uint dwIndex0, so a loop over
	/// configs casts its index. Keeping the loop variable int and testing i &lt; count makes a
	/// negative count run the loop zero times, whereas (uint)count for -1 would be 4294967295.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoDataExchange_GetConfigCount", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDataExchange_GetConfigCount(int xgoMapID);

	[DllImport("Xgo32.dll", EntryPoint="XgoDataExchange_GetConfigID", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDataExchange_GetConfigID(int xgoMapID, uint dwIndex0);

	[DllImport("Xgo32.dll", EntryPoint="XgoDataExchange_GetConnectCount", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDataExchange_GetConnectCount(int xgoMapID);

	[DllImport("Xgo32.dll", EntryPoint="XgoDataExchange_GetConnectID", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDataExchange_GetConnectID(int xgoMapID, uint dwIndex0);

	/// <summary>
	/// Returns the host's own uint error code. That is separate from the Win32 value that
	/// SetLastError=true captures for every declaration, which is read with
	/// Marshal.GetLastWin32Error rather than by a call into the host.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoDataExchange_GetLastError", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern uint XgoDataExchange_GetLastError();

	[DllImport("Xgo32.dll", EntryPoint="XgoDataExchange_IsConfigActive", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDataExchange_IsConfigActive(int xgoConfigID);

	[DllImport("Xgo32.dll", EntryPoint="XgoDeleteList", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDeleteList(int xgoMapID, int xgoList);

	[DllImport("Xgo32.dll", EntryPoint="XgoDeleteMenu", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDeleteMenu(uint wMenuItem);

	[DllImport("Xgo32.dll", EntryPoint="XgoDeleteObject", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDeleteObject(int xgoMapID, int xgoObject);

	/// <summary>
	/// DTM IDs are ints from XgoDtm_GetFirst and XgoDtm_GetNext. Load, Unload, Save, NumberOfFiles,
	/// RemoveFile and Delete take the map and then that ID.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoDtm_Delete", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDtm_Delete(int xgoMap, int xgoDtmID);

	/// <summary>
	/// Both XgoDtm_GetFirst and XgoDtm_GetNext take lFlags, the latter after the previous ID, so an
	/// enumeration passes the same flags at each step.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoDtm_GetFirst", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDtm_GetFirst(int xgoMap, int lFlags);

	[DllImport("Xgo32.dll", EntryPoint="XgoDtm_GetNext", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDtm_GetNext(int xgoMap, int xgoPrevious, int lFlags);

	[DllImport("Xgo32.dll", EntryPoint="XgoDtm_Load", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDtm_Load(int xgoMap, int xgoDtmID);

	[DllImport("Xgo32.dll", EntryPoint="XgoDtm_NumberOfFiles", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDtm_NumberOfFiles(int xgoMap, int xgoDtmID);

	/// <summary>
	/// lFile is an int, and XgoDtm_NumberOfFiles also returns int, so a loop bounded by that count
	/// needs no cast.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoDtm_RemoveFile", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDtm_RemoveFile(int xgoMap, int xgoDtmID, int lFile);

	[DllImport("Xgo32.dll", EntryPoint="XgoDtm_Save", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDtm_Save(int xgoMap, int xgoDtmID);

	[DllImport("Xgo32.dll", EntryPoint="XgoDtm_Unload", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDtm_Unload(int xgoMap, int xgoDtmID);

	/// <summary>
	/// Returns an int of the same kind as the object handles other calls take.
	/// XgoDuplicateSelection takes only the map and also returns a single int.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoDuplicateObject", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDuplicateObject(int xgoMapID, int xgoObject);

	[DllImport("Xgo32.dll", EntryPoint="XgoDuplicateSelection", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDuplicateSelection(int xgoMapID);

	/// <summary>
	/// lMessageKind and bEnable are both int, so swapping them compiles. XgoGetMessageDefaultReturn
	/// and XgoSendAddonMessage take their message number as ushort, so a value shared with those
	/// needs a cast.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoEnableMessage", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoEnableMessage(int xgoMapID, int lMessageKind, int bEnable);

	[DllImport("Xgo32.dll", EntryPoint="XgoEnableWorkProgress", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoEnableWorkProgress(int bEnable);

	/// <summary>
	/// XgoErrorsLog_GetCount returns uint and XgoErrorsLog_SetMaxEntries takes uint, so counts and
	/// limits match each other without casts. They need one when compared with the int results
	/// elsewhere.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoErrorsLog_Clear", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoErrorsLog_Clear();

	[DllImport("Xgo32.dll", EntryPoint="XgoErrorsLog_GetCount", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern uint XgoErrorsLog_GetCount();

	[DllImport("Xgo32.dll", EntryPoint="XgoErrorsLog_SetMaxEntries", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoErrorsLog_SetMaxEntries(uint uiMaxEntries);

	/// <summary>
	/// Returns a ushort size for a field control window. XgoFieldCtl_GetTextValue takes its buffer
	/// limit as a ushort wMaxSize, so this result can be passed there directly, and neither value
	/// can exceed 65535.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFieldCtl_GetDataSize", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern ushort XgoFieldCtl_GetDataSize(int xgoMapID, int hWndCtl);

	/// <summary>
	/// Declares wType and wSubType as ushort, while XgoFieldCtl_GetNumericValue, GetTextValue,
	/// SetTextValue and Create declare them uint. The same control's type values therefore need a
	/// cast to ushort here. fValue goes by value as a double, the counterpart of the out double the
	/// getter fills.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFieldCtl_SetNumericValue", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFieldCtl_SetNumericValue(int xgoMapID, ushort wType, ushort wSubType, int xgoFieldID, int hWndCtl, double fValue);

	/// <summary>
	/// Returns an int object that XgoFieldDefault_IsUsed, Remove, Save and Destroy take. IsUsed and
	/// Remove add a ushort type, a ushort subtype and an int field ID after it.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFieldDefault_Create", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFieldDefault_Create(int xgoMap);

	[DllImport("Xgo32.dll", EntryPoint="XgoFieldDefault_Destroy", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFieldDefault_Destroy(int xgoFldsDefault);

	[DllImport("Xgo32.dll", EntryPoint="XgoFieldDefault_IsUsed", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFieldDefault_IsUsed(int xgoFldsDefault, ushort wType, ushort wSubType, int xgoFieldID);

	[DllImport("Xgo32.dll", EntryPoint="XgoFieldDefault_Remove", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFieldDefault_Remove(int xgoFldsDefault, ushort wType, ushort wSubType, int xgoFieldID);

	[DllImport("Xgo32.dll", EntryPoint="XgoFieldDefault_Save", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFieldDefault_Save(int xgoFldsDefault);

	/// <summary>
	/// Takes no map, so field kinds are enumerated without reference to any map.
	/// XgoFieldKind_GetNext takes the previous kind as an int, the type this returns.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFieldKind_GetFirst", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFieldKind_GetFirst();

	[DllImport("Xgo32.dll", EntryPoint="XgoFieldKind_GetNext", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFieldKind_GetNext(int lPrevKind);

	/// <summary>
	/// Creates a field list from flags alone; XgoFieldList_CreateFromExtradata is the other way to
	/// get one, from raw bytes. Either result goes to AddItem, HasItem, GetItem and the other
	/// XgoFieldList_ members, ending with XgoFieldList_Destroy.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFieldList_Create", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFieldList_Create(int lFlags);

	[DllImport("Xgo32.dll", EntryPoint="XgoFieldList_Destroy", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFieldList_Destroy(int xgoFieldList);

	/// <summary>
	/// XgoFieldList_GetCount and XgoFieldList_GetSize are separate int queries on the same list.
	/// XgoFieldList_GetDataExt takes a raw buffer with no length argument, so that buffer's size
	/// has to be settled before the call.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFieldList_GetCount", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFieldList_GetCount(int xgoFieldList);

	[DllImport("Xgo32.dll", EntryPoint="XgoFieldList_GetFlags", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFieldList_GetFlags(int xgoFieldList);

	[DllImport("Xgo32.dll", EntryPoint="XgoFieldList_GetSize", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFieldList_GetSize(int xgoFieldList);

	/// <summary>
	/// Takes the same list-and-index pair as XgoFieldList_GetItem and XgoFieldList_ExtractItem, all
	/// with the index named lIndex1. The geometry and data-exchange indexes elsewhere are named
	/// with an Index0 suffix; these names are all the signatures say about where counting starts.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFieldList_RemoveItem", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFieldList_RemoveItem(int xgoFieldList, int lIndex1);

	/// <summary>
	/// The argument order is map, source, destination, then flags, the same
	/// source-before-destination order as XgoGeom_Copy. All are int, so reversing them compiles.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFields_Copy", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFields_Copy(int xgoMapID, int hFieldsOrg, int hFieldDest, int lCopyFlags);

	/// <summary>
	/// Builds a field handle from a ushort type and subtype; XgoGetFields reaches an existing
	/// object's fields from its object handle instead. Either handle is what XgoSaveFields,
	/// XgoFreeFields, the XgoFields_ members and the field value calls take.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFields_Create", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFields_Create(int xgoMapID, ushort wType, ushort wSubType);

	[DllImport("Xgo32.dll", EntryPoint="XgoFields_GetAppearance", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFields_GetAppearance(int xgoMap, int xgohField);

	[DllImport("Xgo32.dll", EntryPoint="XgoFields_GetGeometry", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFields_GetGeometry(int xgoMapID, int xgohField);

	/// <summary>
	/// Goes from a field handle back to an object handle; XgoGetFields goes the other way. Here the
	/// map parameter is named geoMapID, but it is the same int as elsewhere.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFields_GetObject", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFields_GetObject(int geoMapID, int hField);

	/// <summary>
	/// Returns uint, while XgoGetFieldSize, which takes an object handle instead of a field handle,
	/// returns int. A size from here passed as the int lSize of XgoGetFieldValue needs a cast.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFields_GetSize", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern uint XgoFields_GetSize(int xgoMapID, int xgohField, int lFieldID);

	[DllImport("Xgo32.dll", EntryPoint="XgoFields_SetAppearance", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFields_SetAppearance(int xgoMapID, int xgohField, int xgoApp);

	/// <summary>
	/// Takes a geometry handle of the kind XgoGeom_Create and XgoGeom_GetFromObject return, and
	/// XgoFields_GetGeometry reads one back. XgoGeom_SetToObject sets a geometry on an object
	/// rather than on a field handle.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFields_SetGeometry", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFields_SetGeometry(int xgoMapID, int xgohField, int xgoNewGeometry);

	/// <summary>
	/// Has the same map, ushort kind, int ID shape as XgoIterator_Create. The filter handle it
	/// returns goes to XgoFilter_IsObjectOk, XgoSimplifyGeometries and XgoFloodFill_Start, and
	/// finally to XgoFilter_Destroy.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFilter_Create", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFilter_Create(int xgoMapID, ushort wKind, int lID);

	[DllImport("Xgo32.dll", EntryPoint="XgoFilter_Destroy", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFilter_Destroy(int xgoFilter);

	[DllImport("Xgo32.dll", EntryPoint="XgoFilter_IsObjectOk", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFilter_IsObjectOk(int xgoFilter, int xgoObject);

	/// <summary>
	/// The repeat count is uint here and in XgoFlashListInWindow, XgoFlashObject and
	/// XgoFlashSelection, but ushort in XgoFlashArrow. One count variable used for all of them
	/// needs a cast for the arrow.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFlashList", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFlashList(int xgoMapID, int xgoList, uint wNrTime);

	[DllImport("Xgo32.dll", EntryPoint="XgoFlashListInWindow", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFlashListInWindow(int xgoMapID, int xgoList, uint wNrTime, int hWnd);

	[DllImport("Xgo32.dll", EntryPoint="XgoFlashObject", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFlashObject(int xgoMapID, int xgoObject, uint wNrTime);

	[DllImport("Xgo32.dll", EntryPoint="XgoFlashSelection", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFlashSelection(int xgoMapID, uint wNrTime);

	/// <summary>
	/// Takes the int from XgoFloodFill_Create or XgoFloodFill_Start, the same value XgoFloodFill_Do
	/// takes first. End is the only member of the group that takes that handle alone.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFloodFill_End", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFloodFill_End(int xgoFloodFill);

	/// <summary>
	/// Takes only the map, while XgoGetFlushMode and XgoSetFlushMode read and write the mode as an
	/// int.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFlushMap", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFlushMap(int xgoMapID);

	/// <summary>
	/// Takes no arguments. XgoFormFamily_GetNext takes the previous ffID, so the position travels
	/// in that int.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFormFamily_GetFirst", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFormFamily_GetFirst();

	[DllImport("Xgo32.dll", EntryPoint="XgoFormFamily_GetNext", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFormFamily_GetNext(int ffID);

	/// <summary>
	/// Takes the map and flags. XgoFormula_GetNext adds the previous formula ID in between, and
	/// XgoFormula_GetNumber takes the same map-and-flags pair, so a count and a walk can use one
	/// flags value.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFormula_GetFirst", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFormula_GetFirst(int xgoMapID, int lFlags);

	/// <summary>
	/// Reaches a formula from a field, with type and subtype as ushort. XgoFormula_Remove and
	/// XgoFormula_SetFlags take the resulting int formula ID after the map.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFormula_GetFromField", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFormula_GetFromField(int xgoMapID, ushort wType, ushort wSubType, int xgoFldID);

	[DllImport("Xgo32.dll", EntryPoint="XgoFormula_GetNext", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFormula_GetNext(int xgoMapID, int xgoPrevFormulaID, int lFlags);

	[DllImport("Xgo32.dll", EntryPoint="XgoFormula_GetNumber", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFormula_GetNumber(int xgoMapID, int lFlags);

	/// <summary>
	/// Takes a message and a parameter as ints with no map. XgoSendAddonMessage takes its message
	/// as ushort, so a number shared between the two needs a cast there.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFormula_Notification", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFormula_Notification(int lMsg, int lParam);

	[DllImport("Xgo32.dll", EntryPoint="XgoFormula_Remove", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFormula_Remove(int xgoMapID, int formID);

	[DllImport("Xgo32.dll", EntryPoint="XgoFormula_SetFlags", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFormula_SetFlags(int xgoMapID, int xgoFormulaID, int lNewFlags);

	/// <summary>
	/// Takes the map and a field handle, as XgoSaveFields does; the handle comes from XgoGetFields
	/// or XgoFields_Create.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFreeFields", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFreeFields(int xgoMapID, int xgohField);

	/// <summary>
	/// Takes a ushort geodetic ID, the type that XgoGeodetic_GetID writes to its out parameter and
	/// XgoGeodetic_GetInfo takes. It returns an int object for XgoGeodetic_ToWGS84, FromWGS84 and
	/// Destroy.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGeodetic_Create", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGeodetic_Create(ushort wGeodeticID);

	[DllImport("Xgo32.dll", EntryPoint="XgoGeodetic_Destroy", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGeodetic_Destroy(int xgoGeodetic);

	/// <summary>
	/// Neither this nor XgoGeodetic_GetNext takes any argument, so no cursor passes through managed
	/// code and the position between calls is held by the host. XgoProjection_GetFirst and
	/// XgoProjection_GetNext follow the same pattern.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGeodetic_GetFirst", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGeodetic_GetFirst();

	[DllImport("Xgo32.dll", EntryPoint="XgoGeodetic_GetNext", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGeodetic_GetNext();

	/// <summary>
	/// Takes the whole geometry, the part to add, then flags, all as int; XgoGeom_RemovePart takes
	/// a uint part index rather than a part handle.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGeom_AddPart", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGeom_AddPart(int xgoGeometry, int xgoPartGeometry, int lFlags);

	/// <summary>
	/// Widths are ints here, whereas XgoCreateBuffers takes its size as a double. A fractional
	/// width cast to int is truncated toward zero, so 2.9 becomes 2.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGeom_Buffer", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGeom_Buffer(int xgoGeometry, int lWidth, int lWidth2, int lFlags);

	[DllImport("Xgo32.dll", EntryPoint="XgoGeom_ConvexHull", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGeom_ConvexHull(int xgoGeometry);

	/// <summary>
	/// Takes source then destination, both existing geometry handles, so the destination is created
	/// first, for example with XgoGeom_Create.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGeom_Copy", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGeom_Copy(int xgoGeometrySrc, int xgoGeometryDest);

	[DllImport("Xgo32.dll", EntryPoint="XgoGeom_Correct", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGeom_Correct(int xgoGeometry, int lFlags);

	/// <summary>
	/// kind is an int, the type XgoGeom_GetKind returns, so a kind read from one geometry can
	/// create another without a cast. The handle then goes to the XgoGeom_ members and finally to
	/// XgoGeom_Destroy.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGeom_Create", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGeom_Create(int kind);

	[DllImport("Xgo32.dll", EntryPoint="XgoGeom_Destroy", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGeom_Destroy(int xgoGeometry);

	/// <summary>
	/// Takes two geometry handles and returns one int, the same shape as XgoGeom_Intersection and
	/// XgoGeom_Union; all arguments are int, so swapped operands compile.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGeom_Difference", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGeom_Difference(int xgoGeometry1, int xgoGeometry2);

	/// <summary>
	/// Returns a uint, while XgoGeom_GetLength and XgoGeom_GetArea return double. A distance stored
	/// in an int wraps above 2147483647, so 3000000000 would read as -1294967296.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGeom_Distance", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern uint XgoGeom_Distance(int xgoGeometry1, int xgoGeometry2);

	[DllImport("Xgo32.dll", EntryPoint="XgoGeom_DoesIntersect", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGeom_DoesIntersect(int xgoGeometry1, int xgoGeometry2);

	/// <summary>
	/// Returns the area as its double result with no status. XgoGetObjectArea instead takes an
	/// object handle, returns an int and writes the area to an out double.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGeom_GetArea", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern double XgoGeom_GetArea(int xgoGeometry);

	[DllImport("Xgo32.dll", EntryPoint="XgoGeom_GetFromObject", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGeom_GetFromObject(int xgoMapID, int xgoObject);

	[DllImport("Xgo32.dll", EntryPoint="XgoGeom_GetKind", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGeom_GetKind(int xgoGeometry);

	[DllImport("Xgo32.dll", EntryPoint="XgoGeom_GetLength", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern double XgoGeom_GetLength(int xgoGeometry);

	/// <summary>
	/// Part indexes are uint, the type XgoGeom_PartsCount returns, so for (uint i = 0; i &lt;
	/// count; i++) needs no casts and runs zero times when the count is 0. A bound written as count
	/// - 1 would instead wrap to 4294967295.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGeom_GetPart", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGeom_GetPart(int xgoGeometry, uint ulPartIndex0);

	/// <summary>
	/// Returns the point type as int, while XgoGeom_SetPointType takes a byte. Writing back a value
	/// read here needs a cast that keeps only the low 8 bits, so 300 would arrive as 44.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGeom_GetPointType", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGeom_GetPointType(int geoGeometry, uint ulPartIndex0, uint ulPointIndex);

	[DllImport("Xgo32.dll", EntryPoint="XgoGeom_Intersection", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGeom_Intersection(int xgoGeometry1, int xgoGeometry2);

	/// <summary>
	/// Takes the same uint part index as XgoGeom_GetPart and XgoGeom_PointsCount, so it can be
	/// called inside a part loop without casts.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGeom_IsHole", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGeom_IsHole(int geoGeometry, uint ulPartIndex0);

	[DllImport("Xgo32.dll", EntryPoint="XgoGeom_IsIncluded", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGeom_IsIncluded(int xgoGeometry1, int xgoGeometry2, int lFlags);

	[DllImport("Xgo32.dll", EntryPoint="XgoGeom_IsValid", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGeom_IsValid(int xgoGeometry);

	/// <summary>
	/// pGeometries points at lCount consecutive int handles, so the caller pins an int[] with fixed
	/// or uses stackalloc for the call; with three handles lCount is 3 and the host reads 12 bytes.
	/// The pointer goes through as is, so the array must hold at least lCount elements.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGeom_MergeIntoLine", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoGeom_MergeIntoLine(int* pGeometries, uint lCount, double dDistMax, int lFlags);

	[DllImport("Xgo32.dll", EntryPoint="XgoGeom_PartsCount", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern uint XgoGeom_PartsCount(int xgoGeometry);

	/// <summary>
	/// Counts the points of one part, chosen by the same uint index as XgoGeom_GetPart.
	/// XgoGeom_GetPointType, SetPointType and RemovePoint take that part index and then a uint
	/// point index.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGeom_PointsCount", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern uint XgoGeom_PointsCount(int xgoGeometry, uint ulPartIndex0);

	[DllImport("Xgo32.dll", EntryPoint="XgoGeom_RemovePart", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGeom_RemovePart(int xgoGeometry, uint ulPartIndex0);

	[DllImport("Xgo32.dll", EntryPoint="XgoGeom_RemovePoint", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGeom_RemovePoint(int xgoGeometry, uint ulPartIndex0, uint ulPointIndex0);

	[DllImport("Xgo32.dll", EntryPoint="XgoGeom_Reverse", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGeom_Reverse(int xgoGeometry);

	[DllImport("Xgo32.dll", EntryPoint="XgoGeom_SetPointType", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGeom_SetPointType(int geoGeometry, uint ulPartIndex0, uint ulPointIndex, byte ptType);

	/// <summary>
	/// The geometry comes before the object here, while XgoGeom_GetFromObject takes map then
	/// object. All three arguments are ints, so a swapped geometry and object compile.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGeom_SetToObject", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGeom_SetToObject(int xgomap, int xgoGeometry, int xgoObject);

	[DllImport("Xgo32.dll", EntryPoint="XgoGeom_Union", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGeom_Union(int xgoGeometry1, int xgoGeometry2);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetApplicationContext", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetApplicationContext();

	/// <summary>
	/// Returns a map ID of the kind most other calls take first. XgoGetFirstMap and XgoGetNextMap
	/// walk all maps instead of picking the current one.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetCurrentMapID", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetCurrentMapID();

	/// <summary>
	/// Looks a field up by numeric ID, while XgoGetFieldKind looks it up by name as a string. Both
	/// take type and subtype as uint.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetFieldKindExt", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetFieldKindExt(int xgoMapID, uint wType, uint wSubType, int xgoFldID);

	/// <summary>
	/// Returns the position as ushort, while field IDs elsewhere are int, so the two kinds of
	/// number are not interchangeable without a cast.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetFieldPosition", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern ushort XgoGetFieldPosition(int xgoMapID, uint wType, uint wSubType, int xgoFieldID);

	/// <summary>
	/// Takes an object handle and a field ID and returns int. XgoGetMemoryFieldSize has the same
	/// arguments, and XgoFields_GetSize takes a field handle and returns uint.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetFieldSize", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetFieldSize(int xgoMapID, int geoObject, int lFieldID);

	/// <summary>
	/// Returns the field handle for an object. XgoSaveFields and XgoFreeFields take it back, as do
	/// the field value getters and setters named with xgohField.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetFields", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetFields(int xgoMapID, int xgoObject);

	/// <summary>
	/// Starts a walk of a type and subtype's fields with uint type values. XgoGetNextField takes
	/// the same three values plus the previous field ID returned here or by the last next call.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetFirstField", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetFirstField(int xgoMapID, uint wType, uint wSubType);

	/// <summary>
	/// Adds a ushort wFlags. XgoGetNextFieldExt takes the same wFlags as its last argument, after
	/// the previous field ID, so an enumeration repeats the flags on every step.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetFirstFieldExt", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetFirstFieldExt(int xgoMapID, uint wType, uint wSubType, ushort wFlags);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetFirstLIntInfo", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetFirstLIntInfo(int xgoMapID);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetFirstMap", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetFirstMap();

	[DllImport("Xgo32.dll", EntryPoint="XgoGetFirstQuery", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetFirstQuery(int xgoMapID);

	/// <summary>
	/// Returns an int, but XgoGetNextSubType takes the previous subtype as uint, so each step casts
	/// it. An unchecked (uint) cast keeps the bits, e.g. -1 becomes 4294967295.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetFirstSubType", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetFirstSubType(int xgoMapID, uint wType);

	/// <summary>
	/// bEnumVirtualAlso is an int flag. XgoGetNextSubTypeExt takes it again as its last argument,
	/// so a walk passes the same value on each step.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetFirstSubTypeExt", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetFirstSubTypeExt(int xgoMapID, uint wType, int bEnumVirtualAlso);

	/// <summary>
	/// Returns an int, while XgoGetNextType takes the previous type as uint and XgoGetTypeNumber
	/// returns uint, so type numbers from this walk need casts where they meet those.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetFirstType", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetFirstType(int xgoMapID);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetFirstView", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetFirstView(int xgoMapID);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetFlushMode", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetFlushMode(int xgoMap);

	/// <summary>
	/// Returns the current logical scale as int. XgoGetLogicalScaleValue and XgoChangeLogicalScale
	/// take one as uint, and the XgoVLayer_ and XgoTheme_ members take one as ushort, so each use
	/// casts to its own width.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetLogicalScale", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetLogicalScale(int xgoMapID);

	/// <summary>
	/// Returns a double for a uint logical scale, read from a floating-point register.
	/// XgoSetCurrentLogicalScaleValue and XgoSetScaleExt take a value as int instead, so a
	/// fractional value is truncated on the way back.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetLogicalScaleValue", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern double XgoGetLogicalScaleValue(int xgoMapID, uint wLogScale);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetMapBackGroundColor", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetMapBackGroundColor(int xgoMapID);

	/// <summary>
	/// XgoGetMapClientWindow and XgoGetMapWindow both return window handles as int for a map, and
	/// XgoGetMapFromWindow takes one back as hWndMap. All three use int, so the two window kinds
	/// are not told apart by type.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetMapClientWindow", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetMapClientWindow(int xgoMap);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetMapFromWindow", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetMapFromWindow(int hWndMap);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetMapWindow", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetMapWindow(int xgoMap);

	/// <summary>
	/// Takes an object and field ID like XgoGetFieldSize. XgoGetMemoryFieldValue takes a buffer
	/// with an int lSize, so this result can size that buffer without a cast.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetMemoryFieldSize", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetMemoryFieldSize(int xgoMapID, int xgoObject, int lFieldID);

	/// <summary>
	/// The message number is a ushort here and in XgoSendAddonMessage, but int in
	/// XgoFormula_Notification and XgoEnableMessage.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetMessageDefaultReturn", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetMessageDefaultReturn(ushort wMsg);

	/// <summary>
	/// Returns an int mode. XgoSetMouseMode takes a mode ID and flags as two ints, so swapping them
	/// compiles.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetMouseMode", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetMouseMode();

	[DllImport("Xgo32.dll", EntryPoint="XgoGetNextField", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetNextField(int xgoMapID, uint wType, uint wSubType, int xgoPreviousFieldID);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetNextFieldExt", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetNextFieldExt(int xgoMapID, uint wType, uint wSubType, int xgoPreviousFieldID, ushort wFlags);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetNextLIntInfo", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetNextLIntInfo(int xgoMapID, int liiID);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetNextMap", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetNextMap(int xgoMap);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetNextQuery", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetNextQuery(int xgoMapID, int lPreviousQueryID);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetNextSubType", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetNextSubType(int xgoMapID, uint wType, uint wPreviousSubType);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetNextSubTypeExt", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetNextSubTypeExt(int xgoMapID, uint wType, uint wPreviousSubType, int bEnumVirtualAlso);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetNextType", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetNextType(int xgoMapID, uint wPreviousType);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetNextView", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetNextView(int xgoMapID, int lPreviousViewID);

	/// <summary>
	/// Returns the altitude as ushort, and XgoSetObjectAltitude takes and returns ushort, so
	/// altitudes range from 0 to 65535 and a negative int cast to ushort wraps, e.g. -1 to 65535.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetObjectAltitude", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern ushort XgoGetObjectAltitude(int xgoMapID, int xgoObject);

	/// <summary>
	/// Turns an int object ID into the object handle other calls take. XgoGetObjectID goes the
	/// other way and XgoSetObjectID changes it. IDs and handles are both int, so passing one for
	/// the other compiles.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetObjectFromID", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetObjectFromID(int xgoMapID, int xgoObjectID);

	/// <summary>
	/// wIndex is a uint, the type XgoNumberOfObjectsInList returns, so for (uint i = 0; i &lt; n;
	/// i++) needs no cast and does nothing when n is 0. A loop written up to n - 1 would wrap to
	/// 4294967295 for an empty list.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetObjectFromList", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetObjectFromList(int xgoMapID, int xgoList, uint wIndex);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetObjectID", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetObjectID(int xgoMapID, int xgoObject);

	/// <summary>
	/// Returns ushort, while XgoGetObjectType and XgoGetObjectSubType return uint, so the kind is a
	/// narrower number than the type and subtype, though all three widen to int without loss.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetObjectKind", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern ushort XgoGetObjectKind(int xgoMapID, int xgoObject);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetObjectSubType", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern uint XgoGetObjectSubType(int xgoMapID, int xgoObject);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetObjectType", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern uint XgoGetObjectType(int xgoMapID, int xgoObject);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetPrecision", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetPrecision(int xgoMapID);

	/// <summary>
	/// Returns the device context as int. XgoIsPrinterDC and XgoPrint_SetPrinterDC take one the
	/// same way, so it passes between them unchanged.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetPrinterDC", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetPrinterDC();

	[DllImport("Xgo32.dll", EntryPoint="XgoGetSaveAppearancesStatus", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetSaveAppearancesStatus(int xgoMapID);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetSaveProtectionStatus", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetSaveProtectionStatus(int xgoMapID);

	/// <summary>
	/// lObjectNr is an int, the type XgoNumberOfSelectedObjects returns, so a loop over the
	/// selection needs no cast; XgoContext_NumberOfSelectedObjects counts per context instead of
	/// per map.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetSelectedObject", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetSelectedObject(int xgoMapID, int lObjectNr);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetSubTypeKind", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetSubTypeKind(int xgoMapID, uint wType, uint wSubType);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetTempObjectID", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetTempObjectID(int xgoMapID);

	/// <summary>
	/// XgoGetTypeSubTypeProtection, Selectability and Visibility take uint type and subtype and
	/// return int. The XgoSetTypeSubType counterparts add a final int flag, while the XgoTabs_
	/// visibility calls use ushort for the same pair.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetTypeSubTypeProtection", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetTypeSubTypeProtection(int xgoMapID, uint wType, uint wSubType);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetTypeSubTypeSelectability", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetTypeSubTypeSelectability(int xgoMapID, uint wType, uint wSubType);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetTypeSubTypeVisibility", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetTypeSubTypeVisibility(int xgoMapID, uint wType, uint wSubType);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetUnit", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetUnit(int xgoMapID);

	/// <summary>
	/// XgoGetValtaVoClientWindow, XgoGetValtaVoInstance and XgoGetValtaVoWindow take no arguments
	/// and return ints; XgoSetTempValtaVoWindow takes a window the same way.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetValtaVoClientWindow", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetValtaVoClientWindow();

	[DllImport("Xgo32.dll", EntryPoint="XgoGetValtaVoInstance", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetValtaVoInstance();

	[DllImport("Xgo32.dll", EntryPoint="XgoGetValtaVoWindow", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetValtaVoWindow();

	/// <summary>
	/// The palette number is a uint here and in XgoShowPalette, so one value serves both calls.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoHidePalette", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoHidePalette(int xgoMapID, uint wPaletteNr);

	/// <summary>
	/// Returns the line size as uint, and XgoImport_SetLineSize takes a uint and also returns one,
	/// so a previous value can be restored without casts.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoImport_GetLineSize", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern uint XgoImport_GetLineSize(int xgoMap);

	[DllImport("Xgo32.dll", EntryPoint="XgoImport_SetLineSize", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern uint XgoImport_SetLineSize(int xgoMap, uint dwSize);

	/// <summary>
	/// w3DKind is ushort here, but int in XgoAddTypeExt and XgoAddSubTypeExt, while XgoIs3DSubType
	/// and XgoIs3DObject return ushort. A kind shared across them widens to int freely but needs a
	/// cast back.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoImport_SetNext3DKind", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoImport_SetNext3DKind(int xgoMap, ushort w3DKind);

	[DllImport("Xgo32.dll", EntryPoint="XgoImport_SetNextTextOrientation", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoImport_SetNextTextOrientation(int xgoMap, ushort wOrientation);

	[DllImport("Xgo32.dll", EntryPoint="XgoInfoBox_GetOptions", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoInfoBox_GetOptions(int xgoMap);

	/// <summary>
	/// Type and subtype are ushort here and in XgoInfoBox_SetVisibility, which adds an int bVisible
	/// after the field ID.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoInfoBox_IsFieldVisible", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoInfoBox_IsFieldVisible(int xgoMapID, ushort wType, ushort wSubType, int lFieldID);

	[DllImport("Xgo32.dll", EntryPoint="XgoInfoBox_SetOptions", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoInfoBox_SetOptions(int xgoMap, int lFlags);

	[DllImport("Xgo32.dll", EntryPoint="XgoInfoBox_SetVisibility", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoInfoBox_SetVisibility(int xgoMap, ushort wType, ushort wSubType, int lFieldID, int bVisible);

	[DllImport("Xgo32.dll", EntryPoint="XgoIs3DObject", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern ushort XgoIs3DObject(int xgoMapID, int xgoObject);

	[DllImport("Xgo32.dll", EntryPoint="XgoIs3DSubType", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern ushort XgoIs3DSubType(int xgoMapID, uint wType, uint wSubType);

	/// <summary>
	/// Returns int, while XgoNumberOfHolesInObject returns ushort for the same map-and-object pair,
	/// so a hole count caps at 65535.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoIsHoleInObject", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoIsHoleInObject(int xgoMapID, int xgoObject);

	[DllImport("Xgo32.dll", EntryPoint="XgoIsKindCommon", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoIsKindCommon(int xgoMapID, uint wType);

	[DllImport("Xgo32.dll", EntryPoint="XgoIsMapMacCompatible", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoIsMapMacCompatible(int xgoMapID);

	[DllImport("Xgo32.dll", EntryPoint="XgoIsMemoryField", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoIsMemoryField(int xgoMapID, uint wType, uint wSubType, int lFieldID);

	[DllImport("Xgo32.dll", EntryPoint="XgoIsObjectCompound", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoIsObjectCompound(int xgoMapID, int xgoObject);

	[DllImport("Xgo32.dll", EntryPoint="XgoIsObjectDataProtected", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoIsObjectDataProtected(int xgoMapID, int xgoObject);

	[DllImport("Xgo32.dll", EntryPoint="XgoIsObjectGraphicsProtected", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoIsObjectGraphicsProtected(int xgoMapID, int xgoObject);

	/// <summary>
	/// Returns uint where the other XgoIsObject members return int, so comparing the result with an
	/// int needs a cast. Testing != 0 reads the same for either type.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoIsObjectInList", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern uint XgoIsObjectInList(int xgoMapID, int xgoList, int xgoObject);

	[DllImport("Xgo32.dll", EntryPoint="XgoIsObjectIncludeInSelection", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoIsObjectIncludeInSelection(int xgoMapID, int xgoObject);

	[DllImport("Xgo32.dll", EntryPoint="XgoIsObjectIntersectSelection", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoIsObjectIntersectSelection(int xgoMapID, int xgoObject);

	[DllImport("Xgo32.dll", EntryPoint="XgoIsObjectMasked", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoIsObjectMasked(int xgoMapID, int xgoObject);

	[DllImport("Xgo32.dll", EntryPoint="XgoIsObjectMemorized", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoIsObjectMemorized(int xgoMapID, int xgoObject);

	[DllImport("Xgo32.dll", EntryPoint="XgoIsObjectOnScreen", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoIsObjectOnScreen(int xgoMapID, int xgoObject);

	[DllImport("Xgo32.dll", EntryPoint="XgoIsObjectProtected", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoIsObjectProtected(int xgoMapID, int xgoObject);

	[DllImport("Xgo32.dll", EntryPoint="XgoIsObjectSelected", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoIsObjectSelected(int xgoMapID, int xgoObject);

	[DllImport("Xgo32.dll", EntryPoint="XgoIsObjectVisible", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoIsObjectVisible(int xgoMapID, int xgoObject);

	/// <summary>
	/// The device context goes as int here, as in XgoMapPreview_DrawInDC, XgoRaster_DrawInDC and
	/// XgoDrawMapInGraphics. XgoLegend_ComputeTotalHeight takes an HDC__* pointer instead.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoIsPrinterDC", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoIsPrinterDC(int hDC);

	/// <summary>
	/// Takes the map, a ushort kind and an int ID. The same kind-and-ID pair is taken inline by
	/// XgoCreateIntersections, XgoExportObjectsExt and XgoMap_SaveTo. The returned iterator goes to
	/// the XgoIterator_ members, XgoLoadObjectsInMap, XgoUnloadObjectsFromMap and
	/// XgoSimplifyGeometries.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoIterator_Create", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoIterator_Create(int xgoMapID, ushort wKind, int lID);

	[DllImport("Xgo32.dll", EntryPoint="XgoIterator_Destroy", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoIterator_Destroy(int xgoIterator);

	/// <summary>
	/// XgoIterator_GetCount and XgoIterator_GetSkipped both take only the iterator and return int,
	/// so neither needs a walk in progress to be called.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoIterator_GetCount", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoIterator_GetCount(int xgoIterator);

	/// <summary>
	/// XgoIterator_GetNext takes only the iterator, not a previous item, so the position is held
	/// inside the iterator handle. Two loops over one handle would therefore move the same
	/// position.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoIterator_GetFirst", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoIterator_GetFirst(int xgoIterator);

	[DllImport("Xgo32.dll", EntryPoint="XgoIterator_GetNext", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoIterator_GetNext(int xgoIterator);

	[DllImport("Xgo32.dll", EntryPoint="XgoIterator_GetSkipped", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoIterator_GetSkipped(int xgoIterator);

	/// <summary>
	/// hDC is a typed HDC__* pointer, which is why this declaration is unsafe. Other declarations
	/// here take device contexts as int, so a caller holding one as int must convert it to this
	/// pointer type before the call.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoLegend_ComputeTotalHeight", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoLegend_ComputeTotalHeight(int xgoMap, int xgoLegendID, HDC__* hDC, int lWidth);

	/// <summary>
	/// Takes the map and a legend ID, like XgoLegend_GetKind, Open, Remove and GetQueryID; legend
	/// IDs come from XgoLegend_GetFirst and XgoLegend_GetNext.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoLegend_GetDataSize", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoLegend_GetDataSize(int xgoMap, int xgoLegendID);

	[DllImport("Xgo32.dll", EntryPoint="XgoLegend_GetFirst", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoLegend_GetFirst(int xgoMap);

	/// <summary>
	/// Returns ushort, while XgoLegend_Open takes a ushort wOpenMode and XgoVLayer_GetKind returns
	/// int, so kind-like values have three widths across this surface.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoLegend_GetKind", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern ushort XgoLegend_GetKind(int xgoMap, int xgoLegendID);

	[DllImport("Xgo32.dll", EntryPoint="XgoLegend_GetNext", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoLegend_GetNext(int xgoMap, int xgoLegendID);

	[DllImport("Xgo32.dll", EntryPoint="XgoLegend_GetQueryID", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoLegend_GetQueryID(int xgoMap, int xgoLegendID);

	[DllImport("Xgo32.dll", EntryPoint="XgoLegend_Open", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoLegend_Open(int xgoMap, int xgoLegendID, ushort wOpenMode);

	[DllImport("Xgo32.dll", EntryPoint="XgoLegend_Remove", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoLegend_Remove(int xgoMap, int xgoLegendID);

	/// <summary>
	/// Mixes two list forms in one call: lListID names a saved list, and xgoList is a list handle
	/// of the XgoCreateNewList kind. Both are int, so their order is checked only by the host.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoList_AddList", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoList_AddList(int xgoMapID, int lListID, int xgoList);

	[DllImport("Xgo32.dll", EntryPoint="XgoList_AddObject", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoList_AddObject(int xgoMapID, int lListID, int xgoObject);

	[DllImport("Xgo32.dll", EntryPoint="XgoList_Destroy", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoList_Destroy(int xgoMapID, int lListID);

	[DllImport("Xgo32.dll", EntryPoint="XgoList_GetFirst", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoList_GetFirst(int xgoMapID);

	/// <summary>
	/// Turns a saved list's lListID into an int list handle of the form the xgoList parameters
	/// take, connecting the XgoList_ members to the older list calls.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoList_GetList", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoList_GetList(int xgoMapID, int lListID);

	[DllImport("Xgo32.dll", EntryPoint="XgoList_GetNext", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoList_GetNext(int xgoMapID, int lPreviousListID);

	[DllImport("Xgo32.dll", EntryPoint="XgoList_GetSelected", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoList_GetSelected(int xgoMapID, int lListID);

	/// <summary>
	/// wOpenMode is a ushort, matching XgoChart_OpenExt and XgoLegend_Open.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoList_Open", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoList_Open(int xgoMapID, int lListID, ushort wOpenMode);

	[DllImport("Xgo32.dll", EntryPoint="XgoList_RemoveList", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoList_RemoveList(int xgoMapID, int lListID, int xgoList);

	[DllImport("Xgo32.dll", EntryPoint="XgoList_RemoveObject", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoList_RemoveObject(int xgoMapID, int lListID, int xgoObject);

	[DllImport("Xgo32.dll", EntryPoint="XgoList_Save", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoList_Save(int xgoMapID, int lListID);

	/// <summary>
	/// Takes an object ID, while XgoUnloadObjectFromMap takes an object handle. Both are int, so
	/// passing the value from the wrong source compiles.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoLoadObjectInMap", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoLoadObjectInMap(int xgoMap, int xgoObjectID);

	/// <summary>
	/// Takes an iterator handle from XgoIterator_Create, as XgoUnloadObjectsFromMap does; the
	/// iterator picks the objects, so no list or ID range is passed here.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoLoadObjectsInMap", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoLoadObjectsInMap(int xgoMap, int xgoIterator);

	/// <summary>
	/// XgoLoadVALTAVO and XgoUnloadVALTAVO take no arguments and return int; no handle links a load
	/// to its unload.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoLoadVALTAVO", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoLoadVALTAVO();

	/// <summary>
	/// XgoLockScreen and XgoUnlockScreen take only the map ID, so nothing on the managed side
	/// counts how many locks are outstanding.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoLockScreen", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoLockScreen(int xgoMapID);

	/// <summary>
	/// XgoMapPreview_Create, XgoMapPreview_Exists and XgoMapPreview_DrawInDC all start with the
	/// map; drawing adds a device context as int and flags.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoMapPreview_Create", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoMapPreview_Create(int xgoMap);

	[DllImport("Xgo32.dll", EntryPoint="XgoMapPreview_DrawInDC", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoMapPreview_DrawInDC(int xgoMap, int hDC, int lFlags);

	[DllImport("Xgo32.dll", EntryPoint="XgoMapPreview_Exists", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoMapPreview_Exists(int xgoMap);

	/// <summary>
	/// Views are named by window handle as int, the same value XgoMapView_GetFirst,
	/// XgoMapView_GetNext and XgoMapView_Open return; close, activate and tab lookup all take it
	/// after the map.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoMapView_Close", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoMapView_Close(int xgoMapID, int hWndView);

	[DllImport("Xgo32.dll", EntryPoint="XgoMapView_GetActive", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoMapView_GetActive(int xgoMapID);

	[DllImport("Xgo32.dll", EntryPoint="XgoMapView_GetFirst", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoMapView_GetFirst(int xgoMapID);

	[DllImport("Xgo32.dll", EntryPoint="XgoMapView_GetNext", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoMapView_GetNext(int xgoMapID, int hWndView);

	[DllImport("Xgo32.dll", EntryPoint="XgoMapView_GetTab", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoMapView_GetTab(int xgoMapID, int hWndView);

	[DllImport("Xgo32.dll", EntryPoint="XgoMapView_Open", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoMapView_Open(int xgoMapID);

	[DllImport("Xgo32.dll", EntryPoint="XgoMapView_SetActive", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoMapView_SetActive(int xgoMapID, int hWndView);

	/// <summary>
	/// Returns an int, but XgoMenuItem_GetFirstChild and XgoMenuItem_GetNextSibling take a menu
	/// item as uint, and XgoMenuItem_GetInfos takes one as int. A value from here needs an
	/// unchecked cast on the way in, which keeps the bits, e.g. -1 becomes 4294967295.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoMenuItem_GetFirst", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoMenuItem_GetFirst(uint dwFlags);

	[DllImport("Xgo32.dll", EntryPoint="XgoMenuItem_GetFirstChild", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoMenuItem_GetFirstChild(uint xgoParentMenuItem, uint dwFlags);

	/// <summary>
	/// Takes the previous item and flags as uint and returns int, so a sibling loop casts each
	/// result before feeding it back in.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoMenuItem_GetNextSibling", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoMenuItem_GetNextSibling(uint xgoPrevMenuItem, uint dwFlags);

	[DllImport("Xgo32.dll", EntryPoint="XgoMenu_GetCurrent", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoMenu_GetCurrent();

	[DllImport("Xgo32.dll", EntryPoint="XgoMenu_Refresh", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoMenu_Refresh();

	/// <summary>
	/// XgoMenu_SetCurrent takes the menu as an int, the type XgoMenu_GetCurrent returns, so a saved
	/// current menu can be restored without a cast.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoMenu_SetCurrent", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoMenu_SetCurrent(int lMenu);

	/// <summary>
	/// dwReserved comes first, as in XgoMenu_GetItemID, then the uint menu item and an int show
	/// flag.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoMenu_ShowItem", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoMenu_ShowItem(uint dwReserved, uint wMenuItem, int bShow);

	/// <summary>
	/// bSaveToDisk and bRefresh are 32-bit ints, so a C# bool becomes 1 or 0 at the call site, e.g.
	/// flag ? 1 : 0. The new position is two ints, as in XgoCreateObject.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoMoveObject", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoMoveObject(int xgoMapID, int xgoObject, int lX, int lY, int bSaveToDisk, int bRefresh);

	/// <summary>
	/// Type and subtype are ushort here and in XgoMoveType, while enumeration calls deal in uint
	/// and int. The bInsertAfter flag matches the one in the field-set copy calls.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoMoveSubType", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoMoveSubType(int xgoMapID, ushort wType, ushort wSubType, ushort wInsertSubType, int bInsertAfter);

	[DllImport("Xgo32.dll", EntryPoint="XgoMoveType", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoMoveType(int xgoMapID, ushort wType, ushort wInsertType, int bInsertAfter);

	/// <summary>
	/// Returns an int count for uint type and subtype values; XgoGetFirstField and XgoGetNextField
	/// enumerate the same fields one at a time.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoNumberOfFields", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoNumberOfFields(int xgoMapID, uint wType, uint wSubType);

	[DllImport("Xgo32.dll", EntryPoint="XgoNumberOfHolesInObject", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern ushort XgoNumberOfHolesInObject(int xgoMapID, int xgoObject);

	/// <summary>
	/// Takes a single uint type, with no subtype, and returns an int count.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoNumberOfObjectsForType", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoNumberOfObjectsForType(int xgoMapID, uint wType);

	[DllImport("Xgo32.dll", EntryPoint="XgoNumberOfObjectsInList", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern uint XgoNumberOfObjectsInList(int xgoMapID, int xgoList);

	[DllImport("Xgo32.dll", EntryPoint="XgoNumberOfSelectedObjects", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoNumberOfSelectedObjects(int xgoMapID);

	/// <summary>
	/// hWnd is a window as int, and wFlags is a ushort, unlike the int lFlags most calls take.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoOpenDigitizer", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoOpenDigitizer(int hWnd, ushort wFlags);

	/// <summary>
	/// Both XgoOperationsLog_RemoveLast and XgoOperationsLog_Undo take a uint depth, so a negative
	/// int cast to it wraps to a large number, e.g. -1 becomes 4294967295.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoOperationsLog_RemoveLast", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoOperationsLog_RemoveLast(int xgoMapID, uint dwRemoveDepth);

	[DllImport("Xgo32.dll", EntryPoint="XgoOperationsLog_Undo", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoOperationsLog_Undo(int xgoMapID, uint dwUndoDepth);

	/// <summary>
	/// XgoPolygonDifference, XgoPolygonIntersection and XgoPolygonUnion take map, uint type and
	/// subtype, then two object handles; for difference, the two object handles are ints, so
	/// swapping them compiles.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoPolygonDifference", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPolygonDifference(int xgoMapID, uint wType, uint wSubType, int xgoObject1, int xgoObject2);

	[DllImport("Xgo32.dll", EntryPoint="XgoPolygonIntersection", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPolygonIntersection(int xgoMapID, uint wType, uint wSubType, int xgoObject1, int xgoObject2);

	/// <summary>
	/// XgoPolygonListIntersection and XgoPolygonListUnion take a list handle in place of the two
	/// objects, with the same uint type and subtype.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoPolygonListIntersection", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPolygonListIntersection(int xgoMapID, uint wType, uint wSubType, int xgoList);

	[DllImport("Xgo32.dll", EntryPoint="XgoPolygonListUnion", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPolygonListUnion(int xgoMapID, uint wType, uint wSubType, int xgoList);

	[DllImport("Xgo32.dll", EntryPoint="XgoPolygonUnion", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPolygonUnion(int xgoMapID, uint wType, uint wSubType, int xgoObject1, int xgoObject2);

	/// <summary>
	/// Positions are int IDs from XgoPos_GetFirst and XgoPos_GetNext, both taking lFlags;
	/// XgoPos_SetCurrent and XgoPos_Delete take the map and that ID.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoPos_Delete", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPos_Delete(int xgoMapID, int posID);

	[DllImport("Xgo32.dll", EntryPoint="XgoPos_GetFirst", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPos_GetFirst(int xgoMapID, int lFlags);

	[DllImport("Xgo32.dll", EntryPoint="XgoPos_GetNext", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPos_GetNext(int xgoMapID, int posID, int lFlags);

	[DllImport("Xgo32.dll", EntryPoint="XgoPos_SetCurrent", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPos_SetCurrent(int xgoMapID, int posID);

	/// <summary>
	/// Returns an int that XgoPreferences_Destroy takes as lpPrefs, along with an int bSave flag,
	/// as its only way to end.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoPreferences_Create", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPreferences_Create(int xgoMap);

	[DllImport("Xgo32.dll", EntryPoint="XgoPreferences_Destroy", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPreferences_Destroy(int lpPrefs, int bSave);

	/// <summary>
	/// Returns an int print config. XgoPrint_GetFirstConfig, GetNextConfig and GetConfigFromID also
	/// return configs, and most XgoPrint_ members take one as xgoPrint.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoPrint_CreateConfig", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPrint_CreateConfig(int xgoMap);

	[DllImport("Xgo32.dll", EntryPoint="XgoPrint_GetConfigFromID", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPrint_GetConfigFromID(int xgoMap, int xgoConfig);

	[DllImport("Xgo32.dll", EntryPoint="XgoPrint_GetFirstConfig", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPrint_GetFirstConfig(int xgoMap);

	[DllImport("Xgo32.dll", EntryPoint="XgoPrint_GetNextConfig", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPrint_GetNextConfig(int xgoMap, int xgoPrevious);

	/// <summary>
	/// XgoPrint_GetObjectID and XgoPrint_GetObjectKind take a print config and a print object, the
	/// int that XgoPrint_ObjectFromID and XgoPrint_ObjectFromNumber return.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoPrint_GetObjectID", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPrint_GetObjectID(int xgoPrint, int xgoPrintObject);

	[DllImport("Xgo32.dll", EntryPoint="XgoPrint_GetObjectKind", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPrint_GetObjectKind(int xgoPrint, int xgoPrintObject);

	[DllImport("Xgo32.dll", EntryPoint="XgoPrint_GetPageCount", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPrint_GetPageCount(int xgoPrint);

	/// <summary>
	/// Takes a config, a print object and a property ID, all int, and returns an int size.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoPrint_GetPropertySize", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPrint_GetPropertySize(int xgoPrint, int xgoPrintObject, int lPropID);

	/// <summary>
	/// Returns one double, while XgoPrint_SetZoomRatio takes separate X and Y doubles.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoPrint_GetZoomRatio", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern double XgoPrint_GetZoomRatio(int xgoPrint);

	[DllImport("Xgo32.dll", EntryPoint="XgoPrint_NumberOfObjects", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPrint_NumberOfObjects(int xgoPrint);

	/// <summary>
	/// XgoPrint_ObjectFromID takes an object ID and XgoPrint_ObjectFromNumber an ordinal, both int,
	/// so the compiler cannot tell them apart; XgoPrint_NumberOfObjects bounds the ordinal.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoPrint_ObjectFromID", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPrint_ObjectFromID(int xgoPrint, int lObjectID);

	[DllImport("Xgo32.dll", EntryPoint="XgoPrint_ObjectFromNumber", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPrint_ObjectFromNumber(int xgoPrint, int lNumber);

	[DllImport("Xgo32.dll", EntryPoint="XgoPrint_PrintConfig", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPrint_PrintConfig(int xgoPrint);

	/// <summary>
	/// Takes only the config handle, while XgoPrint_RemoveConfig takes the map and a config.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoPrint_ReleaseConfig", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPrint_ReleaseConfig(int xgoPrint);

	[DllImport("Xgo32.dll", EntryPoint="XgoPrint_RemoveConfig", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPrint_RemoveConfig(int xgoMap, int xgoPrintConfig);

	[DllImport("Xgo32.dll", EntryPoint="XgoPrint_RemoveObject", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPrint_RemoveObject(int xgoPrint, int lObjectID);

	/// <summary>
	/// Takes a page and an X and Y subpage, all int; XgoPrint_SetPageCount and
	/// XgoPrint_GetPageCount take and return the page count as int.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoPrint_SetPage", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPrint_SetPage(int xgoPrint, int lPage, int lXSubPage, int lYSubPage);

	[DllImport("Xgo32.dll", EntryPoint="XgoPrint_SetPageCount", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPrint_SetPageCount(int xgoPrint, int lNrPages);

	/// <summary>
	/// Takes the device context as int, the same value XgoGetPrinterDC returns.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoPrint_SetPrinterDC", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPrint_SetPrinterDC(int xgoPrint, int hPrnDC);

	[DllImport("Xgo32.dll", EntryPoint="XgoPrint_SetZoomRatio", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPrint_SetZoomRatio(int xgoPrint, double fXRatio, double fYRatio);

	/// <summary>
	/// Takes the map and two ints passed through unchanged; work is bracketed by
	/// XgoEnableWorkProgress and XgoCloseWork.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoProcessWork", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoProcessWork(int xgoMapID, int lAddValue, int lExtraValue);

	/// <summary>
	/// Takes the int that XgoProjection_Create returns, the same value XgoProjection_Do, Reverse,
	/// FromText, ToText and GetExtraInfo take first.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoProjection_Destroy", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoProjection_Destroy(int xgoProjectionInfo);

	[DllImport("Xgo32.dll", EntryPoint="XgoProjection_GetFirst", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoProjection_GetFirst();

	[DllImport("Xgo32.dll", EntryPoint="XgoProjection_GetNext", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoProjection_GetNext();

	/// <summary>
	/// Takes the int from XgoQuery_Get, which takes the map and a query ID; XgoQuery_Execute takes
	/// the map before that same handle.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoQuery_Destroy", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoQuery_Destroy(int xgoQuery);

	[DllImport("Xgo32.dll", EntryPoint="XgoQuery_Execute", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoQuery_Execute(int xgoMap, int xgoQuery);

	[DllImport("Xgo32.dll", EntryPoint="XgoQuery_Get", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoQuery_Get(int xgoMapID, int lQueryID);

	/// <summary>
	/// Returns an int raster from a map object; XgoRaster_CreateFromFile builds one from a file
	/// name. Either raster goes to the XgoRaster_ members and then to XgoRaster_Delete.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoRaster_CreateFromObject", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoRaster_CreateFromObject(int xgoMapID, int xgoObject);

	[DllImport("Xgo32.dll", EntryPoint="XgoRaster_Delete", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoRaster_Delete(int xgoRaster);

	[DllImport("Xgo32.dll", EntryPoint="XgoRaster_ResetTransparency", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoRaster_ResetTransparency(int xgoRaster);

	[DllImport("Xgo32.dll", EntryPoint="XgoReLoadMap", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoReLoadMap(int xgoMap);

	[DllImport("Xgo32.dll", EntryPoint="XgoRedrawMap", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoRedrawMap(int xgoMapID);

	[DllImport("Xgo32.dll", EntryPoint="XgoRedrawSelection", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoRedrawSelection(int xgoMapID);

	/// <summary>
	/// wTolerance is a ushort, so the tolerance ranges from 0 to 65535, unlike the int lDist of
	/// XgoSimplifyGeometries.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoReduceNumberOfPoints", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoReduceNumberOfPoints(int xgoMapID, int xgoObject, ushort wTolerance);

	[DllImport("Xgo32.dll", EntryPoint="XgoRemoveListFromList", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoRemoveListFromList(int xgoMapID, int xgoList, int xgoListToRemove);

	[DllImport("Xgo32.dll", EntryPoint="XgoRemoveObjectFromList", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoRemoveObjectFromList(int xgoMapID, int xgoList, int xgoObject);

	[DllImport("Xgo32.dll", EntryPoint="XgoRemoveObjectFromSelection", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoRemoveObjectFromSelection(int xgoMapID, int xgoObject);

	/// <summary>
	/// Takes the map and a field handle, as XgoFreeFields does; both work on the int from
	/// XgoGetFields or XgoFields_Create.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoSaveFields", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSaveFields(int xgoMapID, int xgohField);

	[DllImport("Xgo32.dll", EntryPoint="XgoSaveObjectAppearance", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSaveObjectAppearance(int xgoMapID, int xgoObject);

	[DllImport("Xgo32.dll", EntryPoint="XgoSaveObjectProtection", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSaveObjectProtection(int xgoMapID, int xgoObject);

	/// <summary>
	/// Returns the separator as an sbyte, so characters from 128 to 255 read as negative. Casting
	/// straight to char sign-extends, turning -23 into U+FFE9, while (char)(byte)value gives
	/// U+00E9.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoSeparator_Get", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern sbyte XgoSeparator_Get();

	/// <summary>
	/// Takes the new separator as an sbyte and returns an sbyte, so the value returned can be
	/// passed back later to restore the earlier setting; a char above 127 needs an unchecked cast,
	/// e.g. 0xE9 to -23.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoSeparator_Set", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern sbyte XgoSeparator_Set(sbyte cNewSeparator);

	/// <summary>
	/// Takes an int value, while XgoGetLogicalScaleValue returns a double, so a value read there is
	/// truncated toward zero when set here, e.g. 2500.7 becomes 2500.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoSetCurrentLogicalScaleValue", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSetCurrentLogicalScaleValue(int xgoMapID, int lNewValue);

	/// <summary>
	/// fValue is a double passed by value, the counterpart of XgoGetFieldNumericValue's out double
	/// for the same field handle and ID.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoSetFieldNumericValue", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSetFieldNumericValue(int xgoMapID, int xgohField, int lFieldID, double fValue);

	[DllImport("Xgo32.dll", EntryPoint="XgoSetFlushMode", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSetFlushMode(int xgoMapID, int bEnable);

	[DllImport("Xgo32.dll", EntryPoint="XgoSetMapCenterPoint", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSetMapCenterPoint(int xgoMapID, int lX, int lY);

	/// <summary>
	/// Takes uint type and subtype, a field ID and an int flag; XgoIsMemoryField reads the same
	/// setting back with the same first four arguments.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoSetMemoryField", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSetMemoryField(int xgoMapID, uint wType, uint wSubType, int xgoFieldID, int bSet);

	/// <summary>
	/// Takes and returns a ushort, so the earlier behaviour value comes back from the call itself
	/// and can be stored for a later restore.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoSetMessageBoxBehaviour", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern ushort XgoSetMessageBoxBehaviour(ushort wNewBehaviour);

	[DllImport("Xgo32.dll", EntryPoint="XgoSetMouseMode", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSetMouseMode(int lModeID, int lFlags);

	[DllImport("Xgo32.dll", EntryPoint="XgoSetObjectAltitude", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern ushort XgoSetObjectAltitude(int xgoMapID, int xgoObject, ushort wAltitude);

	[DllImport("Xgo32.dll", EntryPoint="XgoSetObjectID", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSetObjectID(int xgoMapID, int xgoObject, int xgoNewObjectID);

	/// <summary>
	/// wOrientation is a ushort, as in XgoImport_SetNextTextOrientation, so orientations share one
	/// width.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoSetObjectOrientation", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSetObjectOrientation(int xgoMapID, int xgoObject, ushort wOrientation);

	/// <summary>
	/// XgoSetSaveAppearancesStatus and XgoSetSaveProtectionStatus take an int flag, and their
	/// getters return int, so a saved status can be restored without a cast.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoSetSaveAppearancesStatus", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSetSaveAppearancesStatus(int xgoMapID, int bSet);

	[DllImport("Xgo32.dll", EntryPoint="XgoSetSaveProtectionStatus", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSetSaveProtectionStatus(int xgoMapID, int bSet);

	/// <summary>
	/// Takes the scale as a double. XgoGetScale writes the scale to an out double instead of
	/// returning it.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoSetScale", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSetScale(int xgoMapID, double fScaleValue);

	/// <summary>
	/// Takes a uint logical scale, an int value and an int refresh flag, unlike
	/// XgoChangeLogicalScale's uint redraw flag.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoSetScaleExt", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSetScaleExt(int xgoMapID, uint wLogScale, int lNewValue, int bRefresh);

	[DllImport("Xgo32.dll", EntryPoint="XgoSetSelectionProperties", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSetSelectionProperties(int xgoMapID, int lCode);

	[DllImport("Xgo32.dll", EntryPoint="XgoSetTempValtaVoWindow", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSetTempValtaVoWindow(int hWndParent);

	/// <summary>
	/// Takes the same uint type and subtype as the getter, plus an int flag whose parameter is
	/// named bVisible.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoSetTypeSubTypeProtection", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSetTypeSubTypeProtection(int xgoMapID, uint wType, uint wSubType, int bVisible);

	[DllImport("Xgo32.dll", EntryPoint="XgoSetTypeSubTypeSelectability", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSetTypeSubTypeSelectability(int xgoMapID, uint wType, uint wSubType, int bSelectable);

	[DllImport("Xgo32.dll", EntryPoint="XgoSetTypeSubTypeVisibility", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSetTypeSubTypeVisibility(int xgoMapID, uint wType, uint wSubType, int bVisible);

	/// <summary>
	/// Takes only a map and returns an int flag. XgoSheet_SetLocalFieldsVisibility takes the same
	/// int back.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoSheet_GetLocalFieldsVisibility", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSheet_GetLocalFieldsVisibility(int xgoMap);

	[DllImport("Xgo32.dll", EntryPoint="XgoSheet_SetLocalFieldsVisibility", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSheet_SetLocalFieldsVisibility(int xgoMap, int bVisible);

	/// <summary>
	/// bShow is an int, so a bool becomes 1 or 0 at the call site.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoShowObject", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoShowObject(int xgoMapID, int xgoObject, int bShow);

	[DllImport("Xgo32.dll", EntryPoint="XgoShowPalette", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoShowPalette(int xgoMapID, uint wPaletteNr);

	/// <summary>
	/// Takes an iterator, a filter, an int distance and a ushort reduce mode; the iterator and
	/// filter are both int handles, so swapping them compiles.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoSimplifyGeometries", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSimplifyGeometries(int xgoMapID, int xgoIterator, int xgoFilter, int lDist, ushort wReduceMode);

	[DllImport("Xgo32.dll", EntryPoint="XgoStartMapProjection", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoStartMapProjection(int xgoMapID);

	[DllImport("Xgo32.dll", EntryPoint="XgoSubQuery_Destroy", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSubQuery_Destroy(int xgoSubQuery);

	/// <summary>
	/// Takes no arguments; XgoSubTypeKind_GetNext takes the previous kind as an int, the type
	/// returned.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoSubTypeKind_GetFirst", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSubTypeKind_GetFirst();

	[DllImport("Xgo32.dll", EntryPoint="XgoSubTypeKind_GetNext", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSubTypeKind_GetNext(int lPreviousKind);

	/// <summary>
	/// Returns the family as ushort, the type that XgoSymbol_GetFirstFamily and
	/// XgoSymbol_GetNextFamily return and XgoSymbol_GetFirstSymbol takes, so family values need no
	/// casts among these calls.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoSymbol_GetFamilyID", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern ushort XgoSymbol_GetFamilyID(int lSymbolID);

	/// <summary>
	/// Returns a ushort family. XgoSymbol_GetNextFamily takes it back, and XgoSymbol_GetFirstSymbol
	/// takes it to start the int symbol walk that XgoSymbol_GetNextSymbol continues.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoSymbol_GetFirstFamily", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern ushort XgoSymbol_GetFirstFamily();

	[DllImport("Xgo32.dll", EntryPoint="XgoSymbol_GetFirstSymbol", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSymbol_GetFirstSymbol(ushort wFamily);

	[DllImport("Xgo32.dll", EntryPoint="XgoSymbol_GetNextFamily", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern ushort XgoSymbol_GetNextFamily(ushort wPrevFamily);

	[DllImport("Xgo32.dll", EntryPoint="XgoSymbol_GetNextSymbol", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSymbol_GetNextSymbol(int lSymbolID);

	[DllImport("Xgo32.dll", EntryPoint="XgoSymbol_IsClipart", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSymbol_IsClipart(int lSymbolID);

	/// <summary>
	/// Tab IDs are int values from XgoTabs_GetFirst, XgoTabs_GetNext or XgoTabs_GetCurrent, and
	/// most XgoTabs_ members take the map before the ID.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoTabs_Delete", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoTabs_Delete(int xgoMapID, int xgoTabID);

	[DllImport("Xgo32.dll", EntryPoint="XgoTabs_GetCurrent", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoTabs_GetCurrent(int xgoMapID);

	/// <summary>
	/// Both XgoTabs_GetFirst and XgoTabs_GetNext take lFlags, the latter after the previous tab ID.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoTabs_GetFirst", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoTabs_GetFirst(int xgoMapID, int lFlags);

	[DllImport("Xgo32.dll", EntryPoint="XgoTabs_GetNext", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoTabs_GetNext(int xgoMapID, int xgoTabID, int lFlags);

	/// <summary>
	/// Type and subtype are ushort here and in XgoTabs_SetVisibility, while the map-wide
	/// XgoGetTypeSubTypeVisibility uses uint.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoTabs_GetVisibility", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoTabs_GetVisibility(int xgoMapID, int xgoTabID, ushort wType, ushort wSubType);

	[DllImport("Xgo32.dll", EntryPoint="XgoTabs_IsVisible", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoTabs_IsVisible(int xgoMapID, int xgoTabID);

	/// <summary>
	/// XgoTabs_None, XgoTabs_Refresh and XgoTabs_UpdateInterface take only the map ID.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoTabs_None", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoTabs_None(int xgoMapID);

	[DllImport("Xgo32.dll", EntryPoint="XgoTabs_Record", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoTabs_Record(int xgoMapID, int xgoTabID);

	[DllImport("Xgo32.dll", EntryPoint="XgoTabs_Refresh", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoTabs_Refresh(int xgoMapID);

	[DllImport("Xgo32.dll", EntryPoint="XgoTabs_SetCurrent", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoTabs_SetCurrent(int xgoMapID, int xgoTabID);

	[DllImport("Xgo32.dll", EntryPoint="XgoTabs_SetVisibility", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoTabs_SetVisibility(int xgoMapID, int xgoTabID, ushort wType, ushort wSubType, int bVisible);

	[DllImport("Xgo32.dll", EntryPoint="XgoTabs_UpdateInterface", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoTabs_UpdateInterface(int xgoMapID);

	/// <summary>
	/// Parameters here are named XgoMap and ThemeKind with capitals, which does not affect
	/// marshalling. Three ushorts precede the int kind, so mixing up their order compiles.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoTheme_AddLayer", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoTheme_AddLayer(int XgoMap, ushort wAssocType, ushort wAssocSubType, ushort wType, int ThemeKind);

	/// <summary>
	/// XgoTheme_Apply takes only the theme. XgoTheme_ApplyExt adds a ushort minimum and maximum
	/// scale, so scales from the int XgoGetLogicalScale need casts.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoTheme_Apply", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoTheme_Apply(int XgoTheme);

	[DllImport("Xgo32.dll", EntryPoint="XgoTheme_ApplyExt", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoTheme_ApplyExt(int XgoTheme, ushort wMinScale, ushort wMaxScale);

	[DllImport("Xgo32.dll", EntryPoint="XgoTheme_Destroy", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoTheme_Destroy(int XgoTheme);

	/// <summary>
	/// Takes ushort type and layer with an int kind. XgoTheme_GetFromIDExt adds a ushort logical
	/// scale at the end.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoTheme_GetFromID", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoTheme_GetFromID(int XgoMap, ushort wType, ushort wLayer, int ThemeKind);

	[DllImport("Xgo32.dll", EntryPoint="XgoTheme_GetFromIDExt", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoTheme_GetFromIDExt(int XgoMap, ushort wType, ushort wLayer, int ThemeKind, ushort wLogScale);

	/// <summary>
	/// XgoTheme_GetKind returns an int, and XgoTheme_SetKind takes one, so a kind can be copied
	/// without casts.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoTheme_GetKind", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoTheme_GetKind(int XgoTheme);

	[DllImport("Xgo32.dll", EntryPoint="XgoTheme_RemoveLayer", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoTheme_RemoveLayer(int XgoTheme);

	[DllImport("Xgo32.dll", EntryPoint="XgoTheme_SetKind", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoTheme_SetKind(int XgoTheme, int ThemeKind);

	/// <summary>
	/// The toolbar is a window handle as int. XgoToolbar_Dock adds a uint side, and XgoToolbar_Show
	/// an int flag.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoToolbar_Delete", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoToolbar_Delete(int hWndBar);

	[DllImport("Xgo32.dll", EntryPoint="XgoToolbar_Dock", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoToolbar_Dock(int hWndBar, uint iDockSide);

	[DllImport("Xgo32.dll", EntryPoint="XgoToolbar_Show", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoToolbar_Show(int hWndBar, int bShow);

	/// <summary>
	/// Returns an int code from the host, with no map argument. It is distinct from the uint
	/// XgoDataExchange_GetLastError and from the Win32 value captured by SetLastError.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoTopoGetLastError", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoTopoGetLastError();

	/// <summary>
	/// Union IDs come from this call and XgoTopo_GetNextUnionInfo. XgoTopo_ObjectListUnion,
	/// UIGetFieldID, UIGetList, UIGetFilter, UIGetName and UIGetTypeSubType take the map and that
	/// ID.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoTopo_GetFirstUnionInfo", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoTopo_GetFirstUnionInfo(int xgoMapID);

	[DllImport("Xgo32.dll", EntryPoint="XgoTopo_GetNextUnionInfo", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoTopo_GetNextUnionInfo(int xgoMapID, int lPrevUnionID);

	[DllImport("Xgo32.dll", EntryPoint="XgoTopo_ObjectListUnion", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoTopo_ObjectListUnion(int xgoMapID, int lid);

	[DllImport("Xgo32.dll", EntryPoint="XgoTopo_UIGetFieldID", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoTopo_UIGetFieldID(int xgoMapID, int lUnionID);

	[DllImport("Xgo32.dll", EntryPoint="XgoTopo_UIGetList", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoTopo_UIGetList(int xgoMapID, int lUnionID);

	/// <summary>
	/// The map-level form of XgoContext_TransfertListToSelection. It takes a map instead of a
	/// context, and its name is spelt Transfer.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoTransferListToSelection", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoTransferListToSelection(int xgoMapID, int xgoList);

	[DllImport("Xgo32.dll", EntryPoint="XgoUnloadObjectFromMap", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoUnloadObjectFromMap(int xgoMap, int xgoObject);

	[DllImport("Xgo32.dll", EntryPoint="XgoUnloadObjectsFromMap", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoUnloadObjectsFromMap(int xgoMap, int xgoIterator);

	[DllImport("Xgo32.dll", EntryPoint="XgoUnloadVALTAVO", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoUnloadVALTAVO();

	[DllImport("Xgo32.dll", EntryPoint="XgoUnlockScreen", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoUnlockScreen(int xgoMapID);

	/// <summary>
	/// XgoUpdateGlobalView and XgoUpdateMap take only the map ID.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoUpdateGlobalView", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoUpdateGlobalView(int xgoMapID);

	[DllImport("Xgo32.dll", EntryPoint="XgoUpdateMap", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoUpdateMap(int xgoMapID);

	/// <summary>
	/// Takes ushort type and layer. XgoVLayer_GetPropertyField adds a uint property ID, the only
	/// uint argument among the XgoVLayer_ members.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoVLayer_AddPropertyFields", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoVLayer_AddPropertyFields(int xgoMap, ushort wType, ushort wLayer);

	[DllImport("Xgo32.dll", EntryPoint="XgoVLayer_EditParameters", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoVLayer_EditParameters(int xgoMap, ushort wType, ushort wSubType, ushort wLogScale);

	/// <summary>
	/// XgoVLayer_GetKind returns an int kind, while XgoVLayer_SetKind takes a ushort, so writing
	/// back a value read here needs a cast that keeps the low 16 bits.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoVLayer_GetKind", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoVLayer_GetKind(int xgoMap, ushort wType, ushort wLayer, ushort wLogScale);

	[DllImport("Xgo32.dll", EntryPoint="XgoVLayer_GetLegendID", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoVLayer_GetLegendID(int xgoMap, ushort wType, ushort wLayer);

	/// <summary>
	/// Returns a uint count for a ushort type and subtype.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoVLayer_GetNumberOf", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern uint XgoVLayer_GetNumberOf(int xgoMap, ushort wType, ushort wSubType);

	/// <summary>
	/// Takes type, layer and logical scale as ushorts and returns an int size;
	/// XgoVLayer_EditParameters takes the same three.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoVLayer_GetParametersSize", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoVLayer_GetParametersSize(int xgoMap, ushort wType, ushort wLayer, ushort wLogScale);

	[DllImport("Xgo32.dll", EntryPoint="XgoVLayer_GetPropertyField", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoVLayer_GetPropertyField(int xgoMap, ushort wType, ushort wLayer, uint xgoVLayPropID);

	[DllImport("Xgo32.dll", EntryPoint="XgoVLayer_IsUnique", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoVLayer_IsUnique(int xgoMap, ushort wType, ushort wLayer);

	[DllImport("Xgo32.dll", EntryPoint="XgoVLayer_Remove", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoVLayer_Remove(int xgoMap, ushort wType, ushort wLayer);

	[DllImport("Xgo32.dll", EntryPoint="XgoVLayer_SetKind", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoVLayer_SetKind(int xgoMap, ushort wType, ushort wLayer, ushort wLogScale, ushort wKind);

	/// <summary>
	/// Takes the minimum and maximum as ushorts. A logical scale from the int XgoGetLogicalScale
	/// needs a cast for each.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoVLayer_SetLogScales", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoVLayer_SetLogScales(int xgoMap, ushort wType, ushort wLayer, ushort wMinLogScale, ushort wMaxLogScale);

	[DllImport("Xgo32.dll", EntryPoint="XgoVLayer_SetUnique", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoVLayer_SetUnique(int xgoMap, ushort wType, ushort wLayer, int bUnique);

	/// <summary>
	/// XgoZoomOnList takes a list handle, XgoZoomOnObject an object handle; both are int.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoZoomOnList", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoZoomOnList(int xgoMapID, int xgoList);

	[DllImport("Xgo32.dll", EntryPoint="XgoZoomOnObject", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoZoomOnObject(int xgoMapID, int xgoObject);

	// Called by the IXgoApi members that XgoApi.cs, XgoApi.MapsTypesMenus.cs, XgoApi.ObjectsAppearances.cs and
	// XgoApi.FieldsListsQueries.cs add.
	[DllImport("Xgo32.dll", EntryPoint="XgoAddField", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoAddField(int geoMap, uint wType, uint wSubType, string szFieldName, ushort wFieldKind);

	/// <summary>
	/// Takes the type and subtype by name as strings, while most other type calls take numbers. The
	/// marshaller converts each string to a temporary ANSI copy and frees it when the call returns.
	/// wKind is an int here but a ushort in XgoAddField's wFieldKind.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoAddSubType", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoAddSubType(int geoMap, string szType, string szSubType, int wKind);

	/// <summary>
	/// Has the arguments of XgoAddSubType plus an int w3DKind, the same extra argument
	/// XgoAddTypeExt adds to XgoAddType.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoAddSubTypeExt", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoAddSubTypeExt(int geoMap, string szType, string szSubType, int wKind, int w3DKind);

	/// <summary>
	/// Takes a subtype name as well as the type name, the same argument list as XgoAddSubType; only
	/// the entry point differs.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoAddType", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoAddType(int geoMap, string szType, string szSubType, int wKind);

	[DllImport("Xgo32.dll", EntryPoint="XgoAddTypeExt", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoAddTypeExt(int geoMap, string szType, string szSubType, int wKind, int w3DKind);

	/// <summary>
	/// lpxgoAdds is a raw byte pointer, so the marshaller does no layout: the caller builds lNbAdd
	/// records in a pinned buffer, and their size is set by the host, not by any type declared
	/// here. XgoRemoveTypeSubTypeFields, by contrast, takes a typed GEOTSTFNODE pointer.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoAddTypeSubTypeFields", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoAddTypeSubTypeFields(int geoMap, byte* lpxgoAdds, int lNbAdd);

	/// <summary>
	/// XgoAppClose and XgoAppInitialize take no arguments and return int, so no instance value
	/// passes between them.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoAppClose", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoAppClose();

	[DllImport("Xgo32.dll", EntryPoint="XgoAppInitialize", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoAppInitialize();

	/// <summary>
	/// lprcClip is by reference, so the host gets an address rather than the rectangle's fields on
	/// the stack. The window and device context go as plain ints.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoApp_Draw", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoApp_Draw(int xgoApp, int hWnd, int hDC, ref TalviBex.WINRECT lprcClip);

	/// <summary>
	/// lpFontName is a raw sbyte pointer with its size in lSize, so the caller pins or stackallocs
	/// the buffer. It converts the result back itself, e.g. with Marshal.PtrToStringAnsi, which
	/// stops at the first zero byte.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoApp_GetFont", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoApp_GetFont(int xgoApp, sbyte* lpFontName, int lSize);

	/// <summary>
	/// Under the default ANSI marshalling, characters the system code page cannot represent become
	/// a best-fit or '?' character without an error, so such a font name reaches the host altered.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoApp_SetFont", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoApp_SetFont(int xgoApp, string lpFontName);

	/// <summary>
	/// Takes nine arguments in three widths: ints for the map, object and flags; ushorts for the
	/// two ratios and two logical scales; and a double scale. The ratios are integers, unlike
	/// XgoApp_SetRatios's doubles, so 1.5 cast to ushort becomes 1.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoAssociatePictureToObject", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoAssociatePictureToObject(int geoMap, int xgoObject, string szPictFileName, ushort wXRatio, ushort wYRatio, double fScale, ushort wMinLogScale, ushort wMaxLogScale, int lFlags);

	/// <summary>
	/// Identifies the field by uint type and subtype and a numeric field ID, with only the new name
	/// as a string, unlike the type and subtype renames, which take names throughout.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoChangeFieldName", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoChangeFieldName(int geoMap, uint wType, uint wSubType, int xgoField, string szNewFieldName);

	/// <summary>
	/// Takes every argument by name as a string, so no type or subtype number is needed;
	/// XgoChangeTypeName drops the subtype.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoChangeSubTypeName", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoChangeSubTypeName(int geoMap, string szType, string szSubType, string szNewSubType);

	[DllImport("Xgo32.dll", EntryPoint="XgoChangeTypeName", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoChangeTypeName(int geoMap, string szType, string szNewTypeName);

	/// <summary>
	/// Returns the int coding handle that the other XgoCoding_ members take; the file name string
	/// is converted to ANSI for the call only.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoCoding_Create", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoCoding_Create(string szFileName);

	/// <summary>
	/// Takes the handle, a search string and int flags; results are read afterwards by index
	/// through XgoCoding_GetItem, GetObject and GetStreetObjects.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoCoding_Find", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoCoding_Find(int xgoCoding, string szData, int lFlags);

	/// <summary>
	/// lpXgoCodingData is an out structure, so the compiler treats the variable as assigned after
	/// the call whatever the host wrote into it.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoCoding_GetItem", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoCoding_GetItem(int xgoCoding, int lIndice, out TalviBex.GEOCODINGDATA lpXgoCodingData);

	/// <summary>
	/// xgoPoint goes by value, so its fields travel in the argument list and the host cannot change
	/// the caller's copy. lprcClient is passed by reference, the only argument through which the
	/// host could write back.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoComputeDrawingParameters", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoComputeDrawingParameters(int geoMap, TalviBex.GEOPOINT xgoPoint, double fScale, int hWnd, ref TalviBex.WINRECT lprcClient);

	/// <summary>
	/// The scale comes back through lpfScaleValue, a ref double that the host writes directly, as
	/// double needs no conversion. XgoComputeScaleFromRectExt returns the scale as its double
	/// result instead and has no status int.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoComputeScaleFromRect", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoComputeScaleFromRect(int geoMap, ref TalviBex.GEORECT lpXgoRect, ref double lpfScaleValue);

	/// <summary>
	/// The window rectangle and a device context as int take part in the result. The return value
	/// is the scale itself, read from a floating-point register, so it carries no separate status.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoComputeScaleFromRectExt", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern double XgoComputeScaleFromRectExt(int geoMap, ref TalviBex.GEORECT lpxgoRect, ref TalviBex.WINRECT lprcWinRect, int hDCDestination);

	/// <summary>
	/// The one declaration returning System.IntPtr, so its width follows the process: 4 bytes in a
	/// 32-bit process and 8 in a 64-bit one, unlike the int results elsewhere.
	/// XgoFieldList_GetItem's sbyte* is the other pointer-sized return.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoConnect", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern System.IntPtr XgoConnect();

	/// <summary>
	/// lpPoints is a raw GEOPOINT3D pointer, which compiles only because GEOPOINT3D is an unmanaged
	/// type. The caller pins or stackallocs that array for the call. pdwNrPoints goes by reference,
	/// so the host can write a count back into the caller's uint.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoConstraint_Apply", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoConstraint_Apply(int xgoConstraintInst, int geoMap, ref TalviBex.GEOPOINT3D lpxgoPoint, ref TalviBex.GEOPOINT3D lpPreviousPoint, TalviBex.GEOPOINT3D* lpPoints, ref uint pdwNrPoints, int lFlags);

	/// <summary>
	/// Finds a constraint by name and returns the int instance that XgoConstraint_Activate, Apply,
	/// Setup and GetName take.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoConstraint_Get", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoConstraint_Get(string szConstraintName);

	/// <summary>
	/// Returns uint and writes the name through a raw sbyte pointer. The instance is the same int
	/// that XgoConstraint_Get and the enumeration return.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoConstraint_GetName", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint XgoConstraint_GetName(int xgoConstraintInst, sbyte* szName);

	/// <summary>
	/// All four GEOPOINT3D arguments are declared out, so callers may pass unassigned locals and
	/// the compiler treats each as filled afterwards. XgoConstraint_Apply is the member that passes
	/// points in, by ref and through a pointer.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoConstraint_GetPoint", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoConstraint_GetPoint(int geoMap, ushort wMode, out TalviBex.GEOPOINT3D lpxgoPointToTransform, out TalviBex.GEOPOINT3D lpxgoPreviousPoint, out TalviBex.GEOPOINT3D lpxgoTransformedPoint, out TalviBex.GEOPOINT3D lpxgoMorePoints);

	/// <summary>
	/// Takes the instance, the map and a setup string, with flags last; the instance comes before
	/// the map here, as in XgoConstraint_Apply.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoConstraint_Setup", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoConstraint_Setup(int xgoConstraintInst, int geoMap, string szSetupString, int lFlags);

	/// <summary>
	/// Takes an iterator kind as ushort and an ID as int, then uint type and subtype.
	/// lpxgoResultList is a ref int the host can write into the caller's variable, and
	/// lpxgoTolValue passes a GEOUNIT tolerance by reference.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoCreateIntersections", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoCreateIntersections(int geoMap, ushort wIteratorKind, int lIteratorID, uint wType, uint wSubType, ref int lpxgoResultList, int lFlags, ref TalviBex.GEOUNIT lpxgoTolValue);

	/// <summary>
	/// lpWidthCoords is a System.Drawing.Point, whose two int fields match a Win32 POINT.
	/// lpdNewWidth is a ref ushort, the width type XgoApp_SetPrimaryWidth takes.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoCtl_Width", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoCtl_Width(int hWndParent, ref System.Drawing.Point lpWidthCoords, ref ushort lpdNewWidth);

	/// <summary>
	/// XgoDB_ExecConfig and XgoDB_ExecQuery take the map, an int source and a name string; the
	/// Execute forms add parameter counts and strings.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoDB_ExecConfig", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDB_ExecConfig(int geoMap, int lSource, string lpConfigName);

	[DllImport("Xgo32.dll", EntryPoint="XgoDB_ExecQuery", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDB_ExecQuery(int geoMap, int lSource, string lpQueryName);

	/// <summary>
	/// Takes an int count and a single string, so all parameters travel in one ANSI string whose
	/// layout is up to the caller and host.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoDB_ExecQueryText", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDB_ExecQueryText(int geoMap, int lSource, string lpQueryName, int lNbParams, string lpParameters);

	/// <summary>
	/// The names travel in one string and the values in another, with lNrParams passed separately.
	/// XgoDB_ExecuteQuery takes the same six arguments in the same order.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoDB_ExecuteConfig", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDB_ExecuteConfig(int geoMap, int lSource, string lpConfigName, int lNrParams, string lpParamNames, string lpParamValues);

	[DllImport("Xgo32.dll", EntryPoint="XgoDB_ExecuteQuery", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDB_ExecuteQuery(int geoMap, int lSource, string lpQueryName, int lNrParams, string lpParamNames, string lpParamValues);

	/// <summary>
	/// lpKeys is a raw sbyte pointer rather than a string, so the bytes reach the host exactly as
	/// the caller laid them out, zero bytes included. A string argument would end where the host
	/// meets its first zero.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoDB_TransferToXgoList", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoDB_TransferToXgoList(int geoMap, int lNbKeys, sbyte* lpKeys);

	/// <summary>
	/// Takes three strings, then an int object ID and an int action kind; the three strings are all
	/// string-typed, so their order is checked only by the host.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoDB_Update", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDB_Update(int geoMap, string lpConfigName, string lpTableName, string lpKeyValue, int lObjectID, int lActionKind);

	/// <summary>
	/// Has the same three arguments, map, text key and flags, as XgoUpdateObjectFromDB.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoDB_UpdateObject", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDB_UpdateObject(int geoMap, string szTextKey, int lFlags);

	/// <summary>
	/// Returns uint and writes the name through a raw sbyte pointer. XgoDataExchange_GetConnectName
	/// has the same shape for connect IDs.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoDataExchange_GetConfigName", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint XgoDataExchange_GetConfigName(int xgoConfigID, sbyte* szConfigName);

	[DllImport("Xgo32.dll", EntryPoint="XgoDataExchange_GetConnectName", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint XgoDataExchange_GetConnectName(int xgoConnectID, sbyte* szConfigName);

	/// <summary>
	/// dwFlags is a uint, as in XgoDataExchange_ExecuteConfig; the file name string goes as a
	/// temporary ANSI copy.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoDataExchange_ImportConfigs", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDataExchange_ImportConfigs(int geoMap, string szXMLFileName, uint dwFlags);

	/// <summary>
	/// XgoDisplayMessage and XgoDisplayMessageInBox take the same map and string, so only the entry
	/// point chooses between them.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoDisplayMessage", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDisplayMessage(int geoMap, string szMessage);

	[DllImport("Xgo32.dll", EntryPoint="XgoDisplayMessageInBox", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDisplayMessageInBox(int geoMap, string szMessage);

	/// <summary>
	/// Both doubles are by reference, internal first and real second. XgoDoubleToDist takes them
	/// the other way round, so swapping the calls without swapping the arguments compiles and
	/// passes each value in the other's place.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoDistToDouble", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDistToDouble(int geoMap, ref double lpfInternalDist, ref double lpfRealDist, uint wTransform);

	/// <summary>
	/// lDist is an int, while XgoStringToDist writes its result to a ref uint, so a round trip
	/// through text needs a cast, and a distance above 2147483647 cannot be passed here.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoDistToString", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoDistToString(int geoMap, int lDist, sbyte* szText, uint wTransform);

	[DllImport("Xgo32.dll", EntryPoint="XgoDoubleToDist", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDoubleToDist(int geoMap, ref double lpfRealDist, ref double lpfInternalDist, uint wTransform);

	/// <summary>
	/// rcDraw is by reference, xgoPoint by value and fScale a double. The device context is an int,
	/// as in XgoMapPreview_DrawInDC.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoDrawMapInGraphics", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDrawMapInGraphics(int xgoMapID, int hDC, ref TalviBex.WINRECT rcDraw, TalviBex.GEOPOINT xgoPoint, double fScale, int lFlags);

	/// <summary>
	/// Has XgoDrawMapInGraphics's arguments with an X and Y double ratio inserted before the flags.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoDrawMapInGraphicsWithRatios", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoDrawMapInGraphicsWithRatios(int xgoMapID, int hDC, ref TalviBex.WINRECT rcDraw, TalviBex.GEOPOINT xgoPoint, double fScale, double fXRatio, double fYRatio, int lFlags);

	/// <summary>
	/// Both GEOTSTFNODE arguments go by value, so the host cannot change the caller's copies. The
	/// moved node precedes the insertion node, and bInsertAfter is an int flag.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoExportFieldSets_CopyField", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoExportFieldSets_CopyField(int geoMap, string szExportSet, TalviBex.GEOTSTFNODE lpxgoTSTFMovedNode, TalviBex.GEOTSTFNODE lpxgoTSTFInsertNode, int bInsertAfter);

	/// <summary>
	/// Takes the new set name and a model name as strings.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoExportFieldSets_Create", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoExportFieldSets_Create(int geoMap, string szNewExportSet, string szModel);

	[DllImport("Xgo32.dll", EntryPoint="XgoExportFieldSets_Delete", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoExportFieldSets_Delete(int geoMap, string szExportSet);

	[DllImport("Xgo32.dll", EntryPoint="XgoExportFieldSets_Exists", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoExportFieldSets_Exists(int geoMap, string szExportSet);

	/// <summary>
	/// XgoExportFieldSets_GetNext has the same arguments as GetFirst and no separate previous-name
	/// argument, so one buffer and one lSize can serve both calls.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoExportFieldSets_GetFirst", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoExportFieldSets_GetFirst(int geoMap, sbyte* szExportSet, int lSize);

	[DllImport("Xgo32.dll", EntryPoint="XgoExportFieldSets_GetNext", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoExportFieldSets_GetNext(int geoMap, sbyte* szExportSet, int lSize);

	/// <summary>
	/// XgoExportFieldSets_IsExported and XgoExportFieldSets_SetExported take the node by value; the
	/// setter adds an int flag.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoExportFieldSets_IsExported", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoExportFieldSets_IsExported(int geoMap, string szExportSet, TalviBex.GEOTSTFNODE lpxgoTSTFNode);

	[DllImport("Xgo32.dll", EntryPoint="XgoExportFieldSets_RemoveField", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoExportFieldSets_RemoveField(int geoMap, string szExportSet, TalviBex.GEOTSTFNODE lpxgoTSTFRemoveNode);

	[DllImport("Xgo32.dll", EntryPoint="XgoExportFieldSets_SetExported", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoExportFieldSets_SetExported(int geoMap, string szExportSet, TalviBex.GEOTSTFNODE lpxgoTSTFNode, int bExported);

	/// <summary>
	/// Format and range are both ushort, so swapping them compiles.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoExportObjects", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoExportObjects(int geoMap, string szExportFile, ushort wFormat, ushort wRange);

	/// <summary>
	/// Takes a format as ushort, a field set name, an iterator kind and ID as in
	/// XgoIterator_Create, and text options by reference.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoExportObjectsExt", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoExportObjectsExt(int geoMap, string szExportFile, ushort wFormat, string szExportFieldSet, ushort wIteratorKind, int lIteratorID, ref TalviBex.GEOTEXTOPTIONS lpxgoTextOptions);

	/// <summary>
	/// Takes the field's map, uint type, subtype and field ID, then the window data: parent as int,
	/// rcWindow by reference, a uint style, the instance as int and a ushort control ID. hWndCtl in
	/// the other XgoFieldCtl_ members is an int window handle.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFieldCtl_Create", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFieldCtl_Create(int geoMap, uint wType, uint wSubType, int xgoFieldID, int hWndParent, ref TalviBex.WINRECT rcWindow, uint dwStyle, int hInstance, ushort wCtlID);

	/// <summary>
	/// lpfValue is an out double that the host writes straight into the caller's variable.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFieldCtl_GetNumericValue", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFieldCtl_GetNumericValue(int geoMap, uint wType, uint wSubType, int xgoFieldID, int hWndCtl, out double lpfValue);

	/// <summary>
	/// wMaxSize is a ushort, so the buffer limit cannot exceed 65535 bytes; XgoFieldCtl_GetDataSize
	/// returns that same type.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFieldCtl_GetTextValue", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoFieldCtl_GetTextValue(int geoMap, uint wType, uint wSubType, int xgoFieldID, int hWndCtl, sbyte* szText, ushort wMaxSize);

	[DllImport("Xgo32.dll", EntryPoint="XgoFieldCtl_SetTextValue", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFieldCtl_SetTextValue(int geoMap, uint wType, uint wSubType, int xgoFieldID, int hWndCtl, string szText);

	/// <summary>
	/// The size comes before the buffer here and is a uint, and the uint result can be compared
	/// with dwExtraTextSize without a cast.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFieldExtraData_GetText", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint XgoFieldExtraData_GetText(int geoMap, uint wType, uint wSubType, int xgoFieldID, uint dwExtraTextSize, sbyte* szExtraText);

	[DllImport("Xgo32.dll", EntryPoint="XgoFieldExtraData_SetText", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFieldExtraData_SetText(int geoMap, uint wType, uint wSubType, int xgoFieldID, string szExtraText);

	/// <summary>
	/// Takes the list handle, a string and an int flag; XgoFieldList_HasItem takes the same list
	/// and string.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFieldList_AddItem", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFieldList_AddItem(int xgoFieldList, string lpString, int bCheckExists);

	/// <summary>
	/// Takes no map and no flags, only a pinned byte buffer and its int length, the same byte* form
	/// XgoGetFieldExtraData fills.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFieldList_CreateFromExtradata", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoFieldList_CreateFromExtradata(byte* lpExtraData, int lSize);

	/// <summary>
	/// Writes the item through a raw sbyte pointer with no size argument, at the index form
	/// XgoFieldList_GetItem uses.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFieldList_ExtractItem", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoFieldList_ExtractItem(int xgoFieldList, int lIndex1, sbyte* lpItem);

	/// <summary>
	/// Writes the list's data through a raw byte pointer with no size argument.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFieldList_GetDataExt", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoFieldList_GetDataExt(int xgoFieldList, byte* lpData);

	/// <summary>
	/// Returns a raw sbyte pointer into host memory. The marshaller neither converts nor frees a
	/// pointer return, so reading the text and handling its lifetime are left to the caller.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFieldList_GetItem", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* XgoFieldList_GetItem(int xgoFieldList, int lIndex1);

	[DllImport("Xgo32.dll", EntryPoint="XgoFieldList_HasItem", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFieldList_HasItem(int xgoFieldList, string lpString);

	/// <summary>
	/// Writes the text through a raw sbyte pointer. XgoField_TextToNumeric goes the other way,
	/// taking the text as a string and returning the number through a ref double.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoField_NumericToText", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoField_NumericToText(int geoMap, uint wType, uint wSubType, int xgoFieldID, double fValue, sbyte* szText);

	[DllImport("Xgo32.dll", EntryPoint="XgoField_TextToNumeric", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoField_TextToNumeric(int geoMap, uint wType, uint wSubType, int xgoFieldID, string szText, ref double lpfValue);

	/// <summary>
	/// Both outputs are uint, the type XgoGetTypeNumber and XgoGetSubTypeNumber return, so they
	/// feed the uint type parameters directly.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFields_GetTypeSubType", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFields_GetTypeSubType(int geoMapID, int hFields, out uint uiType, out uint uiSubType);

	/// <summary>
	/// The origin point is by reference, and the distance and flags are ints; XgoFindPoint3D has
	/// the same shape with a GEOPOINT3D.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFindPoint", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFindPoint(int geoMap, ref TalviBex.GEOPOINT lpxgoOrgPoint, int lDistance, int lFlags);

	[DllImport("Xgo32.dll", EntryPoint="XgoFindPoint3D", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFindPoint3D(int geoMap, ref TalviBex.GEOPOINT3D lpxgoOrgPoint3D, int lDistance, int lFlags);

	/// <summary>
	/// The point goes by value and the count is a ushort, unlike the uint counts of the other flash
	/// calls.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFlashArrow", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFlashArrow(int geoMap, TalviBex.GEOPOINT xgoPoint, ushort wNrTimes);

	/// <summary>
	/// Takes the rect and point by reference and uint type and subtype. XgoFloodFill_Start takes a
	/// rect and a filter instead, and either handle then goes to XgoFloodFill_Do and End.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoFloodFill_Create", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFloodFill_Create(int geoMap, ref TalviBex.GEORECT lpxgoRect, ref TalviBex.GEOPOINT lpxgoPoint, uint wType, uint wSubType, int lFlags);

	[DllImport("Xgo32.dll", EntryPoint="XgoFloodFill_Do", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFloodFill_Do(int xgoFloodFill, ref TalviBex.GEOPOINT lpxgoPoint, uint wType, uint wSubType, int lFlags);

	[DllImport("Xgo32.dll", EntryPoint="XgoFloodFill_Start", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoFloodFill_Start(int geoMap, ref TalviBex.GEORECT lpxgoRect, int xgoFilter);

	/// <summary>
	/// The coordinates go in and out through the one ref GEOGEODETIC, since no other output
	/// argument exists; XgoGeodetic_ToWGS84 has the same shape.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGeodetic_FromWGS84", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGeodetic_FromWGS84(int xgoGeodetic, ref TalviBex.GEOGEODETIC lpXgoGeodetic);

	[DllImport("Xgo32.dll", EntryPoint="XgoGeodetic_GetID", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGeodetic_GetID(int xgoGeodeticInfo, out ushort lpwGeodID);

	/// <summary>
	/// Takes a ushort geodetic ID, the type XgoGeodetic_GetID writes, and a raw sbyte pointer for
	/// the parameters.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGeodetic_GetInfo", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoGeodetic_GetInfo(ushort wGeodeticID, sbyte* lpGeodeticParams);

	[DllImport("Xgo32.dll", EntryPoint="XgoGeodetic_ToWGS84", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGeodetic_ToWGS84(int xgoGeodeticInfo, ref TalviBex.GEOGEODETIC lpXgoGeodetic);

	/// <summary>
	/// Returns a ushort unit, while XgoGetAngleUnitInfo takes its unit as int, so the value widens
	/// without a cast.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetAngleUnitFromText", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern ushort XgoGetAngleUnitFromText(string szUnit);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetAngleUnitInfo", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetAngleUnitInfo(int lUnit, out TalviBex.GEOUNITINFO lpxgoUnit);

	/// <summary>
	/// Returns uint and fills a GEOBIFIELDS out structure for an object.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetBuiltInFields", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern uint XgoGetBuiltInFields(int geoMap, int xgoObject, out TalviBex.GEOBIFIELDS lpxgoBIFields);

	/// <summary>
	/// Returns a ushort and fills a raw byte buffer with no size argument. XgoSetFieldExtraData
	/// takes its size as ushort, so extra data never exceeds 65535 bytes in this form.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetFieldExtraData", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern ushort XgoGetFieldExtraData(int geoMap, uint wType, uint wSubType, int lFieldID, byte* lpExtraData);

	/// <summary>
	/// Looks the field up by name; XgoGetFieldKindExt takes a field ID instead.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetFieldKind", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetFieldKind(int geoMap, uint wType, uint wSubType, string szFieldName);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetFieldName", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoGetFieldName(int geoMap, uint wType, uint wSubType, int xgoFieldID, sbyte* szFieldName);

	/// <summary>
	/// Returns an int field ID for a name, the form the field ID parameters take.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetFieldNumber", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetFieldNumber(int geoMap, uint wType, uint wSubType, string szFieldName);

	/// <summary>
	/// lpfValue is an out double written straight into the caller's variable;
	/// XgoSetFieldNumericValue takes the value back by value.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetFieldNumericValue", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetFieldNumericValue(int geoMap, int xgohField, int lFieldID, out double lpfValue);

	/// <summary>
	/// Writes text through a raw sbyte pointer with no size argument and takes int flags last.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetFieldTextValueExt", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoGetFieldTextValueExt(int geoMap, int xgohField, int lFieldID, sbyte* lpValue, int lFlags);

	/// <summary>
	/// Writes raw bytes into a pinned buffer whose length goes in lSize; XgoSetFieldValue takes the
	/// same pair.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetFieldValue", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoGetFieldValue(int geoMap, int xgohField, int lFieldID, byte* lpValue, int lSize);

	/// <summary>
	/// Fills a GEOUNITINFO out structure. XgoGetNextAngleUnit takes that structure first and the
	/// previous unit second; the print, square and plain unit walks follow the same shape.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetFirstAngleUnit", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetFirstAngleUnit(out TalviBex.GEOUNITINFO lpxgoUnitInfo);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetFirstPrintUnit", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetFirstPrintUnit(out TalviBex.GEOUNITINFO lpxgoUnitInfo);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetFirstSquareUnit", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetFirstSquareUnit(out TalviBex.GEOUNITINFO lpxgoUnitInfo);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetFirstUnit", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetFirstUnit(out TalviBex.GEOUNITINFO lpxgoUnitInfo);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetLIntInfoName", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoGetLIntInfoName(int geoMap, int liiID, sbyte* lpszName);

	/// <summary>
	/// Returns the centre as an out GEOPOINT, while XgoSetMapCenterPoint takes two ints.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetMapCenterPoint", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetMapCenterPoint(int geoMap, out TalviBex.GEOPOINT lpxgoPoint);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetMapColorPalette", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetMapColorPalette(int geoMap);

	/// <summary>
	/// Reads information for a file by path, while XgoGetMapInfos fills the same structure for an
	/// open map.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetMapFileInfos", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetMapFileInfos(string szMapFile, out TalviBex.GEOMAP_INFORMATIONS lpMapInfos);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetMapFileName", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoGetMapFileName(int geoMap, sbyte* szMapFileName);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetMapInfos", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetMapInfos(int geoMap, out TalviBex.GEOMAP_INFORMATIONS lpMapInfos);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetMapName", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoGetMapName(int geoMap, sbyte* szMapName);

	/// <summary>
	/// Fills an out GEORECT for the map.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetMapRect", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetMapRect(int geoMap, out TalviBex.GEORECT lpxgoRect);

	/// <summary>
	/// lpfValue is an out double; the text and raw forms of memory field values use raw pointers.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetMemoryFieldNumericValue", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetMemoryFieldNumericValue(int geoMap, int xgoObject, int lFieldID, out double lpfValue);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetMemoryFieldTextValue", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoGetMemoryFieldTextValue(int geoMap, int xgoObject, int lFieldID, sbyte* lpValue);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetMemoryFieldValue", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoGetMemoryFieldValue(int geoMap, int xgoObject, int lFieldID, byte* lpValue, int lSize);

	/// <summary>
	/// Two out uint coordinates, while XgoGetMousePoint fills a System.Drawing.Point with int X and
	/// Y. A negative coordinate read as uint is large, e.g. -1 becomes 4294967295.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetMouse", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetMouse(int geoMap, out uint lpX, out uint lpY);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetMousePoint", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetMousePoint(int geoMap, out System.Drawing.Point lpPoint);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetNextAngleUnit", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetNextAngleUnit(out TalviBex.GEOUNITINFO lpxgoUnitInfo, int lPrevUnit);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetNextPrintUnit", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetNextPrintUnit(out TalviBex.GEOUNITINFO lpxgoUnitInfo, int lPrevUnit);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetNextSquareUnit", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetNextSquareUnit(out TalviBex.GEOUNITINFO lpxgoUnitInfo, int lPrevUnit);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetNextUnit", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetNextUnit(out TalviBex.GEOUNITINFO lpxgoUnitInfo, int lPrevUnit);

	/// <summary>
	/// The area comes through an out double, unlike XgoGeom_GetArea, which returns the double
	/// directly.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetObjectArea", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetObjectArea(int geoMap, int xgoObject, out double lpfArea);

	/// <summary>
	/// Fills an out GEOOBJECTCOLOR, while XgoSetObjectColor takes the same structure by reference.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetObjectColor", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetObjectColor(int geoMap, int xgoObject, out TalviBex.GEOOBJECTCOLOR lpxgoColor);

	/// <summary>
	/// Finds an object from a key string. XgoGetObjectKey writes an object's key through a raw
	/// sbyte pointer and returns uint.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetObjectFromKey", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetObjectFromKey(int geoMap, string szKey);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetObjectKey", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint XgoGetObjectKey(int geoMap, int xgoObject, sbyte* szKey);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetObjectLength", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetObjectLength(int geoMap, int xgoObject, out double lpfLength);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetObjectName", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoGetObjectName(int geoMap, int xgoObject, sbyte* szObjectName);

	/// <summary>
	/// The centre goes by value and the radius is an int. The Ext form adds uint type and subtype
	/// after its flags.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetObjectsInCircle", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetObjectsInCircle(int geoMap, TalviBex.GEOPOINT xgoPoint, int lRadius, int lFlags);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetObjectsInCircleExt", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetObjectsInCircleExt(int geoMap, TalviBex.GEOPOINT xgoPoint, int lRadius, int searchFlags, uint wType, uint wSubType);

	/// <summary>
	/// wNrPoints is a ushort, so at most 65535 points can be passed. The caller pins a GEOPOINT
	/// array of at least that length, since the pointer goes through as is.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetObjectsInPoly", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoGetObjectsInPoly(int geoMap, ushort wNrPoints, TalviBex.GEOPOINT* lpxgoPoints, int lFlags);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetObjectsInPolyExt", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoGetObjectsInPolyExt(int geoMap, ushort wNrPoints, TalviBex.GEOPOINT* lpxgoPoints, int searchFlags, uint wType, uint wSubType);

	/// <summary>
	/// The rectangle goes by value, unlike most GEORECT arguments here, which are by reference.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetObjectsInRect", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetObjectsInRect(int geoMap, TalviBex.GEORECT xgoRect, int lFlags);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetObjectsInRectExt", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetObjectsInRectExt(int geoMap, TalviBex.GEORECT xgoRect, int searchFlags, uint wType, uint wSubType);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetObjectsUnderPoint", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetObjectsUnderPoint(int geoMap, TalviBex.GEOPOINT xgoPoint, int lFlags);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetObjectsUnderPointExt", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetObjectsUnderPointExt(int geoMap, TalviBex.GEOPOINT xgoPoint, int searchFlags, uint wType, uint wSubType);

	/// <summary>
	/// lpxgoCentroid is ref, not out, so the caller's variable must be assigned before the call.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetPolygonCentroid", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetPolygonCentroid(int geoMap, int xgoObject, ref TalviBex.GEOPOINT lpxgoCentroid);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetPrintUnitFromText", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern ushort XgoGetPrintUnitFromText(string szUnit);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetPrintUnitInfo", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetPrintUnitInfo(int lUnit, out TalviBex.GEOUNITINFO lpxgoUnitInfo);

	/// <summary>
	/// Writes the scale to an out double, while XgoSetScale takes a double by value.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetScale", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetScale(int geoMap, out double lpfScaleValue);

	/// <summary>
	/// Two out uint sizes, with no map argument.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetScreenSizes", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetScreenSizes(out uint lpWidth, out uint lpHeight);

	/// <summary>
	/// XgoGetSelectRect and XgoGetSelectRectExt have identical arguments, so only the entry point
	/// chooses between them.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetSelectRect", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetSelectRect(int geoMap, int xgoObject, out TalviBex.GEORECT lpxgoRect);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetSelectRectExt", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetSelectRectExt(int geoMap, int xgoObject, out TalviBex.GEORECT lpxgoRect);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetSquareUnitFromText", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern ushort XgoGetSquareUnitFromText(string szUnit);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetSquareUnitInfo", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetSquareUnitInfo(int lUnit, out TalviBex.GEOUNITINFO lpxgoUnitInfo);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetSubTypeName", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint XgoGetSubTypeName(int geoMap, uint wType, uint wSubType, sbyte* szSubTypeName);

	/// <summary>
	/// Returns a uint subtype for two name strings, the type the uint subtype parameters take.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetSubTypeNumber", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern uint XgoGetSubTypeNumber(int geoMap, string szTypeName, string szSubTypeName);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetTypeName", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint XgoGetTypeName(int geoMap, uint wType, sbyte* szTypeName);

	/// <summary>
	/// Returns a uint type for a name, matching the uint wType parameters but needing a cast for
	/// the ushort ones.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetTypeNumber", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern uint XgoGetTypeNumber(int geoMap, string szTypeName);

	/// <summary>
	/// Returns a ushort unit, while XgoGetUnitInfo takes an int, so it widens without a cast.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetUnitFromText", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern ushort XgoGetUnitFromText(string szUnit);

	[DllImport("Xgo32.dll", EntryPoint="XgoGetUnitInfo", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetUnitInfo(int lUnit, out TalviBex.GEOUNITINFO lpxgoUnitInfo);

	/// <summary>
	/// Declared ref rather than out, so the caller's field values are passed in as well as read
	/// back; any field the host reads on entry has to be set first.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetVersionInfos", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetVersionInfos(ref TalviBex.GEOVERSIONINFO versionInfo);

	/// <summary>
	/// Fills an out GEOZINFO for the map.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetZInfo", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetZInfo(int geoMap, out TalviBex.GEOZINFO lpxgoZInfo);

	/// <summary>
	/// Has the same shapes as the XgoExportFieldSets_ members, with import set names; the node
	/// arguments again go by value.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoImportFieldSets_CopyField", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoImportFieldSets_CopyField(int geoMap, string szImportSet, TalviBex.GEOTSTFNODE lpxgoTSTFMovedNode, TalviBex.GEOTSTFNODE lpxgoTSTFInsertNode, int bInsertAfter);

	[DllImport("Xgo32.dll", EntryPoint="XgoImportFieldSets_Create", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoImportFieldSets_Create(int geoMap, string szNewImportSet, string szModel);

	[DllImport("Xgo32.dll", EntryPoint="XgoImportFieldSets_Delete", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoImportFieldSets_Delete(int geoMap, string szImportSet);

	[DllImport("Xgo32.dll", EntryPoint="XgoImportFieldSets_Exists", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoImportFieldSets_Exists(int geoMap, string szImportSet);

	[DllImport("Xgo32.dll", EntryPoint="XgoImportFieldSets_GetFirst", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoImportFieldSets_GetFirst(int geoMap, sbyte* szImportSet, int lSize);

	[DllImport("Xgo32.dll", EntryPoint="XgoImportFieldSets_GetNext", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoImportFieldSets_GetNext(int geoMap, sbyte* szImportSet, int lSize);

	[DllImport("Xgo32.dll", EntryPoint="XgoImportFieldSets_IsImported", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoImportFieldSets_IsImported(int geoMap, string szImportSet, TalviBex.GEOTSTFNODE lpxgoTSTFNode);

	[DllImport("Xgo32.dll", EntryPoint="XgoImportFieldSets_RemoveField", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoImportFieldSets_RemoveField(int geoMap, string szImportSet, TalviBex.GEOTSTFNODE lpxgoTSTFRemoveNode);

	[DllImport("Xgo32.dll", EntryPoint="XgoImportFieldSets_SetImported", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoImportFieldSets_SetImported(int geoMap, string szImportSet, TalviBex.GEOTSTFNODE lpxgoTSTFNode, int bImported);

	/// <summary>
	/// Takes a file name and a ushort format. XgoImportFileExt adds a field set name and text
	/// options by reference.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoImportFile", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoImportFile(int geoMap, string szImportFile, ushort wFormat);

	[DllImport("Xgo32.dll", EntryPoint="XgoImportFileExt", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoImportFileExt(int geoMap, string szImportFile, ushort wFormat, string szImportFieldSet, ref TalviBex.GEOTEXTOPTIONS lpxgoTextOptions);

	/// <summary>
	/// Imports a single line given as a string. XgoImport_GetLineSize and XgoImport_SetLineSize
	/// deal with a uint line size.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoImportObject", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoImportObject(int geoMap, string szLine);

	/// <summary>
	/// Returns the new item as uint, the type XgoCallMenu and XgoDeleteMenu take. The insert
	/// position and item are uint, and the flags an int.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoInsertAddonMenu", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern uint XgoInsertAddonMenu(int hXgoInst, string szMenuText, uint wInsertPos, uint wMenuItem, int lFlags);

	/// <summary>
	/// Takes two layers, each as an int with a ushort kind, a config name string, a result list
	/// handle and int flags.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoIntersectLayers", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoIntersectLayers(int geoMap, int FirstLayer, ushort wFirstLayerKind, int SecondLayer, ushort SecondLayerKind, string lpszConfigName, int xgoResList, int lFlags);

	[DllImport("Xgo32.dll", EntryPoint="XgoIsNumericAvailable", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoIsNumericAvailable(int geoMap, uint wType, uint wSubType, string szFieldName);

	/// <summary>
	/// lpMapVer is a ref uint, so the host can write a version number into the caller's variable.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoIsValtaVoMap", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoIsValtaVoMap(string szFileName, ref uint lpMapVer);

	/// <summary>
	/// Returns an int map for a file name. XgoLoadMapExt adds a view name string.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoLoadMap", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoLoadMap(string szFileName);

	[DllImport("Xgo32.dll", EntryPoint="XgoLoadMapExt", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoLoadMapExt(string szFileName, string szViewName);

	/// <summary>
	/// Both points go by reference. XgoScreenToMap takes its screen point by value and the map
	/// point by reference.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoMapToScreen", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoMapToScreen(int geoMap, ref TalviBex.GEOPOINT lpXgoPoint, ref System.Drawing.Point lpPoint);

	/// <summary>
	/// Converts to a GEOREALPOINT by reference; XgoScreenToMapReal is the reverse with the
	/// structures in the opposite order.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoMapToScreenReal", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoMapToScreenReal(int geoMap, ref TalviBex.GEOPOINT lpxgoPoint, ref TalviBex.GEOREALPOINT lpxgoRealPoint);

	/// <summary>
	/// Both rectangles go by reference; XgoScreenToMapRect takes them in the opposite order.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoMapToScreenRect", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoMapToScreenRect(int geoMap, ref TalviBex.GEORECT lpXgoRect, ref TalviBex.WINRECT lpRect);

	/// <summary>
	/// Takes a map path, an int verbose flag, a summary by reference, a second path and flags; both
	/// paths are strings, so swapping them compiles.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoMap_Check", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoMap_Check(string szMapPath, int bVerbose, ref TalviBex.GEOCHECKSUMMARY pxgoCheck, string szCheckFilePath, int lFlags);

	/// <summary>
	/// Takes only a file name string.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoMap_HasCrashStatus", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoMap_HasCrashStatus(string szFileName);

	/// <summary>
	/// Takes a copy path, an iterator kind as ushort and an ID as int, as in XgoIterator_Create,
	/// and flags.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoMap_SaveTo", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoMap_SaveTo(int geoMap, string szCopyPath, ushort wIterKind, int lIterID, int lFlags);

	/// <summary>
	/// Takes GEOMENUITEMINFOS by reference, so values in it reach the host. XgoMenuItem_GetInfos
	/// fills the same structure as out.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoMenuItem_Find", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoMenuItem_Find(ref TalviBex.GEOMENUITEMINFOS pxgoMenuInfos, int xgoFromMenu);

	[DllImport("Xgo32.dll", EntryPoint="XgoMenuItem_GetInfos", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoMenuItem_GetInfos(int xgoParentMenuItem, out TalviBex.GEOMENUITEMINFOS pMenuItemInfos, uint dwFlags);

	/// <summary>
	/// Returns a uint item for a menu text, the type XgoCallMenu takes; dwReserved comes first, as
	/// in XgoMenu_ShowItem.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoMenu_GetItemID", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern uint XgoMenu_GetItemID(uint dwReserved, string szText);

	/// <summary>
	/// Returns a uint item. The instance is the same int that XgoInsertAddonMenu takes, and lpAccel
	/// passes a GEOACCEL by reference.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoMenu_InsertItemExt", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern uint XgoMenu_InsertItemExt(int hXgoInst, int hWnd, string szMenuText, uint dwReserved, uint wInsertPos, uint wMenuItem, int lFlags, ref TalviBex.GEOACCEL lpAccel);

	/// <summary>
	/// Takes a list, an object, a message string and two int flags.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoPolyListCutting", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPolyListCutting(int geoMap, int xgoList, int xgoObject, string lpszMessage, int bDissoc, int bDeleteOrg);

	[DllImport("Xgo32.dll", EntryPoint="XgoPrintMap", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPrintMap(int geoMap, TalviBex.GEOPOINT xgoPoint, double fScale);

	/// <summary>
	/// Takes a projection number as int and a pinned byte buffer with its length;
	/// XgoProjection_GetExtraInfo reads such bytes back.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoProjection_Create", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoProjection_Create(int wProjection, byte* lpParam, int lSize);

	/// <summary>
	/// XgoProjection_Do and XgoProjection_Reverse take one GEOPROJECTION by reference for both
	/// input and result.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoProjection_Do", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoProjection_Do(int xgoProjectionInfo, ref TalviBex.GEOPROJECTION lpxgoProjection);

	/// <summary>
	/// Reads text into the ref structure. XgoProjection_ToText writes text through a raw sbyte
	/// pointer with no size argument.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoProjection_FromText", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoProjection_FromText(int xgoProjectionInfo, ref TalviBex.GEOPROJECTION lpxgoProjection, string lpszText);

	[DllImport("Xgo32.dll", EntryPoint="XgoProjection_GetExtraInfo", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoProjection_GetExtraInfo(int xgoProjection, byte* lpParams, int lSize);

	/// <summary>
	/// lpwProjID is an out int. XgoProjection_GetIDFromMap writes the same out int for a map.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoProjection_GetID", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoProjection_GetID(int lpProjection, out int lpwProjID);

	[DllImport("Xgo32.dll", EntryPoint="XgoProjection_GetIDFromMap", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoProjection_GetIDFromMap(int geoMap, out int lpwProjID);

	/// <summary>
	/// Takes the projection number as int and fills an out GEOPROJECTIONPARAMS.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoProjection_GetInfo", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoProjection_GetInfo(int wProjection, out TalviBex.GEOPROJECTIONPARAMS lpProjParams);

	[DllImport("Xgo32.dll", EntryPoint="XgoProjection_Reverse", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoProjection_Reverse(int xgoProjectionInfo, ref TalviBex.GEOPROJECTION lpxgoProjection);

	[DllImport("Xgo32.dll", EntryPoint="XgoProjection_ToText", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoProjection_ToText(int xgoProjectionInfo, ref TalviBex.GEOPROJECTION lpxgoProjection, sbyte* lpszText);

	/// <summary>
	/// Both arguments go by reference and there is no output argument, so the answer is the int
	/// result.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoPtInRect", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoPtInRect(ref TalviBex.GEOPOINT lpxgoPoint, ref TalviBex.GEORECT lpxgoRect);

	/// <summary>
	/// Returns an int raster for a file name, the same kind XgoRaster_CreateFromObject returns.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoRaster_CreateFromFile", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoRaster_CreateFromFile(string lpszName);

	/// <summary>
	/// Takes a device-context rectangle and a DIB rectangle, both by reference and in that order.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoRaster_DrawInDC", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoRaster_DrawInDC(int xgoRaster, int hDC, ref TalviBex.WINRECT lphDCRect, ref TalviBex.WINRECT lpDIBRect);

	/// <summary>
	/// Writes colours through a raw sbyte pointer with no size argument.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoRaster_GetColorTableExt", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoRaster_GetColorTableExt(int xgoRaster, sbyte* lpxgoColors);

	[DllImport("Xgo32.dll", EntryPoint="XgoRaster_GetName", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoRaster_GetName(int xgoRaster, sbyte* lpName);

	/// <summary>
	/// Both points are by reference. The caller pins lpDestBuffer and passes lDestByte with it;
	/// widths and heights are ints.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoRaster_GetRectExt", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoRaster_GetRectExt(int xgoRaster, ref TalviBex.GEOPOINT xgoSrcPoint, int lSrcWidth, int lSrcHeight, ref TalviBex.GEOPOINT xgoDestPoint, int lDestWidth, int lDestHeight, byte* lpDestBuffer, int lDestByte);

	/// <summary>
	/// lpColors points at lNrColors ints, which the caller pins, e.g. four colours means 16 bytes.
	/// bIndex is an int flag.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoRaster_InitTransparency", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoRaster_InitTransparency(int xgoRaster, int lNrColors, int* lpColors, int bIndex);

	/// <summary>
	/// Both points go by reference; XgoRaster_PixelToMap is the reverse with the arguments swapped.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoRaster_MapToPixel", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoRaster_MapToPixel(int xgoRaster, int geoMap, ref TalviBex.GEOPOINT lpxgoPoint, ref System.Drawing.Point lpPoint);

	[DllImport("Xgo32.dll", EntryPoint="XgoRaster_PixelToMap", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoRaster_PixelToMap(int xgoRaster, int geoMap, ref System.Drawing.Point lpPoint, ref TalviBex.GEOPOINT lpxgoPoint);

	/// <summary>
	/// Both rectangles go by reference and the answer is the int result; XgoRectIntersectRect has
	/// the same shape.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoRectInRect", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoRectInRect(ref TalviBex.GEORECT lpxgoRect1, ref TalviBex.GEORECT lpxgoRect2);

	[DllImport("Xgo32.dll", EntryPoint="XgoRectIntersectRect", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoRectIntersectRect(ref TalviBex.GEORECT lpxgoRect1, ref TalviBex.GEORECT lpxgoRect2);

	/// <summary>
	/// Takes a GEOTSTFNODE pointer, so GEOTSTFNODE is an unmanaged type; the caller pins lNrRemoves
	/// nodes.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoRemoveTypeSubTypeFields", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoRemoveTypeSubTypeFields(int geoMap, int lNrRemoves, TalviBex.GEOTSTFNODE* lpxgoRemoves);

	/// <summary>
	/// The screen point is a System.Drawing.Point by value, two ints on the stack; the map point is
	/// by reference.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoScreenToMap", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoScreenToMap(int geoMap, System.Drawing.Point Point, ref TalviBex.GEOPOINT lpXgoPoint);

	/// <summary>
	/// Both structures are by reference, the real point first.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoScreenToMapReal", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoScreenToMapReal(int geoMap, ref TalviBex.GEOREALPOINT lpxgoRealPoint, ref TalviBex.GEOPOINT lpXgoPoint);

	[DllImport("Xgo32.dll", EntryPoint="XgoScreenToMapRect", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoScreenToMapRect(int geoMap, ref TalviBex.WINRECT lpRect, ref TalviBex.GEORECT lpXgoRect);

	/// <summary>
	/// lpSize is a System.Drawing.Size by reference, two ints, and xgoPoint goes by value.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoScrollOffScreen", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoScrollOffScreen(int geoMap, ref System.Drawing.Size lpSize, TalviBex.GEOPOINT xgoPoint);

	/// <summary>
	/// Takes five GEOPOINT references: four inputs and the intersection. All share one type, so
	/// their order is checked only by the host.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoSegmentIntersectSegment", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSegmentIntersectSegment(ref TalviBex.GEOPOINT lpxgoPoint1, ref TalviBex.GEOPOINT lpxgoPoint2, ref TalviBex.GEOPOINT lpxgoPoint3, ref TalviBex.GEOPOINT lpxgoPoint4, ref TalviBex.GEOPOINT lpxgoIntersection);

	/// <summary>
	/// Takes the add-on name as a string and the message as a ushort.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoSendAddonMessage", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSendAddonMessage(string szAddOnName, ushort wMsg, int lParam);

	/// <summary>
	/// Takes a pinned byte buffer with a ushort size, so at most 65535 bytes; it returns a ushort.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoSetFieldExtraData", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern ushort XgoSetFieldExtraData(int geoMap, uint wType, uint wSubType, int lFieldID, byte* lpExtraData, ushort wSize);

	/// <summary>
	/// The value goes as a string, a temporary ANSI copy; XgoSetFieldValue takes raw bytes with an
	/// int length.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoSetFieldTextValue", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSetFieldTextValue(int geoMap, int xgohField, int lFieldID, string szValue);

	/// <summary>
	/// Takes a pinned byte buffer and its int length, as XgoGetFieldValue does.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoSetFieldValue", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoSetFieldValue(int geoMap, int xgohField, int lFieldID, byte* lpValue, int lSize);

	/// <summary>
	/// Takes a GEOLINEAPP by reference for an object.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoSetLineApp", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSetLineApp(int geoMap, int xgoObject, ref TalviBex.GEOLINEAPP lpxgoLineApp);

	/// <summary>
	/// wSize travels separately from lpValue, which the marshaller converts to ANSI. Under a
	/// double-byte code page the converted byte count can exceed lpValue.Length, so a size taken
	/// from Length may not match the bytes sent, and wSize tops out at 65535.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoSetMemoryFieldValue", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSetMemoryFieldValue(int geoMap, int xgoObject, int lFieldID, ushort wSize, string lpValue);

	/// <summary>
	/// Takes GEOOBJECTCOLOR by reference, the structure XgoGetObjectColor fills as out.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoSetObjectColor", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoSetObjectColor(int geoMap, int xgoObject, ref TalviBex.GEOOBJECTCOLOR lpxgoColor);

	/// <summary>
	/// Takes a GEOFIELDSTORAGE by reference with no map.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoStorage_Register", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoStorage_Register(ref TalviBex.GEOFIELDSTORAGE lpxfsStorage);

	/// <summary>
	/// Takes a ushort kind, an int count and a pinned byte buffer.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoStorage_SetFields", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoStorage_SetFields(int geoMap, ushort wKind, int lNrFields, byte* lpFieldStorageData);

	/// <summary>
	/// lplDist is a ref uint, while XgoDistToString takes an int distance.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoStringToDist", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoStringToDist(int geoMap, string szText, ref uint lplDist, uint wTransform);

	/// <summary>
	/// Writes type and subtype to out ushorts, while XgoFields_GetTypeSubType uses out uint;
	/// XgoTopo_UIGetTypeSubType matches this.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoTopo_UIGetFilter", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoTopo_UIGetFilter(int geoMap, int lUnionID, out ushort lpwType, out ushort lpwSubType);

	/// <summary>
	/// Writes the name through a raw sbyte pointer with no size argument.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoTopo_UIGetName", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoTopo_UIGetName(int geoMap, int lUnionID, sbyte* lpszName);

	[DllImport("Xgo32.dll", EntryPoint="XgoTopo_UIGetTypeSubType", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoTopo_UIGetTypeSubType(int geoMap, int lUnionID, out ushort lpwType, out ushort lpwSubType);

	/// <summary>
	/// Takes a file name, a ushort format and a config name string.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoUpdateFile", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoUpdateFile(int geoMap, string szImportFile, ushort wFormat, string szConfigName);

	[DllImport("Xgo32.dll", EntryPoint="XgoUpdateObjectFromDB", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoUpdateObjectFromDB(int geoMap, string szTextKey, int lFlags);

	/// <summary>
	/// The separator is a single sbyte by value, so a tab is 9, and a character above 127 needs an
	/// unchecked cast, e.g. 0xA7 becomes -89. The key column is an int.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoUpdateTextFile", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoUpdateTextFile(int geoMap, string szImportFile, int lFlags, sbyte szFieldSep, uint wType, uint wSubType, int xgoFieldID, int lKeyCol);

	/// <summary>
	/// Takes an output path and a GEOXMLEXPORT by reference. XgoXML_ExportDbStructure adds two int
	/// arguments named as reserved.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoXML_ExportAll", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoXML_ExportAll(int geoMap, string szOutputPath, ref TalviBex.GEOXMLEXPORT lpxgoXMLExport);

	[DllImport("Xgo32.dll", EntryPoint="XgoXML_ExportDbStructure", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoXML_ExportDbStructure(int geoMap, string szOutputPath, ref TalviBex.GEOXMLEXPORT lpxgoXMLExport, int lReserved, int lReserved2);

	/// <summary>
	/// Takes an input string and a GEOXMLIMPORT by reference, with two int arguments named as
	/// reserved.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoXML_Import", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoXML_Import(int geoMap, string szInput, ref TalviBex.GEOXMLIMPORT lpxgoXMLImport, int lReserved, int lReserved2);
}
