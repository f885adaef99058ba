/*
 * Lets the user pick the shortest or the fastest route before a computation. The constructor
 * presets the radio buttons from the map's default trip kind, and TripMode turns the choice into a
 * cost mode once the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SmartIso
{
    /// <summary>
    /// Asks the kind of trip of a route computation: the shortest (cost mode 1) or the fastest
    /// (cost mode 2, or the map's profile); it starts on the map's default trip kind.
    /// </summary>
    public class ComputationParametersDlg : Form
    {
        private GCAddon m_gcAddon;
        private GraphProperties m_graphProperties;
        private RadioButton radioShortest;
        private RadioButton radioFastest;

        public ComputationParametersDlg(GCAddon gcAddon, GraphProperties graphProperties)
        {
            m_gcAddon = gcAddon;
            m_graphProperties = graphProperties;
            InitializeComponent();
            // Any default other than DISTANCE, SPEED included, starts on the fastest choice.
            if (GlobalParametersDlg.GetDefaultTripKind(graphProperties.GeoMap) == (ushort)GlobalParametersDlg.KindOfTrip.DISTANCE)
                radioShortest.Checked = true;
            else
                radioFastest.Checked = true;
        }

        // the cost mode chosen
        public ushort TripMode
        {
            get { return radioShortest.Checked ? (ushort)GlobalParametersDlg.KindOfTrip.DISTANCE : (ushort)GlobalParametersDlg.KindOfTrip.SPEED; }
        }

        private void buttonParameters_Click(object sender, EventArgs e)
        {
            // Opens the global parameters modally; the radio choice made here is left as it was.
            GlobalParametersDlg globalParamDlg = new GlobalParametersDlg(m_graphProperties.GeoMap);
            globalParamDlg.ShowDialog();
        }

        private void InitializeComponent()
        {
            System.Resources.ResourceManager res = m_gcAddon.ResManager;
            radioShortest = new RadioButton();
            radioShortest.Name = "radioShortest";
            radioShortest.Text = res.GetString("IDS_TRIPKIND_SHORTEST");
            radioShortest.SetBounds(16, 12, 260, 24);
            radioFastest = new RadioButton();
            radioFastest.Name = "radioFastest";
            radioFastest.Text = res.GetString("IDS_TRIPKIND_FASTEST");
            radioFastest.SetBounds(16, 38, 260, 24);
            Button buttonParameters = new Button();
            buttonParameters.Name = "buttonParameters";
            buttonParameters.Text = res.GetString("IDS_SITI_PARAMETERS");
            buttonParameters.SetBounds(12, 76, 90, 26);
            buttonParameters.Click += new EventHandler(buttonParameters_Click);
            Button buttonOK = new Button();
            buttonOK.Name = "buttonOK";
            buttonOK.Text = res.GetString("IDS_OK");
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.SetBounds(120, 76, 75, 26);
            Button buttonCancel = new Button();
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Text = res.GetString("IDS_CANCEL");
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(204, 76, 75, 26);

            Text = res.GetString("IDS_SITI_CALCULATE");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            ClientSize = new Size(292, 114);
            Controls.AddRange(new Control[] { radioShortest, radioFastest, buttonParameters, buttonOK, buttonCancel });
        }
    }
}
