/*
 * Adds a menu-driven exporter to the host mapping application that writes the current map to a
 * zipped KML (.kmz) file and can open it in an external viewer. When a map becomes active, its
 * stored export settings are loaded into the settings form. DispatchExport then writes in a fixed
 * order: the KML header, one style per subtype (saving point symbols as PNG icons), an optional
 * ground-overlay image, an optional location rectangle, the selected objects grouped into type and
 * subtype folders, and the footer. Side files and the KML itself are collected in m_fileList,
 * zipped into the export path and then deleted. Object coordinates go through a shared reverse
 * projection that converts map units to degrees and advances the host's progress counter, and a
 * cancellation there unwinds the object export.
 */
#region Using directives

using System;
using System.Collections;
using System.Diagnostics;
using System.Text;
using TalviBex;
using TalteVel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Web;
using ICSharpCode.SharpZipLib.Zip;

#endregion

namespace GEExporter
{
    /// <summary>
    /// Host add-in driven by the base class through Initialize, OnActivateMap, OnSelectMenu and
    /// Close. Successive exports reuse the same file list, projection context and per-object flag
    /// held in the fields below.
    /// </summary>
    public class GCAddon : defAddon
    {
        /// <summary>
        /// Holds every export option and the export path. OnActivateMap fills it from the map's
        /// stored settings, and every step of an export reads it.
        /// </summary>
        internal SettingsForm m_settingsForm;
        /// <summary>
        /// Paths of the files that go into the .kmz: icon PNGs and the overlay JPG are added while
        /// writing, and DispatchExport adds the KML itself last. CreateKMZFile zips every entry,
        /// deletes it and empties the list.
        /// </summary>
        private ArrayList m_fileList;
        /// <summary>
        /// When true, DispatchExport skips the success message box after an export that does not
        /// launch the viewer.
        /// </summary>
        internal bool m_bExportFilterMode;
        /// <summary>
        /// Set in GeneratePlacemarks for the object being written (not 3D, or altitude 0xFFFF) and
        /// read by the line and polygon writers, so it must be set before they are called for that
        /// object.
        /// </summary>
        private bool m_bIsObject2DOrZNotSet;

        /// <summary>
        /// Used by getNSEW to get the pixel size of the map window.
        /// </summary>
        [DllImport("user32.dll")]
        static extern bool GetClientRect(System.IntPtr hWnd, ref Rectangle lpRect);

        /// <summary>
        /// Writes the map with the given handle to an image file; ExportMapAsImage uses it for the
        /// overlay JPG.
        /// </summary>
        [DllImport("xgo.dll")]
        static extern bool XgoMap_SaveAsImage(int map, string file, int iRect, int flags, int colordepth);

        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Used by ToLongPathName to expand the temporary folder path before it becomes the default
        /// export path.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern uint GetLongPathName(
         [MarshalAs(UnmanagedType.LPTStr)] string lpszShortPath,
         [MarshalAs(UnmanagedType.LPTStr)] StringBuilder lpszLongPath,
         uint cchBuffer);

        /// <summary>
        /// Formats every coordinate and bound with a dot as the decimal separator, as KML needs,
        /// whatever the user's regional settings.
        /// </summary>
        private System.Globalization.CultureInfo m_ci = new System.Globalization.CultureInfo("en-US");
        /// <summary>
        /// Used in ConvertToLatLong and getNSEW to turn the reverse projection's radians into
        /// degrees via 180/pi.
        /// </summary>
        private const double pi = 3.1415926538;

        /// <summary>
        /// Iterator kind and ID passed to every Iterator_Create call. Together they choose which
        /// map objects are counted and exported; the default is all objects.
        /// </summary>
        internal int m_iIteratorKind = (int)ITERATOR_KIND.ALLOBJECTS;
        internal int m_iIteratorID = -1;
        /// <summary>
        /// Scratch projection record reused and overwritten by every ConvertToLatLong call.
        /// </summary>
        private GEOPROJECTION m_xProj = new GEOPROJECTION();
        /// <summary>
        /// Projection context for the current map. It is rebuilt in OnActivateMap and at the start
        /// of every DispatchExport, each time after the previous one is destroyed.
        /// </summary>
        private GEOPROJECTIONINFO m_xProjInfo = new GEOPROJECTIONINFO();

        /// <summary>
        /// Source of every user-visible message and menu label.
        /// </summary>
        ResourceManager m_resManager = new ResourceManager("GEExporter.StringResources", Assembly.GetExecutingAssembly());

        /// <summary>
        /// Menu item IDs: the values are passed to Menu_InsertItem and come back to OnSelectMenu as
        /// lMenuID.
        /// </summary>
        private enum EXPORT_MENUID : int
        {
            GoogleExport = 1040,
            Export = 45,
            Locate = 46,
            Settings = 47
        }

        /// <summary>
        /// Creates the settings form up front, so OnActivateMap and the export can fill and read it
        /// before the user ever opens it.
        /// </summary>
        public GCAddon()
        {
            m_settingsForm = new SettingsForm(GetXgoApi());
            m_fileList = new ArrayList();
        }

        /// <summary>
        /// Registers the export filter with this add-in and builds the menu. A drop-down item is
        /// inserted after ID 44, then Export after it, then Settings after Export with a separator
        /// on top. Each insert anchors on the ID returned by the previous one. Returns 1.
        /// </summary>
        public override int Initialize()
        {
            int ret = 1;
            GEExportFilter gcexportFilter = new GEExportFilter(this);
            this.RegisterExportFilter(gcexportFilter);

            IXgoApi api = GetXgoApi();
            // The menu inserts below go into the menu selected here.
            api.Menu_SetCurrent((int)GEOMENU.MENU_INSERTREPORT);

            int iLast = 44;

            int iCurrId = Menu_InsertItem(m_resManager.GetString("IDS_MENU_GE"), iLast, (int)EXPORT_MENUID.GoogleExport, MENU_ITEM_STYLE.MENU_ITEM_SEPARATOR_OPAQUE | MENU_ITEM_STYLE.MENU_ITEM_DROPDOWN_MENU);
            api.Menu_ShowItem(0, (uint)iCurrId, false);

            iCurrId = Menu_InsertItem(m_resManager.GetString("IDS_MENU_EXPORT"), iCurrId, (int)EXPORT_MENUID.Export);
            api.Menu_ShowItem(0, (uint)iCurrId, false);

            iCurrId = Menu_InsertItem(m_resManager.GetString("IDS_MENU_SETTINGS"), iCurrId, (int)EXPORT_MENUID.Settings, MENU_ITEM_STYLE.MENU_ITEM_SEPARATOR_TOP);
            api.Menu_ShowItem(0, (uint)iCurrId, false);

            return ret;
        }

        /// <summary>
        /// Expands a short (8.3) path to its long form through a 256-character buffer.
        /// </summary>
        public static string ToLongPathName(string shortName)
        {
            StringBuilder longName = new StringBuilder(256);
            uint cchBuffer = (uint)longName.Capacity;
            GetLongPathName(shortName, longName, cchBuffer);
            return longName.ToString();
        }

        /// <summary>
        /// Runs when a map becomes active: rebuilds the projection context and loads that map's
        /// stored export settings into the settings form. For most options, only a stored value
        /// equal to Boolean.TrueString ("True") turns the option on; any other value leaves the
        /// form's current value as it is.
        /// </summary>
        public override void OnActivateMap(GEOMAP gcMapID)
        {
            IXgoApi api = GetXgoApi();
            api.Projection_Destroy(m_xProjInfo);
            m_xProjInfo = api.StartMapProjection(api.GetCurrentMapID());

            string sSaveAsName = "";

            api.GetCurrentMapID();

            sSaveAsName = api.GetStrResource(api.GetCurrentMapID(), "EXX", "ExportPathGE");
            string sFile = api.GetStrResource(api.GetCurrentMapID(), "EXY", "ExportFileGE");
            // Falls back to gc.kmz in the temporary folder when no path is stored or the stored
            // folder does not exist. Otherwise the stored file name is appended to the stored
            // folder, so C:\Out plus map.kmz gives C:\Out\map.kmz.
            if (sSaveAsName == "" || sSaveAsName == null)
            {
                sSaveAsName = System.IO.Path.GetTempPath();
                sSaveAsName = ToLongPathName(sSaveAsName) + "gc.kmz";
            }
            else
            {
                if (System.IO.Directory.Exists(sSaveAsName))
                {
                      sSaveAsName = sSaveAsName + "\\" + sFile;
                }
                else
                {
                    sSaveAsName = System.IO.Path.GetTempPath();
                    sSaveAsName = ToLongPathName(sSaveAsName) + "gc.kmz";
                }
            }
            m_settingsForm.ExportPath = sSaveAsName;

            int ID;
            string sImage;
            // Image mode is offered only when the map's projection ID is 12. For any other ID it
            // is switched off and disabled, and a stored True for image mode is applied only for
            // ID 12.
            if (api.Projection_GetIDFromMap(api.GetCurrentMapID(), out ID))
            {
                sImage = api.GetStrResource(api.GetCurrentMapID(), "EMI", "rsImageMode");
                if (ID != 12) //Projection Geos84
                {
                    m_settingsForm.IsModeImage = false;
                    m_settingsForm.EnableImage = false;
                }
                else
                {
                    m_settingsForm.EnableImage = true;
                    if (sImage == Boolean.TrueString)
                    {
                        m_settingsForm.IsModeImage = true;
                    }
                }

                // Ensures at least one export mode is on: when none is, location mode is chosen.
                if (!m_settingsForm.IsModeObject && !m_settingsForm.IsModeLocation && !m_settingsForm.IsModeImage)
                {
                    m_settingsForm.IsModeLocation = true;
                }
            }
            else
            {
                MessageBox.Show(m_resManager.GetString("IDS_ERR_GETTING_PROJECTION"));
            }
            // Location mode can still be switched on by its stored setting even when the
            // projection lookup failed.
            string sLocation = api.GetStrResource(api.GetCurrentMapID(), "EML", "rsLocationMode");
            if (sLocation == Boolean.TrueString)
            {
                m_settingsForm.IsModeLocation = true;
            }

            string sOpenEarth = api.GetStrResource(api.GetCurrentMapID(), "OGE", "rsOpenEarth");
            if (sOpenEarth == Boolean.TrueString)
            {
                m_settingsForm.IsGELaunchChecked = true;
            }

            string sEarthPath = "";
            // Looks up the shell open command registered for the .kmz file class. If the key is
            // missing, GEPath ends up as an empty string.
            Microsoft.Win32.RegistryKey excQuery = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"Google Earth.kmzfile\shell\Open\command", false);
            if (excQuery != null)
            {
                sEarthPath = excQuery.GetValue("").ToString();
                sEarthPath.Trim();
                // Strips the trailing "%1" argument together with the character before it, then
                // the surrounding quotes. For example, "C:\V\app.exe" "%1" becomes "C:\V\app.exe"
                // and then C:\V\app.exe.
                if (sEarthPath.EndsWith("\"%1\""))
                {
                    sEarthPath = sEarthPath.Remove(sEarthPath.IndexOf("\"%1\"") - 1);
                }
                sEarthPath = sEarthPath.Trim(new char[] { '\"' });
            }
            m_settingsForm.GEPath = sEarthPath;

            // The 3D and extrude options are read here and later decide whether placemarks get
            // heights, extrude and altitudeMode.
            string s3D = api.GetStrResource(api.GetCurrentMapID(), "TTD", "ThreeD");
            if (s3D == Boolean.TrueString)
            {
                m_settingsForm.Mode3D = true;
            }
            string sX = api.GetStrResource(api.GetCurrentMapID(), "MEX", "ExtrudeOpt");
            if (sX == Boolean.TrueString)
            {
                m_settingsForm.Extrude = true;
            }
            // Height interpretation is one of two choices. A stored True sets IsZCntHeight, which
            // the writers emit as relativeToGround; anything else sets IsZAltitude, which is
            // emitted as absolute.
            string sZH = api.GetStrResource(api.GetCurrentMapID(), "ZHT", "ZCntHeight");
            if (sZH == Boolean.TrueString)
            {
                m_settingsForm.IsZCntHeight = true;
            }
            else
            {
                m_settingsForm.IsZAltitude = true;
            }
        }

        /// <summary>
        /// Handles the two actionable menu items: Settings opens the form modally and Export runs
        /// DispatchExport, both returning true. Every other ID, including the drop-down parent,
        /// returns false.
        /// </summary>
        public override bool OnSelectMenu(ushort lMenuID)
        {
            bool bRes = false;
            IXgoApi api = GetXgoApi();

            GEOMAP iMapID = api.GetCurrentMapID();
            switch ((EXPORT_MENUID)lMenuID)
            {
                case EXPORT_MENUID.Settings:
                    m_settingsForm.ShowDialog();
                     bRes = true;
                    break;
                case EXPORT_MENUID.Export:
                    DispatchExport();
                    bRes = true;
                    break;
            }
            return bRes;
        }

        /// <summary>
        /// Encodes text for KML element content and attribute values. HttpUtility.HtmlEncode
        /// escapes markup characters, then every character above 127 becomes a numeric reference,
        /// so é becomes &amp;#233;. The builder starts at 110% of the input length as a size
        /// estimate.
        /// </summary>
        public static string HtmlEncode(string text)
        {
            char[] chars = HttpUtility.HtmlEncode(text).ToCharArray();
            StringBuilder result = new StringBuilder(text.Length + (int)(text.Length * 0.1));

            foreach (char c in chars)
            {
                int value = Convert.ToInt32(c);
                if (value > 127)
                    result.AppendFormat("&#{0};", value);
                else
                    result.Append(c);
            }

            return result.ToString();
        }

        /// <summary>
        /// Adds a rectangle placemark outlining the visible map area, named from the location
        /// prefix resource followed by the map name.
        /// </summary>
        private void ExportLocation()
        {
            IXgoApi api = GetXgoApi();

            string strPrefix = m_resManager.GetString("IDS_LOCATION_PREFIX");
            string sName;
            api.GetMapName(api.GetCurrentMapID(), out sName);

            strPrefix = strPrefix + sName;
            double dNorth, dSouth, dEast, dWest;
            getNSEW(out dNorth, out dSouth, out dEast, out dWest);
            // Appends to the KML that GenerateKMLHeadForExport created. The rectangle uses the
            // GCLocationSquare style written by GenerateStylesForEachSubclass, so both must run
            // first.
            bool bRes = GenerateKMLForLocationExport(GetKMLFilePath(m_settingsForm.ExportPath), strPrefix, dNorth, dSouth, dEast, dWest);
            if (!bRes)
            {
                MessageBox.Show(m_resManager.GetString("IDS_ERR_KMLGENERATION"));
            }
        }
        /// <summary>
        /// Runs one full export. bRes is inverted: false means the object export succeeded or was
        /// not requested. True means it failed, was cancelled, was declined, or found no objects
        /// while no other mode was on. Only while bRes stays false is the viewer launched or the
        /// success message shown, and when it is true the finished .kmz is deleted. Any exception
        /// is shown in a message box and ends the export.
        /// </summary>
        public void DispatchExport()
        {
            IXgoApi api = GetXgoApi();
            // Drops leftovers, so only files from this export go into the archive.
            m_fileList.Clear();
            bool bRes = false;
            try
            {
                // Prepare the necessary projection information
                api.Projection_Destroy(m_xProjInfo);
                // A zero handle means the projection could not be started. Every coordinate
                // conversion depends on it, so the export stops here.
                m_xProjInfo = api.StartMapProjection(api.GetCurrentMapID());
                if (m_xProjInfo.val == 0)
                {
                    throw new Exception(m_resManager.GetString("IDS_ERR_GETTING_PROJECTION"));
                }
                // First go through the creator generate information for the styles
                GenerateKMLHeadForExport();
                // The header must come first because it creates the KML file, and every later step
                // appends to it. Styles are written before any placemark, so the style IDs and
                // icon files exist when they are referenced.
                GenerateStylesForEachSubclass();

                // Image, location and object modes are independent. Any combination adds its parts
                // to the same Document, in this order.
                if (m_settingsForm.IsModeImage)
                {
                    ExportMapAsImage();
                }
                if (m_settingsForm.IsModeLocation)
                {
                    ExportLocation();
                }

                if (m_settingsForm.IsModeObject)
                {
                    // GeneratePlacemarks and GetNumberOfPointsInSelection use the same iterator
                    // kind and ID, so all three see the same set of objects.
                    GEOITERATOR iterator = api.Iterator_Create(api.GetCurrentMapID(), (ushort)m_iIteratorKind, m_iIteratorID);

                    int iTotal = api.Iterator_GetCount(iterator);
                    DialogResult confirm = DialogResult.None;
                    confirm = DialogResult.Yes;
                    if (iTotal > 0)
                    {
                        // More than 10000 objects asks the user to confirm. With 12000, for
                        // example, the warning shows 12000, and answering No skips the objects and
                        // marks the export as not successful.
                        if (iTotal > 10000) // Keep this value upto date with max # of feature selectd in your GE application
                        {
                            string sMsg = String.Format(m_resManager.GetString("IDS_WARN_TOOMANY"), iTotal);
                            confirm = MessageBox.Show(sMsg, m_resManager.GetString("IDS_EXPORT_ERROR_TITLE"), MessageBoxButtons.YesNo);
                        }
                        if (confirm == DialogResult.Yes)
                        {
                            // ExportSelectedObjects returns true on success, hence the negation.
                            bRes = !ExportSelectedObjects();
                        }
                        else
                        {
                            bRes = true;
                        }
                   }
                   else if (!m_settingsForm.IsModeImage && !m_settingsForm.IsModeLocation)
                   {
                      // If there is no image and no location required then point to the fact that atleast one selected object 
                      // will be required;
                      MessageBox.Show(m_resManager.GetString("IDS_ERR_OBJECTMINIMUM"));
                      // No objects and no other mode leaves nothing to export, so the result
                      // counts as a failure.
                      bRes = true;
                   }

                   // Releases the counting iterator; GeneratePlacemarks creates its own.
                   api.Iterator_Destroy(iterator);
                }
                // The footer is written even after a failure, so the KML is closed before it is
                // zipped.
                GenerateKMLFoot();
                // The KML is added after the icons and the overlay image, so it becomes the last
                // entry in the archive.
                m_fileList.Add(GetKMLFilePath(m_settingsForm.ExportPath));
                CreateKMZFile();
                if (m_settingsForm.IsGELaunchChecked)
                {
                    if (!bRes)
                    {
                        StartGoogleEarth();
                    }
                }
                else
                {
                    if (!bRes && !m_bExportFilterMode)
                    {
                        MessageBox.Show(m_resManager.GetString("IDS_EXPORT_SUCCESS_MSG"), m_resManager.GetString("IDS_EXPORT_SUCCESS_TITLE"));
                    }
                }
                // A failed or declined export leaves no .kmz behind.
                if (bRes && (System.IO.File.Exists(m_settingsForm.ExportPath)))
                {
                    System.IO.File.Delete(m_settingsForm.ExportPath);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, m_resManager.GetString("IDS_EXPORT_ERROR_TITLE"));
            }
        }

        /// <summary>
        /// Packs every file in m_fileList into the .kmz at ExportPath, replacing any existing file,
        /// then deletes the packed source files and empties the list. Entries are stored by file
        /// name only, which is how the KML refers to the icons and the overlay image.
        /// </summary>
        private void CreateKMZFile()
        {
            if (System.IO.File.Exists(m_settingsForm.ExportPath))
            {
                System.IO.File.Delete(m_settingsForm.ExportPath);
            }
            using (ZipOutputStream zos = new ZipOutputStream(System.IO.File.Create(m_settingsForm.ExportPath)))
            {
                // Zip64 extensions are switched off and compression level 3 is used, on the
                // library's 0 (store) to 9 (maximum) scale.
                zos.UseZip64 = UseZip64.Off;
                zos.SetLevel(3);

                byte[] buffer = new byte[4096];
                foreach (string s in m_fileList)
                {
                    // The entry name drops the folder, so a KML href such as 3_5.png resolves
                    // inside the archive.
                    ZipEntry entry = new ZipEntry(System.IO.Path.GetFileName(s));
                    entry.DateTime = DateTime.Now;
                    zos.PutNextEntry(entry);
                    using (System.IO.FileStream fs = System.IO.File.OpenRead(s))
                    {
                        int sourceBytes;
                        // Each file is copied in 4096-byte chunks. The loop ends on the read that
                        // returns 0, and that zero-length write adds nothing.
                        do
                        {
                            sourceBytes = fs.Read(buffer, 0, buffer.Length);
                            zos.Write(buffer, 0, sourceBytes);
                        } while (sourceBytes > 0);
                    }
                }
            }
            // Source files are deleted only after the using block has closed the archive stream.
            foreach (string s in m_fileList)
            {
                System.IO.File.Delete(s);
            }
            m_fileList.Clear();
        }

        /// <summary>
        /// Wraps GeneratePlacemarks so any exception it lets through is shown and reported as
        /// false. A cancellation is already turned into false inside GeneratePlacemarks.
        /// </summary>
        private bool ExportSelectedObjects()
        {
            bool bRes = true;

            try
            {
                bRes = GeneratePlacemarks();
            }
            catch (System.Exception e)
            {
                bRes = false;
                MessageBox.Show(e.Message, m_resManager.GetString("IDS_EXPORT_ERROR_TITLE"));
            }
            return bRes;
        }

        //Function to get KML filepath from KMZ path
        private string GetKMLFilePath(string KMZPath)
        {
            //KMZFilepath e.g. d:\\Test\\file.kmz ==> KMLFilepath = d:\\Test\\file.kml
            string sKMLFilePath = System.IO.Path.GetDirectoryName(KMZPath) + "\\" + System.IO.Path.GetFileNameWithoutExtension(KMZPath) + ".kml";

            return sKMLFilePath;
        }
        //Function to generate KML Top to Exported file
        private void GenerateKMLHeadForExport()
        {
            // Opening with append set to false creates or truncates the KML, so this must be the
            // first writer of an export. StreamWriter's default UTF-8 encoding matches the
            // declared encoding.
            System.IO.TextWriter TW = new System.IO.StreamWriter(GetKMLFilePath(m_settingsForm.ExportPath), false);

            string sExportFolderName = m_resManager.GetString("IDS_STRING_EXPORTFOLDER");

            TW.WriteLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            TW.WriteLine("<kml xmlns=\"http://earth.google.com/kml/2.2\">");
            // The Document element stays open until GenerateKMLFoot closes it.
            TW.WriteLine("<Document name = \"" + sExportFolderName + "\">");
            TW.Close();
        }
        /// <summary>
        /// Appends the location rectangle style and one style per subtype of the map. Each style ID
        /// has the form sn_&lt;type&gt;_&lt;type name&gt;_&lt;subtype&gt;_&lt;subtype name&gt; with
        /// encoded names. The placemark writers rebuild exactly this string for styleUrl, so the
        /// two formats must stay in step.
        /// </summary>
        private void GenerateStylesForEachSubclass()
        {
            IXgoApi api = GetXgoApi();
            System.IO.TextWriter TW = new System.IO.StreamWriter(GetKMLFilePath(m_settingsForm.ExportPath), true);
            TW.WriteLine("  <Style id=\"GCLocationSquare\">");
            TW.WriteLine("    <LineStyle>");


            // KML colours are aabbggrr. With R=0x12, G=0x34 and B=0x56, the shifts plus the opaque
            // ff alpha give ff563412.
            Color rectangleColor = m_settingsForm.RectangleColor;
            uint R = rectangleColor.R;
            uint G = rectangleColor.G;
            uint B = rectangleColor.B;

            //kml color values are in aabbggrr format
            G = G << 8;
            B = B << 16;
            //since the color is to be opaque 255 i.e ff
            uint colortoUse = 0xff000000;
            colortoUse = colortoUse | B | G | R;


            // Written as lowercase hex without padding; the ff alpha keeps it at eight digits.
            TW.WriteLine("      <color>{0}</color>", colortoUse.ToString("x"));
            TW.WriteLine("      <colorMode>normal</colorMode>");
            TW.WriteLine("      <width>4</width>");
            TW.WriteLine("    </LineStyle>");
            TW.WriteLine("    <PolyStyle>");
            TW.WriteLine("      <fill>0</fill>");
            TW.WriteLine("      <outline>1</outline>");
            TW.WriteLine("    </PolyStyle>");
            TW.WriteLine("  </Style>");

            string sFolderPath = System.IO.Path.GetDirectoryName(m_settingsForm.ExportPath);
            GEOMAP iMapID = api.GetCurrentMapID();
            uint iType = api.GetFirstType(iMapID);

            // Types and subtypes are walked with first/next calls until 0 is returned. Subtypes
            // whose geometry kind is not point, line or polygon get no style.
            while (iType != 0)
            {
                uint subType = api.GetFirstSubType(iMapID, iType);

                while (subType != 0)
                {
                    uint kind = api.GetSubTypeKind(iMapID, iType, subType);

                    if (kind == (uint)GEOMETRY_KIND.PONCTUAL)
                    {
                        // Point symbols are drawn by the host into a 25x25 bitmap through its
                        // device context. The HDC is released before the bitmap is saved.
                        Bitmap bitmap = new Bitmap(25, 25);
                        GEOAPP app = api.App_GetFromSubType(iMapID, iType, subType, api.GetLogicalScale(iMapID));
                        Graphics graph = Graphics.FromImage(bitmap);
                        Rectangle rect = new Rectangle(0, 0, 25, 25);

                        IntPtr ptr = graph.GetHdc();
                        api.App_Draw(app, 0, (int)ptr, ref rect);
                        graph.ReleaseHdc(ptr);
                        // The PNG is written beside the export file as <type>_<subtype>.png and
                        // queued for the archive. The style's href uses the same bare name, which
                        // matches the zip entry name.
                        bitmap.Save(System.IO.Path.Combine(sFolderPath, iType + "_" + subType + ".png"));
                        m_fileList.Add(sFolderPath + "\\" + iType + "_" + subType + ".png");
                        String strName;
                        api.GetTypeName(iMapID, iType, out strName);
                        strName = HtmlEncode(strName);

                        String subStrName;
                        api.GetSubTypeName(iMapID, iType, subType, out subStrName);
                        subStrName = HtmlEncode(subStrName);

                        TW.WriteLine("  <Style id=\"{0}\">", "sn_" + iType + "_" + strName + "_" + subType + "_" + subStrName);
                        TW.WriteLine("    <IconStyle>");
                        TW.WriteLine("      <Icon>");
                        TW.WriteLine("        <href>{0}</href>", iType + "_" + subType + ".png");
                        TW.WriteLine("      </Icon>");
                        TW.WriteLine("    </IconStyle>");
                        TW.WriteLine("  </Style>");
                    }
                    else if (kind == (uint)GEOMETRY_KIND.LINE)
                    {
                        GEOAPP app = api.App_GetFromSubType(iMapID, iType, subType, api.GetLogicalScale(iMapID));
                        uint uiColorToBeUsed = 0;
                        ushort usWidth;

                        int iProps = api.App_GetProperties(app);
                        // With two colours and the alternate pattern, the choice depends on the
                        // widths. If the secondary width is at least twice the primary, the
                        // primary colour is used with the secondary width: primary 2 and secondary
                        // 6 give 6-2=4 >= 2, so width 6. Otherwise the secondary colour is used
                        // with the primary width: primary 4 and secondary 6 give 2 < 4, so width
                        // 4. The subtraction is done in int, so a negative difference takes the
                        // second branch.
                        if ((iProps & (int)GEOAPPEARANCE.GEOELEMENT_LOGIC_2COLORS) != 0
                            && (iProps & (int)GEOAPPEARANCE.GEOELEMENT_PATTERN_ALTERNATE) != 0)
                        {
                            if ((api.App_GetSecondaryWidth(app) - api.App_GetPrimaryWidth(app)) >= api.App_GetPrimaryWidth(app))
                            {
                                uiColorToBeUsed = api.App_GetPrimaryColor(app);
                                usWidth = api.App_GetSecondaryWidth(app);
                            }
                            else
                            {
                                uiColorToBeUsed = api.App_GetSecondaryColor(app);
                                usWidth = api.App_GetPrimaryWidth(app);
                            }
                        }
                        else if ((iProps & (int)GEOAPPEARANCE.GEOELEMENT_LOGIC_2COLORS) != 0)
                        {
                            uiColorToBeUsed = api.App_GetSecondaryColor(app);
                            usWidth = api.App_GetPrimaryWidth(app);
                        }
                        else
                        {
                            // A single colour uses the primary colour with the secondary width.
                            uiColorToBeUsed = api.App_GetPrimaryColor(app);
                            usWidth = api.App_GetSecondaryWidth(app);
                        }

                        // Widths of 128 and more are reduced: 148 becomes 20 and then 2. Every
                        // width is then raised to at least 2.
                        if (usWidth >= 128)
                        {
                            usWidth -= 128;
                            usWidth /= 10; // This is as Google resolution is not upto the resolution of GC. So for higher width, 
                            // it must be made smaller
                        }
                        if (usWidth < 2)
                            usWidth = 2;
                        string str = ConvertColorToKMLColor(uiColorToBeUsed);

                        String strName;
                        api.GetTypeName(iMapID, iType, out strName);
                        strName = HtmlEncode(strName);

                        String subStrName;
                        api.GetSubTypeName(iMapID, iType, subType, out subStrName);
                        subStrName = HtmlEncode(subStrName);

                        TW.WriteLine("  <Style id=\"{0}\">", "sn_" + iType + "_" + strName + "_" + subType + "_" + subStrName);
                        TW.WriteLine("    <LineStyle>");
                        TW.WriteLine("      <color>{0}</color>", str);
                        TW.WriteLine("      <width>{0}</width>", usWidth);
                        TW.WriteLine("    </LineStyle>");
                        TW.WriteLine("  </Style>");
                    }
                    else if (kind == (uint)GEOMETRY_KIND.POLY)
                    {
                        // The polygon outline uses the ternary colour and the primary width,
                        // raised to at least 2. The fill uses the secondary colour with its alpha
                        // halved.
                        GEOAPP app = api.App_GetFromSubType(iMapID, iType, subType, api.GetLogicalScale(iMapID));
                        uint uiColorToBeUsed = api.App_GetTernaryColor(app);
                        ushort usWidth = api.App_GetPrimaryWidth(app);
                        if (usWidth < 2)
                            usWidth = 2;
                        string str = ConvertColorToKMLColor(uiColorToBeUsed);

                        String strName;
                        api.GetTypeName(iMapID, iType, out strName);
                        strName = HtmlEncode(strName);

                        String subStrName;
                        api.GetSubTypeName(iMapID, iType, subType, out subStrName);
                        subStrName = HtmlEncode(subStrName);

                        TW.WriteLine("  <Style id=\"{0}\">", "sn_" + iType + "_" + strName + "_" + subType + "_" + subStrName);
                        TW.WriteLine("    <LineStyle>");
                        TW.WriteLine("      <color>{0}</color>", str);
                        TW.WriteLine("      <width>{0}</width>", usWidth);
                        TW.WriteLine("    </LineStyle>");

                        TW.WriteLine("    <PolyStyle>");
                        bool bFill = false;
                        int iProps = api.App_GetProperties(app);

                        // Without the filled flag, no fill element is written for this style.
                        if ((iProps & (int)GEOAPPEARANCE.GEOELEMENT_LOGIC_FILLED) != 0)
                        {
                            bFill = true;
                        }
                        uint secondaryColor = api.App_GetSecondaryColor(app);
                        str = ConvertColorToKMLColor(secondaryColor);
                        // Halves the alpha of the converted colour: bf (191) becomes 5f (95). A
                        // one-digit result is padded, so 0f (15) becomes 07.
                        string tempAlpha = str.Substring(0, 2);
                        uint decAlpha = Convert.ToUInt32(tempAlpha, 16);
                        decAlpha = decAlpha / 2;
                        tempAlpha = decAlpha.ToString("x");

                        tempAlpha = tempAlpha.PadLeft(2, '0');
                        str = str.Remove(0, 2);
                        str = str.Insert(0, tempAlpha);

                        TW.WriteLine("      <color>{0}</color>", str);
                        if (bFill)
                        {
                            TW.WriteLine("      <fill>1</fill>");
                        }
                        TW.WriteLine("      <outline>1</outline>");
                        TW.WriteLine("    </PolyStyle>");
                        TW.WriteLine("  </Style>");
                    }
                    subType = api.GetNextSubType(iMapID, iType, subType);
                }
                iType = api.GetNextType(iMapID, iType);
            }
            TW.Close();
        }
        /// <summary>
        /// Converts a host colour to KML's aabbggrr text. The value is printed as eight hex digits,
        /// and its first two characters are read as a decimal number n and mapped to
        /// (100-n)/100*255. For example, 25 gives 191, written bf, and 0 gives ff. The pair a0
        /// gives alpha 00. The remaining six digits are kept unchanged.
        /// </summary>
        private string ConvertColorToKMLColor(uint uiColorToBeUsed)
        {
            string strColor = uiColorToBeUsed.ToString("x");
            if (strColor.Length < 8)
                strColor = strColor.PadLeft(8, '0');
            uint alpha = 0;
            string tempAlpha = strColor.Substring(0, 2);
            if (tempAlpha == "a0") //it was decimal 160
            {
                alpha = 0;
            }
            else
            {
                alpha = uint.Parse(tempAlpha);
                alpha = (uint)(((100.0 - alpha) / 100.0) * 255.0);
            }
            tempAlpha = alpha.ToString("x");
            if (tempAlpha.Length < 2)
                tempAlpha = tempAlpha.PadLeft(2, '0');
            strColor = strColor.Remove(0, 2);
            strColor = strColor.Insert(0, tempAlpha);
            return strColor;
        }
        /// <summary>
        /// Sums the point count of every part of every object the export iterator yields, masked or
        /// hidden ones included. GeneratePlacemarks passes the total to OpenWork as the progress
        /// range, and ConvertToLatLong advances it by one per conversion.
        /// </summary>
        private uint GetNumberOfPointsInSelection()
        {
            IXgoApi api = GetXgoApi();
            GEOMAP iMapID = api.GetCurrentMapID();

            uint uiTotalPoints = 0;
            GEOITERATOR iterator = api.Iterator_Create(iMapID, (ushort)m_iIteratorKind, m_iIteratorID);

            GEOOBJECT goObj = api.Iterator_GetFirst(iterator);
            while (goObj.val != 0)
            {
                GEOGEOMETRY geomEntityToBeExported = api.Geom_GetFromObject(iMapID, goObj);
                uint uiTotalParts = api.Geom_PartsCount(geomEntityToBeExported);
                for (uint part = 0; part < uiTotalParts; part++)
                {
                    uiTotalPoints = uiTotalPoints + api.Geom_PointsCount(geomEntityToBeExported, part);
                }
                api.Geom_Destroy(geomEntityToBeExported);
                goObj = api.Iterator_GetNext(iterator);
            }
            api.Iterator_Destroy(iterator);
            return uiTotalPoints;
        }
        /// <summary>
        /// Appends the selected objects to the KML. It first gathers unmasked objects whose
        /// type/subtype and instance are visible into a host list. It then sorts that list by type
        /// and subtype and writes a Folder per type, with a nested Folder per subtype and each
        /// object as a Placemark. Returns false on cancellation through the progress window, or
        /// when nothing is visible and no image or location is exported. Other exceptions propagate
        /// to the caller.
        /// </summary>
        internal bool GeneratePlacemarks()
        {
            bool bRetValue = true;

            uint pointCount = GetNumberOfPointsInSelection();
            System.IO.TextWriter TW = new System.IO.StreamWriter(GetKMLFilePath(m_settingsForm.ExportPath), true);

            IXgoApi api = GetXgoApi();
            string sFolderPath = System.IO.Path.GetDirectoryName(m_settingsForm.ExportPath);

            GEOMAP gcmap = api.GetCurrentMapID();
            GEOZINFO zInfo;
            // The altitude shift and unit for point heights come from the map's Z info.
            api.GetZInfo(api.GetCurrentMapID(), out zInfo);

            try
            {
                // Look at IDS_PROG_MSG_SUFFIX for	type of message to be displayed on progress window
                api.OpenWork(gcmap, (int)pointCount, "%ld" + m_resManager.GetString("IDS_PROG_MSG_SUFFIX"), true);

                // The host list holds the filtered objects, so they can be sorted before anything
                // is written.
                GEOLIST listObj = api.CreateNewList(gcmap);
                GEOITERATOR iterator = api.Iterator_Create(gcmap, (ushort)m_iIteratorKind, m_iIteratorID);

                GEOOBJECT goObj = api.Iterator_GetFirst(iterator);
                while (goObj.val != 0)
                {
                    // Do not write the object if it is masked....
                    if (!api.IsObjectMasked(gcmap, goObj))
                    {
                        // Write only if the type has subtype which are Visible
                        uint type = api.GetObjectType(gcmap, goObj);
                        uint subtype = api.GetObjectSubType(gcmap, goObj);

                        //Check if type,subtype are visible
                        if (api.GetTypeSubTypeVisibility(gcmap, type, subtype))
                        {
                            GEOAPP app = api.App_GetFromObject(gcmap, goObj);

                            //Check if object's instance is visible 
                            if (api.App_GetVisibility(app))
                            {
                                api.AddObjectToList(gcmap, listObj, goObj);
                            }
                            // The appearance handle is released whether or not the object was
                            // kept.
                            api.App_Destroy(app);
                        }
                    }
                    goObj = api.Iterator_GetNext(iterator);

                }
                api.Iterator_Destroy(iterator);
                // With no visible objects but an image or location export, nothing is written here
                // and the method still returns true.
                if (api.NumberOfObjectsInList(gcmap, listObj) == 0)
                {
                    if (!m_settingsForm.IsModeImage && !m_settingsForm.IsModeLocation)
                    {
                        MessageBox.Show(m_resManager.GetString("IDS_ERR_OBJECTMINIMUMVISIBLE"));
                        bRetValue = false;
                    }
                }
                else
                {
                    // Now commence of the part to be written
                    GEOSORTFIELD[] sortTable = new GEOSORTFIELD[2];
                    // Two ascending sort keys, built-in TYPE then SUBTYPE, make objects of one
                    // subtype adjacent. The folder logic below depends on this order.
                    sortTable[0].sfDescending = sortTable[1].sfDescending = false;
                    sortTable[0].sfType = sortTable[1].sfType = 0;
                    sortTable[0].sfSubType = sortTable[1].sfSubType = 0;
                    sortTable[0].sfFieldID = (int)FIELD_BUILTIN.TYPE;
                    sortTable[1].sfFieldID = (int)FIELD_BUILTIN.SUBTYPE;
                    api.SortList(gcmap, listObj, sortTable);

                    uint listTotalObjs = api.NumberOfObjectsInList(gcmap, listObj);
                    int oldType = -1, oldSubType = -1;
                    // List positions run from 1 to the count here.
                    for (int i = 1; i <= listTotalObjs; i++)
                    {
                        GEOOBJECT goObj1 = api.GetObjectFromList(gcmap, listObj, (uint)i);
                        uint type = api.GetObjectType(gcmap, goObj1);
                        uint subType = api.GetObjectSubType(gcmap, goObj1);
                        String typeStr;
                        String subTypeStr;
                        api.GetTypeName(gcmap, type, out typeStr);
                        api.GetSubTypeName(gcmap, type, subType, out subTypeStr);
                        // A new type closes the previous subtype and type folders, except for the
                        // first object, when oldType is still -1, and opens both. A new subtype
                        // within the same type only swaps the inner folder. For example, sorted
                        // pairs (1,1),(1,2),(3,1) open type 1/sub 1, switch to sub 2, then close
                        // both and open type 3/sub 1.
                        if (oldType != type)
                        {
                            bool boolOldTypeUnchanged = (oldType == (-1)); // First time
                            if (!boolOldTypeUnchanged)
                            {
                                TW.WriteLine("    </Folder>");
                                TW.WriteLine("  </Folder>");
                            }
                            TW.WriteLine("  <Folder>");
                            typeStr = HtmlEncode(typeStr);
                            TW.WriteLine("    <name>{0}</name>", typeStr);
                            TW.WriteLine("    <Folder>");
                            subTypeStr = HtmlEncode(subTypeStr);
                            TW.WriteLine("      <name>{0}</name>", subTypeStr);
                            oldType = (int)type;
                            oldSubType = (int)subType;
                        }
                        else if (oldType == type && oldSubType != subType)
                        {
                            TW.WriteLine("    </Folder>");
                            TW.WriteLine("    <Folder>");
                            subTypeStr = HtmlEncode(subTypeStr);
                            TW.WriteLine("      <name>{0}</name>", subTypeStr);
                            oldSubType = (int)subType;
                        }
                        // A non-3D object or an altitude of 0xFFFF sets the shared flag that the
                        // line and polygon writers read for this object.
                        ushort usIs3DObject = api.Is3DObject(gcmap, goObj1);
                        ushort usZ = api.GetObjectAltitude(gcmap, goObj1);

                        if (usIs3DObject == 0 || usZ == (ushort)0xFFFF)
                        {
                            m_bIsObject2DOrZNotSet = true;
                        }
                        else
                        {
                            m_bIsObject2DOrZNotSet = false;
                        }

                       #region OBJECT KIND_POINT
                       // Points are written inline, while lines and polygons go to their own
                       // writers. An object of any other kind produces no placemark but stays
                       // inside the current folders.
                       if (api.GetObjectKind(gcmap, goObj1) == (uint)GEOMETRY_KIND.PONCTUAL)
                        {
                            String instanceName;
                            api.GetObjectName(gcmap, goObj1, out instanceName);
                            uint type1 = api.GetObjectType(gcmap, goObj1);
                            String typeStr1;
                            api.GetTypeName(gcmap, type1, out typeStr1);
                            uint subType1 = api.GetObjectSubType(gcmap, goObj1);

                            String subTypeStr1;
                            api.GetSubTypeName(gcmap, type1, subType1, out subTypeStr1);

                            TW.WriteLine("        <Placemark>");

                            TW.WriteLine("          <name>{0}</name>", HtmlEncode(instanceName));

                            GEOHFIELD objFields = api.Fields_Get(gcmap, goObj1);

                            double dX, dY;
                            // X and Y are read from the built-in numeric fields and passed
                            // straight to ConvertToLatLong.
                            api.Fields_GetNumericValue(gcmap, objFields, (int)FIELD_BUILTIN.X, out dX);
                            api.Fields_GetNumericValue(gcmap, objFields, (int)FIELD_BUILTIN.Y, out dY);
                            int iZ;
                            // Height in map units is the stored altitude plus the map's shift. It
                            // is zero when unset or when 3D mode is off, and is then multiplied by
                            // the unit's uiMeter. For example, altitude 100, shift 50 and uiMeter
                            // 0.3048 give 150 * 0.3048 = 45.72.
                            if (usZ != 0xFFFF)
                            {
                                iZ = usZ + zInfo.ziShift;
                            }
                            else
                            {
                                iZ = 0;
                            }
                            if (!m_settingsForm.Mode3D)
                            {
                                iZ = 0;
                            }
                            GEOUNITINFO unitInfo;
                            api.GetUnitInfo(zInfo.ziUnit, out unitInfo);
                            double dZ;
                            dZ = iZ * unitInfo.uiMeter;

                            TW.WriteLine("          <ExtendedData>");
                            int iField;
                            iField = api.GetFirstField(gcmap, type1, subType1);
                            // Writes every field marked visible in the info box as a Data element,
                            // with name and text value both encoded. The line and polygon writers
                            // repeat the same loop.
                            while (iField != 0)
                            {
                                bool bIsVisible = api.InfoBox_IsFieldVisible(gcmap, type1, subType1, iField);
                                if (bIsVisible)
                                {
                                    String strTemp;
                                    api.GetFieldName(gcmap, type1, subType1, iField, out strTemp);
                                    TW.WriteLine("            <Data name = \"{0}\">", HtmlEncode(strTemp));
                                    String strValue;
                                    api.Fields_GetTextValue(gcmap, objFields, iField, out strValue);
                                    TW.WriteLine("              <value>{0}</value>", HtmlEncode(strValue));
                                    TW.WriteLine("            </Data>");
                                }
                                iField = api.GetNextField(gcmap, type1, subType1, iField);
                            }
                            TW.WriteLine("          </ExtendedData>");
                            double dLat, dLon;
                            // Counts one progress step; a cancellation here jumps to the catch
                            // below.
                            ConvertToLatLong(dX, dY, out dLat, out dLon);

                            // Field values are freed once all visible fields are written.
                            api.Fields_Free(gcmap, objFields);
                            TW.WriteLine("          <styleUrl>{0}</styleUrl>", "#sn_" + type1 + "_" + HtmlEncode(typeStr1) + "_" + subType1 + "_" + HtmlEncode(subTypeStr1));

                            TW.WriteLine("          <Point>");
                            // Extrude and altitudeMode are written only in 3D mode, and only for
                            // 3D objects with a set altitude; otherwise neither element is
                            // written.
                            if ((m_settingsForm.Mode3D) && !m_bIsObject2DOrZNotSet)
                            {
                                if (m_settingsForm.Extrude)
                                {
                                    TW.WriteLine("            <extrude>1</extrude>");
                                }
                                if (!m_settingsForm.IsZCntHeight)
                                {
                                    TW.WriteLine("            <altitudeMode>absolute</altitudeMode>");
                                }
                                else
                                {
                                    TW.WriteLine("            <altitudeMode>relativeToGround</altitudeMode>");
                                }
                            }
                            // Coordinates are in KML order: longitude, latitude, altitude.
                            TW.WriteLine("            <coordinates>{0},{1},{2}</coordinates>", dLon.ToString(m_ci), dLat.ToString(m_ci), dZ.ToString(m_ci));
                            TW.WriteLine("          </Point>\n        </Placemark>");
                        }
                        #endregion // End of OBJECT KIND POINT

                        #region Point KIND_LINE
                        else if (api.GetObjectKind(gcmap, goObj1) == (uint)GEOMETRY_KIND.LINE)
                        {
                            GeneratePlacemarkCodeForLine(TW, goObj1);
                        }
                        #endregion

                        #region Point KIND_POLYGON
                        else if (api.GetObjectKind(gcmap, goObj1) == (uint)GEOMETRY_KIND.POLY)
                        {
                            GeneratePlacemarkCodeforPoly(TW, goObj1);
                        }
                        #endregion
                    }
                    // Closes the last subtype and type folders opened in the loop. This runs only
                    // when the list was not empty, matching the opening.
                    TW.WriteLine("    </Folder>");
                    TW.WriteLine("  </Folder>");
                }

                api.CloseWork(gcmap);
                TW.Close();
            }
            catch (OperationCancelledException)
            {
                // Cancellation comes from ConvertToLatLong. The progress window and the partial
                // KML are closed, and every file queued so far (icons, overlay image) is deleted,
                // so the archive later holds only the KML.
                bRetValue = false;
                api.CloseWork(gcmap);
                TW.Close();
                foreach (string s in m_fileList)
                {
                    if (System.IO.File.Exists(s))
                    {
                        System.IO.File.Delete(s);
                    }
                }

                m_fileList.Clear();
            }

            return bRetValue;
        }

        /// <summary>
        /// Writes one polygon object as a MultiGeometry placemark. Part 0 is the outer ring, and
        /// each later part strictly inside part 0 becomes an inner ring of that polygon. Any other
        /// part is written afterwards as its own polygon, with no holes.
        /// </summary>
        void GeneratePlacemarkCodeforPoly(System.IO.TextWriter tw, GEOOBJECT obj)
        {
            IXgoApi api = GetXgoApi();
            GEOMAP m_gcMapID = api.GetCurrentMapID();

            tw.WriteLine("        <Placemark>");

            String instanceName;
            api.GetObjectName(m_gcMapID, obj, out instanceName);
            tw.WriteLine("          <name>{0}</name>", HtmlEncode(instanceName));

            uint type1 = api.GetObjectType(m_gcMapID, obj);
            uint subType1 = api.GetObjectSubType(m_gcMapID, obj);
            GEOHFIELD objFields = api.Fields_Get(m_gcMapID, obj);

            String typeStr1;
            api.GetTypeName(m_gcMapID, type1, out typeStr1);
            typeStr1 = HtmlEncode(typeStr1);

            String subTypeStr1;
            api.GetSubTypeName(m_gcMapID, type1, subType1, out subTypeStr1);
            subTypeStr1 = HtmlEncode(subTypeStr1);
            tw.WriteLine("          <styleUrl>{0}</styleUrl>", "#sn_" + type1 + "_" + typeStr1 + "_" + subType1 + "_" + subTypeStr1);

            tw.WriteLine("          <ExtendedData>");
            int iField;
            iField = api.GetFirstField(m_gcMapID, type1, subType1);
            while (iField != 0)
            {
                bool bIsVisible = api.InfoBox_IsFieldVisible(m_gcMapID, type1, subType1, iField);
                if (bIsVisible)
                {
                    String strTemp;
                    api.GetFieldName(m_gcMapID, type1, subType1, iField, out strTemp);
                    tw.WriteLine("            <Data name = \"{0}\">", HtmlEncode(strTemp));
                    String strValue;
                    api.Fields_GetTextValue(m_gcMapID, objFields, iField, out strValue);
                    tw.WriteLine("              <value>{0}</value>", HtmlEncode(strValue));
                    tw.WriteLine("            </Data>");
                }
                iField = api.GetNextField(m_gcMapID, type1, subType1, iField);
            }
            tw.WriteLine("          </ExtendedData>");

            api.Fields_Free(m_gcMapID, objFields);
            // Now write out the area portion to file
            tw.WriteLine("          <MultiGeometry>");
            GEOGEOMETRY geomEntityToBeExportedMain = api.Geom_GetFromObject(m_gcMapID, obj);
            GEOGEOMETRY geomEntityToBeExported = api.Geom_GetPart(geomEntityToBeExportedMain, 0);
            tw.WriteLine("            <Polygon>");
            // Without 3D, or for a 2D object or an unset altitude, the polygon is tessellated;
            // otherwise extrude and altitudeMode follow the settings.
            if ((!m_settingsForm.Mode3D) || m_bIsObject2DOrZNotSet)
            {
                tw.WriteLine("            <tessellate>1</tessellate>");
            }
            else
            {
                if (m_settingsForm.Extrude)
                {
                    tw.WriteLine("            <extrude>1</extrude>");
                }
                if (!m_settingsForm.IsZCntHeight)
                {
                    tw.WriteLine("            <altitudeMode>absolute</altitudeMode>");
                }
                else
                {
                    tw.WriteLine("            <altitudeMode>relativeToGround</altitudeMode>");
                }
            }
            tw.WriteLine("              <outerBoundaryIs>");
            GenerateCodeForLinearRing(tw, geomEntityToBeExported);

            tw.WriteLine("              </outerBoundaryIs>");

            ArrayList m_alList = new ArrayList();

            // Parts are indexed from 1 because part 0 is the outer ring. The part count is read
            // again on each pass.
            for (int iCounter = 1; iCounter < api.Geom_PartsCount(geomEntityToBeExportedMain); iCounter++)
            {
                GEOGEOMETRY geomInner = api.Geom_GetPart(geomEntityToBeExportedMain, (uint)iCounter);
                if (api.Geom_IsIncluded(geomInner, geomEntityToBeExported, GEOM_INCLUDE.STRICT))
                {
                    tw.WriteLine("              <innerBoundaryIs>");
                    GenerateCodeForLinearRing(tw, geomInner);
                    tw.WriteLine("              </innerBoundaryIs>");
                }
                else //Add to list to be drawn later as a separate polygon
                {
                    m_alList.Add(iCounter);
                }
                api.Geom_Destroy(geomInner);
            }

            tw.WriteLine("            </Polygon>");
            // Each separate polygon gets tessellate when flat, but no extrude or altitudeMode in
            // 3D.
            foreach (int iInnerIndex in m_alList)
            {

                GEOGEOMETRY geomInner = api.Geom_GetPart(geomEntityToBeExportedMain, (uint)iInnerIndex);
                tw.WriteLine("            <Polygon>");
                if ((!m_settingsForm.Mode3D) || m_bIsObject2DOrZNotSet)
                {
                    tw.WriteLine("              <tessellate>1</tessellate>");
                }
                tw.WriteLine("              <outerBoundaryIs>");
                GenerateCodeForLinearRing(tw, geomInner);
                tw.WriteLine("              </outerBoundaryIs>");
                tw.WriteLine("            </Polygon>");
                api.Geom_Destroy(geomInner);
            }
            // The part handles and the whole geometry are destroyed after the last ring is
            // written.
            api.Geom_Destroy(geomEntityToBeExported);
            api.Geom_Destroy(geomEntityToBeExportedMain);

            tw.WriteLine("          </MultiGeometry>");
            tw.WriteLine("        </Placemark>");
        }

        /// <summary>
        /// Writes subpart 0 of a ring as a LinearRing, then repeats the first point so the ring is
        /// closed, as KML requires. With no points, point1 keeps its default zeros and only that
        /// converted point is written.
        /// </summary>
        private void GenerateCodeForLinearRing(System.IO.TextWriter tw, GEOGEOMETRY geom)
        {
            IXgoApi api = GetXgoApi();
            GEOMAP m_gcMapID = api.GetCurrentMapID();

            tw.WriteLine("                <LinearRing>\n                  <coordinates>");

            GEOPOINT3D point1; // To be used to keep a pt given us for close off loops
            point1 = new GEOPOINT3D();

            GEOZINFO zInfo;
            api.GetZInfo(m_gcMapID, out zInfo);

            GEOUNITINFO unitInfo;
            api.GetUnitInfo(zInfo.ziUnit, out unitInfo);

            for (int ptsCount = 0; ptsCount < api.Geom_PointsCount(geom, 0); ptsCount++)
            {
                GEOPOINT3D p;
                api.Geom_GetPoint(geom, 0, (uint)ptsCount, out p);
                double dZ = 0.0;
                // Z 0xFFFF means no altitude and gives 0. Otherwise height = (Z * 10^ziPrecision +
                // ziShift) * uiMeter; for example, Z 125 with precision -1, shift 10 and uiMeter 1
                // gives 22.5.
                if (p.Z == 0xFFFF)
                {
                    dZ = 0.0;
                }
                else
                {
                    double zPrecision = Math.Pow(10, zInfo.ziPrecision);
                    dZ = (p.Z * zPrecision + zInfo.ziShift) * unitInfo.uiMeter;
                }
                // Here only the global 3D setting flattens ring heights; the per-object flag is
                // checked by the polygon writer for tessellation.
                if (!m_settingsForm.Mode3D)
                {
                    dZ = 0.0;
                }
                // Stored coordinates are scaled by 10^precision before projection. With precision
                // -2, X 123456 becomes 1234.56, which ConvertToLatLong then truncates to 1234.
                double dX = p.X * Math.Pow(10, api.GetPrecision(m_gcMapID));
                double dY = p.Y * Math.Pow(10, api.GetPrecision(m_gcMapID));

                double dLatTemp, dLongTemp;
                ConvertToLatLong(dX, dY, out dLatTemp, out dLongTemp);
                tw.WriteLine("                    {0},{1},{2}", dLongTemp.ToString(m_ci), dLatTemp.ToString(m_ci), dZ.ToString(m_ci));
                // The first point is kept so the ring can be closed after the loop.
                if (ptsCount == 0)
                {
                    point1 = p;
                }
            }
            // The closing point is the first point, converted again with the same formulas, so it
            // matches the opening coordinate.
            double dLat0, dLong0;
            double dXInitialPoint = point1.X * Math.Pow(10, api.GetPrecision(m_gcMapID));
            double dYInitialPoint = point1.Y * Math.Pow(10, api.GetPrecision(m_gcMapID));
             ConvertToLatLong(dXInitialPoint, dYInitialPoint, out dLat0, out dLong0);
            double dZ1;
            if (point1.Z == 0xFFFF)
            {
                dZ1 = 0.0;
            }
            else
            {
                double zPrecision = Math.Pow(10, zInfo.ziPrecision);
                dZ1 = (point1.Z * zPrecision + zInfo.ziShift) * unitInfo.uiMeter;
            }
            if (!m_settingsForm.Mode3D)
            {
                dZ1 = 0.0;
            }
            tw.WriteLine("                    {0},{1},{2}", dLong0.ToString(m_ci), dLat0.ToString(m_ci), dZ1.ToString(m_ci));

            tw.WriteLine("                  </coordinates>\n                </LinearRing>");
        }

        /// <summary>
        /// Writes one line object as a MultiGeometry placemark with one LineString per part.
        /// </summary>
        private void GeneratePlacemarkCodeForLine(System.IO.TextWriter tw, GEOOBJECT obj)
        {
            IXgoApi api = GetXgoApi();
            GEOMAP m_gcMapID = api.GetCurrentMapID();

            tw.WriteLine("        <Placemark>");

            String instanceName;
            api.GetObjectName(m_gcMapID, obj, out instanceName);
            tw.WriteLine("          <name>{0}</name>", HtmlEncode(instanceName));

            uint type1 = api.GetObjectType(m_gcMapID, obj);
            uint subType1 = api.GetObjectSubType(m_gcMapID, obj);

            GEOZINFO zInfo;
            api.GetZInfo(api.GetCurrentMapID(), out zInfo);

            GEOUNITINFO unitInfo;
            api.GetUnitInfo(zInfo.ziUnit, out unitInfo);

            GEOHFIELD objFields = api.Fields_Get(m_gcMapID, obj);

            String typeStr1;
            api.GetTypeName(m_gcMapID, type1, out typeStr1);
            typeStr1 = HtmlEncode(typeStr1);

            String subTypeStr1;
            api.GetSubTypeName(m_gcMapID, type1, subType1, out subTypeStr1);
            subTypeStr1 = HtmlEncode(subTypeStr1);
            tw.WriteLine("          <styleUrl>{0}</styleUrl>", "#sn_" + type1 + "_" + typeStr1 + "_" + subType1 + "_" + subTypeStr1);

            tw.WriteLine("          <ExtendedData>");
            int iField;
            iField = api.GetFirstField(m_gcMapID, type1, subType1);
            while (iField != 0)
            {
                bool bIsVisible = api.InfoBox_IsFieldVisible(m_gcMapID, type1, subType1, iField);
                if (bIsVisible)
                {
                    String strTemp;
                    api.GetFieldName(m_gcMapID, type1, subType1, iField, out strTemp);
                    tw.WriteLine("            <Data name = \"{0}\">", HtmlEncode(strTemp));
                    String strValue;
                    api.Fields_GetTextValue(m_gcMapID, objFields, iField, out strValue);
                    tw.WriteLine("              <value>{0}</value>", HtmlEncode(strValue));
                    tw.WriteLine("            </Data>");
                }
                iField = api.GetNextField(m_gcMapID, type1, subType1, iField);
            }
            tw.WriteLine("          </ExtendedData>");
            api.Fields_Free(m_gcMapID, objFields);

            tw.WriteLine("          <MultiGeometry>");

            GEOGEOMETRY geomEntityToBeExported = api.Geom_GetFromObject(m_gcMapID, obj);

            for (int part = 0; part < api.Geom_PartsCount(geomEntityToBeExported); part++)
            {
                tw.WriteLine("            <LineString>");
                // Same 3D rules as polygons: tessellate when flat, otherwise extrude and
                // altitudeMode from the settings.
                if ((!m_settingsForm.Mode3D) || m_bIsObject2DOrZNotSet)
                {
                    tw.WriteLine("            <tessellate>1</tessellate>");
                }
                else
                {
                    if (m_settingsForm.Extrude)
                    {
                        tw.WriteLine("            <extrude>1</extrude>");
                    }
                    if (!m_settingsForm.IsZCntHeight)
                    {
                        tw.WriteLine("            <altitudeMode>absolute</altitudeMode>");
                    }
                    else
                    {
                        tw.WriteLine("            <altitudeMode>relativeToGround</altitudeMode>");
                    }
                }
                tw.WriteLine("              <coordinates>");
                GEOGEOMETRY geomPart = api.Geom_GetPart(geomEntityToBeExported, (uint)part);
                // Only subpart 0 of each part is read, and the point count is requested again on
                // each pass.
                for (int ptsCount = 0; ptsCount < api.Geom_PointsCount(geomPart, 0); ptsCount++)
                {
                    GEOPOINT3D p;
                    api.Geom_GetPoint(geomPart, 0, (uint)ptsCount, out p);
                    double dZ = 0.0;
                    if (p.Z == 0xFFFF)
                    {
                        dZ = 0.0;
                    }
                    else
                    {
                        double zPrecision = Math.Pow(10, zInfo.ziPrecision);
                        dZ = (p.Z * zPrecision + zInfo.ziShift) * unitInfo.uiMeter;
                    }
                    // Heights are zeroed when 3D is off, or when the object is 2D or has no
                    // altitude.
                    if (!m_settingsForm.Mode3D || m_bIsObject2DOrZNotSet)
                    {
                        dZ = 0.0;
                    }


                    double dX = p.X * Math.Pow(10, api.GetPrecision(m_gcMapID));
                    double dY = p.Y * Math.Pow(10, api.GetPrecision(m_gcMapID));
                    double dLat, dLong;
                    ConvertToLatLong(dX, dY, out dLat, out dLong);
                    tw.WriteLine("                {0},{1},{2}", dLong.ToString(m_ci), dLat.ToString(m_ci), dZ.ToString(m_ci));
                }
                tw.WriteLine("              </coordinates>");
                api.Geom_Destroy(geomPart);
                tw.WriteLine("            </LineString>");
            }

            tw.WriteLine("          </MultiGeometry>");
            tw.WriteLine("        </Placemark>");
            api.Geom_Destroy(geomEntityToBeExported);
        }
        /// <summary>
        /// Converts scaled map coordinates to degrees with the current projection context. Inputs
        /// are truncated to int (1234.9 becomes 1234), and the reverse projection's latitude and
        /// longitude are multiplied by 180/pi. Each call also advances the host progress by one
        /// step, and a false from ProcessWork throws OperationCancelledException. Every caller runs
        /// inside GeneratePlacemarks, whose catch handles that exception.
        /// </summary>
        private void ConvertToLatLong(double dX, double dY, out double dLat, out double dLong)
        {
            IXgoApi api = GetXgoApi();

            GEOPOINT pPr;
            pPr = new GEOPOINT();
            pPr.X = (int)dX;
            pPr.Y = (int)dY;
            m_xProj.prX = pPr.X;
            m_xProj.prY = pPr.Y;
            m_xProj.prNewAltitude = 0;
            api.Projection_Reverse(m_xProjInfo, ref m_xProj);
            dLat = m_xProj.prLatitude;
            dLat = (180 / pi) * dLat;

            dLong = m_xProj.prLongitude;
            dLong = (180 / pi) * dLong;

            bool bRes = api.ProcessWork(api.GetCurrentMapID(), 1, 0);
            if (!bRes)
                throw new OperationCancelledException();
        }

        /// <summary>
        /// Closes the Document and kml elements; it runs after every other writer, even when the
        /// object export failed.
        /// </summary>
        private void GenerateKMLFoot()
        {
            System.IO.TextWriter TW = new System.IO.StreamWriter(GetKMLFilePath(m_settingsForm.ExportPath), true);
            TW.WriteLine("</Document>");
            TW.WriteLine("</kml>");
            TW.Close();
        }

        /// <summary>
        /// Computes the map window's visible bounds in degrees. The client rectangle is turned into
        /// a map rectangle: corner (X2,Y2) gives n and w, and corner (X1,Y1) gives s and e. Each
        /// corner is scaled by 10^precision and reversed with its own projection context, started
        /// and destroyed here, so m_xProjInfo and the progress counter are untouched.
        /// </summary>
        private void getNSEW(out double n, out double s, out double e, out double w)
        {
            IXgoApi api = GetXgoApi();

            IntPtr mapWindow = (IntPtr)api.GetMapClientWindow(api.GetCurrentMapID());
            Rectangle rect = new Rectangle(0, 0, 0, 0);
            // Only the width and height are needed, since client coordinates start at 0,0.
            GetClientRect(mapWindow, ref rect);

            GEOPOINT IPt, FPt;
            GEORECT MapRect;

            IPt = new GEOPOINT();
            FPt = new GEOPOINT();
            MapRect = new GEORECT();

            api.ScreenToMapRect(api.GetCurrentMapID(), ref rect, ref MapRect);
            FPt.X = MapRect.X1;
            FPt.Y = MapRect.Y1;

            IPt.X = MapRect.X2;
            IPt.Y = MapRect.Y2;

            GEOPROJECTION pReverse;
            pReverse = new GEOPROJECTION();

            // Same precision scaling as geometry points, but without the int truncation done in
            // ConvertToLatLong.
            pReverse.prX = (IPt.X) * Math.Pow(10, api.GetPrecision(api.GetCurrentMapID()));
            pReverse.prY = (IPt.Y) * Math.Pow(10, api.GetPrecision(api.GetCurrentMapID()));

            pReverse.prNewAltitude = 0;

            GEOPROJECTIONINFO pPrInfo;
            pPrInfo = new GEOPROJECTIONINFO();
            pPrInfo = api.StartMapProjection(api.GetCurrentMapID());

            api.Projection_Reverse(pPrInfo, ref pReverse);

            double dLatN = pReverse.prLatitude;
            dLatN = (180 / pi) * dLatN;

            double dLongE = pReverse.prLongitude;
            dLongE = (180 / pi) * dLongE;
            api.Projection_Destroy(pPrInfo);

            pReverse = new GEOPROJECTION();
            pReverse.prX = (FPt.X) * Math.Pow(10, api.GetPrecision(api.GetCurrentMapID()));
            pReverse.prY = (FPt.Y) * Math.Pow(10, api.GetPrecision(api.GetCurrentMapID()));

            pReverse.prNewAltitude = 0;

            pPrInfo = api.StartMapProjection(api.GetCurrentMapID());

            api.Projection_Reverse(pPrInfo, ref pReverse);

            double dLatS = pReverse.prLatitude;
            dLatS = (180 / pi) * dLatS;

            double dLongW = pReverse.prLongitude;
            dLongW = (180 / pi) * dLongW;
            api.Projection_Destroy(pPrInfo);

            n = dLatN;
            s = dLatS;
            e = dLongW;
            w = dLongE;
        }

        /// <summary>
        /// Saves the map as a JPG next to the export file, named after it (map.kmz gives map.jpg),
        /// and adds a GroundOverlay for it. The bounds from getNSEW go to GenerateKMLForImageExport
        /// with dWest in the east slot and dEast in the west slot. The overlay's east is therefore
        /// the (X2,Y2) longitude and its west the (X1,Y1) longitude.
        /// </summary>
        private void ExportMapAsImage()
        {
            IXgoApi api = GetXgoApi();

            string strFileName = System.IO.Path.GetFileNameWithoutExtension(m_settingsForm.ExportPath);

            strFileName = strFileName + ".jpg";

            strFileName = System.IO.Path.GetDirectoryName(m_settingsForm.ExportPath) + "\\" + strFileName;

            XgoMap_SaveAsImage(api.GetCurrentMapID().val, strFileName, 0, 0x04, 256);

            string strPrefix = m_resManager.GetString("IDS_IMAGE_PREFIX");
            string sName;
            api.GetMapName(api.GetCurrentMapID(), out sName);

            strPrefix = strPrefix + sName;

            double dNorth, dSouth, dEast, dWest;
            getNSEW(out dNorth, out dSouth, out dEast, out dWest);
            // The KML path and the JPG name share one base name, which GenerateKMLForImageExport
            // relies on to find the image.
            bool bRes = GenerateKMLForImageExport(GetKMLFilePath(m_settingsForm.ExportPath), strPrefix, dNorth, dSouth, dWest, dEast);
            if (!bRes)
            {
                MessageBox.Show(m_resManager.GetString("IDS_ERR_KMLGENERATION"), m_resManager.GetString("IDS_EXPORT_ERROR_TITLE"));
            }
        }

        /// <summary>
        /// Opens the .kmz with the program path found in OnActivateMap, quoting the path so spaces
        /// survive. An empty GEPath makes Process.Start throw, which DispatchExport's catch
        /// reports.
        /// </summary>
        private void StartGoogleEarth()
        {
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo.Arguments = "\"" + m_settingsForm.ExportPath + "\"";
            p.StartInfo.FileName = m_settingsForm.GEPath;
            p.Start();
        }

        /* == FUNCTION TO GENERATE KML FOR IMAGE EXPORT == */
        bool GenerateKMLForImageExport(string strFullPathFileName, string strTitle, double north, double south, double east, double west)
        {
            // Queues the JPG for the archive and appends a GroundOverlay whose href is the bare
            // JPG name, matching its zip entry. It always returns true; a write error throws
            // instead.
            bool bResult = true;
            string fileNameForImageFile = System.IO.Path.GetFileNameWithoutExtension(strFullPathFileName);
            fileNameForImageFile = fileNameForImageFile + ".jpg";
            m_fileList.Add(System.IO.Path.GetDirectoryName(strFullPathFileName) + "\\" + fileNameForImageFile);
            System.IO.TextWriter TW = new System.IO.StreamWriter(strFullPathFileName, true);

            TW.WriteLine("  <GroundOverlay>");
            TW.WriteLine("    <name>{0}</name>", HtmlEncode(strTitle));
            TW.WriteLine("    <description>{0}</description>", HtmlEncode(strTitle));
           TW.WriteLine("    <Icon>");
            TW.WriteLine("      <href>{0}</href>", fileNameForImageFile);
            TW.WriteLine("    </Icon>");
            TW.WriteLine("    <LatLonBox>");
            TW.WriteLine("      <north>{0}</north>", north.ToString(m_ci));
            TW.WriteLine("      <south>{0}</south>", south.ToString(m_ci));
            TW.WriteLine("      <east>{0}</east>", east.ToString(m_ci));
            TW.WriteLine("      <west>{0}</west>", west.ToString(m_ci));
            TW.WriteLine("    </LatLonBox>");
            TW.WriteLine("  </GroundOverlay>");
            TW.Close();
            return bResult;
        }

        /* == FUNCTION TO GENERATE KML FOR LOCATION EXPORT == */
        bool GenerateKMLForLocationExport(string strPath, string strTitle, double dNorth, double dSouth, double dEast, double dWest)
        {
            // Appends a tessellated rectangle placemark styled GCLocationSquare. The ring visits
            // west-north, east-north, east-south, west-south and back to west-north: five points,
            // so it is closed, with all heights 0. Always returns true.
            bool bResult = true;

            System.IO.TextWriter TW = new System.IO.StreamWriter(strPath, true);

            TW.WriteLine("  <Placemark>");
            TW.WriteLine("    <name>{0}</name>", HtmlEncode(strTitle));
            TW.WriteLine("    <description>{0}</description>", HtmlEncode(strTitle));
            TW.WriteLine("    <styleUrl>#GCLocationSquare</styleUrl>");
            TW.WriteLine("    <Polygon>");
            TW.WriteLine("      <tessellate>1</tessellate>");
            TW.WriteLine("      <outerBoundaryIs>");
            TW.WriteLine("        <LinearRing>");
            TW.WriteLine("          <coordinates>");
            TW.WriteLine("            {0},{1},{2} ", dWest.ToString(m_ci), dNorth.ToString(m_ci), (0.0).ToString(m_ci));
            TW.WriteLine("            {0},{1},{2} ", dEast.ToString(m_ci), dNorth.ToString(m_ci), (0.0).ToString(m_ci));
            TW.WriteLine("            {0},{1},{2} ", dEast.ToString(m_ci), dSouth.ToString(m_ci), (0.0).ToString(m_ci));
            TW.WriteLine("            {0},{1},{2} ", dWest.ToString(m_ci), dSouth.ToString(m_ci), (0.0).ToString(m_ci));
            TW.WriteLine("            {0},{1},{2} ", dWest.ToString(m_ci), dNorth.ToString(m_ci), (0.0).ToString(m_ci));
            TW.WriteLine("          </coordinates>");
            TW.WriteLine("        </LinearRing>");
            TW.WriteLine("      </outerBoundaryIs>");
            TW.WriteLine("    </Polygon>");
            TW.WriteLine("  </Placemark>");

            TW.Close();
            return bResult;
        }

        /// <summary>
        /// Nothing is released on close; it only reports success.
        /// </summary>
        public override int Close()
        {
            return (int)OPERATION_RESULT.OPERATION_OK;
        }
    }
}
