/*
 * Adds session-cookie handling to the form-posting HTTP connection. The first Set-Cookie header
 * received is kept as the session id and sent back as a Cookie header on later requests.
 */
using VelteRio.Library;
namespace VelteRio.Interop.GeoNetwork
{
	/// <summary>
	/// Summary description for CGeoNetworkHttpConnection.
	/// </summary>
	public class CGeoNetworkHttpConnection: ChttpConnectionPostForm
	{
		private string m_stgSessionId = "";
		public string SessionId
		{
			get
			{
				return m_stgSessionId;
			}
			set
			{
				m_stgSessionId = value;
			}
		}
		public CGeoNetworkHttpConnection()
		{
		}
		protected override void AddCookieValue()
		{
			if(m_stgSessionId != "")
			{
				Request.Headers.Add("Cookie: "+ m_stgSessionId); 
			}
		}
		protected override void GetCookieValue()
		{
			// Once an id is stored, later Set-Cookie headers do not replace it. Setting SessionId
			// to an empty string lets the next response supply a new one.
			if(m_stgSessionId == "")
			{
				m_stgSessionId = Response.GetResponseHeader("Set-Cookie");		
			}
			Response.GetResponseHeader("Set-Cookie");	
			
		}
	}
}
