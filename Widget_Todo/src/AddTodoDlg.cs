/*
 * A dialog for adding a to-do entry or editing an existing one, checking that the title is unique
 * within the shared list before closing with OK. The constructor loads localized strings, fills
 * the priority drop-down from them, and in edit mode copies the chosen entry's fields into the
 * controls. The OK handler requires a non-empty title and description, then checks for duplicate
 * titles. After OK, the caller reads Title, Description and Priority.
 */
using System;
using System.Text;
using System.ComponentModel;
using Microsoft.VisualBasic;
using System.Windows.Forms;

namespace Widget_Todo
{
	public partial class AddTodoDlg : System.Windows.Forms.Form
	{

		/// <summary>
		/// The list being edited; it is read for duplicate checks and in edit mode to prefill the
		/// controls.
		/// </summary>
		private CTodoList m_todoLst;
		private bool m_bModify;
		/// <summary>
		/// Position in m_todoLst of the entry being edited; edit mode sets it from the entry's
		/// title, and the OK handler skips it when looking for duplicates.
		/// </summary>
		private int m_iIndexModify;
		private string m_strModify;

		private string m_strTaskToDoTitle;
		private string m_strAddTaskTitle;
		private string m_strLevelNoneStr;
		private string m_strLevelLowStr;
		private string m_strLevelMediumStr;
		private string m_strLevelHighStr;
		private string m_strRemoveTaskQuestion;
		private string m_strRemoveTaskTitle;
		private string m_strModifying;

		private string m_strTodoDescription;
		private string m_strTodoName;

		/// <summary>
		/// Pairs a localized label with a numeric priority, so the combo box can show text while
		/// the level is read back from the selected item.
		/// </summary>
		public class PrioListItem
		{
			private string m_strValue;
			private int m_iPriority;
			public PrioListItem(string strValue, int iPriority)
			{
				this.m_strValue = strValue;
				this.m_iPriority = iPriority;
			}

			public string Value
			{
				get
				{
					return m_strValue;
				}
			}

			public int Priority
			{
				get
				{
					return m_iPriority;
				}
			}

			/// <summary>
			/// The combo box shows each item's ToString, so returning Value displays the localized
			/// label.
			/// </summary>
			public override string ToString()
			{
				return Value;
			}
		}

		/// <summary>
		/// RetrieveStrings must run before FillPriorityList, because the priority labels come from
		/// the strings it loads.
		/// </summary>
		public AddTodoDlg(ref CTodoList todoLst, bool bModify, string strItem)
		{
			InitializeComponent();

			RetrieveStrings();

			m_todoLst = todoLst;

			m_bModify = bModify;

			FillPriorityList();

			if (m_bModify == true && m_todoLst != null)
			{
				m_iIndexModify = m_todoLst.GetIndex(strItem);

				// m_strModifying is used as a format string, with the edited item's title filling
				// its placeholder.
				this.Text = string.Format(m_strModifying, strItem);
				m_strModify = strItem;

				TodoTitle.Text = m_todoLst.Item(m_iIndexModify).Title;
				TodoDescription.Text = m_todoLst.Item(m_iIndexModify).Description;

				SelectPriority(m_todoLst.Item(m_iIndexModify).Priority);
			}
		}

		public string Title
		{
			get
			{
				return TodoTitle.Text;
			}
		}

		public string Description
		{
			get
			{
				return TodoDescription.Text;
			}
		}

		/// <summary>
		/// Casts the selected combo item back to PrioListItem to read its level.
		/// </summary>
		public int Priority
		{
			get
			{
				return (((PrioListItem)LstPriorities.Items[LstPriorities.SelectedIndex]).Priority);
			}
		}
	
		public string TaskToDoTitle
		{
			get
			{
				return m_strTaskToDoTitle;
			}
		}

		public string AddTaskTitle
		{
			get
			{
				return m_strAddTaskTitle;
			}
		}

		public string AskTaskRemove
		{
			get
			{
				return m_strRemoveTaskQuestion;
			}
		}

		public string AskTaskRemoveTitle
		{
			get
			{
				return m_strRemoveTaskTitle;
			}
		}

		public string WidgetDescription
		{
			get
			{
				return m_strTodoDescription;
			}
		}

		public string WidgetName
		{
			get
			{
				return m_strTodoName;
			}
		}

		/// <summary>
		/// Reads each text by key from the resources tied to this form's type; a missing key yields
		/// null.
		/// </summary>
		private void RetrieveStrings()
		{
			System.Resources.ResourceManager _rsMgr;

			_rsMgr = new System.Resources.ResourceManager(typeof(AddTodoDlg));

			m_strTaskToDoTitle = _rsMgr.GetString("STRING_TODOTITLE");
			m_strAddTaskTitle = _rsMgr.GetString("STRING_ADDTASK");
			m_strLevelNoneStr = _rsMgr.GetString("STRING_PRIO_NONE");
			m_strLevelLowStr = _rsMgr.GetString("STRING_PRIO_LOW");
			m_strLevelMediumStr = _rsMgr.GetString("STRING_PRIO_MID");
			m_strLevelHighStr = _rsMgr.GetString("STRING_PRIO_HIGH");
			m_strRemoveTaskQuestion = _rsMgr.GetString("STRING_ASKREMOVE");
			m_strRemoveTaskTitle = _rsMgr.GetString("STRING_REMOVETITLE");
			m_strModifying = _rsMgr.GetString("STRING_MODIFYTASK");

			m_strTodoDescription = _rsMgr.GetString("STRING_WIDGETDESCRIPTION");
			m_strTodoName = _rsMgr.GetString("STRING_WIDGETNAME");
		}

		/// <summary>
		/// If the title or description is empty, nothing happens and the dialog stays open.
		/// </summary>
		private void OKBtn_Click(object sender, System.EventArgs e)
		{
			if (this.Title.Length > 0 && this.Description.Length > 0)
			{
				if (m_bModify == false)
				{
					if (m_todoLst.Exists(this.Title) == false)
					{
						this.DialogResult = System.Windows.Forms.DialogResult.OK;
						this.Close();
					}
					else
					{
						System.Windows.Forms.MessageBox.Show("Title already exists!", "Error", System.Windows.Forms.MessageBoxButtons.OK);
					}
				}
				else
				{
					// Stays true only while no other entry shares the new title; for example, when
					// editing index 2 with its title unchanged, index 2 is skipped and OK is
					// allowed.
					bool bExists = true;
					for (int i = 0; i <= m_todoLst.Count - 1; i++)
					{
						if (i != m_iIndexModify)
						{
							// This comparison is an exact, case-sensitive string match.
							if (m_todoLst.Item(i).Title == this.Title)
							{
								bExists = false;
								System.Windows.Forms.MessageBox.Show("Title already exists!", "Error", System.Windows.Forms.MessageBoxButtons.OK);
								break;
							}
						}
					}
					if (bExists == true)
					{
						this.DialogResult = System.Windows.Forms.DialogResult.OK;
						this.Close();
					}
				}
			}
		}

		private void FillPriorityList()
		{
			this.LstPriorities.Items.Clear();

			this.LstPriorities.Items.Add(new PrioListItem(m_strLevelNoneStr, Widget_Todo.PrioLevelNone));
			this.LstPriorities.Items.Add(new PrioListItem(m_strLevelLowStr, Widget_Todo.PrioLevelLow));
			this.LstPriorities.Items.Add(new PrioListItem(m_strLevelMediumStr, Widget_Todo.PrioLevelMid));
			this.LstPriorities.Items.Add(new PrioListItem(m_strLevelHighStr, Widget_Todo.PrioLevelHigh));

			// In edit mode the constructor selects the entry's own priority afterwards, so only
			// add mode defaults here.
			if (m_bModify == false)
			{
				this.SelectPriority(0);
			}
		}

		/// <summary>
		/// Selects the first item whose Priority equals iPrio; if none matches, the selection is
		/// left unchanged.
		/// </summary>
		private void SelectPriority(int iPrio)
		{
			foreach (PrioListItem PrioItem in this.LstPriorities.Items)
			{
				if (PrioItem.Priority == iPrio)
				{
					this.LstPriorities.SelectedIndex = this.LstPriorities.Items.IndexOf(PrioItem);
					return;
				}
			}
		}
	}
}
