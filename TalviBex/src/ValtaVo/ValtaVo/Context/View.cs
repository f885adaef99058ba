using System;
using TalviBex;
using ValtaVo.ValtaVo.Data;

namespace ValtaVo.ValtaVo.Context
{
	/// <summary>
	/// The View class wraps the native concept of a ValtaVo MapView as an object.
	/// </summary>
	public class View: MapDependent
	{
		/// <summary>
		/// Zero stands for the document's default view. Any other value is a fixed window handle.
		/// </summary>
		private System.IntPtr m_hWndMapView= new System.IntPtr(0);
		private bool m_bClosed=false;
	
		/// <summary>
		/// Constructor: Create a View without giving any handle to an opened native view window. In this
		/// case the class will create a new window  
		/// </summary>
		/// <param name="xgoApi">The Api which will be used by the view for all commands involving owning map  </param>
		/// <param name="mapID">GEOMAP identifier of the parent map owning this view  </param>
		/// <param name="hWndMapView">A null handle (0) will ask the ValtaVo Api to create a View class for the
		/// default view associated to the given map. Otherwise the given handle correspond to a view created by
		/// a previous call to a Document.CreateNewView method</param>
		internal View( IXgoApi xgoApi, GEOMAP mapID, System.IntPtr hWndMapView ): base(xgoApi, mapID)
		{
			m_hWndMapView = hWndMapView;
		}
	
		/// <summary>
		/// The native Window handle of the MapView represented by the present object. If the window has been
		/// closed, this method will return 0.
		/// </summary>
		public System.IntPtr Handle
		{
			get
			{
				if(m_bClosed == false)
				{
					// A zero handle is looked up again on every call as the map's currently active
					// view. A default View therefore follows whichever view is active at that
					// moment rather than one window.
					if(m_hWndMapView.ToInt32() == 0)
						return new System.IntPtr(Api.MapView_GetActive(MapID));
					else
						return m_hWndMapView;
				}
				else // Not open
					return new System.IntPtr(0);
			}
		}
	
		/// <summary>
		/// Activate this view. From now it will be the active one on its document
		/// </summary>
		public void Activate()
		{
			// Calls on a closed view are ignored, as in the setters below. The getters instead
			// throw ReleasedOrRemovedException.
			if( m_bClosed == false )
				Api.MapView_SetActive(MapID,Handle.ToInt32());
		}
		
		/// <summary>
		/// Return the scale of the associated context.
		/// </summary>
		public double Scale 
		{
			get 
			{ 
				if(  m_bClosed == false )
					return Api.Context_GetScale(GetContextID()); 
				else
					throw new ReleasedOrRemovedException(System.Reflection.MethodBase.GetCurrentMethod());
			}
			set
			{
				if( m_bClosed == false )
					Api.Context_SetScale(GetContextID(), value);
			}
		}
	
		/// <summary>
		/// Retrieve the current view's center coordinates
		/// </summary>
		/// <param name="geoPoint">Where the information is retrieved</param>
		public void GetCenterPoint(out GEOPOINT geoPoint) 
		{
			if(  m_bClosed == false )
			{
				Api.Context_GetCenterPoint(GetContextID(), out geoPoint);
			}
			else
				throw new ReleasedOrRemovedException(System.Reflection.MethodBase.GetCurrentMethod());
		}
	
		/// <summary>
		/// Retrieve the current view's center coordinates
		/// </summary>
		/// <param name="gcPoint">Where the information is retrieved</param>
		public void GetCenterPoint(out Coordinates gcPoint) 
		{
			GEOPOINT xgoPt;
			GetCenterPoint(out xgoPt);
			gcPoint = new Coordinates(xgoPt, this.OwnerDocument);
		}

		/// <summary>
		/// Set the view to a given tab
		/// </summary>
		/// <param name="tabID">Tab identifier. For the time being, it is permitted to set the tab of an opened <B>and active</B> view only</param>
		public void SetTab( GEOTABID tabID )
		{
			// Memorize current view
			Views views = this.OwnerDocument.Views;
			// May be null when no view is active. In that case this view stays active after the
			// tab change.
			View currentActView = views.Active;
		
			// Activate temporarily the present view as well as the requested tab
			this.Activate();
			// Runs while this view is the active one, since only an open and active view may have
			// its tab set. The previously active view is restored afterwards.
			Api.Tabs_SetCurrent(MapID, tabID);
		
			// Re-Activate the view if there was one active:
			if( currentActView != null )
				currentActView.Activate();
		}
	
		/// <summary>
		/// Set the view's center to a given value
		/// </summary>
		/// <param name="geoPoint">The new value for the View's center</param>
		public void SetCenterPoint(GEOPOINT geoPoint)
		{
			if( m_bClosed == false )
				Api.Context_SetCenterPoint(GetContextID(), geoPoint.X, geoPoint.Y);
		}
	
		/// <summary>
		/// Set the view's center to a given value
		/// </summary>
		/// <param name="gcPoint">The new value for the View's center</param>
		public void SetCenterPoint( Coordinates gcPoint )
		{
			GEOPOINT newCenter = gcPoint.ToGEOPOINT(this.OwnerDocument);
			SetCenterPoint(newCenter);
		}

		/// <summary>
		/// Retrieve the current selection within a map view. The returned object can then be used to retrieve the contents of the selection
		/// </summary>
		/// <returns>The current selection within a view or null if no object is selected.</returns>
		public ObjectsList GetSelection()
		{
			ObjectsList objList = null;
			// An invalid list gives a null result, so callers must check for null.
			GEOLIST geolist = Api.Context_TransfertSelectionToList(GetContextID());
			if( geolist.IsValid() )
			{
				objList = new ObjectsList(Api, MapID, geolist);
			}
			return objList;
		}

		/// <summary>
		/// Sets the selection within a task map view.  
		/// The newSelection class instance must be already filled in with objects before calling SetSelection.
		/// </summary>
		/// <param name="newSelection">The new map selection.</param>
		public void SetSelection(ObjectsList newSelection)
		{
			// newSelection must not be null because its Handle is read unconditionally.
			if(m_bClosed == false)
				Api.Context_TransfertListToSelection(GetContextID(), newSelection.Handle);
		}

		/// <summary>
		/// Clears the selection in a map view
		/// </summary>
		public void ClearSelection()
		{
			if( m_bClosed == false )
				Api.Context_ClearSelection(GetContextID());
		}
	
		/// <summary>
		/// Closes the view.
		/// </summary>
		public void Close()
		{
			if( m_bClosed == false )
			{
				Api.MapView_Close(MapID, m_hWndMapView.ToInt32());
				// Closed is recorded only if this view's context is no longer valid. If the native
				// close failed, the object stays open and Close can be called again.
				m_bClosed = !GetContextID().IsValid();
			}
		}
	
		/// <summary>
		/// Get the associated context ID for the present map view.</br>For internal use only
		/// </summary>
		/// <returns>Context ID for the present map view.</returns>
		private GEOCONTEXTID GetContextID()
		{
			// Uses Handle, so for a default view this is the context of whichever view is active
			// now.
			return Api.Context_GetID(MapID,Handle.ToInt32());
		}

		/// <summary>
		/// Return true if the window handle m_hWndMapView is the API's default one
		/// </summary>
		/// <returns>true if the view handle is the default one</returns>
		private bool IsDefaultView()
		{
			return m_hWndMapView.ToInt32() == 0;
		}

	
		/// <summary>
		/// A static method used to check whether a view handle still exists or not
		/// </summary>
		/// <param name="api">The ValtaVo Api</param>
		/// <param name="mapID">The Map ID of the parent document</param>
		/// <param name="hWndView">The Window handle to be tested</param>
		/// <returns>true, if the view handle still exists</returns>
		internal static bool CheckViewExists(IXgoApi api,GEOMAP mapID,System.IntPtr hWndView)
		{
			bool bRes= false;
		
			// Walks the native view list until MapView_GetNext returns zero or a match is found. A
			// zero hWndView can therefore never match.
			for(int hView = api.MapView_GetFirst(mapID); hView != 0 && !bRes; hView = api.MapView_GetNext(mapID,hView))
			{
				if(hWndView.ToInt32() == hView)
					bRes = true;
			}
		
			return bRes;
		}
	}
}
