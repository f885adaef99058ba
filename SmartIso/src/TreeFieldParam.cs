/*
 * Carries one field's parameters as public fields: the constructor records the type and sub type
 * IDs, field ID and kind, starts the four generic strings empty and three flags false, and all
 * fields can then be read and written directly.
 */
using System.Windows.Forms;
using TalteVel;

namespace SmartIso
{
    public class TreeFieldParam
    {
        public ushort m_usTypeID;
        public ushort m_usSubTypeID;
        
        public int m_lFieldID;
        public int m_lFieldKind;

        public bool m_bIsRestriction;
        public bool m_bIsConnectable;
        public bool m_bIsAttribute;
        public bool m_bIsDictionnary;

        public string m_strGenericValue1;
        public string m_strGenericValue2;
        public string m_strGenericValue3;
        public string m_strGenericValue4;

        public TreeFieldParam(ushort usTypeID, ushort usSubTypeID,int lFieldID,int lFieldKind)
        {
            m_usTypeID = usTypeID;
            m_usSubTypeID = usSubTypeID;
            
            m_lFieldID = lFieldID;
            m_lFieldKind = lFieldKind;

            // Strings start empty rather than null, and m_bIsDictionnary, not set here, keeps its
            // default false.
            m_strGenericValue1 = "";
            m_strGenericValue2 = "";
            m_strGenericValue3 = "";
            m_strGenericValue4 = "";

            m_bIsRestriction = false;
            m_bIsAttribute = false;
            m_bIsConnectable = false;
        }
    }
}
