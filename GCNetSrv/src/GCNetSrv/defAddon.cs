/*
 * Acts as the abstract base for an add-in that the host application observes. Its observer
 * overrides return fixed defaults: OnNotify gives 0, CanCloseGC gives true and no timer is
 * requested. Initialize and Close are left to subclasses. It keeps the shared XgoApi, the
 * registered import filter and other services behind getters, plus a per-map widget list built by
 * reflection and reached by map ID.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using MiteZo;

namespace GCNetSrv
{
	public abstract class defAddon : defObserver, MiteZo.IAppObserver
	{
		private XgoApi m_xgoApi;

		private wNativeEntries m_natEntries;

		private IVirtualLayer m_vLayer;

		private IImportFilter m_importFilter;

		private IExportFilter m_exportFilter;

		private IDeportedStorage m_deportedStorage;

		private ArrayList m_widgets;

		private string m_strClassLayerName;

		private Type m_widgetType;

		private Assembly m_Assembly;

		public abstract override int Initialize();

		public abstract override int Close();

		public defAddon()
		{
			m_natEntries = null;
			m_vLayer = null;
			m_importFilter = null;
			m_exportFilter = null;
			m_deportedStorage = null;
			// Every add-in holds the single XgoApi from ApiManager, the same instance passed to
			// each widget it creates.
			m_xgoApi = ApiManager.GetXgoApi();
		}

		public virtual void Dispose()
		{
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool RegisterImportFilter(IImportFilter importFilter)
		{
			// A null filter leaves any earlier filter in place and returns false.
			if (importFilter != null)
			{
				m_importFilter = importFilter;
			}
			return importFilter != null;
		}

		public override int OnNotify(ushort wMsg, int lParam)
		{
			return 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool CanCloseGC()
		{
			return true;
		}

		public override void CloseStatus(MiteZo.APP_CLOSE_STATUS closeStatus)
		{
		}

		public override void OnReady()
		{
		}

		public override void OnAllReady()
		{
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool AskForTimer()
		{
			return false;
		}

		public override void Timer(ushort dwTime)
		{
		}

		public override void OnOpenToolBoxes([MarshalAs(UnmanagedType.U1)] bool bOpen)
		{
		}

		public override int GetRegistered()
		{
			return 0;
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

		/// <summary>
		/// Maps are matched on their val field alone, and the loop stops at the first hit, so with
		/// duplicate map IDs the earliest-added widget wins; an empty or never-created list yields
		/// null.
		/// </summary>
		public IWidget GetWidget(MiteZo.GEOMAP mapID)
		{
			IWidget result = null;
			bool flag = false;
			if (m_widgets != null)
			{
				IEnumerator enumerator = m_widgets.GetEnumerator();
				if (enumerator.MoveNext())
				{
					while (!flag)
					{
						IWidget widget = enumerator.Current as IWidget;
						if (widget.MapID.val == mapID.val)
						{
							result = widget;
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

		[return: MarshalAs(UnmanagedType.U1)]
		public bool AddWidget(MiteZo.GEOMAP mapID)
		{
			if (m_widgetType != null)
			{
				// Widgets are built through a constructor taking the map ID and then the XgoApi;
				// the list is created on first add and no duplicate check is made.
				IWidget widget = Activator.CreateInstance(m_widgetType, new object[]
				{
					mapID,
					m_xgoApi
				}) as IWidget;
				if (m_widgets == null)
				{
					m_widgets = new ArrayList();
				}
				m_widgets.Add(widget);
				return true;
			}
			return false;
		}

		public void RemoveWidget(MiteZo.GEOMAP mapID)
		{
			if (m_widgets != null)
			{
				// Removes only the first widget whose map val matches; an unknown map ID changes
				// nothing.
				IWidget widget = GetWidget(mapID);
				if (widget != null)
				{
					m_widgets.Remove(widget);
				}
			}
		}

		public void WidgetEditParam(MiteZo.GEOMAP mapID)
		{
			// Maps without a widget are silently ignored.
			IWidget widget = GetWidget(mapID);
			if (widget != null)
			{
				widget.OnEditConfig();
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool WidgetSupportEditParam()
		{
			IWidget widget = null;
			bool result = false;
			// Acts on whichever map is current. Returns false when that map has no widget,
			// otherwise true; the edit itself runs through WidgetEditParam.
			MiteZo.GEOMAP currentMapID = m_xgoApi.GetCurrentMapID();
			widget = GetWidget(currentMapID);
			if (widget != null)
			{
				result = true;
			}
			return result;
		}
	}
}
