/*
 * Holds one task's title, description, integer priority and done flag, and writes them as a single
 * XML element. CTodoList reads the same element and attribute names back, so the constants here
 * fix the stored format.
 */
using Microsoft.VisualBasic;
using System.Xml;

namespace Widget_Todo
{
	public class CTodoItem
	{
		public const string TAG_TODOITEM="todo";
		public const string ATTRIB_TITLE="title";
		public const string ATTRIB_DESCR="description";
		public const string ATTRIB_PRIO="priority";
		public const string ATTRIB_ISDONE="completed";

		string m_strItemTitle;
		string m_strItemDescr;
		int m_iPriority;
		bool m_bDoneStatus;

		public CTodoItem(string strItemTitle, string strItemDescr, int iPrio, bool bCompleted)
		{
			m_strItemTitle = strItemTitle;
			m_strItemDescr = strItemDescr;
			m_iPriority = iPrio;
			m_bDoneStatus = bCompleted;
		}

		public string Title
		{
			get
			{
				return m_strItemTitle;
			}
			set
			{
				m_strItemTitle = value;
			}
		}

		public string Description
		{
			get
			{
				return m_strItemDescr;
			}
			set
			{
				m_strItemDescr = value;
			}
		}
		
		public int Priority
		{
			get
			{
				return m_iPriority;
			}
			set
			{
				m_iPriority = value;
			}
		}

		public bool DoneStatus
		{
			get
			{
				return m_bDoneStatus;
			}
			set
			{
				m_bDoneStatus = value;
			}
		}

		/// <summary>
		/// Appends one empty element whose four attributes carry the fields. The priority is
		/// written with int.ToString and the flag with bool.ToString, as "True" or "False", which
		/// the reader matches regardless of case.
		/// </summary>
		public void AppendXMLElement(XmlDocument xmlDoc, XmlElement xmlRoot)
		{
			XmlElement xmlTodoItemElem = xmlDoc.CreateElement(TAG_TODOITEM);
			xmlTodoItemElem.SetAttribute(CTodoItem.ATTRIB_TITLE, this.Title);
			xmlTodoItemElem.SetAttribute(CTodoItem.ATTRIB_DESCR, this.Description);
			xmlTodoItemElem.SetAttribute(CTodoItem.ATTRIB_PRIO, this.Priority.ToString());
			xmlTodoItemElem.SetAttribute(CTodoItem.ATTRIB_ISDONE, this.DoneStatus.ToString());
			xmlRoot.AppendChild(xmlTodoItemElem);
		}

	}
}
