/*
 * Hands out one lazily created shared XgoApi; each new ApiManager resets it to null.
 */
namespace GCNetSrv
{
	public class ApiManager
	{
		private static XgoApi m_XgoApi;

		public ApiManager()
		{
			m_XgoApi = null;
		}

		public static XgoApi GetXgoApi()
		{
			if (m_XgoApi == null)
			{
				m_XgoApi = new XgoApi();
			}
			return m_XgoApi;
		}
	}
}
