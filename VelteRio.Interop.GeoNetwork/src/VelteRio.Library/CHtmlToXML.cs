using System.Net;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Schema;
namespace VelteRio.Library
{
	/// <summary>
	/// Reads the XML document that a page shows as escaped text (in a textarea or an XML view),
	/// loads it and checks it against a schema.
	/// </summary>
	public class CHtmlToXML
	{
		protected bool m_bXMLValid = false;
		protected string m_stgMessage = "";
		public CHtmlToXML()
		{
		}
		public bool XMLValid
		{
			get
			{
				return m_bXMLValid;
			}
		}
		/// <summary>
		/// The page's own tags are dropped; the escaped document runs from the first "&amp;lt;" to
		/// the last "&amp;gt;" of the text that is left.
		/// </summary>
		public XmlDocument HtmltoXML(string stgHTMLData,string stgTargetNamespace,string stgSchemaXML)
		{
			string stgText = Regex.Replace(stgHTMLData,"<[^>]*>","");
			int iStart = stgText.IndexOf("&lt;");
			int iEnd = stgText.LastIndexOf("&gt;");
			if(iStart != -1 && iEnd > iStart)
			{
				stgText = stgText.Substring(iStart,iEnd+4-iStart);
			}
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.LoadXml(WebUtility.HtmlDecode(stgText));
			ValidXMLData(xmlDocument,stgTargetNamespace,stgSchemaXML);
			return xmlDocument;
		}
		/// <summary>
		/// Validates the document against the schema file; ValidationCallBack records each error.
		/// </summary>
		public virtual void ValidXMLData(XmlDocument xmlDocument,string stgTargetNamespace,string stgSchemaXML)
		{
			m_bXMLValid = true;
			m_stgMessage = "";
			xmlDocument.Schemas.Add(stgTargetNamespace,stgSchemaXML);
			xmlDocument.Validate(new ValidationEventHandler(ValidationCallBack));
		}
		public virtual void ValidationCallBack(object sender,ValidationEventArgs args)
		{
			m_bXMLValid = false;
			m_stgMessage = args.Message;
		}
	}
}
