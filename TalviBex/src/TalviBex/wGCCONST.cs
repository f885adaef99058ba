/*
 * Holds constant connection settings: one host name and two port numbers.
 */
using System;

namespace TalviBex
{
	public class wGCCONST
	{
		public const String STR_SERVICE_HOST = "localhost";
		public const int STR_SERVICE_PORT = 51215;
		public const int STR_CLIENT_PORT = 51216;

		public wGCCONST()
		{
		}
	}
}
