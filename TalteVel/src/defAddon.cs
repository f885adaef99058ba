/*
 * Serves as a base for add-ons: it takes the XgoApi from ApiManager when constructed, answers the
 * host's hooks with neutral defaults for subclasses to override, and keeps widgets per map.
 * RegisterWidget resolves a type name in the assembly given to SetAssembly, which must be called
 * first, and stores the type; AddWidget creates an instance of it for a map, and GetWidget,
 * RemoveWidget and WidgetEditParam find widgets by comparing map id values.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Soap;
using System.Collections;
using TalviBex;

namespace TalteVel
{
	public partial class defAddon: defObserver, IAppObserver, IDisposable
	{
		/// <summary>
		/// Passed to every widget that AddWidget creates.
		/// </summary>
		private XgoApi m_xgoApi;
		private wNativeEntries m_natEntries;
		private IVirtualLayer m_vLayer;
		private IImportFilter m_importFilter;
		private IExportFilter m_exportFilter;
		private IDeportedStorage m_deportedStorage;
		/// <summary>
		/// Created on the first AddWidget; it can hold more than one widget for the same map.
		/// </summary>
		private ArrayList m_widgets;
		private string m_strClassLayerName;
		/// <summary>
		/// Cleared at the start of each RegisterWidget call; while null, AddWidget creates nothing
		/// and returns false.
		/// </summary>
		private Type m_widgetType;
		private Assembly m_Assembly;
		
		public defAddon()
		{
			m_natEntries = null;
			m_vLayer = null;
			m_importFilter = null;
			m_exportFilter = null;
			m_deportedStorage = null;
			// Takes the XgoApi held by ApiManager, which is created there on first use.
			m_xgoApi = ApiManager.GetXgoApi();
		}
		
		/// <summary>
		/// The hooks down to GetMouseModes return neutral defaults (0, true, false, null or
		/// nothing) for subclasses to override.
		/// </summary>
		public virtual int Initialize()
		{
			return 0;
		}
		
		public virtual int Close()
		{
			return 0;
		}
		
		public virtual int OnNotify(ushort wMsg, int lParam)
		{
			return 0;
		}
		
        [return:MarshalAs(UnmanagedType.U1)]
        public virtual bool CanCloseGC()
        {
			return true;
        }

        public virtual void CloseStatus(APP_CLOSE_STATUS closeStatus)
        {
        }

        public virtual void OnReady()
        {
        }

        public virtual void OnAllReady()
        {
        }

        [return:MarshalAs(UnmanagedType.U1)] 
		public virtual bool AskForTimer()
		{
			return false;
		}

        /// <summary>
        /// There are two Timer overloads, taking 32-bit and 16-bit times, and both are empty by
        /// default.
        /// </summary>
        public virtual void Timer(UInt32 dwTime)
        {
        }

        public virtual void Timer(UInt16 dwTime)
        {
        }
	
        public virtual void OnOpenToolBoxes([MarshalAs(UnmanagedType.U1)] bool bOpen)
        {
        }

        public virtual int GetRegistered()
        {
			return 0;
        }

		public virtual ArrayList GetMouseModes()
		{
			return null;
		}

		public void SetAssembly(Assembly assembly)
		{
			m_Assembly = assembly;
		}
		
        public void SetNativeEntries(wNativeEntries natEntries)
        {
			m_natEntries = natEntries;
        }

        public IXgoApi GetXgoApi()
        {
			return m_xgoApi;
        }

        public string GetVLayerClassName()
        {
			return m_strClassLayerName;
        }

		public IImportFilter GetImportFilter()
		{
			return m_importFilter;
		}
		
		public IExportFilter GetExportFilter()
		{
			return m_exportFilter;
		}
		
		public IDeportedStorage GetDeportedStorage()
		{
			return m_deportedStorage;
		}
		
		public IWidget GetWidget(GEOMAP mapID)
		{
			// Returns the first widget whose map id val equals mapID.val, or null when there is no
			// list or no match; the loop stops at the first match.
			IEnumerator enumerator = null;
			bool flag;
			IWidget result;
			IWidget obj;
			result = null;
			flag = false;
			if (m_widgets != null)
			{
				enumerator = m_widgets.GetEnumerator();
				if (enumerator.MoveNext())
				{
					while (!flag)
					{
						obj = enumerator.Current as IWidget;
						GEOMAP geomap = obj.MapID;
						if (geomap.val == mapID.val)
						{
							result = obj;
							flag = true;
						}
						if (!enumerator.MoveNext())
						{
							break;
						}
					}
				}
			}
			return result;
		}
		
        [return:MarshalAs(UnmanagedType.U1)]
        public bool AddWidget(GEOMAP mapID)
		{
			if (m_widgetType != null)
			{
				// The widget type needs a constructor taking the map id and the XgoApi, in that
				// order, or Activator.CreateInstance throws.
				object[] parameters = new object[]
				{
					mapID,
					m_xgoApi
				};
				IWidget item = Activator.CreateInstance(m_widgetType, parameters) as IWidget;
				if (m_widgets == null)
				{
					m_widgets = new ArrayList();
				}
				// No check is made for an existing widget on the same map, so a second one is
				// appended and GetWidget keeps returning the first.
				m_widgets.Add(item);
				return true;
			}
			return false;
		}
		
		public void RemoveWidget(GEOMAP mapID)
		{
			if (m_widgets != null)
			{
				// Only the first widget found for the map is removed.
				IWidget widget = GetWidget(mapID);
				if (widget != null)
				{
					m_widgets.Remove(widget);
				}
			}
		}
		
        [return:MarshalAs(UnmanagedType.U1)]
        public bool RegisterWidget(string strName, string strDescription, string strType)
		{
			bool result = false;
			string fullName;
			// A name containing a dot is used as given; otherwise the assembly's simple name is
			// prefixed, so Plugins and MapWidget give Plugins.MapWidget. Both paths use
			// m_Assembly.
			if (strType.IndexOf(".") != -1)
			{
				fullName = strType;
			}
			else
			{
				string name = m_Assembly.GetName().Name;
				fullName = string.Format("{0}.{1}", name, strType);
			}
			m_widgetType = null;
			// With false as its second argument, GetType returns null for an unknown name instead
			// of throwing, so the method then returns false.
			Type type = m_Assembly.GetType(fullName, false);
			if (type != null)
			{
				result = RegisterWidgetInternal(strName, strDescription, type);
			}
			return result;
		}
		
		public void WidgetEditParam(GEOMAP mapID)
		{
			IWidget widget = GetWidget(mapID);
			if (widget != null)
			{
				widget.OnEditConfig();
			}
		}
		
        [return:MarshalAs(UnmanagedType.U1)]
		public bool WidgetSupportEditParam()
		{
			IWidget widget = null;
			bool result = false;
			// Only the widget for the current map is consulted; with none, the result is false.
			// The edit itself runs through WidgetEditParam.
			GEOMAP mapID = m_xgoApi.GetCurrentMapID();
			widget = GetWidget(mapID);
			if (widget != null)
			{
				result = true;
			}
			return result;
		}
		
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
		{
		}
			
		/// <summary>
		/// Not virtual, so that subclasses customise cleanup through Dispose(bool) instead.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
