using System;

namespace TalviBex
{
    //-------------------------------------
    //        Class GCGeometries     
    //-------------------------------------
    /// <summary>
    /// Object GCGeometries arrange a some GCGeometry within itself.
    ///  GCGeometries offers serveral functions which are used in order to manage the iterator
    /// </summary> 
    [Obsolete("Use ValtaVo.ValtaVo.GCGeometries instead")]
    public class GCGeometries : wGCEntitiesEnum
    {
        private GEOGEOMETRY m_parentGeometry;
        private GEOGEOMETRY m_currGeometry;
        private UInt32 m_currIndex;

        /// <summary>
        /// Constructor, see <see cref="GCGeometries">attribute GCGeometries</see> 
        /// </summary>
        /// <param name="xgoApi">Reference to GCXgo api</param>
        /// <param name="mapID">current access map handle</param>
        /// <param name="parentGeomHandle">Parent geometry geomHandle in wich is contains an iterator of Geometry</param>
        public GCGeometries(IXgoApi xgoApi, GEOMAP mapID, GEOGEOMETRY parentGeomHandle)
            : base(xgoApi, mapID)
        {
            m_parentGeometry = parentGeomHandle;
            m_currIndex = 0;
        }

        /// <summary>
        /// Change wGCEntitiesEnum "Ready" function to return m_currGeometry validity
        /// </summary>
        public override bool Ready
        {
            get
            {
                // The iterator is ready only while it holds a non-zero part handle.
                return (m_currGeometry.val != 0);
            }
        }

        /// <summary>
        /// Position the iterator on the first sub geometryin the parent geometry.
        /// </summary>
        /// <returns>True when the iterator goes well to the first element</returns>
        public override bool GetFirst()
        {
            bool bResult = false;
            m_currIndex = 0;
            // The previous part handle is destroyed before fetching part 0, so objects returned
            // earlier by GetCurrentObject become invalid.
            Release();
            m_currGeometry = Api.Geom_GetPart(m_parentGeometry, m_currIndex);
            if (m_currGeometry.val != 0)
                bResult = true;
            return bResult;
        }

        /// <summary>
        /// Position the iterator on the next sub geometry of the parent geometry.
        /// It is wise to check if the end of the items of the parent geometry is reached with function "Ready"
        /// </summary>
        /// <returns>True if the operation can be successfull</returns>
        public override bool GetNext()
        {
            bool bResult = false;
            m_currIndex++;
            // Each step destroys the previous part handle; copy what you need before calling
            // GetNext. Past the end no part is held, so Ready turns false.
            Release();
            if (m_currIndex < Count)
            {
                m_currGeometry = Api.Geom_GetPart(m_parentGeometry, m_currIndex);
                if (m_currGeometry.val != 0)
                    bResult = true;
            }
            return bResult;
        }

        /// <summary>
        /// Releases the geometry of the Geometries, object can't be used after this
        /// </summary>
        public override void Release()
        {
            if (m_currGeometry.IsValid())
                Api.Geom_Destroy(m_currGeometry);
            m_currGeometry.val = 0;
        }

        /// <summary>
        /// Returns the object referenced by the iterator, which is a GEOGEOMETRY handle
        /// </summary>
        /// <returns>A GEOGEOMETRY handle, GEOGEOMETRY.INVALID|null if an error occured. </returns>
        public override Object GetCurrentObject()
        {
            return m_currGeometry;
        }

        /// <summary>
        /// Add a geometry to the parent geometry
        /// </summary>
        /// <param name="geomPart">Geometry to add</param>
        /// <param name="flags">Flags defining where the geometry will be added <see cref="GEOM_ADD">Flags list</see></param>
        /// <returns>True if the function was successfull.</returns>
        public bool Add(GCGeometry geomPart, GEOM_ADD flags)
        {
            // Only the parent geometry is changed; the iterator position and current part are not
            // adjusted.
            return Api.Geom_AddPart(m_parentGeometry, geomPart.Handle, flags);
        }

        /// <summary>
        /// Remove a geometry from the Geometries iterator.
        /// </summary>
        /// <param name="partIndex">Index of the removed part in the parent geometry </param>
        /// <returns>True if the function was successfull</returns>
        /// <remarks>If the deleted geometry is the last, the previous becomes the last</remarks>
        public bool Remove(UInt32 partIndex)
        {
            // Removing a part shifts later indexes down, which affects an iteration in progress.
            return Api.Geom_RemovePart(m_parentGeometry, partIndex);
        }

        /// <summary>
        /// return the number of geometries in the Geometries iterator
        /// </summary>
        /// <returns> count of geometries in iterator</returns>
        public virtual UInt32 Count
        {
            get
            {
                return Api.Geom_PartsCount(m_parentGeometry);
            }
        }

        /// <summary>
        /// return the geometry which is at the given index
        /// </summary>
        /// <param name="iPartIndex">index of the geometry</param>
        public GCGeometry this[uint iPartIndex]
        {
            get
            {
                // Out-of-range indexes return null; in range, a new wrapper owning its own handle
                // is returned and must be released by the caller.
                if (iPartIndex < Count)
                {
                    GEOGEOMETRY geomHandle = Api.Geom_GetPart(m_parentGeometry, iPartIndex);
                    return new GCGeometry(Api, MapID, geomHandle);
                }
                return null;
            }
        }
    }
}
