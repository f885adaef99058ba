/*
 * Identifies one field by map, class, subclass and field number, and reads or changes its name and
 * value kind through the API on each access.
 */
namespace MiteZo
{
using System;

    public class GCField :wGCBase
    {
        // Fields
		        private uint m_iClass;
        private uint m_iSubClass;
        private int m_iNumber;

        // Methods
        public GCField(
                    IXgoApi xgoApi,
                    GEOMAP mapID,
                    uint ClassID,
                    uint SubClassID,
                    int iNumber) : base(xgoApi, mapID)
        {
            this.m_iClass = ClassID;
            this.m_iSubClass = SubClassID;
            this.m_iNumber = iNumber;
        }

        // Properties
        public int ID { get { return m_iNumber; } }

        public uint ClassID { get { return m_iClass; } }

        public uint SubClassID { get { return m_iSubClass; } }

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
                // The rename narrows the class and subclass numbers to 16 bits. In the default
                // unchecked context, a number above 65535 keeps only its low 16 bits, so 65537
                // becomes 1.
                Api.ChangeFieldName(MapID, (UInt16)m_iClass, (UInt16)m_iSubClass, m_iNumber, value);
            }
        }

        public VALUE_KIND Kind
        {
            get
            {
                return Api.GetFieldKindExt(MapID, m_iClass, m_iSubClass, m_iNumber);
            }
        }
    }
}
