/*
 * Stores each extracted piece of text unchanged, as a string, in ArrayListLien. GetCategory uses
 * these strings as the category labels taken from the padded table cells.
 */
using System.Collections;
using VelteRio.Library;
namespace VelteRio.Interop.GeoNetwork
{
	/// <summary>
	/// Summary description for CFindSimpleValue.
	/// </summary>
	public class CFindSimpleValue : CFindInString
	{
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
		public CFindSimpleValue()
		{
		}
		protected override void ExtractData(string stgData)
		{
			m_arrList.Add(stgData);
		}
	}
}
