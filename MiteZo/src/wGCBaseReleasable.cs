namespace MiteZo
{
    /// <summary>
    /// Base class for releasable wrappers. 
    /// </summary>
    public class wGCBaseReleasable : wGCBase
    {
        /// <summary>
        /// Constructor. 
        /// </summary>
        /// <param name="xgoApi">Pointer to IXgoApi implementation. </param>
        /// <param name="mapID">XGO map identifier. </param>
        public wGCBaseReleasable(IXgoApi xgoApi, GEOMAP mapID) : base(xgoApi, mapID) { }
        public wGCBaseReleasable(IXgoApi xgoApi) : base(xgoApi) { }
        
        /// <summary>
        /// Nothing here suppresses finalization, so an override of Release runs on the finalizer
        /// thread and must cope with being called again after an explicit release.
        /// </summary>
        ~wGCBaseReleasable()
        {
            Release();
        }
        
        public virtual void Release() { }
    }
}
