// Example caller of the catalogue client: logs in, creates a record, searches for it, reads it
// back and updates it. Usage: GeoNetworkExample.exe URL USER PASSWORD
// (against the stand-in: start stubs/geonetwork's GeoNetworkServer.exe PORT, then use
// http://127.0.0.1:PORT admin admin). Run it from its folder: the schemas are read from there.
using System;
using System.Collections;
using System.Xml;
using VelteRio.Interop.GeoNetwork;

namespace GeoNetworkExample
{
	internal static class Program
	{
		private static void Main(string[] args)
		{
			CGeoNetworkInterface geoNetwork = new CGeoNetworkInterface();
			geoNetwork.GeoNetworkURL = args[0];
			geoNetwork.Login = args[1];
			geoNetwork.Password = args[2];

			CFindGroup.STGroup group = (CFindGroup.STGroup)geoNetwork.GetGroupResult()[0];
			int id = 0;
			XmlDocument record = geoNetwork.CreateNewMetadata(group.m_iNumGroup, ref id);
			record.SelectSingleNode("//resTitle").InnerText = "Example record";
			record.SelectSingleNode("//idAbs").InnerText = "Made by the example";
			geoNetwork.UpdateMetadata(record, id);
			Console.WriteLine("created record " + id + " in group " + group.m_stgTitle);

			foreach (CFindInHTMLResultPage.STCResultatRecherche result in geoNetwork.GetSearchResult("example"))
				Console.WriteLine("found " + result.iNumId + ": " + result.stgTitle + " - " + result.stgAbstract);

			record = geoNetwork.GetMetadata(id);
			record.SelectSingleNode("//idAbs").InnerText = "Updated by the example";
			geoNetwork.UpdateMetadata(record, id);
			Console.WriteLine("read back: " + geoNetwork.GetMetadata(id).OuterXml);
		}
	}
}
