using System;
using MiteZo;

namespace MiteZo
{
/// <summary>
/// Summary description for GCGeometries.
/// </summary>
public class GCGeometries : wGCEntitiesEnum
{
  /// <summary>
  /// Borrowed handle of the owning geometry; this enumerator never destroys it.
  /// </summary>
  private GEOGEOMETRY m_parentGeometry;
  private GEOGEOMETRY m_currGeometry;
  private uint m_currIndex;

  public GCGeometries(IXgoApi xgoApi, GEOMAP mapID, GEOGEOMETRY parentGeomHandle) : base(xgoApi, mapID)
  {
    m_parentGeometry = parentGeomHandle;
    m_currIndex = 0;
  }

  /// <summary>
  /// Ready depends only on whether the last fetched part handle was non-zero.
  /// </summary>
  public override bool Ready
  {
    get{return (m_currGeometry.val != 0);}
  }

  public override bool GetFirst()
  {
    bool bRes = false;
    m_currIndex = 0;
    // Enumeration restarts from part 0 on every GetFirst.
    m_currGeometry = Api.Geom_GetPart (m_parentGeometry, m_currIndex);
    if (m_currGeometry.val != 0)
      bRes = true;
    return bRes;
  }

  public override bool GetNext()
  {
    bool bRes = false;
    m_currIndex++;
    m_currGeometry.val = 0;
    // Count is queried from the native side on each step, so parts added or removed during
    // enumeration change where the walk stops.
    if (m_currIndex < Count)
    {
      m_currGeometry = Api.Geom_GetPart(m_parentGeometry, m_currIndex);
      if (m_currGeometry.val != 0)
        bRes = true;
    }
    return bRes;
  }

  public override void Release()
  {
    // Only clears the current part; the parent geometry stays alive.
    m_currGeometry.val = 0;
  }

  public override object GetCurrentObject()
  {
    return m_currGeometry;
  }
      
  /// <summary>
  /// Adds a part to a geometry.
  /// </summary>
  /// <param name="geomPart">The geometry to be added as a part.</param>
  /// <param name="flags">Flags for editing the geometry.</param>
  /// <returns></returns>
  public bool Add(GCGeometry geomPart, GEOM_ADD flags)
  {
    // The part's handle is passed to the native call; ownership of that geometry is not changed by
    // this wrapper.
    return Api.Geom_AddPart(m_parentGeometry, geomPart.Handle, flags);
  }

  /// <summary>
  /// Removes a geometry part from a geometry.
  /// </summary>
  /// <param name="partIndex">The index of the geometry part to be deleted.</param>
  /// <returns></returns>
  public bool Remove(uint partIndex)
  {
    return Api.Geom_RemovePart(m_parentGeometry, partIndex);
  }
  /// <summary>
  /// Get the number of subordinated geometry components of this geometry.
  /// </summary>
  public virtual uint Count
  {
    get{return Api.Geom_PartsCount(m_parentGeometry);}
  }
      
  /// <summary>
  /// Selects a subordinated part of this geometry.
  /// </summary>
  ///<param name="iPartIndex"> The requested part index of this geometry.</param>
  ///<returns>A GCGeometry object representing the geometry part if a geometry part is available at 
  ///the given iPartIndex position.</returns>
  ///<remarks>Parts of a geometry should be accessed by incrementally increasing the iPartIndex parameter.</remarks>
  public GCGeometry this[uint iPartIndex]
  {
    get
    {
      // An index past the end yields null instead of a call with an invalid index.
      if (iPartIndex < Count)
      {
        GEOGEOMETRY geomPart = Api.Geom_GetPart(m_parentGeometry,iPartIndex);
        // The wrapper would destroy this part on Release even though it belongs to the parent
        // geometry, so calling Release on it needs care.
        return new GCGeometry(Api, MapID, geomPart);
      }
      return null;
    }
  }
}
}
