using System;

namespace ValtaVo.SmartIti
{
	/// <summary>
	/// Static pass-throughs to the native log. The file appender is global, so it applies to every
	/// later message.
	/// </summary>
	public class Logger
	{
		/// <summary>
		/// Sets a global file appender for logging.
		/// </summary>
		/// <param name="fileName">Name of the log file</param>
		public static void SetFileAppender(string fileName)
		{
			SmartItiWrapper.SmartIti_LogProcess_SetFileAppender(fileName);
		}

		/// <summary>
		/// Write an information message at the information level
		/// </summary>
		/// <param name="infoMsg">String of the information message</param>
		public static void WriteInfo(string infoMsg)
		{
			SmartItiWrapper.SmartIti_LogProcess_Info(infoMsg);
		}
	}
}
