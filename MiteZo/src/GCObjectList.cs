using MiteZo;

namespace MiteZo
{
/// <summary>
/// Summary description for GCObjectList.
/// </summary>
public class GCObjectList : wGCBase
{
  /// <summary>
  /// Native list id; this wrapper neither creates nor destroys the list.
  /// </summary>
  int m_ID;
  public GCObjectList(IXgoApi xgoApi, GEOMAP mapID, int listID) : base(xgoApi, mapID)
  {
    m_ID = listID;
  }
      
  /// <summary>
  /// Returns an enumeration of the object of the current list.
  /// </summary>
  public GCObjects Objects
  {
    get
    {
            // Returns a fresh iterator over this list; the caller must Release it to free the
            // native iterator.
            return new wGCObjectsFromIt(Api, MapID, ITERATOR_KIND.LISTS, m_ID);
    }
  }
  /// <summary>
  /// Returns the name of the object list.
  /// </summary>
  public string Name
  {
    get
    {
      string strName;
      // The name is read from the session on each access.
      Api.List_GetName(MapID, m_ID, out strName);
      return strName;
    }
  }
  public int ID
  {
    get{return m_ID;}
  }
      

  /// <summary>
  /// Add a GCOBJECT object to this object list.
  /// </summary>
  /// <param name="obj">The object to add.</param>
  /// <returns>TRUE if successful, or FALSE on failure.</returns>
  public bool Add(GCObject obj)
  {
    // The object's handle is resolved from its id here if it was not yet cached.
    return Api.List_AddObject(MapID, m_ID, obj.Handle);
  }

  /// <summary>
  /// Remove an object from an object list.
  /// </summary>
  /// <param name="obj">The object that will be removed from the list</param>
  /// <returns>
  /// The operation returns TRUE if the object successfully removed from the 
  /// current show list, or FALSE if the operation fails. 
  /// It fails if the object is not a member of the current show list.</returns>
  public bool Remove(GCObject obj)
  {
    return Api.List_RemoveObject(MapID, m_ID, obj.Handle);
  }

}
}
