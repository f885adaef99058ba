/*
 * Wraps wGCEntitiesEnum for one map, passing enumeration calls straight to the base class and
 * adding a count and an ID lookup that derived classes may override.
 */
using System;

namespace TalviBex
{
    [Obsolete("Use ValtaVo.ValtaVo.GCObjects instead")]
    public abstract class GCObjects : wGCEntitiesEnum
    {
        public override bool Ready
        {
            get { return base.Ready; }
        }

        public override bool GetFirst()
        {
            return base.GetFirst();
        }

        public override bool GetNext()
        {
            return base.GetNext();
        }

        public override void Release()
        {
            base.Release();
        }

        public override object GetCurrentObject()
        {
            return base.GetCurrentObject();
        }


        public GCObjects(IXgoApi xgoApi, GEOMAP mapID) : base(xgoApi, mapID)
        { }

        public virtual UInt32 Count
        {
            get
            {
                // Every read throws unless a derived class overrides Count.
                throw new Exception("Can't compute count for this kind of list");
            }
        }

        public virtual GCObject this[GEOOBJECTID ID]
        {
            get
            {
                // Each access builds a new GCObject from the base Api and MapID; this getter does
                // not check the ID.
                return new GCObject(Api, MapID, ID);
            }
        }
    }
}
