/*
 * Collects the name and integer value of each HTML input element piece as an STInputValue in
 * ArrayListLien. CGeoNetwork reads the entries named 'version' and 'id' from this list.
 */
using System;
using System.Collections;
using VelteRio.Library;
namespace VelteRio.Interop.GeoNetwork
{
	/// <summary>
	/// Summary description for CFindInputValue.
	/// </summary>
	public class CFindInputValue : CFindInString
	{
		public struct STInputValue
		{
			public int m_iNumValue;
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
		public CFindInputValue()
		{
		}
		protected override void ExtractData(string stgData)
		{
			STInputValue stInputValue;
			CFindInString cFindInString = new CFindInString();
			stInputValue.m_stgTitle = cFindInString.FindDataCritere("name=\"","\"",stgData);
			cFindInString.InitIndex();
			// A non-numeric value attribute makes Convert.ToInt32 throw, and the exception
			// propagates out of ExtractData.
			stInputValue.m_iNumValue = Convert.ToInt32(cFindInString.FindDataCritere("value=\"","\"",stgData));
			m_arrList.Add(stInputValue);
		}
	}
}
