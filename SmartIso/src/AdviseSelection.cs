/*
 * A modal choice between replacing the stops and appending to them; Replace is checked at the
 * start.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SmartIso
{
    /// <summary>
    /// Asks whether new stops replace the existing stop list or are appended to it.
    /// </summary>
    public class AdviseSelection : Form
    {
        private RadioButton radioReplace;
        private RadioButton radioAppend;

        public AdviseSelection()
        {
            InitializeComponent();
        }

        // true when the new stops are appended to the previous ones
        public bool UsePrevious()
        {
            // Read after ShowDialog; the two radio buttons share one form, so exactly one is
            // checked.
            return radioAppend.Checked;
        }

        private void InitializeComponent()
        {
            System.Resources.ResourceManager res = new System.Resources.ResourceManager("SmartIso.Resources.SmartIso", typeof(AdviseSelection).Assembly);
            Label label = new Label();
            label.Text = res.GetString("IDS_ADVISE_SELECTION");
            label.SetBounds(12, 12, 300, 32);
            radioReplace = new RadioButton();
            radioReplace.Name = "radioReplace";
            radioReplace.Text = res.GetString("IDS_ADVISE_REPLACE");
            radioReplace.SetBounds(24, 48, 280, 24);
            radioReplace.Checked = true;
            radioAppend = new RadioButton();
            radioAppend.Name = "radioAppend";
            radioAppend.Text = res.GetString("IDS_ADVISE_APPEND");
            radioAppend.SetBounds(24, 74, 280, 24);
            Button buttonOK = new Button();
            buttonOK.Name = "buttonOK";
            buttonOK.Text = res.GetString("IDS_OK");
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.SetBounds(148, 108, 75, 26);
            Button buttonCancel = new Button();
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Text = res.GetString("IDS_CANCEL");
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(232, 108, 75, 26);

            Text = res.GetString("IDS_SITI_STOP");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            ClientSize = new Size(320, 146);
            Controls.AddRange(new Control[] { label, radioReplace, radioAppend, buttonOK, buttonCancel });
        }
    }
}
