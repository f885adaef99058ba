using MiteZo;

namespace MiteZo
{
/// <summary>
/// Summary description for GCLegends.
/// </summary>
public class GCLegends : wGCEntitiesEnum
{
  
  private GCLegend m_currentLegend;
  
  public GCLegends(IXgoApi xgoApi, GEOMAP mapID) : base(xgoApi, mapID)
  {
    m_currentLegend = null;
  }
  /// <summary>
  /// Ready becomes false after the last legend, because GetNext clears the current legend when no
  /// further one exists.
  /// </summary>
  public override bool Ready{ get{return (m_currentLegend != null);}}
  public override bool GetFirst()
  {
    bool bRes = false;
    GEOLEGENDID legendID = Api.Legend_GetFirst(MapID);
    if (legendID.IsValid())
    {
      m_currentLegend = new GCLegend(Api, MapID, legendID);
      bRes = true;
    }
    return bRes;
  }
  public override bool GetNext()
  {
    bool bRes = false;
    if (Ready)
    {
      // The native walk is keyed by the previous legend's id, so a legend removed mid-walk can end
      // the enumeration early.
      GEOLEGENDID legendID = Api.Legend_GetNext(MapID, m_currentLegend.ID);
      if (legendID.IsValid())
      {
        m_currentLegend = new GCLegend(Api, MapID, legendID);
        bRes = true;
      }
      else
        m_currentLegend = null;
    }
    return bRes;
  }

  public override void Release()
  {
    m_currentLegend = null;
  }
  public override object GetCurrentObject()
  {
    return m_currentLegend;
  }
  /// <summary>
  /// Returns the number of legends in the map.
  /// </summary>
  public virtual uint Count
  {
    get
    {
      uint count = 0;
      // Counts by walking the whole native list each time, so the cost grows with the number of
      // legends.
      for (GEOLEGENDID legendID=Api.Legend_GetFirst(MapID); legendID.IsValid(); legendID=Api.Legend_GetNext(MapID, legendID))
        count++;
      return count;	 
    }
  }  
}
}
