/*
 * Enumerates a map's views and wraps each one. GCViews walks view IDs with MapView_GetFirst and
 * MapView_GetNext, where an ID of 0 ends the walk, and it creates a new GCView at each step.
 * GCView keeps only the view ID and forwards closing, context and tab lookups to the API.
 */
using System;

namespace MiteZo
{
	/// <summary>
	/// class for internal use only
	/// </summary>
	public class GCViews : wGCEntitiesEnum
	{
		GCView m_currentView;

		public GCViews(IXgoApi xgoApi, GEOMAP mapID): base (xgoApi, mapID)
			{
				m_currentView = null;
			}

		public virtual uint Count
		{
			get
			{
				int iID;
				uint countV = 0;

				// For example, if the API yields IDs 5 and 9 and then 0, Count is 2. The walk uses
				// locals and leaves the current view untouched.
				iID = Api.MapView_GetFirst(MapID);
				while (iID != 0)
				{
					iID = Api.MapView_GetNext(MapID, iID);
					++countV;	
				}
				return countV;
			}
		}

		public override  bool Ready
		{
			get
			{
				return (m_currentView == null) ? false : true;
			}
		}

		public override bool GetFirst()
		{
			bool bRet = false;
			int iID = Api.MapView_GetFirst(MapID);

			if(iID != 0)
			{
				m_currentView = new GCView(Api, MapID, iID);
				bRet = true;
			}

			return bRet;
		}

		public override bool GetNext()
		{
			bool bRet = false;
			int iID;

			if(this.Ready)
			{
				// The next view is found from the current view's ID, so GetNext returns false
				// until GetFirst has succeeded.
				iID = Api.MapView_GetNext(MapID, m_currentView.ID);

				if  (iID != 0)
				{
					m_currentView = new GCView(Api, MapID, iID);
					bRet = true;
				}
			}
			return bRet;
		}

		public override void Release()
		{
			m_currentView = null;
		}

		public override Object GetCurrentObject()
		{
			return (Object)m_currentView;
		}

		public GCView Active
		{
			get
			{
				// The returned ID is not checked, so a 0 still produces a GCView with ID 0.
				int f = Api.MapView_GetActive(MapID);
				GCView activeView = new GCView(Api, MapID, f);
				return activeView;

			}
		}

	}

	/// <summary>
	/// GCView
	/// </summary>
	public class GCView : wGCBase
	{
		int m_ViewID;

		public GCView(IXgoApi xgoApi,GEOMAP mapID, int viewID): base (xgoApi,mapID)
			{
				m_ViewID = viewID;
			}
		public void Close()
		{
			Api.MapView_Close(MapID, ID);
		}

		public GCContext Context
		{
			get
			{
				GEOCONTEXTID ctxID;
				// Each read builds a new GCContext from the ID the API reports for this view.
				ctxID = Api.Context_GetID(MapID, ID);
				return new GCContext(Api, MapID, ctxID);

			}
		}

		public int   ID
		{
			get
			{
				return m_ViewID;
			}
		}

		public GEOTABID CurrentTab
		{
			get
			{
				return Api.MapView_GetTab(MapID, ID);
			}
		}
	} // end GCView
}
