/*
 * Exercises the GeoNetwork client classes against an in-process CatalogueServer, which each test
 * starts on a free loopback port and stops in Dispose. CGeoNetworkInterface is the logged-in
 * client most tests use. CGeoNetwork is used directly where a test needs a session id or a
 * separate connection. A thread-pool timer closes any message box the client raises, except the
 * status dialog, so a test cannot hang on it.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Xml;
using GeoNetworkServer;
using VelteRio.Interop.GeoNetwork;
using Xunit;

// The status dialog runs a WinForms loop on the test's thread: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GeoNetwork.Tests
{
    public class GeoNetworkTests : IDisposable
    {
        private const string Record =
            "<Metadata><mdFileID>r1</mdFileID><dataIdInfo><idCitation><resTitle>Rivers of Lapland</resTitle></idCitation>"
            + "<idAbs>Main rivers and lakes</idAbs><descKeys><keyword>hydrography</keyword><keyword>water</keyword></descKeys></dataIdInfo></Metadata>";

        private readonly CatalogueServer m_server;
        private readonly CGeoNetworkInterface m_client;
        private readonly System.Threading.Timer m_messageBoxCloser;

        public GeoNetworkTests()
        {
            // The client finds its schemas\*.xsd beside the program.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            // The client reports some errors in a message box: nobody is there to close it.
            m_messageBoxCloser = new System.Threading.Timer(CloseMessageBoxes, null, 2000, 2000);
            // Binding to port 0 lets the operating system choose a free port; the listener is
            // stopped at once and only the number is passed to the server.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            m_server = new CatalogueServer(port);
            m_server.Start();
            m_client = new CGeoNetworkInterface { GeoNetworkURL = m_server.Url, Login = "admin", Password = "admin" };
        }

        public void Dispose()
        {
            m_messageBoxCloser.Dispose();
            m_server.Stop();
        }

        /// <summary>
        /// Runs on a thread-pool thread every 2 seconds, so each form is closed through BeginInvoke
        /// on its own thread. An InvalidOperationException, for example from the collection
        /// changing during the loop, just waits for the next tick.
        /// </summary>
        private static void CloseMessageBoxes(object state)
        {
            try
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (!(form is FrmSrvStatus))
                        form.BeginInvoke((MethodInvoker)form.Close);
                }
            }
            catch (InvalidOperationException)
            {
            }
        }

        private int InsertAndFind(string xml, string word)
        {
            m_client.InsertNewMetadata(Load(xml), 2);
            ArrayList results = m_client.GetSearchResult(word);
            // Single asserts the word matches exactly one record, so callers pass a word that only
            // the inserted record contains.
            Assert.Single(results);
            return ((CFindInHTMLResultPage.STCResultatRecherche)results[0]).iNumId;
        }

        private static XmlDocument Load(string xml)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(xml);
            return document;
        }

        [Fact]
        public void LoginKeepsTheSessionCookie()
        {
            CGeoNetwork first = new CGeoNetwork { DefaultURL = m_server.Url };
            Assert.True(first.Connection("admin", "admin"));
            // The session is the JSESSIONID cookie text; a second client given only that text is
            // accepted as logged in.
            Assert.StartsWith("JSESSIONID=", first.SessionId);

            CGeoNetwork second = new CGeoNetwork { DefaultURL = m_server.Url, SessionId = first.SessionId };
            Assert.True(second.TestSessionValidity());

            m_server.AddUser("ana", "a+b c&d");
            // The password holds +, a space and &, which all have meaning in form-encoded
            // requests, so this login passes only if they are escaped.
            Assert.True(new CGeoNetwork { DefaultURL = m_server.Url }.Connection("ana", "a+b c&d"));
        }

        [Fact]
        public void SearchFindsTheInsertedRecord()
        {
            m_client.InsertNewMetadata(Load(Record), 2);
            // A word matching nothing gives an empty list, not an exception.
            Assert.Empty(m_client.GetSearchResult("glacier"));
            ArrayList results = m_client.GetSearchResult("rivers");
            CFindInHTMLResultPage.STCResultatRecherche result = (CFindInHTMLResultPage.STCResultatRecherche)Assert.Single(results);
            Assert.Equal("Rivers of Lapland", result.stgTitle);
            Assert.Equal("Main rivers and lakes", result.stgAbstract);
            // Keywords come back as one string joined with ", ".
            Assert.Equal("hydrography, water", result.stgKeywords);
        }

        [Fact]
        public void GroupsAreListed()
        {
            ArrayList groups = m_client.GetGroupResult();
            Assert.Equal(2, groups.Count);
            CFindGroup.STGroup group = (CFindGroup.STGroup)groups[1];
            Assert.Equal(3, group.m_iNumGroup);
            Assert.Equal("cartography", group.m_stgTitle);
        }

        [Fact]
        public void PublishedCategoryIsChecked()
        {
            int id = InsertAndFind(Record, "rivers");
            ArrayList categories = m_client.GetCategory(id);
            Assert.Equal(3, categories.Count);
            CFindInputName.STInputName maps = (CFindInputName.STInputName)categories[0];
            Assert.Equal("maps", maps.m_stgTitle);
            Assert.False(maps.m_bChecked);

            maps.m_bChecked = true;
            // The changed entry is written back into the list before the whole list is published;
            // after rereading, the second entry remains unchecked.
            categories[0] = maps;
            m_client.PublishCategory(categories, id);
            categories = m_client.GetCategory(id);
            Assert.True(((CFindInputName.STInputName)categories[0]).m_bChecked);
            Assert.False(((CFindInputName.STInputName)categories[1]).m_bChecked);
        }

        [Fact]
        public void ReadRecordIsTheStoredOne()
        {
            int id = InsertAndFind(Record, "lapland");
            // OuterXml is compared exactly, so the record must round-trip with no added
            // declaration or whitespace.
            Assert.Equal(Record, m_client.GetMetadata(id).OuterXml);
            Assert.Contains("Rivers of Lapland", m_client.ModifyHTMLMetadata(2, id));
        }

        [Fact]
        public void CreatedRecordIsUpdated()
        {
            int id = 0;
            // The new record's number arrives through the ref argument; the returned document must
            // already contain resTitle and idAbs nodes for SelectSingleNode to find.
            XmlDocument document = m_client.CreateNewMetadata(3, ref id);
            Assert.True(id > 0);
            document.SelectSingleNode("//resTitle").InnerText = "Roads";
            document.SelectSingleNode("//idAbs").InnerText = "Road network";
            m_client.UpdateMetadata(document, id);

            Assert.Equal(document.OuterXml, m_client.GetMetadata(id).OuterXml);
            ArrayList results = m_client.GetSearchResult("roads");
            Assert.Equal(id, ((CFindInHTMLResultPage.STCResultatRecherche)Assert.Single(results)).iNumId);
        }

        [Fact]
        public void WrongPasswordIsNotConnected()
        {
            m_client.Password = "wrong";
            // Assert.Throws matches the exact type, so the client must throw a plain Exception,
            // not a subclass.
            Exception error = Assert.Throws<Exception>(() => m_client.GetGroupResult());
            Assert.Equal("Not Connected to GeoNetwork", error.Message);
        }

        [Fact]
        public void RecordOutsideTheSchemaIsRejected()
        {
            // Insert does not validate; reading the record back does.
            int id = InsertAndFind("<Metadata><dataIdInfo><idAbs>No title</idAbs></dataIdInfo></Metadata>", "title");
            CGeoNetwork geoNetwork = new CGeoNetwork { DefaultURL = m_server.Url };
            Assert.True(geoNetwork.Connection("admin", "admin"));
            // Validation uses the schemas found through the current directory that the constructor
            // set.
            Exception error = Assert.Throws<Exception>(() => geoNetwork.GetMetadata(id, "xml"));
            Assert.Equal("XML file is not valid", error.Message);
        }
    }
}
