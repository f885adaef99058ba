/*
 * Runs a modal dialog that collects settings for computing isochrone (travel-time) or isodistance
 * areas on a map, and keeps those settings in map resources between uses. On load it fills the
 * controls with defaults and then overrides them from a stored IsochroneProperties block.
 * UpdateControls enables OK only when both a source and a destination are usable. Pressing OK
 * parses the limit and the resolution and refuses inputs that would need more than 2000 resolution
 * steps across the limit distance. It then converts the limit to cost units, fills
 * m_isochronParameters, writes it back to the map and sets DialogResult. After the dialog returns
 * OK, callers read IsochronParameters and LimitUnit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TalviBex;

namespace SmartIso
{
    /// <summary>
    /// Fixed-size dialog whose AcceptButton is buttonOK and whose CancelButton is buttonCancel; the
    /// constructor sets the map and add-on that Load and the handlers use.
    /// </summary>
    public class Isochron : Form
    {
        /// <summary>
        /// Container for designer components; it is disposed only when Dispose runs with disposing
        /// true.
        /// </summary>
        private IContainer components;
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not on a finalizer
            // pass, before the base Form releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose(); 
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Isochron));
            this.gcDstCombo = new VelviVia.GCClassCombo();
            this.gcSrcFilter = new VelviVia.GCFilterCombo();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textTime = new System.Windows.Forms.TextBox();
            this.comboTimeUnit = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textDistance = new System.Windows.Forms.TextBox();
            this.comboDistanceUnit = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxResolution = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.checkBoxReverse = new System.Windows.Forms.CheckBox();
            this.checkBoxIsodistance = new System.Windows.Forms.CheckBox();
            this.checkBoxIsochrone = new System.Windows.Forms.CheckBox();
            this.checkBoxOneObject = new System.Windows.Forms.CheckBox();
            this.checkBoxSimplifyFast = new System.Windows.Forms.CheckBox();
            this.checkBoxHole = new System.Windows.Forms.CheckBox();
            this.checkBoxDirect = new System.Windows.Forms.CheckBox();
            this.buttonParameters = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // gcDstCombo
            // 
            resources.ApplyResources(this.gcDstCombo, "gcDstCombo");
            this.gcDstCombo.Name = "gcDstCombo";
            this.gcDstCombo.SelectionChanged += new VelviVia.SelectionChangedEventHandler(this.gcDstCombo_SelectionChanged);
            // 
            // gcSrcFilter
            // 
            resources.ApplyResources(this.gcSrcFilter, "gcSrcFilter");
            this.gcSrcFilter.Name = "gcSrcFilter";
            this.gcSrcFilter.SelectionChanged += new VelviVia.SelectionChangedEventHandler(this.gcSrcFilter_SelectionChanged);
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textTime
            // 
            resources.ApplyResources(this.textTime, "textTime");
            this.textTime.Name = "textTime";
            // 
            // comboTimeUnit
            // 
            resources.ApplyResources(this.comboTimeUnit, "comboTimeUnit");
            this.comboTimeUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTimeUnit.FormattingEnabled = true;
            this.comboTimeUnit.Items.AddRange(new object[] {
            resources.GetString("comboTimeUnit.Items"),
            resources.GetString("comboTimeUnit.Items1")});
            this.comboTimeUnit.Name = "comboTimeUnit";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(102)))), ((int)(((byte)(108)))));
            this.label3.Name = "label3";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(102)))), ((int)(((byte)(108)))));
            this.label5.Name = "label5";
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
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(102)))), ((int)(((byte)(108)))));
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(102)))), ((int)(((byte)(108)))));
            this.label7.Name = "label7";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(102)))), ((int)(((byte)(108)))));
            this.panel2.Name = "panel2";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(102)))), ((int)(((byte)(108)))));
            this.panel1.Name = "panel1";
            // 
            // textDistance
            // 
            resources.ApplyResources(this.textDistance, "textDistance");
            this.textDistance.Name = "textDistance";
            // 
            // comboDistanceUnit
            // 
            resources.ApplyResources(this.comboDistanceUnit, "comboDistanceUnit");
            this.comboDistanceUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDistanceUnit.FormattingEnabled = true;
            this.comboDistanceUnit.Items.AddRange(new object[] {
            resources.GetString("comboDistanceUnit.Items"),
            resources.GetString("comboDistanceUnit.Items1"),
            resources.GetString("comboDistanceUnit.Items2"),
            resources.GetString("comboDistanceUnit.Items3"),
            resources.GetString("comboDistanceUnit.Items4")});
            this.comboDistanceUnit.Name = "comboDistanceUnit";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // textBoxResolution
            // 
            resources.ApplyResources(this.textBoxResolution, "textBoxResolution");
            this.textBoxResolution.Name = "textBoxResolution";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // checkBoxReverse
            // 
            resources.ApplyResources(this.checkBoxReverse, "checkBoxReverse");
            this.checkBoxReverse.BackgroundImage = global::SmartIso.Properties.Resources.To;
            this.checkBoxReverse.Name = "checkBoxReverse";
            this.checkBoxReverse.UseVisualStyleBackColor = true;
            this.checkBoxReverse.Paint += new System.Windows.Forms.PaintEventHandler(this.checkBox_Paint);
            this.checkBoxReverse.CheckedChanged += new System.EventHandler(this.checkBoxReverse_CheckedChanged);
            // 
            // checkBoxIsodistance
            // 
            resources.ApplyResources(this.checkBoxIsodistance, "checkBoxIsodistance");
            this.checkBoxIsodistance.BackgroundImage = global::SmartIso.Properties.Resources.Isodistance;
            this.checkBoxIsodistance.Name = "checkBoxIsodistance";
            this.checkBoxIsodistance.UseVisualStyleBackColor = true;
            this.checkBoxIsodistance.Paint += new System.Windows.Forms.PaintEventHandler(this.checkBox_Paint);
            this.checkBoxIsodistance.CheckedChanged += new System.EventHandler(this.checkBoxIsodistance_CheckedChanged);
            // 
            // checkBoxIsochrone
            // 
            resources.ApplyResources(this.checkBoxIsochrone, "checkBoxIsochrone");
            this.checkBoxIsochrone.BackgroundImage = global::SmartIso.Properties.Resources.Isochrone;
            this.checkBoxIsochrone.Checked = true;
            this.checkBoxIsochrone.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxIsochrone.Name = "checkBoxIsochrone";
            this.checkBoxIsochrone.UseVisualStyleBackColor = true;
            this.checkBoxIsochrone.Paint += new System.Windows.Forms.PaintEventHandler(this.checkBox_Paint);
            this.checkBoxIsochrone.CheckedChanged += new System.EventHandler(this.checkBoxIsochrone_CheckedChanged);
            // 
            // checkBoxOneObject
            // 
            resources.ApplyResources(this.checkBoxOneObject, "checkBoxOneObject");
            this.checkBoxOneObject.BackgroundImage = global::SmartIso.Properties.Resources.N_Iso;
            this.checkBoxOneObject.Name = "checkBoxOneObject";
            this.checkBoxOneObject.UseVisualStyleBackColor = true;
            this.checkBoxOneObject.CheckedChanged += new System.EventHandler(this.checkBoxOneObject_CheckedChanged);
            // 
            // checkBoxSimplifyFast
            // 
            resources.ApplyResources(this.checkBoxSimplifyFast, "checkBoxSimplifyFast");
            this.checkBoxSimplifyFast.BackgroundImage = global::SmartIso.Properties.Resources.Simplify_Fast;
            this.checkBoxSimplifyFast.Name = "checkBoxSimplifyFast";
            this.checkBoxSimplifyFast.UseVisualStyleBackColor = true;
            this.checkBoxSimplifyFast.CheckedChanged += new System.EventHandler(this.checkBoxFast_CheckedChanged);
            // 
            // checkBoxHole
            // 
            resources.ApplyResources(this.checkBoxHole, "checkBoxHole");
            this.checkBoxHole.BackgroundImage = global::SmartIso.Properties.Resources.Hole_Off;
            this.checkBoxHole.Name = "checkBoxHole";
            this.checkBoxHole.UseVisualStyleBackColor = true;
            this.checkBoxHole.CheckedChanged += new System.EventHandler(this.checkBoxHole_CheckedChanged);
            // 
            // checkBoxDirect
            // 
            resources.ApplyResources(this.checkBoxDirect, "checkBoxDirect");
            this.checkBoxDirect.BackgroundImage = global::SmartIso.Properties.Resources.From;
            this.checkBoxDirect.Checked = true;
            this.checkBoxDirect.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDirect.Name = "checkBoxDirect";
            this.checkBoxDirect.UseVisualStyleBackColor = true;
            this.checkBoxDirect.Paint += new System.Windows.Forms.PaintEventHandler(this.checkBox_Paint);
            this.checkBoxDirect.CheckedChanged += new System.EventHandler(this.checkBoxDirect_CheckedChanged);
            // 
            // buttonParameters
            // 
            resources.ApplyResources(this.buttonParameters, "buttonParameters");
            this.buttonParameters.Name = "buttonParameters";
            this.buttonParameters.UseVisualStyleBackColor = true;
            this.buttonParameters.Click += new System.EventHandler(this.buttonParameters_Click);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // Isochron
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.gcSrcFilter);
            this.Controls.Add(this.gcDstCombo);
            this.Controls.Add(this.checkBoxReverse);
            this.Controls.Add(this.checkBoxIsodistance);
            this.Controls.Add(this.checkBoxIsochrone);
            this.Controls.Add(this.checkBoxOneObject);
            this.Controls.Add(this.checkBoxSimplifyFast);
            this.Controls.Add(this.checkBoxHole);
            this.Controls.Add(this.checkBoxDirect);
            this.Controls.Add(this.comboDistanceUnit);
            this.Controls.Add(this.textBoxResolution);
            this.Controls.Add(this.textDistance);
            this.Controls.Add(this.comboTimeUnit);
            this.Controls.Add(this.textTime);
            this.Controls.Add(this.buttonParameters);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.label10);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Isochron";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.Isochron_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Isochron_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        
        /// <summary>
        /// Destination picker; its current selection becomes m_gcDstTSTNode, and a selection with a
        /// zero SubType keeps OK disabled.
        /// </summary>
        private VelviVia.GCClassCombo gcDstCombo;
        /// <summary>
        /// Source filter; a list holding objects, or any kind above FCF_NONFILTERED, allows OK to
        /// be enabled.
        /// </summary>
        private VelviVia.GCFilterCombo gcSrcFilter;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonParameters;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textTime;
        private System.Windows.Forms.ComboBox comboTimeUnit;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        /// <summary>
        /// checkBoxDirect and checkBoxReverse act as a pair in which exactly one stays checked;
        /// Direct starts checked.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxDirect;
        private System.Windows.Forms.CheckBox checkBoxReverse;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Paired the same way as Direct and Reverse; the checked box decides which limit text box
        /// and unit combo are enabled and read.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxIsochrone;
        private System.Windows.Forms.CheckBox checkBoxIsodistance;
        private System.Windows.Forms.TextBox textDistance;
        private System.Windows.Forms.ComboBox comboDistanceUnit;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Parsed as Int32 on OK; it divides the limit in meters, so a smaller value raises the
        /// step count that is checked against 2000.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxResolution;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label12;
        /// <summary>
        /// Checked means extended simplification, so the stored m_bSimplifyFast is the inverse of
        /// this box.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxSimplifyFast;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.CheckBox checkBoxHole;
        private System.Windows.Forms.CheckBox checkBoxOneObject;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label13;

        #region Member Variables

        /// <summary>
        /// Initial resolution text, used before any stored settings are applied.
        /// </summary>
        const int Default_Resolution=50;
        /// <summary>
        /// Used only by GetLimitInCostUnit, where multiplying by 100 turns miles, yards and feet
        /// that are already converted to meters into centimeters.
        /// </summary>
        const double Default_Max_Speed=100; // 100 km/h

        /// <summary>
        /// Map handle passed to every XGO API call and to the combo initializations.
        /// </summary>
        GEOMAP m_geoMap;
        /// <summary>
        /// Supplies the string resource manager and the XGO API object.
        /// </summary>
        GCAddon m_gcAddon;
        /// <summary>
        /// False while buttonOK_Click's checks run; set back to true just before it sets
        /// DialogResult to OK, so a close with OK always finds it true.
        /// </summary>
        bool m_bCanClose;
        /// <summary>
        /// Value-type settings block (it is used through pointers and sizeof); OK fills it field by
        /// field and SaveToResources copies it into native memory.
        /// </summary>
        IsochroneProperties m_isochronParameters;
        /// <summary>
        /// Display text of the chosen unit item; it is saved as a string resource and matched back
        /// with FindStringExact, so it depends on the combo item texts.
        /// </summary>
        string m_strLimitUnit;
        
        #endregion

        public Isochron(GCAddon gcAddon,GraphProperties graphProperties)
        {
            // InitializeComponent must run first so that the controls exist; only the map is taken
            // from graphProperties, and the other settings come from stored resources at Load.
            InitializeComponent();
            m_geoMap=graphProperties.GeoMap;
            m_gcAddon=gcAddon;
            m_bCanClose=true;
            m_strLimitUnit="";
        }
        private void gcDstCombo_SelectionChanged(object sender)
        {
            // Either selection change can change whether OK is allowed, so both handlers re-run
            // UpdateControls.
            UpdateControls();
        }

        private void gcSrcFilter_SelectionChanged(object sender)
        {
            UpdateControls();
        }

        private void Isochron_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A refused OK sets no DialogResult, so the dialog stays open without a close to veto;
            // a close with OK comes only once the checks passed, so nothing is cancelled here.
            // Cancel and the title bar always go through. Re-arms the flag.
            e.Cancel = DialogResult == DialogResult.OK && !m_bCanClose;
            m_bCanClose = true;
        }


        /// <summary>
        /// Converts the entered limit to meters for the step-count check. A time limit is taken in
        /// hours and multiplied by 100000, the meters covered in an hour at 100 km/h, and
        /// SelectedIndex 1 is treated as minutes: 10 minutes gives 10/60 h = 16666.7 m. Distance
        /// indexes follow the order km, m, mile, yard, foot, and any other index, such as -1 when
        /// nothing is selected, leaves the result at 0.
        /// </summary>
        double GetLimitInMeter(int lLimit)
        {
            double ret = 0;
            if (checkBoxIsochrone.Checked)
            {
                ret = lLimit;
                // ret is a double here, so 10 minutes becomes 0.1667 h instead of truncating to 0.
                if (comboTimeUnit.SelectedIndex == 1)ret /= 60; // to hour
                ret *= 100000; // from hour to meter at max speed
            }
            else
            {
                switch (comboDistanceUnit.SelectedIndex)
                {
                case 0: // km
                    ret = lLimit * 1000;
                    break;
                case 1: // m
                    ret = lLimit;
                    break;
                case 2: // Mile
                    ret = lLimit * 1609.344;
                    break;
                case 3: // Yd
                    ret = lLimit * 0.9144;
                    break;
                case 4: // Ft
                    ret = lLimit * 0.3048;
                    break;
                }
            }
            return ret;
        }
        /// <summary>
        /// Converts the limit to the integer cost unit stored in m_ulLimit: centiseconds for time,
        /// centimeters for distance. Time index 0 is hours and index 1 is minutes, so 2 hours gives
        /// 2*60*6000 = 720000 and 10 minutes gives 10*6000 = 60000. The unit order matches
        /// GetLimitInMeter, and an unmatched index yields 0.
        /// </summary>
        UInt32 GetLimitInCostUnit(int lLimit)
        {
            UInt32 ret = 0;
            if (checkBoxIsochrone.Checked)
            {
                ret = (UInt32)lLimit;
                if (comboTimeUnit.SelectedIndex == 0) ret *= 60; // hour to minute
                ret *= 100 * 60; // in centisecond
            }
            else
            {
                switch (comboDistanceUnit.SelectedIndex)
                {
                case 0: // km
                    // 5 km gives 5*1000*100 = 500000 centimeters.
                    ret = (UInt32)(lLimit * 1000 * 100); // in centimeter
                    break;
                case 1: // m
                    ret = (UInt32)(lLimit * 100); // in centimeter
                    break;
                case 2: // Mile
                    // One mile gives 160934.4, which the cast truncates to 160934.
                    ret = (UInt32)(lLimit * 1609.344 * Default_Max_Speed); // in centimeter
                    break;
                case 3: // Yd
                    ret = (UInt32)(lLimit * 0.9144 * Default_Max_Speed); // in centimeter
                    break;
                case 4: // Ft
                    ret = (UInt32)(lLimit * 0.3048 * Default_Max_Speed); // in centimeter
                    break;
                }
            }
            return ret;
        }
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Only restores the flag; the button's DialogResult of Cancel is what closes the
            // dialog.
            m_bCanClose = true;
        }

        /// <summary>
        /// Checks run in this order: the active limit field, then, for a nonzero limit, the
        /// resolution, then the step count. Each failure shows a message, focuses the box at fault
        /// and returns. Only when all checks pass are the parameters filled and saved.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            Int32 lResolution=0;
            Int32 lLimit = 0;
            FILTER_KIND gcSrcFilterKind=default(FILTER_KIND);
            Int32 lSrcFilterID=0;
            // Only the success path re-sets the flag and sets DialogResult, which closes the dialog
            // (under Mono at once), so any early return, or a zero limit, keeps the dialog open.
            m_bCanClose = false;
            // Fetched up front because the three parse failures share this message; the step-count
            // failure replaces it.
            string strMessage = m_gcAddon.ResManager.GetString("IDS_BAD_FORMAT");
            if (!m_bCanClose)
            {
                if (checkBoxIsochrone.Checked)
                {
                    if (!Int32.TryParse(textTime.Text, out lLimit))
                    {
                        m_gcAddon.GetXgoApi().DisplayMessageInBox(m_geoMap, strMessage);
                        textTime.Focus();
                        return;
                    }
                    else
                    {
                        // The unit text is recorded as soon as the limit parses, even if a later
                        // check then refuses OK.
                        m_strLimitUnit = comboTimeUnit.GetItemText(comboTimeUnit.SelectedItem);
                    }
                }
                else
                {
                    if (!Int32.TryParse(textDistance.Text, out lLimit))
                    {
                        m_gcAddon.GetXgoApi().DisplayMessageInBox(m_geoMap, strMessage);
                        textDistance.Focus();
                        return;
                    }
                    else
                    {
                        m_strLimitUnit = comboDistanceUnit.GetItemText(comboDistanceUnit.SelectedItem);
                    }
                }
                // A zero limit skips every remaining step without showing a message.
                if (lLimit != 0)
                {
                    if (!Int32.TryParse(textBoxResolution.Text, out lResolution))
                    {
                        m_gcAddon.GetXgoApi().DisplayMessageInBox(m_geoMap, strMessage);
                        textBoxResolution.Focus();
                        return;
                    }
                    double d1 = GetLimitInMeter(lLimit);
                    if (d1 != 0)
                    {
                        // Example: 2 hours gives 200000 m, which with resolution 50 is 4000 steps
                        // and is refused, while 10 minutes gives about 333 steps. A resolution of
                        // 0 divides to infinity and is refused as well.
                        double n_lines = d1 / lResolution;
                        if (n_lines > 2000)
                        {
                            strMessage = m_gcAddon.ResManager.GetString("IDS_TOO_MUCH_CELLS");
                            m_gcAddon.GetXgoApi().DisplayMessageInBox(m_geoMap, strMessage);
                            textBoxResolution.Focus();
                            return;
                        }
                        m_bCanClose = true;
                        // Source and destination are read here; UpdateControls keeps OK disabled
                        // unless both are usable.
                        gcSrcFilter.GetSelected(ref gcSrcFilterKind, ref lSrcFilterID);
                        m_isochronParameters.m_gcSrcFilterKind = gcSrcFilterKind;
                        m_isochronParameters.m_lSrcFilterID = lSrcFilterID;
                        m_isochronParameters.m_gcDstTSTNode = gcDstCombo.GetCurSel();
                        m_isochronParameters.m_lResolution = lResolution;
                        m_isochronParameters.m_bIsochrone = checkBoxIsochrone.Checked;
                        if (checkBoxDirect.Checked) m_isochronParameters.m_mxWay = IsochroneWay.Direct;
                        else m_isochronParameters.m_mxWay = IsochroneWay.Reverse;
                        // Stores the converted limit in cost units, while m_lLimitOrg keeps the
                        // number as typed so that InitFromResources can refill the text box.
                        m_isochronParameters.m_ulLimit = GetLimitInCostUnit(lLimit);
                        m_isochronParameters.m_bOnePolygon = checkBoxOneObject.Checked;
                        // Inverted because the checked box stands for extended mode.
                        m_isochronParameters.m_bSimplifyFast = !checkBoxSimplifyFast.Checked;
                        m_isochronParameters.m_lLimitOrg = lLimit;
                        m_isochronParameters.m_bGenerateHoles = checkBoxHole.Checked;
                        // Saved before DialogResult is set, so the next opening on this map starts
                        // from these values.
                        SaveToResources();
                        DialogResult = DialogResult.OK;
                    }
                }
            }
        }

        private void Isochron_Load(object sender, EventArgs e)
        {
            // Load order matters: defaults are set first, InitFromResources overrides them with
            // whatever a stored block holds, and UpdateControls then sets enabled states from the
            // final values.
            gcDstCombo.Init(m_geoMap, VelviVia.GCClassList.TSTF_OPTIONS.TSTF_OBJECTFLEX, VelviVia.GCClassList.TSTF_FILTER.TSTF_OBJECTS, false);
            gcDstCombo.SelectItem(0, 0);
            gcSrcFilter.Init(m_geoMap, VelviVia.GCFilter.FILTERCTL_FLAGS.FCF_DISPLAYALL | VelviVia.GCFilter.FILTERCTL_FLAGS.FCF_DISPSEPARATORS |
                VelviVia.GCFilter.FILTERCTL_FLAGS.FCF_DISPACTIVES | VelviVia.GCFilter.FILTERCTL_FLAGS.FCF_EMPTYLIST);
            // Selects the list kind with ID -1 as the initial source.
            gcSrcFilter.Select(FILTER_KIND.FCF_LIST, -1);
            textBoxResolution.Text = Default_Resolution.ToString();
            textTime.Text = "10";
            // Index 1 is minutes in the unit order the conversion methods use, so the default
            // limit is 10 minutes.
            comboTimeUnit.SelectedIndex = 1;
            textDistance.Text = "10";
            comboDistanceUnit.SelectedIndex = 0;
            // The map's default trip kind picks the initial mode: 1 means isodistance, and any
            // other value means isochrone.
            if (1 == GlobalParametersDlg.GetDefaultTripKind(m_geoMap)) checkBoxIsodistance.Checked = true;
            else checkBoxIsochrone.Checked = true;
            InitFromResources();
            UpdateControls();
        }

        /// <summary>
        /// Reads the IsochroneProperties block stored on the map under WAY and WAY_ISOCHRONE, locks
        /// it to read through a pointer, copies each field into its control, then unlocks and frees
        /// the handle. If no block is returned, the Load defaults stay.
        /// </summary>
        unsafe private void InitFromResources()
        {
            IntPtr hRes = (IntPtr)m_gcAddon.GetXgoApi().GetWrdResource(m_geoMap, "WAY", (ushort)AddOn.STORAGE_RESOURCE.WAY_ISOCHRONE);
            if (hRes != (IntPtr)0)
            {
                IsochroneProperties* pItem = (IsochroneProperties*)SystemWrapper.GlobalLock(hRes);
                if (pItem != (IsochroneProperties*)0)
                {
                    // The unit text comes from a separate string resource; if it matches no item,
                    // FindStringExact returns -1 and the unit combo is left with no selection.
                    m_strLimitUnit = m_gcAddon.GetXgoApi().GetStrResource(m_geoMap, "WAY", "ITI_ISOUNIT");
                    // Checking one box of a pair lets that box's handler uncheck the other.
                    if (pItem->m_bIsochrone)
                    {
                        checkBoxIsochrone.Checked = true;
                    }
                    else
                    {
                        checkBoxIsodistance.Checked = true;
                    }
                    checkBoxHole.Checked = pItem->m_bGenerateHoles;
                    // Inverted back from the stored flag, matching the inversion made on OK.
                    checkBoxSimplifyFast.Checked = !pItem->m_bSimplifyFast;
                    checkBoxOneObject.Checked = pItem->m_bOnePolygon;
                    if (pItem->m_mxWay == IsochroneWay.Direct)
                    {
                        checkBoxDirect.Checked = true;
                    }
                    else
                    {
                        checkBoxReverse.Checked = true;
                    }
                    gcDstCombo.SelectItem(pItem->m_gcDstTSTNode);
                    gcSrcFilter.Select(pItem->m_gcSrcFilterKind, pItem->m_lSrcFilterID);
                    textBoxResolution.Text = pItem->m_lResolution.ToString();
                    if (pItem->m_bIsochrone)
                    {
                        textTime.Text = pItem->m_lLimitOrg.ToString();
                        comboTimeUnit.SelectedIndex = comboTimeUnit.FindStringExact(m_strLimitUnit);
                    }
                    else
                    {
                        textDistance.Text = pItem->m_lLimitOrg.ToString();
                        comboDistanceUnit.SelectedIndex = comboDistanceUnit.FindStringExact(m_strLimitUnit);
                    }
                }
                // Reached whether or not the lock succeeded.
                SystemWrapper.GlobalUnlock(hRes);
                SystemWrapper.GlobalFree(hRes);
            }
        }
        /// <summary>
        /// Copies m_isochronParameters into a new zero-filled, movable global memory block of the
        /// struct's size. It unlocks the block, passes the handle to CreateWrdResource under WAY
        /// and WAY_ISOCHRONE, then stores the unit text as the ITI_ISOUNIT string. Nothing is
        /// written if allocation or locking fails.
        /// </summary>
        unsafe private void SaveToResources()
        {
            IntPtr hRes = SystemWrapper.GlobalAlloc(SystemWrapper.GMEM_ZEROINIT | SystemWrapper.GMEM_MOVEABLE, (UIntPtr)(UInt32)sizeof(IsochroneProperties));
            if (hRes != (IntPtr)0)
            {
                IsochroneProperties* pItem = (IsochroneProperties*)SystemWrapper.GlobalLock(hRes);
                if (pItem != (IsochroneProperties*)0)
                {
                    pItem->m_bGenerateHoles=m_isochronParameters.m_bGenerateHoles;
                    pItem->m_bIsochrone=m_isochronParameters.m_bIsochrone;
                    pItem->m_bOnePolygon=m_isochronParameters.m_bOnePolygon;
                    pItem->m_bSimplifyFast = m_isochronParameters.m_bSimplifyFast;
                    pItem->m_gcDstTSTNode=m_isochronParameters.m_gcDstTSTNode;
                    pItem->m_gcSrcFilterKind=m_isochronParameters.m_gcSrcFilterKind;
                    pItem->m_lLimitOrg=m_isochronParameters.m_lLimitOrg;
                    pItem->m_lResolution=m_isochronParameters.m_lResolution;
                    pItem->m_lSrcFilterID=m_isochronParameters.m_lSrcFilterID;
                    pItem->m_mxWay=m_isochronParameters.m_mxWay;
                    pItem->m_ulLimit=m_isochronParameters.m_ulLimit;
                    // Unlocked before the handle is passed to CreateWrdResource.
                    SystemWrapper.GlobalUnlock(hRes);
                    m_gcAddon.GetXgoApi().CreateWrdResource(m_geoMap, "WAY", (ushort)AddOn.STORAGE_RESOURCE.WAY_ISOCHRONE, (int)hRes);
                    m_gcAddon.GetXgoApi().CreateStrResource(m_geoMap, "WAY", "ITI_ISOUNIT", m_strLimitUnit);
                }
            }
        }


        #region Properties
        public string LimitUnit
        {
            // Display text of the unit last recorded by OK or by InitFromResources.
            get { return m_strLimitUnit; }          
        }
        public IsochroneProperties IsochronParameters
        {
            // Returns a copy of the struct; it is meaningful after the dialog closes with OK.
            get { return m_isochronParameters; }            
        }
        #endregion

        private void buttonParameters_Click(object sender, EventArgs e)
        {
            // Opens the global parameters dialog modally; its result is not read here.
            GlobalParametersDlg dlg = new GlobalParametersDlg(m_geoMap);
            dlg.ShowDialog();
        }

        private void checkBoxReverse_CheckedChanged(object sender, EventArgs e)
        {
            // Checking Reverse unchecks Direct, and unchecking Reverse while Direct is also
            // unchecked re-checks it, so the pair never ends with both boxes cleared.
            if (checkBoxReverse.Checked)
            {
                checkBoxDirect.Checked = false;
            }
            else
            {
                if (!checkBoxDirect.Checked) checkBoxReverse.Checked = true;
            }
        }

        private void checkBoxDirect_CheckedChanged(object sender, EventArgs e)
        {
            // Trace: clicking the checked Direct box clears it, this handler then sees Reverse
            // clear and checks Direct again; clicking Reverse instead clears Direct with Reverse
            // already checked, so nothing is re-checked.
            if (checkBoxDirect.Checked)
            {
                checkBoxReverse.Checked = false;
            }
            else
            {
                if (!checkBoxReverse.Checked) checkBoxDirect.Checked=true;
            }
        }

        private void checkBoxFast_CheckedChanged(object sender, EventArgs e)
        {
            // Swaps the icon and caption so the box shows the mode its state selects: checked
            // shows extended, unchecked shows fast.
            if (checkBoxSimplifyFast.Checked)
            {
                checkBoxSimplifyFast.BackgroundImage = global::SmartIso.Properties.Resources.Simplify_Extended;
                label12.Text = m_gcAddon.ResManager.GetString("IDS_EXTENDED");
            }
            else
            {
                checkBoxSimplifyFast.BackgroundImage = global::SmartIso.Properties.Resources.Simplify_Fast;
                label12.Text = m_gcAddon.ResManager.GetString("IDS_FAST");
            }
        }

        private void checkBoxOneObject_CheckedChanged(object sender, EventArgs e)
        {
            // Checked shows the single-object icon and caption, unchecked the multiple-object
            // ones; the state itself is read into m_bOnePolygon on OK.
            if (checkBoxOneObject.Checked)
            {
                checkBoxOneObject.BackgroundImage = global::SmartIso.Properties.Resources.One_Iso;
                label17.Text = m_gcAddon.ResManager.GetString("IDS_ONE_ISO");
            }
            else
            {
                checkBoxOneObject.BackgroundImage = global::SmartIso.Properties.Resources.N_Iso;
                label17.Text = m_gcAddon.ResManager.GetString("IDS_N_ISO");
            }
        }

        private void checkBoxIsochrone_CheckedChanged(object sender, EventArgs e)
        {
            // Follows the same pairing rule as Direct and Reverse, then refreshes which limit
            // inputs are enabled.
            if (checkBoxIsochrone.Checked)
            {
                checkBoxIsodistance.Checked = false;
            }
            else
            {
                if (!checkBoxIsodistance.Checked) checkBoxIsochrone.Checked=true;
            }
            UpdateControls();
        }

        private void checkBoxIsodistance_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxIsodistance.Checked)
            {
                checkBoxIsochrone.Checked = false;
            }
            else
            {
                if (!checkBoxIsochrone.Checked) checkBoxIsodistance.Checked = true;
            }
            UpdateControls();
        }



        /// <summary>
        /// Enables the time inputs or the distance inputs to match the mode, and enables OK only
        /// when the source is usable and a destination is chosen. A list source counts only when
        /// the list is valid and holds at least one object; other kinds count when they are above
        /// FCF_NONFILTERED.
        /// </summary>
        private void UpdateControls()
        {
            FILTER_KIND gcSrcFilterKind;
            Int32 lSrcFilterID;
            bool bEnable = false;
            label1.Enabled = checkBoxIsochrone.Checked;
            textTime.Enabled = checkBoxIsochrone.Checked;
            comboTimeUnit.Enabled = checkBoxIsochrone.Checked;
            label2.Enabled = checkBoxIsodistance.Checked;
            textDistance.Enabled = checkBoxIsodistance.Checked;
            comboDistanceUnit.Enabled = checkBoxIsodistance.Checked;
            gcSrcFilterKind = default(FILTER_KIND);
            lSrcFilterID = 0;
            gcSrcFilter.GetSelected(ref gcSrcFilterKind, ref lSrcFilterID);
            if (FILTER_KIND.FCF_LIST == gcSrcFilterKind)
            {
                GEOLIST geoList=m_gcAddon.GetXgoApi().List_GetList(m_geoMap, lSrcFilterID);
                if (geoList.IsValid())
                {
                    if (m_gcAddon.GetXgoApi().NumberOfObjectsInList(m_geoMap, geoList) > 0) bEnable = true;
                }
            }
            else if (gcSrcFilterKind > FILTER_KIND.FCF_NONFILTERED) bEnable = true;

            if (bEnable)
            {
                TalviBex.GEOTSTFNODE dwFlags;
                bEnable = false;
                // The destination must also have a nonzero SubType; this is not consulted when
                // there is no usable source.
                dwFlags=gcDstCombo.GetCurSel();
                if (dwFlags.SubType != 0) bEnable = true;
            }
            buttonOK.Enabled = bEnable;
        }

        private void checkBoxHole_CheckedChanged(object sender, EventArgs e)
        {
            // The caption and icon follow the state; the value itself is read into
            // m_bGenerateHoles on OK.
            if (checkBoxHole.Checked)
            {
                checkBoxHole.BackgroundImage = global::SmartIso.Properties.Resources.Hole_On;
                label15.Text = m_gcAddon.ResManager.GetString("IDS_HOLE_ON");
            }
            else
            {
                checkBoxHole.BackgroundImage = global::SmartIso.Properties.Resources.Hole_Off;
                label15.Text = m_gcAddon.ResManager.GetString("IDS_HOLE_OFF");
            }
        }

        private void checkBox_Paint(object sender, PaintEventArgs e)
        {
            // Shared Paint handler for the four paired mode boxes, which DrawingTools draws.
            DrawingTools.PaintCheckBox((CheckBox)sender, e);
        }

    }
}
