using System;
using MiteZo;

namespace MiteZo
{
/// <summary>
/// Summary description for GCGeometry.
/// </summary>
public class GCGeometry : wGCBaseReleasable
{
  /// <summary>
  /// Owned native geometry handle; Release destroys it, so a handle passed in here must not be
  /// destroyed elsewhere as well.
  /// </summary>
  protected GEOGEOMETRY m_hGeometry;
  public GCGeometry(IXgoApi xgoApi, GEOMAP mapID, GEOGEOMETRY geomHandle) : base(xgoApi, mapID)
  {
    m_hGeometry = geomHandle;
  }
  public GCGeometry(IXgoApi xgoApi, GEOGEOMETRY geomHandle) : base(xgoApi)
  {
    m_hGeometry = geomHandle;
  }

  /// <summary>
  /// Destroys the native geometry only when the handle is valid, so calling Release on an empty
  /// handle does no native call.
  /// </summary>
  public override void Release()
  {
    if (m_hGeometry.IsValid())
    {
      Api.Geom_Destroy(m_hGeometry);
    }
  }

  public GEOGEOMETRY Handle
  {
    get { return m_hGeometry; }
  }
  ///<summary>
  /// Retrieve the geometry type of a GEOGEOMETRY.
  ///</summary>
  public GEOMETRY_KIND Kind
  {
    get{ return Api.Geom_GetKind(m_hGeometry); }
  }

  /// <summary>
  /// Returns the area of the geometry.
  /// </summary>
  /// <returns>The area of the geometry.</returns>
  public double Area
  {
    get{ return Api.Geom_GetArea(m_hGeometry); }
  }

  /// <summary>
  /// Returns the length of a polyline geometry.
  /// </summary>
  public double Length
  {
    get{ return Api.Geom_GetLength(m_hGeometry); }
  }
      
  /// <summary>
  /// Get the collection of subordinated parts of this geometry.
  /// </summary>
  public GCGeometries Parts
  {
    // Each access builds a new enumerator over the current parts; it shares this geometry's handle
    // and does not own it.
    get{return new GCGeometries(Api, MapID, m_hGeometry);}
  }

  /// <summary>
  /// Returns the number of points of a geometry part.
  /// </summary>
  /// <param name="partIndex">The index of a geometry part.</param>
  /// <returns>The number of points of the referenced part.</returns>
  public double PointsCount(uint partIndex)
  {
    return Api.Geom_PointsCount(m_hGeometry, partIndex);
  }

  /// <summary>
  /// Retrieves the points of geometry of a given part.
  /// </summary>
  /// <param name="partIndex">The index of the part (subordinated geometry) of the geometry.</param>
  /// <returns>Points of wPoints type that represent the collection of points of a given geometry 
  /// or NULL if functions failed.</returns>
  public GEOPOINT3D[] GetPoints(uint partIndex)
  {
    GEOPOINT3D[] points;
    // The array is returned only when the native call reports success; on failure the caller gets
    // null rather than a partial array.
    bool bRes = Api.Geom_GetPoints(m_hGeometry, partIndex, out points);
    return ((bRes)?points:null);
  }

  /// <summary>
  /// Shorthand for part 0, the first part of the geometry.
  /// </summary>
  public GEOPOINT3D[] GetPoints()
  {
    GEOPOINT3D[] points;
    bool bRes = Api.Geom_GetPoints(m_hGeometry, 0, out points);
    return ((bRes)?points:null);
  }

  /// <summary>
  /// Returns the wPoint3D structure containing the coordinates and the elevation 
  /// of the requested point.
  /// </summary>
  /// <param name="partIndex">The index of a geometry part.</param>
  /// <param name="pointIndex">The index of a requested point.</param>
  /// <returns></returns>
  public GEOPOINT3D GetPoint(uint partIndex, uint pointIndex)
  {
    GEOPOINT3D point;
    // The success result is ignored, so on a bad index the returned point is whatever the native
    // call left in the out value.
    Api.Geom_GetPoint(m_hGeometry, partIndex, pointIndex, out point);
    return point;
  }
  /// <summary>
  /// Returns the wPoint3D structure containing the coordinates and the elevation 
  /// of the requested point.
  /// </summary>
  /// <param name="pointIndex">The index of a requested point.</param>
  /// <returns></returns>
  public GEOPOINT3D GetPoint(uint pointIndex)
  {
    GEOPOINT3D point;
    Api.Geom_GetPoint(m_hGeometry, 0, pointIndex, out point);
    return point;
  }
  /// <summary>
  /// Set the points of the specified part of the geometry.
  /// </summary>
  /// <param name="partIndex">The index of a geometry part.</param>
  /// <param name="points">A GEOPOINT array containing the points to set.</param>
  /// <returns></returns>
  public bool SetPoints(uint partIndex, GEOPOINT3D[] points)
  {
    return Api.Geom_SetPoints(m_hGeometry, partIndex, points);
  }
  /// <summary>
  /// Writes part 0 only; other parts are left unchanged.
  /// </summary>
  public bool SetPoints(GEOPOINT3D[] points)
  {
    return Api.Geom_SetPoints(m_hGeometry, 0, points);
  }
  /// <summary>
  /// Set a single point for a geometry part.
  /// </summary>
  /// <param name="partIndex">The index of the geometry part.</param>
  /// <param name="pointIndex">The index of the point.</param>
  /// <param name="point">The point to set.</param>
  /// <returns></returns>
  ///<remarks> For a bounding box geometry,pointindex value is ignored.See <see cref="GEOM_BOUNDING_BOX_POSITION"/></remarks>
  public bool SetPoint(uint partIndex, uint pointIndex, GEOPOINT3D point)
  {
    return Api.Geom_SetPoint(m_hGeometry, partIndex, pointIndex, point);
  }
  
  /// <summary>
  /// Targets part 0, like the other overloads without a part index.
  /// </summary>
  public bool SetPoint(uint pointIndex, GEOPOINT3D point)
  {
    return Api.Geom_SetPoint(m_hGeometry, 0, pointIndex, point);
  }
  ///<summary>
  /// Inflates or deflates the geometry to which it is applied by the amounts 
  /// specified by the fields of a geometry structure (or GCGeometry object).
  ///</summary>
  ///<remarks>
  /// This method creates a buffer area  around the geometry on which it operates. 
  /// Applies to Circle, Rectangle, Polyline, Ellipse, Text, Swath and Arc objects.
  ///</remarks>
  public GCGeometry Buffer(int width1, int width2, GEOM_BUFFER symFlag)
  {
    // The buffered result is a new native geometry; the returned wrapper owns it and the source
    // geometry is left unchanged.
    GEOGEOMETRY hGeom = Api.Geom_Buffer(m_hGeometry, width1, width2, symFlag);
    if (hGeom.IsValid())
    {
      return new GCGeometry(Api, MapID, hGeom);
    }
    // A null return means the native call produced no valid handle.
    return null;
  }

  ///<summary>
  /// Generates a polygon geometry that is the convex hull of the geometry of the call.
  ///</summary>
  public GCGeometry ConvexHull()
  {
    // The hull is a new geometry owned by the returned wrapper; null when the native call fails.
    GEOGEOMETRY hGeom = Api.Geom_ConvexHull(m_hGeometry);
    if (hGeom.IsValid())
    {
      return new GCGeometry(Api, MapID, hGeom);
    }
    return null;
  }

  ///<summary>
  /// Corrects geometry problem In XGO 4.5
  ///</summary>
  public int Correct(GEOM_CORRECT correctFlag)
  {
    // The native int result is passed through unchanged for the caller to interpret.
    return Api.Geom_Correct(m_hGeometry, correctFlag);
  }
}
}
