using System;


namespace TalviBex 
{
    /// <summary>
    /// IXgoApiReference class representing a ValtaVo object's field
    /// </summary>
	/// <seealso cref="ValtaVo.ValtaVo.GCField">ValtaVo.ValtaVo.GCField</seealso>
    [Obsolete("Use ValtaVo.ValtaVo.GCField instead")]
    public class GCField : wGCBase
    {
        #region fields
        private uint m_iClass;
		private uint m_iSubClass;
        private int m_iNumber;
        #endregion fields

        #region constructors
        /// <summary>
        /// Constructor of the GCField class
        /// </summary>
        /// <param name="mapID">map ID retrieved from XgoApi</param>
        /// <param name="ClassID">class ID retrieved from XgoApi</param>
        /// <param name="SubClassID">subclass ID retrieved from XgoApi</param>
        /// <param name="iNumber">field ID retrieved from XgoApi</param>
        public GCField(IXgoApi xgoApi, GEOMAP mapID, uint ClassID, uint SubClassID, int iNumber):base(xgoApi, mapID) 
        {
            m_iClass = ClassID;
            m_iSubClass = SubClassID;
            m_iNumber = iNumber;
        }
        #endregion constructors

        #region properties
        /// <summary>
        /// Gets a field ID
        /// </summary>
        public int ID
        {
            get {return m_iNumber;}
        }

        /// <summary>
        /// Gets a field's class ID
        /// </summary>
        public uint ClassID
        {
            get {return m_iClass;}
        }

        /// <summary>
        /// Gets a field's subclass ID
        /// </summary>
        public uint SubClassID
        {
            get {return m_iSubClass;}
        }

        ///<summary>
        /// Gets or sets a field's name
        ///</summary>
        public string Name
		{
			get
			{
				string strName;
				Api.GetFieldName(MapID, m_iClass, m_iSubClass, m_iNumber, out strName);
				return strName;
			}
			set
			{
				// Unlike the getter, the rename narrows the class and subclass IDs to 16 bits.
				Api.ChangeFieldName(MapID, (ushort) m_iClass, (ushort) m_iSubClass, m_iNumber, value);
			}
		}

        /// <summary>
        /// Gets a field's kind. That is a simple (generic) description of the value, such as  double, integer, string, data...
        /// </summary>
		public VALUE_KIND Kind
		{
			get{
				   // Queried on every read; the kind is never cached.
				   return Api.GetFieldKindExt(MapID, m_iClass, m_iSubClass, m_iNumber);
			   }
		}
        #endregion properties
    }
}
