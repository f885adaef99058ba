/*
 * Enumerates the fields of one class and subclass, optionally limited by a level filter that
 * starts as ALL. The filter is read on each GetFirst, GetNext and Count call, so changing it
 * during a walk changes which fields follow. Field number 0 ends the sequence. The indexers and
 * Add work on the same class and subclass pair. Add packs one request into a one-element array and
 * checks the flag the API writes back.
 */
namespace MiteZo
{
using System;

    public class GCFields : wGCEntitiesEnum
    {
        // Fields
		        private GCField m_currentField;
        private uint m_iClass;
        private uint m_iSubClass;
        private FIELD_LEVEL_FLAG m_LevelFilter;

        public GCFields(
                    IXgoApi xgoApi,
                    GEOMAP mapID,
                    uint ClassID,
                    uint SubClassID)
            : base(xgoApi, mapID)
        {
            this.m_iClass = ClassID;
            this.m_iSubClass = SubClassID;
            // Every level is listed until LevelFilter is set to something else.
            this.m_LevelFilter = FIELD_LEVEL_FLAG.ALL;
        }

        // Properties
        public FIELD_LEVEL_FLAG LevelFilter
        {
            get { return m_LevelFilter; }
            set { m_LevelFilter = value; }
        }

        public override bool Ready
        {
            get
            {
                return (m_currentField != null);
            }
        }

        // Methods
        public override bool GetFirst()
        {
            bool bRes = false;
            int iField = Api.GetFirstFieldExt(this.MapID, m_iClass, m_iSubClass, m_LevelFilter);
            if (iField != 0)
            {
                m_currentField = new GCField(Api, this.MapID, m_iClass, m_iSubClass, iField);
                bRes = true;
            }

            return bRes;
        }

        // Methods
        public override bool GetNext()
        {
            bool bRes = false;

            if (this.Ready == true)
            {
                // The next field is found from the current field's number, so the walk relies on
                // GetFirst having set one.
                int iField = Api.GetNextFieldExt(MapID, m_iClass, m_iSubClass, m_currentField.ID, m_LevelFilter);
                if (iField != 0)
                {
                    m_currentField = new GCField(Api, MapID, m_iClass, m_iSubClass, iField);
                    bRes = true;
                }
            }

            return bRes;
        }

        public override void Release()
        {
            m_currentField = null;
        }

        // Methods
        public override object GetCurrentObject()
        {
            return m_currentField;
        }

        // Properties
        public virtual uint Count
        {
            get
            {
                UInt32 i = 0;
                int iField = Api.GetFirstFieldExt(MapID, m_iClass, m_iSubClass, m_LevelFilter);
                // Counts afresh on every read. With the filter unchanged it matches the steps
                // GetFirst and GetNext would take; fields numbered 1, 2 and 5 give 3.
                while (iField != 0) {
                    i++;
                    iField = Api.GetNextFieldExt(MapID, m_iClass, m_iSubClass, iField, m_LevelFilter);
                }
                return i;
            }
        }

        public virtual GCField this[int iField]
        {
            get
            {
                // The number is not checked, so unlike the name indexer this one never returns
                // null.
                return new GCField(Api, MapID, m_iClass, m_iSubClass, iField);
            }
        }

        public virtual GCField this[string strField]
        {
            get
            {
                // A returned 0 means no field has this name, and null is returned.
                int iField = Api.GetFieldNumber(MapID, m_iClass, m_iSubClass, strField);
                if (iField != 0)
                {
                    return new GCField(Api, this.MapID, m_iClass, m_iSubClass, iField);
                }
                else
                {
                    return null;
                }
            }
        }

        public bool Add(string strField, int specificKind)
        {
            bool bRes = false;

            // Champ à ajouter
            GEOADDTSTF[] aNewField = new GEOADDTSTF[1];
            aNewField[0].Init();

            // Class and subclass are narrowed to 16 bits for the request, so numbers above 65535
            // lose their upper bits.
            aNewField[0].xatType = (UInt16)m_iClass;
            aNewField[0].xatSubType = (UInt16)m_iSubClass;
            aNewField[0].xatFieldName = strField;
            aNewField[0].xatKind = specificKind;
            Api.AddTypeSubTypeFields(this.MapID, ref aNewField);
            // Only an ADDED flag counts as success; any other flag returns false.
            if (aNewField[0].xatFlags == TSTF_ADD_FLAG.ADDED) bRes = true;

            return bRes;
        }

        public bool Add(string strField, VALUE_KIND genericKind)
        {
            // The generic kind is cast to its integer value and sent through the specific-kind
            // overload.
            return Add(strField, (int)genericKind);
        }
    }
}
