/*
 * Connects a native host to .NET add-ons and keeps the start-up and shutdown bookkeeping of a
 * mixed native and managed module. Managed objects are stored behind GCHandles whose values sit as
 * 32-bit ints in the first four bytes of native structs, so native code can carry them; these
 * objects are the stage message strings, the add-on, its assembly and its virtual layers.
 * InitializeNativeModule names each stage in a handle-held string, raises domainRefCount and
 * unwinds through FinishInitFailure on error, and OnAppDomainExit later lowers the same count.
 * Host callbacks reach the single AddonManager in g_pMgr through wrappers that return 0 while it
 * is absent. Mouse input arrives through ten fixed dispatchers whose indices follow the order
 * RegisterMouseModes registers modes in. The remaining helpers handle buffers, BSTRs, variants and
 * checked arithmetic, and report failure through ThrowIfFailed.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using TalviBex;
using TalteVel;

internal partial class Module1
{
	/// <summary>
	/// The Progress fields record start-up and shutdown phases that the Reset* methods return to
	/// NotStarted, while exitFlag and exitRequested gate OnAppDomainExit. FixedAddressValueType
	/// gives each static field one fixed address, so a native pointer to it stays valid.
	/// </summary>
	[FixedAddressValueType]
	internal static int exitFlag;
	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State exitState;
	[FixedAddressValueType]
	internal static bool atexitRegistered;
	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State registerState;
	/// <summary>
	/// Must be nonzero for OnAppDomainExit to do anything; ClearExitRequested sets it back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int exitRequested;
	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State initState;
	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State unloadState;
	/// <summary>
	/// Capacity of the app-domain exit list in entries; _initatexit_app_domain sets 32 for its
	/// 128-byte block, four bytes per entry.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;
	/// <summary>
	/// Of type BoxedRoot, the slot type that InitAtexitSlot fills and GetBoxedValue reads, holding
	/// a handle value in its first four bytes.
	/// </summary>
	[FixedAddressValueType]
	internal static CrtImplementationDetails.BoxedRoot atexitTable;
	/// <summary>
	/// Begin and end of the app-domain exit list, both kept in the form returned by
	/// _encode_pointer; equal begin and end mean an empty list.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// In the ThisCall imports, the first pointer argument is the native object the function acts
	/// on, for example the DotNetAddonLoadStages* of the load-stage logging calls.
	/// </summary>
	[DllImport("TalteVelNative.dll", EntryPoint="_getFiberPtrId", CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _getFiberPtrId();
	[DllImport("msvcrt.dll", EntryPoint="_amsg_exit", SetLastError=true, CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public static extern void _amsg_exit(int p0);
	[DllImport("TalteVelNative.dll", EntryPoint="__security_init_cookie", CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public static extern void __security_init_cookie();
	[DllImport("kernel32.dll", EntryPoint="Sleep", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern void Sleep(uint p0);
	[DllImport("TalteVelNative.dll", EntryPoint="ThrowModuleLoadException", SetLastError=true, CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public static extern void ThrowModuleLoadException(string p0, Exception p1);
	[DllImport("TalteVelNative.dll", EntryPoint="ThrowModuleLoadExceptionNoInner", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public static extern void ThrowModuleLoadException(string p0);
	[DllImport("TalteVelNative.dll", EntryPoint="ThrowModuleFailure", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public static extern void ThrowModuleFailure();
	[DllImport("TalteVelNative.dll", EntryPoint="ThrowNestedModuleLoadException", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public static extern void ThrowNestedModuleLoadException(Exception p0, Exception p1);
	[DllImport("TalteVelNative.dll", EntryPoint="RegisterModuleUninitializer", SetLastError=true, CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public static extern void RegisterModuleUninitializer(EventHandler p0);
	[DllImport("msvcrt.dll", EntryPoint="_cexit", SetLastError=true, CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public static extern void _cexit();
	[DllImport("msvcrt.dll", EntryPoint="?terminate@@YAXXZ", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public static extern void terminate();
	[DllImport("msvcrt.dll", EntryPoint="_encode_pointer", SetLastError=true, CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _encode_pointer(void* p0);
	[DllImport("msvcrt.dll", EntryPoint="_decode_pointer", SetLastError=true, CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _decode_pointer(void* p0);
	[DllImport("msvcrt.dll", EntryPoint="_encoded_null", SetLastError=true, CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _encoded_null();
	[DllImport("msvcrt.dll", EntryPoint="__FrameUnwindFilter", SetLastError=true, CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);
	[DllImport("TalteVelNative.dll", EntryPoint="LogLoadStageError", CallingConvention=CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void LogLoadStageError(DotNetAddonLoadStages* p0, sbyte* p1, sbyte* p2, sbyte* p3);
	[DllImport("TalteVelNative.dll", EntryPoint="LogLoadStageWarning", CallingConvention=CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void LogLoadStageWarning(DotNetAddonLoadStages* p0, sbyte* p1, sbyte* p2, sbyte* p3);
	[DllImport("msvcp60.dll", EntryPoint="??1?$allocator@D@std@@QAE@XZ", SetLastError=true, CallingConvention=CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.CStringT* StringAppend(ATL.CStringT* p0, ATL.CSimpleStringT* p1);
	[DllImport("msvcp60.dll", EntryPoint="??Y?$allocator@D@std@@QAEAAV01@PBD@Z", SetLastError=true, CallingConvention=CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.CStringT* StringAppend(ATL.CStringT* p0, sbyte* p1);
	[DllImport("msvcrt.dll", EntryPoint="??1exception@std@@UAE@XZ", SetLastError=true, CallingConvention=CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyException(std.exception* p0);
	[DllImport("msvcrt.dll", EntryPoint="?what@exception@std@@UBEPBDXZ", SetLastError=true, CallingConvention=CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* GetExceptionWhat(std.exception* p0);
	[DllImport("msvcrt.dll", EntryPoint="??4exception@std@@QAEAAV01@ABV01@@Z", SetLastError=true, CallingConvention=CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.exception* AssignException(std.exception* p0, std.exception* p1);
	[DllImport("msvcp60.dll", EntryPoint="??Q?$allocator@D@std@@QAEAAV01@PAD@Z", SetLastError=true, CallingConvention=CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.CStringT* AssignString(ATL.CStringT* p0, char* p1);
	[DllImport("mfc80.dll", EntryPoint="??1CAtlStringMgr@ATL@@UAE@XZ", SetLastError=true, CallingConvention=CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroySimpleString(ATL.CSimpleStringT* p0);
	[DllImport("mfc80.dll", EntryPoint="?AfxGetStringManager@ATL@@YAPAUIAtlStringMgr@1@XZ", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.IAtlStringMgr* AfxGetStringManager();
	[DllImport("mfc80.dll", EntryPoint="??0CAtlStringMgr@ATL@@QAE@PAUIAtlStringMgr@1@@Z", SetLastError=true, CallingConvention=CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.CSimpleStringT* ConstructSimpleString(ATL.CSimpleStringT* p0, ATL.IAtlStringMgr* p1);
	[DllImport("msvcp60.dll", EntryPoint="??4?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAEAAV01@PBD@Z", SetLastError=true, CallingConvention=CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.basic_string* ConstructBasicString(std.basic_string* p0, std.basic_string* p1);
	[DllImport("msvcrt.dll", EntryPoint = "wcsncpy", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* strncpy(sbyte* p0, sbyte* p1, uint p2);
	[DllImport("msvcp60.dll", EntryPoint="??Q?$allocator@D@std@@QAEAAV01@ABV01@@Z", SetLastError=true, CallingConvention=CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.CStringT* AssignString(ATL.CStringT* p0, ATL.CStringT* p1);
	[DllImport("mfc80.dll", EntryPoint="??4CAtlString@ATL@@QAEAAV01@PBD@Z", SetLastError=true, CallingConvention=CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.CStringT* AssignString(ATL.CStringT* p0, sbyte* p1);
	[DllImport("kernel32.dll", EntryPoint="GetModuleHandleA", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern HINSTANCE__* GetModuleHandleA(sbyte* p0);
	[DllImport("user32.dll", EntryPoint = "SetCursor", SetLastError = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern HICON__* SetCursor(HICON__* p0);
	[DllImport("msvcrt.dll", EntryPoint="__CxxUnregisterExceptionObject", SetLastError=true, CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);
	[DllImport("msvcrt.dll", EntryPoint="__CxxQueryExceptionSize", SetLastError=true, CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public static extern int __CxxQueryExceptionSize();
	[DllImport("msvcrt.dll", EntryPoint="__CxxDetectRethrow", SetLastError=true, CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int __CxxDetectRethrow(void* p0);
	[DllImport("msvcrt.dll", EntryPoint="__CxxRegisterExceptionObject", SetLastError=true, CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);
	[DllImport("msvcrt.dll", EntryPoint="__CxxExceptionFilter", SetLastError=true, CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);
	[DllImport("mfc80.dll", EntryPoint="??1CAtlString@ATL@@QAE@XZ", SetLastError=true, CallingConvention=CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyString(ATL.CStringT* p0);
	[DllImport("mfc80.dll", EntryPoint="??0CAtlString@ATL@@QAE@XZ", SetLastError=true, CallingConvention=CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.CStringT* ConstructString(ATL.CStringT* p0);
	/// <summary>
	/// The @ prefix lets the C# keyword serve as the method name; AddonManager_Create allocates
	/// through it and releases through delete.
	/// </summary>
	[DllImport("msvcrt.dll", EntryPoint="??2@YAPAXI@Z", SetLastError=true, CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* @new(uint p0);
	[DllImport("msvcrt.dll", EntryPoint="??3@YAXPAX@Z", SetLastError=true, CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DeleteMemory(void* p0);
	[DllImport("msvcrt.dll", EntryPoint="??3@YAXPAX@Z", SetLastError=true, CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void delete(void* p0);
	[DllImport("msvcp60.dll", EntryPoint="?c_str@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QBEPBDXZ", SetLastError=true, CallingConvention=CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* GetBasicStringData(std.basic_string* p0);
	[DllImport("msvcrt.dll", EntryPoint="_makepath", SetLastError=true, CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void _makepath(sbyte* p0, sbyte* p1, sbyte* p2, sbyte* p3, sbyte* p4);
	[DllImport("msvcrt.dll", EntryPoint="_splitpath", SetLastError=true, CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void _splitpath(sbyte* p0, sbyte* p1, sbyte* p2, sbyte* p3, sbyte* p4);
	[DllImport("kernel32.dll", EntryPoint="GetModuleFileNameA", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint GetModuleFileNameA(HINSTANCE__* p0, sbyte* p1, uint p2);
	[DllImport("msvcp60.dll", EntryPoint="?clear@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAEXXZ", SetLastError=true, CallingConvention=CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ClearBasicString(std.basic_string* p0);
	[DllImport("mfc80.dll", EntryPoint="?GetString@CAtlStringMgr@ATL@@QAEPBDXZ", SetLastError=true, CallingConvention=CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* GetSimpleStringData(ATL.CSimpleStringT* p0);
	[DllImport("msvcp60.dll", EntryPoint="?size@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QBEIXZ", SetLastError=true, CallingConvention=CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetSimpleStringLength(ATL.CSimpleStringT* p0);
	[DllImport("TalteVelNative.dll", EntryPoint="CreateLoadStages", CallingConvention=CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public unsafe static extern DotNetAddonLoadStages* CreateLoadStages(DotNetAddonLoadStages* p0, HINSTANCE__* p1);
	[DllImport("TalteVelNative.dll", EntryPoint="LogLoadStage", CallingConvention=CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void LogLoadStage(DotNetAddonLoadStages* p0, sbyte* p1);
	[DllImport("TalteVelNative.dll", EntryPoint="LogLoadStageDetail", CallingConvention=CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void LogLoadStageDetail(DotNetAddonLoadStages* p0, sbyte* p1, sbyte* p2, sbyte* p3);
	/// <summary>
	/// The native function returns a one-byte bool, which is why the return value is marshalled as
	/// U1.
	/// </summary>
	[DllImport("TalteVelNative.dll", EntryPoint="HasLoadStageErrors", CallingConvention=CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool HasLoadStageErrors(DotNetAddonLoadStages* p0);
	[DllImport("TalteVelNative.dll", EntryPoint="DestroyLoadStages", CallingConvention=CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* DestroyLoadStages(DotNetAddonLoadStages* p0, uint p1);
	[DllImport("mfc80.dll", EntryPoint="??4CAtlString@ATL@@QAEAAV01@PBD@Z", SetLastError=true, CallingConvention=CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.CStringT* ConstructString(ATL.CStringT* p0, sbyte* p1);
	[DllImport("msvcrt.dll", EntryPoint="fopen", SetLastError=true, CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public unsafe static extern _iobuf* fopen(sbyte* p0, sbyte* p1);
	[DllImport("mfc80.dll", EntryPoint="??YCAtlString@ATL@@QAEAAV01@PBD@Z", SetLastError=true, CallingConvention=CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.basic_string* AppendBasicString(std.basic_string* p0, sbyte* p1);
	[DllImport("msvcrt.dll", EntryPoint="fclose", SetLastError=true, CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int fclose(_iobuf* p0);
	/// <summary>
	/// Returns a packed version number; XgoCheckVersionGreaterOrEqual unpacks major, minor and
	/// build from it.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoGetVersion", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoGetVersion();
	[DllImport("mfc80.dll", EntryPoint = "?c_str@CAtlString@ATL@@QBEPBDXZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.basic_string* ConstructBasicString(std.basic_string* p0);
	[DllImport("msvcrt.dll", EntryPoint="fflush", SetLastError=true, CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int fflush(_iobuf* p0);
	[DllImport("msvcrt.dll", EntryPoint="fwrite", SetLastError=true, CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint fwrite(void* p0, uint p1, uint p2, _iobuf* p3);
	[DllImport("msvcrt.dll", EntryPoint="_purecall", SetLastError=true, CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public static extern int _purecall();
	/// <summary>
	/// InvokeVLayerCallback and InvokeXgoLayerCallback call this with a message, the int at byte 4
	/// of the layer struct, and a message parameter.
	/// </summary>
	[DllImport("Xgo32.dll", EntryPoint="XgoVLayer_StandardCB", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int XgoVLayer_StandardCB(ushort p0, int p1, void* p2);
	[DllImport("msvcrt.dll", EntryPoint="free", SetLastError=true, CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void free(void* p0);
	[DllImport("msvcrt.dll", EntryPoint="_mbsnbcpy", SetLastError=true, CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public unsafe static extern byte* _mbsnbcpy(byte* p0, byte* p1, uint p2);
	[DllImport("msvcrt.dll", EntryPoint="calloc", SetLastError=true, CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* calloc(uint p0, uint p1);
	[DllImport("TalteVelNative.dll", EntryPoint="??4?$vector@VDISKCOORDPOINT@@V?$allocator@VDISKCOORDPOINT@@@std@@@std@@QAEAAV01@ABV01@@Z", SetLastError=true, CallingConvention=CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeHandleB* AssignHandleB(std.NativeHandleB* p0, std.NativeHandleB* p1);
	[DllImport("TalteVelNative.dll", EntryPoint="??4?$vector@VDISKCOORDPOINT3D@@V?$allocator@VDISKCOORDPOINT3D@@@std@@@std@@QAEAAV01@ABV01@@Z", SetLastError=true, CallingConvention=CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.NativeHandleA* AssignHandleA(std.NativeHandleA* p0, std.NativeHandleA* p1);
	[DllImport("mfc80.dll", EntryPoint="?AfxThrowInvalidArgException@@YGXXZ", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern void AfxThrowInvalidArgException();
	[DllImport("kernel32.dll", EntryPoint="GetVersion", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern uint GetVersion();
	[DllImport("msvcrt.dll", EntryPoint="wcscpy_s", SetLastError=true, CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int wcscpy_s(char* p0, uint p1, char* p2);
	[DllImport("kernel32.dll", EntryPoint="CompareStringA", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int CompareStringA(uint p0, uint p1, sbyte* p2, int p3, sbyte* p4, int p5);
	[DllImport("kernel32.dll", EntryPoint="lstrcmpiW", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int lstrcmpiW(char* p0, char* p1);
	[DllImport("oleaut32.dll", EntryPoint="SysStringByteLen", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint SysStringByteLen(char* p0);
	[DllImport("mfc80.dll", EntryPoint="?AfxThrowOleException@@YGXJ@Z", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern void AfxThrowOleException(int p0);
	[DllImport("user32.dll", EntryPoint="CharUpperA", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* CharUpperA(sbyte* p0);
	[DllImport("TalteVelNative.dll", EntryPoint="_com_issue_error", CallingConvention=CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public static extern void _com_issue_error(int p0);
	[DllImport("kernel32.dll", EntryPoint="lstrcmpiA", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int lstrcmpiA(sbyte* p0, sbyte* p1);
	[DllImport("kernel32.dll", EntryPoint="GetLastError", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern uint GetLastError();
	/// <summary>
	/// Works on 32-bit values; InterlockedExchangePointer and InitThunkPointer pass pointers
	/// through it cast to int.
	/// </summary>
	[DllImport("kernel32.dll", EntryPoint="InterlockedExchange", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int InterlockedExchange(int* p0, int p1);
	[DllImport("user32.dll", EntryPoint="CharLowerW", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* CharLowerW(char* p0);
	[DllImport("kernel32.dll", EntryPoint="GetStringTypeExA", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetStringTypeExA(uint p0, uint p1, sbyte* p2, int p3, ushort* p4);
	[DllImport("kernel32.dll", EntryPoint="lstrlenW", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int lstrlenW(char* p0);
	[DllImport("kernel32.dll", EntryPoint="MultiByteToWideChar", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, char* p4, int p5);
	[DllImport("kernel32.dll", EntryPoint="CompareStringW", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int CompareStringW(uint p0, uint p1, char* p2, int p3, char* p4, int p5);
	[DllImport("kernel32.dll", EntryPoint="GetEnvironmentVariableA", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint GetEnvironmentVariableA(sbyte* p0, sbyte* p1, uint p2);
	[DllImport("msvcrt.dll", EntryPoint="_recalloc", SetLastError=true, CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _recalloc(void* p0, uint p1, uint p2);
	[DllImport("kernel32.dll", EntryPoint="GetStringTypeExW", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetStringTypeExW(uint p0, uint p1, char* p2, int p3, ushort* p4);
	[DllImport("user32.dll", EntryPoint="CharLowerA", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* CharLowerA(sbyte* p0);
	[DllImport("kernel32.dll", EntryPoint="WideCharToMultiByte", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);
	[DllImport("oleaut32.dll", EntryPoint="VariantInit", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void VariantInit(tagVARIANT* p0);
	[DllImport("mfc80.dll", EntryPoint = "?AfxThrowMemoryException@@YGXXZ", SetLastError = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern void AfxThrowMemoryException();
	[DllImport("user32.dll", EntryPoint="CharUpperW", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* CharUpperW(char* p0);
	[DllImport("oleaut32.dll", EntryPoint="SysAllocStringByteLen", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* SysAllocStringByteLen(sbyte* p0, uint p1);
	[DllImport("kernel32.dll", EntryPoint="GetProcessHeap", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* GetProcessHeap();
	[DllImport("msvcrt.dll", EntryPoint="_resetstkoflw", SetLastError=true, CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public static extern int _resetstkoflw();
	[DllImport("oleaut32.dll", EntryPoint="VariantCopy", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);
	[DllImport("msvcrt.dll", EntryPoint="malloc", SetLastError=true, CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* malloc(uint p0);
	[DllImport("kernel32.dll", EntryPoint="HeapFree", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int HeapFree(void* p0, uint p1, void* p2);
	[DllImport("kernel32.dll", EntryPoint="InterlockedIncrement", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int InterlockedIncrement(int* p0);
	[DllImport("kernel32.dll", EntryPoint="lstrlenA", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int lstrlenA(sbyte* p0);
	[DllImport("kernel32.dll", EntryPoint="GetEnvironmentVariableW", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint GetEnvironmentVariableW(char* p0, char* p1, uint p2);

	/// <summary>
	/// Returns true once __native_dllmain_reason holds anything other than uint.MaxValue, and false
	/// while it still holds uint.MaxValue; every check in this class treats uint.MaxValue as "no
	/// reason recorded".
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDllMainReasonUnset()
	{
		if (__native_dllmain_reason == uint.MaxValue)
		{
			return false;
		}
		return true;
	}
	/// <summary>
	/// Reasons 1 and 0 are the only two DllMain reasons this class tests, and CanSkipNativeStartup
	/// combines these two checks.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsProcessAttach()
	{
		return __native_dllmain_reason == 1u;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsProcessDetach()
	{
		return __native_dllmain_reason == 0u;
	}

	/// <summary>
	/// Follows the same convention as the DllMain check: it returns true once
	/// __native_vcclrit_reason is no longer uint.MaxValue.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsVcclritReasonUnset()
	{
		if (__native_vcclrit_reason == uint.MaxValue)
		{
			return false;
		}
		return true;
	}
	/// <summary>
	/// Returns false only when __native_dllmain_reason is 0 or 1 and __native_vcclrit_reason is
	/// still uint.MaxValue. It returns true in every other case: a dllmain reason of uint.MaxValue,
	/// a vcclrit reason that has been set, or a dllmain reason such as 2 that is neither 0 nor 1.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool CanSkipNativeStartup()
	{
		if (__native_dllmain_reason == uint.MaxValue)
		{
			return true;
		}
		if (__native_vcclrit_reason != uint.MaxValue)
		{
			return true;
		}
		if (!IsProcessAttach() && !IsProcessDetach())
		{
			return true;
		}
		return false;
	}
	internal unsafe static int KeepAliveCookie(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}
	/// <summary>
	/// Because &amp;&amp; binds tighter than ||, the test reads: native init required and not done,
	/// or vtable init required, not done and __native_startup_state still uninitialized. So a
	/// pending vtable init counts as incomplete only while the startup state is still
	/// uninitialized.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNativeStartupIncomplete()
	{
		if (IsNativeInitRequired() && !nativeInitialized || IsVtableInitRequired() && !vtableInitialized && __native_startup_state == __enative_startup_state.uninitialized)
		{
			return true;
		}
		return false;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasPendingNativeCleanup()
	{
		return pendingNativeCleanup;
	}
	internal static void ClearExitRequested()
	{
		exitRequested = 0;
	}
	internal static void ClearExitFlag()
	{
		exitFlag = 0;
	}
	internal static void ClearAtexitRegistered()
	{
		atexitRegistered = false;
	}
	/// <summary>
	/// The Clear* and Reset* methods put shutdown bookkeeping back to its starting values.
	/// OnAppDomainExit acts only while exitRequested is nonzero and exitFlag is 0, so ClearExitFlag
	/// lets it run again.
	/// </summary>
	internal static void ResetInitState()
	{
		initState = CrtImplementationDetails.Progress.State.NotStarted;
	}
	internal static void ResetRegisterState()
	{
		registerState = CrtImplementationDetails.Progress.State.NotStarted;
	}
	internal static void ResetUnloadState()
	{
		unloadState = CrtImplementationDetails.Progress.State.NotStarted;
	}
	internal static void ResetExitState()
	{
		exitState = CrtImplementationDetails.Progress.State.NotStarted;
	}
	/// <summary>
	/// Stores this stage's message in the handle-held string before calling
	/// InitializeDefaultDomain. A handler that reads the string back through GetHandleTarget, as
	/// InitializeNativeModule's does, then reports this stage.
	/// </summary>
	internal unsafe static void ReportInitFailure(CrtImplementationDetails.LanguageSupport* p)
	{
		Module1.SetHandleTarget((StringRoot*)p, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		Module1.InitializeDefaultDomain();
	}
	/// <summary>
	/// Uses the same stage-message pattern, then gives OnAppDomainExit to the native
	/// RegisterModuleUninitializer as the handler to call at unload.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void RegisterUnloadEvents(CrtImplementationDetails.LanguageSupport* p)
	{
		Module1.SetHandleTarget((StringRoot*)p, "The C++ module failed to load during registration for the unload events.\n");
		Module1.RegisterModuleUninitializer(new EventHandler(Module1.OnAppDomainExit));
	}
	internal static void RunAppExitCallback()
	{
		_app_exit_callback();
	}
	/// <summary>
	/// Runs the exit callback and clears nativeInitialized and vtableInitialized in every case.
	/// _cexit runs only while cexitRequired is set; afterwards the startup state returns to
	/// uninitialized and the flag is cleared, so a second call skips _cexit. The result is always
	/// 0.
	/// </summary>
	internal unsafe static int RunExitCleanup(void* cookie)
	{
		_exit_callback();
		nativeInitialized = false;
		if (cexitRequired)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.uninitialized;
			cexitRequired = false;
		}
		vtableInitialized = false;
		return 0;
	}
	/// <summary>
	/// Runs its body at most once per exitFlag reset. Interlocked.Exchange lets only the first
	/// caller that finds exitFlag at 0 proceed, even when several unload notifications arrive
	/// together. PrePrepareMethod asks the runtime to prepare the method in advance so it can be
	/// used where a constrained region is required.
	/// </summary>
	[PrePrepareMethod, ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void OnAppDomainExit(object source, EventArgs arguments)
	{
		if (exitRequested != 0 && Interlocked.Exchange(ref exitFlag, 1) == 0)
		{
			// The count is decremented before the callback runs, but unloading waits until the
			// callback is done, and only the call that brings domainRefCount to zero unloads the
			// default domain.
			bool flag = Interlocked.Decrement(ref domainRefCount) == 0;
			_app_exit_callback();
			if (flag)
			{
				UnloadDefaultDomain();
			}
		}
	}
	/// <summary>
	/// Undoes the domain count taken by InitializeNativeModule after a failed start: it decrements
	/// domainRefCount, runs the app exit callback, and unloads the default domain when the count
	/// reaches zero. If this cleanup itself throws, both the original failure and the cleanup
	/// failure go to ThrowNestedModuleLoadException, so the first cause is kept.
	/// </summary>
	[DebuggerStepThrough, ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void FinishInitFailure(CrtImplementationDetails.LanguageSupport* p, Exception innerException)
	{
		try
		{
			bool flag = Interlocked.Decrement(ref domainRefCount) == 0;
			Module1.RunAppExitCallback();
			if (flag)
			{
				UnloadDefaultDomain();
			}
		}
		catch (Exception exception)
		{
			// The first handler passes the managed cleanup exception; the parameterless catch
			// covers throws that are not Exception objects and passes null in their place.
			Module1.ThrowNestedModuleLoadException(innerException, exception);
		}
		catch
		{
			Module1.ThrowNestedModuleLoadException(innerException, null);
		}
	}
	/// <summary>
	/// Start-up order: store the stage message, raise domainRefCount, then run
	/// InitializeModuleCore. Any failure, managed or not, is reported through
	/// ThrowModuleLoadException with the message of whichever stage was current, after
	/// FinishInitFailure has undone the count. The message handle must already exist in p, as
	/// CreateNativeHandleHolder arranges.
	/// </summary>
	[DebuggerStepThrough, ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void InitializeNativeModule(CrtImplementationDetails.LanguageSupport* p)
	{
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			Module1.SetHandleTarget((StringRoot*)p, "The C++ module failed to load.\n");
			// The empty try with its work in finally keeps the increment and the setting of flag
			// together. Code in a finally block of a constrained region is not cut off by a thread
			// abort, so flag is true exactly when the count was raised.
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref domainRefCount);
				flag = true;
			}
			InitializeModuleCore(p);
		}
		catch (Exception exception)
		{
			// The count is undone only if it was raised; a failure in SetHandleTarget happens
			// before the increment and leaves flag false.
			if (flag)
			{
				Module1.FinishInitFailure(p, exception);
			}
			// The message comes from the handle-held string, that is, from whichever stage last
			// called SetHandleTarget before the failure.
			Module1.ThrowModuleLoadException(Module1.GetHandleTarget((StringRoot*)p), exception);
		}
		catch
		{
			if (flag)
			{
				Module1.FinishInitFailure(p, null);
			}
			Module1.ThrowModuleLoadException(Module1.GetHandleTarget((StringRoot*)p), null);
		}
	}
	/// <summary>
	/// Allocates the message handle in the first four bytes of p. This must happen before
	/// SetHandleTarget or GetHandleTarget is used, and ReleaseNativeHandleHolder frees the handle
	/// again.
	/// </summary>
	internal unsafe static CrtImplementationDetails.LanguageSupport* CreateNativeHandleHolder(CrtImplementationDetails.LanguageSupport* p)
	{
		Module1.AllocGcHandle((StringRoot*)p);
		return p;
	}
	internal unsafe static void ReleaseNativeHandleHolder(CrtImplementationDetails.LanguageSupport* p)
	{
		Module1.FreeGcHandle((StringRoot*)p);
	}
	/// <summary>
	/// GCHandle.Alloc(null) makes a normal handle with no target yet. Its value is stored as a
	/// 32-bit int in the slot's first four bytes, the form FreeGcHandle, SetHandleTarget and
	/// GetHandleTarget read back.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static StringRoot* AllocGcHandle(StringRoot* p)
	{
		GCHandle gCHandle = GCHandle.Alloc(null);
		IntPtr intPtr = (IntPtr)gCHandle;
		*(int*)p = (int)intPtr.ToPointer();
		return p;
	}
	/// <summary>
	/// Zeroing the slot after Free leaves 0 as the mark of a slot with no live handle.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void FreeGcHandle(StringRoot* p)
	{
		IntPtr intPtr = new IntPtr(*(int*)p);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)p = 0;
	}
	/// <summary>
	/// Replaces the target in place; the handle value stored in the slot stays the same, so native
	/// copies of the slot remain valid.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static StringRoot* SetHandleTarget(StringRoot* p, string t)
	{
		IntPtr intPtr = new IntPtr(*(int*)p);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = t;
		return p;
	}
	/// <summary>
	/// The target is cast to string, so the slot must hold a string or null; a null target comes
	/// back as null.
	/// </summary>
	internal unsafe static string GetHandleTarget(StringRoot* p)
	{
		IntPtr intPtr = new IntPtr(*(int*)p);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (string)gCHandle.Target;
	}
	/// <summary>
	/// Hands RunAppDomainExitList to _atexit_m_appdomain as an unmanaged function pointer, so it
	/// joins the app-domain exit list.
	/// </summary>
	internal unsafe static void RegisterAtExitAppDomain()
	{
		_atexit_m_appdomain((delegate*<void>)(&RunAppDomainExitList));
	}
	/// <summary>
	/// Initializes the lock only when it is missing, then checks again. The result therefore says
	/// whether the lock exists now, not whether this call created it.
	/// </summary>
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EnsureAtexitInitialized()
	{
		if (!IsAtexitLockInitialized())
		{
			InitializeAtexitLock();
		}
		return IsAtexitLockInitialized();
	}
	/// <summary>
	/// 128 bytes hold 32 four-byte entries, matching atexitListSize = 32. Begin and end start
	/// equal, meaning an empty list, and are kept in encoded form. Returns 1 only when the lock is
	/// ready; otherwise nothing is allocated and 0 is returned.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		bool flag = true;
		int result = 0;
		if (Module1.EnsureAtexitInitialized() == flag)
		{
			// Marshal.AllocHGlobal throws OutOfMemoryException on failure instead of returning
			// zero, so the pointer encoded on the next line is never zero.
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			atexitListBegin = (delegate*<void>*)Module1._encode_pointer((void*)intPtr);
			atexitListEnd = atexitListBegin;
			atexitListSize = 32u;
			result = 1;
		}
		return result;
	}
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		bool flag = true;
		int result;
		if (Module1.EnsureAtexitInitialized() == flag)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			__onexitbegin_app_domain = (delegate*<void>*)Module1._encode_pointer((void*)intPtr);
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		result = 1;
		return result;
	}
	/// <summary>
	/// Clears the slot first, so SetBoxedValue starts from an empty handle value of 0.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void InitAtexitSlot(CrtImplementationDetails.BoxedRoot* p, object value)
	{
		*(int*)p = 0;
		Module1.SetBoxedValue(p, value);
	}
	/// <summary>
	/// A zero slot means there is no handle and gives null. Otherwise the stored value is turned
	/// back into a GCHandle and its target is cast to ValueType, so the target must be a boxed
	/// value type.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static ValueType GetBoxedValue(CrtImplementationDetails.BoxedRoot* p)
	{
		uint num = (uint)(*(int*)p);
		if (num != 0u)
		{
			IntPtr intPtr = new IntPtr(num);
			return (ValueType)GCHandle.FromIntPtr(intPtr).Target;
		}
		return null;
	}
	/// <summary>
	/// Returns the module that contains the ThisModule type; ResolveFunctionPointer resolves method
	/// tokens against it.
	/// </summary>
	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
	}
	/// <summary>
	/// The incoming pointer value is used as a metadata method token. It is resolved within this
	/// module and replaced by the method's native entry point from GetFunctionPointer.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
	{
		ModuleHandle moduleHandle = Module1.GetThisModuleHandle();
		RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)(void*)methodToken);
		IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}
	/// <summary>
	/// Only bit 0 of r decides: r = 1 or 3 deletes p, while r = 0 or 2 does not. p is returned in
	/// both cases.
	/// </summary>
	internal unsafe static void* DeleteIfFlagged(GCAddonMarshaller* p, uint r)
	{
		if ((r & 1u) != 0u)
		{
			Module1.delete(p);
		}
		return p;
	}
	/// <summary>
	/// AddonManager layout used throughout this class: byte 0 holds the add-on handle, byte 4 the
	/// assembly handle, byte 8 the namespace CString, and byte 12 the flag IsAddonManagerFlagSet
	/// reads. AddonManager_Create allocates 20 bytes for it.
	/// </summary>
	internal unsafe static AddonRoot* GetAddonSlot0(AddonManager* p)
	{
		return (AddonRoot*)(*(int*)p);
	}
	internal unsafe static AssemblyRoot* GetAddonSlot1(AddonManager* p)
	{
		return (AssemblyRoot*)(*(int*)((byte*)p + 4));
	}
	/// <summary>
	/// Registers the add-on's mouse modes with the host in two passes and returns whether the list
	/// was accepted. A null or empty list returns false, and nothing is registered.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool RegisterMouseModes(AddonManager* p)
	{
		bool registered = false;
		try
		{
			// GetMouseModes is called on the add-on object held by the handle at byte 0 of the
			// manager.
			ArrayList mouseModes = Module1.ReadAddonTarget((AddonRoot*)(*(int*)p)).GetMouseModes();
			if (mouseModes != null && mouseModes.Count > 0)
			{
				registered = true;
				// First pass: every entry must be non-null and implement an interface named
				// IMouseMode, matched ignoring case. A single bad entry leaves registered false,
				// and the second pass is skipped.
				for (int index = 0; index < mouseModes.Count; index++)
				{
					object candidate = mouseModes[index];
					if (candidate == null || candidate.GetType().GetInterface("IMouseMode", true) == null)
					{
						registered = false;
						break;
					}
				}
				if (registered)
				{
					// The second pass stops at index 10 because there are ten dispatcher procs, _0
					// to _9. With 12 valid modes, only indices 0 to 9 are registered, yet the
					// method still returns true.
					for (int index = 0; index < mouseModes.Count && (uint)index < 10u; index++)
					{
						IMouseMode mouseMode = (IMouseMode)mouseModes[index];
						if (mouseMode != null)
						{
							MouseAcceptedEvents acceptedEvents = mouseMode.AcceptedEvents;
							bool isMetaMode = mouseMode.IsMetaMode;
							int flags = (int)acceptedEvents;
							if (isMetaMode)
							{
								// Meta modes add 536870912, which is bit 29, to the accepted-event
								// flags; for example, events value 3 becomes 536870915.
								flags = (int)acceptedEvents | 536870912;
							}
							// The mode at list index i is bound to the proc for index i, which
							// forwards to DispatchMouseModeProc with the same index. An id of 0 is
							// treated as failure, and SetID is not called.
							int modeId = XgoAddMouseMode(GetMouseModeProcs((uint)index), flags);
							if (modeId != 0)
							{
								mouseMode.SetID(modeId);
							}
						}
					}
				}
			}
		}
		catch (Exception)
		{
		}
		// Every exception is swallowed. An exception before validation finishes yields false, but
		// one thrown during the second pass yields true with only the earlier modes registered.
		return registered;
	}
	/// <summary>
	/// When bit value 4 or 8 is set in wParam, the keys come from Control.ModifierKeys, which reads
	/// the keyboard state at the time of the call rather than decoding wParam. Any other wParam
	/// gives Keys.None.
	/// </summary>
	internal static Keys GetMouseModeModifierKeys(ushort wParam)
	{
		Keys keys = Keys.None;
		if ((wParam & 8) != 0 || (wParam & 4) != 0)
		{
			keys = System.Windows.Forms.Control.ModifierKeys;
		}
		return keys;
	}
	/// <summary>
	/// Each button owns three consecutive message codes, so 0x201 to 0x203 give Left, 0x204 to
	/// 0x206 Right, and 0x207 to 0x209 Middle. 0x200, 0x20A and any code outside this range give
	/// None.
	/// </summary>
	internal static MouseButtons GetMouseButtonFromMessage(uint wMsg)
	{
		MouseButtons button = MouseButtons.None;
		switch (wMsg)
		{
			case 0x200u:
			case 0x20Au:
				button = MouseButtons.None;
				break;
			case 0x201u:
			case 0x202u:
			case 0x203u:
				button = MouseButtons.Left;
				break;
			case 0x204u:
			case 0x205u:
			case 0x206u:
				button = MouseButtons.Right;
				break;
			case 0x207u:
			case 0x208u:
			case 0x209u:
				button = MouseButtons.Middle;
				break;
		}
		return button;
	}
	/// <summary>
	/// The range 512 to 522 is 0x200 to 0x20A, the same span GetMouseButtonFromMessage handles;
	/// both ends are inclusive.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsMouseEvent(uint wMsg)
	{
		bool isMouseEvent = false;
		if (wMsg >= 512u && wMsg <= 522u)
		{
			isMouseEvent = true;
		}
		return isMouseEvent;
	}
	/// <summary>
	/// Builds the full type name from the namespace CString at byte 8 and the add-on's layer class
	/// name, looks that type up in the assembly held at byte 4, and creates an instance. Returns
	/// null when HasAddon or HasAssembly reports false, when the type is not found, when
	/// construction fails, or when the object is not an IVirtualLayer. Every exception is
	/// swallowed.
	/// </summary>
	internal unsafe static IVirtualLayer CreateVirtualLayer(AddonManager* p)
	{
		IVirtualLayer layer = null;
		try
		{
			if (HasAddon(p) && HasAssembly(p))
			{
				string namespaceName = new string(Module1.GetSimpleStringData((ATL.CSimpleStringT*)((byte*)p + 8)));
				string className = Module1.ReadAddonTarget((AddonRoot*)(*(int*)p)).GetVLayerClassName();
				// For example, namespace "MyAddon" and class "RoadLayer" give "MyAddon.RoadLayer".
				// Assembly.GetType returns null rather than throwing when no such type exists.
				string typeName = string.Format("{0}.{1}", namespaceName, className);
				Type layerType = Module1.ReadAssemblyTarget((AssemblyRoot*)(*(int*)((byte*)p + 4))).GetType(typeName);
				if (layerType != null)
				{
					// Activator.CreateInstance needs a public parameterless constructor; if it
					// throws, the catch returns null. The as-cast gives null for an object that
					// does not implement IVirtualLayer.
					object instance = Activator.CreateInstance(layerType);
					if (instance != null)
					{
						layer = instance as IVirtualLayer;
					}
				}
			}
		}
		catch (Exception)
		{
		}
		return layer;
	}
	/// <summary>
	/// The add-on, assembly and virtual-layer handles follow the same scheme as AllocGcHandle:
	/// Alloc with null, set the target, read it back with a cast, then Free and zero the slot.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static AddonRoot* AllocAddonHandle(AddonRoot* p)
	{
		GCHandle gCHandle = GCHandle.Alloc(null);
		IntPtr intPtr = (IntPtr)gCHandle;
		*(int*)p = (int)intPtr.ToPointer();
		return p;
	}
	[DebuggerStepThrough]
	internal unsafe static AddonRoot* SetAddonTarget(AddonRoot* p, defAddon t)
	{
		IntPtr intPtr = new IntPtr(*(int*)p);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = t;
		return p;
	}
	/// <summary>
	/// GetAddonTarget and ReadAddonTarget behave identically; the cast throws InvalidCastException
	/// when the handle holds something other than a defAddon.
	/// </summary>
	internal unsafe static defAddon GetAddonTarget(AddonRoot* p)
	{
		IntPtr intPtr = new IntPtr(*(int*)p);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (defAddon)gCHandle.Target;
	}
	internal unsafe static defAddon ReadAddonTarget(AddonRoot* p)
	{
		IntPtr intPtr = new IntPtr(*(int*)p);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (defAddon)gCHandle.Target;
	}
	[DebuggerStepThrough]
	internal unsafe static AssemblyRoot* AllocAssemblyHandle(AssemblyRoot* p)
	{
		GCHandle gCHandle = GCHandle.Alloc(null);
		IntPtr intPtr = (IntPtr)gCHandle;
		*(int*)p = (int)intPtr.ToPointer();
		return p;
	}
	/// <summary>
	/// Allocates the handle with its target already set, doing in one step what AllocAssemblyHandle
	/// followed by SetAssemblyTarget does in two.
	/// </summary>
	internal unsafe static AssemblyRoot* AllocAssemblyHandleFor(AssemblyRoot* p, Assembly t)
	{
		GCHandle gCHandle = GCHandle.Alloc(t);
		IntPtr intPtr = (IntPtr)gCHandle;
		*(int*)p = (int)intPtr.ToPointer();
		return p;
	}
	[DebuggerStepThrough]
	internal unsafe static void FreeAssemblyHandle(AssemblyRoot* p)
	{
		IntPtr intPtr = new IntPtr(*(int*)p);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)p = 0;
	}
	[DebuggerStepThrough]
	internal unsafe static AssemblyRoot* SetAssemblyTarget(AssemblyRoot* p, Assembly t)
	{
		IntPtr intPtr = new IntPtr(*(int*)p);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = t;
		return p;
	}
	/// <summary>
	/// Both slots must already hold live handles. Only the target is copied, so p and r keep
	/// separate handles that point to the same Assembly, and each must be freed on its own.
	/// </summary>
	internal unsafe static AssemblyRoot* CopyAssemblyTarget(AssemblyRoot* p, AssemblyRoot* r)
	{
		IntPtr intPtr = new IntPtr(*(int*)r);
		GCHandle gCHandle = (GCHandle)intPtr;
		Assembly assembly = (Assembly)gCHandle.Target;
		intPtr = new IntPtr(*(int*)p);
		GCHandle gCHandle2 = (GCHandle)intPtr;
		gCHandle2.Target = assembly;
		return p;
	}
	internal unsafe static Assembly GetAssemblyTarget(AssemblyRoot* p)
	{
		IntPtr intPtr = new IntPtr(*(int*)p);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (Assembly)gCHandle.Target;
	}
	internal unsafe static Assembly ReadAssemblyTarget(AssemblyRoot* p)
	{
		IntPtr intPtr = new IntPtr(*(int*)p);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (Assembly)gCHandle.Target;
	}
	internal unsafe static ATL.IAtlStringMgr* GetStringManager()
	{
		return Module1.AfxGetStringManager();
	}
	/// <summary>
	/// Reads the message from the basic_string at byte 12 of the runtime_error object;
	/// GetLogicErrorMessage uses the same offset for logic_error.
	/// </summary>
	internal unsafe static sbyte* GetRuntimeErrorMessage(std.runtime_error* p)
	{
		return Module1.GetBasicStringData((std.basic_string*)((byte*)p + 12));
	}
	/// <summary>
	/// The unboxing cast throws InvalidCastException unless pbValue is a boxed bool, and
	/// NullReferenceException when it is null.
	/// </summary>
	internal unsafe static void DotNet_CopyFromBoolean(bool* bValue, ValueType pbValue)
	{
		*bValue = (bool)(object)pbValue;
	}
	/// <summary>
	/// A null szString yields the empty string. Otherwise the bytes up to the first zero byte are
	/// decoded with the system ANSI code page by Marshal.PtrToStringAnsi, replacing whatever
	/// pString held.
	/// </summary>
	internal unsafe static void DotNet_StringCopy(ref string pString, sbyte* szString)
	{
		if (pString == null)
		{
			pString = "";
		}
		if (szString != null)
		{
			IntPtr intPtr = new IntPtr((void*)szString);
			pString = Marshal.PtrToStringAnsi(intPtr);
		}
		else
		{
			pString = "";
		}
	}
	/// <summary>
	/// Reads the 4-byte flag at byte 12 of the manager; any nonzero value counts as set.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsAddonManagerFlagSet(AddonManager* p)
	{
		return *(int*)((byte*)p + 12) != 0;
	}
	/// <summary>
	/// Lazily creates the single AddonManager as a 20-byte native block and keeps it in g_pMgr;
	/// later calls return the same pointer without constructing again.
	/// </summary>
	internal unsafe static AddonManager* AddonManager_Create()
	{
		if (g_pMgr == null)
		{
			AddonManager* memory = (AddonManager*)Module1.@new(20u);
			bool constructed = false;
			AddonManager* manager;
			try
			{
				// If @new returned null, manager is null and g_pMgr stays null, so the next call
				// tries again.
				if (memory != null)
				{
					manager = ConstructAddonManager(memory);
				}
				else
				{
					manager = null;
				}
				constructed = true;
			}
			finally
			{
				// constructed becomes true only after ConstructAddonManager returns. If the
				// constructor throws, the raw block is released here and the exception propagates,
				// leaving g_pMgr unchanged.
				if (!constructed)
				{
					Module1.delete(memory);
				}
			}
			g_pMgr = manager;
		}
		return g_pMgr;
	}
	internal unsafe static AddonManager* AddonManager_Get()
	{
		return g_pMgr;
	}
	internal unsafe static DotNetAddonLoadStages* GetAddonLoaderLog()
	{
		return g_pAddonLoaderLog;
	}
	/// <summary>
	/// Each host callback from here to Storage_Validate forwards to the manager only when g_pMgr
	/// exists and otherwise returns 0, so calls that arrive before AddonManager_Create are answered
	/// with 0.
	/// </summary>
	internal unsafe static int Import_Filter_Init(int xgoMap, sbyte* szFileName, int* lplParam)
	{
		int result = 0;
		if (g_pMgr != null)
		{
			result = ImportFilterInit(g_pMgr, xgoMap, szFileName, lplParam);
		}
		return result;
	}
	internal unsafe static int Import_Filter_Import(sbyte* szBuffer, int lParam)
	{
		int result = 0;
		if (g_pMgr != null)
		{
			result = ImportFilterImport(g_pMgr, szBuffer, lParam);
		}
		return result;
	}
	internal unsafe static int Import_Filter_Close(int lNrObjects, int lParam)
	{
		int result = 0;
		if (g_pMgr != null)
		{
			result = ImportFilterClose(g_pMgr, lNrObjects, lParam);
		}
		return result;
	}
	internal unsafe static int Export_Filter_Execute(ushort wMsg, int lParam)
	{
		int result = 0;
		if (g_pMgr != null)
		{
			result = ExportFilterExecute(g_pMgr, wMsg, lParam);
		}
		return result;
	}
	internal unsafe static int Storage_GetNative(int xgoMap, int xgoObject, int xgoField, uint* pSize, void* pNativeValue, uint dwSize, void* pData)
	{
		int result = 0;
		if (g_pMgr != null)
		{
			result = StorageGetNative(g_pMgr, xgoMap, xgoObject, xgoField, pSize, pNativeValue, dwSize, pData);
		}
		return result;
	}
	internal unsafe static int Storage_GetText(int xgoMap, int xgoObject, int xgoField, uint* pSize, sbyte* pTextValue, uint dwSize, void* pData)
	{
		int result = 0;
		if (g_pMgr != null)
		{
			result = StorageGetText(g_pMgr, xgoMap, xgoObject, xgoField, pSize, pTextValue, dwSize, pData);
		}
		return result;
	}
	internal unsafe static int Storage_Validate(int xgoMap, void* xgoHField, tagXGOSTORAGE_EXPORTOBJECT* pExportObject)
	{
		int result = 0;
		if (g_pMgr != null)
		{
			result = StorageValidate(g_pMgr, xgoMap, xgoHField, pExportObject);
		}
		return result;
	}
	/// <summary>
	/// The ten dispatchers differ only in the index they pass on. Native code receives one per mode
	/// through GetMouseModeProcs, and the index matches the position the mode had in
	/// RegisterMouseModes.
	/// </summary>
	internal unsafe static int GCMouseMode_Proc_0(int xgoMapID, HWND__* hWindow, uint wMsg, uint wParam, int lParam)
	{
		int result = 0;
		if (g_pMgr != null)
		{
			result = DispatchMouseModeProc(g_pMgr, 0u, xgoMapID, hWindow, wMsg, wParam, lParam);
		}
		return result;
	}
	internal unsafe static int GCMouseMode_Proc_1(int xgoMapID, HWND__* hWindow, uint wMsg, uint wParam, int lParam)
	{
		int result = 0;
		if (g_pMgr != null)
		{
			result = DispatchMouseModeProc(g_pMgr, 1u, xgoMapID, hWindow, wMsg, wParam, lParam);
		}
		return result;
	}
	internal unsafe static int GCMouseMode_Proc_2(int xgoMapID, HWND__* hWindow, uint wMsg, uint wParam, int lParam)
	{
		int result = 0;
		if (g_pMgr != null)
		{
			result = DispatchMouseModeProc(g_pMgr, 2u, xgoMapID, hWindow, wMsg, wParam, lParam);
		}
		return result;
	}
	internal unsafe static int GCMouseMode_Proc_3(int xgoMapID, HWND__* hWindow, uint wMsg, uint wParam, int lParam)
	{
		int result = 0;
		if (g_pMgr != null)
		{
			result = DispatchMouseModeProc(g_pMgr, 3u, xgoMapID, hWindow, wMsg, wParam, lParam);
		}
		return result;
	}
	internal unsafe static int GCMouseMode_Proc_4(int xgoMapID, HWND__* hWindow, uint wMsg, uint wParam, int lParam)
	{
		int result = 0;
		if (g_pMgr != null)
		{
			result = DispatchMouseModeProc(g_pMgr, 4u, xgoMapID, hWindow, wMsg, wParam, lParam);
		}
		return result;
	}
	internal unsafe static int GCMouseMode_Proc_5(int xgoMapID, HWND__* hWindow, uint wMsg, uint wParam, int lParam)
	{
		int result = 0;
		if (g_pMgr != null)
		{
			result = DispatchMouseModeProc(g_pMgr, 5u, xgoMapID, hWindow, wMsg, wParam, lParam);
		}
		return result;
	}
	internal unsafe static int GCMouseMode_Proc_6(int xgoMapID, HWND__* hWindow, uint wMsg, uint wParam, int lParam)
	{
		int result = 0;
		if (g_pMgr != null)
		{
			result = DispatchMouseModeProc(g_pMgr, 6u, xgoMapID, hWindow, wMsg, wParam, lParam);
		}
		return result;
	}
	internal unsafe static int GCMouseMode_Proc_7(int xgoMapID, HWND__* hWindow, uint wMsg, uint wParam, int lParam)
	{
		int result = 0;
		if (g_pMgr != null)
		{
			result = DispatchMouseModeProc(g_pMgr, 7u, xgoMapID, hWindow, wMsg, wParam, lParam);
		}
		return result;
	}
	internal unsafe static int GCMouseMode_Proc_8(int xgoMapID, HWND__* hWindow, uint wMsg, uint wParam, int lParam)
	{
		int result = 0;
		if (g_pMgr != null)
		{
			result = DispatchMouseModeProc(g_pMgr, 8u, xgoMapID, hWindow, wMsg, wParam, lParam);
		}
		return result;
	}
	internal unsafe static int GCMouseMode_Proc_9(int xgoMapID, HWND__* hWindow, uint wMsg, uint wParam, int lParam)
	{
		int result = 0;
		if (g_pMgr != null)
		{
			result = DispatchMouseModeProc(g_pMgr, 9u, xgoMapID, hWindow, wMsg, wParam, lParam);
		}
		return result;
	}
	/// <summary>
	/// This value must equal the number of GCMouseMode_Proc_N functions and the limit of 10 in
	/// RegisterMouseModes.
	/// </summary>
	internal static uint GetMouseModeMaxProcs()
	{
		return 10u;
	}
	/// <summary>
	/// Returns true when the installed Xgo version is at least bMajor.bMinor.wBuild, comparing
	/// major first, then minor, then build.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool XgoCheckVersionGreaterOrEqual(byte bMajor, byte bMinor, ushort wBuild)
	{
		int version = Module1.XgoGetVersion();
		// Layout of the packed version: the high byte of the high word is the major, the low byte
		// of the high word the minor, and the low word the build. For example, 0x05020064 gives 5,
		// 2 and 100.
		uint highWord = (uint)version >> 16;
		byte major = (byte)((ushort)highWord >> 8);
		byte minor = (byte)highWord;
		ushort build = (ushort)version;
		bool result = true;
		if (bMajor >= major)
		{
			// Reached only when bMajor is at least major; the check fails on a larger major, a
			// larger minor, or an equal minor with a larger build. With 5.2.100 installed,
			// (5,2,100) and (5,1,999) pass, (5,2,101) and (6,0,0) fail, and any bMajor below 5
			// passes without reaching this test.
			if (bMajor != major || bMinor >= minor && (bMinor != minor || wBuild > build))
			{
				result = false;
			}
		}
		return result;
	}
	/// <summary>
	/// Passes the int at byte 4 of the layer struct as the second argument, the same offset
	/// InvokeXgoLayerCallback reads from an XGOLAYER.
	/// </summary>
	internal unsafe static int InvokeVLayerCallback(CDotNetVLayer* p, ushort wMsg, void* lpMsgParam)
	{
		return Module1.XgoVLayer_StandardCB(wMsg, *(int*)((byte*)p + 4), lpMsgParam);
	}
	/// <summary>
	/// The flags are a 4-byte value at byte 14; SetVLayerFlags writes the same place, as the
	/// XGOLAYER flag accessors do for their struct.
	/// </summary>
	internal unsafe static uint GetVLayerFlags(CDotNetVLayer* p)
	{
		return (uint)(*(int*)((byte*)p + 14));
	}
	internal unsafe static void SetVLayerFlags(CDotNetVLayer* p, uint dwFlags)
	{
		*(int*)((byte*)p + 14) = (int)dwFlags;
	}
	/// <summary>
	/// Does nothing: type and subtype are not stored for this layer kind, unlike SetXgoLayerTypes
	/// for XGOLAYER.
	/// </summary>
	internal unsafe static void SetVLayerType(CDotNetVLayer* p, ushort wType, ushort wSubType)
	{
	}
	internal unsafe static VLayerRoot* GetVLayerHandle(CDotNetVLayer* p)
	{
		return (VLayerRoot*)(*(int*)((byte*)p + 89));
	}
	internal unsafe static void ClearVLayerField(CDotNetVLayer* p)
	{
		*(int*)((byte*)p + 80) = 0;
	}
	/// <summary>
	/// GetVLayerLegend and GetVLayerItemText return 0 and leave their output arguments untouched,
	/// so callers receive no legend items and no text.
	/// </summary>
	internal unsafe static int GetVLayerLegend(CDotNetVLayer* p, uint* dwNrItems, tagXGOLEGENDITEM* lpLegendItems)
	{
		return 0;
	}
	internal unsafe static int GetVLayerItemText(CDotNetVLayer* p, uint dwItemID, sbyte* szText, ushort wMaxSize)
	{
		return 0;
	}
	/// <summary>
	/// Returns 1 only when DrawLegend reports true. Any exception, whether from creating the
	/// Graphics, finding the layer or drawing, gives 0, and the using block disposes the Graphics
	/// on every path, including the early return.
	/// </summary>
	internal unsafe static int DrawVLayer(CDotNetVLayer* p, HDC__* hDC, tagRECT rcDraw)
	{
		// The legend item of the layer, drawn by the add-on's layer.
		try
		{
			using (Graphics graphics = GetVLayerGraphics(hDC))
			{
				return GetVLayer(p).DrawLegend(graphics, GetVLayerRectangle(rcDraw)) ? 1 : 0;
			}
		}
		catch (Exception)
		{
			return 0;
		}
	}
	internal unsafe static uint GetVLayerFieldFlags(CDotNetVLayer* p, uint dwFieldIndex)
	{
		return 0u;
	}
	[DebuggerStepThrough]
	internal unsafe static VLayerRoot* AllocVLayerHandle(VLayerRoot* p)
	{
		GCHandle gCHandle = GCHandle.Alloc(null);
		IntPtr intPtr = (IntPtr)gCHandle;
		*(int*)p = (int)intPtr.ToPointer();
		return p;
	}
	[DebuggerStepThrough]
	internal unsafe static VLayerRoot* SetVLayerTarget(VLayerRoot* p, IVirtualLayer t)
	{
		IntPtr intPtr = new IntPtr(*(int*)p);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = t;
		return p;
	}
	/// <summary>
	/// GetVLayerTarget and ReadVLayerTarget behave identically; the cast throws when the handle's
	/// target is not an IVirtualLayer.
	/// </summary>
	internal unsafe static IVirtualLayer GetVLayerTarget(VLayerRoot* p)
	{
		IntPtr intPtr = new IntPtr(*(int*)p);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (IVirtualLayer)gCHandle.Target;
	}
	internal unsafe static IVirtualLayer ReadVLayerTarget(VLayerRoot* p)
	{
		IntPtr intPtr = new IntPtr(*(int*)p);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (IVirtualLayer)gCHandle.Target;
	}
	/// <summary>
	/// XGOLAYER layout used below: byte 4 is the value passed to the standard callback, byte 8 the
	/// 2-byte type, byte 10 the 4-byte id, byte 14 the flags, byte 18 the 2-byte property count,
	/// and bytes 68 and 70 the type and subtype written by SetXgoLayerTypes.
	/// </summary>
	internal unsafe static int GetXgoLayerId(XGOLAYER* p)
	{
		return *(int*)((byte*)p + 10);
	}
	internal unsafe static ushort GetXgoLayerType(XGOLAYER* p)
	{
		return *(ushort*)((byte*)p + 8);
	}
	internal unsafe static int InvokeXgoLayerCallback(XGOLAYER* p, ushort wMsg, void* lpMsgParam)
	{
		return Module1.XgoVLayer_StandardCB(wMsg, *(int*)((byte*)p + 4), lpMsgParam);
	}
	/// <summary>
	/// Performs the same conversion as the char-pointer overload, taking the characters from the
	/// CString's buffer through GetSimpleStringData; a null buffer gives the empty string.
	/// </summary>
	internal unsafe static void DotNet_StringCopy(ref string pString, ATL.CStringT* csString)
	{
		sbyte* text = Module1.GetSimpleStringData((ATL.CSimpleStringT*)csString);
		if (pString == null)
		{
			pString = "";
		}
		if (text != null)
		{
			IntPtr intPtr = new IntPtr((void*)text);
			pString = Marshal.PtrToStringAnsi(intPtr);
		}
		else
		{
			pString = "";
		}
	}
	internal unsafe static uint GetXgoLayerFlags(XGOLAYER* p)
	{
		return (uint)(*(int*)((byte*)p + 14));
	}
	internal unsafe static void SetXgoLayerFlags(XGOLAYER* p, uint dwFlags)
	{
		*(int*)((byte*)p + 14) = (int)dwFlags;
	}
	/// <summary>
	/// Writes the type to byte 68 and the subtype to byte 70, which are not the byte 8 that
	/// GetXgoLayerType reads.
	/// </summary>
	internal unsafe static void SetXgoLayerTypes(XGOLAYER* p, ushort wType, ushort wSubType)
	{
		*(ushort*)((byte*)p + 68) = wType;
		*(ushort*)((byte*)p + 70) = wSubType;
	}
	/// <summary>
	/// From here on, the XGOLAYER callbacks answer with constants and ignore their arguments:
	/// layers are not selectable or visible, every object is accepted, selections match nothing,
	/// painting reports success with 1, and the void callbacks do nothing.
	/// </summary>
	internal unsafe static int IsXgoLayerSelectable(XGOLAYER* p)
	{
		return 0;
	}
	internal unsafe static int IsXgoLayerVisible(XGOLAYER* p)
	{
		return 0;
	}
	internal unsafe static int CanAcceptXgoObject(XGOLAYER* p, sbyte* xgoDiskObject)
	{
		return 1;
	}
	internal unsafe static int SelectXgoObjectsInRect(XGOLAYER* p, sbyte* xgoDiskObject, tagRECT rc, int bStrict)
	{
		return 0;
	}
	internal unsafe static int SelectXgoObjectsInCircle(XGOLAYER* p, sbyte* xgoDiskObject, tagPOINT ptCenter, ushort wRadius, int bStrict)
	{
		return 0;
	}
	internal unsafe static int SelectXgoObjectsInPolygon(XGOLAYER* p, sbyte* xgoDiskObject, int xgoPolyGeom, int bStrict)
	{
		return 0;
	}
	internal unsafe static ushort GetXgoLayerPropertyCount(XGOLAYER* p)
	{
		return *(ushort*)((byte*)p + 18);
	}
	internal unsafe static int ProcessXgoLayerPass(XGOLAYER* p, int xgoList, short nPass)
	{
		return 0;
	}
	internal unsafe static int PaintXgoLayer(XGOLAYER* p, HDC__* hDC)
	{
		return 1;
	}
	internal unsafe static void ResetXgoLayer(XGOLAYER* p)
	{
	}
	internal unsafe static void DrawXgoLayerFrame(XGOLAYER* p, tagXGORECT grcFrame, HDC__* hDC)
	{
	}
	internal unsafe static void PrepareXgoLayerDraw(XGOLAYER* p, HDC__* hDC)
	{
	}
	internal unsafe static int GetXgoLayerState(XGOLAYER* p)
	{
		return 0;
	}
	internal unsafe static void SetXgoLayerActivated(XGOLAYER* p, int bActivated)
	{
	}
	internal unsafe static int GetXgoLayerProperty(XGOLAYER* p, int tkKind, int lClass, int PropID, int lSize, void* lpParam)
	{
		return 0;
	}
	internal unsafe static int SetXgoLayerProperty(XGOLAYER* p, int tkKind, int lClass, int PropID, int lSize, void* lpParam)
	{
		return 0;
	}
	internal unsafe static int GetXgoLayerLegendItems(XGOLAYER* p, uint* dwNrItems, tagXGOLEGENDITEM* lpLegendItems)
	{
		return 0;
	}
	internal unsafe static int GetXgoLayerItemLabel(XGOLAYER* p, uint dwItemID, sbyte* szText, ushort wMaxSize)
	{
		return 0;
	}
	internal unsafe static int DrawXgoLayerItem(XGOLAYER* p, HDC__* hDC, tagRECT rcDraw)
	{
		return 0;
	}
	internal unsafe static int HitTestXgoLayer(XGOLAYER* p, sbyte* xgoDiskObject, tagPOINT ptPoint)
	{
		return 0;
	}
	internal unsafe static int DragXgoObjects(XGOLAYER* p, HDC__* hDC, sbyte* xgoDiskObject, int lDragPoint, int lXOffset, int lYOffset)
	{
		return 0;
	}
	internal unsafe static int DropXgoObjects(XGOLAYER* p, sbyte* xgoDiskObject, int lDragPoint, int lXOffset, int lYOffset)
	{
		return 0;
	}
	/// <summary>
	/// The XML, property, field and classification queries likewise report nothing: counts and
	/// lengths are 0, success flags are false, and their output buffers are left as given.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SaveXgoLayerToXml(XGOLAYER* p, [MarshalAs(UnmanagedType.U1)] bool bToXML)
	{
		return false;
	}
	internal unsafe static void LoadXgoLayerInfos(XGOLAYER* p, tagXGOLAYERXMLINFOS* xgoLayerInfos)
	{
	}
	internal unsafe static void FinishXgoLayerLoad(XGOLAYER* p)
	{
	}
	internal unsafe static uint GetXgoPropertyCount(XGOLAYER* p)
	{
		return 0u;
	}
	internal unsafe static uint GetXgoPropertyKind(XGOLAYER* p, uint dwPropertyIndex0, sbyte* szPropertyKind)
	{
		return 0u;
	}
	internal unsafe static uint GetXgoPropertyValue(XGOLAYER* p, uint dwPropertyIndex0, sbyte* szPropertyValue)
	{
		return 0u;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SetXgoPropertyPair(XGOLAYER* p, sbyte* szPropertyKind, sbyte* szPropertyValue)
	{
		return false;
	}
	internal unsafe static uint GetXgoFieldCount(XGOLAYER* p)
	{
		return 0u;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GetXgoFieldId(XGOLAYER* p, uint dwFieldIndex0, int* xgoFieldID)
	{
		return false;
	}
	internal unsafe static uint GetXgoFieldPropertyCount(XGOLAYER* p, uint dwFieldIndex0)
	{
		return 0u;
	}
	internal unsafe static uint GetXgoFieldPropertyKind(XGOLAYER* p, uint dwFieldIndex0, uint dwPropertyIndex0, sbyte* szPropertyKind)
	{
		return 0u;
	}
	internal unsafe static uint GetXgoFieldPropertyValue(XGOLAYER* p, uint dwFieldIndex0, uint dwPropertyIndex0, sbyte* szPropertyValue)
	{
		return 0u;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SetXgoFieldProperty(XGOLAYER* p, int xgoFieldID, sbyte* szPropertyKind, sbyte* szPropertyValue)
	{
		return false;
	}
	internal unsafe static uint GetXgoClassificationCount(XGOLAYER* p, uint dwFieldIndex0)
	{
		return 0u;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GetXgoClassificationInfo(XGOLAYER* p, uint dwFieldIndex0, uint dwClassificationIndex0, uint* dwClassificationKindLen, sbyte* szClassificationKind, uint* dwNrClasses, uint* dwMethodLen, sbyte* szMethod)
	{
		return false;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GetXgoClassificationBounds(XGOLAYER* p, uint dwFieldIndex0, uint dwClassificationIndex0, uint dwClassNr, uint* dwMinValueLen, sbyte* szMinValue, uint* dwMinBoundLen, sbyte* szMinBound, uint* dwMaxValueLen, sbyte* szMaxValue, uint* dwMaxBoundLen, sbyte* szMaxBound)
	{
		return false;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SetXgoClassificationMethod(XGOLAYER* p, int xgoFieldID, sbyte* szClassificationKind, uint dwNrClasses, sbyte* szMethod)
	{
		return false;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SetXgoClassificationRange(XGOLAYER* p, int xgoFieldID, sbyte* szClassificationKind, uint dwClassNr, sbyte* szMinValue, sbyte* szMaxValue, sbyte* szMinBound, sbyte* szMaxBound)
	{
		return false;
	}
	/// <summary>
	/// Holds no state: the getter returns p itself, and release does nothing.
	/// </summary>
	internal unsafe static GCAddonMarshaller* GetGcAddonMarshaller(GCAddonMarshaller* p)
	{
		return p;
	}
	internal unsafe static void ReleaseGcAddonMarshaller(GCAddonMarshaller* p)
	{
	}
	/// <summary>
	/// lpParams is an array of iSize 8-byte entries, each holding a heap pointer at byte 4 of the
	/// entry; each of these pointers is freed, then the array itself. For example, iSize 2 frees
	/// the pointers at offsets 4 and 12 and then lpParams, while an iSize of 0 or less frees only
	/// lpParams.
	/// </summary>
	internal unsafe static void FreeFormulaParams(GCAddonMarshaller* p, tagXGOFORMULAPARAMS* lpParams, int iSize)
	{
		if (0 < iSize)
		{
			byte* item = (byte*)lpParams + 4;
			uint remaining = (uint)iSize;
			do
			{
				Module1.free((void*)(*(int*)item));
				item += 8;
				remaining--;
			}
			while (remaining > 0u);
		}
		Module1.free(lpParams);
	}
	/// <summary>
	/// Uses the same entry layout and freeing order as FreeFormulaParams.
	/// </summary>
	internal unsafe static void FreeQueryParams(GCAddonMarshaller* p, tagXGOQUERYPARAMS* lpParams, int iSize)
	{
		if (0 < iSize)
		{
			byte* item = (byte*)lpParams + 4;
			uint remaining = (uint)iSize;
			do
			{
				Module1.free((void*)(*(int*)item));
				item += 8;
				remaining--;
			}
			while (remaining > 0u);
		}
		Module1.free(lpParams);
	}
	/// <summary>
	/// Copies lNbAdd native records of 26 bytes each into gcStructOut, and does nothing when the
	/// array length differs from lNbAdd. Within a record: flags at byte 0; type, subtype and field
	/// name string pointers at 4, 8 and 12; then kind at 16, type at 18, subtype at 20 and field id
	/// at 22. record points at byte 18 of the current record, so the negative offsets reach back to
	/// its start.
	/// </summary>
	internal unsafe static void MarshalAddTstfStructs(GCAddonMarshaller* p, tagXGOADDTSTF* xgoStructIn, GEOADDTSTF[] gcStructOut, int lNbAdd)
	{
		if (gcStructOut.GetLength(0) == lNbAdd)
		{
			byte* record = (byte*)xgoStructIn + 18;
			for (int index = 0; index < lNbAdd; index++)
			{
				GEOADDTSTF item = default(GEOADDTSTF);
				item.xatFlags = (TSTF_ADD_FLAG)(*(int*)(record - 18));
				item.xatKind = *(ushort*)(record - 2);
				item.xatType = *(ushort*)record;
				item.xatSubType = *(ushort*)(record + 2);
				item.xatFieldID = *(int*)(record + 4);
				Module1.DotNet_StringCopy(ref item.xatTypeName, (sbyte*)(*(int*)(record - 14)));
				Module1.DotNet_StringCopy(ref item.xatSubTypeName, (sbyte*)(*(int*)(record - 10)));
				Module1.DotNet_StringCopy(ref item.xatFieldName, (sbyte*)(*(int*)(record - 6)));
				gcStructOut[index] = item;
				record += 26;
			}
		}
	}
	/// <summary>
	/// Reads a 2-byte count followed by that many 4-byte ARGB values starting at byte 2, and always
	/// replaces gcStructOut with a new array of that length. For example, count 2 with 0xFFFF0000
	/// and 0xFF00FF00 gives opaque red and opaque green. Count 0 gives an empty array, and a
	/// negative count makes the array allocation throw.
	/// </summary>
	internal unsafe static void MarshalColorArray(GCAddonMarshaller* p, tagXGOCOLORS* xgoStructIn, ref Color[] gcStructOut)
	{
		Color[] colors = new Color[(int)(*(short*)xgoStructIn)];
		gcStructOut = colors;
		short count = *(short*)xgoStructIn;
		if (colors.GetLength(0) == count)
		{
			int index = 0;
			if (0 < count)
			{
				int* source = (int*)((byte*)xgoStructIn + 2);
				do
				{
					gcStructOut[index] = Color.FromArgb(*source);
					index++;
					source++;
				}
				while (index < *(short*)xgoStructIn);
			}
		}
	}
	/// <summary>
	/// _Count is a byte limit, because the copy goes through _mbsnbcpy rather than a
	/// character-counting function.
	/// </summary>
	internal unsafe static sbyte* _tcsncpy(sbyte* _Dst, sbyte* _Source, uint _Count)
	{
		return (sbyte*)Module1._mbsnbcpy((byte*)_Dst, (byte*)_Source, _Count);
	}
	/// <summary>
	/// Maps an error number to an MFC exception: 0 and 80 are returned unchanged, 12 raises a
	/// memory exception, and 22, 34 and every other value raise an invalid-argument exception.
	/// </summary>
	internal static int AfxCrtErrorCheck(int error)
	{
		switch (error)
		{
			case 0:
			case 80:
				return error;
			case 12:
				Module1.AfxThrowMemoryException();
				Module1.AfxThrowInvalidArgException();
				return error;
			case 22:
			case 34:
				Module1.AfxThrowInvalidArgException();
				return error;
			default:
				Module1.AfxThrowInvalidArgException();
				return 0;
		}
	}
	/// <summary>
	/// Multiplies in 64 bits and accepts the product only if it fits in an int; adding 2^31 shifts
	/// the int range onto 0 to 4294967295, so one unsigned comparison checks both ends. For
	/// example, 46341 × 46341 = 2147488281 fails, while -65536 × 32768 = -2147483648 fits exactly.
	/// On failure *piResult is unchanged and -2147024809 is returned; 0 means success.
	/// </summary>
	internal unsafe static int TryMultiplyInt32(int* piResult, int iLeft, int iRight)
	{
		long product = (long)iLeft * (long)iRight;
		if ((ulong)(product + 2147483648L) <= 4294967295ul)
		{
			*piResult = (int)product;
			return 0;
		}
		return -2147024809;
	}
	/// <summary>
	/// Follows the same contract for uint: 65536 × 65536 = 4294967296 is one past the maximum and
	/// fails, while 65535 × 65537 = 4294967295 fits.
	/// </summary>
	internal unsafe static int TryMultiplyUInt32(uint* piResult, uint iLeft, uint iRight)
	{
		ulong product = (ulong)iLeft * (ulong)iRight;
		if (product > 4294967295ul)
		{
			return -2147024809;
		}
		*piResult = (uint)product;
		return 0;
	}
	internal unsafe static void* AllocateBytes(uint nBytes)
	{
		return Module1.malloc(nBytes);
	}
	internal unsafe static void FreeBytes(void* p)
	{
		Module1.free(p);
	}
	/// <summary>
	/// Swaps through the 32-bit InterlockedExchange by casting both pointers to int, and returns
	/// the previous value as a pointer.
	/// </summary>
	internal unsafe static void* InterlockedExchangePointer(void** pp, void* pNew)
	{
		return (void*)Module1.InterlockedExchange((int*)pp, (int)pNew);
	}
	/// <summary>
	/// The sign of hr is not checked: -2147024882 raises a memory exception, and every value,
	/// including 0, ends at AfxThrowOleException.
	/// </summary>
	internal static void ThrowIfFailed(int hr)
	{
		if (hr == -2147024882)
		{
			Module1.AfxThrowMemoryException();
		}
		Module1.AfxThrowOleException(hr);
	}
	/// <summary>
	/// Turns the thread's last Win32 error into an HRESULT-style value and throws. A value that is
	/// zero or negative as an int is passed on unchanged; a positive one keeps its low 16 bits with
	/// 2147942400 OR'd in. For example, error 5 becomes 2147942405, which is -2147024891 as an int.
	/// </summary>
	internal static void ThrowLastWin32Error()
	{
		uint error = Module1.GetLastError();
		uint hr;
		if ((int)error <= 0)
		{
			hr = error;
		}
		else
		{
			hr = (error & 65535u) | 2147942400u;
		}
		Module1.ThrowIfFailed((int)hr);
	}
	/// <summary>
	/// The wcscpy_s result is handled as in AfxCrtErrorCheck: 0 and 80 return normally, 12 raises a
	/// memory exception, and 22, 34 and any other code raise an invalid-argument exception.
	/// </summary>
	internal unsafe static void CopyWideStringChecked(char* _S1, uint _S1max, char* _S2)
	{
		switch (Module1.wcscpy_s(_S1, _S1max, _S2))
		{
			case 0:
			case 80:
				return;
			case 12:
				Module1.AfxThrowMemoryException();
				Module1.AfxThrowInvalidArgException();
				Module1.AfxThrowInvalidArgException();
				return;
			case 22:
			case 34:
				Module1.AfxThrowInvalidArgException();
				Module1.AfxThrowInvalidArgException();
				return;
			default:
				Module1.AfxThrowInvalidArgException();
				return;
		}
	}
	/// <summary>
	/// CComBSTR copy: a null source gives null; otherwise a new string of the source's byte length
	/// is allocated from the source bytes. The new pointer is stored even when allocation returns
	/// null; a non-null source with a null copy then raises the memory failure through
	/// ThrowIfFailed.
	/// </summary>
	[SpecialName]
	internal unsafe static ATL.CComBSTR* CopyBstrFrom(ATL.CComBSTR* p, ATL.CComBSTR* src)
	{
		char* copy;
		uint source = (uint)(*(int*)src);
		if (source == 0u)
		{
			copy = null;
		}
		else
		{
			copy = Module1.SysAllocStringByteLen((sbyte*)(*(int*)src), Module1.SysStringByteLen((char*)source));
		}
		*(int*)p = (int)copy;
		if (*(int*)src != 0 && copy == null)
		{
			Module1.ThrowIfFailed(-2147024882);
		}
		return p;
	}
	/// <summary>
	/// Returns a new string the caller owns, copied by byte length so embedded zero characters are
	/// kept; a null BSTR gives null.
	/// </summary>
	internal unsafe static char* CloneBstr(ATL.CComBSTR* p)
	{
		uint source = (uint)(*(int*)p);
		if (source == 0u)
		{
			return null;
		}
		return Module1.SysAllocStringByteLen((sbyte*)(*(int*)p), Module1.SysStringByteLen((char*)source));
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsBstrEmpty(ATL.CComBSTR* p)
	{
		return *(int*)p == 0;
	}
	/// <summary>
	/// Sets the destination's type field to 0 first, so VariantCopy sees an empty destination. If
	/// the copy fails, p is left holding type 10 with the HRESULT at byte 8 before ThrowIfFailed
	/// raises, so the object holds the error code rather than partial data.
	/// </summary>
	[SpecialName]
	internal unsafe static ATL.CComVariant* CopyVariant(ATL.CComVariant* p, ATL.CComVariant* varSrc)
	{
		*(short*)p = 0;
		int hr = Module1.VariantCopy((tagVARIANT*)p, (tagVARIANT*)varSrc);
		if (hr < 0)
		{
			*(short*)p = 10;
			*(int*)((byte*)p + 8) = hr;
			Module1.ThrowIfFailed(hr);
		}
		return p;
	}
	/// <summary>
	/// Returns VariantCopy's result instead of throwing and does not reset p first, so failure
	/// handling and the state of p are left to the caller.
	/// </summary>
	internal unsafe static int CopyVariantFromNative(ATL.CComVariant* p, tagVARIANT* pSrc)
	{
		return Module1.VariantCopy((tagVARIANT*)p, pSrc);
	}
	/// <summary>
	/// On failure, marks p with type 10 and the HRESULT at byte 8, as CopyVariant does, then raises
	/// through ThrowIfFailed.
	/// </summary>
	internal unsafe static void AssignVariantFromNative(ATL.CComVariant* p, tagVARIANT* pSrc)
	{
		int hr = Module1.VariantCopy((tagVARIANT*)p, pSrc);
		if (hr < 0)
		{
			*(short*)p = 10;
			*(int*)((byte*)p + 8) = hr;
			Module1.ThrowIfFailed(hr);
		}
	}
	/// <summary>
	/// Chooses between a Win9x and an NT implementation and publishes the choice into *ppThunk. The
	/// platform test runs once, guarded by bit 0 of thunkInitFlags, and its result is cached in
	/// isWin9x for later calls.
	/// </summary>
	internal unsafe static void InitThunkPointer(void** ppThunk, void* pfnWin9x, void* pfnNT)
	{
		if ((thunkInitFlags & 1u) == 0u)
		{
			thunkInitFlags |= 1u;
			bool done = false;
			try
			{
				// The top bit of GetVersion's result selects the Win9x branch. If the call throws,
				// bit 0 of thunkInitFlags is cleared again, so the next call retries the test.
				isWin9x = (byte)(Module1.GetVersion() >> 31) != 0;
				done = true;
			}
			finally
			{
				if (!done)
				{
					thunkInitFlags &= 4294967294u;
				}
			}
		}
		void* function;
		if (isWin9x)
		{
			function = pfnWin9x;
		}
		else
		{
			function = pfnNT;
		}
		// The chosen pointer is stored atomically, so a concurrent reader of *ppThunk sees either
		// the old pointer or the new one in full.
		Module1.InterlockedExchange((int*)ppThunk, (int)function);
	}
	/// <summary>
	/// Copies the span's single 8-byte value.
	/// </summary>
	[SpecialName]
	internal unsafe static ATL.CFileTimeSpan* CopyFileTimeSpan(ATL.CFileTimeSpan* p, ATL.CFileTimeSpan* span)
	{
		*(long*)p = *(long*)span;
		return p;
	}
	internal static int _AfxInitManaged()
	{
		return 0;
	}
	/// <summary>
	/// Only constructs an empty CString at byte 20 of p; nothing is read from arSrc.
	/// </summary>
	[SpecialName]
	internal unsafe static CArchive* CopyArchive(CArchive* p, CArchive* arSrc)
	{
		Module1.ConstructString((ATL.CStringT*)((byte*)p + 20));
		return p;
	}
	[SpecialName]
	internal unsafe static CDumpContext* CopyDumpContext(CDumpContext* p, CDumpContext* dcSrc)
	{
		return p;
	}
	internal unsafe static sbyte* GetLogicErrorMessage(std.logic_error* p)
	{
		return Module1.GetBasicStringData((std.basic_string*)((byte*)p + 12));
	}
	/// <summary>
	/// Unlike ThrowIfFailed, this checks the sign: only negative hr values reach _com_issue_error,
	/// and zero or positive values return.
	/// </summary>
	internal static void ThrowIfComError(int hr)
	{
		if (hr < 0)
		{
			Module1._com_issue_error(hr);
		}
	}
	/// <summary>
	/// Shares the source's data block instead of copying the string: the block pointer is copied,
	/// and the count at byte 8 of the block is raised by one atomically. A null block is copied as
	/// null without counting.
	/// </summary>
	[SpecialName]
	internal unsafe static _bstr_t* CopyBstrWrapper(_bstr_t* p, _bstr_t* s)
	{
		int data = *(int*)s;
		*(int*)p = data;
		if (data != 0)
		{
			Module1.InterlockedIncrement((int*)(data + 8));
		}
		return p;
	}
	/// <summary>
	/// Adds one share to the data block held in the wrapper's first four bytes, if there is one,
	/// using the count at byte 8 as CopyBstrWrapper does.
	/// </summary>
	internal unsafe static void AddRefBstrWrapper(_bstr_t* p)
	{
		uint data = (uint)(*(int*)p);
		if (data != 0u)
		{
			Module1.InterlockedIncrement((int*)(data + 8u));
		}
	}
	/// <summary>
	/// Returns the count as read after the increment; for example, a count of 1 becomes 2 and 2 is
	/// returned.
	/// </summary>
	internal unsafe static uint AddRefBstrData(_bstr_t.Data_t* p)
	{
		int* refCount = (int*)((byte*)p + 8);
		Module1.InterlockedIncrement(refCount);
		return (uint)(*refCount);
	}
	/// <summary>
	/// VariantInit puts p into the empty state before VariantCopy runs, so VariantCopy does not
	/// treat leftover bytes as an existing value. A negative result raises through
	/// _com_issue_error.
	/// </summary>
	[SpecialName]
	internal unsafe static _variant_t* CopyVariantWrapper(_variant_t* p, _variant_t* varSrc)
	{
		Module1.VariantInit((tagVARIANT*)p);
		int hr = Module1.VariantCopy((tagVARIANT*)p, (tagVARIANT*)varSrc);
		if (hr < 0)
		{
			Module1._com_issue_error(hr);
		}
		return p;
	}
	/// <summary>
	/// The point copies below copy field by field at fixed offsets: 2D integer points are two
	/// 4-byte ints, 3D integer points add a 2-byte value at byte 8, and real points use 8-byte
	/// doubles.
	/// </summary>
	[SpecialName]
	internal unsafe static DISKCOORDPOINT* CopyDiskCoordPoint(DISKCOORDPOINT* p, DISKCOORDPOINT* dskPoint)
	{
		*(int*)p = *(int*)dskPoint;
		*(int*)((byte*)p + 4) = *(int*)((byte*)dskPoint + 4);
		return p;
	}
	[SpecialName]
	internal unsafe static GCCoordPoint* CopyCoordPoint(GCCoordPoint* p, GCCoordPoint* pt)
	{
		*(int*)p = *(int*)pt;
		*(int*)((byte*)p + 4) = *(int*)((byte*)pt + 4);
		return p;
	}
	[SpecialName]
	internal unsafe static GCCoordRealPoint* CopyCoordRealPoint(GCCoordRealPoint* p, GCCoordRealPoint* pt)
	{
		*(double*)p = *(double*)pt;
		*(double*)((byte*)p + 8) = *(double*)((byte*)pt + 8);
		return p;
	}
	[SpecialName]
	internal unsafe static DISKCOORDPOINT3D* CopyDiskCoordPoint3D(DISKCOORDPOINT3D* p, DISKCOORDPOINT3D* dskPoint)
	{
		*(int*)p = *(int*)dskPoint;
		*(int*)((byte*)p + 4) = *(int*)((byte*)dskPoint + 4);
		*(ushort*)((byte*)p + 8) = *(ushort*)((byte*)dskPoint + 8);
		return p;
	}
	[SpecialName]
	internal unsafe static GCCoordPoint3D* CopyCoordPoint3D(GCCoordPoint3D* p, GCCoordPoint3D* pt3D)
	{
		*(int*)p = *(int*)pt3D;
		*(int*)((byte*)p + 4) = *(int*)((byte*)pt3D + 4);
		*(ushort*)((byte*)p + 8) = *(ushort*)((byte*)pt3D + 8);
		return p;
	}
	[SpecialName]
	internal unsafe static GCCoordRealPoint3D* CopyCoordRealPoint3D(GCCoordRealPoint3D* p, GCCoordRealPoint3D* pt3D)
	{
		*(double*)p = *(double*)pt3D;
		*(double*)((byte*)p + 8) = *(double*)((byte*)pt3D + 8);
		*(double*)((byte*)p + 16) = *(double*)((byte*)pt3D + 16);
		return p;
	}
	/// <summary>
	/// Copies the four 4-byte ints of the rectangle in memory order.
	/// </summary>
	[SpecialName]
	internal unsafe static GCCoordRect* CopyCoordRect(GCCoordRect* p, GCCoordRect* rect)
	{
		*(int*)p = *(int*)rect;
		*(int*)((byte*)p + 4) = *(int*)((byte*)rect + 4);
		*(int*)((byte*)p + 8) = *(int*)((byte*)rect + 8);
		*(int*)((byte*)p + 12) = *(int*)((byte*)rect + 12);
		return p;
	}
	/// <summary>
	/// The parameters arrive as x1, x2, y1, y2 but are stored as x1, y1, x2, y2; for example, (10,
	/// 50, 20, 80) gives the memory order 10, 20, 50, 80.
	/// </summary>
	internal unsafe static void SetCoordRect(GCCoordRect* p, int x1, int x2, int y1, int y2)
	{
		*(int*)p = x1;
		*(int*)((byte*)p + 4) = y1;
		*(int*)((byte*)p + 8) = x2;
		*(int*)((byte*)p + 12) = y2;
	}
	/// <summary>
	/// Starts an empty safe-alloc list with a head pointer of 0; AllocateSafeBuffer pushes nodes
	/// onto it.
	/// </summary>
	internal unsafe static ATL._ATL_SAFE_ALLOCA_IMPL.CAtlSafeAllocBufferManager* InitSafeAllocator(ATL._ATL_SAFE_ALLOCA_IMPL.CAtlSafeAllocBufferManager* p)
	{
		*(int*)p = 0;
		return p;
	}
	/// <summary>
	/// Allocates nRequestedSize bytes plus an 8-byte node header, and pushes the node onto the list
	/// whose head is stored in p: the node's first four bytes take the old head, then p points at
	/// the node. The caller gets the address just past the header; for example, a request of 100
	/// allocates 108 and returns node + 8. A request within 8 of uint.MaxValue raises through
	/// ThrowIfFailed, and a malloc failure returns null without changing the list.
	/// </summary>
	internal unsafe static void* AllocateSafeBuffer(ATL._ATL_SAFE_ALLOCA_IMPL.CAtlSafeAllocBufferManager* p, uint nRequestedSize)
	{
		uint size = 0u;
		if (uint.MaxValue - nRequestedSize >= 8u)
		{
			size = nRequestedSize + 8u;
		}
		else
		{
			Module1.ThrowIfFailed(-2147024809);
		}
		ATL._ATL_SAFE_ALLOCA_IMPL.CAtlSafeAllocBufferManager.CAtlSafeAllocBufferNode* node = (ATL._ATL_SAFE_ALLOCA_IMPL.CAtlSafeAllocBufferManager.CAtlSafeAllocBufferNode*)Module1.malloc(size);
		if (node == null)
		{
			return null;
		}
		*(int*)node = *(int*)p;
		*(int*)p = (int)node;
		return (void*)((byte*)node + 8);
	}
	/// <summary>
	/// A CTempBuffer keeps its data pointer at byte 0 and inline storage from byte 4; a fresh one
	/// starts with a null pointer.
	/// </summary>
	internal unsafe static ATL.CTempBuffer* InitStackBuffer(ATL.CTempBuffer* p)
	{
		*(int*)p = 0;
		return p;
	}
	/// <summary>
	/// Frees only when the data pointer is not the inline storage at p + 4: a block from
	/// AllocHeapBuffer is freed, an inline buffer is left alone.
	/// </summary>
	internal unsafe static void ReleaseStackBuffer(ATL.CTempBuffer* p)
	{
		if (*(int*)p != (int)((byte*)p + 4))
		{
			Module1.FreeHeapBuffer(p);
		}
	}
	internal unsafe static sbyte* GetStackBufferData(ATL.CTempBuffer* p)
	{
		return (sbyte*)(*(int*)p);
	}
	/// <summary>
	/// Sizes up to 128 bytes use the inline storage at byte 4, and larger ones a heap block from
	/// AllocHeapBuffer; either way the data pointer is stored at byte 0 and returned. For example,
	/// 100 gives p + 4, while 200 gives a 200-byte heap block.
	/// </summary>
	internal unsafe static sbyte* AllocStackBuffer(ATL.CTempBuffer* p, uint nElements)
	{
		uint size = 0u;
		ulong requested = nElements;
		if (requested <= 4294967295ul)
		{
			size = (uint)requested;
		}
		else
		{
			Module1.ThrowIfFailed(-2147024809);
		}
		if (size > 128u)
		{
			Module1.AllocHeapBuffer(p, size);
		}
		else
		{
			*(int*)p = (int)((byte*)p + 4);
		}
		return (sbyte*)(*(int*)p);
	}
	/// <summary>
	/// Applies the same rule to CW2AEX: the buffer is freed only when it is not the inline area at
	/// byte 4.
	/// </summary>
	internal unsafe static void FreeConvertBuffer(ATL.CW2AEX* p)
	{
		sbyte* buffer = (sbyte*)(*(int*)p);
		if ((byte*)buffer != (byte*)p + 4)
		{
			Module1.free(buffer);
		}
	}
	internal unsafe static sbyte* GetConvertBufferData(ATL.CW2AEX* p)
	{
		return (sbyte*)(*(int*)p);
	}
	/// <summary>
	/// Works like AllocStackBuffer without the size conversion: 128 bytes stay inline, while 129 go
	/// to the heap.
	/// </summary>
	internal unsafe static sbyte* AllocBytesBuffer(ATL.CTempBuffer* p, uint nBytes)
	{
		if (nBytes > 128u)
		{
			Module1.AllocHeapBuffer(p, nBytes);
		}
		else
		{
			*(int*)p = (int)((byte*)p + 4);
		}
		return (sbyte*)(*(int*)p);
	}
	/// <summary>
	/// Frees whatever the data pointer holds; ReleaseStackBuffer calls it only for heap blocks.
	/// </summary>
	internal unsafe static void FreeHeapBuffer(ATL.CTempBuffer* p)
	{
		Module1.free((void*)(*(int*)p));
	}
	/// <summary>
	/// Converts a zero-terminated UTF-16 string into the CW2AEX buffer using the given code page,
	/// and a null input leaves a null data pointer. The buffer at byte 0 uses the 128-byte inline
	/// area at byte 4 and moves to the heap through ResizeStringBuffer when more room is needed.
	/// </summary>
	internal unsafe static void ConvertWideToAnsi(ATL.CW2AEX* p, char* psz, uint nConvertCodePage)
	{
		if (psz == null)
		{
			*(int*)p = 0;
			return;
		}
		int length = Module1.lstrlenW(psz) + 1;
		// Reserves four output bytes per UTF-16 unit, terminator included. For example, "abc"
		// gives length 4 and size 16, which fits inline, while 40 characters give 164 bytes and
		// move to the heap.
		int size = length << 2;
		Module1.ResizeStringBuffer((sbyte**)p, size, (sbyte*)((byte*)p + 4), 128);
		if (0 == Module1.WideCharToMultiByte(nConvertCodePage, 0u, psz, length, (sbyte*)(*(int*)p), size, null, null))
		{
			// Error 122 is handled by asking WideCharToMultiByte for the exact size with a null
			// output buffer, resizing, and converting once more. Any other failure, or a failed
			// retry, goes to ThrowLastWin32Error.
			if (Module1.GetLastError() == 122u)
			{
				size = Module1.WideCharToMultiByte(nConvertCodePage, 0u, psz, length, null, 0, null, null);
				Module1.ResizeStringBuffer((sbyte**)p, size, (sbyte*)((byte*)p + 4), 128);
				if (0 != Module1.WideCharToMultiByte(nConvertCodePage, 0u, psz, length, (sbyte*)(*(int*)p), size, null, null))
				{
					return;
				}
			}
			Module1.ThrowLastWin32Error();
		}
	}
	/// <summary>
	/// A node's data starts after its 8-byte header, at the same address AllocateSafeBuffer
	/// returned.
	/// </summary>
	internal unsafe static void* GetSafeAllocData(ATL._ATL_SAFE_ALLOCA_IMPL.CAtlSafeAllocBufferManager.CAtlSafeAllocBufferNode* p)
	{
		return (void*)((byte*)p + 8);
	}
	/// <summary>
	/// A malloc failure raises through ThrowIfFailed with the memory code; the pointer is stored
	/// only after that check.
	/// </summary>
	internal unsafe static void AllocHeapBuffer(ATL.CTempBuffer* p, uint nBytes)
	{
		sbyte* buffer = (sbyte*)Module1.malloc(nBytes);
		if (buffer == null)
		{
			Module1.ThrowIfFailed(-2147024882);
		}
		*(int*)p = (int)buffer;
	}
	/// <summary>
	/// Returns -2147024809 and leaves *ptResult unchanged when the sum would pass uint.MaxValue.
	/// For example, 4294967290 + 10 fails because only 5 remain, while 4294967290 + 5 stores
	/// 4294967295 and returns 0.
	/// </summary>
	internal unsafe static int TryAddUInt32(uint* ptResult, uint tLeft, uint tRight)
	{
		if (uint.MaxValue - tLeft < tRight)
		{
			return -2147024809;
		}
		*ptResult = tLeft + tRight;
		return 0;
	}
	/// <summary>
	/// Throwing form of TryAddUInt32: an overflow raises through ThrowIfFailed instead of returning
	/// a code.
	/// </summary>
	internal static uint AddUInt32Checked(uint tLeft, uint tRight)
	{
		uint sum = 0u;
		if (uint.MaxValue - tLeft >= tRight)
		{
			sum = tLeft + tRight;
		}
		else
		{
			Module1.ThrowIfFailed(-2147024809);
		}
		return sum;
	}
	/// <summary>
	/// For example, 70000 × 70000 = 4900000000 exceeds 4294967295 and raises, while 60000 × 60000 =
	/// 3600000000 fits and is returned.
	/// </summary>
	internal static uint MultiplyUInt32Checked(uint tLeft, uint tRight)
	{
		ulong product = (ulong)tLeft * (ulong)tRight;
		uint result = 0u;
		if (product <= 4294967295ul)
		{
			result = (uint)product;
		}
		else
		{
			Module1.ThrowIfFailed(-2147024809);
		}
		return result;
	}
	/// <summary>
	/// A pointer equal to the fixed buffer is never freed; only heap buffers reach free.
	/// </summary>
	internal unsafe static void FreeFixedBuffer(sbyte* pBuff, sbyte* pszFixedBuffer, int nFixedBufferLength)
	{
		if (pBuff != pszFixedBuffer)
		{
			Module1.free(pBuff);
		}
	}
	/// <summary>
	/// Keeps *ppBuff pointing at a buffer of at least nLength bytes, preferring the fixed buffer,
	/// in four cases. On the heap and needing more than the fixed size, it uses _recalloc; on the
	/// heap but fitting, it frees and returns to fixed. On fixed and needing more, it uses calloc;
	/// on fixed and fitting, it stays. For example, with a 128-byte fixed buffer, 200 moves to a
	/// 200-byte heap block, and a later 50 frees that block.
	/// </summary>
	internal unsafe static void ResizeStringBuffer(sbyte** ppBuff, int nLength, sbyte* pszFixedBuffer, int nFixedBufferLength)
	{
		// Argument checks: a null pointer-to-buffer, a negative length or a null fixed buffer each
		// raise through ThrowIfFailed.
		if (ppBuff == null)
		{
			Module1.ThrowIfFailed(-2147024809);
		}
		if (nLength < 0)
		{
			Module1.ThrowIfFailed(-2147024809);
		}
		if (pszFixedBuffer == null)
		{
			Module1.ThrowIfFailed(-2147024809);
		}
		sbyte* buffer = *ppBuff;
		if (buffer != pszFixedBuffer)
		{
			if (nLength > nFixedBufferLength)
			{
				sbyte* resized = (sbyte*)Module1._recalloc(buffer, (uint)nLength, 1u);
				if (resized == null)
				{
					Module1.ThrowIfFailed(-2147024882);
				}
				*ppBuff = resized;
			}
			else
			{
				Module1.free(buffer);
				*ppBuff = pszFixedBuffer;
			}
		}
		else if (nLength > nFixedBufferLength)
		{
			*ppBuff = (sbyte*)Module1.calloc((uint)nLength, 1u);
		}
		else
		{
			*ppBuff = pszFixedBuffer;
		}
		// This final check covers the calloc branch, whose result is not tested where it is made.
		if (*ppBuff == null)
		{
			Module1.ThrowIfFailed(-2147024882);
		}
	}
}
