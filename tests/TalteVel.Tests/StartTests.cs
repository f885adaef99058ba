using System;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace TalteVel.Tests
{
	/// <summary>
	/// The host's start (stubs/host/XgoHost) passes the user's actions to an add-on through the
	/// bridge: an export through the add-on's filter, the menu states, and the host's
	/// settings. Each test loads its add-on anew in place of the collection's manager, and gives
	/// that back.
	/// </summary>
	[Collection("Widget_Todo")]
	public unsafe class StartTests : IDisposable
	{
		private readonly AddonManager* m_formerManager = Module1.g_pMgr;
		private readonly string m_folder = Path.Combine(Path.GetTempPath(), "StartTests-" + Guid.NewGuid().ToString("N"));

		public StartTests()
		{
			Directory.CreateDirectory(m_folder);
		}

		public void Dispose()
		{
			Module1.g_pMgr = m_formerManager;
			Directory.Delete(m_folder, true);
		}

		/// <summary>
		/// What the start prints while it runs the add-on (beside the tests) on the map.
		/// </summary>
		private static string Run(string map, string addon, params string[] actions)
		{
			Module1.g_pMgr = null;
			StringWriter output = new StringWriter();
			XgoHost.Host host = new XgoHost.Host(map, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, addon), new List<string>(actions), null, output);
			Assert.Equal(0, host.Run());
			return output.ToString();
		}

		[Fact]
		public void Export_OfANamedList_GoesThroughTheAddonsFilterIntoTheFile()
		{
			string file = Path.Combine(m_folder, "motorways.kmz");
			string output = Run(WidgetTodoHost.CopySampleMap(), "GEExporter.dll", "open", "export " + file + " list 1");
			Assert.Contains("Export filter registered: \"Google Earth (*.kmz)\" (*.kmz)", output);
			using (ZipFile zip = new ZipFile(file))
			using (StreamReader kml = new StreamReader(zip.GetInputStream(zip.GetEntry("motorways.kml"))))
			{
				// List 1 of the sample map: the two motorways, and no street.
				string text = kml.ReadToEnd();
				Assert.Contains("North Motorway", text);
				Assert.DoesNotContain("Market Street", text);
			}
		}

		[Fact]
		public void Menu_GreyedByTheAddon_IsNotRun()
		{
			// Without a graph of the map, SmartIso greys Calculate (16) but not its parameters (22).
			string output = Run(WidgetTodoHost.CopySampleMap(), "SmartIso.dll", "open", "menu 16", "menu 22", "click Cancel");
			Assert.Contains("Menu 16 is greyed: not run.\n> menu 22\nMenu 22 is enabled.\n", output);
		}

		[Fact]
		public void HostSettings_SavedWithAMapOpen_AreReadByTheAddonCreatedBeforeAnyMap()
		{
			// No settings of an earlier run: the file is removed, and the colour (#RRGGBB, kept as
			// 00BBGGRR) is new to each run, as the host has read the file when it started.
			string settings = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "xgo_params.ini");
			File.Delete(settings);
			string colour = new Random().Next(0x1000000).ToString("X6");
			string map = WidgetTodoHost.CopySampleMap();
			Run(map, "GEExporter.dll", "open", "menu 47", "set m_chkLocationExport 1", "answer #" + colour, "click m_btnColor", "click OK");
			// The next start: the settings dialog, created with the add-on, writes back the colour it read.
			Run(map, "GEExporter.dll", "open", "menu 47", "click OK");
			Assert.Contains("BoxColor=00" + colour.Substring(4, 2) + colour.Substring(2, 2) + colour.Substring(0, 2), File.ReadAllText(settings), StringComparison.OrdinalIgnoreCase);
		}
	}
}
