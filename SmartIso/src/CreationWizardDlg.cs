/*
 * Builds a routing graph configuration from the open map and writes it as an XML file next to the
 * map. The constructor lists every line subtype, then gathers the fields of those subtypes into
 * the four field combos and the reject list. buttonOK_Click checks the inputs and writes one
 * Network element per selected subtype, all with the shared settings. It then exposes the path
 * through XMLFileName. Each list entry is a NamedItem whose tag is a TreeFieldParam holding the
 * IDs and the names that are written.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using TalviBex;

namespace SmartIso
{
    /// <summary>
    /// Builds the XML configuration of a graph from the map: which line subtypes make the network (all, unless unselected),
    /// which fields give each line its speed (km/h), one-way (0 both ways, 1 along the line, -1
    /// against it), level (1 to 5) and name, the speed and level of the lines that have none, and
    /// the fields that set reject flags (selected). The configuration is written beside the map:
    ///   &lt;SmartItiGraph precision="0.01"&gt;
    ///     &lt;Network type=".." subtype=".." speed="50" level="3" speedField=".." onewayField=".."
    ///              levelField=".." nameField=".." rejectFields="..,.."/&gt;
    ///   &lt;/SmartItiGraph&gt;
    /// </summary>
    public class CreationWizardDlg : Form
    {
        private GCAddon m_gcAddon;
        private GEOMAP m_geoMap;
        /// <summary>
        /// Stays empty until a configuration has been written, so a caller finds it empty after
        /// Cancel.
        /// </summary>
        private string m_strXMLFileName;
        private ListBox listNetwork;
        private ComboBox comboSpeedField;
        private ComboBox comboOnewayField;
        private ComboBox comboLevelField;
        private ComboBox comboNameField;
        private TextBox textSpeed;
        private NumericUpDown numericLevel;
        private ListBox listRejectFields;

        public CreationWizardDlg(GCAddon gcAddon, GEOMAP geoMap)
        {
            m_gcAddon = gcAddon;
            m_geoMap = geoMap;
            m_strXMLFileName = "";
            InitializeComponent();
            FillNetwork();
            FillFields();
        }

        // the configuration written on OK
        public string XMLFileName
        {
            get { return m_strXMLFileName; }
        }

        // the line subtypes of the map
        private void FillNetwork()
        {
            IXgoApi api = m_gcAddon.GetXgoApi();
            string strType, strSubType;
            for (uint uiType = api.GetFirstType(m_geoMap); uiType != 0; uiType = api.GetNextType(m_geoMap, uiType))
            {
                api.GetTypeName(m_geoMap, uiType, out strType);
                for (uint uiSubType = api.GetFirstSubType(m_geoMap, uiType); uiSubType != 0; uiSubType = api.GetNextSubType(m_geoMap, uiType, uiSubType))
                {
                    uint uiKind = api.GetSubTypeKind(m_geoMap, uiType, uiSubType);
                    // Only line subtypes are offered; other geometry kinds are skipped.
                    if (uiKind != (uint)GEOMETRY_KIND.LINE)
                        continue;
                    api.GetSubTypeName(m_geoMap, uiType, uiSubType, out strSubType);
                    // The IDs are narrowed to ushort. The names are kept in the generic values
                    // because the XML names types and subtypes by name, not by ID.
                    TreeFieldParam param = new TreeFieldParam((ushort)uiType, (ushort)uiSubType, 0, (int)uiKind);
                    param.m_bIsConnectable = true;
                    param.m_strGenericValue1 = strType;
                    param.m_strGenericValue2 = strSubType;
                    // every line subtype is part of the network until the user unselects it
                    listNetwork.SetSelected(listNetwork.Items.Add(new NamedItem(strType + " / " + strSubType, param)), true);
                }
            }
        }

        // the fields of the network's subtypes: names for the field choices, the numeric and
        // boolean ones for the reject flags
        private void FillFields()
        {
            IXgoApi api = m_gcAddon.GetXgoApi();
            Hashtable names = new Hashtable();
            ArrayList fields = new ArrayList();
            // Walks every subtype in the list, selected or not; at construction all of them are
            // selected.
            foreach (NamedItem item in listNetwork.Items)
            {
                TreeFieldParam network = (TreeFieldParam)item.m_tag;
                string strName;
                for (int lFieldID = api.GetFirstField(m_geoMap, network.m_usTypeID, network.m_usSubTypeID); lFieldID != 0;
                    lFieldID = api.GetNextField(m_geoMap, network.m_usTypeID, network.m_usSubTypeID, lFieldID))
                {
                    // A name already seen on an earlier subtype is skipped, so each name appears
                    // once, with the kind of its first subtype. Names that cannot be read are
                    // skipped too. The Hashtable compares names case-sensitively.
                    if (!api.GetFieldName(m_geoMap, network.m_usTypeID, network.m_usSubTypeID, lFieldID, out strName) || names.ContainsKey(strName))
                        continue;
                    VALUE_KIND kind = api.GetFieldKindExt(m_geoMap, network.m_usTypeID, network.m_usSubTypeID, lFieldID);
                    names.Add(strName, kind);
                    fields.Add(strName);
                    // Integer, boolean and text fields can serve as reject flags; their
                    // TreeFieldParam keeps the field name, which is what gets written.
                    if (kind == VALUE_KIND.INT || kind == VALUE_KIND.BOOLEAN || kind == VALUE_KIND.TEXT)
                    {
                        TreeFieldParam param = new TreeFieldParam(network.m_usTypeID, network.m_usSubTypeID, lFieldID, (int)kind);
                        param.m_bIsRestriction = true;
                        param.m_strGenericValue1 = strName;
                        listRejectFields.Items.Add(new NamedItem(strName, param));
                    }
                }
            }
            foreach (ComboBox combo in new ComboBox[] { comboSpeedField, comboOnewayField, comboLevelField, comboNameField })
            {
                // The empty first entry means no field, and the combo stays on it when no name
                // matches below.
                combo.Items.Add("");
                foreach (string strName in fields)
                    combo.Items.Add(strName);
                combo.SelectedIndex = 0;
            }
            // Matching ignores case, and when several names match, the last one stays selected; a
            // field named "SPEED" is preselected here.
            SelectByName(comboSpeedField, "Speed");
            SelectByName(comboOnewayField, "OneWay");
            SelectByName(comboLevelField, "Level");
            SelectByName(comboNameField, "Name");
        }

        private static void SelectByName(ComboBox combo, string strName)
        {
            for (int i = 0; i < combo.Items.Count; i++)
                if (string.Compare((string)combo.Items[i], strName, true, CultureInfo.InvariantCulture) == 0)
                    combo.SelectedIndex = i;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            double dSpeed;
            string strMapFile;
            // Any failed check shows one message and keeps the form open. The checks are: no
            // subtype selected; a speed that is not a positive number in invariant format ("50.5"
            // passes, "50,5" and "0" do not); or no map file name.
            if (listNetwork.SelectedItems.Count == 0 ||
                !double.TryParse(textSpeed.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out dSpeed) || dSpeed <= 0 ||
                !m_gcAddon.GetXgoApi().GetMapFileName(m_geoMap, out strMapFile))
            {
                m_gcAddon.GetXgoApi().DisplayMessageInBox(m_geoMap, m_gcAddon.ResManager.GetString("IDS_BAD_FORMAT"));
                return;
            }
            ArrayList rejectFields = new ArrayList();
            foreach (NamedItem item in listRejectFields.SelectedItems)
                rejectFields.Add(((TreeFieldParam)item.m_tag).m_strGenericValue1);

            // ChangeExtension replaces the map's extension, so "city.map" gives "city.config.xml"
            // in the same folder; XmlWriter.Create replaces any file already there.
            string strFileName = System.IO.Path.ChangeExtension(strMapFile, "config.xml");
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            using (XmlWriter writer = XmlWriter.Create(strFileName, settings))
            {
                writer.WriteStartElement("SmartItiGraph");
                writer.WriteAttributeString("precision", "0.01");
                // Every selected subtype gets the same speed, level, field names and reject list;
                // only type and subtype differ between elements.
                foreach (NamedItem item in listNetwork.SelectedItems)
                {
                    TreeFieldParam network = (TreeFieldParam)item.m_tag;
                    writer.WriteStartElement("Network");
                    writer.WriteAttributeString("type", network.m_strGenericValue1);
                    writer.WriteAttributeString("subtype", network.m_strGenericValue2);
                    writer.WriteAttributeString("speed", dSpeed.ToString(CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("level", ((int)numericLevel.Value).ToString());
                    // A field combo left on its empty entry writes an empty attribute value.
                    writer.WriteAttributeString("speedField", (string)comboSpeedField.SelectedItem);
                    writer.WriteAttributeString("onewayField", (string)comboOnewayField.SelectedItem);
                    writer.WriteAttributeString("levelField", (string)comboLevelField.SelectedItem);
                    writer.WriteAttributeString("nameField", (string)comboNameField.SelectedItem);
                    // Reject fields are joined by name with commas, e.g. "Closed,Private",
                    // whichever subtype they came from.
                    writer.WriteAttributeString("rejectFields", string.Join(",", (string[])rejectFields.ToArray(typeof(string))));
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            // Set only after the writer has been disposed; DialogResult OK then closes the form.
            m_strXMLFileName = strFileName;
            DialogResult = DialogResult.OK;
        }

        // an entry of a list: its text and what it stands for
        private class NamedItem
        {
            public string m_strText;
            public object m_tag;

            public NamedItem(string strText, object tag)
            {
                m_strText = strText;
                m_tag = tag;
            }

            /// <summary>
            /// The list boxes show an item through ToString, so this text is what the user sees,
            /// while m_tag carries the TreeFieldParam.
            /// </summary>
            public override string ToString()
            {
                return m_strText;
            }
        }

        /// <summary>
        /// MultiExtended lists allow Shift and Ctrl selection. The speed defaults to 50 and the
        /// level to 3, within 1 to 5. The DropDownList combos accept only the names listed.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager res = m_gcAddon.ResManager;
            TableLayoutPanel table = new TableLayoutPanel();
            table.ColumnCount = 2;
            table.Dock = DockStyle.Top;
            table.AutoSize = true;
            table.Padding = new Padding(8);
            listNetwork = new ListBox();
            listNetwork.Name = "listNetwork";
            listNetwork.SelectionMode = SelectionMode.MultiExtended;
            listNetwork.Height = 110;
            comboSpeedField = new ComboBox();
            comboSpeedField.Name = "comboSpeedField";
            comboOnewayField = new ComboBox();
            comboOnewayField.Name = "comboOnewayField";
            comboLevelField = new ComboBox();
            comboLevelField.Name = "comboLevelField";
            comboNameField = new ComboBox();
            comboNameField.Name = "comboNameField";
            foreach (ComboBox combo in new ComboBox[] { comboSpeedField, comboOnewayField, comboLevelField, comboNameField })
                combo.DropDownStyle = ComboBoxStyle.DropDownList;
            textSpeed = new TextBox();
            textSpeed.Name = "textSpeed";
            textSpeed.Text = "50";
            numericLevel = new NumericUpDown();
            numericLevel.Name = "numericLevel";
            numericLevel.Minimum = 1;
            numericLevel.Maximum = 5;
            numericLevel.Value = 3;
            listRejectFields = new ListBox();
            listRejectFields.Name = "listRejectFields";
            listRejectFields.SelectionMode = SelectionMode.MultiExtended;
            listRejectFields.Height = 80;

            GlobalParametersDlg.AddRow(table, res.GetString("IDS_WIZARD_NETWORK"), listNetwork);
            GlobalParametersDlg.AddRow(table, res.GetString("IDS_WIZARD_SPEEDFIELD"), comboSpeedField);
            GlobalParametersDlg.AddRow(table, res.GetString("IDS_WIZARD_ONEWAYFIELD"), comboOnewayField);
            GlobalParametersDlg.AddRow(table, res.GetString("IDS_WIZARD_LEVELFIELD"), comboLevelField);
            GlobalParametersDlg.AddRow(table, res.GetString("IDS_WIZARD_NAMEFIELD"), comboNameField);
            GlobalParametersDlg.AddRow(table, res.GetString("IDS_WIZARD_SPEED"), textSpeed);
            GlobalParametersDlg.AddRow(table, res.GetString("IDS_WIZARD_LEVEL"), numericLevel);
            GlobalParametersDlg.AddRow(table, res.GetString("IDS_WIZARD_REJECTFIELDS"), listRejectFields);

            GlobalParametersDlg.LayOutDialog(this, res, res.GetString("IDS_SITI_CREATE"), new Size(460, 480), table, new EventHandler(buttonOK_Click));
        }
    }
}
