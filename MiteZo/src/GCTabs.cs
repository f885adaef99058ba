using MiteZo;

namespace MiteZo
{
/// <summary>
/// Summary description for GCTabs.
/// </summary>
 public class GCTabs : wGCEntitiesEnum
 {
   private GCTab m_currentTab;
   /// <summary>
   /// The filter applies to enumeration and Count; a change affects the next call.
   /// </summary>
   private TAB_FLAGS m_seekingFilter;
   public GCTabs(IXgoApi xgoApi, GEOMAP mapID) : base(xgoApi, mapID)
   {
     m_currentTab = null;
     m_seekingFilter = TAB_FLAGS.NORMAL;
   }
   public override bool Ready{ get{return (m_currentTab != null);}}
   public TAB_FLAGS Filter
   {
     get{return m_seekingFilter;}
     set{m_seekingFilter = value;}
   }
   public override bool GetFirst()
   {
     bool bRes = false;
     // Only tabs matching the filter are visited.
     GEOTABID tabID = Api.Tabs_GetFirst(MapID, m_seekingFilter);
     if (tabID.IsValid())
     {
       m_currentTab = new GCTab(Api, MapID, tabID);
       bRes = true;
     }
     return bRes;
   }
   public override bool GetNext()
   {
     bool bRes = false;
     if (Ready == true)
     {
       // The walk is keyed by the previous tab id and the current filter.
       GEOTABID tabID = Api.Tabs_GetNext(MapID, m_currentTab.ID, m_seekingFilter);
       if (tabID.IsValid())
       {
         // At the end the last tab stays current, so Ready stays true.
         m_currentTab = new GCTab(Api, MapID, tabID);
         bRes = true;
       }
     }
     return bRes;
   }
   public override void Release()
   {
     m_currentTab = null;
   }
   public override object GetCurrentObject()
   {
     return m_currentTab;
   }
   /// <summary>
   /// Creates a new tab with the given name.
   /// </summary>
   public void Add(string tabName, TAB_FLAGS flags)
   {
     // Any native result is dropped, so a failed create gives no signal.
     Api.Tabs_Create(MapID, tabName, flags);
   }

   /// <summary>
   /// Updates the GCTab collection information.
   /// </summary>
   public void Refresh()
   {
     Api.Tabs_Refresh(MapID);
   }
   /// <summary>
   /// Returns the tab identifier of the current tab.
   /// </summary>
   public GCTab Current
   {
     get
     {
       GEOTABID tabID = Api.Tabs_GetCurrent(MapID);
       // A wrapper is returned even when the native current tab id is invalid; no check is made.
       return new GCTab(Api, MapID, tabID);
     }
     set
     {
       // A null value throws, since its ID is read first.
       Api.Tabs_SetCurrent(MapID, value.ID);
     }
   }
   /// <summary>
   /// Returns the number of tabs that are opened in an XGO session.
   /// </summary>
   public virtual uint Count
   {
           get 
		   { 
			  uint count = 0;
			  // Counting walks all tabs matching the filter on each call.
			  GEOTABID tabID = Api.Tabs_GetFirst(MapID, m_seekingFilter);
			  while (tabID.IsValid())
			  {
				count++;
				tabID = Api.Tabs_GetNext(MapID, tabID, m_seekingFilter);
			  }
			  return count; 	 
           }
   }
   /// <summary>
   /// Returns the information about a valid tab.
   /// </summary>
   public GCTab this[GEOTABID iTab]
   {
     // No check is made that the tab id exists.
     get {return new GCTab(Api, MapID, iTab);}
   }
   /// <summary>
   /// Returns the information about a valid tab.
   /// </summary>
   public GCTab this[string strTab]
   {
           get 
		   { 
			  // An unknown name yields an invalid id and the indexer then returns null.
			  GEOTABID tabID = Api.Tabs_GetID(MapID, strTab);
			  if (tabID.IsValid())
					return new GCTab(Api, MapID, tabID);
			  else
				  return null;
           }
   }
}
}
