/*
 * End-to-end tests of the Widget_Locator add-on on a temp map that holds two bakeries, a mall and
 * a road. PickBakeriesAndMalls adds the widget and opens its settings, while a Windows Forms timer
 * plays the user: it finds the visible WidgetSettingsForm, picks each pair in the native class
 * list through PickPair, and confirms with OK. The tests check that the picks are stored in the
 * widget's Config, that they come back after the map is closed and reopened, that they show as
 * links in the widget text, and that clicking a link selects that pair's objects.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TalviBex;
using Widget_Locator;
using Xunit;

namespace WidgetLocator.Tests
{
	public class WidgetLocatorTests : IDisposable
	{
		// Roads: main roads 1/1; Shops: bakeries 2/1 and malls 2/2; two bakeries, a mall, a road.
		private const string MapText =
			"map\tDemo\t6\t0\t1000\t1\t1\t16777215\t0\t0\t1000\t1000\n" +
			"type\t1\tRoads\n" +
			"subtype\t1\t1\t2\tMain roads\n" +
			"type\t2\tShops\n" +
			"subtype\t2\t1\t1\tBakeries\n" +
			"subtype\t2\t2\t4\tMalls\n" +
			"object\t1\t2\t1\t10,10\n" +
			"object\t2\t2\t1\t90,90\n" +
			"object\t3\t2\t2\t20,20 40,20 40,40 20,20\n" +
			"object\t4\t1\t1\t0,0 100,0\n";

		[DllImport("Xgo32.dll")]
		private static extern int XgoHost_OpenMap(string path);
		[DllImport("Xgo32.dll")]
		private static extern int XgoCloseMap(int map);
		// The user's click in the host's control window.
		[DllImport("GCNetCtrl.dll")]
		private static extern int GCNetCtrl_GetNextControl(int hWndPrevious);
		[DllImport("GCNetCtrl.dll")]
		private static extern int GCNetCtrl_GetItemCount(int hWnd);
		[DllImport("GCNetCtrl.dll")]
		private static extern int GCNetCtrl_GetItem(int hWnd, int index, int[] values);
		[DllImport("GCNetCtrl.dll")]
		private static extern int GCNetCtrl_ClickItem(int hWnd, int index);

		/// <summary>
		/// This field is static because the add-on is initialised once per process and then shared
		/// by every test; only the first caller creates it.
		/// </summary>
		private static GCAddon s_addon;
		private readonly string m_fileName;

		public WidgetLocatorTests()
		{
			m_fileName = Path.Combine(Path.GetTempPath(), "locator-" + Guid.NewGuid().ToString("N") + ".map");
			File.WriteAllText(m_fileName, MapText);
		}

		public void Dispose()
		{
			File.Delete(m_fileName);
		}

		private static GEOMAP OpenMap(string fileName)
		{
			GEOMAP map = new GEOMAP();
			map.val = XgoHost_OpenMap(fileName);
			Assert.NotEqual(0, map.val);
			return map;
		}

		/// <summary>
		/// In the settings dialog, the user clicks the pair in the class list, then Add.
		/// </summary>
		private static void PickPair(Form dialog, int wType, int wSubType)
		{
			int hWnd = 0;
			for (int next = GCNetCtrl_GetNextControl(0); next != 0; next = GCNetCtrl_GetNextControl(next))
			{
				hWnd = next;
			}
			int[] values = new int[3];
			// GetItem writes the item's type to slot 0 and its subtype to slot 1. First throws if
			// no item matches, so the test fails instead of clicking the wrong row.
			int index = Enumerable.Range(0, GCNetCtrl_GetItemCount(hWnd)).First(i =>
				GCNetCtrl_GetItem(hWnd, i, values) != 0 && values[0] == wType && values[1] == wSubType);
			GCNetCtrl_ClickItem(hWnd, index);
			((Button)dialog.Controls["Add"]).PerformClick();
		}

		/// <summary>
		/// The widget's settings on the map: the user picks bakeries and malls, then OK.
		/// </summary>
		private static GCAddon PickBakeriesAndMalls(GEOMAP map)
		{
			// The host registers the add-on's widget once per process.
			if (s_addon == null)
			{
				s_addon = new GCAddon();
				s_addon.SetAssembly(typeof(GCAddon).Assembly);
				Assert.Equal(1, s_addon.Initialize());
			}
			GCAddon addon = s_addon;
			Assert.True(addon.AddWidget(map));

			// A Windows Forms timer ticks through the message loop, so its ticks can only run
			// while WidgetEditParam is pumping messages, such as while the settings dialog is
			// shown.
			Timer user = new Timer();
			user.Interval = 50;
			user.Tick += delegate
			{
				Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is WidgetSettingsForm && f.Visible);
				if (dialog != null)
				{
					// The timer is stopped first so that a later tick cannot find the dialog again
					// and pick the pairs a second time.
					user.Stop();
					PickPair(dialog, 2, 1);
					PickPair(dialog, 2, 2);
					((Button)dialog.Controls["OK"]).PerformClick();
				}
			};
			user.Start();
			addon.WidgetEditParam(map);
			user.Dispose();
			return addon;
		}

		[Fact]
		public void PairsPickedInTheSettingsAreShownAfterTheMapIsReopened()
		{
			GEOMAP map = OpenMap(m_fileName);
			GCAddon addon = PickBakeriesAndMalls(map);

			string config = ((defWidget)addon.GetWidget(map)).Config;
			// Each picked pair is stored under a key made of its type and subtype as four-digit
			// groups joined by a bar.
			Assert.Contains("<key>0002|0001</key>", config);
			Assert.Contains("<key>0002|0002</key>", config);
			addon.RemoveWidget(map);
			// The map's string resources are written back with it.
			Assert.NotEqual(0, XgoCloseMap(map.val));

			// The map is reopened from the file and the widget added again, which checks that the
			// picks come back from the saved map.
			map = OpenMap(m_fileName);
			Assert.True(addon.AddWidget(map));
			string text;
			addon.GetWidget(map).OnQueryText(out text);
			XgoCloseMap(map.val);
			Assert.Contains("<a msg=\"0002|0001\">Shops / Bakeries</a></br><a msg=\"0002|0002\">Shops / Malls</a>", text);
		}

		[Fact]
		public void ClickOnAPairsLink_SelectsExactlyThatPairsObjects()
		{
			GEOMAP map = OpenMap(m_fileName);
			GCAddon addon = PickBakeriesAndMalls(map);
			defWidget widget = (defWidget)addon.GetWidget(map);
			string text;
			widget.OnQueryText(out text);
			// The regex captures the msg attribute of the Bakeries link, and that key is passed to
			// OnClickLink.
			widget.OnClickLink(Regex.Match(text, "<a msg=\"([^\"]*)\">Shops / Bakeries</a>").Groups[1].Value);

			IXgoApi api = widget.XgoApi;
			// Selected objects are read by a 1-based index and mapped to their object IDs.
			int[] selected = Enumerable.Range(1, api.NumberOfSelectedObjects(map))
				.Select(i => api.GetObjectID(map, api.GetSelectedObject(map, i)).val).ToArray();
			addon.RemoveWidget(map);
			// The widget and map are released before the assertion, so a failing check does not
			// leave the map open. Only objects 1 and 2, the two bakeries, may be selected, in that
			// order.
			XgoCloseMap(map.val);
			Assert.Equal(new[] { 1, 2 }, selected);
		}
	}
}
