/*
 * Keeps a map's routing parameters as semicolon-separated strings in its WAY resources, and the
 * graph-swap settings as host parameters, and shows both in a dialog. The static readers parse a
 * stored string by position. Each value that is absent or does not parse falls back to a default,
 * so computations can read a map whose parameters were never saved. The constructor builds the
 * controls, then LoadParameters clamps the read values into the controls' ranges. OK validates the
 * two text boxes, writes every string back in the invariant culture and resets the snap speed of
 * the map's loaded graph. AttachAddon must run before any instance or helper, since the API and
 * the resources are reached through the stored add-on.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using TalviBex;

namespace SmartIso
{
    /// <summary>
    /// The routing parameters of a map (snap distance and speed, logical level, default trip kind,
    /// speed multipliers of the link levels, traffic time) and of the add-on (graph swap), with the
    /// static helpers through which every computation reads them. A map's parameters are string
    /// resources of its WAY section, the swap settings are the host's SmartIti settings.
    /// </summary>
    public class GlobalParametersDlg : Form
    {
        // kinds of trip: the cost modes of the graph
        public enum KindOfTrip : ushort
        {
            /// <summary>
            /// Stored as its number in ITI_TRIPKIND; the trip-kind combo shows DISTANCE at index 0
            /// and SPEED at index 1.
            /// </summary>
            DISTANCE = 1,
            SPEED = 2
        }

        /// <summary>
        /// Section of the map's string resources that holds every ITI_ parameter read or written
        /// here.
        /// </summary>
        private const string Section = "WAY";
        /// <summary>
        /// Section of the host's parameters that holds the swap settings, used by GetDefaultSwap
        /// and SetDefaultSwap rather than by the map.
        /// </summary>
        private const string ParamSection = "SmartIti";
        /// <summary>
        /// Fallbacks used when a map's resource is missing or its first value does not parse; the
        /// logical level default is the top of the 1-to-5 range the dialog allows.
        /// </summary>
        private const double Default_SnapDistance = 1000.0;
        private const int Default_LogicalLevel = 5;
        private const int Default_SnapSpeed = 5;

        /// <summary>
        /// Set by AttachAddon and shared by every instance and static helper; Api and
        /// InitializeComponent both dereference it, so it must be attached first.
        /// </summary>
        private static GCAddon s_gcAddon;

        /// <summary>
        /// The map whose WAY resources this dialog loads and saves.
        /// </summary>
        private GEOMAP m_geoMap;
        private TextBox textSnapDistance;
        private NumericUpDown numericLogicalLevel;
        private ComboBox comboTripKind;
        private TextBox textSnapSpeed;
        private ComboBox comboSnapSpeedUnit;
        private CheckBox checkSpeedMultiplier;
        private CheckBox checkUniquePercent;
        /// <summary>
        /// Six boxes: index 0 is the unique percent and indexes 1 to 5 are link levels 1 to 5,
        /// matching values 2 to 7 of ITI_SPEEDMULT.
        /// </summary>
        private NumericUpDown[] numericPercents;
        private CheckBox checkTraffic;
        private CheckBox checkUseAsStart;
        private CheckBox checkCurrentTime;
        private DateTimePicker pickerTime;
        private NumericUpDown numericSwapSize;
        private CheckBox checkKeepInMemory;

        public GlobalParametersDlg(GEOMAP geoMap)
        {
            m_geoMap = geoMap;
            InitializeComponent();
            // The controls exist only after InitializeComponent, so loading must come after it.
            LoadParameters();
        }

        #region Static helpers

        // the add-on whose host keeps the parameters
        public static void AttachAddon(GCAddon gcAddon)
        {
            s_gcAddon = gcAddon;
        }

        private static IXgoApi Api
        {
            // Fetched from the attached add-on on each access.
            get { return s_gcAddon.GetXgoApi(); }
        }

        // the values of a parameter stored as "value;value;...", none when it is not set
        private static string[] GetValues(GEOMAP geoMap, string strName)
        {
            string strValue = Api.GetStrResource(geoMap, Section, strName);
            if (strValue == null || strValue == "")
                return new string[0];
            // Split keeps empty entries, so "5;;1" gives three values, and the empty middle one
            // falls back to its default in GetNumber.
            return strValue.Split(';');
        }

        private static void SetValues(GEOMAP geoMap, string strName, params object[] values)
        {
            // Each value is formatted with the invariant culture so decimals use a dot and
            // GetNumber can parse them back on any machine; 1500.5 and 2 become "1500.5;2".
            string[] strValues = new string[values.Length];
            for (int i = 0; i < values.Length; i++)
                strValues[i] = Convert.ToString(values[i], CultureInfo.InvariantCulture);
            // Writes the joined string as one resource, so a parameter's values are always saved
            // together and in order.
            Api.CreateStrResource(geoMap, Section, strName, string.Join(";", strValues));
        }

        private static double GetNumber(string[] values, int index, double dDefault)
        {
            double dValue;
            // The index check lets short strings work: values {"abc"} with default 1000 give 1000
            // for index 0 (no parse) and for index 1 (past the end).
            if (index < values.Length && double.TryParse(values[index], NumberStyles.Float, CultureInfo.InvariantCulture, out dValue))
                return dValue;
            return dDefault;
        }

        // greatest distance in metres between a point and the network it is connected to
        public static double GetDefaultSnapDistance(GEOMAP geoMap)
        {
            return GetNumber(GetValues(geoMap, "ITI_SNAPDISTANCE"), 0, Default_SnapDistance);
        }

        // the link level (1 to 5) of reference of the computations
        public static int GetDefaultLogicalLevel(GEOMAP geoMap)
        {
            // The cast truncates a fractional value (4.7 gives 4) and nothing here clamps it;
            // LoadParameters clamps it to 1..5 only for display.
            return (int)GetNumber(GetValues(geoMap, "ITI_LOGICALLEVEL"), 0, Default_LogicalLevel);
        }

        // the trip kind (KindOfTrip) chosen by default
        public static ushort GetDefaultTripKind(GEOMAP geoMap)
        {
            // An unset map defaults to SPEED.
            return (ushort)GetNumber(GetValues(geoMap, "ITI_TRIPKIND"), 0, (double)KindOfTrip.SPEED);
        }

        // speed of the connection between a point and the network; unit 0 km/h, 1 mph
        public static void GetDefaultSnapSpeed(GEOMAP geoMap, ref int lSnapSpeed, ref UInt16 usSnapSpeedUnit)
        {
            string[] values = GetValues(geoMap, "ITI_SNAPSPEED");
            lSnapSpeed = (int)GetNumber(values, 0, Default_SnapSpeed);
            // The unit defaults to 0 (km/h) when the resource holds only the speed; LoadParameters
            // shows any value other than 1 as km/h.
            usSnapSpeedUnit = (UInt16)GetNumber(values, 1, 0);
        }

        // the type and subtype where the computed routes are drawn
        public static void SetDefaultRouteTST(GEOMAP geoMap, uint uiType, uint uiSubType)
        {
            // Stored as "type;subtype".
            SetValues(geoMap, "ITI_ROUTETST", uiType, uiSubType);
        }

        // false when the map has none yet
        public static bool GetDefaultRouteTST(GEOMAP geoMap, ref uint uiType, ref uint uiSubType)
        {
            string[] values = GetValues(geoMap, "ITI_ROUTETST");
            uiType = (uint)GetNumber(values, 0, 0);
            uiSubType = (uint)GetNumber(values, 1, 0);
            // A zero type or subtype counts as unset, which is also what an absent resource
            // yields.
            return uiType != 0 && uiSubType != 0;
        }

        // the reference time of the traffic patterns; false when none is set for the map
        public static bool GetTrafficInformations(GEOMAP geoMap, ref bool bEnable, ref bool bUseAsStart, ref bool bUseCurrentTime, ref DateTime dtTime)
        {
            string[] values = GetValues(geoMap, "ITI_TRAFFIC");
            // With fewer than four values every ref argument keeps what the caller passed, so
            // callers supply their own defaults.
            if (values.Length < 4)
                return false;
            bEnable = GetNumber(values, 0, 0) != 0;
            // The use-as-start and current-time flags default to true when their text does not
            // parse.
            bUseAsStart = GetNumber(values, 1, 1) != 0;
            bUseCurrentTime = GetNumber(values, 2, 1) != 0;
            // buttonOK_Click writes the time in the sortable "s" format; a time that does not
            // parse falls back to now, and the method still returns true.
            if (!DateTime.TryParse(values[3], CultureInfo.InvariantCulture, DateTimeStyles.None, out dtTime))
                dtTime = DateTime.Now;
            return true;
        }

        public static bool IsSpeedMultiplierUsed(GEOMAP geoMap)
        {
            // Only the first value of ITI_SPEEDMULT is the on/off flag; GetSpeedMultipier reads
            // the rest of the same string.
            return GetNumber(GetValues(geoMap, "ITI_SPEEDMULT"), 0, 0) != 0;
        }

        // speed of each link level in percent of its own speed
        public static SpeedMultiplierInfos GetSpeedMultipier(GEOMAP geoMap)
        {
            string[] values = GetValues(geoMap, "ITI_SPEEDMULT");
            SpeedMultiplierInfos infos = new SpeedMultiplierInfos();
            infos.Initialize();
            // The layout after the flag is: unique flag, unique percent, then levels 1 to 5; each
            // missing percent reads as 100, the level's own speed.
            infos.bUnique = GetNumber(values, 1, 0) != 0;
            infos.sUniquePercent = (short)GetNumber(values, 2, 100);
            infos.sPercent1 = (short)GetNumber(values, 3, 100);
            infos.sPercent2 = (short)GetNumber(values, 4, 100);
            infos.sPercent3 = (short)GetNumber(values, 5, 100);
            infos.sPercent4 = (short)GetNumber(values, 6, 100);
            infos.sPercent5 = (short)GetNumber(values, 7, 100);
            return infos;
        }

        // the swap file of the graphs, its size in MB, and whether graphs are kept in memory
        public static void GetDefaultSwap(ref string strSwapPath, ref int nSwapSize, ref bool bKeepInMemory)
        {
            // The path is read but the dialog has no control for it, and SetDefaultSwap does not
            // write it.
            Api.GetStringParam(ParamSection, "SwapPath", out strSwapPath, "");
            nSwapSize = Api.GetLongParam(ParamSection, "SwapSize", 0);
            bKeepInMemory = Api.GetBooleanParam(ParamSection, "KeepInMemory", 0);
        }

        public static void SetDefaultSwap(int nSwapSize, bool bKeepInMemory)
        {
            Api.WriteLongParam(ParamSection, "SwapSize", nSwapSize);
            // The host takes the boolean as a 0/1 ushort.
            Api.WriteBooleanParam(ParamSection, "KeepInMemory", (ushort)(bKeepInMemory ? 1 : 0));
        }

        #endregion

        /// <summary>
        /// NumericUpDown throws when Value is set outside its Minimum/Maximum, so every stored
        /// number is clamped into the control's range first.
        /// </summary>
        private void LoadParameters()
        {
            string strSwapPath = "";
            int nSwapSize = 0;
            bool bKeepInMemory = false;
            int lSnapSpeed = 0;
            UInt16 usSnapSpeedUnit = 0;
            // These starting values are what the traffic controls show when the map has no
            // ITI_TRAFFIC, since GetTrafficInformations then leaves them untouched.
            bool bEnable = false, bUseAsStart = true, bUseCurrentTime = true;
            DateTime dtTime = DateTime.Now;

            textSnapDistance.Text = GetDefaultSnapDistance(m_geoMap).ToString(CultureInfo.InvariantCulture);
            // A stored level of 9 shows as 5, and 0 shows as 1.
            numericLogicalLevel.Value = Math.Max(1, Math.Min(5, GetDefaultLogicalLevel(m_geoMap)));
            // Any stored kind other than DISTANCE, including unknown numbers, shows as SPEED.
            comboTripKind.SelectedIndex = (GetDefaultTripKind(m_geoMap) == (ushort)KindOfTrip.DISTANCE) ? 0 : 1;
            GetDefaultSnapSpeed(m_geoMap, ref lSnapSpeed, ref usSnapSpeedUnit);
            textSnapSpeed.Text = lSnapSpeed.ToString();
            comboSnapSpeedUnit.SelectedIndex = (usSnapSpeedUnit == 1) ? 1 : 0;

            SpeedMultiplierInfos infos = GetSpeedMultipier(m_geoMap);
            checkSpeedMultiplier.Checked = IsSpeedMultiplierUsed(m_geoMap);
            checkUniquePercent.Checked = infos.bUnique;
            // Same order as numericPercents: unique percent first, then levels 1 to 5.
            short[] percents = { infos.sUniquePercent, infos.sPercent1, infos.sPercent2, infos.sPercent3, infos.sPercent4, infos.sPercent5 };
            for (int i = 0; i < numericPercents.Length; i++)
                numericPercents[i].Value = Math.Max(0, Math.Min(1000, (int)percents[i]));

            GetTrafficInformations(m_geoMap, ref bEnable, ref bUseAsStart, ref bUseCurrentTime, ref dtTime);
            checkTraffic.Checked = bEnable;
            checkUseAsStart.Checked = bUseAsStart;
            checkCurrentTime.Checked = bUseCurrentTime;
            pickerTime.Value = dtTime;

            GetDefaultSwap(ref strSwapPath, ref nSwapSize, ref bKeepInMemory);
            // Clamped to the box's 0..100000 range.
            numericSwapSize.Value = Math.Max(0, Math.Min(100000, nSwapSize));
            checkKeepInMemory.Checked = bKeepInMemory;
        }

        /// <summary>
        /// Checks come before any write: a snap distance that is not an invariant-culture number or
        /// is negative, or a snap speed that is not a positive integer, puts the focus on that box
        /// and leaves the dialog open with nothing saved.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            double dSnapDistance;
            int lSnapSpeed;
            if (!double.TryParse(textSnapDistance.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out dSnapDistance) || dSnapDistance < 0)
            {
                textSnapDistance.Focus();
                return;
            }
            if (!int.TryParse(textSnapSpeed.Text, out lSnapSpeed) || lSnapSpeed <= 0)
            {
                textSnapSpeed.Focus();
                return;
            }
            SetValues(m_geoMap, "ITI_SNAPDISTANCE", dSnapDistance);
            SetValues(m_geoMap, "ITI_LOGICALLEVEL", (int)numericLogicalLevel.Value);
            // Combo index 0 saves DISTANCE and index 1 saves SPEED, the reverse of the mapping in
            // LoadParameters.
            SetValues(m_geoMap, "ITI_TRIPKIND", comboTripKind.SelectedIndex == 0 ? (int)KindOfTrip.DISTANCE : (int)KindOfTrip.SPEED);
            // The unit is saved as the combo index, 0 for km/h or 1 for mph, which is what
            // GetDefaultSnapSpeed returns.
            SetValues(m_geoMap, "ITI_SNAPSPEED", lSnapSpeed, comboSnapSpeedUnit.SelectedIndex);
            SetValues(m_geoMap, "ITI_SPEEDMULT", checkSpeedMultiplier.Checked ? 1 : 0, checkUniquePercent.Checked ? 1 : 0,
                (int)numericPercents[0].Value, (int)numericPercents[1].Value, (int)numericPercents[2].Value,
                (int)numericPercents[3].Value, (int)numericPercents[4].Value, (int)numericPercents[5].Value);
            // The time is written in the sortable "s" format so GetTrafficInformations can parse
            // it back with the invariant culture.
            SetValues(m_geoMap, "ITI_TRAFFIC", checkTraffic.Checked ? 1 : 0, checkUseAsStart.Checked ? 1 : 0,
                checkCurrentTime.Checked ? 1 : 0, pickerTime.Value.ToString("s", CultureInfo.InvariantCulture));
            // Swap settings go to the host's parameters, so they apply beyond this map.
            SetDefaultSwap((int)numericSwapSize.Value, checkKeepInMemory.Checked);

            // the snap speed of a loaded graph follows the new setting
            if (s_gcAddon.GetGraphManager != null)
            {
                // Only a graph already loaded for this map is reset; with no graph manager, or no
                // graph for the map, nothing more is done.
                GraphProperties graphProperties = s_gcAddon.GetGraphManager.GetGraphFromMap(m_geoMap);
                if (graphProperties != null)
                    graphProperties.ResetSnapSpeed();
            }
            // Set last, after every write, because setting it closes the dialog.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Lays the controls out in a two-column table with labels from the add-on's resources; it
        /// runs from the constructor, so the add-on must already be attached.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager res = s_gcAddon.ResManager;
            TableLayoutPanel table = new TableLayoutPanel();
            table.ColumnCount = 2;
            table.Dock = DockStyle.Top;
            table.AutoSize = true;
            table.Padding = new Padding(8);

            textSnapDistance = new TextBox();
            textSnapDistance.Name = "textSnapDistance";
            numericLogicalLevel = new NumericUpDown();
            numericLogicalLevel.Name = "numericLogicalLevel";
            numericLogicalLevel.Minimum = 1;
            numericLogicalLevel.Maximum = 5;
            comboTripKind = new ComboBox();
            comboTripKind.Name = "comboTripKind";
            comboTripKind.DropDownStyle = ComboBoxStyle.DropDownList;
            comboTripKind.Items.AddRange(new object[] { res.GetString("IDS_TRIPKIND_SHORTEST"), res.GetString("IDS_TRIPKIND_FASTEST") });
            textSnapSpeed = new TextBox();
            textSnapSpeed.Name = "textSnapSpeed";
            comboSnapSpeedUnit = new ComboBox();
            comboSnapSpeedUnit.Name = "comboSnapSpeedUnit";
            comboSnapSpeedUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            comboSnapSpeedUnit.Items.AddRange(new object[] { "km/h", "mph" });
            checkSpeedMultiplier = new CheckBox();
            checkSpeedMultiplier.Name = "checkSpeedMultiplier";
            checkUniquePercent = new CheckBox();
            checkUniquePercent.Name = "checkUniquePercent";
            numericPercents = new NumericUpDown[6];
            checkTraffic = new CheckBox();
            checkTraffic.Name = "checkTraffic";
            checkUseAsStart = new CheckBox();
            checkUseAsStart.Name = "checkUseAsStart";
            checkCurrentTime = new CheckBox();
            checkCurrentTime.Name = "checkCurrentTime";
            pickerTime = new DateTimePicker();
            pickerTime.Name = "pickerTime";
            pickerTime.Format = DateTimePickerFormat.Custom;
            pickerTime.CustomFormat = "yyyy-MM-dd HH:mm";
            numericSwapSize = new NumericUpDown();
            numericSwapSize.Name = "numericSwapSize";
            numericSwapSize.Maximum = 100000;
            checkKeepInMemory = new CheckBox();
            checkKeepInMemory.Name = "checkKeepInMemory";

            AddRow(table, res.GetString("IDS_PARAM_SNAPDISTANCE"), textSnapDistance);
            AddRow(table, res.GetString("IDS_PARAM_LOGICALLEVEL"), numericLogicalLevel);
            AddRow(table, res.GetString("IDS_PARAM_TRIPKIND"), comboTripKind);
            AddRow(table, res.GetString("IDS_PARAM_SNAPSPEED"), textSnapSpeed);
            AddRow(table, "", comboSnapSpeedUnit);
            AddRow(table, res.GetString("IDS_PARAM_SPEEDMULTIPLIER"), checkSpeedMultiplier);
            AddRow(table, res.GetString("IDS_PARAM_UNIQUEPERCENT"), checkUniquePercent);
            for (int i = 0; i < numericPercents.Length; i++)
            {
                numericPercents[i] = new NumericUpDown();
                numericPercents[i].Name = "numericPercents" + i;
                numericPercents[i].Maximum = 1000;
                AddRow(table, (i == 0) ? res.GetString("IDS_PARAM_UNIQUEPERCENT") + " %" : res.GetString("IDS_PARAM_LEVEL") + " " + i + " %", numericPercents[i]);
            }
            AddRow(table, res.GetString("IDS_PARAM_TRAFFIC"), checkTraffic);
            AddRow(table, res.GetString("IDS_PARAM_USEASSTART"), checkUseAsStart);
            AddRow(table, res.GetString("IDS_PARAM_CURRENTTIME"), checkCurrentTime);
            AddRow(table, res.GetString("IDS_PARAM_TIME"), pickerTime);
            AddRow(table, res.GetString("IDS_PARAM_SWAPSIZE"), numericSwapSize);
            AddRow(table, res.GetString("IDS_PARAM_KEEPINMEMORY"), checkKeepInMemory);

            LayOutDialog(this, res, res.GetString("IDS_PARAMETERS_TITLE"), new Size(420, 560), table, new EventHandler(buttonOK_Click));
        }

        // the dialog's frame: its content above an OK and a Cancel button; OK closes the dialog
        // only through onOK, which sets DialogResult once its checks pass (under Mono, setting
        // DialogResult closes the dialog at once)
        internal static void LayOutDialog(Form dialog, System.Resources.ResourceManager res, string strTitle, Size clientSize, Control content, EventHandler onOK)
        {
            Button buttonOK = new Button();
            buttonOK.Name = "buttonOK";
            buttonOK.Text = res.GetString("IDS_OK");
            // OK has no DialogResult of its own, so a failed check in onOK keeps the dialog open.
            buttonOK.Click += onOK;
            Button buttonCancel = new Button();
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Text = res.GetString("IDS_CANCEL");
            // Cancel closes through its own DialogResult without any handler, so nothing is saved.
            buttonCancel.DialogResult = DialogResult.Cancel;
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 36;
            buttons.Controls.Add(buttonCancel);
            // With right-to-left flow the first control added sits rightmost, so Cancel ends up to
            // the right of OK.
            buttons.Controls.Add(buttonOK);

            dialog.Text = strTitle;
            dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
            dialog.MaximizeBox = false;
            dialog.MinimizeBox = false;
            dialog.ShowInTaskbar = false;
            dialog.StartPosition = FormStartPosition.CenterParent;
            // Enter triggers OK and Escape triggers Cancel.
            dialog.AcceptButton = buttonOK;
            dialog.CancelButton = buttonCancel;
            dialog.ClientSize = clientSize;
            dialog.Controls.Add(content);
            dialog.Controls.Add(buttons);
        }

        // a labelled control on its own row
        internal static void AddRow(TableLayoutPanel table, string strLabel, Control control)
        {
            Label label = new Label();
            label.Text = strLabel;
            label.AutoSize = true;
            label.Anchor = AnchorStyles.Left;
            control.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            // RowCount serves as the next free row and is then incremented, so rows appear in call
            // order, with the label in column 0 and the control in column 1.
            table.Controls.Add(label, 0, table.RowCount);
            table.Controls.Add(control, 1, table.RowCount);
            table.RowCount++;
        }
    }
}
