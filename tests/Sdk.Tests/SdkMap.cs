using System;
using System.Collections.Generic;
using System.IO;
using TalteVel;
using ValtaVo.ValtaVo;
using ValtaVo.ValtaVo.Data;

namespace Sdk.Tests
{
	/// <summary>
	/// The SDK as an add-on gets it: the bridge's XgoApi (ApiManager.GetXgoApi) over the host's
	/// stand-in, and a copy of the sample map (stubs/host/sample.map) or a map of the test's own
	/// opened for each test.
	/// </summary>
	public sealed class SdkMap : IDisposable
	{
		private static readonly List<string> s_copies = new List<string>();

		/// <summary>
		/// text: the map file of the test's own, or null for a copy of the sample map.
		/// </summary>
		public SdkMap(string text = null)
		{
			File = Path.Combine(Path.GetTempPath(), "SdkTests-" + Guid.NewGuid().ToString("N") + ".map");
			if (text != null)
				System.IO.File.WriteAllText(File, text);
			else
				System.IO.File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample.map"), File);
			s_copies.Add(File);
			Application = new Application(ApiManager.GetXgoApi());
			Document = Application.Documents.Open(File);
		}

		public string File { get; }
		public Application Application { get; }
		public Document Document { get; }

		public MapObject Object(string name)
		{
			ObjectsIterator objects = Document.GetObjects();
			objects.Reset();
			MapObject mapObject;
			while (objects.MoveNext(out mapObject))
				if (mapObject.Name == name)
					return mapObject;
			return null;
		}

		public void Dispose()
		{
			Document.Close();
			System.IO.File.Delete(File);
		}
	}
}
