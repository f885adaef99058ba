using System;
using System.Windows.Forms;

namespace TalviBex
{
    //--------------------------------------
    //       Class GCFieldvalues
    //--------------------------------------
    /// <summary>
    ///  Object GCFieldValues deals with the attribute fields of Valtavo objects.
    ///  It allow to handle these fields using simple field name (as specified in structure definition) or field identifier (number)
    ///  
    /// </summary>
    [Obsolete("Use ValtaVo.ValtaVo.GCFieldValues instead")]
    public class GCFieldValues : wGCEntitiesEnum
    {
        /// <summary>
        /// Class and subclass ids are kept only to resolve field names and value kinds through the
        /// map structure; the handle alone carries the values.
        /// </summary>
        private uint m_class;
        private uint m_subClass;
        private GEOHFIELD m_hFields;

		/// <summary>
        /// Constructor, see attribute GCFieldvalues
        /// </summary>
        /// <param name="xgoApi">Reference to GCXgo api</param>
        /// <param name="mapID">Current access map handle</param>
        /// <param name="iClass">Class id</param>
        /// <param name="iSubClass">Subclass id</param>
        /// <param name="hField">Data handle of the field values</param>
		public GCFieldValues(IXgoApi xgoApi, GEOMAP mapID, uint iClass, uint iSubClass, GEOHFIELD hField)
            : base(xgoApi, mapID)
        {
            m_class = iClass;
            m_subClass = iSubClass;
            m_hFields = hField;
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~GCFieldValues()
        {
            // The finalizer runs Release, so a handle still held when the object is collected is
            // freed; calling Release or Save first leaves nothing for it to do.
            Release();
        }

        /// <summary>
        /// Releases a GCFieldValues object, object can't be used after calling this function
        /// </summary>
        public void Release()
        {
            Free();
        }

        /// <summary>
        /// Synchronizes a modified GCFieldvalues object with the underlying data
        /// </summary>
        public void Save()
        {
            // A valid handle is saved through the API, but the handle is zeroed whether or not the
            // save ran, so Save also ends the object's use: a later Save, Free or field access
            // sees an invalid handle and the native memory is not freed again by Free or the
            // finalizer.
            if (m_hFields.IsValid() == true)
                Api.Fields_Save(MapID, m_hFields);
            m_hFields.val = 0;
        }

        /// <summary>
        /// Releases  memory associated with a GCFieldValues object
        /// </summary>
        public void Free()
        {
            // The validity check together with the zeroing below makes Free idempotent, so an
            // explicit Release followed by the finalizer frees the native handle only once.
            if (m_hFields.IsValid() == true)
                Api.Fields_Free(MapID, m_hFields);
            m_hFields.val = 0;
        }

        /// <summary>
        /// Returns the handle of a GCFieldValues object
        /// </summary>
        public GEOHFIELD Handle { get { return m_hFields; } }       
 
        /// <summary>
        /// Geometry associated with the current field values
        /// </summary>
        public GCGeometry Geometry
        {
            get
            {
                GEOGEOMETRY geomHandle;
                // A geometry that fails the validity check yields null rather than a wrapper, so
                // callers must test for null before using the result.
                geomHandle = Api.Fields_GetGeometry(MapID, m_hFields);
                if (geomHandle.IsValid() == true)
                    return new GCGeometry(Api, MapID, geomHandle);
                else
                    return null;
            }

            set
            {
                // A null value throws on reading its Handle before any API call is made.
                Api.Fields_SetGeometry(MapID, m_hFields, value.Handle);
            }
        }

        /// <summary>
        /// Get/Set the value of an attribute field with the specified BUILTIN id 
        /// </summary>
        /// <param name="FieldID">BUILTIN field identifier</param>
        /// <returns>When the indexer is used in "get", the value of the field identified by iFieldId is return as a string</returns>
        /// <value> When the indexer is used in "set", the value of the field identified by iFieldId is set using the specified string.</value>
        public string this[FIELD_BUILTIN FieldID]
        {
            get
            {
                // The enum is cast to its integer id, so builtin and numeric ids share one code
                // path and one meaning.
                return this[(int)FieldID];
            }

            set
            {
                this[(int)FieldID] = value;
            }
        }
        /// <summary>
        /// Get/Set the value of an attribute field with the specified numerical id 
        /// </summary>
        /// <param name="FieldID">numerical field identifier.</param>
        /// <returns>When the indexer is used in "get", the value of the field identified by iFieldId is return as a string</returns>
        /// <value>When the indexer is used in "set", the value of the field identified by iFieldId is set using the specified string.</value>
        public string this[int FieldID]
        {
            get
            {
                string strValue;
                Api.Fields_GetTextValue(MapID, m_hFields, FieldID, out strValue);
                return strValue;
            }
            set
            {
                Api.Fields_SetTextValue(MapID, m_hFields, FieldID, value);
            }
        }
        /// <summary>
        /// Get/Set the value of an attribute field with the specified name (field name as in structure definition) 
        /// </summary>
        /// <param name="FieldName">Name of the field to get/set.</param>
        /// <returns>When the indexer is used in "get", the value of the field identified by iFieldId is return as a string</returns>
        /// <value> When the indexer is used in "set", the value of the field identified by iFieldId is set using the specified string.</value>
		public string this[string FieldName]
		{
			get
			{
                string strValue = "";
                // A field number of zero means the name is not defined for this class and
                // subclass; reads then return an empty string and writes are silently dropped.
                int iFiedNumber = Api.GetFieldNumber(MapID, m_class, m_subClass, FieldName);
                if (iFiedNumber != 0) // if field found
					Api.Fields_GetTextValue(MapID, m_hFields, iFiedNumber, out strValue);
                return strValue;
			}

			set
			{
                int iFiedNumber = Api.GetFieldNumber(MapID, m_class, m_subClass, FieldName);
                if (iFiedNumber != 0) // if field found
                    Api.Fields_SetTextValue(MapID, m_hFields, iFiedNumber, value);
			}
		}

        /// <summary>
        /// Set a field value in a GCFieldvalues object using builtin field id
        /// </summary>
        /// <param name="FieldID">BUILTIN field identifier. </param>
        /// <param name="val">Value to be stored as a structure whose kind depends on the type of the field (FVK_KIND). </param>
        public void SetValue(FIELD_BUILTIN FieldID, GEOVALUE val)
        {
            SetValue((int)FieldID, val);
        }

        /// <summary>
        /// Set a field value in a GCFieldvalues object using field id
        /// </summary>
        /// <param name="FieldID">Numerical field identifier</param>
        /// <param name="val">Value to be stored as a structure whose kind depends on the type of the field (FVK_KIND).</param>
        public void SetValue(int FieldID, GEOVALUE val)
        {
            Api.Fields_SetValue(MapID, m_hFields, FieldID, val);
        }


        /// <summary>
        /// Set a field value in a GCFieldvalues object using builtin field id
        /// </summary>
        /// <param name="FieldID">BUILTIN field identifier.</param>
        /// <param name="strValue">String value to be stored as a structure whose kind depends on the type of the field (FVK_KIND).</param>
        public void SetTextValue(FIELD_BUILTIN FieldID, string strValue)
        {
            SetTextValue((int)FieldID, strValue);
        }

        /// <summary>
        /// Set a field value in a GCFieldvalues object using field id
        /// </summary>
        /// <param name="FieldID">numerical field identifier.</param>
        /// <param name="strValue">String value to be stored as a structure whose kind depends on the type of the field (FVK_KIND).</param>
        public void SetTextValue(int FieldID, string strValue)
        {
            Api.Fields_SetTextValue(MapID, m_hFields, FieldID, strValue);
        }

        /// <summary>
        /// Set a field value in a GCFieldvalues object using builtin field id
        /// </summary>
        /// <param name="FieldID">BUILTIN field identifier</param>
        /// <param name="dValue">Numerical value to be stored as a structure whose kind depends on the type of the field (FVK_KIND).</param>
        public void SetNumericValue(FIELD_BUILTIN FieldID, double dValue)
        {
            SetNumericValue((int)FieldID, dValue);
        }

        /// <summary>
        /// Set a field value in a GCFieldvalues object using field id
        /// </summary>
        /// <param name="FieldID">numerical field identifier.</param>
        /// <param name="dValue"> Numerical value to be stored in the GCFieldValues object as a structure whose kind depends on the type of the field (FVK_KIND).</param>
        public void SetNumericValue(int FieldID, double dValue)
        {
            Api.Fields_SetNumericValue(MapID, m_hFields, FieldID, dValue);
        }


        /// <summary>
        /// Returns the value of a field using field id
        /// </summary>
        /// <param name="FieldID">Numerical field identifier</param>
        /// <returns>value of the given field. The returned structure GEOVALUE is a C struct wrapping a union of a different native types. The type of the value in the structure can be deduced from calling GetFieldKind function </returns>
        public GEOVALUE GetValue(FIELD_BUILTIN FieldID)
        {
            return GetValue((int)FieldID);
        }

        /// <summary>
        /// Returns the value of a field using field id
        /// </summary>
        /// <param name="FieldID">numerical field identifier.</param>
        /// <returns>value of the given field. The returned structure GEOVALUE is a C struct wrapping a union of a different native types. The type of the value in the structure can be deduced from calling GetFieldKind function </returns>
        public GEOVALUE GetValue(int FieldID)
        {
            // The value kind is looked up first because the GEOVALUE must be built with the right
            // kind before the native call fills it; the kind comes from the class and subclass
            // given at construction, not from the handle.
            VALUE_KIND kind = Api.GetFieldKindExt(MapID, m_class, m_subClass, FieldID);

            GEOVALUE val = new GEOVALUE(kind);

            Api.Fields_GetValue(MapID, m_hFields, FieldID, ref val);

            return val;
        }

        /// <summary>
		/// Returns the value of a numeric field using builtin field id
		/// </summary>
		/// <param name="FieldID">BUILTIN field identifier</param>
        /// <returns>double numeric value of the requested field. Numerical value of the field. If the field is a date, the value is the number of seconds elapsed since the 31/12/1899</returns>
        public double GetNumericValue(FIELD_BUILTIN FieldID)
        {
            return GetNumericValue((int)FieldID);
		}

        /// <summary>
        /// Returns the value of a numeric field using builtin field id
        /// </summary>
        /// <param name="FieldID">BUILTIN field identifier</param>
        /// <returns>double numeric value of the requested field. Numerical value of the field. If the field is a date, the value is the number of seconds elapsed since the 31/12/1899</returns>
        public double GetNumericValue(int FieldID)
		{
            double dValue;
            // The API's result is ignored, so a failed read returns whatever the out parameter was
            // set to.
            Api.Fields_GetNumericValue(MapID, m_hFields, FieldID, out dValue);
            return dValue;
		}


		/// <summary>
        /// Returns the value of a field as a string using builtin field id
		/// </summary>
		/// <param name="FieldID">BUILTIN field identifier</param>
        /// <returns> value of the given field as a string.</returns>
        public string GetTextValue(FIELD_BUILTIN FieldID)
        {
            return GetTextValue((int)FieldID);
		}

		/// <summary>
        /// Returns the value of a field as a string using field id
		/// </summary>
		/// <param name="FieldID">numerical field identifier.</param>
        /// <returns>value of the given field as a string.</returns>
        public string GetTextValue(int FieldID)
		{
            string strValue;
            Api.Fields_GetTextValue(MapID, m_hFields, FieldID, out strValue);
            return strValue;
		}

		/// <summary>
        /// Returns the value of a field as aq string using BUILTIN field id.
        /// The flags parameter specifies if the result should be wrapped by the field mask and if enumerations should be formatted numerically.
        /// </summary>
        /// <param name="FieldID">BUILTIN field identifier.</param>
        /// <param name="flags">This parameter specifies how the result is formatted.</param>
        /// <returns>Value of the given field as a string.</returns>
        public string GetTextValue(FIELD_BUILTIN FieldID, FIELD_TEXT_FORMAT flags)
        {
            return GetTextValue((int)FieldID, flags);
		}

		/// <summary>
        /// Returns the value of a field as a string using field id
		/// </summary>
		/// <param name="FieldID">numerical field identifier.</param>
        /// <param name="flags">This parameter specifies how the result is formatted</param>
        /// <returns>value of the given field as a string.</returns>
        public string GetTextValue(int FieldID, FIELD_TEXT_FORMAT flags)
		{
            string strValue;
            // Same as the overload without flags, except the flags control formatting of the
            // returned text.
            Api.Fields_GetTextValueExt(MapID, m_hFields, FieldID, out strValue, flags);
            return strValue;
		}
    }
}
