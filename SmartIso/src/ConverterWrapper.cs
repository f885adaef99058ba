/*
 * Declares P/Invoke entry points into XgoSmartRouting.dll: create and free a native converter
 * handle from a map id and unit pointer, and convert a single 3D point between Coordinate3D and
 * GEOPOINT3D in either direction.
 */
using System;
using System.Runtime.InteropServices;
using TalviBex;
using ValtaVo.SmartIti;

namespace SmartIso
{
    class ConverterWrapper
    {
        [DllImport("XgoSmartRouting.dll", CharSet = CharSet.Ansi)]
        public static extern IntPtr XgoSmartIti_CreateConvertor(int lMapID, IntPtr pUnit);

        [DllImport("XgoSmartRouting.dll", CharSet = CharSet.Ansi)]
        public static extern int XgoSmartIti_FreeConvertor(IntPtr pConvertor);

        /// <summary>
        /// The output struct is passed by reference and filled in place; the int result is read as
        /// success when nonzero by the calling wrapper.
        /// </summary>
        [DllImport("XgoSmartRouting.dll", CharSet = CharSet.Ansi)]
        public static extern int XgoSmartIti_Convert_Point_SitiToXgo(IntPtr pConvertor, [In] ref Coordinate3D coordSITI, [In, Out] ref GEOPOINT3D xgoPoint3D);

        [DllImport("XgoSmartRouting.dll", CharSet = CharSet.Ansi)]
        public static extern int XgoSmartIti_Convert_Point_XgotoSiti(IntPtr pConvertor, [In] ref GEOPOINT3D xgoPoint3D, [In, Out] ref Coordinate3D coordSITI);
    }
}
