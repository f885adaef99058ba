/*
 * Bridges the WinForms wrappers and the native MFC controls. Each helper reads the control's
 * window handle straight out of the native object: at byte 84 for the control classes, or at byte
 * 32 for a plain CWnd. Most helpers skip the call when that handle is null, and all drive the
 * window through SendMessageA or a user32 call. The init helpers send a fixed sequence of custom
 * messages, and both InitClassList and SetNode end with message 0x446. The lower half declares the
 * native window, MFC object, module-state and allocation entry points.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

using ATL;
using VelviVia;

using BOOL  = System.Int32;

using UINT     = System.UInt32;

static class Module
{
    #region Functions
    /// <summary>
    /// Sends WM_SETFONT (0x30) with the font handle as wParam and lParam 1, which asks the control
    /// to redraw at once; there is no null check here, so call it only once the window exists.
    /// </summary>
    unsafe public static void SetControlFont(CGC_MFCCtl *b, HFONT__ *hf)
    {
        Module.SendMessageA((HWND__*)*(int*)((byte*)b+84), 0x30, (UINT)hf, 1);
    }
    unsafe public static int InitFilter(CFilterCtl *b, int mapID, int lFlags)
    {
        // The native object keeps its HWND at byte offset 84; reading it through int* takes both
        // the layout and the handle as 32 bits wide.
        HWND__*hWnd = (HWND__ *)*(int*)((byte*)b+84);
        if (hWnd != null)
        {	
            // Sends the map ID through 0x43c, the flags through 0x43d, then 0x440 with zero
            // parameters; for example InitFilter(b, 5, 2) sends (0x43c,0,5), (0x43d,0,2),
            // (0x440,0,0). The result is 0 whether or not the window exists, so a skipped init
            // looks the same as a completed one.
            Module.SendMessageA(hWnd, 0x43c, 0, mapID);
            Module.SendMessageA((HWND__*)*(int*)((byte*)b+84), 0x43d, 0, lFlags);
            Module.SendMessageA((HWND__*)*(int*)((byte*)b+84), 0x440, 0, 0);
        }

        return 0;
    }
    unsafe public static void EnableControl(CWnd *b)
    {
        // A plain CWnd keeps its HWND at offset 32, not 84; EnableWindow gets BOOL 1 to enable,
        // and the handle is not checked for null.
        Module.EnableWindow((HWND__*)*(int*)((byte*)b+32), 1);
    }
    unsafe public static void DisableControl(CWnd *b)
    {
        // Same handle read as EnableControl, with BOOL 0 to disable.
        Module.EnableWindow((HWND__*)*(int*)((byte*)b+32), 0);
    }
    unsafe public static void DoDataExchange(CWnd *b, CDataExchange *pDX)
    {
    }
    unsafe public static void Dump(CObject *b, CDumpContext *dc)
    {
	}
	unsafe public static void AssertValid(CObject *b)
    {
	}
	unsafe public static void Serialize(CObject *b, CArchive* ar)
    {
	}
    unsafe public static int DestroyControl(CGC_MFCCtl *b)
    {
        // First destroys the control's own window when it exists, then runs the CWnd destroy path
        // through WndDestroyWindow and returns its result; that base call happens even when the
        // handle at offset 84 is null.
        HWND__*hWnd = (HWND__ *)*(int*)((byte*)b+84);
        if(hWnd != null)
        {
            Module.DestroyWindow(hWnd);
        }
        return Module.WndDestroyWindow((CWnd*)b);
    }
    unsafe public static int OnCreate(CWnd *b, tagCREATESTRUCTA *lpCreateStruct)
    {
        // lpCreateStruct is not forwarded; only the CWnd pointer reaches WndOnCreate, whose result
        // is returned unchanged.
        return Module.WndOnCreate(b);
    }
    unsafe public static void DestructApp(CGCNetCtrlApp *b)
    {
        // Runs the CWinApp destructor on the app object through a base-class cast; the object's
        // memory is not released here.
        Module.DestructWinApp((CWinApp*)b);
    }
    unsafe public static void Delete(void *p)
    {
        // Hands p to GCNetCtrl.dll's operator delete, the same library that exports @new.
        Module.@delete(p);
    }
    unsafe public static int InitClassList(CTSTFCtl *b, int mapID, int lOPTIONS, [MarshalAs(UnmanagedType.U1)] bool AllowMultiSelect)
    {
        HWND__*hWnd = (HWND__ *)*(int*)((byte*)b+84);
        if (hWnd != null)
        {	
            // Sends the map ID (0x447), then the selection mode (0x448: 4 for multi-select, 0 for
            // single), then the options (0x449), then 0x446 with no arguments; for example
            // InitClassList(b, 3, 0x10, true) sends (0x447,0,3), (0x448,0,4), (0x449,0,0x10),
            // (0x446,0,0).
            Module.SendMessageA(hWnd, 0x447, 0, mapID);

            if(AllowMultiSelect)
                Module.SendMessageA((HWND__*)*(int*)((byte*)b+84), 0x448, 0, 4);
            else
                Module.SendMessageA((HWND__*)*(int*)((byte*)b+84), 0x448, 0, 0);

            Module.SendMessageA((HWND__*)*(int*)((byte*)b+84), 0x449, 0, lOPTIONS);
            Module.SendMessageA((HWND__*)*(int*)((byte*)b+84), 0x446, 0, 0);
        }
        return 0;
    }
    unsafe public static void GetNode(CTSTFCtl *b, tagXGOTSTFNODE *lpxgoNode)
    {
        HWND__*hWnd = (HWND__ *)*(int*)((byte*)b+84);
        if (hWnd != null)
        {	
            // The node structure's address travels as lParam cast to int, so it must fit in 32
            // bits; without a window nothing is sent.
            Module.SendMessageA(hWnd, 0x44f, 0, (int)lpxgoNode);
        }
    }
    unsafe public static void SetNode(CTSTFCtl *b, tagXGOTSTFNODE *lpxgoNode)
    {
        HWND__*hWnd = (HWND__ *)*(int*)((byte*)b+84);
        if (hWnd != null)
        {		
            // After 0x44d passes the node, 0x446 follows, as at the end of InitClassList.
            Module.SendMessageA(hWnd, 0x44d, 0, (int)lpxgoNode);
            Module.SendMessageA((HWND__*)*(int*)((byte*)b+84), 0x446, 0, 0);
        }
    }
    /// <summary>
    /// Restricts the list to the object kinds of lFilter (TSTF_FILTER); the next refresh applies it.
    /// </summary>
    unsafe public static void SetClassFilter(CTSTFCtl *b, int lFilter)
    {
        HWND__*hWnd = (HWND__ *)*(int*)((byte*)b+84);
        if (hWnd != null)
        {
            Module.SendMessageA(hWnd, 0x450, 0, lFilter);
        }
    }
    /// <summary>
    /// Selects the entry of the filter control given by its kind (FILTER_KIND) and ID.
    /// </summary>
    unsafe public static void SetFilter(CFilterCtl *b, int lKind, int lID)
    {
        HWND__*hWnd = (HWND__ *)*(int*)((byte*)b+84);
        if (hWnd != null)
        {
            // The kind travels as wParam and the ID as lParam; the kind is cast to UINT, so -1
            // arrives as 0xFFFFFFFF.
            Module.SendMessageA(hWnd, 0x43e, (UINT)lKind, lID);
        }
    }
    /// <summary>
    /// Reads back the kind and ID of the selected entry. Both pointers travel as 32-bit ints, and
    /// both values are left untouched when nothing is selected.
    /// </summary>
    unsafe public static void GetFilter(CFilterCtl *b, int *lpKind, int *lpID)
    {
        HWND__*hWnd = (HWND__ *)*(int*)((byte*)b+84);
        if (hWnd != null)
        {
            Module.SendMessageA(hWnd, 0x43f, (UINT)lpKind, (int)lpID);
        }
    }

    #endregion

    #region DLL Imports
    /// <summary>
    /// ANSI SendMessage. Here wParam is UINT and lParam is int, which matches WPARAM and LPARAM
    /// only in a 32-bit process. The helpers above ignore its return value.
    /// </summary>
    [DllImport("user32.dll")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    unsafe public static extern int SendMessageA(HWND__* p0, UINT p1, UINT p2, int p3);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SpecialName]
    [SuppressUnmanagedCodeSecurity]
    unsafe public static extern ATL.c* AssignString(ATL.c* p0, sbyte* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    unsafe public static extern int EnableWindow(HWND__* p0, BOOL p1);
    [DllImport("GCNetCtrl.dll")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    unsafe public static extern void @delete(void* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    unsafe public static extern void DeleteArray(void* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    unsafe public static extern AFX_MSGMAP* GetWndThisMessageMap();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    unsafe public static extern CRuntimeClass* GetWndRuntimeClass();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SpecialName]
    [SuppressUnmanagedCodeSecurity]
    unsafe public static extern CWnd* ConstructWnd(CWnd* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    unsafe public static extern void DestructWnd(CWnd* p0);
    [DllImport("GCNetCtrl.dll")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    unsafe public static extern int WndDestroyWindow(CWnd* p0);
    [DllImport("user32.dll")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    unsafe public static extern int DestroyWindow(HWND__* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    unsafe public static extern int GetModuleStateValue(ATL.j* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    unsafe public static extern sbyte* GetModuleStateName(ATL.j* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    unsafe public static extern int GetClientRect(HWND__* p0, tagRECT* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    unsafe public static extern int WndOnCreate(CWnd* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    unsafe public static extern void WndDefault(CWnd* p0);
    /// <summary>
    /// Parameters follow the Win32 order: extended style, class name, window text, style, x, y,
    /// width, height, parent, menu, instance, creation data.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    unsafe public static extern HWND__* CreateWindowExA(UINT p0, sbyte* p1, sbyte* p2, UINT p3, int p4, int p5, int p6, int p7, HWND__* p8, HMENU__* p9, HINSTANCE__* p10, void* p11);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    unsafe public static extern void DestructString(ATL.c* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SpecialName]
    [SuppressUnmanagedCodeSecurity]
    unsafe public static extern ATL.c* AssignString(ATL.c* p0, ATL.c* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    unsafe public static extern void DestructPaintDC(CPaintDC *p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    unsafe public static extern void WndPostNcDestroy(CWnd* p0);
    /// <summary>
    /// p2 is the fill colour as a COLORREF.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    unsafe public static extern void FillSolidRect(CDC *p0, tagRECT *p1, UINT p2);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SpecialName]
    [SuppressUnmanagedCodeSecurity]
    unsafe public static extern CPaintDC* ConstructPaintDC(CPaintDC* p0, CWnd* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    unsafe public static extern AFX_MSGMAP* GetAppThisMessageMap();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    unsafe public static extern AFX_MSGMAP* GetAppMessageMap(CGCNetCtrlApp* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SpecialName]
    [SuppressUnmanagedCodeSecurity]
    unsafe public static extern CGCNetCtrlApp* ConstructApp(CGCNetCtrlApp* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    unsafe public static extern void DestructWinApp(CWinApp* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    unsafe public static extern int AppInitInstance(CGCNetCtrlApp* p0);
    [DllImport("GCNetCtrl.dll")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    unsafe public static extern void* @new(UINT p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    unsafe public static extern int AttachWindow(CWnd* p0, HWND__* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    unsafe public static extern AFX_MODULE_STATE* AfxGetStaticModuleState();
    /// <summary>
    /// Together with AfxGetStaticModuleState, this builds MFC's AFX_MAINTAIN_STATE2, which switches
    /// to the given module state until that object is destructed.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SpecialName]
    [SuppressUnmanagedCodeSecurity]
    unsafe public static extern AFX_MAINTAIN_STATE2* ConstructMaintainState(AFX_MAINTAIN_STATE2* p0, AFX_MODULE_STATE* p1);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void NativeInitialize();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void NativeTerminate();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    unsafe public static extern void free(void* p0);
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    unsafe public static extern int InvokeNative(void *p0, UINT p1, void *p2);
    #endregion
}
