/*
 * Parses HTML option elements into group number and title pairs stored in ArrayListLien. Each
 * piece of text the CFindInString base hands to ExtractData adds one STGroup.
 */
using System;
using System.Collections;
using VelteRio.Library;
namespace VelteRio.Interop.GeoNetwork
{
	/// <summary>
	/// Summary description for CFindGroup.
	/// </summary>
	public class CFindGroup : CFindInString
	{
		public struct STGroup
		{
			public int m_iNumGroup;
			public string m_stgTitle;
		}
		public ArrayList ArrayListLien
		{
			get
			{
				return m_arrList; 
			}
			set
			{
				m_arrList = value;
			}
		}
		protected ArrayList m_arrList = new ArrayList();
		public CFindGroup()
		{
		}
		protected override void ExtractData(string stgData)
		{
			STGroup stGroup;
			CFindInString cFindInString = new CFindInString();
			int iEndTag;
			string stgValue;
			// Text after the first '>' is the title, and the value attribute before it gives the
			// number: the piece ' value="3">Sample' yields 3 and 'Sample'. A non-numeric value
			// makes Convert.ToInt32 throw out of ExtractData.
			iEndTag = stgData.IndexOf(">");
			stGroup.m_stgTitle = stgData.Substring(iEndTag+1);
			stgValue = stgData.Substring(0,iEndTag);
			stGroup.m_iNumGroup = Convert.ToInt32(cFindInString.FindDataCritere("value=\"","\"",stgValue));
			m_arrList.Add(stGroup);
		}
	}
}
