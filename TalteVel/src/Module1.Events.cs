using System;
using System.Runtime.InteropServices;
using System.Text;
using TalviBex;
using TalteVel;

/// <summary>
/// The host's entry points that pass its events to the add-on: the map events, a deleted object
/// and a menu command's state and choice (through the add-on's observer and command-handler
/// members), the widget of each map, and the add-on's close. Like the other entry points, each
/// one reaches the add-on of the manager's slot 0 and returns 0 while there is none; exceptions
/// from the add-on stop at this boundary.
/// </summary>
internal partial class Module1
{
	// The map events, in wMsg of Addon_OnMapEvent.
	internal const ushort MAPEVENT_OPEN = 1;
	internal const ushort MAPEVENT_ACTIVATE = 2;
	internal const ushort MAPEVENT_BEGINCLOSE = 3;
	internal const ushort MAPEVENT_CLOSE = 4;
	internal const ushort MAPEVENT_REDRAW = 5;
	internal const ushort MAPEVENT_OBJECTSLOADED = 6;
	internal const ushort MAPEVENT_ENDREDRAW = 7;

	/// <summary>
	/// The add-on of the manager, or null.
	/// </summary>
	internal unsafe static defAddon GetManagerAddon(AddonManager* p)
	{
		defAddon addon = null;
		if (p != null && HasAddon(p))
		{
			addon = Module1.ReadAddonTarget((AddonRoot*)(*(int*)p));
		}
		return addon;
	}

	/// <summary>
	/// The end of the add-on's life: the host calls its Close before it unloads it.
	/// </summary>
	internal unsafe static int Addon_Close()
	{
		int result = 0;
		try
		{
			defAddon addon = GetManagerAddon(g_pMgr);
			if (addon != null)
			{
				result = addon.Close();
			}
		}
		catch (Exception)
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// A map event for the add-on's map observer. For MAPEVENT_BEGINCLOSE the result is the
	/// add-on's MAP_CLOSE_FLAG (0 lets the map close); for the others it is 1 once passed.
	/// </summary>
	internal unsafe static int Addon_OnMapEvent(ushort wMsg, int xgoMap)
	{
		int result = 0;
		try
		{
			defAddon addon = GetManagerAddon(g_pMgr);
			if (addon != null)
			{
				GEOMAP map = default(GEOMAP);
				map.val = xgoMap;
				result = 1;
				switch (wMsg)
				{
					case MAPEVENT_OPEN:
						addon.OnOpenMap(map);
						break;
					case MAPEVENT_ACTIVATE:
						addon.OnActivateMap(map);
						break;
					case MAPEVENT_BEGINCLOSE:
						result = (int)addon.OnBeginCloseMap(map);
						break;
					case MAPEVENT_CLOSE:
						addon.OnCloseMap(map);
						break;
					case MAPEVENT_REDRAW:
						addon.OnRedrawMap(map);
						break;
					case MAPEVENT_OBJECTSLOADED:
						addon.OnObjectsLoaded(map);
						break;
					case MAPEVENT_ENDREDRAW:
						addon.OnEndRedrawMap(map);
						break;
					default:
						result = 0;
						break;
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
	/// An object of the map is deleted: 1 when the add-on lets it go.
	/// </summary>
	internal unsafe static int Addon_OnObjectDelete(int xgoMap, int xgoObject)
	{
		int result = 0;
		try
		{
			defAddon addon = GetManagerAddon(g_pMgr);
			if (addon != null)
			{
				GEOOBJECTINFO objInfos = default(GEOOBJECTINFO);
				objInfos.map.val = xgoMap;
				objInfos.objectRef.val = xgoObject;
				result = addon.OnObjectDelete(objInfos) ? 1 : 0;
			}
		}
		catch (Exception)
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// A menu command: 1 when the add-on has handled it, so the host looks no further.
	/// </summary>
	internal unsafe static int Addon_OnSelectMenu(ushort wMenuID)
	{
		int result = 0;
		try
		{
			defAddon addon = GetManagerAddon(g_pMgr);
			if (addon != null)
			{
				result = addon.OnSelectMenu(wMenuID) ? 1 : 0;
			}
		}
		catch (Exception)
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// The host shows its menus: the state of the add-on's menu command (MENU_STATUS: 0 normal,
	/// or its DISABLED and CHECKED bits).
	/// </summary>
	internal unsafe static int Addon_OnInitMenu(ushort wMenuID)
	{
		int result = 0;
		try
		{
			defAddon addon = GetManagerAddon(g_pMgr);
			if (addon != null)
			{
				result = (int)addon.OnInitMenu(wMenuID);
			}
		}
		catch (Exception)
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// The host opens the panel of the add-on's widget for a map: 1 when the widget is created.
	/// </summary>
	internal unsafe static int Widget_Add(int xgoMap)
	{
		int result = 0;
		try
		{
			defAddon addon = GetManagerAddon(g_pMgr);
			if (addon != null)
			{
				GEOMAP map = default(GEOMAP);
				map.val = xgoMap;
				result = addon.AddWidget(map) ? 1 : 0;
			}
		}
		catch (Exception)
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// The host closes the panel of the map's widget.
	/// </summary>
	internal unsafe static int Widget_Remove(int xgoMap)
	{
		int result = 0;
		try
		{
			defAddon addon = GetManagerAddon(g_pMgr);
			if (addon != null)
			{
				GEOMAP map = default(GEOMAP);
				map.val = xgoMap;
				addon.RemoveWidget(map);
				result = 1;
			}
		}
		catch (Exception)
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// The panel of the map's widget is shown or hidden, expanded or collapsed.
	/// </summary>
	internal unsafe static int Widget_Show(int xgoMap, int bShow, int bMaximized)
	{
		int result = 0;
		try
		{
			IWidget widget = GetMapWidget(xgoMap);
			if (widget != null)
			{
				widget.IsMaximized = bMaximized != 0;
				widget.OnShow(bShow != 0);
				result = 1;
			}
		}
		catch (Exception)
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// The text of the map's widget, ANSI and null-terminated, into the host's buffer of iSize
	/// bytes (cut to fit). With a null buffer, only the length is given; the result is the length
	/// of the whole text, 0 when there is no widget.
	/// </summary>
	internal unsafe static int Widget_QueryText(int xgoMap, sbyte* szText, int iSize)
	{
		int result = 0;
		try
		{
			IWidget widget = GetMapWidget(xgoMap);
			if (widget != null)
			{
				string text;
				widget.OnQueryText(out text);
				byte[] bytes = Encoding.Default.GetBytes((text != null) ? text : "");
				result = bytes.Length;
				if (szText != null && iSize > 0)
				{
					int count = Math.Min(bytes.Length, iSize - 1);
					Marshal.Copy(bytes, 0, new IntPtr(szText), count);
					szText[count] = 0;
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
	/// The user clicked a link of the map's widget: szLink is the link's msg.
	/// </summary>
	internal unsafe static int Widget_ClickLink(int xgoMap, sbyte* szLink)
	{
		int result = 0;
		try
		{
			IWidget widget = GetMapWidget(xgoMap);
			if (widget != null)
			{
				string link = "";
				Module1.DotNet_StringCopy(ref link, szLink);
				widget.OnClickLink(link);
				result = 1;
			}
		}
		catch (Exception)
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// The user asked to edit the configuration of the map's widget.
	/// </summary>
	internal unsafe static int Widget_EditParam(int xgoMap)
	{
		int result = 0;
		try
		{
			defAddon addon = GetManagerAddon(g_pMgr);
			if (addon != null)
			{
				GEOMAP map = default(GEOMAP);
				map.val = xgoMap;
				addon.WidgetEditParam(map);
				result = 1;
			}
		}
		catch (Exception)
		{
			result = 0;
		}
		return result;
	}

	internal unsafe static IWidget GetMapWidget(int xgoMap)
	{
		IWidget widget = null;
		defAddon addon = GetManagerAddon(g_pMgr);
		if (addon != null)
		{
			GEOMAP map = default(GEOMAP);
			map.val = xgoMap;
			widget = addon.GetWidget(map);
		}
		return widget;
	}
}
