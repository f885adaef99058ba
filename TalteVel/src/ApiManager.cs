/*
 * Hands out one shared XgoApi, created on the first GetXgoApi call and reused afterwards;
 * constructing an ApiManager sets that static field back to null, so the next call creates a new
 * one.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Soap;
using TalviBex;

namespace TalteVel
{
	public class ApiManager : IDisposable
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
		
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
		{
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
