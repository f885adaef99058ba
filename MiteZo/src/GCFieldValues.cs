/*
 * Wraps a field-value handle for one object of a class and subclass, reading and writing values by
 * field number, built-in field id or field name. Built-in ids are cast to int and sent to the
 * numeric overloads. The name indexers look the field number up first. Save and Free both end by
 * setting the handle to 0. After either call, IsValid fails and later Save or Free calls skip the
 * API. The finalizer calls Release and so Free, and frees only a handle still held.
 */
namespace MiteZo
{
    public class GCFieldValues : wGCEntitiesEnum
    {
        // Fields
		private uint m_class;
        private uint m_subClass;
        private GEOHFIELD m_hFields;

        // Methods
        public GCFieldValues(IXgoApi xgoApi, GEOMAP mapID,
            uint iClass, uint iSubClass, GEOHFIELD hField)
            : base(xgoApi, mapID)
        {
            this.m_class = iClass;
            this.m_subClass = iSubClass;
            this.m_hFields = hField;
        }

        ~GCFieldValues()
        {
            // Runs on the finalizer thread. Because Save and Free zero the handle, a handle
            // already saved or freed is not freed again here.
            Release();
        }

        public void Release()
        {
            Free();
        }

        public void Save()
        {
            if (m_hFields.IsValid())
            {
                // Saving also gives up the handle: it is zeroed afterwards, so later reads and
                // writes pass a zero handle to the API.
                Api.Fields_Save(MapID, m_hFields);
            }

            // Zeroed even when it was already invalid, so calling Save or Free twice reaches the
            // API only once.
            m_hFields.val = 0;
        }

        public void Free()
        {
            if (m_hFields.IsValid())
            {
                Api.Fields_Free(MapID, m_hFields);
            }

            m_hFields.val = 0;
        }

        public GEOHFIELD Handle { get { return m_hFields; } }

        public GCGeometry Geometry
        {
            get
            {
                GEOGEOMETRY geom = Api.Fields_GetGeometry(MapID, m_hFields);
                // An invalid geometry handle yields null rather than a wrapper.
                if (geom.IsValid())
                {
                    return new GCGeometry(Api, MapID, geom);
                }

                return null;
            }
            // Reads the wrapper's Handle, so a null value throws a NullReferenceException before
            // the API is called.
            set { Api.Fields_SetGeometry(MapID, m_hFields, value.Handle); }
        }

        public string this[FIELD_BUILTIN FieldID]
        {
            get { return this[(int)FieldID]; }
            set { this[(int)FieldID] = value; }
        }

        public string this[int FieldID]
        {
            get
            {
                string strValue;
                Api.Fields_GetTextValue(MapID, m_hFields, FieldID, out strValue);
                return strValue;
            }
            set { Api.Fields_SetTextValue(MapID, m_hFields, FieldID, value); }
        }

        public string this[string FieldName]
        {
            get
            {
                string strValue = "";
                // A field number of 0 is treated as not found. The getter then returns an empty
                // string and the setter does nothing, unlike the numeric indexer, which always
                // calls the API.
                int iField = Api.GetFieldNumber(MapID, m_class, m_subClass, FieldName);
                if (iField != 0) {
                    Api.Fields_GetTextValue(MapID, m_hFields, iField, out strValue);
                }
                return strValue;
            }
            set
            {
                int iField = Api.GetFieldNumber(MapID, m_class, m_subClass, FieldName);
                if (iField != 0) {
                    Api.Fields_SetTextValue(MapID, m_hFields, iField, value);
                }
            }
        }

        public void SetValue(FIELD_BUILTIN FieldID, GEOVALUE val)
        {
            SetValue((int)FieldID, val);
        }

        public void SetValue(int FieldID, GEOVALUE val)
        {
            Api.Fields_SetValue(MapID, m_hFields, FieldID, val);
        }

        public void SetTextValue(FIELD_BUILTIN FieldID, string strValue)
        {
            SetTextValue((int)FieldID, strValue);
        }

        public void SetTextValue(int FieldID, string strValue)
        {
            Api.Fields_SetTextValue(MapID, m_hFields, FieldID, strValue);
        }

        public void SetNumericValue(FIELD_BUILTIN FieldID, double dValue)
        {
            SetNumericValue((int)FieldID, dValue);
        }

        public void SetNumericValue(int FieldID, double dValue)
        {
            Api.Fields_SetNumericValue(MapID, m_hFields, FieldID, dValue);
        }

        public GEOVALUE GetValue(FIELD_BUILTIN FieldID)
        {
            return GetValue((int)FieldID);
        }

        public GEOVALUE GetValue(int FieldID)
        {
            // The field's kind is fetched first so the value is created with that kind before the
            // API fills it by reference.
            VALUE_KIND kind = Api.GetFieldKindExt(MapID, m_class, m_subClass, FieldID);
            GEOVALUE val = new GEOVALUE(kind);
            Api.Fields_GetValue(MapID, m_hFields, FieldID, ref val);
            return val;
        }

        public double GetNumericValue(FIELD_BUILTIN FieldID)
        {
            return GetNumericValue((int)FieldID);
        }

        public double GetNumericValue(int FieldID)
        {
            double dVal;
            Api.Fields_GetNumericValue(MapID, m_hFields, FieldID, out dVal);
            return dVal;
        }

        public string GetTextValue(FIELD_BUILTIN FieldID)
        {
            return GetTextValue((int)FieldID);
        }

        public string GetTextValue(int FieldID)
        {
            string strVal;
            Api.Fields_GetTextValue(MapID, m_hFields, FieldID, out strVal);
            return strVal;
        }

        public string GetTextValue(FIELD_BUILTIN FieldID, FIELD_TEXT_FORMAT flags)
        {
            return GetTextValue((int)FieldID, flags);
        }

        public string GetTextValue(int FieldID, FIELD_TEXT_FORMAT flags)
        {
            string strVal;
            // Same as the plain text read, but the format flags are passed to the extended API
            // call.
            Api.Fields_GetTextValueExt(MapID, m_hFields, FieldID, out strVal, flags);
            return strVal;
        }
    }
}
