using System.Collections;
using TalviBex;
using TalteVel;

namespace ExampleAddon
{
	/// <summary>
	/// The add-on: the host creates it (the class is named GCAddon, in the namespace named after
	/// the assembly) and calls Initialize, where it hands in its extensions. The mouse modes are
	/// asked for after Initialize.
	/// </summary>
	internal class GCAddon : defAddon
	{
		private ArrayList m_mouseModes;

		public override int Initialize()
		{
			m_mouseModes = new ArrayList();
			m_mouseModes.Add(new PointMouseMode(GetXgoApi()));
			RegisterImportFilter(new PointImportFilter(GetXgoApi()));
			GEOFIELDSTORAGE storage = default(GEOFIELDSTORAGE);
			storage.xfsName = NoteStorage.StorageName;
			RegisterDeportedStorage(new NoteStorage(), ref storage);
			// The host creates an ExampleAddon.ClassLayer for each virtual layer it shows.
			SetVLayerClassName("ClassLayer");
			return 1;
		}

		public override int Close()
		{
			return 1;
		}

		public override ArrayList GetMouseModes()
		{
			return m_mouseModes;
		}
	}
}
