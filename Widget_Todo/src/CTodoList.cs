/*
 * Keeps the tasks in display order in an untyped list, keyed by title. Every lookup, move, toggle
 * and removal first turns a title into an index with a case-sensitive linear scan. Add refuses
 * blank titles and titles already present. Moves swap the field values of neighbouring items
 * rather than the objects. AddXMLElement rebuilds an item from the element CTodoItem writes.
 */
using System;
using System.Collections;
using TalviBex;
using Microsoft.VisualBasic;
using System.Xml;

namespace Widget_Todo
{
	public class CTodoList: IEnumerable
	{
		private ArrayList m_lstItems;

		/// <summary>
		/// Returned by GetIndex when no title matches; callers compare against it, and MoveUp
		/// relies on it being below 1.
		/// </summary>
		private const int INVALID_ENTRY = -1;

		public CTodoList()
		{
			m_lstItems = new ArrayList();
		}

		public void Clear()
		{
			m_lstItems.Clear();
		}

		public void Add(string strTitle, string strDescr, int iPrio, bool bCompleted)
		{
			// The & operator always evaluates both operands, so a null title throws from Trim. A
			// blank or whitespace-only title, or one already in the list, is dropped without any
			// signal.
			if(!Exists(strTitle) & strTitle.Trim().Length>0)
			{
				m_lstItems.Add(new CTodoItem(strTitle, strDescr, iPrio, bCompleted));
			}
		}

		public CTodoItem Item(int iIndex0)
		{
			CTodoItem todoItem = null;
			// An index outside 0..Count-1 yields null rather than an exception.
			if(iIndex0 >=0 & iIndex0 < Count)
			{
				todoItem=(CTodoItem)m_lstItems[iIndex0];
			}
			return(todoItem);
		}

		public CTodoItem Item(string strTitle)
		{
			CTodoItem todoItem = null;
			int iIndex0 = GetIndex(strTitle);
			if(iIndex0 != INVALID_ENTRY)
			{
				todoItem=(CTodoItem)m_lstItems[iIndex0];
			}
			return(todoItem);
		}

		public void Remove(string strTitle)
		{
			int iIndex0 = GetIndex(strTitle);
			if(iIndex0 != INVALID_ENTRY)
			{
				m_lstItems.RemoveAt(iIndex0);
			}
		}

		public bool Exists(string strTitle)
		{
			int iIndex0 = GetIndex(strTitle);
			return(iIndex0 != INVALID_ENTRY);
		}

		public int Count
		{
			get
			{
				return m_lstItems.Count;
			}
		}

		// Move item up
		public bool MoveUp(string strLink)
		{
			bool bRes = false;
			int iIndex0 = GetIndex(strLink);
			// Index 0 cannot move up and INVALID_ENTRY is -1, so both fail this test and return
			// false. Example: for [A,B,C], MoveUp("C") finds index 2, copies slot 1 aside, writes
			// C's fields into slot 1 and the copy into slot 2, giving [A,C,B]. The objects stay
			// put and only their contents change, so a held reference now shows the other task.
			if(iIndex0 >= 1)
			{
				CTodoItem tmpItem;

				//Swap
				tmpItem = new CTodoItem(((CTodoItem)m_lstItems[iIndex0-1]).Title,
					((CTodoItem)m_lstItems[iIndex0-1]).Description,
					((CTodoItem)m_lstItems[iIndex0-1]).Priority,
					((CTodoItem)m_lstItems[iIndex0-1]).DoneStatus);

				((CTodoItem)m_lstItems[iIndex0-1]).Title = ((CTodoItem)m_lstItems[iIndex0]).Title;
				((CTodoItem)m_lstItems[iIndex0-1]).Description = ((CTodoItem)m_lstItems[iIndex0]).Description;
				((CTodoItem)m_lstItems[iIndex0-1]).Priority = ((CTodoItem)m_lstItems[iIndex0]).Priority;
				((CTodoItem)m_lstItems[iIndex0-1]).DoneStatus = ((CTodoItem)m_lstItems[iIndex0]).DoneStatus;

				((CTodoItem)m_lstItems[iIndex0]).Title = tmpItem.Title;
				((CTodoItem)m_lstItems[iIndex0]).Description = tmpItem.Description;
				((CTodoItem)m_lstItems[iIndex0]).Priority = tmpItem.Priority;
				((CTodoItem)m_lstItems[iIndex0]).DoneStatus = tmpItem.DoneStatus;

				bRes = true;
			}
			return(bRes);
		}

		// Move item down
		public bool MoveDown(string strLink)
		{
			bool bRes = false;
			int iIndex0 = GetIndex(strLink);
			if(m_lstItems.Count>1)
			{
				// Needs a found item that has a successor; the last item or a missing title leaves
				// the list untouched and returns false.
				if(iIndex0 != INVALID_ENTRY & (iIndex0 + 1)<m_lstItems.Count)
				{
					CTodoItem tmpItem;

					//Swap
					tmpItem = new CTodoItem(((CTodoItem)m_lstItems[iIndex0+1]).Title,
						((CTodoItem)m_lstItems[iIndex0+1]).Description,
						((CTodoItem)m_lstItems[iIndex0+1]).Priority,
						((CTodoItem)m_lstItems[iIndex0+1]).DoneStatus);

					((CTodoItem)m_lstItems[iIndex0+1]).Title = ((CTodoItem)m_lstItems[iIndex0]).Title;
					((CTodoItem)m_lstItems[iIndex0+1]).Description = ((CTodoItem)m_lstItems[iIndex0]).Description;
					((CTodoItem)m_lstItems[iIndex0+1]).Priority = ((CTodoItem)m_lstItems[iIndex0]).Priority;
					((CTodoItem)m_lstItems[iIndex0+1]).DoneStatus = ((CTodoItem)m_lstItems[iIndex0]).DoneStatus;

					((CTodoItem)m_lstItems[iIndex0]).Title = tmpItem.Title;
					((CTodoItem)m_lstItems[iIndex0]).Description = tmpItem.Description;
					((CTodoItem)m_lstItems[iIndex0]).Priority = tmpItem.Priority;
					((CTodoItem)m_lstItems[iIndex0]).DoneStatus = tmpItem.DoneStatus;

					bRes = true;
				}
			}
			return(bRes);
		}

		//Toggle done status
		public bool ToggleDone(string strLink)
		{
			bool bRes = false;
			int iIndex0 = GetIndex(strLink);

			if(iIndex0!=INVALID_ENTRY)
			{
				CTodoItem todoItem;

				todoItem = (CTodoItem)m_lstItems[iIndex0];
				todoItem.DoneStatus = !todoItem.DoneStatus;
				bRes = true;
			}
			return(bRes);
		}

		public IEnumerator GetEnumerator()
		{
			return m_lstItems.GetEnumerator();
		}

		public void AddXMLElement(XmlElement xmlItem)
		{
			bool bDoneStatus;
			int iPrio = 0;
			bDoneStatus = false;


			// An element without a title attribute is skipped; a missing description, priority or
			// done flag defaults to empty, 0 or not done.
			if(xmlItem.HasAttribute(CTodoItem.ATTRIB_TITLE))
			{
				string strTitle = (string)xmlItem.GetAttribute(CTodoItem.ATTRIB_TITLE);
				string strDescription = "";
				if(xmlItem.HasAttribute(CTodoItem.ATTRIB_DESCR))
				{
					strDescription = (string)xmlItem.GetAttribute(CTodoItem.ATTRIB_DESCR);
				}
				if(xmlItem.HasAttribute(CTodoItem.ATTRIB_PRIO))
				{
					string strPrio = (string)xmlItem.GetAttribute(CTodoItem.ATTRIB_PRIO);
					// int.Parse throws on non-numeric text; DecodeResource catches that, so items
					// already read are kept and the rest are not loaded.
					iPrio = int.Parse(strPrio);
				}
				if(xmlItem.HasAttribute(CTodoItem.ATTRIB_ISDONE))
				{
					string strDone = (string)xmlItem.GetAttribute(CTodoItem.ATTRIB_ISDONE);
					// Upper-casing first makes the match case-insensitive, so "True" as written by
					// AppendXMLElement and "true" both mean done; any other text means not done.
					bDoneStatus = (string.Compare(strDone.ToUpper(), "TRUE", false)==0);
				}
				// Goes through Add, so a blank title or one already loaded is ignored.
				Add(strTitle, strDescription, iPrio, bDoneStatus);
			}
		}

		// Auxiliary methods
		//

		// GetIndex searches in the list of items for
		// strTitle, if found returns its index(0 based)
		// otherwise it returns -1
		public int GetIndex(string strTitle)
		{

			int iItemIndex=INVALID_ENTRY;

			if(m_lstItems.Count>0)
			{
				for(int i=0; i<m_lstItems.Count; i++)
				{
					CTodoItem todoItem = (CTodoItem)m_lstItems[i];
					// The loop does not stop at a match, so if two items shared a title the last
					// index would be returned.
					if(String.Compare(todoItem.Title, strTitle, false)==0)
					{
						iItemIndex = i;
					}
				}
			}
			return(iItemIndex);
		}

	}
}
