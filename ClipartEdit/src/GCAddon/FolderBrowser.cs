using System;
using System.Windows.Forms;

namespace GCAddon
{
	/// <summary>
	/// The folder chooser of the add-on's forms, over the framework's FolderBrowserDialog:
	/// Description is the text shown above the tree, DirectoryPath the folder chosen on OK.
	/// </summary>
	public class FolderBrowser
	{
		private string m_strDescription;
		private string m_strDirectoryPath;

		public FolderBrowser()
		{
			m_strDescription = "";
			m_strDirectoryPath = "";
		}

		public string Description
		{
			get { return m_strDescription; }
			set { m_strDescription = value; }
		}

		public string DirectoryPath
		{
			get { return m_strDirectoryPath; }
		}

		/// <summary>
		/// Shows the dialog over owner; DirectoryPath changes only when it returns OK.
		/// </summary>
		public DialogResult ShowDialog(IWin32Window owner)
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				dialog.Description = m_strDescription;
				dialog.SelectedPath = m_strDirectoryPath;
				DialogResult dRet = dialog.ShowDialog(owner);
				if (dRet == DialogResult.OK)
				{
					m_strDirectoryPath = dialog.SelectedPath;
				}
				return dRet;
			}
		}
	}
}
