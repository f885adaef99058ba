using MiteZo;

namespace MiteZo
{
/// <summary>
/// Summary description for wGCObject.
/// </summary>
public class GCObject : wGCBase
{
  private GEOOBJECTID m_ObjectID;
  /// <summary>
  /// The handle is resolved lazily from the id when this object was built from an id.
  /// </summary>
  private GEOOBJECT m_ObjectHandle;
  public GCObject(IXgoApi xgoApi, GEOMAP mapID, GEOOBJECTID ObjectID) : base(xgoApi, mapID)
  {
    m_ObjectID = ObjectID;
    m_ObjectHandle.val = 0;

  }

  public GCObject(IXgoApi xgoApi, GEOMAP mapID, GEOOBJECT objectHandle) : base(xgoApi, mapID)
  {
    m_ObjectHandle = objectHandle;
    // Building from a handle also fetches the id at once, so both are set.
    m_ObjectID = Api.GetObjectID (mapID, m_ObjectHandle);
  }
  /// <summary>
  /// Returns the identifier of the object.
  /// </summary>
  public GEOOBJECTID ID
  {
    get {return m_ObjectID;}
  }

  public GEOOBJECT Handle
  {
    get
    {
      // The id is the stable key; the handle is looked up once and then cached.
      if (m_ObjectID.IsValid() && !m_ObjectHandle.IsValid())
        m_ObjectHandle = Api.GetObjectFromID(MapID, m_ObjectID);
      return m_ObjectHandle;
    }
  }
  /// <summary>
  /// Returns the name of the object. If the object has no name, returns a null-length string.
  /// </summary>
  public string Name
  {
      get
      {
        string strName;
        Api.GetObjectName(MapID, Handle, out strName);
        return strName;
      }
  }

  /// <summary>
  /// Returns the class of the object.
  /// </summary>
  public GCClass Class
  {
    get
    {
      // Each access asks the session again, so a changed class is seen on the next read.
      uint iClass = Api.GetObjectType(MapID, Handle);
      return new GCClass(Api, MapID, iClass);
    }
  }

  /// <summary>
  /// Returns the subclass of the object.
  /// </summary>
  public GCSubClass SubClass
  {
    get
    {
      uint iClass = Api.GetObjectType(MapID, Handle);
      uint iSubClass = Api.GetObjectSubType(MapID, Handle);
      return new GCSubClass(Api, MapID, iClass, iSubClass);
    }
  }
  /// <summary>
  /// Returns a GEOHFIELD -field values-
  /// </summary>
  public GCFieldValues Fields
  {
    get
    {
      GEOHFIELD lField = Api.Fields_Get(MapID, Handle);
      // Class and SubClass each query the native object type again, so this getter makes several
      // native calls.
      return new GCFieldValues(Api, MapID, Class.ID, SubClass.ID, lField);
    }
  }
  /// <summary>
  /// Makes an object flash in an XGO session.
  /// </summary>
  /// <param name="nbFlash">The number of times to flash the object.</param>
  public void Flash(uint nbFlash)
  {
    Api.FlashObject(MapID, Handle, nbFlash);
  }
}
}
