using System;

namespace ValtaVo.SmartIti
{
    /// <summary>
    /// class Geometry
    /// this class is occasionaly used to get or set links geometry
    /// </summary>
    public class Geometry : IDisposable
    {
        /// <summary>
        /// Zero means no native geometry; GetUnit and Dispose both test for it.
        /// </summary>
        private IntPtr m_ptrGeometry = (IntPtr)0;
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="graph">graph which creates the structure</param>
        public Geometry(Graph graph)
        {
            // The unit is taken from the graph, so points use the graph's unit.
            this.m_ptrGeometry = SmartItiWrapper.SIGeometry_CreateGeometry(graph.GetUnit());
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~Geometry()
        {
            this.Dispose();
        }

        public IntPtr GeometryPtr
        {
            get
            {
                return this.m_ptrGeometry;
            }
        }

        /// <summary>
        /// Retrieve the geometry's number of subgeometrys
        /// </summary>
        /// <returns>return the parts count</returns>
        public int GetNumberOfParts()
        {
            return SmartItiWrapper.SIGeometry_GetNbSubGeoms(this.m_ptrGeometry);
        }
  
        /// <summary>
        /// Allocate subgeometry table with numberOfParts size
        /// (if already allocated, this method clear subgeometry table)
        /// </summary>
        /// <param name="numberOfParts">new subgeometry number</param>
        /// <returns>return TRUE if reallocation is OK else FALSE</returns>
        public bool SetNumberOfParts(int numberOfParts)
        {
            // Negative counts are rejected here without calling native code; zero is passed
            // through.
            if (numberOfParts < 0) return false;

            return (SmartItiWrapper.SIGeometry_SetNbSubGeoms(this.m_ptrGeometry, numberOfParts) != 0);
        }

        /// <summary>
        /// Clear a specific subgeometry of points
        /// </summary>
        /// <param name="indexPart">subgeometry index to clear - zero based -</param>
        /// <returns>return TRUE if operation is a SUCCESS</returns>
        public bool ClearPart(int indexPart)
        {
            return (SmartItiWrapper.SIGeometry_ClearSubGeom(this.m_ptrGeometry, indexPart) != 0);
        }

        /// <summary>
        /// Retrieve a subgeometry number of points
        /// </summary>
        /// <param name="index">subgeometry index - zero based -</param>
        /// <returns>return number of points or -1 if index is negative or out of subgeometry scope</returns>
        public int GetNumberOfPoints(int index)
        {
            return SmartItiWrapper.SIGeometry_NbPointInSubGeom(this.m_ptrGeometry, index);
        }
 
        /// <summary>
        /// Get a geometry's point
        /// </summary>
        /// <param name="indexPart">geometry part index - zero based -</param>
        /// <param name="indexPoint">point index - zero based -</param>
        /// <param name="coordPoint">(result in param)</param>
        /// <returns>return TRUE if indexes is UNDER subgeometry and subgeometry point scope</returns>
        public bool GetPoint(int indexPart, int indexPoint, ref Coordinate3D coordPoint)
        {
            return (SmartItiWrapper.SIGeometry_GetPoint(this.m_ptrGeometry, indexPart, indexPoint, ref coordPoint) != 0);
        }

        /// <summary>
        /// Set a geometry's point
        /// </summary>
        /// <param name="indexPart">geometry part index - zero based -</param>
        /// <param name="indexPoint">point index - zero based -</param>
        /// <param name="coordPoint">point to set</param>
        /// <returns>return TRUE if indexes is UNDER subgeometry and subgeometry point scope</returns>
        public bool SetPoint(int indexPart, int indexPoint, Coordinate3D coordPoint)
        {
            return (SmartItiWrapper.SIGeometry_SetPoint(this.m_ptrGeometry, indexPart, indexPoint, ref coordPoint) != 0);
        }

        /// <summary>
        /// Add a geometry's point
        /// </summary>
        /// <param name="indexPart">geometry part index - zero based -</param>
        /// <param name="coordPoint">point to add</param>
        /// <returns>return TRUE if indexes is UNDER subgeometry and subgeometry point scope</returns>
        public bool AddPoint(int indexPart, Coordinate3D coordPoint)
        {
            return (SmartItiWrapper.SIGeometry_AddPoint(this.m_ptrGeometry, indexPart, ref coordPoint) != 0);
        }

        /// <summary>
        /// Insert a geometry's point before indexPoint
        /// </summary>
        /// <param name="indexPart">geometry part index - zero based -</param>
        /// <param name="indexPoint">point index - zero based -</param>
        /// <param name="coordPoint">point to insert</param>
        /// <returns>return TRUE if indexes is UNDER subgeometry and subgeometry point scope</returns>
        public bool InsertPoint(int indexPart, int indexPoint, Coordinate3D coordPoint)
        {
            return (SmartItiWrapper.SIGeometry_InsertPoint(this.m_ptrGeometry, indexPart, indexPoint, ref coordPoint) != 0);
        }

        /// <summary>
        /// Remove a geometry's point
        /// </summary>
        /// <param name="indexPart">geometry part index - zero based -</param>
        /// <param name="indexPoint">point index - zero based -</param>
        /// <returns>return TRUE if indexes is UNDER subgeometry and subgeometry point scope</returns>
        public bool RemovePoint(int indexPart, int indexPoint)
        {
            return (SmartItiWrapper.SIGeometry_RemovePoint(this.m_ptrGeometry, indexPart, indexPoint) != 0);
        }

        
        /// <summary>
        /// Return the SmartIti unit defined when create or just after create
        /// </summary>
        /// <returns></returns>
        public IntPtr GetUnit()
        {
            // Returns zero instead of calling native code once the geometry has been freed.
            if (this.m_ptrGeometry != IntPtr.Zero)
                return SmartItiWrapper.SIGeometry_GetUnit(this.m_ptrGeometry);
            else
                return (IntPtr)0;
        }

        public bool GetUnitInfo(CoordinateSystemInfo sysCoordInfos, ref double dPrecision)
        {
            bool bResult = false;
            // Precision is 1.0 unless a unit is found. The result is true only when both a unit
            // and a coordinate system exist and the system info can be read.
            dPrecision = 1.0;
            IntPtr ptrUnit = SmartItiWrapper.SIGeometry_GetUnit(m_ptrGeometry);
            if (ptrUnit != IntPtr.Zero)
            {
                dPrecision = SmartItiWrapper.SIGeometry_GetUnitPrecision(ptrUnit);

                IntPtr ptrCoordSystem = SmartItiWrapper.SIGeometry_GetUnitSystem(ptrUnit);
                if (ptrCoordSystem != IntPtr.Zero)
                {
                    bResult = (SmartItiWrapper.SIGeometry_GetSystemInfo(ptrCoordSystem, sysCoordInfos) != 0);
                }
            }
            return bResult;
        }

        public bool IsEuclydian()
        {
            return (SmartItiWrapper.SIGeometry_IsEuclydian(m_ptrGeometry) != 0);
        }

        /// <summary>
        /// Retrieve the geometry's bounds
        /// </summary>
        /// <param name="dLeft">(result in param)</param>
        /// <param name="dRight">(result in param)</param>
        /// <param name="dTop">(result in param)</param>
        /// <param name="dBottom">(result in param)</param>
        /// <returns>return TRUE if success</returns>
        public bool GetBounds(ref double dLeft, ref double dRight, ref double dTop, ref double dBottom) 
        {
	        // Bounds are taken over every point of every part. Counts are queried again from
	        // native code on each loop pass. The result is true only once the point at part 0,
	        // index 0 has been read.
	        bool bResult = false;
            Coordinate3D coordPoint = new Coordinate3D();
	        int index, jindex;
	        for (index = 0; index < this.GetNumberOfParts(); index++) {
		        for (jindex = 0; jindex < this.GetNumberOfPoints(index); jindex++) {
			        if ( this.GetPoint(index, jindex, ref coordPoint) == true ) {
				        // The first point sets all four bounds; every later point only widens
				        // them.
				        if ( (index == 0) && (jindex == 0) ) {
					        dTop = dBottom = coordPoint.yMeterOrLatDeg;
					        dLeft = dRight = coordPoint.xMeterOrLongDeg;
					        bResult = true;
				        }
				        else {
					        // Top is the largest y and bottom the smallest. For example, points
					        // (2,5) and (4,1) give left 2, right 4, top 5 and bottom 1.
					        if ( dTop < coordPoint.yMeterOrLatDeg )	dTop = coordPoint.yMeterOrLatDeg;
					        if ( dBottom > coordPoint.yMeterOrLatDeg ) dBottom = coordPoint.yMeterOrLatDeg;
					        if ( dLeft > coordPoint.xMeterOrLongDeg ) dLeft = coordPoint.xMeterOrLongDeg;
					        if ( dRight < coordPoint.xMeterOrLongDeg ) dRight = coordPoint.xMeterOrLongDeg;
				        }
			        }
		        }
	        }
	        return bResult;
        }
        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // Freed at most once: the pointer is zeroed, so later calls, including the one from
            // the finalizer, do nothing.
            if(m_ptrGeometry != IntPtr.Zero)
            {
                SmartItiWrapper.SIGeometry_FreeGeometry(this.m_ptrGeometry);
                this.m_ptrGeometry = (IntPtr)0;
            }
        }
    }

}
