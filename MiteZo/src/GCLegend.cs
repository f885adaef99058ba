using System.Drawing;
using MiteZo;

namespace MiteZo
{
/// <summary>
/// Summary description for GCLegend.
/// </summary>
public class GCLegend : wGCBase
{
  private GEOLEGENDID m_legendID;

  public GCLegend(IXgoApi xgoApi, GEOMAP mapID, GEOLEGENDID legendID) : base(xgoApi, mapID)
  {
    m_legendID = legendID;
  }
      
      
  /// <summary>
  /// Three overloads pass the same flags value to the native draw; the Color overload sends the
  /// colour in that slot.
  /// </summary>
  public void DrawInGraphics(ref Graphics graphics, Rectangle rectangle, double xRatio, double yRatio, int flags)
  {
    Api.Legend_DrawInGraphics(MapID, m_legendID, ref graphics, rectangle, xRatio, yRatio, flags);
  }
  public void DrawInGraphics(ref GEORemoteGraphics graphics, Rectangle rectangle, double xRatio, double yRatio, int flags)
  {
    Api.Legend_DrawInGraphics(MapID, m_legendID, ref graphics, rectangle, xRatio, yRatio, flags);
  }
  public void DrawInGraphics(ref GEORemoteGraphics graphics, Rectangle rectangle, double xRatio, double yRatio, Color crBckColor)
  {
    // The colour is converted to a Win32 COLORREF and passed where the other overloads take flags.
    int flags = ColorTranslator.ToWin32(crBckColor);
    Api.Legend_DrawInGraphics(MapID, m_legendID, ref graphics, rectangle, xRatio, yRatio, flags);  
  }
      



  /// <summary>
  /// Returns the legend identifier. See GEOLEGENDID.
  /// </summary>
  public GEOLEGENDID ID
  {
    get{return m_legendID;}
  }

  /// <summary>
  /// Returns the name of the legend. E.g.: It returns the layer name if the legend is a LEGEND_LAYER legend.
  /// </summary>
  public string Name
  {
    get
    {
      string strName;
      // The name comes straight from the native call; its success result is not checked.
      Api.Legend_GetName(MapID, m_legendID, out strName);
      return strName;
    }
  }

  ///<summary>
  /// Returns the legend kind
  ///</summary>
  public ushort Kind
  {
    get{return Api.Legend_GetKind(MapID, m_legendID);}
  }

  /// <summary>
  /// Returns the user data previously set with Legend_SetData(). This data can be restored only into a realtime session.
  /// </summary>
  public GEOVALUE Data
  {
    get
    {
        // A TEXT value is prepared before the native call fills it, so the getter expects
        // text-kind data.
        GEOVALUE tcUserData = new GEOVALUE(VALUE_KIND.TEXT);
        Api.Legend_GetData(MapID, m_legendID, ref tcUserData);
        return tcUserData;
    }
    // Set and get go straight to the native session; nothing is cached in this wrapper.
    set{Api.Legend_SetData(MapID, m_legendID, value);}
  }
}
}
