/*
 * Collects a new field's name, level and kind in a modal form and returns them through Type,
 * SubType, ForcedKind and FieldName once OK has closed it. The caller sets Type, SubType and
 * optionally ForcedKind before showing the form. Load turns those into the first choices. OK
 * checks the name against the map, then narrows the level and stores the kind.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TalviBex;

namespace SmartIso
{
    /// <summary>
    /// Asks the name, the level (whole map, type or subtype) and the kind of a field to create. A
    /// kind given by the caller (ForcedKind) cannot be changed; Type and SubType come back 0 for
    /// the levels above the one chosen.
    /// </summary>
    public class AddField : Form
    {
        private GEOMAP m_geoMap;
        private GCAddon m_gcAddon;
        private uint m_ulType;
        private uint m_ulSubType;
        private VALUE_KIND m_vkForced;
        private string m_strFieldName;
        private TextBox textName;
        private ComboBox comboLevel;
        private ComboBox comboKind;

        /// <summary>
        /// The order matches the entries of comboKind, so a list index maps straight to a kind and
        /// back.
        /// </summary>
        private static readonly VALUE_KIND[] Kinds = { VALUE_KIND.TEXT, VALUE_KIND.INT, VALUE_KIND.REAL, VALUE_KIND.TIME, VALUE_KIND.LENGTH };

        public AddField(GEOMAP geoMap, GCAddon gcAddon)
        {
            m_geoMap = geoMap;
            m_gcAddon = gcAddon;
            m_vkForced = VALUE_KIND.VK_UNKNOWN;
            m_strFieldName = "";
            InitializeComponent();
            Load += new EventHandler(AddField_Load);
        }

        public uint Type
        {
            get { return m_ulType; }
            set { m_ulType = value; }
        }

        public uint SubType
        {
            get { return m_ulSubType; }
            set { m_ulSubType = value; }
        }

        public VALUE_KIND ForcedKind
        {
            get { return m_vkForced; }
            set { m_vkForced = value; }
        }

        public string FieldName
        {
            get { return m_strFieldName; }
        }

        private void AddField_Load(object sender, EventArgs e)
        {
            // The deepest nonzero ID picks the level: Type 5 with SubType 0 starts on the type
            // level (index 1).
            comboLevel.SelectedIndex = (m_ulSubType != 0) ? 2 : ((m_ulType != 0) ? 1 : 0);
            int index = Array.IndexOf(Kinds, m_vkForced);
            // A kind not in Kinds, such as the default VK_UNKNOWN, starts on the integer entry.
            comboKind.SelectedIndex = (index >= 0) ? index : 1;
            comboKind.Enabled = (m_vkForced == VALUE_KIND.VK_UNKNOWN);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string strName = textName.Text.Trim();
            // an empty name, or one that the level already has, is refused
            if (strName == "" || m_gcAddon.GetXgoApi().GetFieldKind(m_geoMap, m_ulType, m_ulSubType, strName) != VALUE_KIND.VK_UNKNOWN)
            {
                // The return after the message keeps the form open, so the user can correct the
                // name.
                m_gcAddon.GetXgoApi().DisplayMessageInBox(m_geoMap, m_gcAddon.ResManager.GetString("IDS_BAD_FIELDNAME"));
                return;
            }
            m_strFieldName = strName;
            // Levels above the chosen one are cleared: with Type 5, SubType 7 and the map level
            // chosen, both come back 0.
            if (comboLevel.SelectedIndex < 2)
                m_ulSubType = 0;
            if (comboLevel.SelectedIndex < 1)
                m_ulType = 0;
            // ForcedKind now carries the kind picked, whether or not it was forced.
            m_vkForced = Kinds[comboKind.SelectedIndex];
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            System.Resources.ResourceManager res = m_gcAddon.ResManager;
            TableLayoutPanel table = new TableLayoutPanel();
            table.ColumnCount = 2;
            table.Dock = DockStyle.Top;
            table.AutoSize = true;
            table.Padding = new Padding(8);
            textName = new TextBox();
            textName.Name = "textName";
            comboLevel = new ComboBox();
            comboLevel.Name = "comboLevel";
            comboLevel.DropDownStyle = ComboBoxStyle.DropDownList;
            comboLevel.Items.AddRange(new object[] { res.GetString("IDS_LEVEL_MAP"), res.GetString("IDS_LEVEL_TYPE"), res.GetString("IDS_LEVEL_SUBTYPE") });
            comboKind = new ComboBox();
            comboKind.Name = "comboKind";
            comboKind.DropDownStyle = ComboBoxStyle.DropDownList;
            comboKind.Items.AddRange(new object[] { res.GetString("IDS_KIND_TEXT"), res.GetString("IDS_KIND_INTEGER"),
                res.GetString("IDS_KIND_REAL"), res.GetString("IDS_KIND_TIME"), res.GetString("IDS_KIND_LENGTH") });
            GlobalParametersDlg.AddRow(table, res.GetString("IDS_FIELD_NAME"), textName);
            GlobalParametersDlg.AddRow(table, res.GetString("IDS_FIELD_LEVEL"), comboLevel);
            GlobalParametersDlg.AddRow(table, res.GetString("IDS_FIELD_KIND"), comboKind);

            GlobalParametersDlg.LayOutDialog(this, res, res.GetString("IDS_ADDFIELD_TITLE"), new Size(340, 150), table, new EventHandler(buttonOK_Click));
        }
    }
}
