using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using TalviBex;

namespace Widget_Locator
{
	/// <summary>
	/// Widget that shows the type/subtype pairs chosen for the locator in WidgetSettingsForm, each
	/// as a link that locates the pair's objects. Its configuration is the form's text: the
	/// "locator" data set as XML, kept by defWidget.Config.
	/// </summary>
	public class Widget_Locator : defWidget
	{
		public Widget_Locator(GEOMAP mapID, IXgoApi xgoApi) :
			base(mapID, xgoApi)
		{
		}

		// Widget's Name/Description/Path
		public static string WidgetName
		{
			get
			{
				return "Locator";
			}
		}
		public static string WidgetDescription
		{
			get
			{
				return "Locates objects of the chosen types and subtypes";
			}
		}
		public static string WidgetPath
		{
			get
			{
				return "Widget_Locator.Widget_Locator";
			}
		}

		/// <summary>
		/// The heading, then one line per chosen pair: "type / subtype", by name, as a link whose
		/// msg is the pair's key ("TTTT|SSSS").
		/// </summary>
		public override void OnQueryText(out string strText)
		{
			strText = "<b>Locator</b>";
			string strConfigText = this.Config;
			if (strConfigText.Length == 0)
			{
				return;
			}
			DataSet dataSet = new DataSet();
			dataSet.ReadXml(new StringReader(strConfigText));
			if (dataSet.Tables.Count == 0)
			{
				return;
			}
			foreach (DataRow row in dataSet.Tables[0].Rows)
			{
				strText += "</br><a msg=\"" + row["key"] + "\">" + row["type"] + " / " + row["subtype"] + "</a>";
			}
		}

		/// <summary>
		/// A pair's link: selects the map's objects of that type and subtype and zooms on them.
		/// </summary>
		public override void OnClickLink(string strLink)
		{
			GEOTSTFNODE tstNode = WidgetSettingsForm.TSTNodeFromString(ref strLink);
			GEOITERATOR xgoIterator = XgoApi.Iterator_Create(MapID, (ushort)ITERATOR_KIND.TYPESUBTYPE,
				(int)TalviBex.Tools.Win32.MakeLong(tstNode.Type, tstNode.SubType));
			GEOLIST xgoList = XgoApi.CreateNewList(MapID);
			for (GEOOBJECT xgoObject = XgoApi.Iterator_GetFirst(xgoIterator); xgoObject.IsValid(); xgoObject = XgoApi.Iterator_GetNext(xgoIterator))
			{
				XgoApi.AddObjectToList(MapID, xgoList, xgoObject);
			}
			XgoApi.Iterator_Destroy(xgoIterator);
			XgoApi.TransferListToSelection(MapID, xgoList);
			XgoApi.ZoomOnList(MapID, xgoList);
			XgoApi.DeleteList(MapID, xgoList);
		}

		/// <summary>
		/// Shows the settings dialog on the map; on OK its text becomes the configuration.
		/// </summary>
		public override bool OnEditConfig(ref string strConfigText)
		{
			WidgetSettingsForm settingsForm = new WidgetSettingsForm(XgoApi, MapID, ref strConfigText);
			bool bChanged = false;
			if (settingsForm.ShowDialog() == DialogResult.OK)
			{
				strConfigText = settingsForm.GetConfigText();
				bChanged = true;
			}
			settingsForm.Dispose();
			return bChanged;
		}
	}
}
