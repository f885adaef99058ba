using System;
using System.Collections;
using System.Text;
using TalviBex;

namespace ExampleAddon
{
	/// <summary>
	/// Imports points from a text file, one per line: class;subclass;name;x;y (the class and
	/// subclass by name, x and y in map units). The host gives each line of the file; the filter
	/// turns it into the host's object line. Empty lines and lines starting with '#' are skipped;
	/// a line that can't be read stops the import.
	/// </summary>
	public class PointImportFilter : IImportFilter
	{
		private IXgoApi m_api;
		private GEOMAP m_map;

		public PointImportFilter(IXgoApi api)
		{
			m_api = api;
		}

		public string m_strFilterName
		{
			get { return "Points (class;subclass;name;x;y)"; }
		}

		public string m_strFileSpecs
		{
			get { return "*.txt;*.csv"; }
		}

		public void SetImportParameters(GEOMAP gcMap, ArrayList lstFiles)
		{
			m_map = gcMap;
		}

		public bool Init()
		{
			return m_map.IsValid();
		}

		public bool ImportLine(ref StringBuilder strLine)
		{
			string line = strLine.ToString().Trim();
			strLine = new StringBuilder();
			if (line.Length == 0 || line.StartsWith("#"))
			{
				return true;
			}
			string[] columns = line.Split(';');
			int x;
			int y;
			if (columns.Length != 5 || !int.TryParse(columns[3], out x) || !int.TryParse(columns[4], out y))
			{
				return false;
			}
			uint type = m_api.GetTypeNumber(m_map, columns[0]);
			uint subType = m_api.GetSubTypeNumber(m_map, columns[0], columns[1]);
			if (type == 0 || subType == 0)
			{
				return false;
			}
			// object <ID (0: the next one)> <class> <subclass> <x,y> <field 2 (the name)>=<name>
			strLine.AppendFormat("object\t0\t{0}\t{1}\t{2},{3}\t2={4}", type, subType, x, y, columns[2]);
			return true;
		}

		public bool Close(int iNrImported)
		{
			m_api.DisplayMessage(m_map, string.Format("{0} points imported.", iNrImported));
			return iNrImported > 0;
		}

		[Obsolete]
		public bool Import()
		{
			return false;
		}

		[Obsolete]
		public bool Close()
		{
			return false;
		}
	}
}
