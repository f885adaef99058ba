/*
 * Drives the Google Earth export add-on end to end over a host library called through P/Invoke.
 * Each test writes a small tab-separated map into its own temporary folder, then opens and
 * activates it in the host. It then initializes a GCAddon on that map and either selects a menu
 * item or runs the export filter. A User object polls the open forms on a Windows Forms timer,
 * recording and closing message boxes and acting once in the settings dialog. The resulting KMZ is
 * unzipped with SharpZipLib, and its KML is checked with LINQ to XML in the KML 2.2 namespace.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Linq;
using ICSharpCode.SharpZipLib.Zip;
using TalviBex;
using Xunit;

namespace GEExporter.Tests
{
	/// <summary>
	/// The host's part, through its stand-in (libXgo32.so): open a map file and make it the current
	/// map, and press Cancel in the progress window.
	/// </summary>
	internal static class Host
	{
		/// <summary>
		/// The path is marshalled as an ANSI string, the DllImport default; OpenMap treats a
		/// returned handle of 0 as failure.
		/// </summary>
		[DllImport("Xgo32.dll")]
		public static extern int XgoHost_OpenMap(string path);

		[DllImport("Xgo32.dll")]
		public static extern int XgoActivateMap(int map);

		[DllImport("Xgo32.dll")]
		public static extern int XgoHost_CancelWorkAt(int value);
	}

	/// <summary>
	/// The user in front of the add-on's windows: closes each message box, keeping its text, and
	/// acts once in the settings dialog when it shows.
	/// </summary>
	internal sealed class User : IDisposable
	{
		/// <summary>
		/// Text of each closed message box, in the order the ticks found them; tests compare the
		/// whole list, so an unexpected extra box fails them.
		/// </summary>
		public readonly List<string> Messages = new List<string>();
		/// <summary>
		/// Used once: OnTick clears it before calling it, so a test can assert it is null to prove
		/// the settings dialog appeared and the action ran.
		/// </summary>
		public Action<Form> InSettings;
		/// <summary>
		/// A Windows Forms timer ticks through the thread's message loop, so OnTick runs while a
		/// modal box or dialog is pumping messages, on the same thread as the forms it touches.
		/// </summary>
		private readonly Timer m_timer = new Timer();

		public User()
		{
			m_timer.Interval = 50;
			m_timer.Tick += OnTick;
			m_timer.Start();
		}

		private void OnTick(object sender, EventArgs e)
		{
			// The visible forms are copied to a list first because closing a form removes it from
			// Application.OpenForms, which would break enumeration of the live collection.
			foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
			{
				if (form is SettingsForm)
				{
					// Taking and clearing the delegate before invoking it means a tick that fires
					// while the action is still running finds null and does nothing.
					Action<Form> act = InSettings;
					InSettings = null;
					if (act != null)
						act(form);
				}
				else
				{
					// Mono's message box keeps its text in this field.
					FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
					// When the private field is absent, the form's caption is recorded instead, so
					// any visible form other than the settings dialog is still listed and closed.
					Messages.Add(text != null ? (string)text.GetValue(form) : form.Text);
					form.Close();
				}
			}
		}

		public void Dispose()
		{
			m_timer.Stop();
			m_timer.Dispose();
		}
	}

	/// <summary>
	/// xUnit builds a new instance for every test, so each test gets its own folder from the
	/// constructor and loses it in Dispose.
	/// </summary>
	public class GEExporterTests : IDisposable
	{
		// Menu IDs that the add-on inserts
		private const ushort MenuExport = 45;
		private const ushort MenuSettings = 47;
		/// <summary>
		/// Every element lookup below is qualified with this namespace; KML written in any other
		/// namespace would make every lookup find nothing.
		/// </summary>
		private static readonly XNamespace Kml = "http://earth.google.com/kml/2.2";

		private readonly string m_folder;

		public GEExporterTests()
		{
			m_folder = Path.Combine(Path.GetTempPath(), "GEExporter.Tests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(m_folder);
		}

		public void Dispose()
		{
			Directory.Delete(m_folder, true);
		}

		/// <summary>
		/// A map in meters (Plate Carree in the stand-in) with two roads, a town and a park, listed
		/// out of type order; list 1 holds the second road and the park. The add-on's settings
		/// export to out.kmz in the test's folder.
		/// </summary>
		private GEOMAP OpenMap(bool visible)
		{
			// This flag goes into every subtype record; OpenMap(false) marks all three subtypes
			// hidden, which the no-visible-object test relies on.
			string shown = visible ? "1" : "0";
			string[] lines =
			{
				"map\tHarbour & Docks\t6\t0\t10000\t0\t0\t16777215\t0\t0\t2000\t2000",
				"type\t1\tRoads",
				"field\t1\t0\t100\t3\tSpeed",
				"subtype\t1\t1\t2\tMotorway\t" + shown + "\t1\t0",
				"app\t1\t1\t2,255,0,0,3,0,2147483648,0,0,1",
				"type\t2\tPlaces",
				"subtype\t2\t1\t1\tTown\t" + shown + "\t1\t0",
				"field\t2\t1\t111\t1\tCategory",
				"type\t3\tAreas",
				"subtype\t3\t1\t4\tPark\t" + shown + "\t1\t0",
				"object\t1\t2\t1\t1000,1000\t2=Old Town\t111=Centre",
				"object\t2\t1\t1\t0,0 1000,0\t2=Road A\t100=110",
				"object\t3\t3\t1\t100,100 900,100 900,900 100,900\t2=City Park",
				"object\t4\t1\t1\t1000,0 2000,0\t2=Road B\t100=90",
				"list\t1\tChosen\t4,3",
				"resource\tEXX\tExportPathGE\t" + m_folder,
				"resource\tEXY\tExportFileGE\tout.kmz"
			};
			string path = Path.Combine(m_folder, "test.map");
			File.WriteAllLines(path, lines);
			GEOMAP map = new GEOMAP();
			map.val = Host.XgoHost_OpenMap(path);
			Assert.NotEqual(0, map.val);
			Host.XgoActivateMap(map.val);
			return map;
		}

		private static GCAddon StartAddon(GEOMAP map)
		{
			GCAddon addon = new GCAddon();
			// Initialize must return 1 before the add-on is told of the map; the settings test
			// starts a second add-on on the same map to show activation reads the stored settings.
			Assert.Equal(1, addon.Initialize());
			addon.OnActivateMap(map);
			return addon;
		}

		private static XDocument ReadKmz(string path, out List<string> entries)
		{
			using (ZipFile zip = new ZipFile(path))
			{
				// Entry names are collected before the zip is disposed; the KML is looked up by
				// the archive's own base name, so out.kmz must hold out.kml and host.kmz must hold
				// host.kml.
				entries = zip.Cast<ZipEntry>().Select(e => e.Name).ToList();
				using (Stream kml = zip.GetInputStream(zip.GetEntry(Path.GetFileNameWithoutExtension(path) + ".kml")))
				{
					// XDocument.Load reads the whole stream, so the returned document stays usable
					// after both usings close the zip.
					return XDocument.Load(kml);
				}
			}
		}

		private static XElement Folder(XContainer parent, string name)
		{
			// Single both finds the folder and asserts there is exactly one with that name among
			// the direct children; nested folders are reached by chaining calls.
			return parent.Elements(Kml + "Folder").Single(f => (string)f.Element(Kml + "name") == name);
		}

		private static string[] PlacemarkNames(XElement folder)
		{
			return folder.Elements(Kml + "Placemark").Select(p => (string)p.Element(Kml + "name")).ToArray();
		}

		// Longitude or latitude in degrees of a map coordinate in meters, as the add-on computes it
		private static double Degrees(double meters)
		{
			// Divides by the WGS 84 equatorial radius to get radians, then converts to degrees:
			// 1000 m gives about 0.0089832.
			return meters / 6378137.0 * 180 / 3.1415926538;
		}

		private static double[][] Coordinates(XElement element)
		{
			string text = (string)element.Descendants(Kml + "coordinates").First();
			// Tuples are split on any whitespace and their values on commas, then parsed with the
			// invariant culture: "0.0089832,0 0,0" yields [[0.0089832, 0], [0, 0]].
			return text.Split(new[] { ' ', '\n', '\r', '\t' }, StringSplitOptions.RemoveEmptyEntries)
				.Select(t => t.Split(',').Select(v => double.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray())
				.ToArray();
		}

		private static string Text(string id)
		{
			// Expected messages come from the add-on's own resources, so the asserts do not depend
			// on literal message text.
			return new ResourceManager("GEExporter.StringResources", typeof(GCAddon).Assembly).GetString(id);
		}

		[Fact]
		public void ExportMenu_WritesKmzOfTheMapsObjectsGroupedByTypeAndSubtype()
		{
			GEOMAP map = OpenMap(true);
			GCAddon addon = StartAddon(map);
			using (User user = new User())
			{
				Assert.True(addon.OnSelectMenu(MenuExport));
				Assert.Equal(new[] { Text("IDS_EXPORT_SUCCESS_MSG") }, user.Messages);
			}

			List<string> entries;
			XDocument kml = ReadKmz(Path.Combine(m_folder, "out.kmz"), out entries);
			// The KML and the town's icon; the files beside the KMZ are gone.
			Assert.Equal(new[] { "2_1.png", "out.kml" }, entries.OrderBy(e => e).ToArray());
			Assert.Equal(new[] { "out.kmz", "test.map" }, Directory.GetFiles(m_folder).Select(Path.GetFileName).OrderBy(f => f).ToArray());

			XElement document = kml.Root.Element(Kml + "Document");
			// Folders follow type numbers 1, 2 and 3, although the map lists the town (type 2)
			// first and the park before Road B.
			Assert.Equal(new[] { "Roads", "Places", "Areas" }, document.Elements(Kml + "Folder").Select(f => (string)f.Element(Kml + "name")).ToArray());
			XElement motorways = Folder(Folder(document, "Roads"), "Motorway");
			Assert.Equal(new[] { "Road A", "Road B" }, PlacemarkNames(motorways));

			// Every placemark's style is one of the document's styles.
			HashSet<string> styles = new HashSet<string>(document.Elements(Kml + "Style").Select(s => "#" + (string)s.Attribute("id")));
			Assert.All(document.Descendants(Kml + "Placemark"), p => Assert.Contains((string)p.Element(Kml + "styleUrl"), styles));
			// Style ids join the type number, type name, subtype number and subtype name.
			XElement roadStyle = document.Elements(Kml + "Style").Single(s => (string)s.Attribute("id") == "sn_1_Roads_1_Motorway");
			// KML colours are aabbggrr, so ff0000ff is opaque red.
			Assert.Equal("ff0000ff", (string)roadStyle.Element(Kml + "LineStyle").Element(Kml + "color"));
			XElement townStyle = document.Elements(Kml + "Style").Single(s => (string)s.Attribute("id") == "sn_2_Places_1_Town");
			Assert.Equal("2_1.png", (string)townStyle.Descendants(Kml + "href").Single());

			XElement roadA = motorways.Elements(Kml + "Placemark").First();
			// Road A's field 100 value 110 is exported as extended data keyed by the field's name.
			Assert.Equal("110", (string)roadA.Descendants(Kml + "Data").Single(d => (string)d.Attribute("name") == "Speed").Element(Kml + "value"));
			// Road A's map points (0,0) and (1000,0) become two tuples, the second at longitude
			// Degrees(1000) and latitude 0.
			double[][] road = Coordinates(roadA.Element(Kml + "MultiGeometry").Element(Kml + "LineString"));
			Assert.Equal(2, road.Length);
			Assert.Equal(Degrees(1000), road[1][0], 9);
			Assert.Equal(0, road[1][1], 9);

			XElement town = Folder(Folder(document, "Places"), "Town").Elements(Kml + "Placemark").Single();
			Assert.Equal("Old Town", (string)town.Element(Kml + "name"));
			Assert.Equal("Centre", (string)town.Descendants(Kml + "Data").Single(d => (string)d.Attribute("name") == "Category").Element(Kml + "value"));
			double[] point = Coordinates(town.Element(Kml + "Point"))[0];
			Assert.Equal(Degrees(1000), point[0], 9);
			Assert.Equal(Degrees(1000), point[1], 9);

			// The park's ring is closed: its first point again at the end.
			XElement park = Folder(Folder(document, "Areas"), "Park").Elements(Kml + "Placemark").Single();
			double[][] ring = Coordinates(park.Descendants(Kml + "outerBoundaryIs").Single());
			// The park has four points in the map; its exported outer ring has five, starting at
			// Degrees(100), about 0.00089832.
			Assert.Equal(5, ring.Length);
			Assert.Equal(Degrees(100), ring[0][0], 9);
			Assert.Equal(ring[0], ring[4]);
		}

		[Fact]
		public void ExportMenu_InImageMode_AddsTheViewsImageAsAGroundOverlayOverTheView()
		{
			GEOMAP map = OpenMap(true);
			GCAddon addon = StartAddon(map);
			using (User user = new User())
			{
				// The single settings action turns on image export and presses OK; the change must
				// stick for the export that follows.
				user.InSettings = form =>
				{
					((CheckBox)form.Controls.Find("m_chkImageExport", true)[0]).Checked = true;
					((Button)form.Controls.Find("m_btnOK", true)[0]).PerformClick();
				};
				Assert.True(addon.OnSelectMenu(MenuSettings));
				Assert.True(addon.OnSelectMenu(MenuExport));
				Assert.Equal(new[] { Text("IDS_EXPORT_SUCCESS_MSG") }, user.Messages);
			}

			List<string> entries;
			XElement document = ReadKmz(Path.Combine(m_folder, "out.kmz"), out entries).Root.Element(Kml + "Document");
			Assert.Contains("out.jpg", entries);
			XElement overlay = document.Element(Kml + "GroundOverlay");
			Assert.Equal("out.jpg", (string)overlay.Element(Kml + "Icon").Element(Kml + "href"));
			// The map's view: 800 x 600 pixels at 96 dpi, scale 10000, centred on (1000, 1000); its
			// corners in whole map units.
			double pixel = 10000 * 0.0254 / 96;
			XElement box = overlay.Element(Kml + "LatLonBox");
			// The tolerance is Degrees(1), about 0.000009, so corners rounded to whole map units
			// still pass; north is expected near Degrees(1793.75).
			Assert.Equal(Degrees(1000 + 300 * pixel), (double)box.Element(Kml + "north"), Degrees(1));
			Assert.Equal(Degrees(1000 - 300 * pixel), (double)box.Element(Kml + "south"), Degrees(1));
			Assert.Equal(Degrees(1000 + 400 * pixel), (double)box.Element(Kml + "east"), Degrees(1));
			Assert.Equal(Degrees(1000 - 400 * pixel), (double)box.Element(Kml + "west"), Degrees(1));
		}

		[Fact]
		public void ExportFilter_ExportsTheHostsObjectsIntoTheHostsFileWithoutMessage()
		{
			GEOMAP map = OpenMap(true);
			GCAddon addon = StartAddon(map);
			// The filter runs in the order Init, Execute, End, and it takes its file name from
			// this call rather than from the settings.
			IExportFilter filter = addon.GetExportFilter();
			string file = Path.Combine(m_folder, "host.kmz");
			using (User user = new User())
			{
				// As the bridge's Export_Filter_Execute passes the host's export: the objects of list 1.
				filter.SetExportParameters(map, file, (int)ITERATOR_KIND.LISTS, 1);
				Assert.True(filter.Init());
				Assert.True(filter.Execute());
				Assert.True(filter.End());
				Assert.Empty(user.Messages);
			}

			List<string> entries;
			XElement document = ReadKmz(file, out entries).Root.Element(Kml + "Document");
			// List 1 holds Road B and the park, so the Places folder is absent and Motorway holds
			// only Road B.
			Assert.Equal(new[] { "Roads", "Areas" }, document.Elements(Kml + "Folder").Select(f => (string)f.Element(Kml + "name")).ToArray());
			Assert.Equal(new[] { "Road B" }, PlacemarkNames(Folder(Folder(document, "Roads"), "Motorway")));
			// The Export menu writes to the settings' file again.
			Assert.Equal("out.kmz", Path.GetFileName(addon.m_settingsForm.ExportPath));
		}

		[Fact]
		public void Settings_SavedInTheMapOnOk_AreReadAgainWhenTheMapIsActivated()
		{
			GEOMAP map = OpenMap(true);
			GCAddon addon = StartAddon(map);
			// A subfolder shows that folder and file are stored apart: EXX receives the folder,
			// and EXY receives only other.kmz.
			string other = Path.Combine(m_folder, "kmz");
			Directory.CreateDirectory(other);
			// The path the user chose in the dialog's file box
			addon.m_settingsForm.ExportPath = Path.Combine(other, "other.kmz");
			using (User user = new User())
			{
				user.InSettings = form =>
				{
					((CheckBox)form.Controls.Find("m_chk3D", true)[0]).Checked = true;
					((CheckBox)form.Controls.Find("m_chkExtrude", true)[0]).Checked = true;
					((RadioButton)form.Controls.Find("m_rdoZHeights", true)[0]).Checked = true;
					((Button)form.Controls.Find("m_btnOK", true)[0]).PerformClick();
				};
				Assert.True(addon.OnSelectMenu(MenuSettings));
				// Null shows the dialog appeared and its action ran; the empty message list shows
				// OK raised no error box.
				Assert.Null(user.InSettings);
				Assert.Empty(user.Messages);
			}

			IXgoApi api = addon.GetXgoApi();
			Assert.Equal(other, api.GetStrResource(map, "EXX", "ExportPathGE"));
			Assert.Equal("other.kmz", api.GetStrResource(map, "EXY", "ExportFileGE"));
			// Booleans are stored as "True" or "False"; the open-in-Earth option was left
			// unchecked.
			Assert.Equal("True", api.GetStrResource(map, "TTD", "ThreeD"));
			Assert.Equal("True", api.GetStrResource(map, "MEX", "ExtrudeOpt"));
			Assert.Equal("True", api.GetStrResource(map, "ZHT", "ZCntHeight"));
			Assert.Equal("False", api.GetStrResource(map, "OGE", "rsOpenEarth"));
			string boxColor;
			// BoxColor is read from the host's GEarth parameters, not from the map's resources.
			api.GetStringParam("GEarth", "BoxColor", out boxColor, "");
			Assert.Equal("00b7cbed", boxColor);

			GCAddon next = StartAddon(map);
			Assert.True(next.m_settingsForm.Mode3D);
			Assert.True(next.m_settingsForm.Extrude);
			Assert.True(next.m_settingsForm.IsZCntHeight);
			// Backslashes become slashes, so the comparison holds whichever separator the add-on
			// uses to join folder and file.
			Assert.Equal(Path.Combine(other, "other.kmz"), next.m_settingsForm.ExportPath.Replace('\\', '/'));
		}

		[Fact]
		public void Export_OfAMapWithNoVisibleObject_SaysSoAndLeavesNoFile()
		{
			GEOMAP map = OpenMap(false);
			GCAddon addon = StartAddon(map);
			using (User user = new User())
			{
				addon.OnSelectMenu(MenuExport);
				Assert.Equal(new[] { Text("IDS_ERR_OBJECTMINIMUMVISIBLE") }, user.Messages);
			}
			// No KMZ or other file is left beside the map.
			Assert.Equal(new[] { "test.map" }, Directory.GetFiles(m_folder).Select(Path.GetFileName).ToArray());
		}

		[Fact]
		public void Export_CancelledInTheProgressWindow_LeavesNoFile()
		{
			GEOMAP map = OpenMap(true);
			GCAddon addon = StartAddon(map);
			// Set before the export so the host's progress window reports Cancel during the work.
			Host.XgoHost_CancelWorkAt(3);
			try
			{
				using (User user = new User())
				{
					addon.OnSelectMenu(MenuExport);
					Assert.Empty(user.Messages);
				}
			}
			finally
			{
				// Reset in finally so a failed assertion cannot leave cancelling switched on for
				// later tests in the same process.
				Host.XgoHost_CancelWorkAt(0);
			}
			Assert.Equal(new[] { "test.map" }, Directory.GetFiles(m_folder).Select(Path.GetFileName).ToArray());
		}
	}
}
