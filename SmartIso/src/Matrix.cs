/*
 * Collects the settings of a distance matrix into a MatrixParameters and an output file name,
 * which callers read after the dialog returns OK. The constructor builds the controls, but the
 * filter and class combos are filled from the map only in Matrix_Load. Changing a start or arrival
 * type/subtype refills its name-field list. OK checks the file and the optional limit, then copies
 * every choice; nothing is stored when a check fails.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TalviBex;
using VelviVia;

namespace SmartIso
{
    /// <summary>
    /// Asks what the distance matrix is made of: the starts and the arrivals (a filter of objects
    /// and their type/subtype, with the field that names them), the direction, an optional limit in
    /// km or minutes, and the text file to write with its encoding.
    /// </summary>
    public class Matrix : Form
    {
        private GCAddon m_gcAddon;
        private GEOMAP m_geoMap;
        /// <summary>
        /// Null until OK passes its checks.
        /// </summary>
        private MatrixParameters m_matrixParams;
        /// <summary>
        /// Empty until OK passes its checks; then holds the trimmed file path.
        /// </summary>
        private string m_strOutputFile;

        private GCFilterCombo gcSrcFilter;
        private GCClassCombo gcSrcCombo;
        private FieldComboBox comboSrcName;
        private GCFilterCombo gcDstFilter;
        private GCClassCombo gcDstCombo;
        private FieldComboBox comboDstName;
        private ComboBox comboWay;
        private CheckBox checkRestriction;
        private ComboBox comboRestriction;
        private TextBox textLimit;
        private ComboBox comboEncoding;
        private TextBox textFile;

        public Matrix(GCAddon gcAddon, GraphProperties graphProperties)
        {
            m_gcAddon = gcAddon;
            m_geoMap = graphProperties.GeoMap;
            m_strOutputFile = "";
            InitializeComponent();
            // The map-dependent controls are filled when the form loads, not in the constructor.
            Load += new EventHandler(Matrix_Load);
        }

        public MatrixParameters MatrixParameters
        {
            get { return m_matrixParams; }
        }

        public string OutputFileName
        {
            get { return m_strOutputFile; }
        }

        private void Matrix_Load(object sender, EventArgs e)
        {
            // Both filters start on the document kind.
            gcSrcFilter.Init(m_geoMap, GCFilter.FILTERCTL_FLAGS.ALLOWED_DOCS);
            gcSrcFilter.Select(FILTER_KIND.FILTER_KIND_DOCUMENT, -1);
            gcDstFilter.Init(m_geoMap, GCFilter.FILTERCTL_FLAGS.ALLOWED_DOCS);
            gcDstFilter.Select(FILTER_KIND.FILTER_KIND_DOCUMENT, -1);
            gcSrcCombo.Init(m_geoMap, GCClassList.TSTF_OPTIONS.TSTF_OPT_ALLCLASSZERO | GCClassList.TSTF_OPTIONS.TSTF_OPT_CLASEZERO,
                GCClassList.TSTF_FILTER.TSTF_OBJECTS, false);
            gcSrcCombo.SelectItem(0, 0);
            gcDstCombo.Init(m_geoMap, GCClassList.TSTF_OPTIONS.TSTF_OPT_ALLCLASSZERO | GCClassList.TSTF_OPTIONS.TSTF_OPT_CLASEZERO,
                GCClassList.TSTF_FILTER.TSTF_OBJECTS, false);
            gcDstCombo.SelectItem(0, 0);
            // The name lists are filled here for the initial selection; later changes refill them
            // through SelectionChanged.
            FillFields(comboSrcName, gcSrcCombo.GetCurSel());
            FillFields(comboDstName, gcDstCombo.GetCurSel());
            comboWay.SelectedIndex = 0;
            comboRestriction.SelectedIndex = 0;
            // Index 2 is UTF-8 in the list built by InitializeComponent; the index itself is what
            // OK stores.
            comboEncoding.SelectedIndex = 2;
            textLimit.Text = "30";
            string strMapFile;
            // When the map has a file name, the output defaults beside it; ChangeExtension
            // replaces the last extension, so city.map gives city.matrix.txt.
            if (m_gcAddon.GetXgoApi().GetMapFileName(m_geoMap, out strMapFile))
                textFile.Text = System.IO.Path.ChangeExtension(strMapFile, "matrix.txt");
        }

        // the text fields of a type/subtype, by the level where each is defined
        private void FillFields(FieldComboBox comboCtrl, GEOTSTFNODE node)
        {
            IXgoApi api = m_gcAddon.GetXgoApi();
            string strName;
            comboCtrl.Items.Clear();
            // The walk ends when GetNextField returns 0.
            for (int lFieldID = api.GetFirstField(m_geoMap, node.Type, node.SubType); lFieldID != 0;
                lFieldID = api.GetNextField(m_geoMap, node.Type, node.SubType, lFieldID))
            {
                if (api.GetFieldKindExt(m_geoMap, node.Type, node.SubType, lFieldID) != VALUE_KIND.TEXT ||
                    !api.GetFieldName(m_geoMap, node.Type, node.SubType, lFieldID, out strName))
                    continue;
                // The second argument of AddItem is the level where the name has a kind: 0 at type
                // and subtype 0, 1 on the type with subtype 0, otherwise 2.
                if (api.GetFieldKind(m_geoMap, 0, 0, strName) != VALUE_KIND.VK_UNKNOWN)
                    comboCtrl.AddItem(strName, 0);
                else if (api.GetFieldKind(m_geoMap, node.Type, 0, strName) != VALUE_KIND.VK_UNKNOWN)
                    comboCtrl.AddItem(strName, 1);
                else
                    comboCtrl.AddItem(strName, 2);
            }
            // The first field is selected when there is any; with none, FieldID gives 0.
            if (comboCtrl.Items.Count > 0)
                comboCtrl.SelectedIndex = 0;
        }

        private int FieldID(FieldComboBox comboCtrl, GEOTSTFNODE node)
        {
            if (comboCtrl.SelectedItem == null)
                return 0;
            // Looks the field up again by its displayed name within the chosen type/subtype.
            return m_gcAddon.GetXgoApi().GetFieldNumber(m_geoMap, node.Type, node.SubType, comboCtrl.GetItemText(comboCtrl.SelectedItem));
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDlg = new SaveFileDialog();
            saveFileDlg.Filter = m_gcAddon.ResManager.GetString("IDS_MATRIX_FILTER");
            saveFileDlg.FileName = textFile.Text;
            if (saveFileDlg.ShowDialog() == DialogResult.OK)
                textFile.Text = saveFileDlg.FileName;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            uint ulLimit = 0;
            // The limit is parsed only when the restriction is checked, so an unchecked
            // restriction stores 0 whatever the text. An empty file name, or a checked limit that
            // is not a positive integer, shows a message and keeps the dialog open.
            if (textFile.Text.Trim() == "" || (checkRestriction.Checked && (!UInt32.TryParse(textLimit.Text, out ulLimit) || ulLimit == 0)))
            {
                m_gcAddon.GetXgoApi().DisplayMessageInBox(m_geoMap, m_gcAddon.ResManager.GetString("IDS_BAD_FORMAT"));
                return;
            }
            m_matrixParams = new MatrixParameters();
            gcSrcFilter.GetSelected(ref m_matrixParams.m_gcSrcFilterKind, ref m_matrixParams.m_lSrcFilterID);
            m_matrixParams.m_gcSrcTSTNode = gcSrcCombo.GetCurSel();
            m_matrixParams.m_lSrcNameFldID = FieldID(comboSrcName, m_matrixParams.m_gcSrcTSTNode);
            gcDstFilter.GetSelected(ref m_matrixParams.m_gcDstFilterKind, ref m_matrixParams.m_lDstFilterID);
            m_matrixParams.m_gcDstTSTNode = gcDstCombo.GetCurSel();
            m_matrixParams.m_lDstNameFldID = FieldID(comboDstName, m_matrixParams.m_gcDstTSTNode);
            // The way index is cast straight to MatrixWay, so the combo's order (direct, reverse,
            // both) must line up with the enum's values.
            m_matrixParams.m_mxWay = (MatrixWay)comboWay.SelectedIndex;
            m_matrixParams.m_bRestriction = checkRestriction.Checked;
            // Index 0 ("km") means a distance limit and index 1 ("min") means a time limit.
            m_matrixParams.m_bDistanceRestriction = (comboRestriction.SelectedIndex == 0);
            m_matrixParams.m_ulLimit = ulLimit;
            m_matrixParams.m_lEncoding = comboEncoding.SelectedIndex;
            m_strOutputFile = textFile.Text.Trim();
            // Setting it closes the dialog, so it comes after every value is copied.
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

            gcSrcFilter = new GCFilterCombo();
            gcSrcFilter.Name = "gcSrcFilter";
            gcSrcCombo = new GCClassCombo();
            gcSrcCombo.Name = "gcSrcCombo";
            comboSrcName = new FieldComboBox();
            comboSrcName.Name = "comboSrcName";
            gcDstFilter = new GCFilterCombo();
            gcDstFilter.Name = "gcDstFilter";
            gcDstCombo = new GCClassCombo();
            gcDstCombo.Name = "gcDstCombo";
            comboDstName = new FieldComboBox();
            comboDstName.Name = "comboDstName";
            foreach (ComboBox combo in new ComboBox[] { comboSrcName, comboDstName })
            {
                combo.DrawMode = DrawMode.OwnerDrawFixed;
                combo.DropDownStyle = ComboBoxStyle.DropDownList;
            }
            gcSrcCombo.SelectionChanged += delegate(object sender) { FillFields(comboSrcName, gcSrcCombo.GetCurSel()); };
            gcDstCombo.SelectionChanged += delegate(object sender) { FillFields(comboDstName, gcDstCombo.GetCurSel()); };
            comboWay = new ComboBox();
            comboWay.Name = "comboWay";
            comboWay.DropDownStyle = ComboBoxStyle.DropDownList;
            comboWay.Items.AddRange(new object[] { res.GetString("IDS_MATRIX_DIRECT"), res.GetString("IDS_MATRIX_REVERSE"), res.GetString("IDS_MATRIX_BOTH") });
            checkRestriction = new CheckBox();
            checkRestriction.Name = "checkRestriction";
            comboRestriction = new ComboBox();
            comboRestriction.Name = "comboRestriction";
            comboRestriction.DropDownStyle = ComboBoxStyle.DropDownList;
            comboRestriction.Items.AddRange(new object[] { "km", "min" });
            textLimit = new TextBox();
            textLimit.Name = "textLimit";
            comboEncoding = new ComboBox();
            comboEncoding.Name = "comboEncoding";
            comboEncoding.DropDownStyle = ComboBoxStyle.DropDownList;
            comboEncoding.Items.AddRange(new object[] { "ANSI", "Unicode", "UTF-8" });
            textFile = new TextBox();
            textFile.Name = "textFile";
            Button buttonBrowse = new Button();
            buttonBrowse.Name = "buttonBrowse";
            buttonBrowse.Text = "...";
            buttonBrowse.Click += new EventHandler(buttonBrowse_Click);

            GlobalParametersDlg.AddRow(table, res.GetString("IDS_MATRIX_STARTS"), gcSrcFilter);
            GlobalParametersDlg.AddRow(table, "", gcSrcCombo);
            GlobalParametersDlg.AddRow(table, res.GetString("IDS_MATRIX_HEADER_START"), comboSrcName);
            GlobalParametersDlg.AddRow(table, res.GetString("IDS_MATRIX_ARRIVALS"), gcDstFilter);
            GlobalParametersDlg.AddRow(table, "", gcDstCombo);
            GlobalParametersDlg.AddRow(table, res.GetString("IDS_MATRIX_HEADER_STOP"), comboDstName);
            GlobalParametersDlg.AddRow(table, res.GetString("IDS_MATRIX_WAY"), comboWay);
            GlobalParametersDlg.AddRow(table, res.GetString("IDS_MATRIX_LIMIT"), checkRestriction);
            GlobalParametersDlg.AddRow(table, "", comboRestriction);
            GlobalParametersDlg.AddRow(table, "", textLimit);
            GlobalParametersDlg.AddRow(table, res.GetString("IDS_MATRIX_ENCODING"), comboEncoding);
            GlobalParametersDlg.AddRow(table, res.GetString("IDS_MATRIX_FILE"), textFile);
            GlobalParametersDlg.AddRow(table, "", buttonBrowse);

            GlobalParametersDlg.LayOutDialog(this, res, res.GetString("IDS_SITI_MATRIX"), new Size(440, 470), table, new EventHandler(buttonOK_Click));
        }
    }
}
