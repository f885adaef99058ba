/*
 * Facade that holds the login, password and server URL and wraps each CGeoNetwork operation in one
 * pattern: copy the URL into DefaultURL, call Connection, then run the operation. Connection's
 * false result is not checked, so after a failed login most operations throw their not-connected
 * exception, while GetMetadata and ModifyHTMLMetadata return null or empty text. Any failure
 * triggers Deconnection and a new generic "Connexion Stop" exception, which drops the inner
 * message. GetGroupResult instead rethrows the original exception, and GetMetadata shows the
 * message in a message box first.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using VelteRio.Library;
namespace VelteRio.Interop.GeoNetwork
{
	/// <summary>
	/// Summary description for CGeoNetworkInterface.
	/// </summary>
	public class CGeoNetworkInterface
	{
		private string m_stgLogin = "";
		private string m_stgPassword = "";
		private string m_stgUrl = "";
		private CGeoNetwork m_cGeoNetwork = new CGeoNetwork();
		public CGeoNetworkInterface()
		{
		}
		public string Login
		{
			set
			{
				m_stgLogin = value;
			}
			get
			{
				return m_stgLogin;
			}
		}
		public string SessionId
		{
			set
			{
				m_cGeoNetwork.SessionId = value;
			}
			get
			{
				return m_cGeoNetwork.SessionId;
			}
		}
		public string Password
		{
			set
			{
				m_stgPassword = value;
			}
			get
			{
				return m_stgPassword;
			}
		}
		public string GeoNetworkURL
		{
			get
			{
				return m_stgUrl;
			}
			set
			{
				m_stgUrl = value;
			}
		}
		public IConnectHttp FormHttp
		{
			set
			{
				m_cGeoNetwork.FormHttp = value;
			}
		}
		public ArrayList GetCategory(int iNumId)
		{
			try
			{
				m_cGeoNetwork.DefaultURL = this.GeoNetworkURL;
				m_cGeoNetwork.Connection(m_stgLogin,m_stgPassword);
				return m_cGeoNetwork.GetCategory(iNumId);
			}
			catch
			{
				m_cGeoNetwork.Deconnection();
				Exception eConnexion = new Exception("Connexion Stop");
				throw(eConnexion);
			}
		}
		public void PublishCategory(ArrayList arrList,int iNumId)
		{
			try
			{
				m_cGeoNetwork.DefaultURL = m_stgUrl;
				m_cGeoNetwork.Connection(m_stgLogin,m_stgPassword);
				m_cGeoNetwork.PublishCategory(arrList,iNumId); 
			}
			catch
			{
				m_cGeoNetwork.Deconnection();
				Exception eConnexion = new Exception("Connexion Stop");
				throw(eConnexion);
			}
		}
		/// <summary>
		/// The inner catch turns any failure in the version lookup or the update into a message box
		/// and returns normally. Only failures in the URL setup or Connection reach the outer catch
		/// and cause a logout.
		/// </summary>
		public void UpdateMetadata(XmlDocument xmlDocument,int iNumId)
		{
			try
			{
				m_cGeoNetwork.DefaultURL = m_stgUrl;
				m_cGeoNetwork.Connection(m_stgLogin,m_stgPassword);
				try
				{
					int iNumVersion = m_cGeoNetwork.GetVersionNumber(iNumId);
					m_cGeoNetwork.UpdateMetadata(xmlDocument,iNumId,iNumVersion);
				}
				catch
				{
					MessageBox.Show("Right Management Problem");
				}
			}
			catch
			{
				m_cGeoNetwork.Deconnection();
				Exception eConnexion = new Exception("Connexion Stop");
				throw(eConnexion);
			}
		}
		public ArrayList GetSearchResult(string stgParamSearch)
		{
			ArrayList arrList = new ArrayList();
			try
			{
				m_cGeoNetwork.DefaultURL = m_stgUrl;
				m_cGeoNetwork.Connection(m_stgLogin,m_stgPassword);
				arrList = m_cGeoNetwork.RechercheMetadata(stgParamSearch);
			}
			catch
			{
				m_cGeoNetwork.Deconnection();
				Exception eConnexion = new Exception("Connexion Stop");
				throw(eConnexion);
			}
			return arrList;
		}
		public ArrayList GetGroupResult()
		{
			ArrayList arrList = new ArrayList();
			try
			{
				m_cGeoNetwork.DefaultURL = m_stgUrl;
				m_cGeoNetwork.Connection(m_stgLogin,m_stgPassword);
				arrList = m_cGeoNetwork.GetGroup();
			}
			catch(Exception eConnexion)
			{
				m_cGeoNetwork.Deconnection();
				throw(eConnexion);
			}
			return arrList;
		}
		public XmlDocument GetMetadata(int iNumId)
		{
			XmlDocument xmlDocument=null;
			try
			{	
				m_cGeoNetwork.DefaultURL = m_stgUrl;
				m_cGeoNetwork.Connection(m_stgLogin,m_stgPassword);
				xmlDocument =  m_cGeoNetwork.GetMetadata(iNumId,"xml");
			}
			catch(Exception eConnexion)
			{
				MessageBox.Show(eConnexion.Message,"Error");
				m_cGeoNetwork.Deconnection();
				Exception e = new Exception("Connexion Stop");
				throw(e);
			}
			return xmlDocument;
		}
		public string ModifyHTMLMetadata(int iNumGroup, int iNumId)
        {
            string stgHTMLData = "";
			try
			{
				m_cGeoNetwork.DefaultURL = m_stgUrl;
				m_cGeoNetwork.Connection(m_stgLogin, m_stgPassword);
				// Fetches the metadata tab as raw HTML rather than XML.
				stgHTMLData = m_cGeoNetwork.GetHtmlMetadata(iNumId, "metadata");
			}
			catch(Exception)
			{
				m_cGeoNetwork.Deconnection();
				Exception e = new Exception("Connexion Stop");
				throw(e);
			}
			return stgHTMLData;

		}
		// Send XML Document to GeoNetwork
		public void InsertNewMetadata(XmlDocument xmlDocument,int iNumGroup)
		{
			try
			{
				m_cGeoNetwork.DefaultURL = m_stgUrl;
				m_cGeoNetwork.Connection(m_stgLogin,m_stgPassword);
				// Insert on GeoNetwork
				m_cGeoNetwork.InsertNewMetadata(xmlDocument,iNumGroup);
			}
			catch
			{
				m_cGeoNetwork.Deconnection();
				Exception eConnexion = new Exception("Connexion Stop");
				throw(eConnexion);
			}
		}
		// Create New metadata on GeoNetwork
		// Receive the XmlDocument from GeoNetwork which contains the new document
		public XmlDocument CreateNewMetadata(int iNumGroup,ref int iNumId)
		{
			XmlDocument xmlDocument=null;
			try
			{	
				m_cGeoNetwork.DefaultURL = m_stgUrl;
				m_cGeoNetwork.Connection(m_stgLogin,m_stgPassword);
				// iNumId is passed through by reference and receives the new record's id, or -1
				// when the create page has no input named id.
				xmlDocument =  m_cGeoNetwork.GetNewMetadata(iNumGroup,ref iNumId,"xml");
			}
			catch
			{
				m_cGeoNetwork.Deconnection();
				Exception eConnexion = new Exception("Connexion Stop");
				throw(eConnexion);
			}
			return xmlDocument;
		}
	}
}
