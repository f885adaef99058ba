using System;
using System.Runtime.InteropServices;

namespace SmartIso
{
    /// <summary>
    /// The Win32 global memory calls through which the dialogs hand their raw parameter blocks to
    /// the host's binary map resources (CreateWrdResource / GetWrdResource take the handle).
    /// </summary>
    internal class SystemWrapper
    {
        public const uint GMEM_MOVEABLE = 0x0002;
        public const uint GMEM_ZEROINIT = 0x0040;

        [DllImport("kernel32.dll")]
        public static extern IntPtr GlobalAlloc(uint uFlags, UIntPtr dwBytes);

        [DllImport("kernel32.dll")]
        public static extern IntPtr GlobalLock(IntPtr hMem);

        [DllImport("kernel32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GlobalUnlock(IntPtr hMem);

        [DllImport("kernel32.dll")]
        public static extern IntPtr GlobalFree(IntPtr hMem);
    }
}
