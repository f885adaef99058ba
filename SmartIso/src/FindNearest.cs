// Disable xml comment warning
#pragma warning disable 1591

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using TalviBex;
using TalteVel;
using VelviVia;

namespace SmartIso
{
    /// <summary>
    /// Summary description for FindNearest.
    /// </summary>
    public class FindNearest : System.Windows.Forms.Form
    {
        #region Declarations and Construction
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Standard form disposal: when called from Dispose() (disposing true), the component
        /// container is released if one was created, then the base Form releases its controls and
        /// window handle.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null)
                components.Dispose ();
            base.Dispose (disposing);
        }
        #endregion

        #region Local Class variables
        /// <summary>
        /// Map that this dialog works on, taken from the GraphProperties passed to the constructor;
        /// every map API call, both class/filter combos and the global parameters dialog receive
        /// it.
        /// </summary>
        private TalviBex.GEOMAP m_geoMap;
        /// <summary>
        /// Type id of the map object that was selected when the dialog loaded, or 0 when none was;
        /// FillFields, InitFromResources and buttonOK_Click all use it, so the source field name is
        /// always resolved against the same type that filled the source list.
        /// </summary>
        private uint m_uiType;
        /// <summary>
        /// Subtype id paired with m_uiType, also 0 when no object was selected at load.
        /// </summary>
        private uint m_uiSubType;
        private GCAddon m_gcAddon;
        /// <summary>
        /// Result of the dialog, rebuilt only in buttonOK_Click; because it is used through a
        /// pointer and sizeof, it is an unmanaged value type, so before OK is clicked it holds
        /// default (zero) fields.
        /// </summary>
        private FindNearestParameters m_fnParams;
        #endregion

        #region Public Member Functions
        // Constructor
        public FindNearest (GCAddon gcAddon, GraphProperties graphProperties) {
            // Required for Windows Forms Designer support
            InitializeComponent ();

            // Store variables for future use
            m_geoMap = graphProperties.GeoMap;
            m_gcAddon = gcAddon;
            // Start at 0 so that, if no valid object is selected at load, the source field list
            // falls back to the fields known for type 0 and subtype 0.
            m_uiType = 0;
            m_uiSubType = 0;
        }

        private System.Windows.Forms.Button buttonParameters;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private FieldComboBox comboSrcName;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private GCClassCombo gcDstCombo;
        private System.Windows.Forms.Label label3;
        private GCFilterCombo gcSrcFilter;
        private System.Windows.Forms.Label label5;
        private FieldComboBox comboDstName;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBoxNumber;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox checkBoxFrom;
        private System.Windows.Forms.CheckBox checkBoxTo;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.CheckBox checkBoxFastest;
        private System.Windows.Forms.CheckBox checkBoxShortest;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.TextBox textBoxLimit;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox comboBoxLimitUnitTime;
        private System.Windows.Forms.ComboBox comboBoxLimitUnitDistance;

        // Properties
        public FindNearestParameters FindNearestParams
        {
            // Returns a copy of the struct, so callers should read it after ShowDialog returns
            // with OK; before that it only holds default values.
            get { return m_fnParams; }
        }

        #endregion

        #region Private Member Functions

        private void InitializeComponent ()
        {
			// The resource manager supplies each control's text, position and size through
			// ApplyResources, keyed by the control's name.
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindNearest));
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.gcDstCombo = new VelviVia.GCClassCombo();
			this.label3 = new System.Windows.Forms.Label();
			this.gcSrcFilter = new VelviVia.GCFilterCombo();
			this.label5 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.textBoxNumber = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this.checkBoxTo = new System.Windows.Forms.CheckBox();
			this.checkBoxFrom = new System.Windows.Forms.CheckBox();
			this.buttonParameters = new System.Windows.Forms.Button();
			this.checkBoxShortest = new System.Windows.Forms.CheckBox();
			this.checkBoxFastest = new System.Windows.Forms.CheckBox();
			this.comboDstName = new FieldComboBox();
			this.comboSrcName = new FieldComboBox();
			this.textBoxLimit = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.comboBoxLimitUnitTime = new System.Windows.Forms.ComboBox();
			this.comboBoxLimitUnitDistance = new System.Windows.Forms.ComboBox();
			// Layout is suspended while the controls are configured and resumed at the end of this
			// method, so the controls are not laid out again after every property change.
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.UseVisualStyleBackColor = true;
			// The Click handler runs before ShowDialog returns, so m_fnParams is filled and saved
			// by the time the caller sees the OK result.
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			// This grey colour is reused for several labels and the panels below.
			this.label6.ForeColor = System.Drawing.Color.FromArgb(105, 102, 108);
			this.label6.Name = "label6";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.FromArgb(105, 102, 108);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.ForeColor = System.Drawing.Color.FromArgb(105, 102, 108);
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// gcDstCombo
			// 
			resources.ApplyResources(this.gcDstCombo, "gcDstCombo");
			this.gcDstCombo.Name = "gcDstCombo";
			this.gcDstCombo.SelectionChanged += new VelviVia.SelectionChangedEventHandler(this.gcDstCombo_SelectionChanged);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// gcSrcFilter
			// 
			resources.ApplyResources(this.gcSrcFilter, "gcSrcFilter");
			this.gcSrcFilter.Name = "gcSrcFilter";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// textBoxNumber
			// 
			resources.ApplyResources(this.textBoxNumber, "textBoxNumber");
			this.textBoxNumber.Name = "textBoxNumber";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(105, 102, 108);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.ForeColor = System.Drawing.Color.FromArgb(105, 102, 108);
			this.label9.Name = "label9";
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
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.ForeColor = System.Drawing.Color.FromArgb(105, 102, 108);
			this.label12.Name = "label12";
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.FromArgb(105, 102, 108);
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Name = "panel3";
			// 
			// label13
			// 
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			// 
			// label14
			// 
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.Color.FromArgb(105, 102, 108);
			resources.ApplyResources(this.panel4, "panel4");
			this.panel4.Name = "panel4";
			// 
			// checkBoxTo
			// 
			resources.ApplyResources(this.checkBoxTo, "checkBoxTo");
			this.checkBoxTo.BackgroundImage = global::SmartIso.Properties.Resources.To;
			this.checkBoxTo.Name = "checkBoxTo";
			this.checkBoxTo.UseVisualStyleBackColor = true;
			// All four option check boxes share one Paint handler, which draws them with their
			// background images.
			this.checkBoxTo.Paint += new System.Windows.Forms.PaintEventHandler(this.checkBox_Paint);
			this.checkBoxTo.CheckedChanged += new System.EventHandler(this.checkBoxTo_CheckedChanged);
			// 
			// checkBoxFrom
			// 
			resources.ApplyResources(this.checkBoxFrom, "checkBoxFrom");
			this.checkBoxFrom.BackgroundImage = global::SmartIso.Properties.Resources.From;
			// From starts checked, so the From/To pair begins with exactly one box set, as the
			// CheckedChanged handlers expect.
			this.checkBoxFrom.Checked = true;
			this.checkBoxFrom.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxFrom.Name = "checkBoxFrom";
			this.checkBoxFrom.UseVisualStyleBackColor = true;
			this.checkBoxFrom.Paint += new System.Windows.Forms.PaintEventHandler(this.checkBox_Paint);
			this.checkBoxFrom.CheckedChanged += new System.EventHandler(this.checkBoxFrom_CheckedChanged);
			// 
			// buttonParameters
			// 
			resources.ApplyResources(this.buttonParameters, "buttonParameters");
			this.buttonParameters.Name = "buttonParameters";
			this.buttonParameters.UseVisualStyleBackColor = true;
			this.buttonParameters.Click += new System.EventHandler(this.buttonParameters_Click);
			// 
			// checkBoxShortest
			// 
			resources.ApplyResources(this.checkBoxShortest, "checkBoxShortest");
			this.checkBoxShortest.BackgroundImage = global::SmartIso.Properties.Resources.Isodistance;
			this.checkBoxShortest.Name = "checkBoxShortest";
			this.checkBoxShortest.UseVisualStyleBackColor = true;
			this.checkBoxShortest.Paint += new System.Windows.Forms.PaintEventHandler(this.checkBox_Paint);
			this.checkBoxShortest.CheckedChanged += new System.EventHandler(this.checkBoxShortest_CheckedChanged);
			// 
			// checkBoxFastest
			// 
			resources.ApplyResources(this.checkBoxFastest, "checkBoxFastest");
			this.checkBoxFastest.BackgroundImage = global::SmartIso.Properties.Resources.Isochrone;
			// Fastest starts checked, so the time unit combo is the one shown when UpdateControls
			// first runs.
			this.checkBoxFastest.Checked = true;
			this.checkBoxFastest.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxFastest.Name = "checkBoxFastest";
			this.checkBoxFastest.UseVisualStyleBackColor = true;
			this.checkBoxFastest.Paint += new System.Windows.Forms.PaintEventHandler(this.checkBox_Paint);
			this.checkBoxFastest.CheckedChanged += new System.EventHandler(this.checkBoxFastest_CheckedChanged);
			// 
			// comboDstName
			// 
			this.comboDstName.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			// A drop-down list accepts only listed items, so the user can only pick field names
			// that FillFields added.
			this.comboDstName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboDstName.FormattingEnabled = true;
			resources.ApplyResources(this.comboDstName, "comboDstName");
			this.comboDstName.Name = "comboDstName";
			// 
			// comboSrcName
			// 
			this.comboSrcName.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboSrcName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboSrcName.FormattingEnabled = true;
			resources.ApplyResources(this.comboSrcName, "comboSrcName");
			this.comboSrcName.Name = "comboSrcName";
			// 
			// textBoxLimit
			// 
			resources.ApplyResources(this.textBoxLimit, "textBoxLimit");
			this.textBoxLimit.Name = "textBoxLimit";
			// 
			// label15
			// 
			resources.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
			// 
			// comboBoxLimitUnitTime
			// 
			this.comboBoxLimitUnitTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxLimitUnitTime.FormattingEnabled = true;
			// Two time units come from the resources; FindNearest_Load selects index 1 as the
			// default.
			this.comboBoxLimitUnitTime.Items.AddRange(new object[] {
            resources.GetString("comboBoxLimitUnitTime.Items"),
            resources.GetString("comboBoxLimitUnitTime.Items1")});
			resources.ApplyResources(this.comboBoxLimitUnitTime, "comboBoxLimitUnitTime");
			this.comboBoxLimitUnitTime.Name = "comboBoxLimitUnitTime";
			// 
			// comboBoxLimitUnitDistance
			// 
			this.comboBoxLimitUnitDistance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxLimitUnitDistance.FormattingEnabled = true;
			// Five distance units come from the resources; FindNearest_Load selects index 0 as the
			// default.
			this.comboBoxLimitUnitDistance.Items.AddRange(new object[] {
            resources.GetString("comboBoxLimitUnitDistance.Items"),
            resources.GetString("comboBoxLimitUnitDistance.Items1"),
            resources.GetString("comboBoxLimitUnitDistance.Items2"),
            resources.GetString("comboBoxLimitUnitDistance.Items3"),
            resources.GetString("comboBoxLimitUnitDistance.Items4")});
			resources.ApplyResources(this.comboBoxLimitUnitDistance, "comboBoxLimitUnitDistance");
			this.comboBoxLimitUnitDistance.Name = "comboBoxLimitUnitDistance";
			// 
			// FindNearest
			// 
			this.AcceptButton = this.buttonOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.comboBoxLimitUnitDistance);
			this.Controls.Add(this.comboBoxLimitUnitTime);
			this.Controls.Add(this.checkBoxTo);
			this.Controls.Add(this.checkBoxFrom);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.buttonParameters);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.checkBoxShortest);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.checkBoxFastest);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.comboDstName);
			this.Controls.Add(this.comboSrcName);
			this.Controls.Add(this.gcDstCombo);
			this.Controls.Add(this.gcSrcFilter);
			this.Controls.Add(this.textBoxLimit);
			this.Controls.Add(this.textBoxNumber);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FindNearest";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			// The combos are filled in Load rather than in the constructor, once the form and its
			// controls exist.
			this.Load += new System.EventHandler(this.FindNearest_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

        }
        #endregion

        #region Handlers

        /// <summary>
        /// Opens the global parameters dialog for the same map as a modal window; its result is
        /// ignored and nothing on this form is re-read afterwards.
        /// </summary>
        private void buttonParameters_Click (object sender, System.EventArgs e)
        {
            GlobalParametersDlg gpDlg = new GlobalParametersDlg (m_geoMap);
            gpDlg.ShowDialog ();
        }

        /// <summary>
        /// The steps run in this order: default selections and values are set first, then
        /// InitFromResources overwrites them with stored values where present, and UpdateControls
        /// runs last.
        /// </summary>
        private void FindNearest_Load (object sender, System.EventArgs e)
        {
            // Initialize the class combo
            gcDstCombo.Init (m_geoMap, 
                GCClassList.TSTF_OPTIONS.TSTF_OPT_ALLCLASSZERO |
                GCClassList.TSTF_OPTIONS.TSTF_OPT_CLASEZERO ,
                GCClassList.TSTF_FILTER.TSTF_FILTER_NONGEOGRAPH, false);
            // Selects the first entry (class 0, subtype 0), which matches the destination field
            // list filled with type 0/0 below.
            gcDstCombo.SelectItem (0, 0);
            // Initialize the filter combo
            gcSrcFilter.Init (m_geoMap, 
                GCFilter.FILTERCTL_FLAGS.FLD_ALL | GCFilter.FILTERCTL_FLAGS.SEL_ALL | 
                GCFilter.FILTERCTL_FLAGS.FIL_ALL | GCFilter.FILTERCTL_FLAGS.FIND_ALL );
            // The source filter starts on the SELECT kind with id 0.
            gcSrcFilter.Select (FILTER_KIND.SELECT, 0);
            // Initialize the field combo
            GEOOBJECT obj = m_gcAddon.GetXgoApi ().GetSelectedObject (m_geoMap, 1);
            if (obj.IsValid ())
            {
                m_uiType = m_gcAddon.GetXgoApi().GetObjectType (m_geoMap, obj);
                m_uiSubType = m_gcAddon.GetXgoApi().GetObjectSubType (m_geoMap, obj);
                // The type and subtype are kept in fields because InitFromResources and
                // buttonOK_Click must use the same ids later.
                FillFields (comboSrcName, m_uiType, m_uiSubType);
            }
            else
                FillFields (comboSrcName, 0, 0);

            // The destination name list starts with the fields for type 0/0, matching the class
            // selected above.
            FillFields (comboDstName, 0, 0);
            comboBoxLimitUnitDistance.SelectedIndex = 0;
            comboBoxLimitUnitTime.SelectedIndex = 1;
            // Default count "15" and limit "30"; a stored value replaces these only when it is
            // greater than zero.
            textBoxNumber.Text = "15";
            textBoxLimit.Text = "30";

            // This must come after the defaults, so stored settings win over them.
            InitFromResources ();
            // Needed even when nothing changes: if the stored mode equals the initial Fastest
            // state, no CheckedChanged event fires, and the unit combos would otherwise keep their
            // designer visibility.
            UpdateControls ();
        }
        private void UpdateControls ()
        {
            // Fastest shows only the time unit combo and Shortest shows only the distance combo;
            // for example, with Fastest checked the distance combo is hidden and the time combo is
            // visible.
            bool bChecked = checkBoxFastest.Checked;
            comboBoxLimitUnitDistance.Visible = !bChecked;
            comboBoxLimitUnitTime.Visible = bChecked;
        }
        /// <summary>
        /// Rebuilds a field name list for one object type and subtype by walking the map's field
        /// ids, keeping only string fields that have a name, and tagging each entry with the level
        /// at which the name is known; the first entry is then selected.
        /// </summary>
        private void FillFields (FieldComboBox comboCtrl, uint uiTypeID, uint uiSubTypeID)
        {
            // Clearing first means a refill replaces the previous list, so any earlier selection
            // is lost.
            comboCtrl.Items.Clear ();

            int ifldID;
            string szFldName;

            // Iteration ends when GetNextField returns 0, so 0 is never treated as a field id.
            for (ifldID = m_gcAddon.GetXgoApi ().GetFirstField (m_geoMap, uiTypeID, uiSubTypeID);
                ifldID != 0;
                ifldID = m_gcAddon.GetXgoApi ().GetNextField (m_geoMap, uiTypeID, uiSubTypeID, ifldID))
            {
                // Only fields of kind STR are listed, so fields of any other kind never show up as
                // name fields.
                if (m_gcAddon.GetXgoApi ().GetFieldKindExt (m_geoMap, uiTypeID, uiSubTypeID, ifldID) != 
                    VALUE_KIND.STR)
                    continue;	// ignore also dynamic fields (because FindNearest doesn't use it)

                // Fields whose name cannot be read are skipped.
                if (!m_gcAddon.GetXgoApi ().GetFieldName (m_geoMap, uiTypeID, uiSubTypeID, ifldID, out szFldName))
                    continue;
                
                // The tag is the first level at which the name is known: a name found for type 0/0
                // gets 0, one found only at the type level gets 1, and one found only with the
                // subtype gets 2; a name unknown at all three levels is not added.
                if (m_gcAddon.GetXgoApi ().GetFieldKind (m_geoMap, 0, 0, szFldName) != VALUE_KIND.NANA)
                    comboCtrl.AddItem (szFldName, 0);
                else if (m_gcAddon.GetXgoApi ().GetFieldKind (m_geoMap, uiTypeID, 0, szFldName) != VALUE_KIND.NANA)
                    comboCtrl.AddItem (szFldName, 1);
				else if (m_gcAddon.GetXgoApi ().GetFieldKind (m_geoMap, uiTypeID, uiSubTypeID, szFldName) != VALUE_KIND.NANA)
                    comboCtrl.AddItem (szFldName, 2);
            }
            // With no string fields the list stays empty and nothing is selected.
            if (comboCtrl.Items.Count > 0)
                comboCtrl.SelectedIndex = 0;
        }
        /// <summary>
        /// Restores the dialog state from a block stored with the map under key "WAY", 17, the same
        /// key SaveToResources writes, by reading the FindNearestParameters struct in place through
        /// a locked pointer.
        /// </summary>
        private unsafe void InitFromResources ()
        {
            nint hResMem;
            FindNearestParameters* pPtr;
            string szFldName = "";

            // A zero handle means no settings are stored, and the defaults set in FindNearest_Load
            // remain.
            hResMem = (nint)m_gcAddon.GetXgoApi().GetWrdResource (m_geoMap, "WAY", 17);
            if (((System.IntPtr)(hResMem)).ToInt32 () != 0)
            {
                // Locking the handle gives a pointer to the stored bytes, read directly as a
                // FindNearestParameters.
                pPtr = (FindNearestParameters*)(void*) SystemWrapper.GlobalLock (hResMem);
                if (((System.IntPtr)((nint*)pPtr)).ToInt32 () != 0)
                {
                    // The source list is refilled for the same type as in Load before a stored
                    // field is selected by name.
                    FillFields (comboSrcName, m_uiType, m_uiSubType);
                    // The stored field id is turned into a name using the current object's type;
                    // FindStringExact returns -1 when the name is not in the list, which leaves
                    // nothing selected.
                    if (m_gcAddon.GetXgoApi().GetFieldName (m_geoMap, m_uiType, m_uiSubType, pPtr->m_lSrcNameFldID, out szFldName))
                        comboSrcName.SelectedIndex = comboSrcName.FindStringExact (szFldName);
                    // The destination class is set first, then its field list is refilled for the
                    // stored type and subtype, so the stored destination field id is resolved
                    // against the matching type.
                    gcDstCombo.SelectItem (pPtr->m_gcDstTSTNode);
                    gcSrcFilter.Select (pPtr->m_gcSrcFilterKind, pPtr->m_lSrcFilterID);
                    FillFields (comboDstName, (uint)pPtr->m_gcDstTSTNode.Type, (uint)pPtr->m_gcDstTSTNode.SubType);
                    if (m_gcAddon.GetXgoApi().GetFieldName (m_geoMap, (uint)pPtr->m_gcDstTSTNode.Type, (uint)pPtr->m_gcDstTSTNode.SubType, pPtr->m_lDstNameFldID, out szFldName))
                        comboDstName.SelectedIndex = comboDstName.FindStringExact (szFldName);
                    // Checking the opposite box runs its CheckedChanged handler, which unchecks
                    // this one; a stored m_bFrom of false therefore ends with To checked and From
                    // unchecked.
                    if (pPtr->m_bFrom)
                        checkBoxFrom.Checked = true;
                    else
                        checkBoxTo.Checked = true;
                    if (pPtr->m_bFastest)
                        checkBoxFastest.Checked = true;
                    else
                        checkBoxShortest.Checked = true;
                    // A stored zero keeps the default text, so an unparsable entry saved as 0
                    // comes back as "15" or "30".
                    if (pPtr->m_ulNumber > 0)
                        textBoxNumber.Text = pPtr->m_ulNumber.ToString();
                    if (pPtr->m_ulLimit > 0)
                        textBoxLimit.Text = pPtr->m_ulLimit.ToString();
                    // The single stored unit index is applied to the combo that matches the stored
                    // mode, the same one buttonOK_Click read it from.
                    if (pPtr->m_bFastest)
                        comboBoxLimitUnitTime.SelectedIndex = pPtr->m_lLimitUnitIndex;
                    else
                        comboBoxLimitUnitDistance.SelectedIndex = pPtr->m_lLimitUnitIndex;
                }
                // The block is unlocked and freed after reading, even when locking returned a null
                // pointer.
                SystemWrapper.GlobalUnlock (hResMem);
                SystemWrapper.GlobalFree (hResMem);
            }
        }
        /// <summary>
        /// Copies m_fnParams field by field into a newly allocated block the size of
        /// FindNearestParameters and hands the block to the map under key "WAY", 17, which
        /// InitFromResources reads on the next opening; it relies on buttonOK_Click having filled
        /// m_fnParams first.
        /// </summary>
        private unsafe void SaveToResources ()
        {
            nint hResMem;
            FindNearestParameters* pPtr;

            // A zero handle means allocation failed, and nothing is saved.
            hResMem = SystemWrapper.GlobalAlloc (0x0042, (System.UIntPtr)(uint)sizeof (FindNearestParameters));
            if (((System.IntPtr)(hResMem)).ToInt32 () != 0)
            {
                pPtr = (FindNearestParameters*)(void*) SystemWrapper.GlobalLock (hResMem);
                if (((System.IntPtr)((nint*)pPtr)).ToInt32 () != 0)
                {
                    // Each field is copied on its own, the same set that InitFromResources reads
                    // back.
                    pPtr->m_gcSrcFilterKind = m_fnParams.m_gcSrcFilterKind;
                    pPtr->m_lSrcFilterID = m_fnParams.m_lSrcFilterID;
                    pPtr->m_lSrcNameFldID = m_fnParams.m_lSrcNameFldID;
                    pPtr->m_gcDstTSTNode = m_fnParams.m_gcDstTSTNode;
                    pPtr->m_lDstNameFldID = m_fnParams.m_lDstNameFldID;
                    pPtr->m_bFrom = m_fnParams.m_bFrom;
                    pPtr->m_bFastest = m_fnParams.m_bFastest;
                    pPtr->m_ulNumber = m_fnParams.m_ulNumber;
                    pPtr->m_ulLimit = m_fnParams.m_ulLimit;
                    pPtr->m_lLimitUnitIndex = m_fnParams.m_lLimitUnitIndex;
                    // The block is unlocked before its handle is passed on; it is not freed in
                    // this method.
                    SystemWrapper.GlobalUnlock (hResMem);
                    // The handle is passed to the map API as an int.
                    m_gcAddon.GetXgoApi().CreateWrdResource (m_geoMap, "WAY", 17, (int)(hResMem));
                }
            }
        }
        /// <summary>
        /// Fastest and Shortest act as a pair with exactly one checked: checking one unchecks the
        /// other, and unchecking the only checked one checks it again; for example, clearing
        /// Fastest while Shortest is clear sets Fastest back on.
        /// </summary>
        private void checkBoxFastest_CheckedChanged (object sender, System.EventArgs e)
        {
            // Setting Shortest to false runs its handler, which sees Fastest checked and changes
            // nothing else, so the two handlers do not recurse.
            if (checkBoxFastest.Checked)
                checkBoxShortest.Checked = false;
            else
            {
                if (!checkBoxShortest.Checked)
                    checkBoxFastest.Checked = true;
            }
            // Each change of mode switches which unit combo is visible.
            UpdateControls ();
        }
        /// <summary>
        /// Mirrors checkBoxFastest_CheckedChanged with the roles swapped.
        /// </summary>
        private void checkBoxShortest_CheckedChanged (object sender, System.EventArgs e)
        {
            if (checkBoxShortest.Checked)
                checkBoxFastest.Checked = false;
            else
            {
                if (!checkBoxFastest.Checked)
                    checkBoxShortest.Checked = true;
            }
            UpdateControls ();
        }
        /// <summary>
        /// Keeps exactly one of From and To checked, the same way the Fastest/Shortest handlers do;
        /// the direction needs no visibility update.
        /// </summary>
        private void checkBoxFrom_CheckedChanged (object sender, System.EventArgs e)
        {
            if (checkBoxFrom.Checked)
                checkBoxTo.Checked = false;
            else
            {
                if (!checkBoxTo.Checked)
                    checkBoxFrom.Checked = true;
            }
        }
        /// <summary>
        /// Mirrors checkBoxFrom_CheckedChanged with the roles swapped.
        /// </summary>
        private void checkBoxTo_CheckedChanged (object sender, System.EventArgs e)
        {
            if (checkBoxTo.Checked)
                checkBoxFrom.Checked = false;
            else
            {
                if (!checkBoxFrom.Checked)
                    checkBoxTo.Checked = true;
            }
        }
        /// <summary>
        /// One handler for all four option boxes; the sender is cast to CheckBox, so it must only
        /// be attached to check boxes.
        /// </summary>
        private void checkBox_Paint (object sender, System.Windows.Forms.PaintEventArgs e)
		{
			DrawingTools.PaintCheckBox ((CheckBox)sender, e);
		}

        /// <summary>
        /// When the destination class changes, its field list is rebuilt for the new type and
        /// subtype and its first entry is selected.
        /// </summary>
        private void gcDstCombo_SelectionChanged(object sender)
        {
            TalviBex.GEOTSTFNODE selectedItem = gcDstCombo.GetCurSel();

            FillFields (comboDstName, (uint)selectedItem.Type, (uint)selectedItem.SubType);
        }

        /// <summary>
        /// Turns the current control state into m_fnParams, translating selected field names back
        /// to field ids, then saves it with the map.
        /// </summary>
        private void buttonOK_Click (object sender, System.EventArgs e)
        {
            // A fresh struct ensures that no value from an earlier OK carries over.
            m_fnParams = new FindNearestParameters ();	// clear all parameters

            // The name is resolved with m_uiType and m_uiSubType, the same ids used to fill
            // comboSrcName.
            string szItem = (string)comboSrcName.GetItemText (comboSrcName.SelectedItem);
            m_fnParams.m_lSrcNameFldID = m_gcAddon.GetXgoApi().GetFieldNumber (m_geoMap, 
                m_uiType, m_uiSubType, szItem);
            m_fnParams.m_gcDstTSTNode = gcDstCombo.GetCurSel();
            // The filter kind and id are written straight into the struct through ref arguments.
            gcSrcFilter.GetSelected (ref m_fnParams.m_gcSrcFilterKind, ref m_fnParams.m_lSrcFilterID);
            szItem = (string)comboDstName.GetItemText (comboDstName.SelectedItem);
            // The destination name is resolved against the type and subtype of the class chosen in
            // gcDstCombo, the same ids used to fill comboDstName.
            m_fnParams.m_lDstNameFldID = m_gcAddon.GetXgoApi().GetFieldNumber (m_geoMap, 
                (uint)m_fnParams.m_gcDstTSTNode.Type, (uint)m_fnParams.m_gcDstTSTNode.SubType, szItem);
            m_fnParams.m_bFrom = checkBoxFrom.Checked;
            m_fnParams.m_bFastest = checkBoxFastest.Checked;
            m_fnParams.m_ulNumber = 0;
            // TryParse leaves 0 when parsing fails, so "abc" or "-5" are stored as 0.
            UInt32.TryParse (textBoxNumber.Text, out m_fnParams.m_ulNumber);
            m_fnParams.m_ulLimit = 0;
            UInt32.TryParse (textBoxLimit.Text, out m_fnParams.m_ulLimit);
            // The unit index is taken from the combo that is visible for the chosen mode, so the
            // index means a time unit when Fastest is checked and a distance unit otherwise.
            if (m_fnParams.m_bFastest)
                m_fnParams.m_lLimitUnitIndex = comboBoxLimitUnitTime.SelectedIndex;
            else
                m_fnParams.m_lLimitUnitIndex = comboBoxLimitUnitDistance.SelectedIndex;

            // Saving here lets InitFromResources restore these choices the next time the dialog
            // opens for this map.
            SaveToResources ();
        }
        #endregion
    }
}
