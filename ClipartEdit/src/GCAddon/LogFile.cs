using System;
using System.IO;
using System.Reflection;

namespace GCAddon
{
	/// <summary>
	/// The add-on's log: the forms catch their exceptions and write them here, since a dialog
	/// opened by the host has no console. The file sits beside the add-on assembly and takes its
	/// name (ClipartEdit.dll logs to ClipartEdit.log); each line is appended with its time.
	/// </summary>
	public class LogFile
	{
		public static void WriteLine(string strLine)
		{
			string strFile = Path.ChangeExtension(Assembly.GetExecutingAssembly().Location, ".log");
			try
			{
				using (StreamWriter writer = File.AppendText(strFile))
				{
					writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + strLine);
				}
			}
			catch (IOException)
			{
				// Called from the forms' catch blocks: a log that cannot be written is skipped.
			}
		}
	}
}
