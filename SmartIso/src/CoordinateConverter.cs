/*
 * Holds a native converter handle built from the map's value and the graph's unit, and offers
 * point conversions between Coordinate3D and GEOPOINT3D in both directions. Each conversion
 * returns false without calling native code when the handle is zero; otherwise it returns true
 * when the native call returns nonzero. The finalizer frees the handle.
 */
using System;
using TalviBex;
using ValtaVo.SmartIti;

namespace SmartIso
{
    public class CoordinateConverter
    {
        private GEOMAP m_geoMap;
        private IntPtr m_pConvertor = IntPtr.Zero;
        private Graph m_graph = null;

        public CoordinateConverter(GEOMAP geoMap, Graph graph)
        {
            m_geoMap = geoMap;
            m_graph = graph;

            // If the native call returns IntPtr.Zero, every conversion method on this instance
            // returns false.
            m_pConvertor = ConverterWrapper.XgoSmartIti_CreateConvertor(m_geoMap.val, m_graph.GetUnit());
        }

        ~CoordinateConverter()
        {
            if (m_pConvertor != IntPtr.Zero)
            {
                ConverterWrapper.XgoSmartIti_FreeConvertor(m_pConvertor);
            }
            m_pConvertor = IntPtr.Zero;
        }

        public bool SitiToGC(Coordinate3D coordSITI, ref GEOPOINT3D gcPt3D)
        {
            bool bRet = false;
            
            if (m_pConvertor != IntPtr.Zero)
            {
                // coordSITI is a by-value copy here, so passing it by ref cannot alter the
                // caller's value; only gcPt3D is written back.
                bRet = ConverterWrapper.XgoSmartIti_Convert_Point_SitiToXgo(m_pConvertor, ref coordSITI, ref gcPt3D) != 0;
            }

            return bRet;
        }

        public bool GCToSiti(GEOPOINT3D gcPt3D, ref Coordinate3D coordSITI)
        {
            bool bRet = false;

            if (m_pConvertor != IntPtr.Zero)
            {
                bRet = ConverterWrapper.XgoSmartIti_Convert_Point_XgotoSiti(m_pConvertor, ref gcPt3D, ref coordSITI) != 0;
            }

            return bRet;
        }

        public bool GCToSiti(GEOPOINT gcPt, ref Coordinate3D coordSITI)
        {
            bool bRet = false;

            // The 2D point is widened to GEOPOINT3D first, because the native function accepts
            // only the 3D struct.
            GEOPOINT3D gcPt3D = gcPt.ToGEOPOINT3D();

            if (m_pConvertor != IntPtr.Zero)
            {
                bRet = ConverterWrapper.XgoSmartIti_Convert_Point_XgotoSiti(m_pConvertor, ref gcPt3D, ref coordSITI) != 0;
            }

            return bRet;
        }
    }
}
