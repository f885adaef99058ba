using System;

namespace ValtaVo.SmartIti
{
    /// <summary>
    /// class RouteResults
    /// A route (the links from a start to an arrival) filled by Results.GetRoute
    /// </summary>
    public class RouteResults : IDisposable
    {
        /// <summary>
        /// The session is kept because the route sheet reads the route through it.
        /// </summary>
        private Session m_session;
        private IntPtr m_ptrRoute = (IntPtr)0;

        public RouteResults(Session session)
        {
            this.m_session = session;
            this.m_ptrRoute = SmartItiWrapper.SmartIti_Route_Create(session.SessionPtr);
        }

        ~RouteResults()
        {
            this.Dispose();
        }

        public Session Session
        {
            get { return this.m_session; }
        }

        public IntPtr RouteResultsPtr
        {
            get { return this.m_ptrRoute; }
        }

        public void Dispose()
        {
            if (this.m_ptrRoute != IntPtr.Zero)
            {
                SmartItiWrapper.SmartIti_Route_Free(this.m_ptrRoute);
                this.m_ptrRoute = (IntPtr)0;
            }
        }
    }
}
