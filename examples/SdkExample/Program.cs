// Example for add-on authors: what an add-on does with the SDK's object model (ValtaVo) over the
// IXgoApi that the bridge gives it. The host's stand-in opens the map as the host would (the
// start, XgoHost, does the same); the program then lists the map's classes and fields, reads and
// edits an object and runs a query, and the host writes the map back when it is closed.
// Usage: SdkExample.exe [map file]   (default: a copy of sample.map beside the program)
using System;
using System.IO;
using System.Runtime.InteropServices;
using TalteVel;
using ValtaVo.ValtaVo;
using ValtaVo.ValtaVo.Data;

namespace SdkExample
{
	internal static class Program
	{
		[DllImport("Xgo32.dll", EntryPoint = "XgoHost_OpenMap")]
		private static extern int XgoHost_OpenMap(string path);

		private static void Main(string[] args)
		{
			string file = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "SdkExample.map");
			if (args.Length == 0)
				File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample.map"), file, true);
			if (XgoHost_OpenMap(file) == 0)
			{
				Console.WriteLine("cannot open " + file);
				return;
			}

			// What an add-on does: its IXgoApi from the bridge, then the active map.
			Application application = new Application(ApiManager.GetXgoApi());
			Document document = application.Documents.Active;
			Console.WriteLine("map " + document.Name + " (" + document.FileName + "), scale 1:" + document.Scale);

			foreach (Class mapClass in document.Classes)
				foreach (Subclass subclass in mapClass.Subclasses)
				{
					Console.Write("class " + mapClass.Name + " / " + subclass.Name + ":");
					foreach (Field field in subclass.Fields)
						Console.Write(" " + field.Name + "(" + field.ID + ")");
					Console.WriteLine();
				}

			ObjectsIterator roads = document.Classes["Roads"].GetObjects();
			MapObject road;
			roads.MoveNext(out road);
			double speed;
			road.FieldValues.GetNumericValue(document.Classes["Roads"].Fields["Speed"].ID, out speed);
			Console.WriteLine("object " + road.ID.val + " " + road.Name + ": Speed " + speed + ", length " + road.FieldValues.GetGeometry().Length);
			EditedMapObject edited = road.Edit();
			edited.SetNumericValue(document.Classes["Roads"].Fields["Speed"].ID, speed + 10);
			edited.Save();
			road.FieldValues.GetNumericValue(document.Classes["Roads"].Fields["Speed"].ID, out speed);
			Console.WriteLine("edited: Speed " + speed);

			FreeQuery query = application.ObjectsFactory.CreateFreeQuery(document);
			query.SetText("Speed >= 50");
			query.Execute();
			Console.Write("query " + query.Text + ":");
			foreach (MapObject selected in document.Selection)
				Console.Write(" " + selected.Name);
			Console.WriteLine();

			document.Close();
			Console.WriteLine("written back to " + file);
		}
	}
}
