using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

/// <summary>
/// The native functions and the start-up state that the two Module1 halves use and neither
/// declares: MFC's CString, CMutex and CSingleLock members, Win32's IsWindow, the C++/CLI start-up
/// support of the module's native half, and the ATL and STL helpers under their short names.
/// </summary>
internal partial class Module1
{
	// MFC (mfc80.dll)

	[DllImport("mfc80.dll", EntryPoint="??0?$CStringT@DV?$StrTraitMFC_DLL@DV?$ChTraitsCRT@D@ATL@@@@@ATL@@QAE@XZ", SetLastError=true, CallingConvention=CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern CString* CString_Construct(CString* p0);
	[DllImport("mfc80.dll", EntryPoint="?GetBufferSetLength@?$CSimpleStringT@D$00@ATL@@QAEPADH@Z", SetLastError=true, CallingConvention=CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* StringGetBufferSetLength(CString* p0, int p1);
	[DllImport("mfc80.dll", EntryPoint="??1?$CStringT@DV?$StrTraitMFC_DLL@DV?$ChTraitsCRT@D@ATL@@@@@ATL@@QAE@XZ", SetLastError=true, CallingConvention=CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void StringDestruct(CString* p0);
	[DllImport("mfc80.dll", EntryPoint="??0CMutex@@QAE@HPBDPAU_SECURITY_ATTRIBUTES@@@Z", SetLastError=true, CallingConvention=CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern CMutex* CMutex_Construct(CMutex* p0, int p1, sbyte* p2, void* p3);
	[DllImport("mfc80.dll", EntryPoint="??1CMutex@@UAE@XZ", SetLastError=true, CallingConvention=CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void MutexDestruct(CMutex* p0);
	[DllImport("mfc80.dll", EntryPoint="??0CSingleLock@@QAE@PAVCSyncObject@@H@Z", SetLastError=true, CallingConvention=CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern CSingleLock* CSingleLock_Construct(CSingleLock* p0, CSyncObject* p1, int p2);
	[DllImport("mfc80.dll", EntryPoint="?Lock@CSingleLock@@QAEHK@Z", SetLastError=true, CallingConvention=CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SingleLockLock(CSingleLock* p0, uint p1);

	// Win32 (user32.dll)

	[DllImport("user32.dll", EntryPoint="IsWindow", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int IsWindow(int p0);

	// C++/CLI start-up support, linked into the module's native half (TalteVelNative.dll)

	internal static uint __native_dllmain_reason = uint.MaxValue;
	internal static uint __native_vcclrit_reason = uint.MaxValue;
	internal static __enative_startup_state __native_startup_state;
	internal static bool nativeInitialized;
	internal static bool vtableInitialized;
	internal static bool pendingNativeCleanup;
	internal static bool cexitRequired;
	internal static int domainRefCount;
	internal unsafe static delegate*<void>* atexitListBegin;
	internal unsafe static delegate*<void>* atexitListEnd;
	internal static uint atexitListSize;
	internal static uint thunkInitFlags;
	internal static bool isWin9x;

	[DllImport("TalteVelNative.dll", EntryPoint="_app_exit_callback", CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public static extern void _app_exit_callback();
	[DllImport("TalteVelNative.dll", EntryPoint="_exit_callback", CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public static extern void _exit_callback();
	[DllImport("TalteVelNative.dll", EntryPoint="_atexit_m_appdomain", CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public unsafe static extern int _atexit_m_appdomain(delegate*<void> p0);
	[DllImport("TalteVelNative.dll", EntryPoint="RunAppDomainExitList", CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public static extern void RunAppDomainExitList();
	[DllImport("TalteVelNative.dll", EntryPoint="UnloadDefaultDomain", CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public static extern void UnloadDefaultDomain();
	[DllImport("TalteVelNative.dll", EntryPoint="IsAtexitLockInitialized", CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern bool IsAtexitLockInitialized();
	[DllImport("TalteVelNative.dll", EntryPoint="InitializeAtexitLock", CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public static extern void InitializeAtexitLock();
	[DllImport("TalteVelNative.dll", EntryPoint="IsNativeInitRequired", CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern bool IsNativeInitRequired();
	[DllImport("TalteVelNative.dll", EntryPoint="IsVtableInitRequired", CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern bool IsVtableInitRequired();
	[DllImport("TalteVelNative.dll", EntryPoint="InitializeModuleCore", CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void InitializeModuleCore(CrtImplementationDetails.LanguageSupport* p0);
	[DllImport("TalteVelNative.dll", EntryPoint="InitializeDefaultDomain", CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public static extern void InitializeDefaultDomain();
	[DllImport("TalteVelNative.dll", EntryPoint="SetBoxedValue", CallingConvention=CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	public unsafe static extern void SetBoxedValue(CrtImplementationDetails.BoxedRoot* p0, object p1);

	// ATL and STL helpers under the short names that Module1.cs calls them by

	/// <summary>
	/// AtlThrow: the same as ThrowIfFailed.
	/// </summary>
	internal static void uo(int hr)
	{
		Module1.ThrowIfFailed(hr);
	}

	/// <summary>
	/// AtlThrowLastWin32: the same as ThrowLastWin32Error.
	/// </summary>
	internal static void up()
	{
		Module1.ThrowLastWin32Error();
	}

	/// <summary>
	/// The vector's length error, raised when more elements are asked for than max_size allows.
	/// </summary>
	internal static void yx()
	{
		throw new OutOfMemoryException("vector<T> too long");
	}

	/// <summary>
	/// allocator&lt;CString&gt;::allocate: raw storage for count 4-byte strings, from operator new.
	/// </summary>
	internal unsafe static ATL.ac* yz(std.hl* al, uint count)
	{
		if (count > 1073741823u)
		{
			throw new OutOfMemoryException();
		}
		return (ATL.ac*)Module1.@new(count * 4u);
	}

	/// <summary>
	/// Assigns a gcroot: the target of ar's handle becomes the target of t's handle.
	/// </summary>
	internal unsafe static void hh(ATL.NativeHandle* t, ATL.NativeHandle* ar)
	{
		GCHandle source = GCHandle.FromIntPtr(new IntPtr(*(int*)ar));
		GCHandle target = GCHandle.FromIntPtr(new IntPtr(*(int*)t));
		target.Target = source.Target;
	}

	/// <summary>
	/// Releases a gcroot's handle and clears it.
	/// </summary>
	internal unsafe static void hj(ATL.NativeHandle* t)
	{
		if (*(int*)t != 0)
		{
			GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)t));
			handle.Free();
			*(int*)t = 0;
		}
	}

	/// <summary>
	/// A Win32 COLORREF, 0x00BBGGRR; the alpha is dropped.
	/// </summary>
	internal static int DotNetColorToGCColorRef(Color color)
	{
		return (color.B << 16) | (color.G << 8) | color.R;
	}
}
