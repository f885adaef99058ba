/*
 * Drives the SDK's object model end to end against maps written to temporary files. Each fact
 * opens a map through SdkMap inside a using block, so the map is disposed when the block ends.
 * Job10 checks that afterwards no document with an SdkTests- temp file is still listed. Most facts
 * load the default sample town, and their assertions rely on its exact contents: 14 objects, two
 * motorways, the Centre position and the Fast roads and Town places queries. The others load the
 * Harbour text, a tab-separated map whose object lines carry field values as id=value pairs and an
 * optional key=. Facts that inspect the saved file close the document and read it before disposal,
 * then assert after the block. The GC* facts switch off warning 618, the obsolete-member warning,
 * around the wrapper calls.
 */
using System;
using System.IO;
using System.Linq;
using TalteVel;
using TalviBex;
using ValtaVo.ValtaVo;
using ValtaVo.ValtaVo.Context;
using ValtaVo.ValtaVo.Conversions;
using ValtaVo.ValtaVo.Data;
using ValtaVo.ValtaVo.Resources;
using Xunit;

namespace Sdk.Tests
{
	/// <summary>
	/// The SDK's jobs for add-on authors (maps and their settings, classes and fields, objects,
	/// lists and queries, positions and views, geometry, units and logs, the GC* wrapper model,
	/// the tools) through the ValtaVo object model, the GC* wrappers and the tools, over the
	/// bridge's XgoApi and the host's stand-in, against the sample map: a town of roads (Motorway,
	/// Street), places (Town, Stop) and a park.
	/// </summary>
	[Collection("Sdk")]
	public class SdkJobsTests
	{
		// A map of the tests' own: two bakeries (one with a key, each with one of its two fields
		// set), a visible and an invisible position, two legends.
		private const string Harbour =
			"map\tHarbour\t6\t0\t5000\t0\t0\t16777215\t0\t0\t500\t500\n" +
			"type\t1\tShops\n" +
			"field\t1\t0\t100\t1\tOwner\n" +
			"field\t1\t0\t101\t2\tOpening\n" +
			"subtype\t1\t1\t1\tBakery\n" +
			"object\t1\t1\t1\t100,100\t2=Crumbs\t100=Ada\tkey=SHOP-42\n" +
			"object\t2\t1\t1\t200,100\t2=Plain\t101=7\n" +
			"position\t1\tQuay\t2000\t100\t100\t0\n" +
			"position\t2\tCellar\t2000\t200\t200\t0\t1\n" +
			"legend\t5\t3\tSource\tHarbour office\n" +
			"legend\t9\t1\tNotes\tTides\n";

		/// <summary>
		/// Opens the sample town and checks that its name, file, scale, precision, unit and bounds
		/// match the sample map.
		/// </summary>
		[Fact]
		public void Job10_OpenedMap_GivesItsSettings_AndClosesOutOfTheList()
		{
			using (SdkMap map = new SdkMap())
			{
				Document document = map.Document;
				Assert.Equal("Sample town", document.Name);
				Assert.Equal(map.File, document.FileName);
				Assert.Equal(10000.0, document.Scale);
				Assert.Equal(0, document.Precision);
				Assert.Equal("m", document.Unit.Symbol);
				Rectangle bounds = document.Bounds;
				Assert.Equal(new[] { 0.0, 0.0, 2000.0, 2000.0 }, new[] { bounds.X1, bounds.Y1, bounds.X2, bounds.Y2 });
				// Documents are matched by the val of their ID, because the Document objects
				// themselves may differ.
				Assert.Contains(map.Application.Documents, opened => opened.ID.val == document.ID.val);
				// Sets the logical scale and reads it back as a ushort.
				document.SetLogicalScale(3, false);
				Assert.Equal((ushort)3, document.LogicalScale);

				IXgoApi api = ApiManager.GetXgoApi();
				Assert.True(api.CreateStrResource(document.ID, "WDG", "Todo", "a"));
				Assert.True(api.CreateStrResource(document.ID, "WDG", "Locator", "b"));
				string name = "";
				Assert.True(api.FindFirstStrResource(document.ID, "WDG", ref name));
				Assert.Equal("Locator", name);
				Assert.True(api.FindNextStrResource(document.ID, "WDG", ref name));
				Assert.Equal("Todo", name);
			}
			// Runs after SdkMap is disposed. A fresh Application over the same api must no longer
			// list the temporary document.
			Assert.DoesNotContain(new Application(ApiManager.GetXgoApi()).Documents, opened => opened.FileName.StartsWith(Path.GetTempPath() + "SdkTests-"));
		}

		[Fact]
		public void Job11_ClassesSubclassesAndFields_AreListed_CreatedAndRenamed_IntoTheMapFile()
		{
			// Declared outside the using block so the saved file's text can still be asserted
			// after the map is disposed.
			string text;
			using (SdkMap map = new SdkMap())
			{
				string file = map.File;
				Classes classes = map.Document.Classes;
				Assert.Equal(new[] { "Roads", "Places", "Areas" }, classes.Select(c => c.Name));
				Class roads = classes["Roads"];
				Assert.Equal(new[] { "Motorway", "Street" }, roads.Subclasses.Select(s => s.Name));
				Subclass street = roads.Subclasses["Street"];
				Assert.Equal((int)Subclass.SubclassKind.Line, street.Kind);
				Assert.Equal(new[] { "Name", "Comment", "Speed", "RoadClass", "Oneway" }, street.Fields.Select(f => f.Name));
				// Field ID 100 is Speed; Job12 and Job14 read and query speeds through this ID.
				Assert.Equal(100, street.Fields["Speed"].ID);

				// AddClass returns the new class's ID, and 0 would mean no class was made.
				uint rivers = classes.AddClass("Rivers", "River", Subclass.SubclassKind.Line);
				Assert.NotEqual(0u, rivers);
				Assert.True(classes[rivers].Subclasses["River"].Fields.Add("Width", Field.FieldKind.Real));
				// Adds a label layer under Places. The test expects it to be tied to the Town
				// subclass and to accept its property fields, among them Visible.
				uint labels = classes["Places"].Subclasses.AddLayer("Labels", VirtualLayer.LayerKind.Label, 2, 1);
				VirtualLayer layer = classes["Places"].Subclasses[labels].GetLayer();
				Assert.Equal("Town", layer.AssociatedSubclass.Name);
				Assert.True(layer.AddPropertyFields());
				Assert.Equal("Visible", layer.GetPropertyField(VirtualLayer.LayerPropertyField.Visible).Name);
				// Both renames go through objects fetched earlier. The lookup by ID 1u shows that
				// the class itself changed, not just a local copy.
				Assert.True(roads.ChangeName("Ways"));
				Assert.True(street.ChangeName("Lane"));
				Assert.Equal("Ways", classes[1u].Name);
				// Closing the document writes it to disk, so the file read next holds the renames
				// and additions.
				Assert.True(map.Document.Close());
				text = File.ReadAllText(file);
			}
			// The type line follows the same type, ID, name layout as the Harbour text.
			Assert.Contains("type\t1\tWays", text);
			Assert.Contains("\tLane\t", text);
			Assert.Contains("River", text);
			Assert.Contains("Width", text);
			Assert.Contains("\t16000\t10\tLabels\t", text);
		}

		[Fact]
		public void Job12_ObjectIsRead_Edited_AndCreated()
		{
			using (SdkMap map = new SdkMap())
			{
				// map.Object finds an object by name. South Motorway has ID 2, class 1, name in
				// field 2, speed 110 in field 100 and length 1000.
				MapObject motorway = map.Object("South Motorway");
				Assert.Equal(2, motorway.ID.val);
				Assert.Equal(1u, motorway.ClassID);
				Assert.Equal("Motorway", motorway.Subclass.Name);
				string name;
				double speed;
				Assert.True(motorway.FieldValues.GetTextValue(2, out name));
				Assert.Equal("South Motorway", name);
				Assert.True(motorway.FieldValues.GetNumericValue(100, out speed));
				Assert.Equal(110.0, speed);
				Assert.Equal(1000.0, motorway.FieldValues.GetGeometry().Length);

				// Edits go through an EditedMapObject. After Save the original MapObject reads the
				// new speed, 110 becoming 120.
				EditedMapObject edited = motorway.Edit();
				Assert.True(edited.SetNumericValue(100, 120));
				Assert.True(edited.SetTextValue(3, "widened"));
				Assert.True(edited.Save());
				Assert.True(motorway.FieldValues.GetNumericValue(100, out speed));
				Assert.Equal(120.0, speed);

				Subclass stop = map.Document.Classes["Places"].Subclasses["Stop"];
				// Field values for a new object are gathered in a container first. Field 2 then
				// becomes the created object's Name.
				ObjectFieldsContainer fields = stop.CreateFieldsContainer();
				fields.SetTextValue(2, "Market Stop");
				MapObject created = stop.CreateObject(new Coordinates3D(1000, 500, 0), fields);
				Assert.Equal("Market Stop", created.Name);
				Assert.Equal(1000.0, created.Origin.X);
				Assert.Equal(500.0, created.Origin.Y);
				// Moving returns true and shifts the origin's X from 1000 to 1200.
				Assert.True(created.Move(new Coordinates(1200, 500), true, false));
				Assert.Equal(1200.0, created.Origin.X);
			}
		}

		[Fact]
		public void Job12_EditedObject_TellsASetFieldFromAnEmptyOne()
		{
			using (SdkMap map = new SdkMap(Harbour))
			{
				// In Harbour, Crumbs has field 100 set to Ada and no value for 101, so only 101
				// counts as null.
				EditedMapObject crumbs = map.Object("Crumbs").Edit();
				Assert.False(crumbs.IsNullValue(100));
				Assert.True(crumbs.IsNullValue(101));
			}
		}

		[Fact]
		public void Job12_ObjectFromAnIterator_GivesItsKey()
		{
			using (SdkMap map = new SdkMap(Harbour))
			{
				// Crumbs' key comes from its key=SHOP-42 entry. Plain has none and reads back as
				// an empty string, not null.
				Assert.Equal("SHOP-42", map.Object("Crumbs").Key);
				Assert.Equal("", map.Object("Plain").Key);
			}
		}

		[Fact]
		public void Job13_ObjectsAreIterated_Searched_Selected_AndKeptInLists()
		{
			using (SdkMap map = new SdkMap())
			{
				Document document = map.Document;
				// A fresh iterator reports Count 0 until Reset is called; after Reset it counts
				// all 14 objects.
				ObjectsIterator all = document.GetObjects();
				Assert.Equal(0u, all.Count);
				all.Reset();
				Assert.Equal(14u, all.Count);
				ObjectsIterator motorways = document.Classes["Roads"].Subclasses["Motorway"].GetObjects();
				Assert.Equal(2u, motorways.Count);
				// Only Old Town lies within 10 units of (1000, 1000).
				ObjectsList near = document.GetObjectsInCircle(new Coordinates(1000, 1000), 10, 2, 0, (Document.SearchOptions)0);
				Assert.Equal(new[] { "Old Town" }, near.Select(o => o.Name));
				IXgoApi api = ApiManager.GetXgoApi();
				// The square spans 50 to 950 by 1050 to 1950 and encloses City Park, whose bounds
				// in Job16 are 100 to 900 by 1100 to 1900. The points are passed as a ref to the
				// first element with a count of 4. The list is deleted once read.
				GEOPOINT[] square = new GEOPOINT[4];
				square[0].Set(50, 1050);
				square[1].Set(950, 1050);
				square[2].Set(950, 1950);
				square[3].Set(50, 1950);
				GEOLIST inSquare = api.GetObjectsInPoly(document.ID, 4, ref square[0], 0);
				string park;
				api.GetObjectName(document.ID, api.GetObjectFromList(document.ID, inSquare, 1), out park);
				Assert.Equal("City Park", park);
				api.DeleteList(document.ID, inSquare);

				// Clearing first makes the count after one Add exactly 1.
				document.Selection.Clear();
				Assert.True(document.Selection.Add(map.Object("Old Town")));
				Assert.Equal(1u, document.Selection.Count);

				NamedObjectLists lists = document.NamedObjectLists;
				Assert.Equal(new[] { "South Motorway", "North Motorway" }, lists["Motorways"].GetList().Select(o => o.Name));
				// A named list built from the circle search holds its one object. An iterator
				// bound to the list by name sees the same count. Removing the list leaves
				// Motorways in place.
				NamedObjectsList places = lists.Add("Places to see", near);
				Assert.Equal(1u, places.GetList().Count);
				ObjectsIterator inList = map.Application.ObjectsFactory.CreateObjectsIterator(document);
				inList.SetNamedListIterator("Places to see");
				Assert.Equal(1u, inList.Count);
				Assert.True(lists.Remove("Places to see"));
				Assert.False(lists.Contains("Places to see"));
				Assert.True(lists.Contains("Motorways"));
			}
		}

		[Fact]
		public void Job14_FreeAndStoredQueries_SelectWhatTheyMatch()
		{
			using (SdkMap map = new SdkMap())
			{
				Document document = map.Document;
				FreeQuery query = map.Application.ObjectsFactory.CreateFreeQuery(document);
				// Executing a query replaces the selection with what it matches: Old Town for
				// population over 2000, the two motorways for speed at least 90.
				query.SetText("Population > 2000");
				Assert.True(query.Execute());
				Assert.Equal(new[] { "Old Town" }, document.Selection.Select(o => o.Name));

				StoredQuery fast = document.Queries["Fast roads"];
				Assert.Equal("Speed >= 90", fast.Text);
				Assert.True(fast.Execute());
				Assert.Equal(new[] { "South Motorway", "North Motorway" }, document.Selection.Select(o => o.Name));

				// The new stored query starts from the free query's settings. Its text is then
				// changed and saved, and a new lookup reads the saved text. It is listed after the
				// two existing queries and selects three slow roads.
				StoredQuery slow = document.Queries.Add("Slow roads", query);
				slow.Text = "Speed < 40";
				Assert.True(slow.Save());
				Assert.Equal("Speed < 40", document.Queries["Slow roads"].Text);
				Assert.True(document.Queries["Slow roads"].Execute());
				Assert.Equal(3u, document.Selection.Count);
				Assert.Equal(new[] { "Fast roads", "Town places", "Slow roads" }, document.Queries.Select(q => q.Name));
				// An existing stored query can be edited and saved again.
				fast.Text = "Speed >= 100";
				Assert.True(fast.Save());
				Assert.Equal("Speed >= 100", fast.Text);
			}
		}

		[Fact]
		public void Job15_PositionsTabsAndViews_AreReadAndChanged()
		{
			using (SdkMap map = new SdkMap())
			{
				Document document = map.Document;
				Position centre = document.Positions["Centre"];
				Assert.Equal(5000.0, centre.Scale);
				Assert.Equal(1000, centre.CentralPoint.X);
				// Count is 2 because the collection read here is not filtered, so the invisible
				// Park counts too.
				document.Positions.Add("Park", 2000, new GEOPOINT { X = 500, Y = 1500 }, Positions.PositionProperty.Invisible);
				Assert.Equal(2u, document.Positions.Count);
				Assert.Equal(500, document.Positions["Park"].CentralPoint.X);
				Assert.Equal(POS_FLAGS.INVISIBLE, document.Positions["Park"].Visibility);
				Positions visible = document.Positions;
				// With OnlyVisible set, enumeration skips Park and leaves Centre.
				visible.Filter = Positions.PositionsFilter.OnlyVisible;
				Assert.Equal(new[] { "Centre" }, visible.Select(p => p.Name));

				VisibilityTab roadsOnly = document.VisibilityTabs["Roads only"];
				Assert.NotNull(roadsOnly);
				// The test expects a tab added with true to be found by name, and one added with
				// false not to be.
				document.VisibilityTabs.Add("Everything", true);
				Assert.NotNull(document.VisibilityTabs["Everything"]);
				document.VisibilityTabs.Add("Nothing", false);
				Assert.Null(document.VisibilityTabs["Nothing"]);

				View view = document.Views.Active;
				Assert.Equal(10000.0, view.Scale);
				// Reading the active view again shows 2500, so the scale set here reaches the view
				// itself.
				view.Scale = 2500;
				view.SetCenterPoint(new GEOPOINT { X = 1500, Y = 500 });
				GEOPOINT centrePoint;
				view.GetCenterPoint(out centrePoint);
				Assert.Equal(new[] { 1500, 500 }, new[] { centrePoint.X, centrePoint.Y });
				Assert.Equal(2500.0, document.Views.Active.Scale);
			}
		}

		[Fact]
		public void Job15_OnlyVisiblePositions_LeaveTheInvisibleOneOut_ByNameAndByID()
		{
			using (SdkMap map = new SdkMap(Harbour))
			{
				Positions visible = map.Document.Positions;
				// The filter applies to lookups by name and by ID alike, and hidden entries come
				// back as null. Positions read anew from the document are unfiltered and still
				// find Cellar.
				visible.Filter = Positions.PositionsFilter.OnlyVisible;
				Assert.Equal("Quay", visible["Quay"].Name);
				Assert.Null(visible["Cellar"]);
				Assert.Null(visible[2]);
				Assert.Equal("Cellar", map.Document.Positions["Cellar"].Name);
			}
		}

		[Fact]
		public void Job16_GeometryCoordinatesAndAppearance_AreComputedAndApplied()
		{
			using (SdkMap map = new SdkMap())
			{
				Document document = map.Document;
				Factory factory = map.Application.ObjectsFactory;
				Geometry square = factory.CreateGeometry(Geometry.GeometryKind.Polygon, document);
				// The four corners of a 100 by 100 square give area 10000. Their plain average,
				// (0+100+100+0)/4 = 50, puts the centroid at (50, 50).
				foreach (Coordinates corner in new[] { new Coordinates(0, 0), new Coordinates(100, 0), new Coordinates(100, 100), new Coordinates(0, 100) })
					square.AddPoint(0, corner);
				Assert.Equal(10000.0, square.Area);
				Coordinates centre;
				Assert.True(square.GetCentroid(out centre, Geometry.CentroidMode.IsoBarycenter));
				Assert.Equal(new[] { 50.0, 50.0 }, new[] { centre.X, centre.Y });
				bool touch;
				Assert.True(square.IsPointIncluded(new Coordinates(20, 20), out touch));

				MapObject park = map.Object("City Park");
				Rectangle bounds = park.BoundingRectangle;
				Assert.Equal(new[] { 100.0, 1100.0, 900.0, 1900.0 }, new[] { bounds.X1, bounds.Y1, bounds.X2, bounds.Y2 });
				// This rectangle shares only the corner (900, 1900) with the park's bounds, and
				// that still counts as touching.
				Assert.True(bounds.Touches(new Rectangle(900, 1900, 1000, 2000)));

				// Opaque red (A 255, R 200) is applied to the park and read back through its field
				// values. It is cast to System.Drawing.Color to compare all four channels.
				Appearance red = factory.CreateAppearance(Appearance.StandardAppearanceKind.Polygon);
				TalviBex.Tools.Color color = new TalviBex.Tools.Color();
				color.Set(System.Drawing.Color.FromArgb(255, 200, 0, 0));
				Assert.True(red.SetForegroundColor(color));
				Assert.True(park.SetAppearance(red, true));
				TalviBex.Tools.Color read;
				Assert.True(park.FieldValues.GetAppearance().GetForegroundColor(out read));
				Assert.Equal(System.Drawing.Color.FromArgb(255, 200, 0, 0), (System.Drawing.Color)read);
			}
		}

		[Fact]
		public void Job17_UnitsLogsAndVersion_ComeFromTheHost()
		{
			// Needs no map, only the host's application: 2500 m converts to 2.5 km.
			Application application = new Application(ApiManager.GetXgoApi());
			Unit meter = application.DistanceUnits["m"];
			Unit kilometer = application.DistanceUnits["km"];
			Assert.Equal(2.5, meter.ToUnit(2500, kilometer));
			Assert.True(application.AreaUnits.Count > 0);
			Assert.True(application.AngleUnits.Count > 0);
			Assert.True(application.Version.Major > 0);

			Log log = application.Logs["SDK tests"];
			// Clearing first makes the count 1 whatever the log held before. A log name never
			// written to reads as empty.
			log.Clear();
			log.Add(new LogEntry { Source = "Job17", Description = "written", Status = LogEntry.Severity.Warning });
			Assert.Equal(1u, log.Count);
			LogEntry entry = log.ItemAt(0);
			Assert.Equal(new[] { "Job17", "written" }, new[] { entry.Source, entry.Description });
			Assert.Equal(LogEntry.Severity.Warning, entry.Status);
			Assert.Equal(0u, application.Logs["other log"].Count);
		}

		[Fact]
		public void Job18_TheGCWrappers_WalkClassesObjectsAndFieldValues()
		{
			using (SdkMap map = new SdkMap())
			{
#pragma warning disable 618
				// The GC* wrappers sit on the same api. The document is found through the ID of
				// the map's Document, so both models see one map.
				GCApplication application = new GCApplication(ApiManager.GetXgoApi());
				GCDocument document = application.Documents[map.Document.ID];
				Assert.Equal(new[] { "Roads", "Places", "Areas" }, document.Classes.Cast<GCClass>().Select(c => c.Name));
				Assert.Equal(14u, document.Objects.Count);
				GCObject station = document.Objects.Cast<GCObject>().First(o => o.ID.val == 12);
				Assert.Equal("Station", station.Name);
				Assert.Equal("Places", station.Class.Name);
				// A GCObject built straight from api, document ID and object ID 1 reads Station
				// Street from field 2.
				Assert.Equal("Station Street", new GCObject(application.Api, map.Document.ID, new GEOOBJECTID { val = 1 }).Fields[2]);
				Assert.Equal(new[] { "Fast roads", "Town places" }, document.Queries.Cast<GCQuery>().Select(q => q.Name));
				using (SdkMap other = new SdkMap())
				{
					// Loading a second file raises the count to 2. After Close the wrapper reports
					// itself as no longer valid.
					GCDocument second = application.Documents.Load(other.File);
					Assert.Equal(2u, application.Documents.Count);
					Assert.True(second.Close());
					Assert.False(second.IsValid());
				}
#pragma warning restore 618
			}
		}

		[Fact]
		public void Job18_GCObjectsSet_IsWalkedTwice_ThenSelected()
		{
			using (SdkMap map = new SdkMap(Harbour))
			{
#pragma warning disable 618
				GCDocument document = new GCApplication(ApiManager.GetXgoApi()).Documents[map.Document.ID];
				GCObjectsSet bakeries = document.Create_ObjectsSet();
				// Walking the set twice yields the same order, so each enumeration starts again
				// from the first object. Transferring it selects both bakeries.
				foreach (GCObject bakery in document.Objects)
					bakeries.Add(bakery);
				Assert.Equal(new[] { "Crumbs", "Plain" }, bakeries.Cast<GCObject>().Select(o => o.Name));
				Assert.Equal(new[] { "Crumbs", "Plain" }, bakeries.Cast<GCObject>().Select(o => o.Name));
				bakeries.TransfertToSelection();
				Assert.Equal(2u, map.Document.Selection.Count);
				// Resetting the field values' enumerator must not stop a later read by ID: field
				// 100 still gives Ada.
				GCFieldValues fields = new GCObject(document.Api, document.ID, new GEOOBJECTID { val = 1 }).Fields;
				((System.Collections.IEnumerable)fields).GetEnumerator().Reset();
				Assert.Equal("Ada", fields.GetTextValue(100));
#pragma warning restore 618
			}
		}

		[Fact]
		public void Job18_GCLegends_AreWalked_AndTheirDataWrittenIntoTheMapFile()
		{
			string text;
			using (SdkMap map = new SdkMap(Harbour))
			{
#pragma warning disable 618
				GCDocument document = new GCApplication(ApiManager.GetXgoApi()).Documents[map.Document.ID];
				// Copied to an array so the legends are walked once and then indexed. Names and
				// kinds follow the Harbour legend lines in file order.
				GCLegend[] legends = document.Legends.Cast<GCLegend>().ToArray();
				Assert.Equal(new[] { "Source", "Notes" }, legends.Select(l => l.Name));
				Assert.Equal(new ushort[] { 3, 1 }, legends.Select(l => l.Kind));
				Assert.Equal("Harbour office", (string)legends[0].Data);
				// Data for the Notes legend is replaced with a text GEOVALUE. Closing the document
				// writes the new text into that legend's line.
				GEOVALUE notes = new GEOVALUE(VALUE_KIND.TEXT);
				notes.Set("Low tide at noon");
				legends[1].Data = notes;
#pragma warning restore 618
				Assert.True(map.Document.Close());
				text = File.ReadAllText(map.File);
			}
			Assert.Contains("legend\t9\t1\tNotes\tLow tide at noon\n", text);
		}

		[Fact]
		public void Job19_Color_KeepsItsOpacityThroughTheHost()
		{
			TalviBex.Tools.Color color = new TalviBex.Tools.Color();
			// Opacity 128 must change the packed uiColor, so it differs from the value built from
			// the colour channels alone. Converting back keeps A 128 with R, G and B 1, 2, 3.
			color.Set(System.Drawing.Color.FromArgb(128, 1, 2, 3));
			Assert.NotEqual(0x00030201u, color.uiColor);
			System.Drawing.Color back = color;
			Assert.Equal(new[] { 128, 1, 2, 3 }, new int[] { back.A, back.R, back.G, back.B });
			// A uiColor whose top byte is zero reads back as fully opaque, 255, with the same red,
			// green and blue.
			System.Drawing.Color plain = new TalviBex.Tools.Color { uiColor = 0x00030201 };
			Assert.Equal(new[] { 255, 1, 2, 3 }, new int[] { plain.A, plain.R, plain.G, plain.B });
		}
	}
}
