/*
 * Walks map objects through a native iterator built from an iterator kind and an ID; the default
 * is all objects with ID zero. GetFirst creates the iterator, GetNext advances it and Release
 * destroys it. Ready reports only whether an iterator handle is live, so it stays true after the
 * last object until Release.
 */
using System.Collections;

using MiteZo;

namespace MiteZo
{
/// <summary>
/// Summary description for wGCObjectsFromIt.
/// </summary>
 public class wGCObjectsFromIt : GCObjects,IEnumerable
 {
   private ITERATOR_KIND wItKind;
   private int lItID;

   private GEOITERATOR m_xgoIterator;

   private GCObject m_currentObject;

   public wGCObjectsFromIt(IXgoApi xgoApi, GEOMAP mapID) : base(xgoApi, mapID)
   {
     //Default -- all objects
     m_xgoIterator.val = 0;
     m_currentObject = null;
     wItKind = ITERATOR_KIND.ALLOBJECTS;
     lItID = 0;

   }
   public wGCObjectsFromIt(IXgoApi xgoApi, GEOMAP mapID, ITERATOR_KIND iteratorKind, int lID) : base(xgoApi, mapID)
   {
     m_xgoIterator.val = 0;
     m_currentObject = null;
     wItKind = iteratorKind;
     lItID = lID;
   }
   public override bool Ready
   {
     get
     {
       return (m_xgoIterator.IsValid());
     }
   }

   public override bool GetFirst()
   {
     m_currentObject = null;
     // The kind is narrowed to ushort for the Api. GCSubClass passes a class and subclass packed
     // by MakeLong as lItID.
     m_xgoIterator = Api.Iterator_Create(MapID, (ushort)wItKind, lItID);
     if (m_xgoIterator.IsValid()==true)
     {
       GEOOBJECT wObject = Api.Iterator_GetFirst(m_xgoIterator);
       if (wObject.IsValid())
         m_currentObject = new GCObject(Api, MapID, wObject);
     }
     return (m_currentObject != null);
   }
   public override bool GetNext()
   {
     // Cleared first, so a false return leaves GetCurrentObject returning null.
     m_currentObject = null;
     if (m_xgoIterator.IsValid()==true)
     {
       GEOOBJECT wObject = Api.Iterator_GetNext(m_xgoIterator);
       if (wObject.IsValid())
         m_currentObject = new GCObject(Api, MapID, wObject);
     }

     return (m_currentObject != null);
   }

   public override void Release()
   {
     m_currentObject = null;
     if (m_xgoIterator.IsValid()==true)
     {
       Api.Iterator_Destroy(m_xgoIterator);
       // Zeroing the handle makes Ready false and a second Release do nothing.
       m_xgoIterator.val = 0;
     }
   }

   public override object GetCurrentObject()
   {
     return m_currentObject;
   }
   public override uint Count
   {
           get 
           { 
			   uint count = 0;
               // If no walk was running, GetFirst builds a temporary iterator only to read its
               // count.
               bool wasReady = Ready;
               if (wasReady == false)
                   GetFirst();
               if (Ready == true)
               {
                   count = (uint)Api.Iterator_GetCount(m_xgoIterator);
                   // Release only the iterator started here, so a walk the caller had in progress
                   // continues.
                   if (wasReady == false)
                       Release();
               }
               return count; 
           }
   }
   
 }
}
