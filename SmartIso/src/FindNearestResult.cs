/*
 * Shows the objects of a nearest-object search in a modeless list view and keeps a host list of
 * the same objects for highlighting. FillResults builds both from the nearest items in the order
 * given. The host's redraws call DrawResults to flash the list, double clicks zoom on an object,
 * and closing the window deletes the list.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using TalviBex;
using ValtaVo.SmartIti;

namespace SmartIso
{
    /// <summary>
    /// Modeless list of the objects that FindNearest found, nearest first, with their road
    /// distance and time. A double click zooms on the object; while the window is visible the
    /// found objects are flashed after each redraw of their map.
    /// </summary>
    public class FindNearestResult : Form
    {
        private GCAddon m_gcAddon;
        private GEOMAP m_geoMap;
        private Graph m_graph;
        private ArrayList m_lstNearest;
        private FindNearestParameters m_fnParams;
        private GEOLIST m_lstResults;
        private ListView listResults;

        public FindNearestResult(GCAddon gcAddon, GEOMAP geoMap, Graph graph, ArrayList lstNearest, FindNearestParameters fnParams)
        {
            m_gcAddon = gcAddon;
            m_geoMap = geoMap;
            m_graph = graph;
            m_lstNearest = lstNearest;
            m_fnParams = fnParams;
            InitializeComponent();
            FillResults();
        }

        private void FillResults()
        {
            IXgoApi api = m_gcAddon.GetXgoApi();
            // One host list holds every object found, so one FlashList call shows them all.
            m_lstResults = api.CreateNewList(m_geoMap);
            foreach (NearestObjectItem item in m_lstNearest)
            {
                string strName = "";
                GEOOBJECTID objectID = new GEOOBJECTID();
                objectID.val = item.m_lObjectID;
                GEOOBJECT geoObject = api.GetObjectFromID(m_geoMap, objectID);
                // An object that can no longer be found still gets a row, with an empty name, but
                // is left out of the host list.
                if (geoObject.IsValid())
                {
                    api.GetFieldTextValue(m_geoMap, geoObject, m_fnParams.m_lDstNameFldID, out strName);
                    if (m_lstResults.IsValid())
                        api.AddObjectToList(m_geoMap, m_lstResults, geoObject);
                }
                ListViewItem row = new ListViewItem(strName);
                // costs: cm and 1/100 s
                row.SubItems.Add((item.m_lDistanceCost / 100000.0).ToString("0.000"));
                // A time cost of 367890 gives 3678 whole seconds, shown as 01:01:18.
                TimeSpan time = TimeSpan.FromSeconds(item.m_lTimeCost / 100);
                // Hours come from TotalHours, so a 26-hour trip shows 26 rather than wrapping to
                // 02.
                row.SubItems.Add(string.Format("{0:00}:{1:00}:{2:00}", (int)time.TotalHours, time.Minutes, time.Seconds));
                // A double click reads the object ID back from Tag.
                row.Tag = item.m_lObjectID;
                listResults.Items.Add(row);
            }
        }

        // called after each redraw of a map
        public void DrawResults(GEOMAP geoMap)
        {
            // Redraws of other maps are skipped, as is a host list that is not valid.
            if (geoMap.val == m_geoMap.val && m_lstResults.IsValid())
                m_gcAddon.GetXgoApi().FlashList(m_geoMap, m_lstResults, 1);
        }

        private void listResults_DoubleClick(object sender, EventArgs e)
        {
            if (listResults.SelectedItems.Count == 1)
            {
                GEOOBJECTID objectID = new GEOOBJECTID();
                objectID.val = (int)listResults.SelectedItems[0].Tag;
                GEOOBJECT geoObject = m_gcAddon.GetXgoApi().GetObjectFromID(m_geoMap, objectID);
                // Only a lone selected row zooms, and an object deleted since the search is
                // skipped.
                if (geoObject.IsValid())
                    m_gcAddon.GetXgoApi().ZoomOnObject(m_geoMap, geoObject);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Deleting the list here ties its lifetime to the window's.
            if (m_lstResults.IsValid())
                m_gcAddon.GetXgoApi().DeleteList(m_geoMap, m_lstResults);
            m_lstResults.val = 0;
            base.OnFormClosed(e);
        }

        private void InitializeComponent()
        {
            System.Resources.ResourceManager res = m_gcAddon.ResManager;
            listResults = new ListView();
            listResults.Name = "listResults";
            listResults.View = View.Details;
            listResults.FullRowSelect = true;
            listResults.Dock = DockStyle.Fill;
            listResults.Columns.Add(res.GetString("IDS_MATRIX_HEADER_STOP"), 180);
            listResults.Columns.Add(res.GetString("IDS_MATRIX_HEADER_DISTANCE") + " (km)", 100);
            listResults.Columns.Add(res.GetString("IDS_MATRIX_HEADER_TIME"), 90);
            listResults.DoubleClick += new EventHandler(listResults_DoubleClick);
            Text = res.GetString("IDS_SITI_FINDNEAREST");
            ShowInTaskbar = false;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ClientSize = new Size(390, 240);
            Controls.Add(listResults);
        }
    }
}
