using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Windows.Forms;
using TalviBex;
using TalteVel;

/// <summary>
/// The add-on manager behind the host's entry points in Module1.Startup.cs: it loads the add-on
/// assembly, creates its GCAddon, and passes the host's filter, storage, mouse mode and virtual
/// layer calls to it.
/// </summary>
internal partial class Module1
{
	/// <summary>
	/// The process-wide manager that AddonManager_Create makes once. Every host entry point returns
	/// 0 while it is null.
	/// </summary>
	internal unsafe static AddonManager* g_pMgr;

	/// <summary>
	/// The load-stage log of the add-on loader, handed to the host by GetAddonLoaderLog.
	/// </summary>
	internal unsafe static DotNetAddonLoadStages* g_pAddonLoaderLog;

	/// <summary>
	/// The host names the add-on to load: the full path of its assembly is in this environment
	/// variable of the process when the host creates the manager. The assembly's simple name is
	/// the add-on's namespace, which holds its GCAddon class.
	/// </summary>
	internal const string AddonAssemblyVariable = "TALTEVEL_ADDON";

	// The host's mouse mode messages, besides the window mouse messages WM_MOUSEMOVE to
	// WM_MOUSEWHEEL. wParam carries the former mode for IsActivable and Start, and the new mode for
	// End. WM_SETCURSOR asks for the mode's cursor.
	internal const uint WM_SETCURSOR = 0x0020u;
	internal const uint MM_INIT = 0x8000u;
	internal const uint MM_ISACTIVABLE = 0x8001u;
	internal const uint MM_START = 0x8002u;
	internal const uint MM_END = 0x8003u;
	internal const uint MM_ACTIVATEDMAPCHANGING = 0x8004u;

	// The export filter's steps, in wMsg of Export_Filter_Execute. For EXPORTFILTER_INIT, lParam
	// points at the 32-bit record: map at 0, ANSI file name pointer at 4, iterator kind at 8 and
	// iterator id at 12.
	internal const ushort EXPORTFILTER_INIT = 1;
	internal const ushort EXPORTFILTER_EXECUTE = 2;
	internal const ushort EXPORTFILTER_END = 3;

	[DllImport("Xgo32.dll", EntryPoint="XgoAddMouseMode", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoAddMouseMode(IntPtr lpfnMouseModeProc, int lFlags);

	[DllImport("Xgo32.dll", EntryPoint="XgoWidget_Register", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoWidget_Register(int hXgoInst, string szName, string szDescription);

	[DllImport("Xgo32.dll", EntryPoint="XgoWidget_Refresh", SetLastError=true, CallingConvention=CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	public static extern int XgoWidget_Refresh(int hXgoInst, int xgoMap);

	/// <summary>
	/// The signature of the GCMouseMode_Proc_N entry points, as the host calls them.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.StdCall)]
	internal unsafe delegate int MouseModeProc(int xgoMapID, HWND__* hWindow, uint wMsg, uint wParam, int lParam);

	/// <summary>
	/// The ten entry points as delegates. They stay referenced here for the life of the process,
	/// so the native pointers handed to the host stay valid.
	/// </summary>
	private unsafe static readonly MouseModeProc[] s_mouseModeProcs = new MouseModeProc[]
	{
		GCMouseMode_Proc_0, GCMouseMode_Proc_1, GCMouseMode_Proc_2, GCMouseMode_Proc_3, GCMouseMode_Proc_4,
		GCMouseMode_Proc_5, GCMouseMode_Proc_6, GCMouseMode_Proc_7, GCMouseMode_Proc_8, GCMouseMode_Proc_9
	};

	/// <summary>
	/// The native-callable pointer of GCMouseMode_Proc_N for slot index, or zero past the last one.
	/// </summary>
	internal static IntPtr GetMouseModeProcs(uint index)
	{
		if (index >= GetMouseModeMaxProcs())
		{
			return IntPtr.Zero;
		}
		return Marshal.GetFunctionPointerForDelegate(s_mouseModeProcs[index]);
	}

	/// <summary>
	/// Builds the 20-byte manager in memory from operator new: the gcroots of the add-on and of its
	/// assembly at 0 and 4, the namespace string at 8, and at 12 the flag that the add-on's
	/// Initialize succeeded. Then loads the add-on that the host names.
	/// </summary>
	internal unsafe static AddonManager* ConstructAddonManager(AddonManager* p)
	{
		*(int*)p = 0;
		*(int*)((byte*)p + 4) = 0;
		Module1.ConstructString((ATL.CStringT*)((byte*)p + 8));
		*(int*)((byte*)p + 12) = 0;
		*(int*)((byte*)p + 16) = 0;
		AddonRoot* addonRoot = (AddonRoot*)Module1.@new(4u);
		if (addonRoot != null)
		{
			*(int*)p = (int)Module1.AllocAddonHandle(addonRoot);
		}
		AssemblyRoot* assemblyRoot = (AssemblyRoot*)Module1.@new(4u);
		if (assemblyRoot != null)
		{
			*(int*)((byte*)p + 4) = (int)Module1.AllocAssemblyHandle(assemblyRoot);
		}
		if (g_pAddonLoaderLog == null)
		{
			DotNetAddonLoadStages* log = (DotNetAddonLoadStages*)Module1.@new(4u);
			if (log != null)
			{
				g_pAddonLoaderLog = Module1.CreateLoadStages(log, null);
			}
		}
		Module1.LoadAddon(p);
		return p;
	}

	/// <summary>
	/// Loads the add-on assembly, creates its &lt;namespace&gt;.GCAddon, runs its Initialize (the
	/// add-ons do their set-up there, "when loading the DLL") and registers its mouse modes. Each
	/// stage goes to the load log; a failure is logged as an error and leaves the manager without
	/// an add-on.
	/// </summary>
	internal unsafe static void LoadAddon(AddonManager* p)
	{
		string stage = "Read the add-on assembly path";
		try
		{
			Module1.LogAddonLoadStage(stage);
			string assemblyPath = Environment.GetEnvironmentVariable(AddonAssemblyVariable);
			if (string.IsNullOrEmpty(assemblyPath))
			{
				Module1.LogAddonLoadError(stage, "No add-on assembly is named", AddonAssemblyVariable);
				return;
			}
			stage = "Load the add-on assembly";
			Module1.LogAddonLoadStage(stage);
			Assembly assembly = Assembly.LoadFrom(assemblyPath);
			Module1.SetAssemblyTarget((AssemblyRoot*)(*(int*)((byte*)p + 4)), assembly);
			string namespaceName = assembly.GetName().Name;
			IntPtr ansiNamespace = Marshal.StringToHGlobalAnsi(namespaceName);
			try
			{
				Module1.AssignString((ATL.CStringT*)((byte*)p + 8), (sbyte*)ansiNamespace.ToPointer());
			}
			finally
			{
				Marshal.FreeHGlobal(ansiNamespace);
			}
			stage = "Create the add-on";
			Module1.LogAddonLoadStage(stage);
			Type addonType = assembly.GetType(string.Format("{0}.GCAddon", namespaceName), true);
			defAddon addon = (defAddon)Activator.CreateInstance(addonType);
			addon.SetAssembly(assembly);
			wNativeEntries natEntries = new wNativeEntries();
			natEntries.SetXgoHinstance(new IntPtr(addon.GetXgoApi().GetValtaVoInstance()));
			addon.SetNativeEntries(natEntries);
			Module1.SetAddonTarget((AddonRoot*)(*(int*)p), addon);
			stage = "Initialize the add-on";
			Module1.LogAddonLoadStage(stage);
			if (addon.Initialize() != 0)
			{
				*(int*)((byte*)p + 12) = 1;
			}
			stage = "Register the mouse modes";
			Module1.LogAddonLoadStage(stage);
			Module1.RegisterMouseModes(p);
		}
		catch (Exception exception)
		{
			Exception cause = (exception is TargetInvocationException && exception.InnerException != null) ? exception.InnerException : exception;
			Module1.LogAddonLoadError(stage, cause.Message, cause.GetType().FullName);
		}
	}

	internal unsafe static void LogAddonLoadStage(string stage)
	{
		if (g_pAddonLoaderLog != null)
		{
			IntPtr ansiStage = Marshal.StringToHGlobalAnsi(stage);
			try
			{
				Module1.LogLoadStage(g_pAddonLoaderLog, (sbyte*)ansiStage.ToPointer());
			}
			finally
			{
				Marshal.FreeHGlobal(ansiStage);
			}
		}
	}

	internal unsafe static void LogAddonLoadError(string stage, string message, string detail)
	{
		if (g_pAddonLoaderLog != null)
		{
			IntPtr ansiStage = Marshal.StringToHGlobalAnsi(stage);
			IntPtr ansiMessage = Marshal.StringToHGlobalAnsi(message);
			IntPtr ansiDetail = Marshal.StringToHGlobalAnsi(detail);
			try
			{
				Module1.LogLoadStageError(g_pAddonLoaderLog, (sbyte*)ansiStage.ToPointer(), (sbyte*)ansiMessage.ToPointer(), (sbyte*)ansiDetail.ToPointer());
			}
			finally
			{
				Marshal.FreeHGlobal(ansiStage);
				Marshal.FreeHGlobal(ansiMessage);
				Marshal.FreeHGlobal(ansiDetail);
			}
		}
	}

	/// <summary>
	/// True when the manager's add-on gcroot exists and holds an add-on.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HasAddon(AddonManager* p)
	{
		AddonRoot* addonRoot = Module1.GetAddonSlot0(p);
		return addonRoot != null && Module1.GetAddonTarget(addonRoot) != null;
	}

	/// <summary>
	/// True when the manager's assembly gcroot exists and holds an assembly.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HasAssembly(AddonManager* p)
	{
		AssemblyRoot* assemblyRoot = Module1.GetAddonSlot1(p);
		return assemblyRoot != null && Module1.GetAssemblyTarget(assemblyRoot) != null;
	}

	/// <summary>
	/// Hands the file to the add-on's import filter and starts it. The host keeps *lplParam and
	/// passes it back to Import and Close; this filter needs nothing there, so it is 0.
	/// </summary>
	internal unsafe static int ImportFilterInit(AddonManager* p, int xgoMap, sbyte* szFileName, int* lplParam)
	{
		int result = 0;
		if (lplParam != null)
		{
			*lplParam = 0;
		}
		if (HasAddon(p))
		{
			IImportFilter importFilter = Module1.ReadAddonTarget((AddonRoot*)(*(int*)p)).GetImportFilter();
			if (importFilter != null)
			{
				GEOMAP map = default(GEOMAP);
				map.val = xgoMap;
				ArrayList files = new ArrayList();
				string fileName = "";
				Module1.DotNet_StringCopy(ref fileName, szFileName);
				files.Add(fileName);
				importFilter.SetImportParameters(map, files);
				result = importFilter.Init() ? 1 : 0;
			}
		}
		return result;
	}

	/// <summary>
	/// Asks the import filter for its next line and copies it, ANSI and null-terminated, into the
	/// host's buffer, which must hold the line. The line starts from the buffer's text. 0 ends the
	/// import.
	/// </summary>
	internal unsafe static int ImportFilterImport(AddonManager* p, sbyte* szBuffer, int lParam)
	{
		int result = 0;
		if (HasAddon(p))
		{
			IImportFilter importFilter = Module1.ReadAddonTarget((AddonRoot*)(*(int*)p)).GetImportFilter();
			if (importFilter != null)
			{
				string text = "";
				Module1.DotNet_StringCopy(ref text, szBuffer);
				StringBuilder line = new StringBuilder(text);
				if (importFilter.ImportLine(ref line))
				{
					result = 1;
					if (szBuffer != null)
					{
						byte[] bytes = Encoding.Default.GetBytes((line != null) ? line.ToString() : "");
						Marshal.Copy(bytes, 0, new IntPtr(szBuffer), bytes.Length);
						szBuffer[bytes.Length] = 0;
					}
				}
			}
		}
		return result;
	}

	internal unsafe static int ImportFilterClose(AddonManager* p, int lNrObjects, int lParam)
	{
		int result = 0;
		if (HasAddon(p))
		{
			IImportFilter importFilter = Module1.ReadAddonTarget((AddonRoot*)(*(int*)p)).GetImportFilter();
			if (importFilter != null)
			{
				result = importFilter.Close(lNrObjects) ? 1 : 0;
			}
		}
		return result;
	}

	/// <summary>
	/// Runs one step of the add-on's export filter: Init after its parameters are set from the
	/// record at lParam, Execute once for the export (or once per object when the host iterates),
	/// End at the close. 0 stops the export.
	/// </summary>
	internal unsafe static int ExportFilterExecute(AddonManager* p, ushort wMsg, int lParam)
	{
		int result = 0;
		if (HasAddon(p))
		{
			IExportFilter exportFilter = Module1.ReadAddonTarget((AddonRoot*)(*(int*)p)).GetExportFilter();
			if (exportFilter != null)
			{
				switch (wMsg)
				{
					case EXPORTFILTER_INIT:
						if (lParam != 0)
						{
							byte* record = (byte*)lParam;
							GEOMAP map = default(GEOMAP);
							map.val = *(int*)record;
							string fileName = "";
							Module1.DotNet_StringCopy(ref fileName, (sbyte*)(*(int*)(record + 4)));
							exportFilter.SetExportParameters(map, fileName, *(int*)(record + 8), *(int*)(record + 12));
						}
						result = exportFilter.Init() ? 1 : 0;
						break;
					case EXPORTFILTER_EXECUTE:
						result = exportFilter.Execute() ? 1 : 0;
						break;
					case EXPORTFILTER_END:
						result = exportFilter.End() ? 1 : 0;
						break;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// The deported storage's calls carry no arguments (TalviBex's IDeportedStorage), so the add-on
	/// is only asked; the result is its answer.
	/// </summary>
	internal unsafe static int StorageGetNative(AddonManager* p, int xgoMap, int xgoObject, int xgoField, uint* pSize, void* pNativeValue, uint dwSize, void* pData)
	{
		int result = 0;
		if (HasAddon(p))
		{
			IDeportedStorage storage = Module1.ReadAddonTarget((AddonRoot*)(*(int*)p)).GetDeportedStorage();
			if (storage != null)
			{
				result = storage.GetNative() ? 1 : 0;
			}
		}
		return result;
	}

	internal unsafe static int StorageGetText(AddonManager* p, int xgoMap, int xgoObject, int xgoField, uint* pSize, sbyte* pTextValue, uint dwSize, void* pData)
	{
		int result = 0;
		if (HasAddon(p))
		{
			IDeportedStorage storage = Module1.ReadAddonTarget((AddonRoot*)(*(int*)p)).GetDeportedStorage();
			if (storage != null)
			{
				result = storage.GetText() ? 1 : 0;
			}
		}
		return result;
	}

	internal unsafe static int StorageValidate(AddonManager* p, int xgoMap, void* xgoHField, tagXGOSTORAGE_EXPORTOBJECT* pExportObject)
	{
		int result = 0;
		if (HasAddon(p))
		{
			IDeportedStorage storage = Module1.ReadAddonTarget((AddonRoot*)(*(int*)p)).GetDeportedStorage();
			if (storage != null)
			{
				result = storage.Validate() ? 1 : 0;
			}
		}
		return result;
	}

	/// <summary>
	/// Passes a host message for mouse mode slot index to the add-on's mode in that slot (the order
	/// of GetMouseModes, as RegisterMouseModes registered them). Returns 1 when the mode accepts
	/// or has handled the message, else 0. Exceptions from the add-on stop at this boundary.
	/// </summary>
	internal unsafe static int DispatchMouseModeProc(AddonManager* p, uint index, int xgoMapID, HWND__* hWindow, uint wMsg, uint wParam, int lParam)
	{
		int result = 0;
		try
		{
			if (HasAddon(p))
			{
				defAddon addon = Module1.ReadAddonTarget((AddonRoot*)(*(int*)p));
				ArrayList mouseModes = addon.GetMouseModes();
				if (mouseModes != null && index < (uint)mouseModes.Count)
				{
					IMouseMode mouseMode = mouseModes[(int)index] as IMouseMode;
					if (mouseMode != null)
					{
						GEOMAP map = default(GEOMAP);
						map.val = xgoMapID;
						if (Module1.IsMouseEvent(wMsg))
						{
							MouseModeEventArgs e = Module1.CreateMouseModeEventArgs(addon, map, wMsg, wParam, lParam);
							switch (wMsg)
							{
								case 0x200u:
									mouseMode.MouseMove(e);
									break;
								case 0x201u:
								case 0x204u:
								case 0x207u:
									mouseMode.MouseDown(e);
									break;
								case 0x202u:
								case 0x205u:
								case 0x208u:
									mouseMode.MouseUp(e);
									break;
								case 0x203u:
								case 0x206u:
								case 0x209u:
									mouseMode.MouseDoubleClick(e);
									break;
								case 0x20Au:
									mouseMode.MouseWheel(e);
									break;
							}
							result = 1;
						}
						else
						{
							switch (wMsg)
							{
								case MM_INIT:
									result = mouseMode.Init() ? 1 : 0;
									break;
								case MM_ISACTIVABLE:
									result = mouseMode.IsActivable(map, (int)wParam) ? 1 : 0;
									break;
								case MM_START:
									result = mouseMode.Start(map, (int)wParam) ? 1 : 0;
									break;
								case MM_END:
									result = mouseMode.End(map, (int)wParam) ? 1 : 0;
									break;
								case MM_ACTIVATEDMAPCHANGING:
									result = mouseMode.ActivatedMapChanging(map) ? 1 : 0;
									break;
								case WM_SETCURSOR:
									Cursor cursor = mouseMode.GetCursor();
									if (cursor != null)
									{
										Module1.SetCursor((HICON__*)cursor.Handle.ToPointer());
										result = 1;
									}
									break;
							}
						}
					}
				}
			}
		}
		catch (Exception)
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// The host creates a layer of the add-on's virtual layer class (defAddon.SetVLayerClassName)
	/// for each virtual layer that it shows: the native layer record, a CDotNetVLayer whose gcroot
	/// at 89 holds the add-on's IVirtualLayer, with the layer ID at 4 and 10 (the ID that
	/// XgoVLayer_StandardCB takes), its type at 8 and its associated type and subtype at 68 and
	/// 70. The host passes it to the layer's callbacks below and to VLayer_Destroy. Null when the
	/// add-on has no virtual layer class.
	/// </summary>
	internal unsafe static CDotNetVLayer* VLayer_Create(int xgoMap, int lLayerID, ushort wType, uint dwKind, ushort wAssType, ushort wAssSubType)
	{
		CDotNetVLayer* p = null;
		try
		{
			IVirtualLayer layer = (g_pMgr != null) ? CreateVirtualLayer(g_pMgr) : null;
			if (layer != null)
			{
				GEOMAP map = default(GEOMAP);
				map.val = xgoMap;
				layer.Api = Module1.ReadAddonTarget((AddonRoot*)(*(int*)g_pMgr)).GetXgoApi();
				layer.MapID = map;
				layer.Kind = dwKind;
				layer.wAssociatedType = wAssType;
				layer.wAssociatedSubType = wAssSubType;
				p = (CDotNetVLayer*)Module1.@new(93u);
				VLayerRoot* root = (VLayerRoot*)Module1.@new(4u);
				if (p == null || root == null)
				{
					Module1.delete(p);
					Module1.delete(root);
					return null;
				}
				for (int offset = 0; offset < 93; offset++)
				{
					*((byte*)p + offset) = 0;
				}
				*(int*)((byte*)p + 4) = lLayerID;
				*(ushort*)((byte*)p + 8) = wType;
				*(int*)((byte*)p + 10) = lLayerID;
				Module1.SetXgoLayerTypes((XGOLAYER*)p, wAssType, wAssSubType);
				Module1.SetVLayerTarget(Module1.AllocVLayerHandle(root), layer);
				*(int*)((byte*)p + 89) = (int)root;
			}
		}
		catch (Exception)
		{
			p = null;
		}
		return p;
	}

	/// <summary>
	/// The host drops the layer: the add-on's layer is disposed and the record freed.
	/// </summary>
	internal unsafe static void VLayer_Destroy(CDotNetVLayer* p)
	{
		if (p != null)
		{
			VLayerRoot* root = Module1.GetVLayerHandle(p);
			try
			{
				IVirtualLayer layer = Module1.GetVLayerTarget(root);
				if (layer != null)
				{
					layer.Dispose();
				}
			}
			catch (Exception)
			{
			}
			((GCHandle)new IntPtr(*(int*)root)).Free();
			Module1.delete(root);
			Module1.delete(p);
		}
	}

	/// <summary>
	/// The add-on's layer behind the host's layer record, or null.
	/// </summary>
	internal unsafe static IVirtualLayer GetVLayer(CDotNetVLayer* p)
	{
		return (p != null) ? Module1.GetVLayerTarget(Module1.GetVLayerHandle(p)) : null;
	}

	// The CDotNetVLayer callbacks that override XGOLAYER's: each asks the add-on's layer.
	// Exceptions from the add-on stop at this boundary, with the neutral answer of the base.

	/// <summary>
	/// How many passes the host draws the layer in.
	/// </summary>
	internal unsafe static ushort GetVLayerPassCount(CDotNetVLayer* p)
	{
		try
		{
			return GetVLayer(p).GetNrPasses();
		}
		catch (Exception)
		{
			return 0;
		}
	}

	/// <summary>
	/// One drawing pass: the layer puts the objects to draw in the pass into the host's list.
	/// </summary>
	internal unsafe static int ProcessVLayerPass(CDotNetVLayer* p, int xgoList, short nPass)
	{
		try
		{
			GEOLIST list = default(GEOLIST);
			list.val = xgoList;
			return GetVLayer(p).GetObjectsToDraw(list, nPass) ? 1 : 0;
		}
		catch (Exception)
		{
			return 0;
		}
	}

	/// <summary>
	/// The layer's standard properties, saved with the map: how many there are.
	/// </summary>
	internal unsafe static uint GetVLayerPropertyCount(CDotNetVLayer* p)
	{
		try
		{
			return GetVLayer(p).XMLGetNrStdProperties();
		}
		catch (Exception)
		{
			return 0u;
		}
	}

	/// <summary>
	/// The kind (name) of property dwPropertyIndex0. Like the host's string calls, the result is
	/// the text's length, and the text is copied, ANSI and null-terminated, when szPropertyKind is
	/// not null (the host's buffer must hold it).
	/// </summary>
	internal unsafe static uint GetVLayerPropertyKind(CDotNetVLayer* p, uint dwPropertyIndex0, sbyte* szPropertyKind)
	{
		try
		{
			string propertyKind;
			GetVLayer(p).XMLGetStdPropertyKind(dwPropertyIndex0, out propertyKind);
			return CopyVLayerText(propertyKind, szPropertyKind);
		}
		catch (Exception)
		{
			return 0u;
		}
	}

	internal unsafe static uint GetVLayerPropertyValue(CDotNetVLayer* p, uint dwPropertyIndex0, sbyte* szPropertyValue)
	{
		try
		{
			string propertyValue;
			GetVLayer(p).XMLGetStdPropertyValue(dwPropertyIndex0, out propertyValue);
			return CopyVLayerText(propertyValue, szPropertyValue);
		}
		catch (Exception)
		{
			return 0u;
		}
	}

	/// <summary>
	/// The host gives a property back to the layer (when the map is read).
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SetVLayerPropertyPair(CDotNetVLayer* p, sbyte* szPropertyKind, sbyte* szPropertyValue)
	{
		try
		{
			string propertyKind = "";
			string propertyValue = "";
			Module1.DotNet_StringCopy(ref propertyKind, szPropertyKind);
			Module1.DotNet_StringCopy(ref propertyValue, szPropertyValue);
			return GetVLayer(p).XMLSetStdPropertyValue(propertyKind, propertyValue);
		}
		catch (Exception)
		{
			return false;
		}
	}

	internal unsafe static uint CopyVLayerText(string text, sbyte* szText)
	{
		byte[] bytes = Encoding.Default.GetBytes(text ?? "");
		if (szText != null)
		{
			Marshal.Copy(bytes, 0, new IntPtr(szText), bytes.Length);
			szText[bytes.Length] = 0;
		}
		return (uint)bytes.Length;
	}

	/// <summary>
	/// The object of a disk record that the host hands to a callback (the data that XgoLoadObject
	/// gives): its ID is the record's built-in field OBJECTID.
	/// </summary>
	internal unsafe static GEOOBJECT GetVLayerObject(CDotNetVLayer* p, sbyte* xgoDiskObject)
	{
		double objectID;
		GEOOBJECT gcObject = default(GEOOBJECT);
		int map = GetVLayer(p).MapID.val;
		if (Module1.XgoGetFieldNumericValue(map, (int)xgoDiskObject, (int)FIELD_BUILTIN.OBJECTID, out objectID) != 0)
		{
			gcObject.val = Module1.XgoGetObjectFromID(map, (int)objectID);
		}
		return gcObject;
	}

	/// <summary>
	/// A Graphics on the host's device context, for the time of one callback (null without one).
	/// </summary>
	internal unsafe static Graphics GetVLayerGraphics(HDC__* hDC)
	{
		return (hDC != null) ? Graphics.FromHdc(new IntPtr(hDC)) : null;
	}

	internal static Rectangle GetVLayerRectangle(tagRECT rc)
	{
		return Rectangle.FromLTRB(rc.left, rc.top, rc.right, rc.bottom);
	}

	// Selection and hit tests: the host asks about one object, given by its disk record.

	internal unsafe static int CanAcceptVLayerObject(CDotNetVLayer* p, sbyte* xgoDiskObject)
	{
		try
		{
			return GetVLayer(p).IsObjectVisible(GetVLayerObject(p, xgoDiskObject)) ? 1 : 0;
		}
		catch (Exception)
		{
			return 1;
		}
	}

	internal unsafe static int SelectVLayerObjectsInRect(CDotNetVLayer* p, sbyte* xgoDiskObject, tagRECT rc, int bStrict)
	{
		try
		{
			return GetVLayer(p).IsInRect(GetVLayerObject(p, xgoDiskObject), GetVLayerRectangle(rc), bStrict != 0) ? 1 : 0;
		}
		catch (Exception)
		{
			return 0;
		}
	}

	internal unsafe static int SelectVLayerObjectsInCircle(CDotNetVLayer* p, sbyte* xgoDiskObject, tagPOINT ptCenter, ushort wRadius, int bStrict)
	{
		try
		{
			return GetVLayer(p).IsInCircle(GetVLayerObject(p, xgoDiskObject), new Point(ptCenter.x, ptCenter.y), wRadius, bStrict != 0) ? 1 : 0;
		}
		catch (Exception)
		{
			return 0;
		}
	}

	internal unsafe static int SelectVLayerObjectsInPolygon(CDotNetVLayer* p, sbyte* xgoDiskObject, int xgoPolyGeom, int bStrict)
	{
		try
		{
			GEOGEOMETRY polygon = default(GEOGEOMETRY);
			polygon.val = xgoPolyGeom;
			return GetVLayer(p).IsInPoly(GetVLayerObject(p, xgoDiskObject), polygon, bStrict != 0) ? 1 : 0;
		}
		catch (Exception)
		{
			return 0;
		}
	}

	internal unsafe static int HitTestVLayer(CDotNetVLayer* p, sbyte* xgoDiskObject, tagPOINT ptPoint)
	{
		try
		{
			return GetVLayer(p).IsOnObject(GetVLayerObject(p, xgoDiskObject), new Point(ptPoint.x, ptPoint.y)) ? 1 : 0;
		}
		catch (Exception)
		{
			return 0;
		}
	}

	/// <summary>
	/// While the user drags objects, the layer draws (inverts) the object at its offset.
	/// </summary>
	internal unsafe static int DragVLayerObjects(CDotNetVLayer* p, HDC__* hDC, sbyte* xgoDiskObject, int lDragPoint, int lXOffset, int lYOffset)
	{
		try
		{
			using (Graphics graphics = GetVLayerGraphics(hDC))
			{
				return GetVLayer(p).InvertObject(graphics, GetVLayerObject(p, xgoDiskObject), lXOffset, lYOffset) ? 1 : 0;
			}
		}
		catch (Exception)
		{
			return 0;
		}
	}

	// Drawing, on the host's device context.

	internal unsafe static int PaintVLayer(CDotNetVLayer* p, HDC__* hDC)
	{
		try
		{
			using (Graphics graphics = GetVLayerGraphics(hDC))
			{
				return GetVLayer(p).InitDrawing(graphics) ? 1 : 0;
			}
		}
		catch (Exception)
		{
			return 0;
		}
	}

	internal unsafe static void ResetVLayer(CDotNetVLayer* p)
	{
		try
		{
			GetVLayer(p).EndDrawing();
		}
		catch (Exception)
		{
		}
	}

	internal unsafe static void DrawVLayerFrame(CDotNetVLayer* p, tagXGORECT grcFrame, HDC__* hDC)
	{
		try
		{
			GEORECT frame;
			frame.X1 = grcFrame.x1;
			frame.Y1 = grcFrame.y1;
			frame.X2 = grcFrame.x2;
			frame.Y2 = grcFrame.y2;
			using (Graphics graphics = GetVLayerGraphics(hDC))
			{
				GetVLayer(p).InitFrameDrawing(frame, graphics);
			}
		}
		catch (Exception)
		{
		}
	}

	internal unsafe static void PrepareVLayerDraw(CDotNetVLayer* p, HDC__* hDC)
	{
		try
		{
			using (Graphics graphics = GetVLayerGraphics(hDC))
			{
				GetVLayer(p).EndFrameDrawing(graphics);
			}
		}
		catch (Exception)
		{
		}
	}

	internal unsafe static int GetVLayerState(CDotNetVLayer* p)
	{
		try
		{
			return GetVLayer(p).WantEnumInFrame() ? 1 : 0;
		}
		catch (Exception)
		{
			return 0;
		}
	}

	internal unsafe static void SetVLayerActivated(CDotNetVLayer* p, int bActivated)
	{
		try
		{
			GetVLayer(p).SetFrameEnumMode(bActivated != 0);
		}
		catch (Exception)
		{
		}
	}

	// The layer's parameters, a text of the layer's own form: the host asks for them, gives them
	// back and has the layer's editor open them (XgoVLayer_GetParameters, SetParameters and
	// EditParameters of the add-on's SDK calls).

	/// <summary>
	/// The text goes back as GetVLayerPropertyKind's: its length at dwParamLen, and the text when
	/// szParam is not null.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GetVLayerParameters(CDotNetVLayer* p, uint* dwParamLen, sbyte* szParam)
	{
		try
		{
			string param;
			bool result = GetVLayer(p).GetParameters(out param);
			*dwParamLen = CopyVLayerText(param, szParam);
			return result;
		}
		catch (Exception)
		{
			return false;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SetVLayerParameters(CDotNetVLayer* p, sbyte* szParam)
	{
		try
		{
			string param = "";
			Module1.DotNet_StringCopy(ref param, szParam);
			return GetVLayer(p).SetParameters(param);
		}
		catch (Exception)
		{
			return false;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool EditVLayerParameters(CDotNetVLayer* p)
	{
		try
		{
			return GetVLayer(p).EditParameters();
		}
		catch (Exception)
		{
			return false;
		}
	}

	/// <summary>
	/// A theme property of the layer: the value crosses in its kind's native form (as the host's
	/// theme calls take it), copied when it fits in the host's lSize bytes at lpParam.
	/// </summary>
	internal unsafe static int GetVLayerProperty(CDotNetVLayer* p, int tkKind, int lClass, int PropID, int lSize, void* lpParam)
	{
		try
		{
			GEOTHEME_KIND kind = default(GEOTHEME_KIND);
			GEOTHEME_PROPID propID = default(GEOTHEME_PROPID);
			kind.val = tkKind;
			propID.val = PropID;
			GEOVALUE value = new GEOVALUE(GetVLayer(p).GetPropertyKind(kind, lClass, propID));
			int result = GetVLayer(p).GetProperty(kind, lClass, propID, ref value);
			byte[] data = XgoApi.GeoValueToNative(value);
			if (lpParam != null && data.Length <= lSize)
			{
				Marshal.Copy(data, 0, new IntPtr(lpParam), data.Length);
			}
			return result;
		}
		catch (Exception)
		{
			return 0;
		}
	}

	internal unsafe static int SetVLayerProperty(CDotNetVLayer* p, int tkKind, int lClass, int PropID, int lSize, void* lpParam)
	{
		try
		{
			GEOTHEME_KIND kind = default(GEOTHEME_KIND);
			GEOTHEME_PROPID propID = default(GEOTHEME_PROPID);
			kind.val = tkKind;
			propID.val = PropID;
			GEOVALUE value = new GEOVALUE(GetVLayer(p).GetPropertyKind(kind, lClass, propID));
			XgoApi.GeoValueFromNative(ref value, (byte*)lpParam, lSize);
			return GetVLayer(p).SetProperty(kind, lClass, propID, value);
		}
		catch (Exception)
		{
			return 0;
		}
	}

	// Saving the layer with the map (XML) and reading it back.

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SaveVLayerToXml(CDotNetVLayer* p, [MarshalAs(UnmanagedType.U1)] bool bToXML)
	{
		try
		{
			return GetVLayer(p).XMLStart(bToXML);
		}
		catch (Exception)
		{
			return false;
		}
	}

	/// <summary>
	/// The host's infos record holds the version of the saved layer.
	/// </summary>
	internal unsafe static void LoadVLayerInfos(CDotNetVLayer* p, tagXGOLAYERXMLINFOS* xgoLayerInfos)
	{
		try
		{
			GetVLayer(p).XMLInfos(*(int*)xgoLayerInfos);
		}
		catch (Exception)
		{
		}
	}

	internal unsafe static void FinishVLayerLoad(CDotNetVLayer* p)
	{
		try
		{
			GetVLayer(p).XMLEnd();
		}
		catch (Exception)
		{
		}
	}

	internal unsafe static uint GetVLayerFieldCount(CDotNetVLayer* p)
	{
		try
		{
			return GetVLayer(p).XMLGetNrFields();
		}
		catch (Exception)
		{
			return 0u;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GetVLayerFieldId(CDotNetVLayer* p, uint dwFieldIndex0, int* xgoFieldID)
	{
		try
		{
			return GetVLayer(p).XMLGetFieldNumber(dwFieldIndex0, out *xgoFieldID);
		}
		catch (Exception)
		{
			return false;
		}
	}

	internal unsafe static uint GetVLayerFieldPropertyCount(CDotNetVLayer* p, uint dwFieldIndex0)
	{
		try
		{
			return GetVLayer(p).XMLGetFieldNrProperties(dwFieldIndex0);
		}
		catch (Exception)
		{
			return 0u;
		}
	}

	/// <summary>
	/// Texts go back as GetVLayerPropertyKind's: the length, and the text when the buffer is given.
	/// </summary>
	internal unsafe static uint GetVLayerFieldPropertyKind(CDotNetVLayer* p, uint dwFieldIndex0, uint dwPropertyIndex0, sbyte* szPropertyKind)
	{
		try
		{
			string propertyKind;
			GetVLayer(p).XMLGetFieldPropertyKind(dwFieldIndex0, dwPropertyIndex0, out propertyKind);
			return CopyVLayerText(propertyKind, szPropertyKind);
		}
		catch (Exception)
		{
			return 0u;
		}
	}

	internal unsafe static uint GetVLayerFieldPropertyValue(CDotNetVLayer* p, uint dwFieldIndex0, uint dwPropertyIndex0, sbyte* szPropertyValue)
	{
		try
		{
			string propertyValue;
			GetVLayer(p).XMLGetFieldPropertyValue(dwFieldIndex0, dwPropertyIndex0, out propertyValue);
			return CopyVLayerText(propertyValue, szPropertyValue);
		}
		catch (Exception)
		{
			return 0u;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SetVLayerFieldProperty(CDotNetVLayer* p, int xgoFieldID, sbyte* szPropertyKind, sbyte* szPropertyValue)
	{
		try
		{
			return GetVLayer(p).XMLSetFieldPropertyValue(xgoFieldID, new string(szPropertyKind), new string(szPropertyValue));
		}
		catch (Exception)
		{
			return false;
		}
	}

	// Classifications of the layer's fields.

	internal unsafe static uint GetVLayerClassificationCount(CDotNetVLayer* p, uint dwFieldIndex0)
	{
		try
		{
			return GetVLayer(p).XMLGetFieldNrClassifications(dwFieldIndex0);
		}
		catch (Exception)
		{
			return 0u;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GetVLayerClassificationInfo(CDotNetVLayer* p, uint dwFieldIndex0, uint dwClassificationIndex0, uint* dwClassificationKindLen, sbyte* szClassificationKind, uint* dwNrClasses, uint* dwMethodLen, sbyte* szMethod)
	{
		try
		{
			string classificationKind, method;
			bool result = GetVLayer(p).XMLGetFieldClassificationInfos(dwFieldIndex0, dwClassificationIndex0, out classificationKind, out *dwNrClasses, out method);
			*dwClassificationKindLen = CopyVLayerText(classificationKind, szClassificationKind);
			*dwMethodLen = CopyVLayerText(method, szMethod);
			return result;
		}
		catch (Exception)
		{
			return false;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GetVLayerClassificationBounds(CDotNetVLayer* p, uint dwFieldIndex0, uint dwClassificationIndex0, uint dwClassNr, uint* dwMinValueLen, sbyte* szMinValue, uint* dwMinBoundLen, sbyte* szMinBound, uint* dwMaxValueLen, sbyte* szMaxValue, uint* dwMaxBoundLen, sbyte* szMaxBound)
	{
		try
		{
			string minValue, minBound, maxValue, maxBound;
			bool result = GetVLayer(p).XMLGetFieldClassInfos(dwFieldIndex0, dwClassificationIndex0, dwClassNr, out minValue, out minBound, out maxValue, out maxBound);
			*dwMinValueLen = CopyVLayerText(minValue, szMinValue);
			*dwMinBoundLen = CopyVLayerText(minBound, szMinBound);
			*dwMaxValueLen = CopyVLayerText(maxValue, szMaxValue);
			*dwMaxBoundLen = CopyVLayerText(maxBound, szMaxBound);
			return result;
		}
		catch (Exception)
		{
			return false;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SetVLayerClassificationMethod(CDotNetVLayer* p, int xgoFieldID, sbyte* szClassificationKind, uint dwNrClasses, sbyte* szMethod)
	{
		try
		{
			return GetVLayer(p).XMLAddClassification(xgoFieldID, new string(szClassificationKind), dwNrClasses, new string(szMethod));
		}
		catch (Exception)
		{
			return false;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SetVLayerClassificationRange(CDotNetVLayer* p, int xgoFieldID, sbyte* szClassificationKind, uint dwClassNr, sbyte* szMinValue, sbyte* szMaxValue, sbyte* szMinBound, sbyte* szMaxBound)
	{
		try
		{
			return GetVLayer(p).XMLSetClassInfos(xgoFieldID, new string(szClassificationKind), dwClassNr, new string(szMinValue), new string(szMaxValue), new string(szMinBound), new string(szMaxBound));
		}
		catch (Exception)
		{
			return false;
		}
	}

	/// <summary>
	/// The event of a window mouse message: buttons from the message, position from lParam (signed
	/// low and high words), wheel delta from the high word of wParam, modifier keys from its low
	/// word, and the position on the map from the host. MouseModeEventArgs keeps its drawing
	/// context to itself, so none is made here.
	/// </summary>
	internal static MouseModeEventArgs CreateMouseModeEventArgs(defAddon addon, GEOMAP map, uint wMsg, uint wParam, int lParam)
	{
		int x = (short)(lParam & 0xFFFF);
		int y = (short)((lParam >> 16) & 0xFFFF);
		int delta = 0;
		int clicks = 0;
		if (wMsg == 0x20Au)
		{
			delta = (short)((wParam >> 16) & 0xFFFF);
		}
		else if (wMsg == 0x203u || wMsg == 0x206u || wMsg == 0x209u)
		{
			clicks = 2;
		}
		else if (wMsg != 0x200u)
		{
			clicks = 1;
		}
		GEOPOINT mapPoint = default(GEOPOINT);
		addon.GetXgoApi().ScreenToMap(map, new Point(x, y), ref mapPoint);
		return new MouseModeEventArgs(Module1.GetMouseButtonFromMessage(wMsg), clicks, x, y, delta, Module1.GetMouseModeModifierKeys((ushort)wParam), map, mapPoint, null);
	}
}
