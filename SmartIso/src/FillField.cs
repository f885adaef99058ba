/*
 * A dialog that collects the settings for filling a field: a source filter, isochrone or
 * isodistance mode, direct or reverse direction, a numeric destination field and a unit, all
 * gathered into a FillFieldParameters value when OK is clicked. On load the filter control is set
 * up, the field list is built, and the previous choices are read back from a map resource; OK
 * writes them back to that resource. FillFields finds the object type and subtype shared by the
 * filtered objects and lists only the fields of that type whose value kind fits the current mode,
 * and FillTimeUnit then offers the time units that suit the selected field. Each pair of check
 * boxes acts like a radio group.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using VelviVia;
using TalviBex;

namespace SmartIso
{
    public class FillField : Form
    {
        private GEOMAP m_geoMap;
        private GCAddon m_gcAddon;
        /// <summary>
        /// Type and subtype shared by every object the current filter yields, with 0 for a level
        /// where the objects differ. FillFields sets them, and FillTimeUnit, the OK handler and the
        /// restore step all use them for field lookups, so FillFields must run before those.
        /// </summary>
        private uint m_ulRefType;
        private uint m_ulRefSubType;
        /// <summary>
        /// Stays at its default field values until OK is clicked, so callers should read
        /// FillFieldParams only after an OK result.
        /// </summary>
        private FillFieldParameters m_ffParams;

        private IContainer components = null;
        private Button buttonOK;
        private Button buttonParameters;
        private Button buttonCancel;
        private Label label3;
        private CheckBox checkBoxIsochrone;
        private CheckBox checkBoxIsodistance;
        private Label label10;
        private Label label11;
        private CheckBox checkBoxDirect;
        private CheckBox checkBoxReverse;
        private FieldComboBox comboSrcName;
        private Label label1;
        private Label label2;
        private Label label4;
        private Label label5;
        private Label label6;
        private GCFilterCombo gcSrcFilter;
        private Label label7;
        private ComboBox comboTimeUnit;
        private Label label8;
        private ComboBox comboDistanceUnit;

        public FillField(GCAddon gcAddon, GraphProperties graphProperties)
        {
            InitializeComponent();
            m_geoMap = graphProperties.GeoMap;
            m_gcAddon = gcAddon;
            m_ulRefType    = 0;
            m_ulRefSubType = 0;
        }

        /// <summary>
        /// The field name is turned into a field number against the current reference type and
        /// subtype, and the unit index is taken from whichever unit combo matches the mode. The
        /// button's DialogResult closes the form after this handler has run.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            m_ffParams = new FillFieldParameters();
            gcSrcFilter.GetSelected(ref m_ffParams.m_gcSrcFilterKind, ref m_ffParams.m_lSrcFilterID);
            String str = comboSrcName.GetItemText(comboSrcName.SelectedItem);
            m_ffParams.m_lDstFldID = m_gcAddon.GetXgoApi().GetFieldNumber(m_geoMap, m_ulRefType, m_ulRefSubType, str);
            m_ffParams.m_bIsochrone = checkBoxIsochrone.Checked;
            m_ffParams.m_bDirect    = checkBoxDirect.Checked;
            if (checkBoxIsochrone.Checked)
                m_ffParams.m_lUnitIndex = comboTimeUnit.SelectedIndex;
            else
                m_ffParams.m_lUnitIndex = comboDistanceUnit.SelectedIndex;
            SaveToResources();
        }

        private void buttonParameters_Click(object sender, EventArgs e)
        {
            GlobalParametersDlg globalParaDlg = new GlobalParametersDlg(m_geoMap);
            globalParaDlg.ShowDialog();
        }

        /// <summary>
        /// Checking this box clears its partner, and unchecking it while the partner is also clear
        /// checks it again, so exactly one mode stays selected. Setting the partner's Checked
        /// raises the partner's handler too, so the field list is rebuilt there as well.
        /// </summary>
        private void checkBoxIsochrone_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxIsochrone.Checked)
                checkBoxIsodistance.Checked = false;
            else if (!checkBoxIsodistance.Checked)
                checkBoxIsochrone.Checked = true;
            // The name is read before the list is rebuilt, so the same field can be selected again
            // if it still qualifies in the new mode; if not, the first entry is selected.
            String str = comboSrcName.GetItemText(comboSrcName.SelectedItem);
            FillFields();
            int index = comboSrcName.FindStringExact(str);
            if (index != -1)
                comboSrcName.SelectedIndex = index;
            else if (comboSrcName.Items.Count > 0)
                comboSrcName.SelectedIndex = 0;

            UpdateControls();
        }

        private void checkBoxIsodistance_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxIsodistance.Checked)
                checkBoxIsochrone.Checked = false;
            else if (!checkBoxIsochrone.Checked)
                checkBoxIsodistance.Checked = true;
            String str = comboSrcName.GetItemText(comboSrcName.SelectedItem);
            FillFields();
            int index = comboSrcName.FindStringExact(str);
            if (index != -1)
                comboSrcName.SelectedIndex = index;
            else if (comboSrcName.Items.Count > 0)
                comboSrcName.SelectedIndex = 0;
            UpdateControls();
        }

        /// <summary>
        /// Same exclusive-pair rule as the mode boxes, but the direction does not change which
        /// fields are listed, so nothing is refilled.
        /// </summary>
        private void checkBoxDirect_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxDirect.Checked)
                checkBoxReverse.Checked = false;
            else
            if (!checkBoxReverse.Checked)
                checkBoxDirect.Checked = true;
        }

        private void checkBoxReverse_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxReverse.Checked)
                checkBoxDirect.Checked = false;
            else
            if (!checkBoxDirect.Checked)
                checkBoxReverse.Checked = true;
        }

        private void FillField_Load(object sender, EventArgs e)
        {
            // Init: geo map + filter control (Init documents takes time => fill first, then load resources

            gcSrcFilter.Init(m_geoMap, GCFilter.FILTERCTL_FLAGS.ALLOWED_DOCS);
            // Setting filters
            gcSrcFilter.Select(FILTER_KIND.FILTER_KIND_DOCUMENT, -1);
            
            // Default distance unit, which InitFromResources overrides when saved settings exist.
            comboDistanceUnit.SelectedIndex = 1;

            FillFields();

            // Init from resources
            InitFromResources();
            UpdateControls();
        }

        /// <summary>
        /// Rebuilds the field list for the current filter and mode, and resets the reference type
        /// and subtype first so they come only from this pass.
        /// </summary>
        private void FillFields()
        {
            FILTER_KIND gcSrcFilterKind = FILTER_KIND.FILTER_KIND_TYPE;
            VALUE_KIND  gcValueKind     = VALUE_KIND.VK_STRING;
            int                lSrcFilterID    = 0;
            uint               ulCurrentType, ulCurrentSubType;
            bool               f1 = true, f2 = true;
            bool               bValid = false;

            m_ulRefType = 0;
            m_ulRefSubType = 0;

            // Get the references type and subtype
            gcSrcFilter.GetSelected(ref gcSrcFilterKind, ref lSrcFilterID);
            GEOITERATOR geoIter = m_gcAddon.GetXgoApi().Iterator_Create(m_geoMap, (ushort)gcSrcFilterKind, lSrcFilterID);
            if (geoIter.IsValid())
            {
                GEOOBJECT geoObject = m_gcAddon.GetXgoApi().Iterator_GetFirst(geoIter);
                // The first object sets the reference pair. A later subtype mismatch clears only
                // f1, while a type mismatch clears both flags and ends the loop. Example: objects
                // (5,2) and (5,3) give type 5 and subtype 0; objects (5,2) and (6,1) give 0 and 0.
                // With no objects both stay 0.
                while (geoObject.IsValid() && f2 != false)
                {
                    ulCurrentType    = m_gcAddon.GetXgoApi().GetObjectType(m_geoMap, geoObject);
                    ulCurrentSubType = m_gcAddon.GetXgoApi().GetObjectSubType(m_geoMap, geoObject);
                    if (m_ulRefType == 0 && m_ulRefSubType == 0)
                    {
                        m_ulRefType    = ulCurrentType;
                        m_ulRefSubType = ulCurrentSubType;
                    }
                    else
                    {
                        if (m_ulRefType != ulCurrentType)
                        {
                            f1 = false;
                            f2 = false;
                        }
                        else if (m_ulRefSubType != ulCurrentSubType)
                        {
                            f1 = false;
                        }
                    }
                    geoObject = m_gcAddon.GetXgoApi().Iterator_GetNext(geoIter);
                }
                m_gcAddon.GetXgoApi().Iterator_Destroy(geoIter);
            }

            if (!f1)
                m_ulRefSubType = 0;
            if (!f2)
                m_ulRefType = 0;

            comboSrcName.Items.Clear();

            // Fill the combo with the fields name
            int lFieldID = m_gcAddon.GetXgoApi().GetFirstField(m_geoMap, m_ulRefType, m_ulRefSubType);
            while (lFieldID != 0)
            {
                // These field IDs are never offered, whatever their value kind.
                if (lFieldID != -100 &&
                    lFieldID != -11 &&
                    lFieldID != -10 &&
                    lFieldID != -7 &&
                    lFieldID != -1 &&
                    lFieldID != -3 &&
                    lFieldID != -2 &&
                    lFieldID != -4 &&
                    lFieldID != -9)
                {
                    gcValueKind = m_gcAddon.GetXgoApi().GetFieldKindExt(m_geoMap, m_ulRefType, m_ulRefSubType, lFieldID);
                    // Integer and real fields always qualify. Time fields qualify only in
                    // isochrone mode, and VK_REAL_RES fields only in isodistance mode.
                    bValid = (gcValueKind == VALUE_KIND.VK_INT ||
                              gcValueKind == VALUE_KIND.VK_UINT ||
                              gcValueKind == VALUE_KIND.VK_REAL);
                    if (!bValid)
                    {
                        if (checkBoxIsochrone.Checked)
                            bValid = (gcValueKind == VALUE_KIND.VK_TIME);
                        else
                            bValid = (gcValueKind == VALUE_KIND.VK_REAL_RES);
                    }
                    if (bValid)
                    {
                        String str;
                        if (m_gcAddon.GetXgoApi().GetFieldName(m_geoMap, m_ulRefType, m_ulRefSubType, lFieldID, out str))
                        {
                            // The second argument records the most general level at which the name
                            // resolves: 0 when it is known with no type, 1 at type level, 2 only
                            // at subtype level.
                            if (m_gcAddon.GetXgoApi().GetFieldKind(m_geoMap, 0, 0, str) != VALUE_KIND.VK_UNKNOWN)
                                comboSrcName.AddItem(str, 0);
                            else if (m_gcAddon.GetXgoApi().GetFieldKind(m_geoMap, m_ulRefType, 0, str) != VALUE_KIND.VK_UNKNOWN)
                                comboSrcName.AddItem(str, 1);
                            else if (m_gcAddon.GetXgoApi().GetFieldKind(m_geoMap, m_ulRefType, m_ulRefSubType, str) != VALUE_KIND.VK_UNKNOWN)
                                comboSrcName.AddItem(str, 2);
                        }
                    }
                }
                lFieldID = m_gcAddon.GetXgoApi().GetNextField(m_geoMap, m_ulRefType, m_ulRefSubType, lFieldID);
            }
            // Selecting an entry raises SelectedIndexChanged, which already refills the time
            // units. The explicit call below also covers the case where the list ends up empty.
            if (comboSrcName.Items.Count > 0)
                comboSrcName.SelectedIndex = 0;
            FillTimeUnit();
        }

        /// <summary>
        /// Units are listed in a fixed order, so a stored unit index means hour 0, minute 1,
        /// seconds 2, and hh:mm:ss 3, which is offered only for integer fields.
        /// </summary>
        private void FillTimeUnit()
        {
            comboTimeUnit.Items.Clear();
            String s = comboSrcName.GetItemText(comboSrcName.SelectedItem);

            VALUE_KIND valueKind = m_gcAddon.GetXgoApi().GetFieldKind(m_geoMap, m_ulRefType, m_ulRefSubType, s);
            // if the field is calculated in seconds => unit = seconds
            if (valueKind == VALUE_KIND.VK_TIME)
            {
                comboTimeUnit.Enabled = false;
                return;
            }

            comboTimeUnit.Enabled = checkBoxIsochrone.Checked;
            comboTimeUnit.Items.Add(m_gcAddon.ResManager.GetString("IDS_TIMEUNIT_HOUR"));
            comboTimeUnit.Items.Add(m_gcAddon.ResManager.GetString("IDS_TIMEUNIT_MINUTE"));
            comboTimeUnit.Items.Add(m_gcAddon.ResManager.GetString("IDS_TIMEUNIT_SECONDS"));
            if (valueKind == VALUE_KIND.VK_INT)
                comboTimeUnit.Items.Add(m_gcAddon.ResManager.GetString("IDS_TIMEUNIT_HHMMSS"));
            comboTimeUnit.SelectedIndex = 0;
        }

        /// <summary>
        /// Restores the last saved choices from the map resource written by SaveToResources,
        /// reading it straight through a pointer to FillFieldParameters. Setting the check boxes
        /// runs their handlers, which keep the pairs exclusive.
        /// </summary>
        private unsafe void InitFromResources()
        {
            String str = "";
            IntPtr ip = (IntPtr)m_gcAddon.GetXgoApi().GetWrdResource(m_geoMap, "WAY", 16);
            if ((int)ip != 0)
            {
                FillFieldParameters* p = (FillFieldParameters*)SystemWrapper.GlobalLock(ip).ToPointer();
                if ((int)p != 0)
                {
                    gcSrcFilter.Select(p->m_gcSrcFilterKind, p->m_lSrcFilterID);
                    if (p->m_bIsochrone)
                        checkBoxIsochrone.Checked = true;
                    else
                        checkBoxIsodistance.Checked = true;
                    if (p->m_bDirect)
                        checkBoxDirect.Checked = true;
                    else
                        checkBoxReverse.Checked = true;
                    // The list is rebuilt here for the restored filter and mode, so the saved
                    // field number resolves against the matching reference type. The unit is
                    // restored after this step because the rebuild replaces the time units.
                    FillFields();
                    if (m_gcAddon.GetXgoApi().GetFieldName(m_geoMap, m_ulRefType, m_ulRefSubType, p->m_lDstFldID, out str))
                    {
                        int index = comboSrcName.FindStringExact(str);
                        if (index >= 0)
                            comboSrcName.SelectedIndex = index;
                        else if (comboSrcName.Items.Count > 0)
                            comboSrcName.SelectedIndex = 0;
                    }
                    else if (comboSrcName.Items.Count > 0)
                        comboSrcName.SelectedIndex = 0;
                    if (p->m_bIsochrone)
                    {
                        // A stored index is applied only when it is below the item count, so a
                        // value from a field with more units cannot select past the end of the
                        // list.
                        if (p->m_lUnitIndex < comboTimeUnit.Items.Count)
                            comboTimeUnit.SelectedIndex = p->m_lUnitIndex;
                    }
                    else
                    if (p->m_lUnitIndex < comboDistanceUnit.Items.Count)
                        comboDistanceUnit.SelectedIndex = p->m_lUnitIndex;
                }
                SystemWrapper.GlobalUnlock(ip);
                SystemWrapper.GlobalFree(ip);
            }
        }

        /// <summary>
        /// Copies the OK result into a zero-filled global block and hands its handle to the map
        /// resource. The block's layout must stay the same as the one InitFromResources reads.
        /// </summary>
        private unsafe void SaveToResources()
        {
            // GMEM_MOVEABLE | GMEM_ZEROINIT
            IntPtr ip = SystemWrapper.GlobalAlloc(0x0002u | 0x0040u, new UIntPtr((uint)sizeof(FillFieldParameters)));
            if ((int)ip != 0)
            {
                FillFieldParameters* p = (FillFieldParameters*)SystemWrapper.GlobalLock(ip).ToPointer();
                if ((int)p != 0)
                {
                    p->m_gcSrcFilterKind = m_ffParams.m_gcSrcFilterKind;
                    p->m_lSrcFilterID = m_ffParams.m_lSrcFilterID;
                    p->m_lDstFldID = m_ffParams.m_lDstFldID;
                    p->m_lUnitIndex = m_ffParams.m_lUnitIndex;
                    p->m_bIsochrone = m_ffParams.m_bIsochrone;
                    p->m_bDirect = m_ffParams.m_bDirect;

                    // The block is unlocked before its handle is passed on.
                    SystemWrapper.GlobalUnlock(ip);
                    m_gcAddon.GetXgoApi().CreateWrdResource(m_geoMap, "WAY", 16, (int)ip);
                }
            }
        }

        /// <summary>
        /// Unlike a mode change, a new filter does not try to keep the previous field selection;
        /// the first matching field is selected.
        /// </summary>
        private void gcSrcFilter_SelectionChanged(object sender)
        {
            FillFields();
        }

        private void comboSrcName_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillTimeUnit();
        }

        /// <summary>
        /// The time unit combo is enabled only in isochrone mode and only when it has entries. The
        /// distance combo is enabled only in isodistance mode.
        /// </summary>
        private void UpdateControls()
        {
            if (checkBoxIsochrone.Checked)
            {
                comboDistanceUnit.Enabled = false;
                if (comboTimeUnit.Items.Count == 0)
                    comboTimeUnit.Enabled = false;
                else
                    comboTimeUnit.Enabled = true;
            }
            else
            {
                comboDistanceUnit.Enabled = true;
                comboTimeUnit.Enabled = false;
            }
        }

        public FillFieldParameters FillFieldParams
        {
            get
            {
                return m_ffParams;
            }
        }

        /// <summary>
        /// All four mode and direction check boxes share this handler, which draws them through
        /// DrawingTools.
        /// </summary>
        private void checkBox_Paint(object sender, PaintEventArgs e)
        {
            DrawingTools.PaintCheckBox((CheckBox)sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Isochrone and direct start checked, so each exclusive pair begins with
        /// one member selected, and the distance units come from five resource strings.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FillField));
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.label3 = new Label();
            this.label10 = new Label();
            this.label11 = new Label();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.gcSrcFilter = new GCFilterCombo();
            this.label7 = new Label();
            this.comboTimeUnit = new ComboBox();
            this.label8 = new Label();
            this.comboDistanceUnit = new ComboBox();
            this.comboSrcName = new FieldComboBox();
            this.buttonParameters = new Button();
            this.checkBoxIsochrone = new CheckBox();
            this.checkBoxIsodistance = new CheckBox();
            this.checkBoxDirect = new CheckBox();
            this.checkBoxReverse = new CheckBox();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = Color.FromArgb(105, 102, 108);
            this.label3.Name = "label3";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = Color.FromArgb(105, 102, 108);
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = Color.FromArgb(105, 102, 108);
            this.label2.Name = "label2";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = Color.FromArgb(105, 102, 108);
            this.label6.Name = "label6";
            // 
            // gcSrcFilter
            // 
            resources.ApplyResources(this.gcSrcFilter, "gcSrcFilter");
            this.gcSrcFilter.Name = "gcSrcFilter";
            this.gcSrcFilter.SelectionChanged += new SelectionChangedEventHandler(this.gcSrcFilter_SelectionChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // comboTimeUnit
            // 
            this.comboTimeUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboTimeUnit.FormattingEnabled = true;
            resources.ApplyResources(this.comboTimeUnit, "comboTimeUnit");
            this.comboTimeUnit.Name = "comboTimeUnit";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // comboDistanceUnit
            // 
            this.comboDistanceUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboDistanceUnit.FormattingEnabled = true;
            this.comboDistanceUnit.Items.AddRange(new object[] {
            resources.GetString("comboDistanceUnit.Items"),
            resources.GetString("comboDistanceUnit.Items1"),
            resources.GetString("comboDistanceUnit.Items2"),
            resources.GetString("comboDistanceUnit.Items3"),
            resources.GetString("comboDistanceUnit.Items4")});
            resources.ApplyResources(this.comboDistanceUnit, "comboDistanceUnit");
            this.comboDistanceUnit.Name = "comboDistanceUnit";
            // 
            // comboSrcName
            // 
            this.comboSrcName.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboSrcName.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboSrcName.FormattingEnabled = true;
            resources.ApplyResources(this.comboSrcName, "comboSrcName");
            this.comboSrcName.Name = "comboSrcName";
            this.comboSrcName.SelectedIndexChanged += new EventHandler(this.comboSrcName_SelectedIndexChanged);
            // 
            // buttonParameters
            // 
            resources.ApplyResources(this.buttonParameters, "buttonParameters");
            this.buttonParameters.Name = "buttonParameters";
            this.buttonParameters.UseVisualStyleBackColor = true;
            this.buttonParameters.Click += new EventHandler(this.buttonParameters_Click);
            // 
            // checkBoxIsochrone
            // 
            resources.ApplyResources(this.checkBoxIsochrone, "checkBoxIsochrone");
            this.checkBoxIsochrone.BackgroundImage = Properties.Resources.Isochrone;
            this.checkBoxIsochrone.Checked = true;
            this.checkBoxIsochrone.CheckState = CheckState.Checked;
            this.checkBoxIsochrone.Name = "checkBoxIsochrone";
            this.checkBoxIsochrone.UseVisualStyleBackColor = true;
            this.checkBoxIsochrone.Paint += new PaintEventHandler(this.checkBox_Paint);
            this.checkBoxIsochrone.CheckedChanged += new EventHandler(this.checkBoxIsochrone_CheckedChanged);
            // 
            // checkBoxIsodistance
            // 
            resources.ApplyResources(this.checkBoxIsodistance, "checkBoxIsodistance");
            this.checkBoxIsodistance.BackgroundImage = Properties.Resources.Isodistance;
            this.checkBoxIsodistance.Name = "checkBoxIsodistance";
            this.checkBoxIsodistance.UseVisualStyleBackColor = true;
            this.checkBoxIsodistance.Paint += new PaintEventHandler(this.checkBox_Paint);
            this.checkBoxIsodistance.CheckedChanged += new EventHandler(this.checkBoxIsodistance_CheckedChanged);
            // 
            // checkBoxDirect
            // 
            resources.ApplyResources(this.checkBoxDirect, "checkBoxDirect");
            this.checkBoxDirect.BackgroundImage = Properties.Resources.From;
            this.checkBoxDirect.Checked = true;
            this.checkBoxDirect.CheckState = CheckState.Checked;
            this.checkBoxDirect.Name = "checkBoxDirect";
            this.checkBoxDirect.UseVisualStyleBackColor = true;
            this.checkBoxDirect.Paint += new PaintEventHandler(this.checkBox_Paint);
            this.checkBoxDirect.CheckedChanged += new EventHandler(this.checkBoxDirect_CheckedChanged);
            // 
            // checkBoxReverse
            // 
            resources.ApplyResources(this.checkBoxReverse, "checkBoxReverse");
            this.checkBoxReverse.BackgroundImage = Properties.Resources.To;
            this.checkBoxReverse.Name = "checkBoxReverse";
            this.checkBoxReverse.UseVisualStyleBackColor = true;
            this.checkBoxReverse.Paint += new PaintEventHandler(this.checkBox_Paint);
            this.checkBoxReverse.CheckedChanged += new EventHandler(this.checkBoxReverse_CheckedChanged);
            // 
            // FillField
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.buttonParameters);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.gcSrcFilter);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboDistanceUnit);
            this.Controls.Add(this.comboTimeUnit);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.checkBoxIsochrone);
            this.Controls.Add(this.checkBoxIsodistance);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.checkBoxDirect);
            this.Controls.Add(this.checkBoxReverse);
            this.Controls.Add(this.comboSrcName);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FillField";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new EventHandler(this.FillField_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
