/*
 * Turns the entries of a search result page into STCResultatRecherche records holding title,
 * numeric id, abstract and keywords, and appends them to ArrayListLien. Each piece of text the
 * CFindInString base hands to ExtractData is cut apart by new CFindInString helpers that search
 * for fixed HTML markers.
 */
using System;
using System.Collections;
using VelteRio.Library;
namespace VelteRio.Interop.GeoNetwork
{
	/// <summary>
	/// Summary description for CFindInHTMLResultPage.
	/// </summary>
	public class CFindInHTMLResultPage :  CFindInString
	{
		public struct STCResultatRecherche
		{
			public int iNumId;
			public string stgTitle;
			public string stgAbstract;
			public string stgKeywords;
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
		public CFindInHTMLResultPage()
		{
		}
		protected override void ExtractData(string stgData)
		{
			STCResultatRecherche stcResultatRecherche;
			int iEndOfAbstract = 0;
			stcResultatRecherche.stgTitle = FindTitle(stgData);
			stcResultatRecherche.iNumId = Convert.ToInt32(FindNumId(stgData));
			// The abstract and the keywords both sit after the same padded cell marker.
			// iEndOfAbstract receives the helper's iIndex2 after the first match, and the keyword
			// search then runs on the text from that point, so it lands on the next such cell.
			stcResultatRecherche.stgAbstract = FindKeywords(stgData, ref iEndOfAbstract);
			stcResultatRecherche.stgKeywords = FindKeywords(stgData.Substring(iEndOfAbstract), ref iEndOfAbstract);
			m_arrList.Add(stcResultatRecherche);
		}
		private string FindTitle(string stgData)
		{
			CFindInString cFindInString = new CFindInString();
			return cFindInString.FindDataCritere(">","</a>",stgData);
		}
		private string FindNumId(string stgData)
		{
			CFindInString cFindInString = new CFindInString();
			return cFindInString.FindDataCritere("id=","&",stgData);
		}
		/// <summary>
		/// If the search throws, this returns an empty string and leaves iGetPost unchanged.
		/// </summary>
		private string FindKeywords(string stgData,ref int iGetPost)
		{
			try
			{
				CFindInString cFindInString = new CFindInString();
				string stgReturn = cFindInString.FindDataCritere("<td valign=\"top\" class=\"padded\">","<",stgData);
				iGetPost = cFindInString.iIndex2;
				return stgReturn;
			}
			catch
			{}
			return "";
		}
	}
}
