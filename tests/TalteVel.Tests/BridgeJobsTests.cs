/*
 * Drives the example add-on through the bridge's exported entry points the way the host would:
 * mouse modes, the import filter, deported storage, virtual layers, map events and a few helpers.
 * The constructor swaps the process-wide manager pointer Module1.g_pMgr to one example manager,
 * created once and kept in a static. Dispose puts back the manager that was there before, so each
 * test leaves g_pMgr as it found it, whatever the test did to it. Listing reads the host's
 * newline-separated tables of modes, messages and storages by calling once for the size and once
 * to fill. Some tests build a bare manager by hand around a small defAddon subclass so that one
 * path runs in isolation.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using TalviBex;
using Xunit;

namespace TalteVel.Tests
{
	/// <summary>
	/// The host's extension points of an add-on: mouse modes, import filter, deported
	/// storage and virtual layers, through the bridge's entry points as the host calls them, with
	/// the example add-on (examples/ExampleAddon). The manager is one per process: each test puts
	/// the example's manager in place of Widget_Todo's, in the same collection, and gives it back.
	/// </summary>
	[Collection("Widget_Todo")]
	public unsafe class BridgeJobsTests : IDisposable
	{
		[DllImport("Xgo32.dll", EntryPoint = "XgoHost_OpenMap")]
		private static extern int XgoHost_OpenMap(string path);
		[DllImport("Xgo32.dll", EntryPoint = "XgoHost_CallMouseMode")]
		private static extern int XgoHost_CallMouseMode(int lModeID, int xgoMapID, uint wMsg, uint wParam, int lParam);
		[DllImport("Xgo32.dll", EntryPoint = "XgoHost_GetMouseModes")]
		private static extern int XgoHost_GetMouseModes(byte[] buffer, int size);
		[DllImport("Xgo32.dll", EntryPoint = "XgoHost_GetMessages")]
		private static extern int XgoHost_GetMessages(byte[] buffer, int size);
		[DllImport("Xgo32.dll", EntryPoint = "XgoHost_GetStorages")]
		private static extern int XgoHost_GetStorages(byte[] buffer, int size);

		/// <summary>
		/// Shape shared by the three host listing exports, so Listing can read any of them.
		/// </summary>
		private delegate int ListingFunction(byte[] buffer, int size);

		/// <summary>
		/// Example manager, created by the first test instance and reused by every later one, since
		/// xUnit builds a fresh instance of the class for each test.
		/// </summary>
		private static AddonManager* s_exampleManager;
		/// <summary>
		/// Manager that was current when this instance was built; Dispose restores it.
		/// </summary>
		private readonly AddonManager* m_formerManager;

		public BridgeJobsTests()
		{
			m_formerManager = Module1.g_pMgr;
			// Only the first instance creates the manager: the pointer is cleared and the
			// environment variable points at ExampleAddon.dll in the test output folder before
			// AddonManager_Create runs.
			if (s_exampleManager == null)
			{
				Module1.g_pMgr = null;
				Environment.SetEnvironmentVariable(Module1.AddonAssemblyVariable, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExampleAddon.dll"));
				s_exampleManager = Module1.AddonManager_Create();
			}
			// Every test starts with the example manager in place, even if an earlier test
			// replaced or cleared the pointer.
			Module1.g_pMgr = s_exampleManager;
		}

		public void Dispose()
		{
			// Restores the previous manager even when the test set g_pMgr to a hand-built manager
			// or to null.
			Module1.g_pMgr = m_formerManager;
		}

		[Fact]
		public void MouseDown_AtAPixelOfTheView_ReachesTheModeWithItsButtonAndMapPoint()
		{
			string[] modes = Listing(XgoHost_GetMouseModes);
			// The mode ID is the first tab-separated field of the last listed mode, the one
			// registered last.
			int mode = int.Parse(modes[modes.Length - 1].Split('\t')[0]);
			int map = XgoHost_OpenMap(WidgetTodoHost.CopySampleMap());
			// WM_RBUTTONDOWN at pixel 400, 300: the centre of the sample map's view is its point 1000, 1000.
			Assert.Equal(1, XgoHost_CallMouseMode(mode, map, 0x204u, 0x2u, (300 << 16) | 400));
			string[] messages = Listing(XgoHost_GetMessages);
			// The newest message, the last line of the listing, names the mode, the button, the
			// pixel and the map point.
			Assert.Equal(string.Format("Mode {0}: Right button down at 400,300 (map point 1000,1000)", mode), messages[messages.Length - 1]);
			Module1.XgoCloseMap(map);
		}

		[Fact]
		public void ImportedLine_ReachesTheFilter_AndTheObjectCountComesBack()
		{
			int map = XgoHost_OpenMap(WidgetTodoHost.CopySampleMap());
			// Init writes the filter's handle here through the pointer, and the later Import and
			// Close calls pass it back.
			int lParam = -1;
			IntPtr file = Marshal.StringToHGlobalAnsi("points.txt");
			Assert.Equal(1, Module1.Import_Filter_Init(map, (sbyte*)file.ToPointer(), &lParam));
			Marshal.FreeHGlobal(file);
			// The buffer starts zeroed, so the copied line is null-terminated; Import rewrites the
			// same buffer with its output record, which is read back up to the first zero byte.
			byte[] buffer = new byte[1024];
			byte[] line = Encoding.Default.GetBytes("Places;Stop;Hill Farm;1500;1800");
			Array.Copy(line, buffer, line.Length);
			fixed (byte* text = buffer)
			{
				Assert.Equal(1, Module1.Import_Filter_Import((sbyte*)text, lParam));
			}
			// The semicolon-separated input line comes back as a tab-separated object record
			// carrying the point 1500,1800 and the name Hill Farm.
			Assert.Equal("object\t0\t2\t2\t1500,1800\t2=Hill Farm", Encoding.Default.GetString(buffer, 0, Array.IndexOf(buffer, (byte)0)));
			// Closing with the same handle reports the number of imported lines as the newest host
			// message.
			Assert.Equal(1, Module1.Import_Filter_Close(1, lParam));
			string[] messages = Listing(XgoHost_GetMessages);
			Assert.Equal("1 points imported.", messages[messages.Length - 1]);
			Module1.XgoCloseMap(map);
		}

		[Fact]
		public void StorageRequests_ReachTheRegisteredDeportedStorage()
		{
			// The storage is found by its name, the text before the first tab of its listing line.
			Assert.Contains(Listing(XgoHost_GetStorages), storage => storage.StartsWith("Example notes\t"));
			uint size = 0;
			byte[] buffer = new byte[64];
			fixed (byte* value = buffer)
			{
				// The same request (1, 1, 3) is answered as text (1) but not in native form (0).
				Assert.Equal(1, Module1.Storage_GetText(1, 1, 3, &size, (sbyte*)value, (uint)buffer.Length, null));
				Assert.Equal(0, Module1.Storage_GetNative(1, 1, 3, &size, value, (uint)buffer.Length, null));
			}
		}

		[Fact]
		public void VirtualLayer_CreatedFromTheAddonsClass_AnswersTheHostsCallbacks()
		{
			int map = XgoHost_OpenMap(WidgetTodoHost.CopySampleMap());
			CDotNetVLayer* layer = Module1.VLayer_Create(map, 7, 2, 0u, 2, 2);
			Assert.True(layer != null);
			int list = Module1.XgoCreateNewList(map);
			// The layer draws its associated subtype 2.2: the stops Station and Hill Top.
			Assert.Equal(1, Module1.ProcessVLayerPass(layer, list, 0));
			// Both stops end up in the host's new list.
			Assert.Equal(2u, Module1.XgoNumberOfObjectsInList(map, list));
			IntPtr kind = Marshal.StringToHGlobalAnsi("Colour");
			IntPtr value = Marshal.StringToHGlobalAnsi("blue");
			// The property pair is passed as ANSI strings that are allocated for the call and
			// freed after it.
			Assert.True(Module1.SetVLayerPropertyPair(layer, (sbyte*)kind.ToPointer(), (sbyte*)value.ToPointer()));
			Marshal.FreeHGlobal(kind);
			Marshal.FreeHGlobal(value);
			byte[] buffer = new byte[16];
			fixed (byte* text = buffer)
			{
				// Property 0 is the colour just set: the call returns its length, 4 for "blue",
				// and writes its bytes into the buffer, which is why exactly 4 bytes are decoded.
				Assert.Equal(4u, Module1.GetVLayerPropertyValue(layer, 0, (sbyte*)text));
			}
			Assert.Equal("blue", Encoding.Default.GetString(buffer, 0, 4));
			Module1.VLayer_Destroy(layer);
			Module1.XgoCloseMap(map);
		}

		[Fact]
		public void VirtualLayerHitTestAndSelection_ReachTheLayerWithTheObjectOfTheHostsRecord()
		{
			int map = XgoHost_OpenMap(WidgetTodoHost.CopySampleMap());
			CDotNetVLayer* layer = Module1.VLayer_Create(map, 7, 2, 0u, 2, 2);
			// The stop Hill Top (ID 13) is at map point 1000,2000.
			sbyte* hillTopRecord = Module1.XgoLoadObject(map, Module1.XgoGetObjectFromID(map, 13));
			GEOPOINT hillTop = default(GEOPOINT);
			hillTop.Set(1000, 2000);
			Point pixel = Point.Empty;
			// The map point is converted to a view pixel so the hit tests can be placed in screen
			// terms around the stop.
			Module1.XgoMapToScreen(map, ref hillTop, ref pixel);
			// A click 2 pixels right of the stop hits it and one 8 pixels right misses, so the
			// layer's hit tolerance lies between those distances.
			Assert.Equal(1, Module1.HitTestVLayer(layer, hillTopRecord, new tagPOINT { x = pixel.X + 2, y = pixel.Y }));
			Assert.Equal(0, Module1.HitTestVLayer(layer, hillTopRecord, new tagPOINT { x = pixel.X + 8, y = pixel.Y }));
			// A 10-pixel box centred on the stop selects it; a box starting 5 pixels to its right
			// does not.
			Assert.Equal(1, Module1.SelectVLayerObjectsInRect(layer, hillTopRecord, new tagRECT { left = pixel.X - 5, top = pixel.Y - 5, right = pixel.X + 5, bottom = pixel.Y + 5 }, 0));
			Assert.Equal(0, Module1.SelectVLayerObjectsInRect(layer, hillTopRecord, new tagRECT { left = pixel.X + 5, top = pixel.Y, right = pixel.X + 50, bottom = pixel.Y + 5 }, 0));
			Module1.VLayer_Destroy(layer);
			Module1.XgoCloseMap(map);
		}

		[Fact]
		public void VirtualLayerLegend_IsDrawnOnTheHostsDeviceContext()
		{
			// No map is opened here: the legend is drawn from the layer alone.
			CDotNetVLayer* layer = Module1.VLayer_Create(1, 7, 2, 0u, 2, 2);
			using (Bitmap bitmap = new Bitmap(20, 10))
			{
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					// The raw device context is what the host hands over; it is released before
					// the Graphics is disposed and before the pixels are read.
					IntPtr hDC = graphics.GetHdc();
					Assert.Equal(1, Module1.DrawVLayer(layer, (HDC__*)hDC.ToPointer(), new tagRECT { right = 10, bottom = 10 }));
					graphics.ReleaseHdc(hDC);
				}
				// The legend fills the host's rectangle in the layer's colour, and only it.
				Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(5, 5).ToArgb());
				// A new 32-bit ARGB bitmap starts fully transparent, so alpha 0 at x = 15 shows
				// that nothing was drawn outside the 10 by 10 rectangle.
				Assert.Equal(0, bitmap.GetPixel(15, 5).A);
			}
			Module1.VLayer_Destroy(layer);
		}

		[Fact]
		public void VirtualLayerEditor_OpenedThroughTheSdk_ReachesTheAddonsLayer_AsItsParametersDo()
		{
			IXgoApi api = TalteVel.ApiManager.GetXgoApi();
			global::ValtaVo.ValtaVo.Data.Document document = new global::ValtaVo.ValtaVo.Application(api).Documents.Open(WidgetTodoHost.CopySampleMap());
			// The SDK adds a label layer under class Places and returns its ID, which the host
			// side reuses below.
			uint id = document.Classes["Places"].Subclasses.AddLayer("Stops drawn", global::ValtaVo.ValtaVo.Data.VirtualLayer.LayerKind.Label, 2, 2);
			// The host's part: the add-on's layer of the virtual layer, handed to the host.
			CDotNetVLayer* layer = Module1.VLayer_Create(document.ID.val, (int)id, 2, 0u, 2, 2);
			// Registering the layer with the host lets the SDK's editor call reach this add-on
			// layer.
			XgoHost.HostLayers.Add(document.ID.val, 2, (int)id, layer);
			bool edited = false;
			// AnswerDialogs runs OpenEditor and answers the editor dialog it opens: the colour
			// field is set to blue and OK is pressed.
			WidgetTodoHost.AnswerDialogs(new Action<Form>[] { delegate (Form dialog)
			{
				WidgetTodoHost.Field(dialog, "textColour").Text = "blue";
				WidgetTodoHost.Click(dialog, "OK");
			} }, delegate { edited = document.Classes["Places"].Subclasses[id].GetLayer().OpenEditor(1); });
			Assert.True(edited);
			GEOVALUE parameters = new GEOVALUE(VALUE_KIND.TEXT);
			// The parameters read back through the API are those the editor stored.
			Assert.True(api.VLayer_GetParameters(document.ID, 2, (ushort)id, 1, ref parameters));
			Assert.Equal("blue", (string)parameters);
			parameters.Set("no colour");
			// The text "no colour" is refused by SetParameters.
			Assert.False(api.VLayer_SetParameters(document.ID, 2, (ushort)id, 1, parameters));
			// The host entry is removed before the layer is destroyed, so the host's table never
			// holds a freed layer.
			XgoHost.HostLayers.Remove(layer);
			Module1.VLayer_Destroy(layer);
			document.Close();
		}

		[Fact]
		public void OnlyMessages0x200To0x20AAreMouseEvents_WithTheirButton()
		{
			// 0x1FF and 0x20B, just outside the range, are refused, and 0x20A, its top end, is
			// accepted.
			Assert.False(Module1.IsMouseEvent(0x1FFu));
			Assert.False(Module1.IsMouseEvent(0x20Bu));
			Assert.True(Module1.IsMouseEvent(0x20Au));
			// 0x206 (right double-click) gives Right and 0x208 (middle button up) gives Middle,
			// while 0x20A (wheel) has no button.
			Assert.Equal(MouseButtons.Right, Module1.GetMouseButtonFromMessage(0x206u));
			Assert.Equal(MouseButtons.Middle, Module1.GetMouseButtonFromMessage(0x208u));
			Assert.Equal(MouseButtons.None, Module1.GetMouseButtonFromMessage(0x20Au));
		}

		[Fact]
		public void ModeListWithABadEntry_RegistersNoMode()
		{
			int modesBefore = Listing(XgoHost_GetMouseModes).Length;
			CountingMouseMode good = new CountingMouseMode();
			BadModesAddon addon = new BadModesAddon(new ArrayList { good, "not a mode" });
			// A bare manager is built by hand: 20 bytes whose first int holds a handle to a 4-byte
			// root, with this add-on set into its slot 0.
			AddonManager* manager = (AddonManager*)Module1.@new(20u);
			*(int*)manager = (int)Module1.AllocAddonHandle((AddonRoot*)Module1.@new(4u));
			Module1.SetAddonTarget(Module1.GetAddonSlot0(manager), addon);
			// One non-mode entry fails the whole registration: the host's mode count is unchanged,
			// and the valid mode, listed before the bad one, never received an ID.
			Assert.False(Module1.RegisterMouseModes(manager));
			Assert.Equal(modesBefore, Listing(XgoHost_GetMouseModes).Length);
			Assert.Equal(0, good.ID);
		}

		[Fact]
		public void EndOfRedraw_ReachesTheAddonsMapObserver()
		{
			RedrawnAddon addon = new RedrawnAddon();
			// This test leaves g_pMgr on its own hand-built manager; Dispose puts the former one
			// back.
			Module1.g_pMgr = (AddonManager*)Module1.@new(20u);
			*(int*)Module1.g_pMgr = (int)Module1.AllocAddonHandle((AddonRoot*)Module1.@new(4u));
			Module1.SetAddonTarget(Module1.GetAddonSlot0(Module1.g_pMgr), addon);
			Assert.Equal(1, Module1.Addon_OnMapEvent(Module1.MAPEVENT_ENDREDRAW, 5));
			GEOMAP endOfRedraw = addon.EndOfRedraw;
			// The map ID 5 given to the event reaches OnEndRedrawMap as the GEOMAP's val.
			Assert.Equal(5, endOfRedraw.val);
		}

		[Fact]
		public void EntryPoints_Return0_BeforeTheManagerExists()
		{
			// With no manager, each entry point returns 0 or null.
			Module1.g_pMgr = null;
			int lParam = 0;
			uint size = 0;
			Assert.Equal(0, Module1.Import_Filter_Init(1, null, &lParam));
			Assert.Equal(0, Module1.Storage_GetText(1, 1, 3, &size, null, 0u, null));
			Assert.Equal(0, Module1.GCMouseMode_Proc_0(1, null, 0x201u, 0x1u, 0));
			Assert.True(Module1.VLayer_Create(1, 7, 2, 0u, 2, 2) == null);
		}

		[Fact]
		public void BoxedValueSlot_GivesTheValueThatItsHandleHolds()
		{
			GCHandle handle = GCHandle.Alloc(42);
			// The slot is a 32-bit int, so IntPtr.ToInt32 throws if the handle's value does not
			// fit.
			int slot = GCHandle.ToIntPtr(handle).ToInt32();
			Assert.Equal(42, Module1.GetBoxedValue((CrtImplementationDetails.BoxedRoot*)&slot));
			handle.Free();
		}

		private static string[] Listing(ListingFunction function)
		{
			// The first call, with no buffer, returns the size needed and the second fills it. The
			// last byte is dropped as a terminator, so a size of 12 decodes 11 bytes, which are
			// split on newlines with empty lines removed.
			int size = function(null, 0);
			byte[] buffer = new byte[size];
			function(buffer, size);
			return Encoding.Default.GetString(buffer, 0, size - 1).Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
		}

		/// <summary>
		/// Add-on whose mode list is whatever the test passes, so the list can hold entries that
		/// are not IMouseMode.
		/// </summary>
		private class BadModesAddon : defAddon
		{
			private readonly ArrayList m_modes;

			public BadModesAddon(ArrayList modes)
			{
				m_modes = modes;
			}

			public override ArrayList GetMouseModes()
			{
				return m_modes;
			}
		}

		/// <summary>
		/// Add-on that records the map of the last end-of-redraw event.
		/// </summary>
		private class RedrawnAddon : defAddon
		{
			public GEOMAP EndOfRedraw;

			public override void OnEndRedrawMap(GEOMAP gcMapID)
			{
				EndOfRedraw = gcMapID;
			}
		}

		/// <summary>
		/// Mode that only keeps the ID it is given; an ID still at 0 shows that SetID was never
		/// called.
		/// </summary>
		private class CountingMouseMode : IMouseMode
		{
			public int ID;

			public MouseAcceptedEvents AcceptedEvents { get { return MouseAcceptedEvents.WantLButton; } }
			public bool IsMetaMode { get { return false; } }
			public void SetID(int iMouseID) { ID = iMouseID; }
			public bool Init() { return true; }
			public bool IsActivable(GEOMAP mapInUse, int iFormerMode) { return true; }
			public bool Start(GEOMAP mapInUse, int iFormerMode) { return true; }
			public bool End(GEOMAP mapInUse, int iNewMode) { return true; }
			public bool ActivatedMapChanging(GEOMAP mapConcerned) { return true; }
			public Cursor GetCursor() { return null; }
			public void MouseDown(MouseModeEventArgs e) { }
			public void MouseUp(MouseModeEventArgs e) { }
			public void MouseMove(MouseModeEventArgs e) { }
			public void MouseDoubleClick(MouseModeEventArgs e) { }
			public void MouseWheel(MouseModeEventArgs e) { }
		}
	}
}
