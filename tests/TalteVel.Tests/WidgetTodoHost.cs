using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace TalteVel.Tests
{
	/// <summary>
	/// The host's part for the tests: Widget_Todo loaded once through the bridge's
	/// AddonManager_Create (the manager is one per process), maps opened from copies of the sample
	/// map, and a user who answers the add-on's dialogs.
	/// </summary>
	public sealed class WidgetTodoHost : IDisposable
	{
		[DllImport("Xgo32.dll", EntryPoint = "XgoHost_OpenMap")]
		private static extern int XgoHost_OpenMap(string path);
		[DllImport("Xgo32.dll", EntryPoint = "XgoHost_GetWidgets")]
		private static extern int XgoHost_GetWidgets(byte[] buffer, int size);

		internal unsafe AddonManager* Manager;
		private static readonly List<string> s_mapCopies = new List<string>();

		public unsafe WidgetTodoHost()
		{
			Environment.SetEnvironmentVariable(Module1.AddonAssemblyVariable, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Widget_Todo.dll"));
			Manager = Module1.AddonManager_Create();
		}

		/// <summary>
		/// A new copy of the sample map, opened in the host with a panel for the widget.
		/// </summary>
		public int OpenMap(string file)
		{
			int map = XgoHost_OpenMap(file);
			Module1.Addon_OnMapEvent(Module1.MAPEVENT_OPEN, map);
			Module1.Widget_Add(map);
			Module1.Widget_Show(map, 1, 1);
			return map;
		}

		public static string CopySampleMap()
		{
			string file = Path.Combine(Path.GetTempPath(), "TalteVelTests-" + Guid.NewGuid().ToString("N") + ".map");
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample.map"), file);
			s_mapCopies.Add(file);
			return file;
		}

		public void Dispose()
		{
			foreach (string file in s_mapCopies)
			{
				File.Delete(file);
			}
		}

		public void CloseMap(int map)
		{
			Module1.Addon_OnMapEvent(Module1.MAPEVENT_CLOSE, map);
			Module1.Widget_Remove(map);
			Assert.NotEqual(0, Module1.XgoCloseMap(map));
		}

		/// <summary>
		/// The host's widget listing: instance, name, description, maps to refresh.
		/// </summary>
		public static string[] Widgets()
		{
			int size = XgoHost_GetWidgets(null, 0);
			byte[] buffer = new byte[size];
			XgoHost_GetWidgets(buffer, size);
			return Encoding.Default.GetString(buffer, 0, size - 1).Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
		}

		public unsafe string WidgetText(int map)
		{
			byte[] buffer = new byte[Module1.Widget_QueryText(map, null, 0) + 1];
			fixed (byte* text = buffer)
			{
				Module1.Widget_QueryText(map, (sbyte*)text, buffer.Length);
			}
			return Encoding.Default.GetString(buffer, 0, buffer.Length - 1);
		}

		public unsafe void ClickLink(int map, string link, params Action<Form>[] user)
		{
			IntPtr ansiLink = Marshal.StringToHGlobalAnsi(link);
			try
			{
				AnswerDialogs(user, delegate { Module1.Widget_ClickLink(map, (sbyte*)ansiLink.ToPointer()); });
			}
			finally
			{
				Marshal.FreeHGlobal(ansiLink);
			}
		}

		public void EditConfig(int map, params Action<Form>[] user)
		{
			AnswerDialogs(user, delegate { Module1.Widget_EditParam(map); });
		}

		/// <summary>
		/// Runs the call; each dialog that it shows gets the next step of the user, carried out
		/// from the dialog's message loop.
		/// </summary>
		internal static void AnswerDialogs(Action<Form>[] user, MethodInvoker call)
		{
			Queue<Action<Form>> steps = new Queue<Action<Form>>(user);
			Form answered = null;
			using (Timer timer = new Timer())
			{
				timer.Interval = 50;
				timer.Tick += delegate
				{
					Form dialog = null;
					foreach (Form form in Application.OpenForms)
					{
						if (form.Visible && form.Modal)
						{
							dialog = form;
						}
					}
					if (dialog != null && dialog != answered)
					{
						answered = dialog;
						Action<Form> step = steps.Count > 0 ? steps.Dequeue() : Cancel;
						dialog.BeginInvoke((MethodInvoker)delegate { step(dialog); });
					}
				};
				timer.Start();
				call();
			}
			Assert.Empty(steps);
		}

		public static void Cancel(Form dialog)
		{
			dialog.DialogResult = DialogResult.Cancel;
		}

		public static Control Field(Form dialog, string name)
		{
			return dialog.Controls.Find(name, true)[0];
		}

		public static void Click(Form dialog, string button)
		{
			((Button)Field(dialog, button)).PerformClick();
		}

		/// <summary>
		/// Presses the button of a message box that shows text.
		/// </summary>
		public static void Press(Control parent, string text)
		{
			foreach (Control control in parent.Controls)
			{
				if (control is Button && control.Text.Replace("&", "") == text)
				{
					((Button)control).PerformClick();
					return;
				}
				Press(control, text);
			}
		}
	}

	[CollectionDefinition("Widget_Todo")]
	public class WidgetTodoCollection : ICollectionFixture<WidgetTodoHost>
	{
	}
}
