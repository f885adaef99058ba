/*
 * A dialog that edits a semicolon-separated list of folders. The constructor receives the list,
 * Load splits it into the list box, and the user adds, replaces or removes entries using a folder
 * typed in the text box or picked through the folder browser. Button states follow the text box
 * and the list selection through a shared selection flag. Validating joins the list box items back
 * with semicolons into the string read through FoldersList; cancelling leaves that string as it
 * was passed in. Most handlers catch exceptions and write them to the log file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using GCAddon;

namespace ClipartEdit
{
	/// <summary>
	/// Description résumée de EditPath_Form.
	/// </summary>
	public class EditPath_Form : Form
	{
		#region
		/// <summary>
		/// Returns the string given to the constructor until Valid is clicked, then the rebuilt
		/// list.
		/// </summary>
		public string FoldersList { get { return(m_strFolders);}}
		#endregion
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button button_Browse;
		private System.Windows.Forms.ListBox listBox_Path;
		private System.Windows.Forms.TextBox textBox_Current;
		private System.Windows.Forms.Button button_AddFolder;
		private System.Windows.Forms.Button button_Update;
		private System.Windows.Forms.Button button_Valid;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.Button button_Delete;
		private System.Windows.Forms.ToolTip toolTipFolders;
		/// <summary>
		/// True while the list box has a selection; the text box handler reads it to decide whether
		/// Update is enabled.
		/// </summary>
		private bool m_bPathSelected;
		private string m_strFolders;
		/// <summary>
		/// Static, so it is shared by every instance of the form; it keeps the last folder picked
		/// in the browser.
		/// </summary>
		private static string m_strSelectPath;

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditPath_Form));
			this.button_Browse = new System.Windows.Forms.Button();
			this.listBox_Path = new System.Windows.Forms.ListBox();
			this.textBox_Current = new System.Windows.Forms.TextBox();
			this.button_AddFolder = new System.Windows.Forms.Button();
			this.button_Update = new System.Windows.Forms.Button();
			this.button_Valid = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.button_Delete = new System.Windows.Forms.Button();
			this.toolTipFolders = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// button_Browse
			// 
			resources.ApplyResources(this.button_Browse, "button_Browse");
			this.button_Browse.Name = "button_Browse";
			this.button_Browse.UseVisualStyleBackColor = true;
			this.button_Browse.Click += new System.EventHandler(this.button_Browse_Click);
			// 
			// listBox_Path
			// 
			resources.ApplyResources(this.listBox_Path, "listBox_Path");
			this.listBox_Path.FormattingEnabled = true;
			this.listBox_Path.Name = "listBox_Path";
			this.listBox_Path.SelectedIndexChanged += new System.EventHandler(this.listBox_Path_SelectedIndexChanged);
			// 
			// textBox_Current
			// 
			resources.ApplyResources(this.textBox_Current, "textBox_Current");
			this.textBox_Current.Name = "textBox_Current";
			this.textBox_Current.TextChanged += new System.EventHandler(this.textBox_Current_TextChanged);
			// 
			// button_AddFolder
			// 
			resources.ApplyResources(this.button_AddFolder, "button_AddFolder");
			this.button_AddFolder.Name = "button_AddFolder";
			this.button_AddFolder.UseVisualStyleBackColor = true;
			this.button_AddFolder.Click += new System.EventHandler(this.button_AddFolder_Click);
			// 
			// button_Update
			// 
			resources.ApplyResources(this.button_Update, "button_Update");
			this.button_Update.Name = "button_Update";
			this.button_Update.UseVisualStyleBackColor = true;
			this.button_Update.Click += new System.EventHandler(this.button_Update_Click);
			// 
			// button_Valid
			// 
			resources.ApplyResources(this.button_Valid, "button_Valid");
			this.button_Valid.Name = "button_Valid";
			this.button_Valid.UseVisualStyleBackColor = true;
			this.button_Valid.Click += new System.EventHandler(this.button_Valid_Click);
			// 
			// button_Cancel
			// 
			resources.ApplyResources(this.button_Cancel, "button_Cancel");
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.UseVisualStyleBackColor = true;
			this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
			// 
			// button_Delete
			// 
			resources.ApplyResources(this.button_Delete, "button_Delete");
			this.button_Delete.Image = global::ClipartEdit.Properties.Resources.TbDelete;
			this.button_Delete.Name = "button_Delete";
			this.button_Delete.UseVisualStyleBackColor = true;
			this.button_Delete.Click += new System.EventHandler(this.button_Delete_Click);
			// 
			// EditPath_Form
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.button_Delete);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.button_Valid);
			this.Controls.Add(this.button_Update);
			this.Controls.Add(this.button_AddFolder);
			this.Controls.Add(this.textBox_Current);
			this.Controls.Add(this.listBox_Path);
			this.Controls.Add(this.button_Browse);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditPath_Form";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.EditPath_Form_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}


		public EditPath_Form(string strPath)
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
            m_bPathSelected = false;
            m_strFolders = strPath;
			// Reset so that cancelling the first browse in this dialog shows an empty string
			// rather than a folder picked in an earlier dialog.
			m_strSelectPath = "";
			InitializeComponent();
		}

		#region Gestion des événements du formulaire
		private void button_Browse_Click(object sender, System.EventArgs e)
		{
			try
			{
				getFilePathThread();

				// If the browser was cancelled, the previous pick (or empty) is shown again;
				// setting Text also raises TextChanged, which may enable Update.
				textBox_Current.Text = m_strSelectPath;
				if (m_strSelectPath.Length>0)
				{button_AddFolder.Enabled = true;}
				else
				{button_AddFolder.Enabled = false;}
			}
			catch(Exception exc)
			{LogFile.WriteLine("Browse_Click Exception :"+exc.Message+"\nTrace :"+exc.StackTrace);}
		}

		[STAThread]
		public void getFilePathThread()
		{
			try
			{
				String strMsg = Resource.GetString("IDS_SELECTDEFAULTPATH");

				FolderBrowser fb = new FolderBrowser();
				fb.Description = strMsg;

				DialogResult dRet = fb.ShowDialog(this);
                if (dRet == DialogResult.OK)
				{
					// Only an OK result replaces the stored path.
					m_strSelectPath = fb.DirectoryPath;
				}
			}
			catch(Exception exc)
			{LogFile.WriteLine("Browse_Click Exception :"+exc.Message+"\nTrace :"+exc.StackTrace);}
		}

		private void EditPath_Form_Load(object sender, System.EventArgs e)
		{
			try
			{
				button_AddFolder.Enabled = false;
				button_Update.Enabled = false;
				button_Delete.Enabled = false;

                char[] delimiter = new char[] { ';', '\n' };
				string[] strList = m_strFolders.Split(delimiter);
				// For example "C:\a;C:\b\n" gives "C:\a", "C:\b" and ""; pieces of two characters
				// or fewer are skipped, which drops empty pieces and bare drive names such as
				// "C:".
				for (int i=0; i<strList.Length; i++)
				{if (strList[i].Length>2) listBox_Path.Items.Add(strList[i]);}

				string strTip = Resource.GetString("IDS_TOOLTIP_ADDFOLDER");
				toolTipFolders.SetToolTip(button_AddFolder, strTip);
				strTip = Resource.GetString("IDS_TOOLTIP_BROWSEFOLDER");
				toolTipFolders.SetToolTip(button_Browse, strTip);
				strTip = Resource.GetString("IDS_TOOLTIP_DELETEFOLDER");
				toolTipFolders.SetToolTip(button_Delete, strTip);
				strTip = Resource.GetString("IDS_TOOLTIP_UPDATEFOLDER");
				toolTipFolders.SetToolTip(button_Update, strTip);
				strTip = Resource.GetString("IDS_TOOLTIP_VALIDATEFOLDER");
				toolTipFolders.SetToolTip(button_Valid, strTip);
			}
			catch(Exception exc)
			{LogFile.WriteLine("Form_Load Exception :"+exc.Message+"\nTrace :"+exc.StackTrace);}
		}

		private void textBox_Current_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Nothing is disabled here when the text is not an existing folder; Add and Update
				// check Directory.Exists again before changing the list.
				if (Directory.Exists(textBox_Current.Text))
				{
					button_AddFolder.Enabled = true;
					// Update is enabled only if a list item is selected at the time the text
					// changes.
					if (m_bPathSelected) {button_Update.Enabled = true;}
					else {button_Update.Enabled = false;}
				}
			}
			catch(Exception exc)
			{LogFile.WriteLine("Current_TextChanged Exception :"+exc.Message+"\nTrace :"+exc.StackTrace);}
		}

		private void listBox_Path_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (listBox_Path.SelectedItems.Count >0)
				{
					m_bPathSelected = true;
					button_Delete.Enabled = true;
				}
				else
				{
					button_Delete.Enabled = false;
					m_bPathSelected = false;
				}
			}
			catch(Exception exc)
			{LogFile.WriteLine("Path_SelectedIndexChanged Exception :"+exc.Message+"\nTrace :"+exc.StackTrace);}
		}

		private void button_Delete_Click(object sender, System.EventArgs e)
		{
			if (listBox_Path.SelectedItems.Count >0)
			{
				// Only the item at SelectedIndex is removed.
				int pos = listBox_Path.SelectedIndex;
				listBox_Path.Items.RemoveAt(pos);
			}
		}

		private void button_Cancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void button_Valid_Click(object sender, System.EventArgs e)
		{
			try
			{
				DialogResult = DialogResult.OK;
				m_strFolders = "";
				// Each item is followed by ';', so "C:\a" and "C:\b" give "C:\a;C:\b;"; the
				// trailing ';' is cut off below, and an empty list gives an empty string.
				for (int i=0; i<listBox_Path.Items.Count; i++)
				{
					m_strFolders += listBox_Path.Items[i];
					m_strFolders += ";";
				}
				if (m_strFolders.Length > 0 && m_strFolders[m_strFolders.Length - 1] == ';')
					m_strFolders = m_strFolders.Substring(0, m_strFolders.Length - 1);
				this.Close();
			}
			catch(Exception exc)
			{LogFile.WriteLine("Valid_Click Exception :"+exc.Message+"\nTrace :"+exc.StackTrace);}
		}

		private void button_AddFolder_Click(object sender, System.EventArgs e)
		{
			try
			{
				string strPath = textBox_Current.Text;
				if (!Directory.Exists(strPath))
				{throw new Exception("Invalide folder");}

				// Contains compares strings exactly and case-sensitively; a duplicate is not
				// added, but the text box is still cleared.
				if (!listBox_Path.Items.Contains(strPath))
				{listBox_Path.Items.Add(strPath);}
				// The empty text is not an existing directory, so TextChanged changes no button;
				// Add is therefore disabled explicitly.
				textBox_Current.Text = "";
				button_AddFolder.Enabled = false;
			}
			catch(Exception exc)
			{LogFile.WriteLine("button_AddFolder Exception :"+exc.Message+"\nTrace:"+exc.StackTrace);}
		}

		private void button_Update_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (listBox_Path.SelectedItems.Count >0)
				{
					int pos = listBox_Path.SelectedIndex;
					string strPath = textBox_Current.Text;
					if (!Directory.Exists(strPath))
					{throw new Exception("Invalide folder");}

					// If the path is already listed, including when it is the selected item
					// itself, nothing changes; otherwise removing and inserting at the same index
					// keeps the entry's position.
					if (!listBox_Path.Items.Contains(strPath))
					{
						listBox_Path.Items.RemoveAt(pos);
						listBox_Path.Items.Insert(pos, strPath);
					}
				}
			}
			catch(Exception exc)
			{LogFile.WriteLine("Update_Click Exception :"+exc.Message+"\nTrace :"+exc.StackTrace);}
		}
		#endregion
	}
}
