using System;
using TalviBex;

namespace GEExporter
{
	/// <summary>
	/// The add-on's export filter: when the user exports the map to a KMZ from the host's own
	/// export dialog, the host calls it through Export_Filter_Execute and it runs the same export
	/// as the Export menu, over the objects the host chose and into the file the user named.
	/// </summary>
	internal class GEExportFilter : IExportFilter
	{
		// The add-on whose export runs
		private GCAddon m_addon;
		// The KMZ path of the settings, given back when the host's export ends
		private string m_strSettingsPath;

		public GEExportFilter(GCAddon addon)
		{
			m_addon = addon;
		}

		public string m_strFilterName
		{
			get
			{
				return "Google Earth (*.kmz)";
			}
		}

		public string m_strFileSpecs
		{
			get
			{
				return "*.kmz";
			}
		}

		/// <summary>
		/// The export walks the objects itself (with the host's iterator kind and ID), so the host
		/// calls Execute once rather than once per object.
		/// </summary>
		public bool m_bManagesIterator
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// The host's choices reach the export through the add-on's iterator fields and the KMZ
		/// path of its settings form.
		/// </summary>
		public void SetExportParameters(GEOMAP gcMap, string strFile, int iIteratorKind, int iIteratorID)
		{
			m_addon.m_iIteratorKind = iIteratorKind;
			m_addon.m_iIteratorID = iIteratorID;
			m_strSettingsPath = m_addon.m_settingsForm.ExportPath;
			m_addon.m_settingsForm.ExportPath = strFile;
		}

		public bool Init()
		{
			// The host reports the end of its export itself, so the success box stays hidden.
			m_addon.m_bExportFilterMode = true;
			return true;
		}

		public bool Execute()
		{
			m_addon.DispatchExport();
			return true;
		}

		/// <summary>
		/// The Export menu walks every object again, into the KMZ of the settings.
		/// </summary>
		public bool End()
		{
			m_addon.m_bExportFilterMode = false;
			m_addon.m_iIteratorKind = (int)ITERATOR_KIND.ALLOBJECTS;
			m_addon.m_iIteratorID = -1;
			if (m_strSettingsPath != null)
			{
				m_addon.m_settingsForm.ExportPath = m_strSettingsPath;
				m_strSettingsPath = null;
			}
			return true;
		}
	}
}
