using System;
using MiteZo;

namespace MiteZo
{
/// <summary>
/// Summary description for wGCObjectLists.
/// </summary>
 public class GCObjectLists : wGCEntitiesEnum
 {
   /// <summary>
   /// A list id of 0 means no current list; Ready and GetCurrentObject rely on that.
   /// </summary>
   int m_lListID=0;
   public GCObjectLists(IXgoApi xgoApi, GEOMAP mapID) : base(xgoApi, mapID)
   {
   }

   public override bool Ready
   {
     get
     {
       return (m_lListID != 0);
     }
   }
   public override bool GetFirst()
   {
     m_lListID = Api.List_GetFirst(MapID);
     return Ready; 
   }
   public override bool GetNext()
   {
     // The next id is looked up from the current one; after the end the id becomes 0 and Ready
     // turns false.
     m_lListID = Api.List_GetNext(MapID, m_lListID);
     return Ready;
   }
   public override void Release()
   {
     m_lListID = 0;
   }
   public override Object GetCurrentObject()
   {
     GCObjectList wList = null;
     // A new wrapper is made on every call, so two calls return different instances for the same
     // list.
     if (m_lListID != 0)
       wList = new GCObjectList(Api, MapID, m_lListID);
     return wList;
   }
       
   /// <summary>
   /// Creates show list.
   /// </summary>
   /// <param name="Name">A name that will be assigned to the new list.</param>
   /// <returns>
   /// The new list, or null if the operation fails.
   /// </returns>
   /// <para>
   /// An wGCObjectList is a list of objects that are shown to draw special attention to the objects. 
   /// The objects in a list are shown in color or are flashed, or any combination of the two. 
   /// Note that this function does not actually add any objects to a list --
   /// it only creates a show list. 
   /// </para>
   ///<para>
   /// When you use the Object_Create() operation to create a new object, it automatically becomes a member 
   /// of the object list that is current; its status as a selected object is  the same as the previous object 
   /// that was being inserted. To create a new object list, call this method and use 
   /// the new object list identifier returned by this function in the arguments for any 
   /// subsequent operations that will be performed on or with the selected objects of a map.</para>
   public GCObjectList Add(string Name)
   {
     // This local hides the field of the same name, so creating a list does not move the
     // enumeration.
     int m_lListID = Api.List_Create(MapID, Name);
     GCObjectList wList = null;
     // A zero id from the native call means creation failed and null is returned.
     if (m_lListID != 0)
       wList = new GCObjectList(Api, MapID, m_lListID);
     return wList;
   }
       
   /// <summary>
   /// Deletes a selected show list.
   /// </summary>
   /// <returns>
   /// This operation returns TRUE if the Object List is successfully deleted, 
   /// or FALSE if the operation fails. It fails 
   /// if an invalid list index is given.
   /// </returns>
   public bool Remove(GCObjectList objList)
   {
     // Only the id is used; the passed wrapper keeps its id after the list is destroyed.
     return Api.List_Destroy(MapID, objList.ID);
   }
 }
}
