/*
 * Exercises Widget_Todo through the shared WidgetTodoHost fixture, which exposes the add-on's
 * manager and acts as the host. The fixture opens and closes maps, clicks the widget's links,
 * reads its HTML text and answers the dialogs those clicks open. Tests that check persistence
 * close the map and open the same copied file again, so what they assert is what was saved.
 * Dialogs are answered by callbacks given in the order the windows appear.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace TalteVel.Tests
{
	/// <summary>
	/// The bridge loads an add-on and passes the host's events to it, and Widget_Todo's
	/// list and configuration through the widget's panel.
	/// </summary>
	[Collection("Widget_Todo")]
	public class WidgetTodoTests
	{
		private readonly WidgetTodoHost m_host;

		public WidgetTodoTests(WidgetTodoHost host)
		{
			m_host = host;
		}

		[Fact]
		public unsafe void AddonManagerCreate_LoadsWidgetTodo_RunsInitializeAndRegistersItsWidget()
		{
			Assert.True(Module1.HasAddon(m_host.Manager));
			Assert.True(Module1.IsAddonManagerFlagSet(m_host.Manager));
			Assert.False(Module1.HasLoadStageErrors(Module1.GetAddonLoaderLog()));
			// Widget listing lines are tab-separated, with the widget's name in field 1.
			Assert.Contains(WidgetTodoHost.Widgets(), widget => widget.Split('\t')[1] == "To-do list");
		}

		[Fact]
		public void RedrawMap_ReachesTheAddonObserver_WhichRefreshesItsWidget()
		{
			int map = m_host.OpenMap(WidgetTodoHost.CopySampleMap());
			Assert.NotEqual(0, Module1.Addon_OnMapEvent(Module1.MAPEVENT_REDRAW, map));
			string widget = Array.Find(WidgetTodoHost.Widgets(), line => line.Split('\t')[1] == "To-do list");
			// Field 3 of the widget's line is a comma-separated list of map IDs, which must
			// contain this map after the redraw.
			Assert.Contains(map.ToString(), widget.Split('\t')[3].Split(','));
			m_host.CloseMap(map);
		}

		[Fact]
		public void TodoList_TwoAddedOneMovedUpOneDone_SurvivesClosingAndReopeningTheMap()
		{
			string file = WidgetTodoHost.CopySampleMap();
			int map = m_host.OpenMap(file);
			m_host.ClickLink(map, "add", AddTask("Buy milk", "two litres", "High"));
			m_host.ClickLink(map, "add", AddTask("Paint fence", "white", "Low"));
			// Moving Paint fence up puts it ahead of Buy milk, and marking Buy milk done changes
			// its priority image.
			m_host.ClickLink(map, "up-Paint fence");
			m_host.ClickLink(map, "done-undone-Buy milk");
			m_host.CloseMap(map);

			// Reopening the same file reads back the saved list, so the order and the done state
			// must have been written with the map.
			map = m_host.OpenMap(file);
			string text = m_host.WidgetText(map);
			// Order is checked by the position of each task's bold title in the widget text.
			int paint = text.IndexOf("<b>Paint fence:</b>");
			int milk = text.IndexOf("<b>Buy milk:</b>");
			Assert.True(paint >= 0 && milk > paint, text);
			Assert.Contains("Priority1.gif", text);
			Assert.Contains("Priority3Done.gif", text);
			m_host.CloseMap(map);
		}

		[Fact]
		public unsafe void EditConfig_NewTitleSize_ShowsInTheText()
		{
			int map = m_host.OpenMap(WidgetTodoHost.CopySampleMap());
			// The title starts at size 5 in the widget's HTML.
			Assert.Contains("size=\"5\" ><b>&nbsp;Tasks to do:", m_host.WidgetText(map));
			// Asking whether the widget can be edited opens no dialog.
			Module1.XgoActivateMap(map);
			bool supported = false;
			WidgetTodoHost.AnswerDialogs(new Action<Form>[0], delegate { supported = Module1.GetManagerAddon(m_host.Manager).WidgetSupportEditParam(); });
			Assert.True(supported);
			m_host.EditConfig(map, delegate (Form dialog)
			{
				ComboBox size = (ComboBox)WidgetTodoHost.Field(dialog, "GlobalTitleSizeCbx");
				size.SelectedIndex = size.FindStringExact("3");
				WidgetTodoHost.Click(dialog, "OKBtn");
			});
			Assert.Contains("size=\"3\" ><b>&nbsp;Tasks to do:", m_host.WidgetText(map));
			m_host.CloseMap(map);
		}

		[Fact]
		public void AddTask_DuplicateTitle_IsRefused()
		{
			int map = m_host.OpenMap(WidgetTodoHost.CopySampleMap());
			m_host.ClickLink(map, "add", AddTask("Buy milk", "two litres", "High"));
			string refusal = null;
			// The second add with the same title raises a message box captioned Error, which is
			// dismissed with OK.
			m_host.ClickLink(map, "add", AddTask("Buy milk", "again", "Low"), delegate (Form messageBox)
			{
				refusal = messageBox.Text;
				WidgetTodoHost.Press(messageBox, "OK");
			});
			Assert.Equal("Error", refusal);
			string text = m_host.WidgetText(map);
			// The first and last positions of the title match, so it appears exactly once, and the
			// refused description was not stored.
			Assert.Equal(text.IndexOf("<b>Buy milk:</b>"), text.LastIndexOf("<b>Buy milk:</b>"));
			Assert.DoesNotContain("again", text);
			m_host.CloseMap(map);
		}

		[Fact]
		public void ModifyTask_ToAnotherTasksTitle_IsRefusedAndTheListKeepsBothTasks()
		{
			string file = WidgetTodoHost.CopySampleMap();
			int map = m_host.OpenMap(file);
			m_host.ClickLink(map, "add", AddTask("Buy milk", "two litres", "High"));
			m_host.ClickLink(map, "add", AddTask("Paint fence", "white", "Low"));
			// The refusal leaves the dialog open: the user cancels it then.
			m_host.ClickLink(map, "modify-Paint fence", AddTask("Buy milk", "white", "Low"),
				delegate (Form messageBox) { WidgetTodoHost.Press(messageBox, "OK"); }, WidgetTodoHost.Cancel);
			m_host.CloseMap(map);

			// Reopening shows that the refused change was not saved either: Paint fence is kept
			// and Buy milk appears once.
			map = m_host.OpenMap(file);
			string text = m_host.WidgetText(map);
			m_host.CloseMap(map);
			Assert.Contains("<b>Paint fence:</b>", text);
			Assert.Single(Regex.Matches(text, "<b>Buy milk:</b>"));
		}

		[Fact]
		public void TitleWithAQuote_IsEscapedInItsLinks()
		{
			int map = m_host.OpenMap(WidgetTodoHost.CopySampleMap());
			m_host.ClickLink(map, "add", AddTask("Say \"hi\"", "to all", "High"));
			m_host.ClickLink(map, "add", AddTask("Paint fence", "white", "Low"));
			// Links are clicked by the raw title, while the HTML escapes the quote inside the msg
			// attribute.
			m_host.ClickLink(map, "down-Say \"hi\"");
			string text = m_host.WidgetText(map);
			m_host.CloseMap(map);
			// After the move down, the quoted task is second, so it has an up link, whose message
			// shows the quotes as &quot;.
			Assert.Contains("msg=\"up-Say &quot;hi&quot;\"", text);
			Assert.True(text.IndexOf("<b>Paint fence:</b>") < text.IndexOf("<b>Say \"hi\":</b>"), text);
		}

		/// <summary>
		/// The user fills AddTodoDlg and presses OK.
		/// </summary>
		private static Action<Form> AddTask(string title, string description, string priority)
		{
			// FindStringExact returns -1 when the priority text is missing, which leaves the combo
			// with no selection.
			return delegate (Form dialog)
			{
				WidgetTodoHost.Field(dialog, "TodoTitle").Text = title;
				WidgetTodoHost.Field(dialog, "TodoDescription").Text = description;
				ComboBox priorities = (ComboBox)WidgetTodoHost.Field(dialog, "LstPriorities");
				priorities.SelectedIndex = priorities.FindStringExact(priority);
				WidgetTodoHost.Click(dialog, "OKBtn");
			};
		}
	}
}
