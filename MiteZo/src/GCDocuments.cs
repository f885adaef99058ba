/*
 * Enumerates the loaded maps as documents. It uses the base constructor without a map, because the
 * list spans every map. GetFirst and GetNext walk map ids until one fails IsValid, keeping the
 * current document as the only state, and Count repeats that walk on each read. Current and Load
 * return null instead of a document when the API yields an invalid map id.
 */
namespace MiteZo
{
using System;

    public class GCDocuments : wGCEntitiesEnum
    {
        // Fields
        private GCDocument m_currentDoc;


        // Methods
        public GCDocuments(IXgoApi xgoApi) :
                base(xgoApi)
        {
            m_currentDoc = null;
        }

        // Properties
        public override bool Ready
        {
            get
            {
                return (m_currentDoc != null);
            }
        }

        // Methods
        public override bool GetFirst()
        {
            bool bRes = false;
            GEOMAP mapId = Api.GetFirstMap();
            if (mapId.IsValid())
            {
                m_currentDoc = new GCDocument(Api, mapId);
                bRes = true;
            }

            return bRes;
        }

        // Methods
        public override bool GetNext()
        {
            bool bRes = false;

            if (Ready == true)
            {
                // Steps from the current document's map id, so a successful GetFirst must come
                // first.
                GEOMAP mapId = Api.GetNextMap(m_currentDoc.ID);
                if (mapId.IsValid())
                {
                    m_currentDoc = new GCDocument(Api, mapId);

                    bRes = true;
                }
            }

            return bRes;
        }

        public override void Release()
        {
            m_currentDoc = null;
        }

        // Methods
        public override object GetCurrentObject()
        {
            return m_currentDoc;
        }

        // Properties
        public virtual uint Count
        {
            get
            {
                UInt32 i = 0;
                for (GEOMAP map = this.Api.GetFirstMap(); map.IsValid(); map = this.Api.GetNextMap(map))
                {
                    i++;
                }

                return i;
            }
        }

        public GCDocument this[GEOMAP mapID]
        {
            get
            {
                // Wraps any id given, without checking it.
                return new GCDocument(Api, mapID);
            }
        }

        public GCDocument Current
        {
            get {
                // Starts from an invalid id so that, with no API set, the property returns null
                // instead of calling through a null reference.
                GEOMAP mapId = new GEOMAP();
                mapId.val = 0;
                if (Api != null)
                {
                    mapId = Api.GetCurrentMapID();
                }
                if (mapId.IsValid())
                {
                    return new GCDocument(Api, mapId);
                }
                return null;
            }
        }

        public GCDocument Load(string strFileURL)
        {
            // When the loader returns an invalid id, null is returned instead of a document.
            GEOMAP mapId = Api.LoadMap(strFileURL);
            if (mapId.IsValid())
            {
                return new GCDocument(this.Api, mapId);
            }

            return null;
        }
    }
}
