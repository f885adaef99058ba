/*
 * Enumerates the classes of a map with a cursor: GetFirst loads the first class number, GetNext
 * advances from the current one, and GetCurrentObject returns the wrapper kept in the only state
 * field. A class number of 0 marks the end of the sequence, and Ready is true only while a current
 * class is held. Count walks the whole sequence again on each read. The indexers build wrappers
 * directly, and Add creates a class with a subclass in one API request.
 */
namespace MiteZo
{
using System;

    public class GCClasses : wGCEntitiesEnum {
        // Fields
        private GCClass m_currentClass;

        // Methods
        public GCClasses(IXgoApi xgoApi, GEOMAP mapID) :
                base(xgoApi, mapID) {
            m_currentClass = null;
        }

        // Properties
        public override bool Ready {
            get {
                return (m_currentClass != null);
            }
        }

        // Methods
        public override bool GetFirst() {
            bool bRes = false;
            // A returned 0 means there is no first class, so the current class is left as it was
            // and false is returned.
            uint ulClass = Api.GetFirstType(MapID);
            if (ulClass != 0) {
                m_currentClass = new GCClass(
                                            Api,
                                            MapID,
                                            ulClass);
                bRes = true;
            }

            return bRes;
        }

        // Methods
        public override bool GetNext() {
            bool bRes = false;

            // GetNext needs a current class to step from, so it returns false until GetFirst has
            // succeeded.
            if (Ready == true) {
                uint ulClass = Api.GetNextType(MapID, m_currentClass.ID);
                // At the end of the sequence the last class stays current, so Ready remains true
                // after GetNext returns false.
                if (ulClass != 0) {
                    m_currentClass = new GCClass(
                                            Api,
                                            MapID,
                                            ulClass);

                    bRes = true;
                }
            }

            return bRes;
        }

        public override void Release() {
            m_currentClass = null;
        }

        // Methods
        public override object GetCurrentObject() {
            return m_currentClass;
        }

        // Properties
        public virtual uint Count {
            get {
                UInt32 i = 0;
                // Each read restarts from the first class. With three classes the loop runs three
                // times and returns 3; with none it returns 0.
                for (uint iClass = Api.GetFirstType(MapID); iClass != 0; iClass = Api.GetNextType(MapID, iClass)) {
                    i++;
                }
                return (uint)i;
            }
        }

        public GCClass this[uint iClass] {
            get {
                // The number is not checked, so an unknown number still yields a wrapper.
                return new GCClass(Api, MapID, iClass);
            }
        }

        public GCClass this[string strClass] {
            get {
                // Unlike the numeric indexer, this one returns null when the name lookup yields 0.
                uint ulClass = Api.GetTypeNumber(MapID, strClass);
                if (ulClass != 0) {
                    return new GCClass(Api, MapID, ulClass);
                }
                return null;
            }
        }

        public bool Add(
                    string strClass,
                    string strSubClass,
                    GEOMETRY_KIND Kind) {
            bool bRes = false;

            // Classe à ajouter
            GEOADDTSTF[] newClass = new GEOADDTSTF[1];
            // Init runs first so it cannot overwrite the names and kind set after it.
            newClass[0].Init();
            newClass[0].xatSubTypeName = strSubClass;
            newClass[0].xatTypeName = strClass;
            newClass[0].xatKind = (Int32)Kind;
            // The array is passed by reference and the API writes the outcome into the element's
            // flags. Only ADDED counts as success; any other flag returns false.
            Api.AddTypeSubTypeFields(MapID, ref newClass);
            if (newClass[0].xatFlags == TSTF_ADD_FLAG.ADDED) bRes = true;

            return bRes;
        }
    }
}
