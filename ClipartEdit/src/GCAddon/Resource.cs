using System;
using System.Resources;

namespace GCAddon
{
	/// <summary>
	/// The add-on's texts (the IDS_* strings of Resource.resx, embedded as GCAddon.Resource.resources).
	/// </summary>
	public class Resource
	{
		private static ResourceManager m_resManager;

		/// <summary>
		/// The text of the key id in the current UI culture, or null when the key is unknown.
		/// </summary>
		public static string GetString(string id)
		{
			if (m_resManager == null)
			{
				m_resManager = new ResourceManager(typeof(Resource));
			}
			return m_resManager.GetString(id);
		}
	}
}
