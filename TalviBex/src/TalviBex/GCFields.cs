using System;

namespace TalviBex 
{
    /// <summary>
    /// IXgoApiReference class representing a collection of ValtaVo object's fields
    /// </summary>
    /// <seealso cref="ValtaVo.ValtaVo.GCFields">ValtaVo.ValtaVo.GCFields</seealso>
    /// <seealso cref="ValtaVo.Data.Subclass.Fields">Subclass.Fields method</seealso>
    [Obsolete("Use ValtaVo.ValtaVo.GCFields instead")]
    public class GCFields : wGCEntitiesEnum
    {
        # region fields
        private GCField m_currentField;
        private uint m_iClass;
        private uint m_iSubClass;
		private FIELD_LEVEL_FLAG m_LevelFilter;
        #endregion fields

        #region constructors
        /// <summary>
        /// Constructor of GCFields class
        /// </summary>
        /// <param name="mapID">map ID retrieved from XgoApi</param>
        /// <param name="ClassID">class ID retrieved from XgoApi</param>
        /// <param name="SubClassID">subclass ID retrieved from XgoApi</param>
        public GCFields(IXgoApi xgoApi, GEOMAP mapID, uint ClassID, uint SubClassID):base(xgoApi, mapID)
        {
            m_iClass = ClassID;
            m_iSubClass = SubClassID;
            // By default every field level is enumerated; the filter applies to GetFirst, GetNext
            // and Count.
            m_LevelFilter = FIELD_LEVEL_FLAG.ALL;
        }
        #endregion constructors

        #region properties
        /// <summary>
        /// Properties of filtering fields 
        /// </summary>
        public FIELD_LEVEL_FLAG LevelFilter
        {
			get {return m_LevelFilter;}
			set {m_LevelFilter = value;}
        }
        #endregion properties

        #region overrides
        /// <summary>
        /// Determines whether GetFirst(), GetNext() and related methods can be called
        /// </summary>
        public override bool Ready
        {
            get { return (m_currentField != null); }
        }

        /// <summary>
        /// Retrieves the first field from the map
        /// </summary>
        public override bool GetFirst()
        {
            bool success = false;
			int lFieldNumber = Api.GetFirstFieldExt(MapID, m_iClass, m_iSubClass, m_LevelFilter);
			// A field number of 0 means there are no fields matching the level filter.
			if(lFieldNumber != 0)
            {
                m_currentField = new GCField(Api, MapID, m_iClass, m_iSubClass, lFieldNumber);
                success = true;
            }
            return success;
        }

        /// <summary>
        /// Retrieves the next field from the map
        /// </summary>
        public override bool GetNext()
        {
            bool success = false;
            if (Ready)
            {
                // Changing LevelFilter in the middle of an enumeration applies from the next step
                // onwards, starting from the current field.
                int lFieldNumber = Api.GetNextFieldExt(MapID, m_iClass, m_iSubClass, m_currentField.ID, m_LevelFilter);
                if (lFieldNumber != 0)
                {
                    m_currentField = new GCField(Api, MapID, m_iClass, m_iSubClass, lFieldNumber);
                    success = true;
                }
            }
            return success;
        }

        /// <summary>
        /// Clears all pending enumerations
        /// </summary>
        public override void Release()
        {
            m_currentField = null;
        }

        /// <summary>
        /// Returns the current object while iterating
        /// </summary>
        public override Object GetCurrentObject()
        {
            return m_currentField;
        }

        /// <summary>
        /// Returns the number of fields in a class
        /// </summary>
        public virtual uint Count
        {
            get
            {
                uint count = 0;
				int lFieldNumber = Api.GetFirstFieldExt(MapID, m_iClass, m_iSubClass, m_LevelFilter);
                
                while (lFieldNumber != 0)
                {
                    count++;
					// Count walks its own chain using the current filter, leaving the cursor
					// alone.
					lFieldNumber = Api.GetNextFieldExt(MapID, m_iClass, m_iSubClass, lFieldNumber, m_LevelFilter);
				}
                return count;
            }
        }

        ///<summary>
        ///Gets a field from its ID
        ///</summary>
		public virtual GCField this[int iField]
		{
			// No existence check is made; any number gives a wrapper.
			get {return new GCField(Api, MapID, m_iClass, m_iSubClass, iField);}
        }
        
        ///<summary>
        ///Gets a field from its name
        ///</summary>
        ///<param name="strField">the field name</param>
		public virtual GCField this[string strField]
		{
			get
			{
                int lFieldNumber = Api.GetFieldNumber(MapID, m_iClass, m_iSubClass, strField);
				// Returns null for an unknown name, because the API returns field number 0.
				if(lFieldNumber != 0)
					return new GCField(Api, MapID, m_iClass, m_iSubClass, lFieldNumber);
				return null;
			}
		}
        #endregion overrides

        #region methods
        /// <summary>
        /// Adds a ValtaVo field with a specific ValtaVo value kind
		/// </summary>
		/// <param name="strField">name of the field</param>
        /// <param name="specificKind">a SPECIFIC ValtaVo value kind (see ValtaVo API documentation). When you specify a generic value kind, the API converts it into a specific value.</param>
		/// <returns>true if successful, false otherwise</returns>
		public bool Add(string strField, int specificKind)
		{
			bool bAdded = false;
			var pAddTSTF = new GEOADDTSTF[1] { new GEOADDTSTF() };

			pAddTSTF[0].Init();
			pAddTSTF[0].xatType = (ushort) m_iClass;
			// Unlike the subclass Add, this request sets a subclass as well as a field name, so
			// that a field is added to that subclass.
			pAddTSTF[0].xatSubType = (ushort) m_iSubClass;
			pAddTSTF[0].xatFieldName = strField;
            pAddTSTF[0].xatKind = specificKind;

			Api.AddTypeSubTypeFields(MapID, ref pAddTSTF);

			if(pAddTSTF[0].xatFlags == TSTF_ADD_FLAG.ADDED)
				bAdded = true;

			return bAdded;
        }

        /// <summary>
        /// Adds a ValtaVo field with a generic value kind (a value type) which will be converted (by the API) into a specific value kind
        /// </summary>
		/// <param name="strField">name of the field</param>
		/// <param name="genericKind">a generic value kind (see ValtaVo.ValtaVo.VALUE_KIND)</param>
		public bool Add(string strField, VALUE_KIND genericKind) {return Add(strField, (int) genericKind);}
        #endregion methods
    }
}
