/*
 * Variant of CHtmlToXML whose ValidXMLData does nothing, so documents checked through it are never
 * rejected. Its validation callback marks the XML invalid and records the message.
 */
using System.Xml;
using System.Xml.Schema;
using VelteRio.Library;
namespace VelteRio.Interop.GeoNetwork
{
	/// <summary>
	/// Summary description for CHtmlToXMLIso19118.
	/// </summary>
	public class CHtmlToXMLIso19118 : CHtmlToXML
	{
		public CHtmlToXMLIso19118()
		{
		}
		public override void ValidXMLData(XmlDocument xmlDocument,string stgTargetNamespace,string stgSchemaXML)
		{
		}
		public override void ValidationCallBack(object sender,ValidationEventArgs args)
		{
			m_bXMLValid = false;
			m_stgMessage = "Validation error: " + args.Message;
		}
	}
}
