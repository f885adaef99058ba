using System;
using System.Runtime.InteropServices;
using TalviBex;

namespace TalteVel
{
	/// <summary>
	/// The rest of defAddon: what the add-ons register with the host (widgets, menus, import and
	/// export filters).
	/// </summary>
	public partial class defAddon
	{
		/// <summary>
		/// Styles of the menu items that the add-ons insert with Menu_InsertItem, passed to the
		/// host as the item's flags. STRING, POPUP, BREAK and LINE are the Win32 menu flags
		/// MF_STRING, MF_POPUP, MF_MENUBREAK and MF_SEPARATOR; the others are the host's own bits
		/// above the low word.
		/// </summary>
		[Flags]
		public enum MENU_ITEM_STYLE
		{
			MENU_ITEM_STRING            = 0x00000000,
			MENU_ITEM_POPUP             = 0x00000010,
			MENU_ITEM_BREAK             = 0x00000040,
			MENU_ITEM_LINE              = 0x00000800,
			MENU_ITEM_SEPARATOR_TOP     = 0x00010000,
			MENU_ITEM_SEPARATOR_OPAQUE  = 0x00020000,
			MENU_ITEM_DROPDOWN_MENU     = 0x00040000
		}

		/// <summary>
		/// The host's instance handle that the add-on manager gave this add-on, or 0 when the
		/// add-on was not created by it.
		/// </summary>
		private unsafe int GetXgoInstance()
		{
			int hXgoInst = 0;
			if (m_natEntries != null)
			{
				hXgoInst = (int)m_natEntries.GetXgoHinstance();
			}
			return hXgoInst;
		}

		/// <summary>
		/// Keeps the widget class, whose instances AddWidget creates one per map, and tells the
		/// host the widget's name and description.
		/// </summary>
		[return:MarshalAs(UnmanagedType.U1)]
		private bool RegisterWidgetInternal(string strName, string strDescription, Type widgetType)
		{
			m_widgetType = widgetType;
			return Module1.XgoWidget_Register(GetXgoInstance(), strName, strDescription) != 0;
		}

		/// <summary>
		/// Asks the host to show again the widget of the map, which it then queries for its text.
		/// </summary>
		public void RefreshWidget(GEOMAP mapID)
		{
			Module1.XgoWidget_Refresh(GetXgoInstance(), mapID.val);
		}

		/// <summary>
		/// Inserts a menu item of the add-on after iInsertPos and returns the id that the host gave
		/// it, which the next item can be placed after.
		/// </summary>
		public int Menu_InsertItem(string strText, int iInsertPos, int iMenuID)
		{
			return Menu_InsertItem(strText, iInsertPos, iMenuID, MENU_ITEM_STYLE.MENU_ITEM_STRING);
		}

		public int Menu_InsertItem(string strText, int iInsertPos, int iMenuID, MENU_ITEM_STYLE style)
		{
			return (int)m_xgoApi.InsertAddonMenu(GetXgoInstance(), strText, (uint)iInsertPos, (uint)iMenuID, (int)style);
		}

		/// <summary>
		/// Keeps the import filter, which the host's Import_Filter_* calls reach, and registers its
		/// name and file specs with the host.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool RegisterImportFilter(IImportFilter importFilter)
		{
			bool result = false;
			// A null filter leaves any previously registered filter in place.
			if (importFilter != null)
			{
				m_importFilter = importFilter;
				GEOIMPORTFILTER xgoImportFilter = default(GEOIMPORTFILTER);
				xgoImportFilter.wVersion = 0;
				xgoImportFilter.ifFilterName = importFilter.m_strFilterName;
				xgoImportFilter.ifFileSpecs = importFilter.m_strFileSpecs;
				result = m_xgoApi.RegisterImportFilter(ref xgoImportFilter);
			}
			return result;
		}

		/// <summary>
		/// Keeps the deported storage, which the host's Storage_* calls reach, and registers the
		/// storage's record with the host.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool RegisterDeportedStorage(IDeportedStorage deportedStorage, ref GEOFIELDSTORAGE xfsStorage)
		{
			bool result = false;
			// A null storage leaves any previously registered storage in place.
			if (deportedStorage != null)
			{
				m_deportedStorage = deportedStorage;
				result = m_xgoApi.Storage_Register(ref xfsStorage);
			}
			return result;
		}

		/// <summary>
		/// The class of the add-on's virtual layer, in the add-on's namespace: the host's
		/// CreateVirtualLayer creates one for each layer it shows.
		/// </summary>
		public void SetVLayerClassName(string strClassName)
		{
			m_strClassLayerName = strClassName;
		}

		/// <summary>
		/// Keeps the export filter, which the host's Export_Filter_Execute calls reach, and
		/// registers its name, file specs and iterator choice with the host.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool RegisterExportFilter(IExportFilter exportFilter)
		{
			bool result = false;
			// A null filter leaves any previously registered filter in place.
			if (exportFilter != null)
			{
				m_exportFilter = exportFilter;
				GEOEXPORTFILTER xgoExportFilter = default(GEOEXPORTFILTER);
				xgoExportFilter.wVersion = 0;
				xgoExportFilter.efFilterName = exportFilter.m_strFilterName;
				xgoExportFilter.efFileSpecs = exportFilter.m_strFileSpecs;
				xgoExportFilter.efManagesIterator = exportFilter.m_bManagesIterator;
				result = m_xgoApi.Export_RegisterFilter(ref xgoExportFilter);
			}
			return result;
		}
	}
}
