using System.Drawing;
using System.Windows.Forms;

namespace SmartIso
{
    /// <summary>
    /// A combo box of field names that shows at which level each field is defined: 0 for the whole
    /// map, 1 for the type, 2 for the subtype (drawn further right and in another colour).
    /// </summary>
    public class FieldComboBox : ComboBox
    {
        private const int LevelIndent = 8;

        // a field name and its level; the name is the item's text
        private class FieldItem
        {
            public string m_strName;
            public int m_lLevel;

            public FieldItem(string strName, int lLevel)
            {
                m_strName = strName;
                m_lLevel = lLevel;
            }

            public override string ToString()
            {
                return m_strName;
            }
        }

        // the text of an item, empty for no item (as the framework gives; Mono's ListControl throws)
        public new string GetItemText(object item)
        {
            return (item == null) ? "" : base.GetItemText(item);
        }

        public int AddItem(string strName, int lLevel)
        {
            return Items.Add(new FieldItem(strName, lLevel));
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                FieldItem item = Items[e.Index] as FieldItem;
                string strText = GetItemText(Items[e.Index]);
                int lLevel = (item != null) ? item.m_lLevel : 0;
                Color color = ((e.State & DrawItemState.Selected) != 0) ? SystemColors.HighlightText
                    : (lLevel == 0 ? ForeColor : (lLevel == 1 ? Color.DarkBlue : Color.DarkGreen));
                using (Brush brush = new SolidBrush(color))
                {
                    e.Graphics.DrawString(strText, e.Font, brush, e.Bounds.Left + lLevel * LevelIndent, e.Bounds.Top);
                }
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
