using System;
using System.Runtime.InteropServices;

// Native types of Module.cs (GCGUIControls/src/Module.cs). The Win32, MFC and ATL ones are only
// handled through pointers; the module's own control classes keep the layout that Module.cs and
// GCNetCtrl.cs read: the host control's window handle at byte offset 84, the two gcroot handles at
// offsets 92 (SelectionChanged) and 96 (the managed control), all as 32-bit ints.

internal struct HWND__ { }
internal struct HFONT__ { }
internal struct HMENU__ { }
internal struct HINSTANCE__ { }
internal struct tagCREATESTRUCTA { }

internal struct tagRECT
{
    public int left;
    public int top;
    public int right;
    public int bottom;
}

/// <summary>
/// Host SDK node of the types/subtypes/fields control (the managed twin is TalviBex.GEOTSTFNODE).
/// </summary>
internal struct tagXGOTSTFNODE
{
    public ushort wType;
    public ushort wSubType;
    public int FLDID;
}

internal struct CObject { }
internal struct CWnd { }
internal struct CDC { }
internal struct CPaintDC { }
internal struct CWinApp { }
internal struct CArchive { }
internal struct CDumpContext { }
internal struct CDataExchange { }
internal struct CRuntimeClass { }
internal struct AFX_MSGMAP { }
internal struct AFX_MODULE_STATE { }
internal struct AFX_MAINTAIN_STATE2 { }

namespace ATL
{
    internal struct c { }
    internal struct j { }
}

namespace VelviVia
{
    /// <summary>
    /// The MFC window that hosts one of the host's control windows (base of CFilterCtl and CTSTFCtl).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 100)]
    public struct CGC_MFCCtl
    {
        internal const int SelectionHandlerHandleOffset = 92;
        internal const int ControlHandleOffset = 96;

        private unsafe delegate void SelectionChangedProc(byte* pCtrl);
        private static SelectionChangedProc s_selectionChangedProc;

        /// <summary>
        /// The host control's notice that the user changed its selection: raises the control's
        /// SelectionChanged through the gcroot delegate, with the managed control as sender.
        /// </summary>
        private static unsafe void OnSelectionChanged(byte* pCtrl)
        {
            GCHandle handler = GCHandle.FromIntPtr(new IntPtr(*(int*)(pCtrl + SelectionHandlerHandleOffset)));
            GCHandle control = GCHandle.FromIntPtr(new IntPtr(*(int*)(pCtrl + ControlHandleOffset)));
            SelectionChangedEventHandler selectionChanged = (SelectionChangedEventHandler)handler.Target;
            if (selectionChanged != null)
            {
                selectionChanged(control.Target);
            }
        }

        [DllImport("GCNetCtrl.dll", EntryPoint = "GCNetCtrl_SetSelectionChangedProc")]
        private static extern void SetSelectionChangedProc(SelectionChangedProc proc);

        /// <summary>
        /// The gcroot members' construction: each holds a GCHandle, read back as a 32-bit int.
        /// </summary>
        internal static unsafe void ConstructRoots(byte* pCtrl)
        {
            if (s_selectionChangedProc == null)
            {
                s_selectionChangedProc = OnSelectionChanged;
                SetSelectionChangedProc(s_selectionChangedProc);
            }
            *(int*)(pCtrl + SelectionHandlerHandleOffset) = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt32();
            *(int*)(pCtrl + ControlHandleOffset) = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt32();
        }

        /// <summary>
        /// The gcroot members' destruction, before the native object is deleted.
        /// </summary>
        internal static unsafe void DestructRoots(byte* pCtrl)
        {
            GCHandle.FromIntPtr(new IntPtr(*(int*)(pCtrl + SelectionHandlerHandleOffset))).Free();
            GCHandle.FromIntPtr(new IntPtr(*(int*)(pCtrl + ControlHandleOffset))).Free();
            *(int*)(pCtrl + SelectionHandlerHandleOffset) = 0;
            *(int*)(pCtrl + ControlHandleOffset) = 0;
        }
    }

    /// <summary>
    /// Native filter control: creates the host's filter window as a list (or a drop-down list).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 100)]
    public struct CFilterCtl
    {
        public static unsafe CFilterCtl* Create([MarshalAs(UnmanagedType.U1)] bool bIsCombo)
        {
            CFilterCtl* pCtrl = CreateNative(bIsCombo ? 1 : 0);
            CGC_MFCCtl.ConstructRoots((byte*)pCtrl);
            return pCtrl;
        }

        [DllImport("GCNetCtrl.dll", EntryPoint = "CFilterCtl_Create")]
        private static extern unsafe CFilterCtl* CreateNative(int bIsCombo);
    }

    /// <summary>
    /// Native types/subtypes/fields control: creates the host's window as a tree (or a drop-down list).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 100)]
    public struct CTSTFCtl
    {
        public static unsafe CTSTFCtl* Create([MarshalAs(UnmanagedType.U1)] bool bIsCombo)
        {
            CTSTFCtl* pCtrl = CreateNative(bIsCombo ? 1 : 0);
            CGC_MFCCtl.ConstructRoots((byte*)pCtrl);
            return pCtrl;
        }

        [DllImport("GCNetCtrl.dll", EntryPoint = "CTSTFCtl_Create")]
        private static extern unsafe CTSTFCtl* CreateNative(int bIsCombo);
    }

    /// <summary>
    /// The module's MFC application object.
    /// </summary>
    internal struct CGCNetCtrlApp { }
}
