/*
 * Shows a to-do list as HTML in a host map widget and edits it through clicked links. The first
 * OnQueryText loads the list from a string resource on the map and replaces the placeholder texts;
 * later calls only format m_todoLst. Each task's links carry an action word, a hyphen and the
 * title. OnClickLink splits them with GetAction, changes the CTodoList, then saves the whole list
 * as XML to the same resource and asks the host to refresh. Fonts, colours and sizes start from
 * the Def* values and pass through WidgetConfigMan to and from the widget config.
 */
using System;
using TalviBex;
using Microsoft.VisualBasic;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace Widget_Todo
{
	public class Widget_Todo:defWidget
	{
		/// <summary>
		/// Set once the list and texts are loaded on the first OnQueryText; LoadStrings also reads
		/// it.
		/// </summary>
		private bool m_bInitialized;

		// Widget Resource Type and ID
		private const string RESOURCE_TYPE="TOD";
		/// <summary>
		/// Type and ID together name the single string resource on a map that holds the list's XML;
		/// SaveToResource and ReadFromResource both use this pair.
		/// </summary>
		private const string RESOURCE_ID="TodoList";
		private const string TAG_TODOLIST="todo-list";

		// Strings for Links
		private const string LINKS_ADDTODO="add";
		/// <summary>
		/// Joins an action word to a task title in a link, for example "up-Buy milk"; GetAction
		/// strips both the word and the separator.
		/// </summary>
		private const string LINKS_SEPARATOR="-";
		private const string LINKS_MODIFYTODO="modify";
		private const string LINKS_REMOVETODO="remove";
		private const string LINKS_MOVEUP="up";
		private const string LINKS_MOVEDOWN="down";
		private const string LINKS_DONEUNDONE="done-undone";

		// Strings for auxiliary methods
		public enum ACTION
		{
			/// <summary>
			/// Result of GetAction; ACTION_NONE means the link text did not match any action word
			/// followed by the separator.
			/// </summary>
			ACTION_NONE=0,
			ACTION_REMOVE=1,
			ACTION_MODIFY=2,
			ACTION_MOVEUP=3,
			ACTION_MOVEDOWN=4,
			ACTION_TOGGLEDONE=5
		}

		// Constants for priorities
		private const int PRIO_ID_NONE=0;
		/// <summary>
		/// Priority values stored in each item. AddPriority picks icon 1, 2 or 3 for these, and the
		/// level-0 icon for any other value.
		/// </summary>
		private const int PRIO_ID_LOW=1;
		private const int PRIO_ID_MID=2;
		private const int PRIO_ID_HIGH=3;

		private CTodoList m_todoLst;
		private string m_strTitleString;
		private string m_strAddTaskString;
		private string m_strAskRemove;
		private string m_strAskRemoveTitle;

		// Configuration parameters
		private string m_strTitleFont;
		private System.Drawing.Color m_crTitle;
		private int m_iTitleSize;
		private string m_strDescrFont;
		private System.Drawing.Color m_crDescr;
		private int m_iDescrSize;
		private string m_strBtnFont;
		private System.Drawing.Color m_crBtn;
		private int m_iBtnSize;
		private string m_strGlobalTitleFont;
		private System.Drawing.Color m_crGlobalTitle;
		private int m_iGlobalTitleSize;

		public Widget_Todo(GEOMAP mapID, IXgoApi xgoApi):
			base(mapID, xgoApi)
		{
			m_bInitialized = false;
			m_todoLst = new CTodoList();
			m_strGlobalTitleFont = DefWidgetTitleFont;
			m_crGlobalTitle = DefWidgetTitleColor;
			m_iGlobalTitleSize = DefWidgetTitleFontSize;
			m_strTitleFont = DefTitleFont;
			m_crTitle = DefTitleColor;
			m_iTitleSize = DefTitleFontSize;
			m_strDescrFont = DefDescriptionFont;
			m_crDescr = DefDescriptionColor;
			m_iDescrSize = DefDescriptionFontSize;
			m_strBtnFont = m_strGlobalTitleFont;
			m_crBtn = m_crGlobalTitle;
			// Conversion.Val parses "3" to 3.0, so buttons start at size 3.
			m_iBtnSize = ((int)Conversion.Val("3"));

			WidgetConfigMan widgetConfigMan = new WidgetConfigMan(this);
			// Runs after every default above is assigned, so any value it sets on this widget from
			// the saved config is not overwritten by them.
			widgetConfigMan.FromXMLString(this.Config);
			
			// Placeholder texts; LoadStrings replaces all four on the first OnQueryText.
			m_strTitleString = "Tasks to do:";
			m_strAddTaskString = "Add a task";
			m_strAskRemove = "Do you really want to remove task '{1}'?";
			m_strAskRemoveTitle = "Remove a task";

		}

		public CTodoList TodoList
		{
			get
			{
				return m_todoLst;
			}

		}

		// Configuration Getters and Setters
		public System.Drawing.Color WidgetTitleColor
		{
			get
			{
				return m_crGlobalTitle;
			}
			set
			{
				m_crGlobalTitle = value;
			}
		}
		public static System.Drawing.Color DefWidgetTitleColor
		{
			get
			{
				return(System.Drawing.Color.Red);
			}
		}

		public string WidgetTitleFont
		{
			get
			{
				return m_strGlobalTitleFont;
			}
			set
			{
				m_strGlobalTitleFont = value;
			}
		}
		public static string DefWidgetTitleFont
		{
			get
			{
				return "Trebuchet MS";
			}
		}
	
		public int WidgetTitleFontSize
		{
			get
			{
				return m_iGlobalTitleSize;
			}
			set
			{
				m_iGlobalTitleSize = value;
			}
		}
		public static int DefWidgetTitleFontSize
		{
			get
			{
				return 5;
			}
		}
				
		public System.Drawing.Color TitleColor
		{
			get
			{
				return m_crTitle;
			}
			set
			{
				m_crTitle = value;
			}
		}
		public static System.Drawing.Color DefTitleColor
		{
			get
			{
				return(System.Drawing.Color.Blue);
			}
		}

		public string TitleFont
		{
			get
			{
				return m_strTitleFont;
			}
			set
			{
				m_strTitleFont = value;
			}
		}
		public static string DefTitleFont
		{
			get
			{
				return "Trebuchet MS";
			}
		}
	
		public int TitleFontSize
		{
			get
			{
				return m_iTitleSize;
			}
			set
			{
				m_iTitleSize = value;
			}
		}
		public static int DefTitleFontSize
		{
			get
			{
				return 5;
			}
		}

		public System.Drawing.Color DescriptionColor
		{
			get
			{
				return m_crDescr;
			}
			set
			{
				m_crDescr = value;
			}
		}
		public static System.Drawing.Color DefDescriptionColor
		{
			get
			{
				return(System.Drawing.Color.Black);
			}
		}

		public string DescriptionFont
		{
			get
			{
				return m_strDescrFont;
			}
			set
			{
				m_strDescrFont = value;
			}
		}
		public static string DefDescriptionFont
		{
			get
			{
				return "Arial Narrow";
			}
		}
	
		public int DescriptionFontSize
		{
			get
			{
				return m_iDescrSize;
			}
			set
			{
				m_iDescrSize = value;
			}
		}
		public static int DefDescriptionFontSize
		{
			get
			{
				return 4;
			}
		}

		public System.Drawing.Color ButtonsColor
		{
			get
			{
				return m_crBtn;
			}
			set
			{
				m_crBtn = value;
			}
		}
		public string ButtonsFont
		{
			get
			{
				return m_strBtnFont;
			}
			set
			{
				m_strBtnFont = value;
			}
		}
		public int ButtonsFontSize
		{
			get
			{
				return m_iBtnSize;
			}
			set
			{
				m_iBtnSize =value;
			}
		}

		// Widget's Name/Description/Path
		public static string WidgetName
		{
			get
			{
				AddTodoDlg dlg;
				CTodoList todoLst = null;

				// A dialog is built with a null list only to read its name text; WidgetDescription
				// below does the same.
				dlg = new AddTodoDlg(ref todoLst, false, "");
				return dlg.WidgetName;
			}
		}
		public static string WidgetDescription
		{
			get
			{
				AddTodoDlg dlg;
				CTodoList todoLst = null;

				dlg = new AddTodoDlg(ref todoLst, false, "");
				return dlg.WidgetDescription;
			}
		}
		public static string WidgetPath
		{
			get
			{
				return "Widget_Todo.Widget_Todo";
			}
		}

		public static int PrioLevelNone
		{
			get
			{
				return PRIO_ID_NONE;
			}
		}
		public static int PrioLevelLow
		{
			get
			{
				return PRIO_ID_LOW;
			}
		}
		public static int PrioLevelMid
		{
			get
			{
				return PRIO_ID_MID;
			}
		}
		public static int PrioLevelHigh
		{
			get
			{
				return PRIO_ID_HIGH;
			}
		}

		// HTML is queried from gcstar
		public override void OnQueryText(out string strText)
		{
			// Initialize the rest of the configuration
			if(!this.m_bInitialized)
			{
				// DecodeResource adds to m_todoLst without clearing it, so the flag limits loading
				// to one pass. LoadStrings checks the flag itself, so the flag must be set only
				// after it has run; otherwise the texts would stay as the placeholders.
				this.ReadFromResource(this.MapID);
				this.LoadStrings();
				this.m_bInitialized = true;
			}

			strText = "";
			// Maximized shows the title, one table row per task and the add link. Otherwise only
			// the title and the task count appear, for example "Tasks to do: 3" for three tasks.
			if(IsMaximized)
			{
				// Add the Title
				strText += XmlTools.Font("<b>&nbsp;" + m_strTitleString +"</b>", true,WidgetTitleFont, true, m_crGlobalTitle, true, (short)WidgetTitleFontSize);
				strText += "</br>";

				// Add the QTodos
				strText += "<table>";
				if(m_todoLst.Count>0)
				{
					foreach(CTodoItem todoItem in m_todoLst)
					{
						AddTodoItem(ref strText, todoItem.Title, todoItem.Description, todoItem.Priority, todoItem.DoneStatus);
					}
				}
				AddItemsConfigLink(ref strText);
				strText += "</table>";
			}
			else
			{
				strText = "<b><i>" + XmlTools.Font(m_strTitleString+"&nbsp;", true, WidgetTitleFont, true, Color.Red, true, (short)WidgetTitleFontSize);
				strText += XmlTools.Font(m_todoLst.Count.ToString(), true, WidgetTitleFont, true, Color.Black, true, (short)WidgetTitleFontSize);
				strText += "</i></b>";
			}

		}

		// Edit Configuration
		public  override bool OnEditConfig(ref string strConfigText)
		{
			bool bChanged;
			TodoConfig configDlg = new TodoConfig(this);

			bChanged=false;
			// Only an OK result changes the settings and replaces strConfigText with new config
			// XML; the return value is true only then.
			if(configDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				this.m_crGlobalTitle = configDlg.GlobalTitleColor;
				this.m_crTitle = configDlg.ItemTitleColor;
				this.m_crDescr = configDlg.ItemDescriptionColor;
				// The dialog does not set the button style: its colour follows the widget title,
				// while its font and size follow the item title.
				this.m_crBtn = m_crGlobalTitle;

				this.m_strGlobalTitleFont = configDlg.GlobalTitleFont;
				this.m_strTitleFont = configDlg.ItemTitleFont;
				this.m_strDescrFont = configDlg.ItemDescriptionFont;
				this.m_strBtnFont = m_strTitleFont;

				this.m_iGlobalTitleSize = configDlg.GlobalTitleFontSize;
				this.m_iTitleSize = configDlg.ItemTitleFontSize;
				this.m_iDescrSize = configDlg.ItemDescriptionFontSize;
				this.m_iBtnSize = this.m_iTitleSize;

				WidgetConfigMan widgetConfigMan = new WidgetConfigMan(this);
				strConfigText = widgetConfigMan.ToXMLString();
				bChanged=true;
			}

			return(bChanged);
		}

		// Link is called from internet explorer when its clicked
		public override void OnClickLink(string strLink)
		{
			bool bChanged = false;

			// The add link carries no title, so it is matched whole; every other link goes through
			// GetAction.
			if(strLink == LINKS_ADDTODO)
			{
				AddTodoDlg dlg = new AddTodoDlg(ref m_todoLst, false, "");

				if(dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					// New tasks always start not done. Add drops a blank or duplicate title, and
					// bChanged is set either way, so the list is saved.
					m_todoLst.Add(dlg.Title, dlg.Description, dlg.Priority, false);
					bChanged = true;
				}
			}
			else
			{
				string strItemInfo = strLink;
				ACTION action = GetAction( ref strItemInfo);
				switch(action)
				{
					case ACTION.ACTION_MODIFY: //Edit?
						AddTodoDlg dlg = new AddTodoDlg(ref m_todoLst, true, strItemInfo);

						if(dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
						{
							CTodoItem todoItem;

							// strItemInfo holds the bare title once GetAction has removed the
							// action word and hyphen. The found object is edited in place, so its
							// done flag is kept.
							todoItem = m_todoLst.Item(strItemInfo);
							todoItem.Title = dlg.Title;
							todoItem.Description = dlg.Description;
							todoItem.Priority = dlg.Priority;
							bChanged = true;
						}
						break;

					case ACTION.ACTION_REMOVE: //Remove?
						string strText = string.Format(m_strAskRemove, strItemInfo);

						if(MessageBox.Show(strText, m_strAskRemoveTitle, MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
						{
							m_todoLst.Remove(strItemInfo);
							bChanged = true;
						}
						break;

					case ACTION.ACTION_MOVEUP: //Move Up?
						// Move and toggle results come straight from CTodoList, so nothing is
						// saved when the title is missing or the item cannot move.
						bChanged = m_todoLst.MoveUp(strItemInfo);
						break;

					case ACTION.ACTION_MOVEDOWN: //Move Down?
						bChanged = m_todoLst.MoveDown(strItemInfo);
						break;

					case ACTION.ACTION_TOGGLEDONE: //Done Undone?
						bChanged = m_todoLst.ToggleDone(strItemInfo);
						break;
					default:
						break;
				}

			}

			// Saving happens only after a change and writes the whole list back to this widget's
			// map before the host redraws the widget for the current map.
			if(bChanged)
			{
				//Save Contents
				SaveToResource(MapID);

				//Refresh gcstar
				if(GCAddon.Instance != null)
				{
					GCAddon.Instance.RefreshWidget(GCAddon.Instance.GetXgoApi().GetCurrentMapID());
				}

			}

		}

		#region Output Methods

		/// <summary>
		/// Case-sensitive prefix test; a string shorter than the prefix returns false instead of
		/// letting Substring throw.
		/// </summary>
		private bool StartsWith(string strString, string strStart)
		{
			bool bStarts=false;
			if(strString.Length>=strStart.Length)
			{
				bStarts=(String.Compare(strString.Substring(0,strStart.Length),strStart,false)==0);
			}
			return(bStarts);
		}

		private ACTION GetAction(ref string strItemInfo)
		{
			int iAction = (int)ACTION.ACTION_NONE;

			// Prefixes are tried in this order and the first match wins; "down-x" fails the
			// "done-undone" test and so reaches the down branch.
			if(StartsWith(strItemInfo, LINKS_DONEUNDONE))
			{
				iAction = (int)ACTION.ACTION_TOGGLEDONE;
				strItemInfo = strItemInfo.Substring(LINKS_DONEUNDONE.Length);
			}
			else if(StartsWith(strItemInfo, LINKS_REMOVETODO))
			{
				iAction = (int)ACTION.ACTION_REMOVE;
				strItemInfo = strItemInfo.Substring(LINKS_REMOVETODO.Length);
			}
			else if(StartsWith(strItemInfo, LINKS_MODIFYTODO))
			{
				iAction = (int)ACTION.ACTION_MODIFY;
				strItemInfo = strItemInfo.Substring(LINKS_MODIFYTODO.Length);
			}
			else if (StartsWith(strItemInfo, LINKS_MOVEUP))
			{
				iAction = (int)ACTION.ACTION_MOVEUP;
				strItemInfo = strItemInfo.Substring(LINKS_MOVEUP.Length);
			}
			else if (StartsWith(strItemInfo, LINKS_MOVEDOWN))
			{
				iAction = (int)ACTION.ACTION_MOVEDOWN;
				strItemInfo = strItemInfo.Substring(LINKS_MOVEDOWN.Length);
			}
			else
			{
				iAction = (int)ACTION.ACTION_NONE;
			}


			//Advance to item info
			if(iAction != (int)ACTION.ACTION_NONE)
			{
				// The action word must be followed by the separator, or the link is rejected.
				// Example: "upload" matches "up" but leaves "load", so the result is ACTION_NONE.
				// "remove-Buy milk" gives ACTION_REMOVE and leaves "Buy milk".
				if(StartsWith(strItemInfo, LINKS_SEPARATOR))
				{
					strItemInfo = strItemInfo.Substring(LINKS_SEPARATOR.Length);
				}
				else
				{
					iAction = (int)ACTION.ACTION_NONE;
				}
			}

			return((ACTION)iAction);
		}

		/// <summary>
		/// Builds one table row: the priority icon (which toggles done), the title and description,
		/// and then the modify, remove, down and up buttons. Every button link embeds the title,
		/// escaped for the attribute, which must match the stored title exactly for the click to
		/// find the task.
		/// </summary>
		private void AddTodoItem(ref string strHTMLItems, string strItemTitle, string strItemDescr, int iPrio, bool bDone)
		{
			// Todo item.
			strHTMLItems += "<tr>";

			AddPriority(ref strHTMLItems,strItemTitle, iPrio, bDone);

			strHTMLItems += "<td>";
			strHTMLItems += XmlTools.Font("<b>" + strItemTitle + ":</b> ", true, this.TitleFont, true, this.m_crTitle, true, (short)TitleFontSize);
			strHTMLItems += XmlTools.Font("<i>" + strItemDescr + "&nbsp;</i>", true, this.DescriptionFont, true, this.m_crDescr, true, (short)DescriptionFontSize);
			strHTMLItems += "</td>";
			strHTMLItems += "<td>";
			AddButton(ref strHTMLItems, LINKS_MODIFYTODO, strItemTitle, "Modify.gif");
			AddButton(ref strHTMLItems, LINKS_REMOVETODO, strItemTitle, "Remove.gif");
			AddButton(ref strHTMLItems, LINKS_MOVEDOWN, strItemTitle, "DownArrow.gif");
			AddButton(ref strHTMLItems, LINKS_MOVEUP, strItemTitle, "UpArrow.gif");
			strHTMLItems += "</td>";

			strHTMLItems += "</tr>";
		}

		private void AddSpaceLine(ref string strHTMLItems)
		{
			strHTMLItems += "</br>";
		}

		/// <summary>
		/// Appends the last table row with the add link, whose msg is the bare action word that
		/// OnClickLink matches whole; its text uses the widget title style.
		/// </summary>
		private void AddItemsConfigLink(ref string strHTMLItems)
		{
			string strText;

			strText = "<tr>"; //Row
			strText += "<td></td>"; //Spanned column
			strText += "<td></td>"; //1st. column
			strText += "<td align=\"left\">"; //2nd. column

			//Add Link
			strText += "<a msg=\"" + LINKS_ADDTODO + "\">";
			strText += XmlTools.Image(Path.Combine(GCAddon.Instance.ImagesPath, "Add.gif"), false, true, 16, 16);
			strText += XmlTools.Font("&nbsp;" + m_strAddTaskString, true, this.WidgetTitleFont, true, m_crGlobalTitle, true, (short)this.WidgetTitleFontSize);
			strText +="</a><td>";
			strText += "</tr>";

			strHTMLItems += strText;
		}

		private void AddPriority(ref string strHTMLItems, string strItemTitle, int iPrio, bool bDone)
		{
			strHTMLItems += "<td>";
			// Clicking the priority icon toggles done. Its link uses the same
			// action-separator-title form as the buttons, with & and double quotes escaped for the
			// attribute.
			string strLink = "<a msg=\"" + LINKS_DONEUNDONE + LINKS_SEPARATOR + strItemTitle.Replace("&", "&amp;").Replace("\"", "&quot;") + "\">";
			string strImageName;
			// Each known priority has a plain and a done icon. For example, priority 2 done gives
			// Priority2Done.gif, and 0 or any unknown value falls to the level-0 pair.
			switch (iPrio)
			{
				case PRIO_ID_LOW:
					if(bDone)
					{
						strImageName = "Priority1Done.gif";
					}
					else
					{
						strImageName = "Priority1.gif";
					}
					break;
				case PRIO_ID_MID:
					if(bDone)
					{
						strImageName = "Priority2Done.gif";
					}
					else
					{
						strImageName = "Priority2.gif";
					}
					break;
				case PRIO_ID_HIGH:
					if (bDone)
					{
						strImageName = "Priority3Done.gif";
					}
					else
					{
						strImageName = "Priority3.gif";
					}
					break;
				default :
					if(bDone)
					{
						strImageName = "Priority0Done.gif";
					}
					else
					{
						strImageName = "Priority0.gif";
					}
					break;
			}
			strLink += XmlTools.Image(Path.Combine(GCAddon.Instance.ImagesPath, strImageName), false, true, 16, 16);
			strLink += "</a>";
			strHTMLItems += strLink;
			strHTMLItems += "</td>";
			
		}

		private void AddButton(ref string strHTMLItems, string strAction, string strTitle, string strImageName)
		{
			string strLink;

			// Example: action "remove" and title Say "hi" give msg="remove-Say &quot;hi&quot;".
			strLink = "<a msg=\"" + strAction +  LINKS_SEPARATOR + strTitle.Replace("&", "&amp;").Replace("\"", "&quot;") + "\">";
			strLink += XmlTools.Image(Path.Combine(GCAddon.Instance.ImagesPath, strImageName), false, true, 16, 16);
			strLink += "</a>" + "&nbsp;";

			strHTMLItems += strLink;
		}




		#endregion //Output Methods

		#region Resource Manipulation
		private void SaveToResource(GEOMAP map)
		{
			IXgoApi xgoApi = GCAddon.Instance.GetXgoApi();

			// With & both sides are evaluated; nothing is written unless the API is present and
			// the map is valid.
			if (xgoApi != null & map.IsValid())
			{
				// The whole list is encoded each time and stored under the fixed type and ID.
				string strContent = EncodeResource();
				xgoApi.CreateStrResource(map, RESOURCE_TYPE, RESOURCE_ID, strContent);
			}
		}

		private void ReadFromResource(GEOMAP map)
		{
			IXgoApi xgoApi = GCAddon.Instance.GetXgoApi();

			if (xgoApi != null & map.IsValid())
			{
				string strContent = xgoApi.GetStrResource(map, RESOURCE_TYPE, RESOURCE_ID);
				// The text read here goes to DecodeResource, which adds to the items already held.
				DecodeResource(strContent);
			}
		}

		#region Configuration serialization methods


		private string EncodeResource()
		{
			string strData;
			XmlDocument xmlDoc = new XmlDocument();

			strData = "";
			try
			{
				XmlProcessingInstruction xmlDecl = xmlDoc.CreateProcessingInstruction("xml","version=\"1.0\"");
				xmlDoc.AppendChild(xmlDecl);
				XmlElement xmlTodoListElem = xmlDoc.CreateElement(TAG_TODOLIST);
				xmlDoc.AppendChild(xmlTodoListElem);

				foreach(CTodoItem todoItem in m_todoLst)
				{
					todoItem.AppendXMLElement(xmlDoc, xmlTodoListElem);
				}
				strData = xmlDoc.OuterXml;
			}
			catch(Exception ex)
			{

			}
			return(strData);
		}

		private void DecodeResource(string strTodo)
		{
			XmlDocument xmlDoc;

			//Todo list must have sum length	
			if(strTodo.Length>0)
			{
				xmlDoc = new XmlDocument();
				// With no resolver, Load does not fetch external entities or DTDs named in the
				// stored text.
				xmlDoc.XmlResolver = null;
				try
				{
					//Parse XML
					StringReader sr = new StringReader(strTodo);
					// Malformed text throws here. The catch below discards the error, so only
					// items added before the failure stay in the list.
					xmlDoc.Load(sr);
					XmlElement xmlTodoListElem = xmlDoc.DocumentElement;

					//Load QTodos
					if(String.Compare(xmlTodoListElem.Name, TAG_TODOLIST, false)==0)
					{
						XmlNodeList xmlTodoItemElems = xmlTodoListElem.GetElementsByTagName(CTodoItem.TAG_TODOITEM);
						foreach(XmlElement xmlTodoItemElem in xmlTodoItemElems)
						{
							m_todoLst.AddXMLElement(xmlTodoItemElem);
						}
					}
				}
				catch(Exception ex)
				{

				}
			}

		}
		#endregion //Configuration serialization methods

		#endregion //Resource Manipulation

		private void LoadStrings()
		{
			// Reads the four texts from a dialog's properties; the check means it acts only before
			// OnQueryText sets m_bInitialized.
			if(!m_bInitialized)
			{
				AddTodoDlg dlg = new AddTodoDlg(ref m_todoLst, false, "");

				m_strTitleString = dlg.TaskToDoTitle;
				m_strAddTaskString = dlg.AddTaskTitle;
				m_strAskRemove = dlg.AskTaskRemove;
				m_strAskRemoveTitle = dlg.AskTaskRemoveTitle;
			}
		}

	}
}
