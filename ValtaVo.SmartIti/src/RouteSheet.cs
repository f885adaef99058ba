using System;
using System.Text;

namespace ValtaVo.SmartIti
{
    //RouteSheet
    public class RouteSheet : IDisposable
    {
        //attributes
        private IntPtr m_ptrRouteSheet;

        /// <summary>
        /// The graph is kept because Reset recreates the native sheet from it and AddSubRoute
        /// passes it along.
        /// </summary>
        private Graph m_graph;

        private uint m_ulFlags;

        #region constants

        /// <summary>
        /// flag to set on CreateTreatments method to calculate Itinerary for each point ("route link by link") 
        /// </summary>
        private const byte RouteSheet_Build_Relation = 0x01;

        /// <summary>
        /// flag to set on CreateTreatments method to calculate "Simplify Itinerary"
        /// </summary>
        private const byte RouteSheet_Simplify = 0x02;

        /// <summary>
        /// flag to set on CreateTreatments method to have XML result format
        /// </summary>
        private const byte RouteSheet_XML = 0x04;

        /// <summary>
        /// flag to set on CreateTreatments method to have XSD result format
        /// </summary>
        private const byte RouteSheet_XSD = 0x08;

        /// <summary>
        /// flag to set on CreateTreatments method to have geometry of Simplify Itinerary as a string format
        /// </summary>
        private const byte RouteSheet_GeomStr = 0x10;

        /// <summary>
        /// flag to set on CreateTreatments method to have geometry of Simplify Itinerary in result
        /// </summary>
        private const byte RouteSheet_Geom = 0x20;

        #endregion

        //constructor

        /// <summary>
        /// Constructor for a RouteSheet
        /// </summary>
        /// <param name="graph"></param>
        public RouteSheet(Graph graph)
        {
            this.m_graph = graph;
            m_ulFlags = 0;
            // The default is 0x37: every output flag except XSD (0x08). Change it with SetFlags
            // before Build, since Build sends m_ulFlags.
            m_ulFlags |= RouteSheet_XML | RouteSheet_Geom | RouteSheet_GeomStr | RouteSheet_Build_Relation | RouteSheet_Simplify;
            //default initialization
            Reset();
        }
        
        /// <summary>
        /// Destructor
        /// </summary>
        ~RouteSheet()
        {
            this.Dispose();
        }

        public void Reset()
        {
            // Any existing native sheet is freed first, so nothing added to it carries over to the
            // new one.
            this.Dispose();
            this.m_ptrRouteSheet = SmartItiWrapper.SmartIti_RouteSheet_Create(this.m_graph.GraphPtr);
        }
      
        public void SetFlags(uint ulFlag, bool bSet)
        {
            // Clearing ORs the bits on and then XORs them off, leaving other bits as they were.
            // For example, 0x37 with 0x10 gives 0x27.
            if(bSet)
                this.m_ulFlags |= ulFlag;
            else
                this.m_ulFlags = (this.m_ulFlags | ulFlag) ^ ulFlag;
        }

        public bool AddStartPoint(Coordinate3D coordStart, string strStartName, double dDurationInMinutes)
        {
            return (SmartItiWrapper.SmartIti_RouteSheet_SetStartPoint(this.m_ptrRouteSheet, ref coordStart, strStartName, dDurationInMinutes) != 0);
        }

        public bool AddSubRoute(RouteResults routeResults, Coordinate3D coordDest, string strDestName, double dDurationInMinutes)
        {
            // The Session behind routeResults must not be disposed yet; otherwise its SessionPtr
            // is zero.
            return (SmartItiWrapper.SmartIti_RouteSheet_AddSubRoute(this.m_ptrRouteSheet, this.m_graph.GraphPtr, routeResults.Session.SessionPtr, 
                routeResults.RouteResultsPtr, ref coordDest, strDestName, dDurationInMinutes) != 0);
        }

        public bool Build(RouteSheetParameters parameters)
        {
            return (SmartItiWrapper.SmartIti_RouteSheet_Treatments(this.m_ptrRouteSheet, this.m_graph.GraphPtr, parameters, m_ulFlags) != 0);
        }
        
        public bool SetExtendedParameter(string strName, string strValue)
        {
            return (SmartItiWrapper.SmartIti_RouteSheet_SetExtParameter(this.m_ptrRouteSheet, strName, strValue) != 0);
        }

        /// <summary>
        /// Reads a NUL-terminated UTF-8 buffer that stays owned by native code and is not freed
        /// here. The length is counted by hand because the string constructor that takes an
        /// encoding needs it. A null pointer yields an empty string.
        /// </summary>
        unsafe private string GetOuptputString(uint ulOutputKind)
        { 
            bool bEnd = false;
            int lStringLen = 0;

            IntPtr ptrStr = SmartItiWrapper.SmartIti_RouteSheet_GetOuptputString(this.m_ptrRouteSheet, ulOutputKind);
            if(ptrStr !=(IntPtr)0)
            {
                sbyte* sbOffsetStr = (sbyte*)ptrStr;
                while(bEnd == false)
                {
                    if(*(sbOffsetStr + lStringLen)== 0x0)
                        bEnd = true;
                    else
                        lStringLen++;
                }

                // lStringLen counts bytes without the terminator.
                return new string((sbyte*)ptrStr, 0, lStringLen, Encoding.UTF8);
            }
            
            return "";
        }

        //Output string in XML
        public string GetXMLString()
        {
            return GetOuptputString(RouteSheet_XML);
        }

        //Output string in XSD
        public string GetXSDString()
        {
            return GetOuptputString(RouteSheet_XSD);
        }

        //Output string WKT geometry
        public string GetGeometryString()
        {
            return GetOuptputString(RouteSheet_GeomStr);
        }

        //return number of points for this route sheet
        public int GetNumberbOfPoints()
        {
            return SmartItiWrapper.SmartIti_RouteSheet_GetNbPoints(this.m_ptrRouteSheet);
        }

        /// <summary>
        /// point at index position (the 0-based index)
        /// </summary>
        /// <param name="lIndex"></param>
        /// <param name="coordPoint"></param>
        /// <returns></returns>
        public bool GetPoint(int lIndex, ref TimeLinePoint coordPoint)
        {
            // Valid indexes run from 0 to GetNumberbOfPoints() - 1.
            return (SmartItiWrapper.SmartIti_RouteSheet_GetPoint(this.m_ptrRouteSheet, lIndex, ref coordPoint) != 0);
        }

        public bool GetPointAtTime(double dTimeMinutes, ref TimeLinePoint coordPoint)
        {
            return (SmartItiWrapper.SmartIti_RouteSheet_GetPointAtTime(this.m_ptrRouteSheet, dTimeMinutes, ref coordPoint) != 0);
        }

        public void Dispose()
        {
            if(m_ptrRouteSheet != IntPtr.Zero)
            {
                SmartItiWrapper.SmartIti_RouteSheet_Free(this.m_ptrRouteSheet);
                this.m_ptrRouteSheet = (IntPtr)0;
            }

        }
  
    }
}
