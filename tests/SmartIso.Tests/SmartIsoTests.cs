using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TalviBex;
using Xunit;

namespace SmartIso.Tests
{
	/// <summary>
	/// The host's part, through its stand-in (libXgo32.so): open a map file and make it the current
	/// map.
	/// </summary>
	internal static class Host
	{
		[DllImport("Xgo32.dll")]
		public static extern int XgoHost_OpenMap(string path);

		[DllImport("Xgo32.dll")]
		public static extern int XgoActivateMap(int map);

		// a mouse message to the mouse mode in use, in the map's active view
		[DllImport("Xgo32.dll")]
		public static extern int XgoHost_CallMouseMode(int lModeID, int xgoMapID, uint wMsg, uint wParam, int lParam);

		[DllImport("Xgo32.dll")]
		public static extern int XgoGetMouseMode();

		[DllImport("Xgo32.dll")]
		public static extern int XgoHost_GetMessages(byte[] buffer, int size);

		// the last message that the host showed
		public static string LastMessage()
		{
			byte[] buffer = new byte[XgoHost_GetMessages(null, 0)];
			XgoHost_GetMessages(buffer, buffer.Length);
			return System.Text.Encoding.Default.GetString(buffer, 0, buffer.Length - 1).TrimEnd('\n').Split('\n').Last();
		}

		// the user's click in the host's control windows of the dialogs' pickers
		[DllImport("GCNetCtrl.dll")]
		public static extern int GCNetCtrl_GetNextControl(int hWndPrevious);

		[DllImport("GCNetCtrl.dll")]
		public static extern int GCNetCtrl_GetItemCount(int hWnd);

		[DllImport("GCNetCtrl.dll")]
		public static extern int GCNetCtrl_GetItem(int hWnd, int index, int[] values);

		[DllImport("GCNetCtrl.dll")]
		public static extern int GCNetCtrl_ClickItem(int hWnd, int index);

		/// <summary>
		/// The user clicks the item {a, b} (a filter entry: kind, ID; a class: type, subtype) in
		/// the last picker of that kind (1 filter, 2 class list) that a dialog created.
		/// </summary>
		public static void ClickPickerItem(int pickerKind, int a, int b)
		{
			int hWnd = 0;
			int[] values = new int[3];
			for (int next = GCNetCtrl_GetNextControl(0); next != 0; next = GCNetCtrl_GetNextControl(next))
			{
				if (GCNetCtrl_GetItemCount(next) > 0 && GCNetCtrl_GetItem(next, 0, values) == pickerKind)
					hWnd = next;
			}
			int index = Enumerable.Range(0, GCNetCtrl_GetItemCount(hWnd)).First(i =>
				GCNetCtrl_GetItem(hWnd, i, values) != 0 && values[0] == a && values[1] == b && values[2] == 0);
			GCNetCtrl_ClickItem(hWnd, index);
		}

		/// <summary>
		/// Runs the call; the modal dialog it shows is filled by the step.
		/// </summary>
		public static void AnswerDialog(Action<Form> step, Action call)
		{
			Form answered = null;
			int ticksSinceAnswer = 0;
			using (Timer timer = new Timer())
			{
				timer.Interval = 50;
				timer.Tick += delegate
				{
					Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
					if (dialog != null && answered == null)
					{
						answered = dialog;
						dialog.BeginInvoke((MethodInvoker)delegate { step(dialog); });
					}
					else if (dialog != null && dialog == answered && ++ticksSinceAnswer == 20)
					{
						// a dialog that the step left open is cancelled
						dialog.DialogResult = DialogResult.Cancel;
					}
				};
				timer.Start();
				call();
			}
			Assert.NotNull(answered);
		}

		public static void ClickOK(Form dialog)
		{
			((Button)dialog.Controls.Find("buttonOK", true)[0]).PerformClick();
		}
	}

	/// <summary>
	/// The bridge's entry points that the host calls (TalteVel's Module1), as the host's start
	/// calls them.
	/// </summary>
	internal static class Bridge
	{
		private static readonly Type s_module1 = typeof(TalteVel.defAddon).Assembly.GetType("Module1");

		public static object Call(string name, params object[] args)
		{
			return s_module1.GetMethod(name, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(null, args);
		}

		// loads the add-on of this assembly as the host does, and tells it that the map is open
		public static void LoadAddonWithMap(GEOMAP map)
		{
			Environment.SetEnvironmentVariable("TALTEVEL_ADDON", typeof(GCAddon).Assembly.Location);
			Call("AddonManager_Create");
			foreach (ushort mapEvent in new ushort[] { 1, 6, 2 }) // open, objects loaded, activate
				Call("Addon_OnMapEvent", mapEvent, map.val);
		}
	}

	/// <summary>
	/// The jobs of the routing add-on over a small map in decimetres (unit metre, precision -1):
	///
	///   E(0,1000) &lt;--- Lane (one-way, 30 km/h) --- D(1000,1000)
	///   |                                             |
	///   West (30 km/h)                              North (50 km/h)
	///   |                                             |
	///   A(0,0) ------------ Main (50 km/h) ---------- B(1000,0) ---- C(2000,0)
	///
	/// Main is one line from A to C through B, where North starts. Homes H1 (5,990) beside West and
	/// H2 (1010,500) beside North; shops S1 (1010,990) beside North and S2 (1500,-10) beside Main.
	/// From H1, S1 is the nearest as the crow flies, S2 the nearest by road (Lane runs the other
	/// way). Distances in metres along the roads, with the connections to the roads.
	/// </summary>
	public class SmartIsoTests : IDisposable
	{
		private const int IdH1 = 11, IdH2 = 12, IdS1 = 21, IdS2 = 22;
		private const uint Places = 2, Home = 1, Shop = 2;
		private const int FieldDistance = 120, FieldNearest = 121, FieldNearestDistance = 122, FieldCost = 123, FieldTime = 124;

		private readonly string m_folder;
		private readonly GEOMAP m_map;
		private readonly GCAddon m_addon;

		public SmartIsoTests()
		{
			m_folder = Path.Combine(Path.GetTempPath(), "SmartIso.Tests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(m_folder);
			string[] lines =
			{
				"map\tTowns\t6\t-1\t10000\t0\t0\t16777215\t-100\t-100\t20100\t10100",
				"type\t1\tRoads",
				"field\t1\t0\t100\t3\tSpeed",
				"field\t1\t0\t102\t2\tOneWay",
				"subtype\t1\t1\t2\tStreet",
				"type\t2\tPlaces",
				"subtype\t2\t1\t1\tHome",
				"field\t2\t1\t120\t2\tDistance",
				"field\t2\t1\t121\t1\tNearest",
				"field\t2\t1\t122\t2\tNearestDistance",
				"field\t2\t1\t123\t3\tCost",
				"field\t2\t1\t124\t6\tTime",
				"subtype\t2\t2\t1\tShop",
				"subtype\t2\t3\t4\tArea",
				"object\t1\t1\t1\t0,0 10000,0 20000,0\t2=Main\t100=50\t102=0",
				"object\t2\t1\t1\t10000,0 10000,10000\t2=North\t100=50\t102=0",
				"object\t3\t1\t1\t10000,10000 0,10000\t2=Lane\t100=30\t102=1",
				"object\t4\t1\t1\t0,10000 0,0\t2=West\t100=30\t102=0",
				"object\t11\t2\t1\t50,9900\t2=H1",
				"object\t12\t2\t1\t10100,5000\t2=H2",
				"object\t21\t2\t2\t10100,9900\t2=S1",
				"object\t22\t2\t2\t15000,-100\t2=S2",
				"list\t1\tHomes H2\t12",
				// 800 x 600 pixels of 30 decimetres around (10000, 5000)
				"view\t1\t0\t11338.6\t10000\t5000\tTown",
			};
			string mapFile = Path.Combine(m_folder, "towns.map");
			File.WriteAllLines(mapFile, lines);
			m_map = new GEOMAP();
			m_map.val = Host.XgoHost_OpenMap(mapFile);
			Assert.NotEqual(0, m_map.val);
			Host.XgoActivateMap(m_map.val);

			m_addon = new GCAddon();
			Assert.Equal(1, m_addon.Initialize());
			m_addon.OnOpenMap(m_map);
			m_addon.OnActivateMap(m_map);
		}

		public void Dispose()
		{
			// the windows that the jobs left open (the route sheet)
			foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
				form.Close();
			Directory.Delete(m_folder, true);
		}

		private IXgoApi Api
		{
			get { return m_addon.GetXgoApi(); }
		}

		private GraphProperties Graph
		{
			get { return m_addon.GetGraphManager.GetGraphFromMap(m_map); }
		}

		// the graph of the streets, built from the map as the graph menus do
		private string CreateGraph()
		{
			string xml = Path.Combine(m_folder, "towns.config.xml");
			File.WriteAllText(xml, "<SmartItiGraph precision=\"0.01\">\n" +
				"  <Network type=\"Roads\" subtype=\"Street\" speed=\"20\" level=\"3\" speedField=\"Speed\" onewayField=\"OneWay\" nameField=\"Name\"/>\n" +
				"</SmartItiGraph>\n");
			string graph = Path.Combine(m_folder, "towns.siti");
			Assert.True(new GraphGenerator(m_addon).CreateGraph(m_map, xml, graph));
			return graph;
		}

		private GEOOBJECT Object(int id)
		{
			GEOOBJECTID objectID = new GEOOBJECTID();
			objectID.val = id;
			GEOOBJECT geoObject = Api.GetObjectFromID(m_map, objectID);
			Assert.True(geoObject.IsValid());
			return geoObject;
		}

		private string Field(int id, int field)
		{
			string value;
			Assert.True(Api.GetFieldTextValue(m_map, Object(id), field, out value));
			return value;
		}

		private GEOLIST List(params int[] ids)
		{
			GEOLIST list = Api.CreateNewList(m_map);
			foreach (int id in ids)
				Api.AddObjectToList(m_map, list, Object(id));
			return list;
		}

		// the objects of a type/subtype, by name
		private GEOOBJECT[] Objects(string type, string subType)
		{
			uint typeID = Api.GetTypeNumber(m_map, type);
			GEOITERATOR iterator = Api.Iterator_Create(m_map, (ushort)FILTER_KIND.TYPESUBTYPE, TypeSubType(typeID, Api.GetSubTypeNumber(m_map, type, subType)));
			var objects = new System.Collections.Generic.List<GEOOBJECT>();
			for (GEOOBJECT o = Api.Iterator_GetFirst(iterator); o.IsValid(); o = Api.Iterator_GetNext(iterator))
				objects.Add(o);
			Api.Iterator_Destroy(iterator);
			return objects.ToArray();
		}

		private double Length(GEOOBJECT geoObject)
		{
			GEOGEOMETRY geometry = Api.Geom_GetFromObject(m_map, geoObject);
			double length = Api.Geom_GetLength(geometry);
			Api.Geom_Destroy(geometry);
			return length;
		}

		private void Select(params int[] ids)
		{
			Api.ClearSelection(m_map);
			foreach (int id in ids)
				Api.AddObjectToSelection(m_map, Object(id));
		}

		// a left click at a pixel of the map's view, to the mouse mode in use
		private void Click(int x, int y)
		{
			Host.XgoHost_CallMouseMode(Host.XgoGetMouseMode(), m_map.val, 0x201, 1, x | (y << 16));
		}

		private static int TypeSubType(uint type, uint subType)
		{
			return (int)(type | (subType << 16));
		}

		[Fact]
		public void CreateGraph_WritesTheStreetsCutWhereTheyMeetAndLoadsTheGraph()
		{
			string graph = CreateGraph();

			string[] links = File.ReadAllLines(graph).Where(l => l.StartsWith("LINK ")).ToArray();
			// Main is cut at B, where North starts: five links, in metres.
			Assert.Equal(new[]
			{
				"LINK 1 3 50 0 - 2 0 0 1000 0 Main",
				"LINK 1 3 50 0 - 2 1000 0 2000 0 Main",
				"LINK 2 3 50 0 - 2 1000 0 1000 1000 North",
				"LINK 3 3 30 1 - 2 1000 1000 0 1000 Lane",
				"LINK 4 3 30 0 - 2 0 1000 0 0 West",
			}, links);
			Assert.Equal(graph, Api.GetStrResource(m_map, "WAY", "ITI_FILE"));
			Assert.True(Graph.Graph.IsValid());
		}

		[Fact]
		public void FillField_WritesTheRoadDistanceFromTheStartToEachObject()
		{
			CreateGraph();
			Graph.StartNodesList = List(IdS2);
			FillFieldParameters parameters = new FillFieldParameters();
			parameters.m_gcSrcFilterKind = FILTER_KIND.TYPESUBTYPE;
			parameters.m_lSrcFilterID = TypeSubType(Places, Home);
			parameters.m_lDstFldID = FieldDistance;
			parameters.m_lUnitIndex = 1; // metres
			parameters.m_bIsochrone = false;
			parameters.m_bDirect = true;

			Assert.True(new FillFieldBuilder(m_addon, parameters, Graph).Build());

			// S2 -> B -> A -> H1: 10 + 500 + 1000 + 990 + 5; S2 -> B -> H2: 10 + 500 + 500 + 10
			Assert.Equal("2505", Field(IdH1, FieldDistance));
			Assert.Equal("1020", Field(IdH2, FieldDistance));
		}

		[Fact]
		public void FillFieldDialog_WithTheSelectionAsTheSource_FillsTheSelectedObjectsOnly()
		{
			CreateGraph();
			Graph.StartNodesList = List(IdS2);
			Select(IdH1);

			Host.AnswerDialog(dialog =>
			{
				Host.ClickPickerItem(1, (int)FILTER_KIND.LISTS, -1); // the selection
				((CheckBox)dialog.Controls.Find("checkBoxIsodistance", true)[0]).Checked = true;
				ComboBox fields = (ComboBox)dialog.Controls.Find("comboSrcName", true)[0];
				fields.SelectedIndex = fields.FindStringExact("Distance");
				((ComboBox)dialog.Controls.Find("comboDistanceUnit", true)[0]).SelectedIndex = 1; // m
				Host.ClickOK(dialog);
			}, () => m_addon.OnSelectMenu(18));

			Assert.Equal("2505", Field(IdH1, FieldDistance));
			Assert.Equal("", Field(IdH2, FieldDistance));
		}

		[Fact]
		public void FillField_InIsochroneMode_WritesTheTimeIntoARealFieldAndATimeField()
		{
			CreateGraph();
			Graph.StartNodesList = List(IdS2);
			FillFieldParameters parameters = new FillFieldParameters();
			parameters.m_gcSrcFilterKind = FILTER_KIND.TYPESUBTYPE;
			parameters.m_lSrcFilterID = TypeSubType(Places, Home);
			parameters.m_bIsochrone = true; // in hours (unit index 0) in the real field
			foreach (int field in new[] { FieldCost, FieldTime })
			{
				parameters.m_lDstFldID = field;
				Assert.True(new FillFieldBuilder(m_addon, parameters, Graph).Build());
			}

			// S2 -> B -> H2: 500 m of Main and 500 m of North at 50 km/h, 20 m of connection at 5 km/h: 86.4 s
			Assert.Equal("0.024", Field(IdH2, FieldCost));
			TimeSpan time = DateTime.FromOADate(double.Parse(Field(IdH2, FieldTime), CultureInfo.InvariantCulture)).TimeOfDay;
			Assert.Equal(86, time.TotalSeconds, 0);
		}

		[Fact]
		public void FillField_WithTwoStartsWritesNothing()
		{
			CreateGraph();
			Graph.StartNodesList = List(IdS1, IdS2);
			FillFieldParameters parameters = new FillFieldParameters();
			parameters.m_gcSrcFilterKind = FILTER_KIND.TYPESUBTYPE;
			parameters.m_lSrcFilterID = TypeSubType(Places, Home);
			parameters.m_lDstFldID = FieldDistance;
			parameters.m_lUnitIndex = 1;

			Assert.False(new FillFieldBuilder(m_addon, parameters, Graph).Build());

			Assert.Equal("", Field(IdH1, FieldDistance));
			Assert.Equal("", Field(IdH2, FieldDistance));
		}

		[Fact]
		public void FillWithNearest_CopiesTheNameOfTheNearestShopByRoadAndItsDistance()
		{
			CreateGraph();
			FillFieldWithNearestParameters parameters = new FillFieldWithNearestParameters();
			parameters.m_gcDstFilterKind = FILTER_KIND.TYPESUBTYPE;
			parameters.m_lDstFilterID = TypeSubType(Places, Home);
			parameters.m_gcSrcFilterKind = FILTER_KIND.ALLOBJECTS;
			parameters.m_gcSrcTSTNode.Type = (ushort)Places;
			parameters.m_gcSrcTSTNode.SubType = (ushort)Shop;
			parameters.m_lSrcFldID = 2; // the name
			parameters.m_lDstFldID = FieldNearest;
			parameters.m_bFillDistance = true;
			parameters.m_lDistanceFldID = FieldNearestDistance;
			parameters.m_lDistanceUnitIndex = 1; // metres
			parameters.m_bDirect = true;
			parameters.m_ulLimit = 5;
			parameters.m_lLimitUnitIndex = 0; // km

			Assert.True(new FillFieldWithNearestBuilder(m_addon, parameters, Graph).Fill());

			// From H1, S1 is 1005 m away as the crow flies but 2995 m by road; S2 is 2505 m.
			Assert.Equal("S2", Field(IdH1, FieldNearest));
			Assert.Equal("2505", Field(IdH1, FieldNearestDistance));
			// From H2, S1 is up North: 10 + 490 + 10.
			Assert.Equal("S1", Field(IdH2, FieldNearest));
			Assert.Equal("510", Field(IdH2, FieldNearestDistance));
		}

		[Fact]
		public void FindNearest_ListsTheShopsFromTheSelectedObjectNearestByRoadFirst()
		{
			CreateGraph();
			Api.AddObjectToSelection(m_map, Object(IdH1));
			FindNearestParameters parameters = new FindNearestParameters();
			parameters.m_gcSrcFilterKind = FILTER_KIND.FILTER_NONE;
			parameters.m_gcDstTSTNode.Type = (ushort)Places;
			parameters.m_gcDstTSTNode.SubType = (ushort)Shop;
			parameters.m_bFrom = true;
			parameters.m_bFastest = false;
			parameters.m_ulNumber = 0;
			parameters.m_ulLimit = 5;
			parameters.m_lLimitUnitIndex = 0; // km

			FindNearestBuilder builder = new FindNearestBuilder(m_addon, parameters, Graph);
			Assert.True(builder.Find());

			NearestObjectItem[] found = builder.NearestObjects.Cast<NearestObjectItem>().ToArray();
			Assert.Equal(new[] { IdS2, IdS1 }, found.Select(item => item.m_lObjectID).ToArray());
			// costs in cm
			Assert.Equal(new[] { 250500, 299500 }, found.Select(item => item.m_lDistanceCost).ToArray());
		}

		[Fact]
		public void Matrix_WritesTheRoadDistanceAndTimeOfEveryShopToEveryHome()
		{
			CreateGraph();
			MatrixParameters parameters = new MatrixParameters();
			parameters.m_gcSrcFilterKind = FILTER_KIND.TYPESUBTYPE;
			parameters.m_lSrcFilterID = TypeSubType(Places, Shop);
			parameters.m_lSrcNameFldID = 2;
			parameters.m_gcDstFilterKind = FILTER_KIND.TYPESUBTYPE;
			parameters.m_lDstFilterID = TypeSubType(Places, Home);
			parameters.m_lDstNameFldID = 2;
			parameters.m_mxWay = MatrixWay.Direct;
			parameters.m_lEncoding = 2; // UTF-8
			string file = Path.Combine(m_folder, "matrix.txt");

			Assert.True(new MatrixBuilder(m_addon, parameters, Graph, file).Build());

			string[] rows = File.ReadAllLines(file);
			Assert.Equal("Start\tArrival\tDistance (m)\tTime\tSpeed (km/h)\t", rows[0]);
			// Time: the roads at their speeds, the connections at 5 km/h (7.2 s a metre); S1 -> H1
			// takes Lane (one-way from D to E): 10 m North and 1000 m Lane, 10 m West.
			Assert.Equal(new[]
			{
				"S1\tH1\t1035\t" + Time(10, 1010, 15),
				"S1\tH2\t510\t" + Time(490, 0, 20),
				"S2\tH1\t2505\t" + Time(1500, 990, 15),
				"S2\tH2\t1020\t" + Time(1000, 0, 20),
			}, rows.Skip(1).Select(r => string.Join("\t", r.Split('\t').Take(4))).OrderBy(r => r, StringComparer.Ordinal).ToArray());
		}

		[Fact]
		public void RouteByMouseThroughTheBridge_CalculateDrawsTheRouteAndItsSheet()
		{
			CreateGraph();
			Bridge.LoadAddonWithMap(m_map);

			// start at (40, 9890) beside West, arrival at (15010, -100) beside Main
			Bridge.Call("Addon_OnSelectMenu", (ushort)6);
			Click(68, 137);
			Bridge.Call("Addon_OnSelectMenu", (ushort)14);
			Click(567, 470);
			Host.AnswerDialog(Host.ClickOK, () => Bridge.Call("Addon_OnSelectMenu", (ushort)16));

			// 4 m to West, 989 m down to A, 1000 m to B, 501 m on Main, 10 m to the arrival
			GEOOBJECT route = Assert.Single(Objects("Itinerary", "Route"));
			Assert.Equal(25040, Length(route), 0);
			Form sheet = Application.OpenForms.Cast<Form>().Single(f => f is RouteSheetDlg);
			Assert.StartsWith("Start -> Arrival: 2.504 km", sheet.Controls["textSheet"].Text);
		}

		[Fact]
		public void RouteBySelection_TheSnapDistanceOfTheParametersDecidesWhetherTheStartReachesTheRoads()
		{
			CreateGraph();
			Select(IdS2);
			m_addon.OnSelectMenu(5);
			Select(IdH2);
			m_addon.OnSelectMenu(13);
			Host.AnswerDialog(Host.ClickOK, () => m_addon.OnSelectMenu(16));
			// S2 is 10 m from Main: 10 + 500 + 500 + 10
			Assert.Equal(10200, Length(Assert.Single(Objects("Itinerary", "Route"))), 0);

			Host.AnswerDialog(dialog =>
			{
				dialog.Controls.Find("textSnapDistance", true)[0].Text = "5";
				Host.ClickOK(dialog);
			}, () => m_addon.OnSelectMenu(22));
			Host.AnswerDialog(Host.ClickOK, () => m_addon.OnSelectMenu(16));

			Assert.Single(Objects("Itinerary", "Route"));
		}

		[Fact]
		public void Calculate_WithoutAStart_SaysNoRouteAndDrawsNothing()
		{
			CreateGraph();
			Select(IdH2);
			m_addon.OnSelectMenu(13);

			Host.AnswerDialog(Host.ClickOK, () => m_addon.OnSelectMenu(16));

			Assert.Equal("No route was found.", Host.LastMessage());
			Assert.Empty(Objects("Itinerary", "Route"));
		}

		[Fact]
		public void StartBySelection_KeepsThePointsOfTheSelectionOnly()
		{
			Select(1, IdH1);

			m_addon.OnSelectMenu(5);

			GEOLIST starts = Graph.StartNodesList;
			Assert.Equal(1u, Api.NumberOfObjectsInList(m_map, starts));
			Assert.Equal(IdH1, Api.GetObjectID(m_map, Api.GetObjectFromList(m_map, starts, 1)).val);
		}

		[Fact]
		public void Isochrone_FromTheListChosenInTheFilter_HoldsTheRoadsWithinTheLimitOnly()
		{
			CreateGraph();

			Host.AnswerDialog(dialog =>
			{
				Host.ClickPickerItem(1, (int)FILTER_KIND.LISTS, 1); // the list "Homes H2"
				Host.ClickPickerItem(2, (int)Places, 3);            // Places/Area
				((CheckBox)dialog.Controls.Find("checkBoxIsodistance", true)[0]).Checked = true;
				dialog.Controls.Find("textDistance", true)[0].Text = "600";
				((ComboBox)dialog.Controls.Find("comboDistanceUnit", true)[0]).SelectedIndex = 1; // m
				Host.ClickOK(dialog);
			}, () => m_addon.OnSelectMenu(17));

			// From H2, 10 m to North: B and D are 510 m away, A, C and E 1510 m.
			GEOOBJECT area = Assert.Single(Objects("Places", "Area"));
			GEOGEOMETRY geometry = Api.Geom_GetFromObject(m_map, area);
			Func<int, int, bool> holds = (x, y) => Api.Geom_IsPointIncluded(geometry, new GEOPOINT3D { X = x, Y = y, Z = 0 });
			Assert.True(holds(10100, 200));
			Assert.True(holds(10100, 9800));
			Assert.False(holds(100, 100));
			Assert.False(holds(19900, 100));
			Assert.False(holds(100, 9900));
			Api.Geom_Destroy(geometry);
		}

		// the time column of a matrix row: metres at 50 km/h, at 30 km/h, and of connection
		private static string Time(double meters50, double meters30, double connection)
		{
			double centiseconds = meters50 * 100 * 3.6 / 50 + meters30 * 100 * 3.6 / 30 + connection * 100 * 3.6 / 5;
			TimeSpan time = TimeSpan.FromSeconds((int)(centiseconds / 100));
			return string.Format(CultureInfo.InvariantCulture, "{0:00}:{1:00}:{2:00}", (int)time.TotalHours, time.Minutes, time.Seconds);
		}
	}
}
