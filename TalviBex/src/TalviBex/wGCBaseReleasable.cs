using System;

namespace TalviBex
{
    /// <summary>
    /// Adds auto dispose behavior for wGCBase's descendant
    /// </summary>
    [Obsolete]
    public class wGCBaseReleasable : wGCBase
    {
        #region wGCBaseReleasable

        /// <summary>
        /// Initialization of releasable base class
        /// </summary>
        /// <param name="xgoApi">Xgo object</param>
        /// <param name="mapID">Map handle</param>
        public wGCBaseReleasable(IXgoApi xgoApi, GEOMAP mapID)
            : base(xgoApi, mapID) { }

        /// <summary>
        /// Initialization of releasable base class
        /// </summary>
        /// <param name="xgoApi">Xgo object</param>
        public wGCBaseReleasable(IXgoApi xgoApi)
            : base(xgoApi) { }

        /// <summary>
        /// Release this object : contains destructor code
        /// </summary>
        virtual public void Release()
        { }

        #endregion

        #region Destructor

        /// <summary>
        /// The finalizer runs on the garbage collector's thread. Any override of Release runs there
        /// too, and may run after other managed objects it refers to have already been finalized.
        /// </summary>
        ~wGCBaseReleasable() { Release(); }

        #endregion
    }
}
