/*
 * Represents one class of a map by its number, built either from a known number or by looking a
 * name up through the API. Every property queries the API on demand with the stored map and class
 * number, so only the number itself is kept.
 */
namespace MiteZo
{
using System;

    public class GCClass : wGCBase {
        // Fields
		        private uint m_iClass;

                // Methods
        public GCClass(IXgoApi xgoApi, GEOMAP mapID, uint ClassID) :
            base(xgoApi, mapID) {
            this.m_iClass = ClassID;
        }
        public GCClass(IXgoApi xgoApi, GEOMAP mapID, string strName)
            : base(xgoApi, mapID) {
            // Whatever number the name lookup returns is stored as is, with no check here for an
            // unknown name.
            this.m_iClass = Api.GetTypeNumber(MapID, strName);
        }

        // Properties
        public uint ID {
            get {
                return m_iClass;
            }
        }

        public string Name {
            get {
                string name = "";
                Api.GetTypeName(MapID, m_iClass, out name);
                return name;
            }
            set {
                // The current name, read through the getter, is passed as the old name, so a
                // rename costs one extra API call.
                Api.ChangeTypeName(MapID, this.Name, value);
            }
        }

        public GCObjects Objects {
            get {
                // Combines the class number with 0 into one value through MakeLong, which the
                // type-subtype iterator takes as its filter.
                Int32 uiValue = wGCTools.MakeLong((Int32)m_iClass, 0);
                return new wGCObjectsFromIt(Api, MapID, ITERATOR_KIND.TYPESUBTYPE, uiValue);
            }
        }

        public GCSubClasses SubClasses {
            get {
                return new GCSubClasses(Api, MapID, m_iClass);
            }
        }

        public GCFields Fields {
            get {
                return new GCFields(Api, MapID, m_iClass, 0);
            }
        }

        public GCVirtualLayers VLayers {
            get {
                return new wGCVLayersFromClass(Api, MapID, this.ID);
            }
        }

        public GCVirtualLayers VLayersAssociated {
            get {
                return new wGCVLayersFromAsso(this.Api, this.MapID, this.ID, 0);
            }
        }
    }
}
