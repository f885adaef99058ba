using System;
using System.Windows.Forms;
using TalviBex;
using TalteVel;

namespace ClipartEdit
{
	/// <summary>
	/// The add-on that the host loads: one menu item opens EditPath_Form on the list of clipart
	/// folders that the add-on keeps in the host's parameters, and keeps the list that the user
	/// confirms.
	/// </summary>
	public class GCAddon : defAddon
	{
		/// <summary>
		/// Where the host keeps the folder list: one string, entries separated by ';'.
		/// </summary>
		private const string ParamSection = "ClipartEdit";
		private const string ParamFolders = "Folders";

		/// <summary>
		/// Must match the ID inserted in Initialize, because OnSelectMenu dispatches on it.
		/// </summary>
		private enum CLIPART_MENUID : int
		{
			EditFolders = 1
		}

		public override int Initialize()
		{
			// The namespace GCAddon (the add-on's texts) is named in full: here GCAddon is this class.
			Menu_InsertItem(global::GCAddon.Resource.GetString("IDS_MENU_CLIPARTFOLDERS"), 0, (int)CLIPART_MENUID.EditFolders);
			return 1;
		}

		public override bool OnSelectMenu(ushort lMenuID)
		{
			bool bRes = false;
			switch ((CLIPART_MENUID)lMenuID)
			{
				case CLIPART_MENUID.EditFolders:
					EditFolders();
					bRes = true;
					break;
			}
			// Any other menu ID returns false.
			return bRes;
		}

		/// <summary>
		/// Opens the form on the kept list. The list that it hands back is kept on OK only; on
		/// Cancel the kept list stays as it was.
		/// </summary>
		private void EditFolders()
		{
			IXgoApi api = GetXgoApi();
			string strFolders;
			api.GetStringParam(ParamSection, ParamFolders, out strFolders, "");
			using (EditPath_Form form = new EditPath_Form(strFolders))
			{
				if (form.ShowDialog() == DialogResult.OK)
				{
					api.WriteStringParam(ParamSection, ParamFolders, form.FoldersList);
				}
			}
		}
	}
}
