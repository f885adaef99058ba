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
	/// stand-in, and a copy of the sample map (stubs/host/sample.map) opened for each test.
	/// </summary>
	public sealed class SdkMap : IDisposable
	{
		private static readonly List<string> s_copies = new List<string>();

		public SdkMap()
		{
			File = Path.Combine(Path.GetTempPath(), "SdkTests-" + Guid.NewGuid().ToString("N") + ".map");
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
