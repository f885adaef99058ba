/*
 * Shows the last trip as read-only monospace text. The constructor builds the text once from the
 * graph's queue of legs: each leg gets a header line with its km and minutes, then the XML of a
 * route sheet built from that leg's results. Closing the form calls FreeRoadMap on the shared
 * graph properties.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TalviBex;
using ValtaVo.SmartIti;

namespace SmartIso
{
    /// <summary>
    /// Modeless route sheet of the last trip: every leg from its start to its arrival, with the
    /// engine's route sheet of each. Closing it tells the graph that no sheet is shown.
    /// </summary>
    public class RouteSheetDlg : Form
    {
        private GraphProperties m_graphProperties;
        private GCAddon m_gcAddon;
        private TextBox textSheet;

        public RouteSheetDlg(GraphProperties graphProperties, GCAddon gcAddon)
        {
            m_graphProperties = graphProperties;
            m_gcAddon = gcAddon;
            // The fields must be set first, because InitializeComponent reads m_gcAddon for the
            // title and BuildSheet writes into the textSheet it creates.
            InitializeComponent();
            textSheet.Text = BuildSheet();
        }

        // the text of the sheet: one block per leg
        private string BuildSheet()
        {
            StringBuilder text = new StringBuilder();
            Queue legs = m_graphProperties.TripResults;
            if (legs == null)
                return "";
            ItiMode distance = new ItiMode((ushort)GlobalParametersDlg.KindOfTrip.DISTANCE);
            ItiMode time = new ItiMode((ushort)GlobalParametersDlg.KindOfTrip.SPEED);
            foreach (SessionProperties leg in legs)
            {
                if (leg.Results == null)
                    continue;
                int lDistance = leg.GetCost(distance);
                int lTime = leg.GetCost(time);
                // Costs are in cm and 1/100 s, so 250000 shows as 2.500 km and 90000 as 15.0 min.
                text.AppendFormat("{0} -> {1}: {2:0.000} km, {3:0.0} min\r\n", leg.Results.StartName, leg.Results.ArrivalName,
                    lDistance / 100000.0, lTime / 6000.0);
                using (RouteSheet sheet = new RouteSheet(leg.Graph))
                {
                    // The && chain stops at the first failed step, and such a leg keeps only its
                    // header line.
                    if (sheet.AddStartPoint(leg.Results.CoordStart, leg.Results.StartName, 0) &&
                        sheet.AddSubRoute(leg.RouteResults, leg.Results.CoordArrival, leg.Results.ArrivalName, 0) &&
                        sheet.Build(new RouteSheetParameters()))
                    {
                        // A multiline TextBox breaks lines only at CRLF, so the sheet's bare LF
                        // breaks are widened below.
                        string strXml = sheet.GetXMLString();
                        if (strXml != null)
                            text.Append(strXml.Replace("\n", "\r\n"));
                    }
                }
                text.Append("\r\n");
            }
            return text.ToString();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            m_graphProperties.FreeRoadMap();
            base.OnFormClosed(e);
        }

        private void InitializeComponent()
        {
            textSheet = new TextBox();
            textSheet.Name = "textSheet";
            textSheet.Multiline = true;
            textSheet.ReadOnly = true;
            textSheet.ScrollBars = ScrollBars.Both;
            textSheet.WordWrap = false;
            textSheet.Dock = DockStyle.Fill;
            textSheet.Font = new Font(FontFamily.GenericMonospace, 9f);
            Text = m_gcAddon.ResManager.GetString("IDS_SITI_ROUTESHEET");
            ShowInTaskbar = false;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ClientSize = new Size(520, 400);
            Controls.Add(textSheet);
        }
    }
}
