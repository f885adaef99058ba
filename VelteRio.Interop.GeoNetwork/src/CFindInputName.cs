/*
 * Records the name, type and checked state of each HTML input element piece as an STInputName in
 * ArrayListLien. CGeoNetwork.GetCategory relies on the type and checked values to build its
 * category list.
 */
using System;
using System.Collections;
using VelteRio.Library;
namespace VelteRio.Interop.GeoNetwork
{
	/// <summary>
	/// Summary description for CFindInputName.
	/// </summary>
	public class CFindInputName : CFindInString
	{
		public struct STInputName
		{
			public string m_stgType;
			public string m_stgTitle;
			public bool m_bChecked;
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
		public CFindInputName()
		{
		}
		protected override void ExtractData(string stgData)
		{
			STInputName stInputValue;
			CFindInString cFindInString = new CFindInString();
			stInputValue.m_stgTitle = cFindInString.FindDataCritere("name=\"","\"",stgData);
			// Called between the two searches of the same string, so the type search is not
			// affected by the position the name search reached.
			cFindInString.InitIndex();
			stInputValue.m_stgType = cFindInString.FindDataCritere("type=\"","\"",stgData);
			// Any occurrence of the text 'checked' sets the flag, even one inside another
			// attribute's value.
			if(stgData.IndexOf("checked") != -1)
			{
				stInputValue.m_bChecked = true;
			}
			else
			{
				stInputValue.m_bChecked = false;
			}
			m_arrList.Add(stInputValue);
		}
	}
}
