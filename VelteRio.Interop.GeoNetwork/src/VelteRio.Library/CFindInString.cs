using System;
namespace VelteRio.Library
{
	/// <summary>
	/// Finds the text held between two markers in a page. The search goes on from where the last
	/// match ended, until InitIndex starts it again from the beginning.
	/// </summary>
	public class CFindInString
	{
		/// <summary>
		/// Position just after the end marker of the last match, where the next search starts.
		/// </summary>
		public int iIndex2 = 0;
		public CFindInString()
		{
		}
		public void InitIndex()
		{
			iIndex2 = 0;
		}
		/// <summary>
		/// Returns the text between the next stgStart and the stgEnd that follows it, and moves the
		/// index past stgEnd. Throws when either marker is not found.
		/// </summary>
		public string FindDataCritere(string stgStart,string stgEnd,string stgData)
		{
			int iStart = -1;
			int iEnd = -1;
			if(iIndex2 <= stgData.Length)
			{
				iStart = stgData.IndexOf(stgStart,iIndex2);
			}
			if(iStart != -1)
			{
				iStart += stgStart.Length;
				iEnd = stgData.IndexOf(stgEnd,iStart);
			}
			if(iEnd == -1)
			{
				Exception eNotFound = new Exception("\""+stgStart+"\" ... \""+stgEnd+"\" not found");
				throw eNotFound;
			}
			iIndex2 = iEnd + stgEnd.Length;
			return stgData.Substring(iStart,iEnd-iStart);
		}
		/// <summary>
		/// Calls ExtractData with each block found between stgStart and stgEnd, in page order.
		/// </summary>
		public void ProcedureFind(string stgStart,string stgEnd,string stgData)
		{
			InitIndex();
			while(true)
			{
				string stgBlock;
				try
				{
					stgBlock = FindDataCritere(stgStart,stgEnd,stgData);
				}
				catch
				{
					return;
				}
				ExtractData(stgBlock);
			}
		}
		/// <summary>
		/// Overridden by each finder to read one block.
		/// </summary>
		protected virtual void ExtractData(string stgData)
		{
		}
	}
}
