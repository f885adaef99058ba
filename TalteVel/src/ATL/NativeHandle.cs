/*
 * Defines a four-byte sequential struct whose two static methods pass their raw pointers straight
 * through to Module1 routines.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualC;

namespace ATL 
{
    /// <summary>
    /// Size = 4 fixes the struct at four bytes even though it declares no fields.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    internal struct NativeHandle
    {
        [SpecialName]
        public unsafe static void Assign(NativeHandle* t, NativeHandle* ar)
        {
            Module1.hh(t, ar);
        }

        [SpecialName]
        public unsafe static void Reset(NativeHandle* t)
        {
            Module1.hj(t);
        }
    }
}
