/*
 * Wraps a native object list handle as an enumerable set of GCObject items, and passes that handle
 * to Api for add, remove, clear, flash and transfer-to-selection calls. GetFirst and GetNext share
 * a 1-based cursor. Release, which the finalizer also runs, deletes the native list and zeroes the
 * handle.
 */
using MiteZo;

namespace MiteZo
{
/// <summary>
/// Summary description for wGCObjectsSet.
/// </summary>
 public class GCObjectsSet : GCObjects,System.Collections.IEnumerable
 {
   private GEOLIST m_list;
   /// <summary>
   /// 1-based index of the next object to fetch; zero means no walk is running, which makes Ready
   /// false.
   /// </summary>
   private uint m_lIndex;
   private GCObject m_currentObject;

   public GCObjectsSet(IXgoApi xgoApi, GEOMAP mapID, GEOLIST list) : base(xgoApi, mapID)
   {
     m_list = list;
     m_lIndex=0;
     m_currentObject = null;
   }
   ~GCObjectsSet()
   {
     Release();
   }

   public override bool Ready
   {
     get
     {
       return(m_list.IsValid() && (m_lIndex != 0));
     }
   }

   public override bool GetFirst()
   {
     m_currentObject = null;

     //Just in case.
     if (m_list.IsValid()==false)
       //## create a new list
       m_list = Api.CreateNewList(MapID);

     if (m_list.IsValid()==true)
     {// returns the first object of the list
       // Example: index 1 fetches the first object and moves to 2, so the next GetNext fetches
       // object 2.
       m_lIndex = 1;
       GEOOBJECT wObject = Api.GetObjectFromList(MapID, m_list, m_lIndex);
       if (wObject.IsValid())
       {
         m_lIndex++;
         m_currentObject = new GCObject(Api, MapID, wObject);
       }
       else
       {
         // No object at index 1: zeroing the index makes Ready false, so GetNext fetches nothing.
         m_currentObject = null;
         m_lIndex=0;
       }
     }
     return (m_currentObject != null);
   }
   public override bool GetNext()
   {
     // When not Ready, nothing is fetched and the result only reflects the object already held.
     if (Ready == true)
     {
       GEOOBJECT wObject = Api.GetObjectFromList(MapID, m_list, m_lIndex);
       if (wObject.IsValid())
       {
         m_lIndex++;
         m_currentObject = new GCObject(Api, MapID, wObject);
       }
       else
       {
         m_currentObject = null;
         m_lIndex=0;
       }
     }
     return (m_currentObject != null);
   }

   public  void Release()
   {
     m_lIndex=0;
     if (m_list.IsValid() == true)
     {
       Api.DeleteList(MapID, m_list);
     }
     // Zeroed even when deletion was skipped, so later calls see an invalid list.
     m_list.val = 0;
     m_currentObject = null;
   }

   public override object GetCurrentObject()
   {
     return m_currentObject;
   }
   public override uint Count
   {
     get{return Api.NumberOfObjectsInList(MapID, m_list);}
   }

   public GEOLIST ID
   {
     get{ return m_list; }
   }

   public bool Clear()
   {
     return Api.ClearList(MapID, ID);
   }

   public bool Add(GCObject obj)
   {
     return Api.AddObjectToList(MapID, ID, obj.Handle);
   }

   public void TransfertToSelection()
   {
     Api.TransferListToSelection(MapID, ID);
   }

   public bool Add(GCObjectsSet objSet)
   {
     return Api.AddListToList(MapID, ID, objSet.ID);
   }
   public bool Remove(GCObject obj)
   {
     return Api.RemoveObjectFromList(MapID, ID, obj.Handle);
   }
   public bool Remove(GCObjectsSet objSet)
   {
     return Api.RemoveListFromList(MapID, ID, objSet.ID);
   }

   public void Flash(uint nbTime)
   {
     Api.FlashList(MapID, ID, nbTime);
   }

 }
}
