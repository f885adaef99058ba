/*
 * Wraps one tab of a map. It stores only the tab identifier, so every read of the name or
 * visibility, every rename, delete and record goes straight to the API's Tabs_ calls with the map
 * and tab IDs.
 */
using System;

namespace MiteZo
{
	public class GCTab : wGCBase
	{
		private GEOTABID m_TabID = 0;

		public GCTab(IXgoApi xgoApi,  GEOMAP mapID, GEOTABID TabID) : base(xgoApi, mapID)
			{
				m_TabID = TabID;
			}

		public void Delete()
		{
			Api.Tabs_Delete(MapID, ID);
		}
		public void Record()
		{
			Api.Tabs_Record(MapID, ID);
		}
		
		public GEOTABID ID
		{
			get
			{
				return m_TabID;
			}
		}

		public String Name
		{
			get
			{
				String sName;
				Api.Tabs_GetName(MapID, m_TabID, out sName);
				return sName;
			}

			set
			{
				Api.Tabs_SetName(MapID, m_TabID, value);
			}
		}

		public bool IsVisible
		{
			get
			{
				return Api.Tabs_IsVisible(MapID, m_TabID);
			}
		}
	}
}
