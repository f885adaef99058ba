/*
 * Drives a GeoNetwork web server over HTTP: login and logout, search, reading, creating, inserting
 * and updating metadata, and reading or setting groups and categories. Most requests go through
 * ConnectToServer, which hands the URL, the parameters and the shared CGeoNetworkHttpConnection to
 * an IConnectHttp runner and returns the HTML reply; GetVersionNumber and GetGroup post directly
 * on the connection instead. Connection or TestSessionValidity sets m_bConnection, and every
 * public operation checks it first. Form posts queue fields in ListValueForm on the shared
 * connection and switch ContentType to FORM, then set it back to XML afterwards.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using VelteRio.Library;
namespace VelteRio.Interop.GeoNetwork
{
	/// <summary>
	/// Summary description for CGeoNetwork.
	/// </summary>
	public class CGeoNetwork
	{
		private const string ERRORCONNECTED = "Not Connected to GeoNetwork";
		private const string ERRORVERSION = "None Version available";
		private const string ERRORXMLDATA = "XML file is not valid";

		/// <summary>
		/// Runner that performs the requests. If FormHttp never sets one, the first ConnectToServer
		/// call installs a FrmSrvStatus and keeps using it.
		/// </summary>
		private IConnectHttp m_IConnectHttp = null;
		/// <summary>
		/// Only GetNewMetadata writes this field, storing the reply to the create request; CodeHTML
		/// exposes it.
		/// </summary>
		private string m_stgCodeHTML = "";
		/// <summary>
		/// Shared HTTP connection that carries the session cookie and any queued form fields from
		/// one call to the next.
		/// </summary>
		private CGeoNetworkHttpConnection m_cHttpConnectionGeoNetwork = new CGeoNetworkHttpConnection();
		private string m_stgDefaultURL = "http://localhost:8080";
		private string m_stgDefaultPath = "/geonetwork/srv/en/";
		private string m_stgLoginPath = "user.login";
		private string m_stgMetadataUpdate = "metadata.update.finish";
		private string m_stgMetadataShow = "metadata.show";
		private string m_stgMetadataInsertPost = "metadata.insert";
		private string m_stgMetadataCreate = "metadata.create.form";
		private string m_stgMetadataCreatePost = "metadata.create";
		private string m_stgMetadataEdit = "metadata.edit";
		private string m_stgLogoutPath = "user.logout";
		private string m_stgRechercheMetadata = "main.search";
		private string m_stgMetadataCategoryForm = "metadata.category.form";
		private string m_stgMetadataCategory = "metadata.category";
		/// <summary>
		/// Becomes true once a login or a session test finds the logout link in a reply; only
		/// Deconnection sets it back to false.
		/// </summary>
		private bool m_bConnection = false;
		
		public string DefaultURL
		{
			set
			{
				m_stgDefaultURL = value;
			}
			get
			{
				return m_stgDefaultURL;
			}
		}
		public string DefaultPath
		{
			set
			{
				m_stgDefaultPath = value;
			}
			get
			{
				return m_stgDefaultPath;
			}
		}
		public IConnectHttp FormHttp
		{
			set
			{
				m_IConnectHttp = value;
			}
		}
		public string SessionId
		{
			get
			{
				return m_cHttpConnectionGeoNetwork.SessionId;
			}
			set
			{
				m_cHttpConnectionGeoNetwork.SessionId = value;
			}
		}
		public string CodeHTML
		{
			get
			{
				return m_stgCodeHTML;
			}
		}
		/// <summary>
		/// An OK result returns the runner's reply, Cancel throws "Connexion Stop" before Stop is
		/// reached, and any other result returns an empty string.
		/// </summary>
		private string ConnectToServer(string stgUrl,string stgParam)
		{
			string stgCodeHTML = "";
			FrmSrvStatus frmSrvStatus = new FrmSrvStatus();
            if (m_IConnectHttp == null)
            {
                m_IConnectHttp = frmSrvStatus;
            }
			m_IConnectHttp.DefineParam(stgUrl,stgParam,ref m_cHttpConnectionGeoNetwork);
			m_IConnectHttp.Start();
			DialogResult dialogResult = m_IConnectHttp.GetDialogResult();
			if(dialogResult == DialogResult.OK)
			{
				stgCodeHTML = m_IConnectHttp.GetReturnValue();	
			}
			else if(dialogResult == DialogResult.Cancel)
			{
				throw new Exception("Connexion Stop");
			}
			m_IConnectHttp.Stop();
			return stgCodeHTML;
		}
		/// <summary>
		/// Plain concatenation with no separator handling, so DefaultPath has to begin and end with
		/// '/'.
		/// </summary>
		private string CreateURLComplete(string stgURI)
		{
			return m_stgDefaultURL+m_stgDefaultPath+stgURI;
		}
		/// <summary>
		/// Requests the base service page and treats a reply containing 'user.logout' as a live
		/// session. The method never sets the flag to false, so an earlier true stays true.
		/// </summary>
		public bool TestSessionValidity()
		{
			string stgCodeHTML = ConnectToServer(CreateURLComplete(""),""); 
			if(stgCodeHTML.IndexOf("user.logout") != -1)
			{
				m_bConnection = true;
			}
			return m_bConnection;
		}
		/// <summary>
		/// When a session id is stored, the session is tested first so that no login post is
		/// needed. Otherwise the URL-escaped username and password are posted to user.login, and
		/// success is again judged by the logout link in the reply. A failed login returns false
		/// rather than throwing.
		/// </summary>
		public bool Connection(string stgLogin,string stgPassword)
		{
			string stgCodeHTML;
			
			if(m_cHttpConnectionGeoNetwork.SessionId != "")
			{
				if(!m_bConnection)
				{
					m_bConnection = TestSessionValidity();
				}
			}
			if(!m_bConnection)
			{
				string stgUrl = "";
				string stgParam = "";
				stgCodeHTML = "";
				stgUrl = CreateURLComplete(m_stgLoginPath);
				stgParam =    "username="+Uri.EscapeDataString(stgLogin);
				stgParam = stgParam + "&password="+Uri.EscapeDataString(stgPassword);  
				
				stgCodeHTML = ConnectToServer(stgUrl,stgParam);
				
				int iPositionText = stgCodeHTML.IndexOf(m_stgLogoutPath);
				if(iPositionText != -1)
				{
					m_bConnection = true;
					return true;
				}
				return false;
			}
			m_bConnection = true;
			return true;
		}
		public ArrayList RechercheMetadata(string stgDataToFind)
		{
			if(m_bConnection)
			{
				string stgParam = "";
				string stgURL;
				string stgCodeHTML ="";
				stgCodeHTML = "";
				stgURL = CreateURLComplete(m_stgRechercheMetadata);
				stgParam = "any="+stgDataToFind;
				stgCodeHTML = ConnectToServer(stgURL,stgParam);
				// Find the result page in the HTML code
				CFindInHTMLResultPage cFindInHTMLResultPage = new CFindInHTMLResultPage();
				// Each result piece runs from a metadata.show link under DefaultPath up to the
				// closing table tag.
				cFindInHTMLResultPage.ProcedureFind("<a href=\""+m_stgDefaultPath+"metadata.show?","</table>",stgCodeHTML);
				return cFindInHTMLResultPage.ArrayListLien;
			}
			Exception eConnexionNotOpen = new Exception("Connexion non effectuée");
			throw eConnexionNotOpen;
		}
		/// <summary>
		/// Returns null instead of throwing when not connected. It fetches the page through
		/// GetHtmlMetadata and throws ERRORXMLDATA if CHtmlToXML reports that the converted
		/// document is invalid.
		/// </summary>
		public XmlDocument GetMetadata(int iNumId,string stgView)
		{
            if(m_bConnection)
            {
				string stgHTMLData  = GetHtmlMetadata(iNumId, stgView);
				// Initialise the CHtmlToXML
				CHtmlToXML  cHtmlToXML = new CHtmlToXML();
				// Calls the method HtmltoXML
				XmlDocument xmlDocument =cHtmlToXML.HtmltoXML(stgHTMLData,"","schemas\\iso19118.xsd");
				if(cHtmlToXML.XMLValid)
				{
					return xmlDocument;
				}
				Exception eErrorXMLData = new Exception(ERRORXMLDATA);
				throw eErrorXMLData;
            }
            return null;
		}
        /// <summary>
        /// stgView becomes currTab, as in id=12&amp;currTab=xml. Returns an empty string when not
        /// connected.
        /// </summary>
        public string GetHtmlMetadata(int iNumId, string stgView)
        {
            if (m_bConnection)
            {
                string stgURL = CreateURLComplete(m_stgMetadataShow);
                string stgParam = "id=" + iNumId.ToString() + "&currTab=" + stgView;
                // Get the HTML page associated to the metadata
                return ConnectToServer(stgURL, stgParam);
            }
            return "";
        }
		/// <summary>
		/// Posts straight on the connection without the runner, lowercases the reply, and scans the
		/// input elements for the first one named 'version'. Throws when the word 'version' does
		/// not appear anywhere, and returns -1 when it appears but no input carries that name.
		/// </summary>
		public int GetVersionNumber(int iNumId)
		{
			int iReturn = -1;
			if(m_bConnection)
			{
				string stgURL = CreateURLComplete(m_stgMetadataEdit);
				string stgParam = "id="+iNumId.ToString()+"&currTab=xml";
				string stgData = m_cHttpConnectionGeoNetwork.PostRequest(stgURL,stgParam);
				stgData = stgData.ToLower(); 
				if(stgData.IndexOf("version") != -1)
				{
					CFindInputValue cFindInputValue = new CFindInputValue();
					cFindInputValue.ProcedureFind("<input",">",stgData);
					ArrayList arrList = cFindInputValue.ArrayListLien;
					iReturn = -1;
					for(int i =0;i<arrList.Count;i++)
					{
						CFindInputValue.STInputValue stInputValue;
						stInputValue = (CFindInputValue.STInputValue)arrList[i];
						if(stInputValue.m_stgTitle == "version")
						{
							iReturn = stInputValue.m_iNumValue;
							break;
						}
					}
				}
				else
				{
					Exception eVersionNotFind = new Exception(ERRORVERSION);
					throw eVersionNotFind;
				}
			}
			else
			{
				Exception eNotConnected = new Exception(ERRORCONNECTED);
				throw(eNotConnected);
			}
			return iReturn;
		}
		/// <summary>
		/// Posts to the create form directly, cuts out the text from the select named group up to
		/// its closing tag, and parses each option into an STGroup. Any failure here, including a
		/// missing group select, is rethrown as an insufficient-rights exception.
		/// </summary>
		public ArrayList GetGroup()
		{
			string stgURL;
			string stgCodeHTML;
			string stgData;
			CFindGroup cFindGroup;
			CFindInString cFindInString;
			if(m_bConnection)
			{
				cFindGroup = new CFindGroup();
				cFindInString = new CFindInString();
				stgURL = CreateURLComplete(m_stgMetadataCreate);
				stgCodeHTML = m_cHttpConnectionGeoNetwork.PostRequest(stgURL,"");
				//Search Group Value pair
				try
				{
					stgData = cFindInString.FindDataCritere("name=\"group\"","</select>",stgCodeHTML);
					cFindGroup.ProcedureFind("<option","</option>",stgData);	
				}
				catch
				{
					Exception eError = new Exception("Droit insuffisant");
					throw eError;
				}
				return cFindGroup.ArrayListLien;

			}
			Exception eNotConnected = new Exception(ERRORCONNECTED);
			throw(eNotConnected);
		
		}
		/// <summary>
		/// Labels come from the padded cells in page order and checkboxes from the input elements,
		/// and the j-th checkbox is paired with the j-th label. In each returned STInputName,
		/// m_stgTitle holds the label and m_stgType holds the checkbox's name attribute, which
		/// PublishCategory posts back. For cells 'A','B' and checkboxes named c1 and c2, the result
		/// is (A,c1) and (B,c2). Having more checkboxes than labels makes the list indexer throw.
		/// </summary>
		public ArrayList GetCategory(int iNumId)
		{
			string stgURL;
			string stgCodeHTML;
			ArrayList arrListValue;
			ArrayList arrListTitle;
			ArrayList arrListReceive;
			CFindInputName cFindInputName;
			CFindSimpleValue cFindSimpleValue;
			string stgParam;
			if(m_bConnection)
			{
				arrListReceive = new ArrayList();
				cFindInputName = new CFindInputName();
				cFindSimpleValue = new CFindSimpleValue();
				stgParam = "id="+iNumId.ToString();
				stgCodeHTML = "";
				stgURL = CreateURLComplete(m_stgMetadataCategoryForm);
				// The id travels in the query string, and the parameter string stays empty.
				stgCodeHTML = ConnectToServer(stgURL+"?"+stgParam,"");
				cFindSimpleValue.ProcedureFind("<td class=\"padded\">","</td>",stgCodeHTML);
				arrListValue = cFindSimpleValue.ArrayListLien;
				cFindInputName.ProcedureFind("<input",">",stgCodeHTML);
				arrListTitle = cFindInputName.ArrayListLien;
				stgCodeHTML = "";
				int j=0;
				for(int i=0;i<arrListTitle.Count;i++)
				{
					CFindInputName.STInputName stInputNameType =(CFindInputName.STInputName)arrListTitle[i];
					if(stInputNameType.m_stgType == "checkbox")
					{
						CFindInputName.STInputName stInputName;
						stInputName.m_stgTitle = arrListValue[j++].ToString();
						stInputName.m_stgType = stInputNameType.m_stgTitle;
						stInputName.m_bChecked = stInputNameType.m_bChecked;
						arrListReceive.Add(stInputName);
					}
				}
				return arrListReceive;
			}
			Exception eNotConnected = new Exception(ERRORCONNECTED);
			throw(eNotConnected);
		}
		
		/// <summary>
		/// Expects entries built by GetCategory. Each checked entry adds a hidden field named after
		/// its m_stgType with the value 1, and unchecked categories are left out of the form. The
		/// id field is added last, and the form is posted to metadata.category.
		/// </summary>
		public void PublishCategory(ArrayList arrList,int iNumId)
		{
			if(m_bConnection)
			{
				ChttpConnectionPostForm.STValueForm stValueForm;
				foreach(CFindInputName.STInputName stInputName in arrList)
				{
					if(stInputName.m_bChecked == true)
					{
						stValueForm.m_stgName = stInputName.m_stgType;
						stValueForm.m_stgValue = "1";
						stValueForm.m_eType = ChttpConnectionPostForm.TYPEINPUT.HIDDEN;
						m_cHttpConnectionGeoNetwork.ListValueForm.Add(stValueForm);
					}
				}
				stValueForm.m_stgName = "id";
				stValueForm.m_stgValue = iNumId.ToString();
				stValueForm.m_eType = ChttpConnectionPostForm.TYPEINPUT.HIDDEN;
				m_cHttpConnectionGeoNetwork.ListValueForm.Add(stValueForm);
				m_cHttpConnectionGeoNetwork.ContentType = ChttpConnectionPostForm.CONTENTTYPE.FORM;
				// Connect to Server
				ConnectToServer(CreateURLComplete(m_stgMetadataCategory),"");
				m_cHttpConnectionGeoNetwork.ContentType = ChttpConnectionPostForm.CONTENTTYPE.XML;
				return;
			}
			Exception eNotConnected = new Exception(ERRORCONNECTED);
			throw(eNotConnected);
		}
		/// <summary>
		/// Makes two round trips. First, metadata.create with the chosen group returns a page whose
		/// inputs hold the new id and version. Then metadata.edit with the xml tab returns a
		/// textarea whose content is converted to an XmlDocument. iNumId receives the new id, or -1
		/// if no input is named id.
		/// </summary>
		public XmlDocument GetNewMetadata(int iNumGroup,ref int iNumId,string stgView)
		{
			string stgURL;
			string stgDataToPost;
			string stgCodeHTML;
			CFindInString cFindInString;
			ArrayList arrList;
			CFindInputValue cFindInputValue;
			int iNumVersion = -1;
			int iNumNewId;
			if(m_bConnection)
			{
				cFindInString = new CFindInString();
				cFindInputValue = new CFindInputValue(); 
				stgDataToPost = "currTab="+stgView+"&id=2&group="+iNumGroup.ToString();
				stgCodeHTML = "";
				stgURL = CreateURLComplete(m_stgMetadataCreatePost);
				m_stgCodeHTML = stgCodeHTML = ConnectToServer(stgURL,stgDataToPost);
				// Search the version and the id of the new metadata
				cFindInputValue.ProcedureFind("<input",">",stgCodeHTML);
				arrList = cFindInputValue.ArrayListLien;
				iNumVersion = -1;
				iNumNewId = -1;
				// The loop does not break, so if an input name repeats, the last match wins.
				for(int i=0;i<arrList.Count;i++)
				{
					CFindInputValue.STInputValue stInputValue;
					stInputValue = (CFindInputValue.STInputValue)arrList[i];
					if(stInputValue.m_stgTitle == "version")
					{
						iNumVersion = stInputValue.m_iNumValue;
					}
					if(stInputValue.m_stgTitle == "id")
					{
						iNumNewId = stInputValue.m_iNumValue;
					}
				}
				iNumId = iNumNewId;
				stgURL = CreateURLComplete(m_stgMetadataEdit);
				stgDataToPost = "currTab=xml&id="+iNumNewId.ToString()+"&version="+iNumVersion.ToString();
				stgCodeHTML = ConnectToServer(stgURL,stgDataToPost);
				stgCodeHTML = cFindInString.FindDataCritere("<textarea","</textarea>",stgCodeHTML);
				// The extracted piece still contains the rest of the opening textarea tag, so the
				// XML starts just after its first '>'.
				int iStartOfXMLData = stgCodeHTML.IndexOf(">");
				iStartOfXMLData ++;
				stgCodeHTML = stgCodeHTML.Substring(iStartOfXMLData);
				CHtmlToXML cHtmlToXML = new CHtmlToXML();
				return cHtmlToXML.HtmltoXML(stgCodeHTML,"","schemas//iso19118.xsd");				
			}
			Exception eNotConnected = new Exception(ERRORCONNECTED);
			throw(eNotConnected);
		}
		// Publish the new metadata to GeoNetwork
		public int InsertNewMetadata(XmlDocument xmlDocument,int iNumGroup)
		{
			// Queues four form fields (schema, validate, group, and the document's OuterXml as a
			// textarea) and posts them to metadata.insert in FORM mode. On any failure the queued
			// fields are cleared and XML mode is restored before rethrowing, so a later post does
			// not carry them. Returns 1 on success.
			if(m_bConnection)
			{
				string stgURL;
				CHtmlToXMLIso19118 cHtmlToXMLIso19118 = new CHtmlToXMLIso19118();
				try
				{
					// ValidXMLData has an empty body in CHtmlToXMLIso19118, so this step never
					// rejects the document.
					cHtmlToXMLIso19118.ValidXMLData(xmlDocument,"", "schemas//iso19115.xsd");
					ChttpConnectionPostForm.STValueForm stValueForm;
					stValueForm.m_stgName = "schema";
					stValueForm.m_stgValue = "iso19115";
					stValueForm.m_eType = ChttpConnectionPostForm.TYPEINPUT.HIDDEN;
					m_cHttpConnectionGeoNetwork.ListValueForm.Add(stValueForm);
					stValueForm.m_stgName = "validate";
					stValueForm.m_stgValue = "0";
					stValueForm.m_eType = ChttpConnectionPostForm.TYPEINPUT.HIDDEN;
					m_cHttpConnectionGeoNetwork.ListValueForm.Add(stValueForm);
					stValueForm.m_stgName = "group";
					stValueForm.m_stgValue = iNumGroup.ToString();
					stValueForm.m_eType = ChttpConnectionPostForm.TYPEINPUT.HIDDEN;
					m_cHttpConnectionGeoNetwork.ListValueForm.Add(stValueForm);
					stValueForm.m_stgName = "data";
					stValueForm.m_stgValue = xmlDocument.OuterXml;
					stValueForm.m_eType = ChttpConnectionPostForm.TYPEINPUT.TEXTAREA;
					m_cHttpConnectionGeoNetwork.ListValueForm.Add(stValueForm);
					// Publish method
					stgURL = CreateURLComplete(m_stgMetadataInsertPost);
					m_cHttpConnectionGeoNetwork.ContentType = ChttpConnectionPostForm.CONTENTTYPE.FORM;
					ConnectToServer(stgURL,"");
					m_cHttpConnectionGeoNetwork.ContentType = ChttpConnectionPostForm.CONTENTTYPE.XML;
				}
				catch
				{
					m_cHttpConnectionGeoNetwork.ListValueForm.Clear();
					m_cHttpConnectionGeoNetwork.ContentType = ChttpConnectionPostForm.CONTENTTYPE.XML;
					throw;
				}
			}
			else
			{
				Exception eNotConnected = new Exception(ERRORCONNECTED);
				throw(eNotConnected);
			}
			return 1;
		}
		/// <summary>
		/// Performs the same kind of form post to metadata.update.finish with version, id and data
		/// fields. CGeoNetworkInterface obtains the version from GetVersionNumber just before
		/// calling this. Returns 1.
		/// </summary>
		public int UpdateMetadata(XmlDocument xmlDocument,int iNumId,int iNumVersion)
		{
			if(m_bConnection)
			{
				CHtmlToXMLIso19118 cHtmlToXMLIso19118 = new CHtmlToXMLIso19118();
				cHtmlToXMLIso19118.ValidXMLData(xmlDocument,"", "schemas//iso19118.xsd");
				string stgURL = CreateURLComplete(m_stgMetadataUpdate);
				
				m_cHttpConnectionGeoNetwork.ContentType = ChttpConnectionPostForm.CONTENTTYPE.FORM;
				ChttpConnectionPostForm.STValueForm stValueForm;
				stValueForm.m_stgName = "version";
				stValueForm.m_stgValue = iNumVersion.ToString();
				stValueForm.m_eType = ChttpConnectionPostForm.TYPEINPUT.HIDDEN;
				m_cHttpConnectionGeoNetwork.ListValueForm.Add(stValueForm);
				stValueForm.m_stgName = "id";
				stValueForm.m_stgValue = iNumId.ToString();
				stValueForm.m_eType = ChttpConnectionPostForm.TYPEINPUT.HIDDEN;
				m_cHttpConnectionGeoNetwork.ListValueForm.Add(stValueForm);
				stValueForm.m_stgName = "data";
				stValueForm.m_stgValue = xmlDocument.OuterXml;
				stValueForm.m_eType = ChttpConnectionPostForm.TYPEINPUT.TEXTAREA;
				m_cHttpConnectionGeoNetwork.ListValueForm.Add(stValueForm);
				ConnectToServer(stgURL,"");
				m_cHttpConnectionGeoNetwork.ContentType = ChttpConnectionPostForm.CONTENTTYPE.XML;		

			}
			else
			{
				Exception eNotConnected = new Exception(ERRORCONNECTED);
				throw(eNotConnected);
			}
			return 1;
		}

		/// <summary>
		/// Posts to user.logout only while connected, then clears the flag. The session id stays
		/// stored on the connection. Always returns 1.
		/// </summary>
		public int Deconnection()
		{
			if(m_bConnection)
			{
				string stgUrl="", stgParam ="";

				stgUrl = CreateURLComplete(m_stgLogoutPath);
				stgParam = "";
				ConnectToServer(stgUrl,stgParam);
				m_bConnection = false;
			}
			return 1;
		}
	}
}
