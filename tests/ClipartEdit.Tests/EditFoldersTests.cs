using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TalviBex;
using Xunit;

namespace ClipartEdit.Tests
{
	/// <summary>
	/// The clipart folder list through the add-on's menu: the add-on opens EditPath_Form on the
	/// list kept in the host's parameters, the form is filled as a user would (a folder typed in
	/// the text box, then the form's buttons), and the add-on keeps what the form hands back.
	/// </summary>
	public class EditFoldersTests : IDisposable
	{
		private const ushort MenuEditFolders = 1;

		private readonly string m_root;
		private readonly string m_folderA;
		private readonly string m_folderB;
		private readonly string m_folderC;
		private readonly GCAddon m_addon;
		private readonly IXgoApi m_api;

		public EditFoldersTests()
		{
			m_root = Path.Combine(Path.GetTempPath(), "ClipartEditTests-" + Guid.NewGuid().ToString("N"));
			m_folderA = Directory.CreateDirectory(Path.Combine(m_root, "A")).FullName;
			m_folderB = Directory.CreateDirectory(Path.Combine(m_root, "B")).FullName;
			m_folderC = Directory.CreateDirectory(Path.Combine(m_root, "C")).FullName;
			m_addon = new GCAddon();
			Assert.Equal(1, m_addon.Initialize());
			m_api = m_addon.GetXgoApi();
		}

		public void Dispose()
		{
			Directory.Delete(m_root, true);
		}

		private string KeptFolders()
		{
			string strFolders;
			m_api.GetStringParam("ClipartEdit", "Folders", out strFolders, "");
			return strFolders;
		}

		private static T Find<T>(Form form, string name) where T : Control
		{
			return (T)form.Controls[name];
		}

		/// <summary>
		/// Selects the add-on's menu item; user fills the form once it is shown. Gives back the
		/// form after it has closed.
		/// </summary>
		private EditPath_Form SelectMenu(Action<EditPath_Form> user)
		{
			EditPath_Form shown = null;
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				shown = Application.OpenForms.OfType<EditPath_Form>().FirstOrDefault();
				if (shown != null && shown.Visible)
				{
					timer.Stop();
					user(shown);
				}
			};
			timer.Start();
			Assert.True(m_addon.OnSelectMenu(MenuEditFolders));
			timer.Dispose();
			return shown;
		}

		private void AddFolder(EditPath_Form form, string strFolder)
		{
			Find<TextBox>(form, "textBox_Current").Text = strFolder;
			Find<Button>(form, "button_AddFolder").PerformClick();
		}

		[Fact]
		public void OkKeepsTheEditedList()
		{
			m_api.WriteStringParam("ClipartEdit", "Folders", m_folderA);

			EditPath_Form form = SelectMenu(delegate(EditPath_Form shown)
			{
				AddFolder(shown, m_folderB);
				AddFolder(shown, m_folderC);
				Find<ListBox>(shown, "listBox_Path").SelectedIndex = 0;
				Find<Button>(shown, "button_Delete").PerformClick();
				Find<Button>(shown, "button_Valid").PerformClick();
			});

			Assert.Equal(m_folderB + ";" + m_folderC, form.FoldersList);
			Assert.Equal(form.FoldersList, KeptFolders());
		}

		[Fact]
		public void CancelLeavesTheListUnchanged()
		{
			string strFolders = m_folderA + ";" + m_folderB;
			m_api.WriteStringParam("ClipartEdit", "Folders", strFolders);

			EditPath_Form form = SelectMenu(delegate(EditPath_Form shown)
			{
				AddFolder(shown, m_folderC);
				Find<Button>(shown, "button_Cancel").PerformClick();
			});

			Assert.Equal(strFolders, form.FoldersList);
			Assert.Equal(strFolders, KeptFolders());
		}
	}
}
