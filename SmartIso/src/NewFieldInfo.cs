/*
 * Holds a new field's kind, type and sub type, which start as the unknown kind and zero and are
 * then read and set through properties without any checking.
 */
using System.Windows.Forms;
using TalviBex;
using TalteVel;

namespace SmartIso
{
    public class NewFieldInfo
    {
        private VALUE_KIND m_vkField;
        private uint m_ulType;
        private uint m_ulSubType;

        /// <summary>
        /// Each instance starts in this unset state, so callers assign kind, type and sub type
        /// afterwards.
        /// </summary>
        public NewFieldInfo()
        {
            m_vkField	= VALUE_KIND.vkUNKOWN;		// Field kind
            m_ulType	= 0;		// Computed value type ( 0 or Connection'sID)
            m_ulSubType	= 0;			// Computed value sub type ( 0 or Connection'sSubType)        
        }

        public VALUE_KIND NewFieldKind
        {
            get { return m_vkField; }
            set { m_vkField = value; }
        }

        public uint NewFieldType
        {
            get { return m_ulType; }
            set { m_ulType = value; }
        }

        public uint NewFieldSubType
        {
            get { return m_ulSubType; }
            set { m_ulSubType = value; }
        }

    }
}
