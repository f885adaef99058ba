/*
 * Declares a binding to the Win32 kernel32 GetModuleFileName function, which copies a loaded
 * module's file path into a caller-supplied buffer.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Widget_Todo
{
    public class Tools
    {
        [DllImport("kernel32", EntryPoint = "GetModuleFileName", SetLastError = true)]
        public static extern int GetModuleFileName(IntPtr hModule, StringBuilder lpFileName, int nSize); 
    }
}
