/*
 * Holds a 2D point in map units and converts to and from the API's GEOPOINT and GEOPOINT3D. Every
 * conversion takes an owner Document because that document's UnitsConverter does the scaling
 * between stored precision values and map units. Converting from 3D data drops Z.
 */
using TalviBex;
namespace ValtaVo.ValtaVo.Data
{
  public class Coordinates
  {
    public Coordinates()
    {
      Set(0d, 0d);
    }
    public Coordinates(double dX, double dY)
    {
      Set(dX, dY);
    }
    public double X { get => m_dX; set => m_dX = value; }
    public double Y { get => m_dY; set => m_dY = value; }
    public void Set(double dX, double dY)
    {
      X = dX;
      Y = dY;
    }

    public Coordinates(GEOPOINT geoPoint, Document ownerDocument)
    {
      Set(geoPoint, ownerDocument);
    }
    public void Set(GEOPOINT geoPoint, Document ownerDocument)
    {
      // Raw stored values are scaled into map units before X and Y are assigned.
      double x = ownerDocument.UnitsConverter.MapPrecisionToMapUnit(geoPoint.X);
      double y = ownerDocument.UnitsConverter.MapPrecisionToMapUnit(geoPoint.Y);
      Set(x, y);
    }

    public GEOPOINT ToGEOPOINT(Document ownerDocument)
    {
      return new GEOPOINT
      {
        X = ownerDocument.UnitsConverter.MapUnitToMapPrecision(X),
        Y = ownerDocument.UnitsConverter.MapUnitToMapPrecision(Y)
      };
    }

    public Coordinates(GEOPOINT3D geoPoint3D, Document ownerDocument)
    {
      GEOPOINT geoPoint = new GEOPOINT();
      // Only X and Y are copied into the 2D point, so any Z is discarded here.
      geoPoint.Set(geoPoint3D);
      Set(geoPoint, ownerDocument);
    }

    /// <summary>
    /// The result always carries GEOPOINT3D.ZNoValue, because this class keeps no Z.
    /// </summary>
    public GEOPOINT3D ToGEOPOINT3D(Document ownerDocument)
    {
      return new GEOPOINT3D()
      {
        X = ownerDocument.UnitsConverter.MapUnitToMapPrecision(X),
        Y = ownerDocument.UnitsConverter.MapUnitToMapPrecision(Y),
        Z = GEOPOINT3D.ZNoValue
      };
    }

    /// <summary>
    /// Takes X and Y only and ignores the Z of the source.
    /// </summary>
    public Coordinates(Coordinates3D coordinates)
    {
      Set(coordinates.X, coordinates.Y);
    }

    private double m_dX;
    private double m_dY;
  }
}
