/*
 * Integration tests that drive the VelviVia class-list and filter controls against a real map
 * opened through the native Xgo32 host. Each test instance writes MapText to a temp file with a
 * unique name, opens the map in the constructor, and closes the map and deletes the file in
 * Dispose, so no two tests share a map. The class-list tests select type/subtype pairs and read
 * them back. The filter test passes the chosen list to a native iterator. The last test clicks
 * inside the host's control window through GCNetCtrl and checks that SelectionChanged fires.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using TalviBex;
using VelviVia;
using Xunit;

namespace VelviVia.Tests
{
    public class ControlsTests : IDisposable
    {
        // Roads (lines) 1/1 and 1/2, Shops: bakeries (points) 2/1 and malls (polygons) 2/2;
        // list 1 holds the bakery, list 2 is empty.
        private const string MapText =
            "map\tDemo\t6\t0\t1000\t1\t1\t16777215\t0\t0\t1000\t1000\n" +
            "type\t1\tRoads\n" +
            "subtype\t1\t1\t2\tMain roads\n" +
            "subtype\t1\t2\t2\tPaths\n" +
            "type\t2\tShops\n" +
            "subtype\t2\t1\t1\tBakeries\n" +
            "subtype\t2\t2\t4\tMalls\n" +
            "object\t1\t2\t1\t10,10\t2=Bread\n" +
            "object\t2\t1\t1\t0,0 100,0\t2=High Street\n" +
            "list\t1\tShops to visit\t1\n" +
            "list\t2\tNothing yet\t\n";

        [DllImport("Xgo32.dll")]
        private static extern int XgoHost_OpenMap(string path);
        [DllImport("Xgo32.dll")]
        private static extern int XgoCloseMap(int map);
        [DllImport("Xgo32.dll")]
        private static extern int XgoIterator_Create(int map, ushort kind, int id);
        [DllImport("Xgo32.dll")]
        private static extern int XgoIterator_GetCount(int iterator);
        [DllImport("Xgo32.dll")]
        private static extern int XgoIterator_Destroy(int iterator);
        // The user's click in the host's control window.
        [DllImport("GCNetCtrl.dll")]
        private static extern int GCNetCtrl_GetNextControl(int hWndPrevious);
        [DllImport("GCNetCtrl.dll")]
        private static extern int GCNetCtrl_ClickItem(int hWnd, int index);

        /// <summary>
        /// The GUID makes the name unique for each test instance, so repeated or parallel runs do
        /// not write to the same file.
        /// </summary>
        private readonly string m_fileName;
        private readonly GEOMAP m_map;

        public ControlsTests()
        {
            m_fileName = Path.Combine(Path.GetTempPath(), "velvivia-" + Guid.NewGuid().ToString("N") + ".map");
            File.WriteAllText(m_fileName, MapText);
            m_map.val = XgoHost_OpenMap(m_fileName);
            // A zero handle means the host could not open the file, and the test stops here rather
            // than running against no map.
            Assert.NotEqual(0, m_map.val);
        }

        public void Dispose()
        {
            // xUnit disposes each test class instance, so this runs after every test; the map is
            // closed before its file is removed.
            XgoCloseMap(m_map.val);
            File.Delete(m_fileName);
        }

        [Fact]
        public void ClassListKeepsThePickedPairOfTheMap()
        {
            using (GCClassList classList = new GCClassList())
            {
                classList.InitSingleTypeSubType(m_map);
                classList.SelectItem(2, 1);
                GEOTSTFNODE node = classList.GetCurSel();
                Assert.Equal(2, node.Type);
                Assert.Equal(1, node.SubType);
                // A pair the map does not have leaves the selection as it was.
                classList.SelectItem(7, 7);
                node = classList.GetCurSel();
                Assert.Equal(2, node.Type);
                Assert.Equal(1, node.SubType);
            }
        }

        [Fact]
        public void ClassListFilterKeepsOnlySubtypesOfItsKinds()
        {
            using (GCClassCombo classCombo = new GCClassCombo())
            {
                classCombo.Init(m_map, GCClassList.TSTF_OPTIONS.TypesSubtypes, GCClassList.TSTF_FILTER.Point, false);
                classCombo.SelectItem(1, 1);
                // Roads are lines, so under the Point filter the pair 1/1 is not listed, and the
                // test expects a zero type rather than a road.
                Assert.Equal(0, classCombo.GetCurSel().Type);
                classCombo.SelectItem(2, 1);
                // Bakeries are points, so they stay selectable under the filter.
                Assert.Equal(1, classCombo.GetCurSel().SubType);
            }
        }

        [Fact]
        public void ClassListInitWithoutFilterAfterOneWithFilter_ListsEveryKindAgain()
        {
            using (GCClassCombo classCombo = new GCClassCombo())
            {
                classCombo.Init(m_map, GCClassList.TSTF_OPTIONS.TypesSubtypes, GCClassList.TSTF_FILTER.Point, false);
                // Initialising again without a filter must drop the Point filter set by the
                // previous Init, which is why road 1/1 can be selected afterwards.
                classCombo.InitSingleTypeSubType(m_map);
                classCombo.SelectItem(1, 1);
                Assert.Equal(1, classCombo.GetCurSel().Type);
            }
        }

        [Fact]
        public void FilterHandsTheChosenListToTheIterator()
        {
            using (GCFilterCombo filter = new GCFilterCombo())
            {
                filter.Init(m_map, GCFilter.FILTERCTL_FLAGS.FCF_DISPLAYALL | GCFilter.FILTERCTL_FLAGS.FCF_DISPACTIVES);
                filter.Select(FILTER_KIND.FCF_LIST, 1);
                FILTER_KIND kind = FILTER_KIND.NOOBJECTS;
                int id = 0;
                // A selection made with FCF_LIST comes back as FILTER_KIND.LISTS with the same ID,
                // and the iterator takes that kind and ID.
                filter.GetSelected(ref kind, ref id);
                Assert.Equal(FILTER_KIND.LISTS, kind);
                Assert.Equal(1, id);
                int iterator = XgoIterator_Create(m_map.val, (ushort)kind, id);
                // List 1 in MapText holds one object, the bakery, so the iterator built from the
                // filter's choice counts exactly 1.
                Assert.Equal(1, XgoIterator_GetCount(iterator));
                XgoIterator_Destroy(iterator);
            }
        }

        [Fact]
        public void ClickInTheHostWindowRaisesSelectionChanged()
        {
            using (GCClassList classList = new GCClassList())
            {
                classList.InitSingleTypeSubType(m_map);
                object sender = null;
                classList.SelectionChanged += delegate(object s) { sender = s; };
                // The newest window is this control's; its fourth item is Shops/Bakeries.
                int hWnd = 0;
                // GetNextControl is walked from 0 until it returns 0, keeping the last non-zero
                // handle; if no window exists, hWnd stays 0.
                for (int next = GCNetCtrl_GetNextControl(0); next != 0; next = GCNetCtrl_GetNextControl(next))
                {
                    hWnd = next;
                }
                GCNetCtrl_ClickItem(hWnd, 4);
                // The handler stores the sender it receives, so this checks both that the event
                // fired and that this list raised it.
                Assert.Same(classList, sender);
                Assert.Equal(1, classList.GetCurSel().SubType);
            }
        }
    }
}
