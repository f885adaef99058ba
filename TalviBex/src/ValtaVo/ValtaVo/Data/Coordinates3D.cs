/*
 * Holds a 3D point in map units in which Z may be absent, marked by NaN. It converts to and from
 * GEOPOINT and GEOPOINT3D through the owner Document's UnitsConverter. X and Y are scaled between
 * stored precision and map units. Z is mapped with ZFromStored and ZToStored only when it is
 * present, so a missing Z stays missing in both directions.
 */
using TalviBex;
namespace ValtaVo.ValtaVo.Data
{
  public class Coordinates3D
  {
    /// <summary>
    /// The two-argument Set makes Z ZNoValue (NaN), not 0.
    /// </summary>
    public Coordinates3D()
    {
      Set(0d, 0d);
    }
    public Coordinates3D(double dX, double dY, double dZ)
    {
      Set(dX, dY, dZ);
    }
    public Coordinates3D(double dX, double dY)
    {
      Set(dX, dY, ZNoValue);
    }

    public double X { get => m_dX; set => m_dX = value; }
    public double Y { get => m_dY; set => m_dY = value; }
    public double Z { get => m_dZ; set => m_dZ = value; }
    public void Set(double dX, double dY, double dZ)
    {
      X = dX;
      Y = dY;
      Z = dZ;
    }
    public void Set(double dX, double dY)
    {
      X = dX;
      Y = dY;
      Z = ZNoValue;
    }

    /// <summary>
    /// NaN never equals itself, so test for a missing Z with IsZNoValue rather than ==.
    /// </summary>
    public static double ZNoValue => double.NaN;

    public Coordinates3D(GEOPOINT geoPoint, Document ownerDocument)
    {
      Set(geoPoint, ownerDocument);
    }

    public Coordinates3D(GEOPOINT3D geoPoint3D, Document ownerDocument)
    {
      Set(geoPoint3D, ownerDocument);
    }

    public Coordinates3D(Coordinates coordinates)
    {
      Set(coordinates.X, coordinates.Y);
    }

    public void Set(GEOPOINT3D geoPoint, Document ownerDocument)
    {
      X = ownerDocument.UnitsConverter.MapPrecisionToMapUnit(geoPoint.X);
      Y = ownerDocument.UnitsConverter.MapPrecisionToMapUnit(geoPoint.Y);
      Z = ZNoValue;
      // The stored Z is cast to ushort before ZFromStored, so only a present Z is converted.
      if (!geoPoint.IsZNoValue())
        Z = ownerDocument.UnitsConverter.ZFromStored((ushort)geoPoint.Z);
    }
    /// <summary>
    /// Routes through the GEOPOINT3D overload so both input types share one conversion path.
    /// </summary>
    public void Set(GEOPOINT geoPoint, Document ownerDocument)
    {
      GEOPOINT3D p = new GEOPOINT3D();
      p.Set(geoPoint.X, geoPoint.Y);
      Set(p, ownerDocument);
    }
    public GEOPOINT3D ToGEOPOINT3D(Document ownerDocument)
    {
      GEOPOINT3D geoPoint = new GEOPOINT3D();
      geoPoint.X = ownerDocument.UnitsConverter.MapUnitToMapPrecision(X);
      geoPoint.Y = ownerDocument.UnitsConverter.MapUnitToMapPrecision(Y);
      geoPoint.Z = GEOPOINT3D.ZNoValue;
      // A missing Z is left as GEOPOINT3D.ZNoValue instead of being passed to ZToStored.
      if (!IsZNoValue())
        geoPoint.Z = ownerDocument.UnitsConverter.ZToStored(Z);
      return geoPoint;
    }

    /// <summary>
    /// Z is dropped because GEOPOINT has no Z.
    /// </summary>
    public GEOPOINT ToGEOPOINT(Document ownerDocument)
    {
      return new GEOPOINT
      {
        X = ownerDocument.UnitsConverter.MapUnitToMapPrecision(X),
        Y = ownerDocument.UnitsConverter.MapUnitToMapPrecision(Y)
      };
    }
    public bool IsZNoValue()
    {
      return double.IsNaN(Z);
    }
    private double m_dX;
    private double m_dY;
    private double m_dZ;
  }
}
