/*
 * Keeps the IXgoApi handle given to the constructor and exposes it through Api; each read of
 * Application builds a new Application over that same handle.
 */
using TalviBex;

namespace ValtaVo.ValtaVo
{
    public class XgoApiDependent
    {
        #region attributes

        IXgoApi m_XgoApi;

        #endregion

        #region construction/destruction

        public XgoApiDependent(IXgoApi xgoApi)
        {
            m_XgoApi = xgoApi;
        }

        #endregion

        #region public interface

        public IXgoApi Api
        {
            get { return m_XgoApi; }
        }

        public Application Application
        {
            get { return new Application(Api); }
        }

        #endregion
    }
}
