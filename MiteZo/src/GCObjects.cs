/*
 * Abstract enumerator over map objects that hands GetFirst, GetNext, Release, GetCurrentObject and
 * Ready straight to the wGCEntitiesEnum base, adding a Count and an ID indexer.
 */
using System;

namespace MiteZo
{
    public abstract class GCObjects : wGCEntitiesEnum{
        public GCObjects(IXgoApi xgoApi, GEOMAP mapID) : base(xgoApi, mapID){
        }

        public override bool Ready{
            get { return base.Ready; }
        }
        public override bool GetFirst(){
            return base.GetFirst();
        }

        public override bool GetNext(){
            return base.GetNext();
        }

        public override void Release(){
            base.Release();
        }

        public override object GetCurrentObject(){
            return base.GetCurrentObject();
        }

        public virtual uint Count {
            get {
                // Count throws unless a subclass overrides it, so callers must not rely on it
                // here.
                throw new Exception("Can't compute count for this kind of list");
            }
        }

        public virtual GCObject this[GEOOBJECTID ID]{
            get{
                // Each read builds a new GCObject from the shared Api and MapID, so two reads of
                // one ID give separate instances.
                return new GCObject(Api, MapID, ID);
            }
        }
    }
}
