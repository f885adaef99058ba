// Stand-in for the host program (the GIS desktop that loads the bridge): the short start that does
// the host's part. It loads an add-on through the bridge's entry points (AddonManager_Create, which
// runs the add-on's Initialize), opens the map file through the host stand-in (libXgo32.so), passes
// the user's actions to the add-on as the host would, prints what the host would show (the widgets
// and menu items that the add-on registered, its messages, the text of its widget) and writes the
// map back. At the end it closes the map and calls the add-on's Close.
//
//   XgoHost.exe <map file> <add-on dll> [action ...]
//
// The actions come from the arguments after the add-on, one per argument, or else from standard
// input, one per line:
//   open                 open the map file (the add-on's widget gets a panel for it)
//   activate             activate the map
//   loaded               the map's objects are loaded
//   redraw               redraw the map (the add-on hears the redraw, then its end)
//   delete <objectID>    delete an object of the map (the add-on may refuse)
//   menu <id>            select a menu command (its state first, as the host shows its menu:
//                        a greyed command is not run)
//   widget               show the text of the map's widget
//   widget-link <link>   click a link of the widget (its msg, e.g. add, up-<title>)
//   widget-config        edit the widget's configuration
//   save                 write the map back to its file
//   close                close the map (written back when changed)
//   select <objectID> ...
//                        select these objects of the map (the selection is replaced)
//   mouse <mode> down|up|dblclick <x> <y> [left|right|middle]
//   mouse <mode> move <x> <y>, mouse <mode> wheel <x> <y> <delta>
//                        a mouse message in the map's view, at pixel x, y, to the mode with
//                        that ID (the ID the host gave when the add-on added the mode); without
//                        the ID, to the mode in use (the one the add-on put in use)
//   mouse <mode> init|activable|start|end|mapchanging|cursor
//                        the host's own messages to the mode
//   import <file>        import the file through the add-on's import filter
//   export <file> [list <ID> | query <ID>]
//                        export the map (or a named list or stored query of it) to the file
//                        through the add-on's export filter
//   answer <value>       the user's answer to the next common dialog that the add-on opens (a
//                        colour #RRGGBB, a file name, a folder) or to the host's colour control
//   storage native|text|validate <objectID> <fieldID>
//                        ask the add-on's deported storage for an object's field
//   layer create <layerID> <type> <associated type> <associated subtype>
//                        create a virtual layer of the add-on's layer class
//   layer passes | layer draw <pass> | layer properties | layer set <kind> <value> | layer destroy
//                        the host's calls to that layer
//   layer hit <objectID> <x> <y> | layer select <objectID> <left> <top> <right> <bottom>
//                        ask the layer whether the object is at that pixel, or in that rectangle
//   layer legend <width> <height>
//                        the layer draws its legend on a bitmap's device context
//   layer property <theme kind> <class> <property ID>
//                        ask the layer for a theme property
//   layer classify <fieldID> <kind> <classes> <method>
//                        give the layer a classification of a field, then list its classifications
// While a dialog of the add-on is open, the next actions fill it as a user would:
//   set <field> <value>  type a text field, tick a box (1 or 0), set a number, or choose an
//                        item of a list by its text, also in the host's filter and class
//                        pickers (their items are shown when the dialog opens; a class is
//                        Type, Type/Subtype or Type/Subtype/Field), or a row of a grid by its
//                        cells shown (e.g. Places/Town)
//   click <control>      press a button by its name or its text (OK, Yes, No ...), or click any
//                        other control by its name (the mouse goes down on it, then it is clicked)
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using TalviBex;

namespace XgoHost
{
	internal static class Program
	{
		[STAThread]
		private static int Main(string[] args)
		{
			if (args.Length < 2)
			{
				Console.Error.WriteLine("Usage: XgoHost.exe <map file> <add-on dll> [action ...]");
				Console.Error.WriteLine("Without actions in the arguments, they are read from standard input, one per line.");
				return 2;
			}
			List<string> actions = null;
			if (args.Length > 2)
			{
				actions = new List<string>();
				for (int i = 2; i < args.Length; i++)
				{
					actions.Add(args[i]);
				}
			}
			Host host = new Host(Path.GetFullPath(args[0]), Path.GetFullPath(args[1]), actions, Console.In, Console.Out);
			return host.Run();
		}
	}

	/// <summary>
	/// The host's side: its own calls to the host stand-in (xgo_host.h), the bridge's entry points,
	/// and what it shows.
	/// </summary>
	internal class Host
	{
		[DllImport("Xgo32.dll", EntryPoint = "XgoHost_OpenMap")]
		private static extern int XgoHost_OpenMap(string path);
		[DllImport("Xgo32.dll", EntryPoint = "XgoHost_SaveMap")]
		private static extern int XgoHost_SaveMap(int map, string path);
		[DllImport("Xgo32.dll", EntryPoint = "XgoHost_GetMenus")]
		private static extern int XgoHost_GetMenus(byte[] buffer, int size);
		[DllImport("Xgo32.dll", EntryPoint = "XgoHost_GetWidgets")]
		private static extern int XgoHost_GetWidgets(byte[] buffer, int size);
		[DllImport("Xgo32.dll", EntryPoint = "XgoHost_GetMessages")]
		private static extern int XgoHost_GetMessages(byte[] buffer, int size);
		[DllImport("Xgo32.dll", EntryPoint = "XgoHost_GetMouseModes")]
		private static extern int XgoHost_GetMouseModes(byte[] buffer, int size);
		[DllImport("Xgo32.dll", EntryPoint = "XgoHost_CallMouseMode")]
		private static extern int XgoHost_CallMouseMode(int lModeID, int xgoMapID, uint wMsg, uint wParam, int lParam);
		[DllImport("Xgo32.dll", EntryPoint = "XgoHost_GetImportFilters")]
		private static extern int XgoHost_GetImportFilters(byte[] buffer, int size);
		[DllImport("Xgo32.dll", EntryPoint = "XgoHost_ImportLine")]
		private static extern int XgoHost_ImportLine(int xgoMap, string szLine);
		[DllImport("Xgo32.dll", EntryPoint = "XgoHost_GetStorages")]
		private static extern int XgoHost_GetStorages(byte[] buffer, int size);
		[DllImport("Xgo32.dll", EntryPoint = "XgoHost_GetExportFilters")]
		private static extern int XgoHost_GetExportFilters(byte[] buffer, int size);
		[DllImport("Xgo32.dll", EntryPoint = "XgoHost_SetAnswer")]
		private static extern int XgoHost_SetAnswer(string szAnswer);
		[DllImport("Xgo32.dll", EntryPoint = "XgoHost_TakeAnswer")]
		private static extern int XgoHost_TakeAnswer(byte[] buffer, int size);

		private delegate int ListingFunction(byte[] buffer, int size);

		private readonly string m_strMapFile;
		private readonly string m_strAddonFile;
		private readonly List<string> m_actions;
		private readonly TextReader m_input;
		private readonly TextWriter m_output;
		private int m_nextAction;
		private int m_map;
		private int m_menusShown;
		private int m_messagesShown;
		private int m_mouseModesShown;
		private int m_mouseModeInUse;
		private int m_importFiltersShown;
		private int m_storagesShown;
		private int m_exportFiltersShown;
		private string m_selectionShown = "";
		private unsafe CDotNetVLayer* m_layer;
		private readonly Dictionary<string, int> m_widgetRefreshesShown = new Dictionary<string, int>();
		private Timer m_dialogTimer;
		private Form m_lastDialog;
		private readonly List<Form> m_windowsShown = new List<Form>();

		/// <summary>
		/// actions: the user's actions, or null to read them from input, one per line.
		/// </summary>
		public Host(string strMapFile, string strAddonFile, List<string> actions, TextReader input, TextWriter output)
		{
			m_strMapFile = strMapFile;
			m_strAddonFile = strAddonFile;
			m_actions = actions;
			m_input = input;
			m_output = output;
		}

		/// <summary>
		/// Loads the add-on, runs the actions, closes the map and the add-on. 0 when the add-on was
		/// loaded and initialised.
		/// </summary>
		public unsafe int Run()
		{
			if (!LoadAddon())
			{
				return 1;
			}
			string action;
			while ((action = NextAction()) != null)
			{
				Execute(action);
			}
			if (m_layer != null)
			{
				Execute("layer destroy");
			}
			if (m_map != 0)
			{
				Execute("close");
			}
			m_output.WriteLine("Add-on closed: Close returned {0}", Module1.Addon_Close());
			return 0;
		}

		/// <summary>
		/// Names the add-on to the bridge and creates its manager, which loads it and runs its
		/// Initialize. True when it is loaded and initialised.
		/// </summary>
		public unsafe bool LoadAddon()
		{
			Environment.SetEnvironmentVariable(Module1.AddonAssemblyVariable, m_strAddonFile);
			AddonManager* manager = Module1.AddonManager_Create();
			if (manager == null || !Module1.HasAddon(manager) || Module1.HasLoadStageErrors(Module1.GetAddonLoaderLog()))
			{
				m_output.WriteLine("The add-on {0} could not be loaded (see the load log).", m_strAddonFile);
				return false;
			}
			bool initialized = Module1.IsAddonManagerFlagSet(manager);
			m_output.WriteLine("Add-on loaded: {0}; Initialize {1}", Path.GetFileName(m_strAddonFile), initialized ? "succeeded" : "returned 0");
			ShowHostChanges();
			return initialized;
		}

		/// <summary>
		/// Runs one action of the user and shows what changed in the host.
		/// </summary>
		public unsafe void Execute(string action)
		{
			action = action.Trim();
			if (action.Length == 0 || action.StartsWith("#"))
			{
				return;
			}
			m_output.WriteLine("> {0}", action);
			string argument = "";
			string verb = action;
			int space = action.IndexOf(' ');
			if (space > 0)
			{
				verb = action.Substring(0, space);
				argument = action.Substring(space + 1).Trim();
			}
			if (verb != "open" && m_map == 0 && verb != "menu" && verb != "mouse" && verb != "answer")
			{
				m_output.WriteLine("No map is open.");
				return;
			}
			switch (verb)
			{
				case "open":
					OpenMap();
					break;
				case "activate":
					Module1.XgoActivateMap(m_map);
					Module1.Addon_OnMapEvent(Module1.MAPEVENT_ACTIVATE, m_map);
					m_output.WriteLine("Map {0} activated.", m_map);
					break;
				case "loaded":
					Module1.Addon_OnMapEvent(Module1.MAPEVENT_OBJECTSLOADED, m_map);
					m_output.WriteLine("Objects of map {0} loaded.", m_map);
					break;
				case "redraw":
					Module1.Addon_OnMapEvent(Module1.MAPEVENT_REDRAW, m_map);
					Module1.Addon_OnMapEvent(Module1.MAPEVENT_ENDREDRAW, m_map);
					m_output.WriteLine("Map {0} redrawn.", m_map);
					break;
				case "delete":
					DeleteObject(argument);
					break;
				case "menu":
					ushort menuID;
					if (!ushort.TryParse(argument, out menuID))
					{
						m_output.WriteLine("menu takes a menu ID.");
						break;
					}
					int state = Module1.Addon_OnInitMenu(menuID);
					bool greyed = (state & (int)MENU_STATUS.DISABLED) != 0;
					m_output.WriteLine("Menu {0} is {1}.", menuID, greyed ? "greyed: not run" : (state & (int)MENU_STATUS.CHECKED) != 0 ? "checked" : "enabled");
					if (greyed)
					{
						break;
					}
					int handled = 0;
					RunDialogs(delegate { handled = Module1.Addon_OnSelectMenu(menuID); });
					m_output.WriteLine(handled != 0 ? "Menu {0} handled by the add-on." : "Menu {0} not handled by the add-on.", menuID);
					break;
				case "widget":
					ShowWidget();
					break;
				case "widget-link":
					RunDialogs(delegate { ClickLink(argument); });
					break;
				case "widget-config":
					RunDialogs(delegate { Module1.Widget_EditParam(m_map); });
					ShowWidget();
					break;
				case "save":
					m_output.WriteLine(XgoHost_SaveMap(m_map, null) != 0 ? "Map written to {0}." : "Map not written to {0}.", m_strMapFile);
					break;
				case "close":
					CloseMap();
					break;
				case "select":
					SelectObjects(argument);
					break;
				case "mouse":
					MouseMessage(argument);
					break;
				case "import":
					ImportFile(argument);
					break;
				case "export":
					RunDialogs(delegate { ExportMap(argument); });
					break;
				case "answer":
					XgoHost_SetAnswer(argument);
					break;
				case "storage":
					AskStorage(argument);
					break;
				case "layer":
					LayerCall(argument);
					break;
				case "set":
				case "click":
					m_output.WriteLine("No dialog is open.");
					break;
				default:
					m_output.WriteLine("Unknown action: {0}", verb);
					break;
			}
			ShowHostChanges();
		}

		/// <summary>
		/// Opens the map file; the add-on hears that it is open, that its objects are loaded and
		/// that it is active, and its widget gets a panel for the map, shown expanded.
		/// </summary>
		private unsafe void OpenMap()
		{
			if (m_map != 0)
			{
				m_output.WriteLine("The map is already open.");
				return;
			}
			m_map = XgoHost_OpenMap(m_strMapFile);
			if (m_map == 0)
			{
				m_output.WriteLine("The map file {0} could not be opened.", m_strMapFile);
				return;
			}
			m_output.WriteLine("Map opened: {0} (map {1})", m_strMapFile, m_map);
			Module1.Addon_OnMapEvent(Module1.MAPEVENT_OPEN, m_map);
			Module1.Addon_OnMapEvent(Module1.MAPEVENT_OBJECTSLOADED, m_map);
			Module1.XgoActivateMap(m_map);
			Module1.Addon_OnMapEvent(Module1.MAPEVENT_ACTIVATE, m_map);
			if (Module1.Widget_Add(m_map) != 0)
			{
				Module1.Widget_Show(m_map, 1, 1);
				ShowWidget();
			}
		}

		/// <summary>
		/// Closes the map unless the add-on refuses; it is written back to its file when changed.
		/// </summary>
		private unsafe void CloseMap()
		{
			if (Module1.Addon_OnMapEvent(Module1.MAPEVENT_BEGINCLOSE, m_map) != 0)
			{
				m_output.WriteLine("The add-on refuses to close the map.");
				return;
			}
			Module1.Addon_OnMapEvent(Module1.MAPEVENT_CLOSE, m_map);
			Module1.Widget_Remove(m_map);
			bool closed = Module1.XgoCloseMap(m_map) != 0;
			m_output.WriteLine(closed ? "Map {0} written back and closed." : "Map {0} could not be written back.", m_map);
			if (closed)
			{
				m_map = 0;
			}
		}

		// The host's mouse mode messages (the bridge's Module1.MM_*) and the window messages.
		private static readonly Dictionary<string, uint> s_mouseModeMessages = new Dictionary<string, uint>
		{
			{ "init", Module1.MM_INIT }, { "activable", Module1.MM_ISACTIVABLE }, { "start", Module1.MM_START },
			{ "end", Module1.MM_END }, { "mapchanging", Module1.MM_ACTIVATEDMAPCHANGING }, { "cursor", Module1.WM_SETCURSOR }
		};
		private static readonly Dictionary<string, uint> s_mouseMessages = new Dictionary<string, uint>
		{
			{ "move", 0x200u }, { "down", 0x201u }, { "up", 0x202u }, { "dblclick", 0x203u }, { "wheel", 0x20Au }
		};

		/// <summary>
		/// A message to a mouse mode, as the host sends it while the mode is in use: a mouse message
		/// carries the pixel position in lParam and the buttons (or the wheel delta) in wParam; the
		/// other button messages are 3 and 6 past the left button's.
		/// </summary>
		private void MouseMessage(string argument)
		{
			string[] words = argument.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			int mode;
			uint wMsg;
			uint wParam = 0;
			int lParam = 0;
			if (words.Length > 0 && !int.TryParse(words[0], out mode))
			{
				// No ID: the mode in use.
				List<string> withMode = new List<string>(words);
				withMode.Insert(0, Module1.XgoGetMouseMode().ToString());
				words = withMode.ToArray();
			}
			if (words.Length < 2 || !int.TryParse(words[0], out mode))
			{
				m_output.WriteLine("mouse takes a mode ID and a message.");
				return;
			}
			if (s_mouseModeMessages.TryGetValue(words[1], out wMsg))
			{
				// wParam: the former mode for activable and start, the new mode for end.
			}
			else if (s_mouseMessages.TryGetValue(words[1], out wMsg))
			{
				int x;
				int y;
				if (words.Length < 4 || !int.TryParse(words[2], out x) || !int.TryParse(words[3], out y))
				{
					m_output.WriteLine("mouse {0} takes x and y.", words[1]);
					return;
				}
				lParam = (x & 0xFFFF) | (y << 16);
				string extra = words.Length > 4 ? words[4] : "left";
				if (wMsg == 0x20Au)
				{
					int delta;
					int.TryParse(extra, out delta);
					wParam = (uint)(delta << 16);
				}
				else if (wMsg != 0x200u)
				{
					uint button = extra == "right" ? 3u : extra == "middle" ? 6u : 0u;
					wMsg += button;
					wParam = button == 0u ? 0x1u : button == 3u ? 0x2u : 0x10u;
				}
			}
			else
			{
				m_output.WriteLine("Unknown mouse message: {0}", words[1]);
				return;
			}
			int answer = XgoHost_CallMouseMode(mode, m_map, wMsg, wParam, lParam);
			m_output.WriteLine("Mouse mode {0} answers {1} to {2} (0x{3:X}).", mode, answer, words[1], wMsg);
		}

		/// <summary>
		/// The user selects objects of the map (by their IDs), as a click in the map does.
		/// </summary>
		private void SelectObjects(string argument)
		{
			Module1.XgoClearSelection(m_map);
			foreach (string word in argument.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
			{
				int objectID;
				int xgoObject = int.TryParse(word, out objectID) ? Module1.XgoGetObjectFromID(m_map, objectID) : 0;
				if (xgoObject == 0 || Module1.XgoAddObjectToSelection(m_map, xgoObject) == 0)
				{
					m_output.WriteLine("No object {0} in the map.", word);
				}
			}
			m_output.WriteLine("{0} objects selected.", Module1.XgoNumberOfSelectedObjects(m_map));
		}

		/// <summary>
		/// Imports a file through the add-on's import filter: each line of the file goes to the
		/// filter, which gives back the host's object line, and the host adds the object. At the
		/// end the filter hears how many objects were imported.
		/// </summary>
		private unsafe void ImportFile(string file)
		{
			if (!File.Exists(file))
			{
				m_output.WriteLine("No file {0}.", file);
				return;
			}
			int lParam = 0;
			IntPtr ansiFile = Marshal.StringToHGlobalAnsi(Path.GetFullPath(file));
			int started;
			try
			{
				started = Module1.Import_Filter_Init(m_map, (sbyte*)ansiFile.ToPointer(), &lParam);
			}
			finally
			{
				Marshal.FreeHGlobal(ansiFile);
			}
			if (started == 0)
			{
				m_output.WriteLine("The add-on's import filter does not start for {0}.", file);
				return;
			}
			int imported = 0;
			byte[] buffer = new byte[4096];
			foreach (string line in File.ReadAllLines(file, Encoding.Default))
			{
				byte[] bytes = Encoding.Default.GetBytes(line);
				int length = Math.Min(bytes.Length, buffer.Length - 1);
				Array.Copy(bytes, buffer, length);
				buffer[length] = 0;
				int going;
				fixed (byte* text = buffer)
				{
					going = Module1.Import_Filter_Import((sbyte*)text, lParam);
				}
				if (going == 0)
				{
					m_output.WriteLine("The import filter stops at line: {0}", line);
					break;
				}
				string objectLine = Encoding.Default.GetString(buffer, 0, Array.IndexOf(buffer, (byte)0));
				if (objectLine.Length > 0)
				{
					int xgoObject = XgoHost_ImportLine(m_map, objectLine);
					m_output.WriteLine(xgoObject != 0 ? "Imported: {0}" : "Not an object of the map: {0}", objectLine.Replace('\t', ' '));
					imported += xgoObject != 0 ? 1 : 0;
				}
			}
			m_output.WriteLine("Import closed with {0} objects: the filter answers {1}.", imported, Module1.Import_Filter_Close(imported, lParam));
		}

		/// <summary>
		/// Exports the map, or a named list or stored query of it, to a file through the add-on's
		/// export filter as the host's export dialog does: Init with the record of the export,
		/// Execute once when the filter walks the objects itself (else once per object), End.
		/// </summary>
		private unsafe void ExportMap(string argument)
		{
			string[] words = argument.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			int iteratorID = -1;
			if (words.Length != 1 && (words.Length != 3 || (words[1] != "list" && words[1] != "query") || !int.TryParse(words[2], out iteratorID)))
			{
				m_output.WriteLine("export takes a file, then list <ID> or query <ID> for a part of the map.");
				return;
			}
			string[] filters = Listing(XgoHost_GetExportFilters);
			if (filters.Length == 0)
			{
				m_output.WriteLine("The add-on has no export filter.");
				return;
			}
			string[] filter = filters[0].Split('\t');
			int iteratorKind = words.Length == 1 ? (int)ITERATOR_KIND.ALLOBJECTS : words[1] == "list" ? (int)ITERATOR_KIND.LISTS : (int)ITERATOR_KIND.QUERIES;
			int iterator = Module1.XgoIterator_Create(m_map, (ushort)iteratorKind, iteratorID);
			int steps = filter[2] == "1" ? 1 : Module1.XgoIterator_GetCount(iterator);
			Module1.XgoIterator_Destroy(iterator);
			// The record that the bridge reads, in the host's 32-bit memory: map, ANSI file name,
			// iterator kind and ID.
			byte[] name = Encoding.Default.GetBytes(Path.GetFullPath(words[0]) + "\0");
			int* record = (int*)Module1.@new(16u);
			byte* file = (byte*)Module1.@new((uint)name.Length);
			Marshal.Copy(name, 0, new IntPtr(file), name.Length);
			record[0] = m_map;
			record[1] = (int)file;
			record[2] = iteratorKind;
			record[3] = iteratorID;
			int answer = Module1.Export_Filter_Execute(Module1.EXPORTFILTER_INIT, (int)record);
			int executed = 0;
			for (; answer != 0 && executed < steps; executed++)
			{
				answer = Module1.Export_Filter_Execute(Module1.EXPORTFILTER_EXECUTE, 0);
			}
			if (executed == 0 && answer == 0)
			{
				m_output.WriteLine("The export filter \"{0}\" does not start for {1}.", filter[0], words[0]);
			}
			else
			{
				m_output.WriteLine("Export through \"{0}\" to {1}: Execute {2} times, answers {3}; End answers {4}.", filter[0], words[0], executed, answer, Module1.Export_Filter_Execute(Module1.EXPORTFILTER_END, 0));
			}
			Module1.delete(file);
			Module1.delete(record);
		}

		/// <summary>
		/// Asks the add-on's deported storage for an object's field, as the host does when it shows
		/// or checks the field.
		/// </summary>
		private unsafe void AskStorage(string argument)
		{
			string[] words = argument.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			int objectID;
			int fieldID;
			if (words.Length < 3 || !int.TryParse(words[1], out objectID) || !int.TryParse(words[2], out fieldID))
			{
				m_output.WriteLine("storage takes native, text or validate, an object ID and a field ID.");
				return;
			}
			int xgoObject = Module1.XgoGetObjectFromID(m_map, objectID);
			uint size = 0;
			byte[] buffer = new byte[1024];
			int answer;
			fixed (byte* value = buffer)
			{
				switch (words[0])
				{
					case "native":
						answer = Module1.Storage_GetNative(m_map, xgoObject, fieldID, &size, value, (uint)buffer.Length, null);
						break;
					case "text":
						answer = Module1.Storage_GetText(m_map, xgoObject, fieldID, &size, (sbyte*)value, (uint)buffer.Length, null);
						break;
					case "validate":
						answer = Module1.Storage_Validate(m_map, null, null);
						break;
					default:
						m_output.WriteLine("Unknown storage request: {0}", words[0]);
						return;
				}
			}
			m_output.WriteLine("Deported storage answers {0} to {1} for object {2}, field {3}.", answer, words[0], objectID, fieldID);
		}

		/// <summary>
		/// The host's calls to a virtual layer of the add-on's layer class.
		/// </summary>
		private unsafe void LayerCall(string argument)
		{
			string[] words = argument.Split(new char[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
			string call = words.Length > 0 ? words[0] : "";
			if (call != "create" && m_layer == null)
			{
				m_output.WriteLine("No virtual layer: layer create <layerID> <type> <associated type> <associated subtype>.");
				return;
			}
			switch (call)
			{
				case "create":
					string[] numbers = argument.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
					int layerID;
					ushort type, associatedType, associatedSubType;
					if (numbers.Length < 5 || !int.TryParse(numbers[1], out layerID) || !ushort.TryParse(numbers[2], out type)
						|| !ushort.TryParse(numbers[3], out associatedType) || !ushort.TryParse(numbers[4], out associatedSubType))
					{
						m_output.WriteLine("layer create takes a layer ID, a type, an associated type and subtype.");
						return;
					}
					if (m_layer != null)
					{
						HostLayers.Remove(m_layer);
						Module1.VLayer_Destroy(m_layer);
					}
					m_layer = Module1.VLayer_Create(m_map, layerID, type, 0u, associatedType, associatedSubType);
					HostLayers.Add(m_map, type, layerID, m_layer);
					m_output.WriteLine(m_layer != null ? "Virtual layer {0} created." : "The add-on has no virtual layer ({0} not created).", layerID);
					break;
				case "passes":
					m_output.WriteLine("The layer draws in {0} passes.", Module1.GetVLayerPassCount(m_layer));
					break;
				case "draw":
					short pass;
					short.TryParse(words.Length > 1 ? words[1] : "0", out pass);
					int list = Module1.XgoCreateNewList(m_map);
					int drawn = Module1.ProcessVLayerPass(m_layer, list, pass);
					m_output.WriteLine("Pass {0}: the layer answers {1} with {2} objects to draw.", pass, drawn, Module1.XgoNumberOfObjectsInList(m_map, list));
					Module1.XgoDeleteList(m_map, list);
					break;
				case "properties":
					uint count = Module1.GetVLayerPropertyCount(m_layer);
					for (uint i = 0; i < count; i++)
					{
						m_output.WriteLine("Layer property {0} = {1}", LayerText(m_layer, i, true), LayerText(m_layer, i, false));
					}
					m_output.WriteLine("{0} layer properties.", count);
					break;
				case "set":
					if (words.Length < 3)
					{
						m_output.WriteLine("layer set takes a property kind and a value.");
						return;
					}
					IntPtr ansiKind = Marshal.StringToHGlobalAnsi(words[1]);
					IntPtr ansiValue = Marshal.StringToHGlobalAnsi(words[2]);
					try
					{
						bool set = Module1.SetVLayerPropertyPair(m_layer, (sbyte*)ansiKind.ToPointer(), (sbyte*)ansiValue.ToPointer());
						m_output.WriteLine(set ? "The layer takes {0} = {1}." : "The layer refuses {0} = {1}.", words[1], words[2]);
					}
					finally
					{
						Marshal.FreeHGlobal(ansiKind);
						Marshal.FreeHGlobal(ansiValue);
					}
					break;
				case "hit":
				case "select":
					int[] values = LayerNumbers(argument, call == "hit" ? 3 : 5);
					if (values == null)
					{
						m_output.WriteLine(call == "hit" ? "layer hit takes an object ID, x and y." : "layer select takes an object ID, left, top, right and bottom.");
						return;
					}
					sbyte* diskObject = Module1.XgoLoadObject(m_map, Module1.XgoGetObjectFromID(m_map, values[0]));
					int answer;
					if (call == "hit")
					{
						tagPOINT point = new tagPOINT { x = values[1], y = values[2] };
						answer = Module1.HitTestVLayer(m_layer, diskObject, point);
					}
					else
					{
						tagRECT rect = new tagRECT { left = values[1], top = values[2], right = values[3], bottom = values[4] };
						answer = Module1.SelectVLayerObjectsInRect(m_layer, diskObject, rect, 0);
					}
					m_output.WriteLine("The layer answers {0} to {1} for object {2}.", answer, call, values[0]);
					break;
				case "legend":
					int[] size = LayerNumbers(argument, 2);
					if (size == null || size[0] <= 0 || size[1] <= 0)
					{
						m_output.WriteLine("layer legend takes a width and a height.");
						return;
					}
					using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(size[0], size[1]))
					{
						int legendAnswer;
						using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
						{
							IntPtr hDC = graphics.GetHdc();
							legendAnswer = Module1.DrawVLayer(m_layer, (HDC__*)hDC.ToPointer(), new tagRECT { right = size[0], bottom = size[1] });
							graphics.ReleaseHdc(hDC);
						}
						System.Drawing.Color centre = bitmap.GetPixel(size[0] / 2, size[1] / 2);
						m_output.WriteLine("The layer answers {0} to legend: the centre pixel is #{1:X2}{2:X2}{3:X2}.", legendAnswer, centre.R, centre.G, centre.B);
					}
					break;
				case "property":
					int[] property = LayerNumbers(argument, 3);
					if (property == null)
					{
						m_output.WriteLine("layer property takes a theme kind, a class and a property ID.");
						return;
					}
					byte[] propertyValue = new byte[1024];
					int propertyAnswer;
					fixed (byte* value = propertyValue)
					{
						propertyAnswer = Module1.GetVLayerProperty(m_layer, property[0], property[1], property[2], propertyValue.Length - 1, value);
					}
					m_output.WriteLine("The layer answers {0} to property {1}: {2}", propertyAnswer, property[2], Encoding.Default.GetString(propertyValue, 0, Array.IndexOf(propertyValue, (byte)0)));
					break;
				case "classify":
					string[] classification = argument.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
					int classifiedField;
					uint classes;
					if (classification.Length < 5 || !int.TryParse(classification[1], out classifiedField) || !uint.TryParse(classification[3], out classes))
					{
						m_output.WriteLine("layer classify takes a field ID, a kind, a number of classes and a method.");
						return;
					}
					IntPtr ansiClassKind = Marshal.StringToHGlobalAnsi(classification[2]);
					IntPtr ansiMethod = Marshal.StringToHGlobalAnsi(classification[4]);
					try
					{
						bool added = Module1.SetVLayerClassificationMethod(m_layer, classifiedField, (sbyte*)ansiClassKind.ToPointer(), classes, (sbyte*)ansiMethod.ToPointer());
						m_output.WriteLine(added ? "The layer takes the classification." : "The layer refuses the classification.");
					}
					finally
					{
						Marshal.FreeHGlobal(ansiClassKind);
						Marshal.FreeHGlobal(ansiMethod);
					}
					ShowLayerClassifications();
					break;
				case "destroy":
					HostLayers.Remove(m_layer);
					Module1.VLayer_Destroy(m_layer);
					m_layer = null;
					m_output.WriteLine("Virtual layer destroyed.");
					break;
				default:
					m_output.WriteLine("Unknown layer call: {0}", call);
					break;
			}
		}

		/// <summary>
		/// The count numbers after a layer call, or null when they are not all there.
		/// </summary>
		private static int[] LayerNumbers(string argument, int count)
		{
			string[] words = argument.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			int[] numbers = new int[count];
			for (int i = 0; i < count; i++)
			{
				if (words.Length <= i + 1 || !int.TryParse(words[i + 1], out numbers[i]))
				{
					return null;
				}
			}
			return numbers;
		}

		/// <summary>
		/// The layer's classifications, field by field, as the host reads them to save the map.
		/// </summary>
		private unsafe void ShowLayerClassifications()
		{
			uint fields = Module1.GetVLayerFieldCount(m_layer);
			for (uint field = 0; field < fields; field++)
			{
				int fieldID = 0;
				Module1.GetVLayerFieldId(m_layer, field, &fieldID);
				uint count = Module1.GetVLayerClassificationCount(m_layer, field);
				for (uint i = 0; i < count; i++)
				{
					byte[] kind = new byte[256];
					byte[] method = new byte[256];
					uint kindLength, classes, methodLength;
					fixed (byte* kindText = kind, methodText = method)
					{
						Module1.GetVLayerClassificationInfo(m_layer, field, i, &kindLength, (sbyte*)kindText, &classes, &methodLength, (sbyte*)methodText);
					}
					m_output.WriteLine("Field {0}: classification {1} in {2} classes by {3}.", fieldID, Encoding.Default.GetString(kind, 0, (int)kindLength), classes, Encoding.Default.GetString(method, 0, (int)methodLength));
				}
			}
			m_output.WriteLine("{0} classified fields.", fields);
		}

		/// <summary>
		/// The kind or the value of a layer property: its length first, then the text.
		/// </summary>
		private static unsafe string LayerText(CDotNetVLayer* layer, uint index, bool kind)
		{
			uint length = kind ? Module1.GetVLayerPropertyKind(layer, index, null) : Module1.GetVLayerPropertyValue(layer, index, null);
			byte[] buffer = new byte[length + 1];
			fixed (byte* text = buffer)
			{
				if (kind)
				{
					Module1.GetVLayerPropertyKind(layer, index, (sbyte*)text);
				}
				else
				{
					Module1.GetVLayerPropertyValue(layer, index, (sbyte*)text);
				}
			}
			return Encoding.Default.GetString(buffer, 0, (int)length);
		}

		private unsafe void ClickLink(string link)
		{
			IntPtr ansiLink = Marshal.StringToHGlobalAnsi(link);
			try
			{
				Module1.Widget_ClickLink(m_map, (sbyte*)ansiLink.ToPointer());
			}
			finally
			{
				Marshal.FreeHGlobal(ansiLink);
			}
		}

		private unsafe void DeleteObject(string argument)
		{
			int objectID;
			if (!int.TryParse(argument, out objectID))
			{
				m_output.WriteLine("delete takes an object ID.");
				return;
			}
			int xgoObject = Module1.XgoGetObjectFromID(m_map, objectID);
			if (xgoObject == 0)
			{
				m_output.WriteLine("No object {0} in the map.", objectID);
				return;
			}
			if (Module1.Addon_OnObjectDelete(m_map, xgoObject) == 0)
			{
				m_output.WriteLine("The add-on refuses to delete object {0}.", objectID);
				return;
			}
			m_output.WriteLine(Module1.XgoDeleteObject(m_map, xgoObject) != 0 ? "Object {0} deleted." : "Object {0} not deleted.", objectID);
		}

		/// <summary>
		/// The text of the map's widget, as the add-on gives it; null when the map has no widget.
		/// </summary>
		public unsafe string GetWidgetText()
		{
			int length = Module1.Widget_QueryText(m_map, null, 0);
			if (length == 0)
			{
				return Module1.GetMapWidget(m_map) != null ? "" : null;
			}
			byte[] buffer = new byte[length + 1];
			fixed (byte* text = buffer)
			{
				Module1.Widget_QueryText(m_map, (sbyte*)text, buffer.Length);
			}
			return Encoding.Default.GetString(buffer, 0, length);
		}

		private void ShowWidget()
		{
			string text = GetWidgetText();
			if (text == null)
			{
				m_output.WriteLine("Map {0} has no widget.", m_map);
				return;
			}
			m_output.WriteLine("Widget of map {0}:", m_map);
			m_output.WriteLine(text);
		}

		/// <summary>
		/// Prints what the add-on changed in the host since the last time: menu items inserted,
		/// the mouse mode in use, messages, the objects selected, widgets registered, its modeless
		/// windows, and the widget text again when the add-on asked the host to refresh the widget
		/// of the open map.
		/// </summary>
		public void ShowHostChanges()
		{
			string[] menus = Listing(XgoHost_GetMenus);
			for (; m_menusShown < menus.Length; m_menusShown++)
			{
				string[] columns = menus[m_menusShown].Split('\t');
				m_output.WriteLine("Menu item inserted: \"{0}\" (ID {1}, command {2}, under {3})", columns[6], columns[0], columns[1], columns[2]);
			}
			string[] mouseModes = Listing(XgoHost_GetMouseModes);
			for (; m_mouseModesShown < mouseModes.Length; m_mouseModesShown++)
			{
				string[] columns = mouseModes[m_mouseModesShown].Split('\t');
				m_output.WriteLine("Mouse mode added: ID {0} (accepted events 0x{1})", columns[0], columns[1]);
			}
			if (Module1.XgoGetMouseMode() != m_mouseModeInUse)
			{
				m_mouseModeInUse = Module1.XgoGetMouseMode();
				m_output.WriteLine("Mouse mode in use: {0}", m_mouseModeInUse != 0 ? "ID " + m_mouseModeInUse : "the host's selection");
			}
			string[] importFilters = Listing(XgoHost_GetImportFilters);
			for (; m_importFiltersShown < importFilters.Length; m_importFiltersShown++)
			{
				string[] columns = importFilters[m_importFiltersShown].Split('\t');
				m_output.WriteLine("Import filter registered: \"{0}\" ({1})", columns[0], columns[1]);
			}
			string[] exportFilters = Listing(XgoHost_GetExportFilters);
			for (; m_exportFiltersShown < exportFilters.Length; m_exportFiltersShown++)
			{
				string[] columns = exportFilters[m_exportFiltersShown].Split('\t');
				m_output.WriteLine("Export filter registered: \"{0}\" ({1})", columns[0], columns[1]);
			}
			string[] storages = Listing(XgoHost_GetStorages);
			for (; m_storagesShown < storages.Length; m_storagesShown++)
			{
				string[] columns = storages[m_storagesShown].Split('\t');
				m_output.WriteLine("Deported storage registered: \"{0}\"", columns[0]);
			}
			string[] messages = Listing(XgoHost_GetMessages);
			for (; m_messagesShown < messages.Length; m_messagesShown++)
			{
				m_output.WriteLine("Message: {0}", messages[m_messagesShown]);
			}
			List<string> selected = new List<string>();
			for (int i = 1; m_map != 0 && i <= Module1.XgoNumberOfSelectedObjects(m_map); i++)
			{
				selected.Add(Module1.XgoGetObjectID(m_map, Module1.XgoGetSelectedObject(m_map, i)).ToString());
			}
			if (string.Join(" ", selected.ToArray()) != m_selectionShown)
			{
				m_selectionShown = string.Join(" ", selected.ToArray());
				m_output.WriteLine("Selected objects: {0}", m_selectionShown.Length > 0 ? m_selectionShown : "none");
			}
			ShowWindows();
			bool refresh = false;
			foreach (string widget in Listing(XgoHost_GetWidgets))
			{
				string[] columns = widget.Split('\t');
				string name = columns[1];
				int refreshesShown;
				if (!m_widgetRefreshesShown.TryGetValue(name, out refreshesShown))
				{
					m_output.WriteLine("Widget registered: \"{0}\": {1}", name, columns[2]);
					refreshesShown = 0;
				}
				string[] refreshes = columns[3].Length > 0 ? columns[3].Split(',') : new string[0];
				for (int i = refreshesShown; i < refreshes.Length; i++)
				{
					refresh |= m_map != 0 && refreshes[i] == m_map.ToString();
				}
				m_widgetRefreshesShown[name] = refreshes.Length;
			}
			if (refresh)
			{
				m_output.Write("Refreshed. ");
				ShowWidget();
			}
		}

		/// <summary>
		/// Prints the modeless windows of the add-on that appeared (their title, the text they
		/// show in multiline boxes and the rows of their lists) and those that went away.
		/// </summary>
		private void ShowWindows()
		{
			for (int i = m_windowsShown.Count - 1; i >= 0; i--)
			{
				if (m_windowsShown[i].IsDisposed || !m_windowsShown[i].Visible)
				{
					m_output.WriteLine("Window \"{0}\" closed.", m_windowsShown[i].Text);
					m_windowsShown.RemoveAt(i);
				}
			}
			foreach (Form form in Application.OpenForms)
			{
				if (form.Visible && !form.Modal && !m_windowsShown.Contains(form))
				{
					m_windowsShown.Add(form);
					m_output.WriteLine("Window \"{0}\" shown.", form.Text);
					ShowWindowText(form);
				}
			}
		}

		private void ShowWindowText(Control parent)
		{
			foreach (Control control in parent.Controls)
			{
				TextBoxBase box = control as TextBoxBase;
				if (box != null && box.Multiline)
				{
					m_output.WriteLine(box.Text.Replace("\r\n", "\n").TrimEnd());
				}
				ListView view = control as ListView;
				if (view != null)
				{
					foreach (ListViewItem item in view.Items)
					{
						List<string> columns = new List<string>();
						foreach (ListViewItem.ListViewSubItem subItem in item.SubItems)
						{
							columns.Add(subItem.Text);
						}
						m_output.WriteLine(string.Join("\t", columns.ToArray()));
					}
				}
				ShowWindowText(control);
			}
		}

		/// <summary>
		/// The lines of one of the host stand-in's listings.
		/// </summary>
		private static string[] Listing(ListingFunction function)
		{
			int size = function(null, 0);
			byte[] buffer = new byte[size];
			function(buffer, size);
			string text = Encoding.Default.GetString(buffer, 0, Math.Max(size - 1, 0));
			return text.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
		}

		private string NextAction()
		{
			if (m_actions != null)
			{
				return m_nextAction < m_actions.Count ? m_actions[m_nextAction++] : null;
			}
			return m_input.ReadLine();
		}

		/// <summary>
		/// Runs the call; while it shows a dialog, the next actions fill it as the user would. A
		/// dialog still open when there are no more actions is cancelled.
		/// </summary>
		private void RunDialogs(MethodInvoker call)
		{
			m_dialogTimer = new Timer();
			m_dialogTimer.Interval = 100;
			m_dialogTimer.Tick += OnDialogTimer;
			m_dialogTimer.Start();
			try
			{
				call();
			}
			finally
			{
				m_dialogTimer.Stop();
				m_dialogTimer.Dispose();
				m_dialogTimer = null;
			}
		}

		/// <summary>
		/// One tick of the dialog timer. An error in it is printed and the run goes on: under Mono
		/// a timer whose tick throws never ticks again.
		/// </summary>
		private void OnDialogTimer(object sender, EventArgs e)
		{
			try
			{
				AnswerDialog();
			}
			catch (Exception exception)
			{
				m_output.WriteLine("Error in the dialog: {0}", exception.Message);
			}
		}

		private void AnswerDialog()
		{
			Form dialog = FindDialog();
			if (dialog == null)
			{
				return;
			}
			if (dialog != m_lastDialog)
			{
				m_output.WriteLine("Dialog \"{0}\" open.", dialog.Text);
				m_lastDialog = dialog;
				ShowPickers(dialog);
			}
			if (AnswerCommonDialog(dialog))
			{
				return;
			}
			// The timer waits while the action is read. The action is carried out after this tick,
			// from the dialog's own message loop, as it may open another dialog (a message box)
			// that the timer must reach in turn.
			m_dialogTimer.Stop();
			string action = NextAction();
			m_dialogTimer.Start();
			if (action == null)
			{
				m_output.WriteLine("Dialog \"{0}\" cancelled: no more actions.", dialog.Text);
				dialog.DialogResult = DialogResult.Cancel;
			}
			else
			{
				dialog.BeginInvoke((MethodInvoker)delegate { FillDialog(dialog, action.Trim()); });
			}
		}

		/// <summary>
		/// A common dialog of the framework (Mono shows it in a form of its own) takes the user's
		/// answer: the colour, the folder, or the file name typed in its name box before its Save
		/// or Open button. False when it is no common dialog or there is no answer.
		/// </summary>
		private bool AnswerCommonDialog(Form dialog)
		{
			const BindingFlags hidden = BindingFlags.Instance | BindingFlags.NonPublic;
			FieldInfo owner = dialog.GetType().GetField("owner", hidden);
			CommonDialog common = owner != null ? owner.GetValue(dialog) as CommonDialog : null;
			byte[] buffer = new byte[1024];
			int length = common != null ? XgoHost_TakeAnswer(buffer, buffer.Length) : 0;
			if (length == 0)
			{
				return false;
			}
			string answer = Encoding.Default.GetString(buffer, 0, length);
			m_output.WriteLine("Dialog \"{0}\" answered: {1}", dialog.Text, answer);
			if (common is FileDialog)
			{
				((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", hidden).GetValue(common)).Text = answer;
				((Button)typeof(FileDialog).GetField("openSaveButton", hidden).GetValue(common)).PerformClick();
				return true;
			}
			if (common is ColorDialog)
			{
				try
				{
					((ColorDialog)common).Color = System.Drawing.ColorTranslator.FromHtml(answer);
				}
				catch (Exception)
				{
					m_output.WriteLine("\"{0}\" is not a colour: the dialog waits for the next action.", answer);
					return false;
				}
			}
			else if (common is FolderBrowserDialog)
			{
				((FolderBrowserDialog)common).SelectedPath = answer;
			}
			dialog.DialogResult = DialogResult.OK;
			return true;
		}

		/// <summary>
		/// The modal dialog shown last, or null.
		/// </summary>
		private static Form FindDialog()
		{
			for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
			{
				Form form = Application.OpenForms[i];
				if (form.Visible && form.Modal)
				{
					return form;
				}
			}
			return null;
		}

		/// <summary>
		/// One action of the user in the dialog: set a field, or click a button.
		/// </summary>
		private void FillDialog(Form dialog, string action)
		{
			m_output.WriteLine("> {0}", action);
			string[] words = action.Split(new char[] { ' ' }, 3);
			if (words[0] == "set" && words.Length >= 2)
			{
				Control[] found = dialog.Controls.Find(words[1], true);
				string value = words.Length > 2 ? words[2] : "";
				if (found.Length == 0)
				{
					m_output.WriteLine("Dialog \"{0}\" has no field {1}.", dialog.Text, words[1]);
				}
				else if (Picker.Of(found[0], m_strAddonFile) != null)
				{
					if (!Picker.Of(found[0], m_strAddonFile).Click(value))
					{
						m_output.WriteLine("{0} has no item \"{1}\".", words[1], value);
					}
				}
				else if (found[0] is ListControl)
				{
					ListControl list = (ListControl)found[0];
					List<object> items = ListItems(list);
					int index = items.IndexOf(items.Find(delegate (object item) { return item.ToString() == value; }));
					if (index < 0)
					{
						m_output.WriteLine("{0} has no item \"{1}\" (items: {2}).", words[1], value, string.Join(" | ", items.ConvertAll(delegate (object item) { return item.ToString(); }).ToArray()));
					}
					else
					{
						list.SelectedIndex = index;
					}
				}
				else if (found[0] is DataGrid)
				{
					ChooseRow((DataGrid)found[0], value);
				}
				else if (found[0] is NumericUpDown)
				{
					decimal number;
					if (decimal.TryParse(value, out number))
					{
						((NumericUpDown)found[0]).Value = number;
					}
				}
				else if (found[0] is CheckBox || found[0] is RadioButton)
				{
					// a box: checked with 1, on or yes
					bool check = value == "1" || value == "on" || value == "yes";
					if (found[0] is CheckBox)
					{
						((CheckBox)found[0]).Checked = check;
					}
					else
					{
						((RadioButton)found[0]).Checked = check;
					}
				}
				else
				{
					found[0].Text = value;
				}
			}
			else if (words[0] == "click" && words.Length >= 2)
			{
				string name = action.Substring("click".Length).Trim();
				Control[] named = dialog.Controls.Find(name, true);
				Control button = FindButton(dialog, name) ?? (named.Length > 0 ? named[0] : null);
				if (button == null)
				{
					m_output.WriteLine("Dialog \"{0}\" has no button {1}.", dialog.Text, name);
				}
				else if (!button.Enabled)
				{
					m_output.WriteLine("The button {0} is disabled.", name);
				}
				else
				{
					Click(button);
				}
			}
			else if (words[0] == "answer" && words.Length >= 2)
			{
				XgoHost_SetAnswer(action.Substring("answer".Length).Trim());
			}
			else
			{
				m_output.WriteLine("Dialog \"{0}\" is open: set <field> <value>, click <control>, or answer <value>.", dialog.Text);
			}
			ShowHostChanges();
		}

		/// <summary>
		/// Shows the items of the host's filter and class pickers in the dialog, as the user sees
		/// them.
		/// </summary>
		private void ShowPickers(Control parent)
		{
			foreach (Control control in parent.Controls)
			{
				Picker picker = Picker.Of(control, m_strAddonFile);
				if (picker != null)
				{
					m_output.WriteLine("{0}: {1}", control.Name, string.Join(" | ", picker.Items().ToArray()));
				}
				ShowPickers(control);
			}
		}

		private static List<object> ListItems(ListControl list)
		{
			List<object> items = new List<object>();
			if (list is ComboBox)
			{
				foreach (object item in ((ComboBox)list).Items)
				{
					items.Add(item);
				}
			}
			else if (list is ListBox)
			{
				foreach (object item in ((ListBox)list).Items)
				{
					items.Add(item);
				}
			}
			return items;
		}

		/// <summary>
		/// A user's click on the control: the mouse goes down on it, then it is clicked (a button
		/// as by the keyboard), and the mouse goes up, while it is still there.
		/// </summary>
		private static void Click(Control control)
		{
			MouseEventArgs mouse = new MouseEventArgs(MouseButtons.Left, 1, control.Width / 2, control.Height / 2, 0);
			Raise(control, "OnMouseDown", mouse);
			if (control is Button && !control.IsDisposed)
			{
				((Button)control).PerformClick();
			}
			else if (!control.IsDisposed)
			{
				Raise(control, "OnClick", EventArgs.Empty);
			}
			if (!control.IsDisposed)
			{
				Raise(control, "OnMouseUp", mouse);
			}
		}

		private static void Raise(Control control, string handler, EventArgs e)
		{
			typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { e.GetType() }, null).Invoke(control, new object[] { e });
		}

		/// <summary>
		/// Chooses the first row of the grid whose cells shown, joined by /, are the text.
		/// </summary>
		private void ChooseRow(DataGrid grid, string text)
		{
			CurrencyManager rows = (CurrencyManager)grid.BindingContext[grid.DataSource, grid.DataMember];
			GridColumnStylesCollection columns = grid.TableStyles.Count > 0 ? grid.TableStyles[0].GridColumnStyles : null;
			List<string> shown = new List<string>();
			for (int row = 0; row < rows.Count; row++)
			{
				List<string> cells = new List<string>();
				for (int column = 0; columns != null && column < columns.Count; column++)
				{
					if (columns[column].Width > 0)
					{
						cells.Add(Convert.ToString(grid[row, column]));
					}
				}
				shown.Add(string.Join("/", cells.ToArray()));
			}
			int index = shown.IndexOf(text);
			if (index < 0)
			{
				m_output.WriteLine("{0} has no row \"{1}\" (rows: {2}).", grid.Name, text, string.Join(" | ", shown.ToArray()));
			}
			else
			{
				// Mono's DataGrid leaves these set after an error of its own when a row is added to the
				// empty grid from code, and then takes no other current row, where a click chooses it.
				foreach (string stuck in new string[] { "setting_current_cell", "from_positionchanged_handler" })
				{
					typeof(DataGrid).GetField(stuck, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(grid, false);
				}
				grid.CurrentRowIndex = index;
			}
		}

		private static Button FindButton(Control parent, string name)
		{
			foreach (Control control in parent.Controls)
			{
				Button button = control as Button;
				if (button != null && (button.Name == name || button.Text.Replace("&", "") == name))
				{
					return button;
				}
				Button inner = FindButton(control, name);
				if (inner != null)
				{
					return inner;
				}
			}
			return null;
		}
	}

	/// <summary>
	/// A filter or class picker of VelviVia (GCFilter, GCClassList) in a dialog: a window of the
	/// host's control windows (libGCNetCtrl.so beside the add-on), reached through their test
	/// hooks: its items, named from the map, and the user's click on one.
	/// </summary>
	internal class Picker
	{
		private delegate int GetNextControlFunction(int hWndPrevious);
		private delegate int GetItemCountFunction(int hWnd);
		private delegate int GetItemFunction(int hWnd, int index, int[] values);
		private delegate int ClickItemFunction(int hWnd, int index);

		[DllImport("libdl.so.2")]
		private static extern IntPtr dlopen(string file, int mode);
		[DllImport("libdl.so.2")]
		private static extern IntPtr dlsym(IntPtr handle, string name);

		// Where the control object of VelviVia keeps its window (Module.cs).
		private const int WindowOffset = 84;
		private const int RTLD_LAZY = 1;

		private static GetItemCountFunction s_getItemCount;
		private static GetItemFunction s_getItem;
		private static ClickItemFunction s_clickItem;

		private readonly int m_hWnd;
		private readonly int m_map;

		private Picker(int hWnd, int map)
		{
			m_hWnd = hWnd;
			m_map = map;
		}

		/// <summary>
		/// The picker of a control of the add-on, or null when the control is none.
		/// </summary>
		public static unsafe Picker Of(Control control, string strAddonFile)
		{
			FieldInfo field = null;
			for (Type type = control.GetType(); type != null && field == null; type = type.BaseType)
			{
				if (type.FullName == "VelviVia.GCFilter" || type.FullName == "VelviVia.GCClassList")
				{
					field = type.GetField("m_pCtrl", BindingFlags.Instance | BindingFlags.NonPublic);
				}
			}
			if (field == null || !Bind(strAddonFile))
			{
				return null;
			}
			byte* native = (byte*)ReadPointer(field, control).ToPointer();
			return native == null ? null : new Picker(*(int*)(native + WindowOffset), Module1.XgoGetCurrentMapID());
		}

		// The value of a pointer field (Mono's FieldInfo.GetValue gives a null Pointer for these).
		private static IntPtr ReadPointer(FieldInfo field, object target)
		{
			DynamicMethod method = new DynamicMethod("ReadPointer", typeof(IntPtr), new Type[] { typeof(object) }, typeof(Picker).Module, true);
			ILGenerator il = method.GetILGenerator();
			il.Emit(OpCodes.Ldarg_0);
			il.Emit(OpCodes.Castclass, field.DeclaringType);
			il.Emit(OpCodes.Ldfld, field);
			il.Emit(OpCodes.Conv_I);
			il.Emit(OpCodes.Ret);
			return ((Func<object, IntPtr>)method.CreateDelegate(typeof(Func<object, IntPtr>)))(target);
		}

		// The hooks of the control windows that VelviVia loaded from the add-on's folder.
		private static bool Bind(string strAddonFile)
		{
			if (s_clickItem == null)
			{
				IntPtr library = dlopen(Path.Combine(Path.GetDirectoryName(strAddonFile), "libGCNetCtrl.so"), RTLD_LAZY);
				if (library == IntPtr.Zero)
				{
					return false;
				}
				s_getItemCount = (GetItemCountFunction)Marshal.GetDelegateForFunctionPointer(dlsym(library, "GCNetCtrl_GetItemCount"), typeof(GetItemCountFunction));
				s_getItem = (GetItemFunction)Marshal.GetDelegateForFunctionPointer(dlsym(library, "GCNetCtrl_GetItem"), typeof(GetItemFunction));
				s_clickItem = (ClickItemFunction)Marshal.GetDelegateForFunctionPointer(dlsym(library, "GCNetCtrl_ClickItem"), typeof(ClickItemFunction));
			}
			return true;
		}

		public List<string> Items()
		{
			List<string> items = new List<string>();
			int count = s_getItemCount(m_hWnd);
			int[] values = new int[3];
			for (int i = 0; i < count; i++)
			{
				int kind = s_getItem(m_hWnd, i, values);
				items.Add(kind == 1 ? FilterText(values[0], values[1]) : ClassText((uint)values[0], (uint)values[1], values[2]));
			}
			return items;
		}

		/// <summary>
		/// The user clicks the item with that text; false when there is none.
		/// </summary>
		public bool Click(string text)
		{
			int index = Items().IndexOf(text);
			return index >= 0 && s_clickItem(m_hWnd, index) != 0;
		}

		// A filter entry: FILTER_KIND and its ID (a named list, a stored query, a view).
		private unsafe string FilterText(int kind, int id)
		{
			sbyte* name = stackalloc sbyte[1024];
			name[0] = 0;
			switch (kind)
			{
				case 1:
					return "All objects";
				case 2:
					return "No objects";
				case 3:
					if (id == -1)
					{
						return "Selection";
					}
					if (id == -2)
					{
						return "Memory";
					}
					Module1.XgoList_GetName(m_map, id, name);
					break;
				case 4:
					Module1.XgoGetQueryName(m_map, id, name);
					break;
				case 5:
					Module1.XgoGetViewName(m_map, id, name);
					break;
			}
			return new string(name);
		}

		// A class list node: Type, Type/Subtype, Type/Subtype/Field (Type/Field for a field of the
		// type, the field alone for a field of the map, * for any type).
		private unsafe string ClassText(uint type, uint subType, int fieldID)
		{
			sbyte* name = stackalloc sbyte[1024];
			List<string> parts = new List<string>();
			if (type != 0)
			{
				name[0] = 0;
				Module1.XgoGetTypeName(m_map, type, name);
				parts.Add(new string(name));
			}
			if (subType != 0)
			{
				name[0] = 0;
				Module1.XgoGetSubTypeName(m_map, type, subType, name);
				parts.Add(new string(name));
			}
			if (fieldID != 0)
			{
				name[0] = 0;
				Module1.XgoGetFieldName(m_map, type, subType, fieldID, name);
				parts.Add(new string(name));
			}
			return parts.Count == 0 ? "*" : string.Join("/", parts.ToArray());
		}
	}
}
