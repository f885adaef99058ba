// Stands in for the GeoNetwork catalogue server: starts CatalogueServer on 127.0.0.1.
// Usage: GeoNetworkServer.exe PORT [USER PASSWORD]; it stops when standard input closes.
using System;

namespace GeoNetworkServer
{
	internal static class Program
	{
		private static int Main(string[] args)
		{
			int port;
			if (args.Length < 1 || !int.TryParse(args[0], out port))
			{
				Console.Error.WriteLine("usage: GeoNetworkServer.exe PORT [USER PASSWORD]");
				return 2;
			}
			CatalogueServer server = new CatalogueServer(port);
			if (args.Length >= 3)
				server.AddUser(args[1], args[2]);
			server.Start();
			Console.WriteLine("GeoNetwork stand-in at " + server.Url + CatalogueServer.ServicePath + " (user admin/admin)");
			while (Console.In.ReadLine() != null)
			{
			}
			server.Stop();
			return 0;
		}
	}
}
