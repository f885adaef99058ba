using System;

namespace TalviBex
{
	/// <summary>
	/// Structure used to get version information from the DLL.
	/// Use it in conjunction with the GetVersionInfo function.
	/// </summary>
	[Serializable]
	public struct GEOVERSIONINFO
	{
		/// <summary>Version header</summary>
		public ushort wVersion;
		
		/// <summary>Version Index</summary>
		public int viVersion;

		/// <summary>Licensee</summary>
		public string viUserName;
		
		/// <summary>Company Name</summary>
		public string viCompanyName;
		
		/// <summary>Serial Number</summary>
		public string viSerialNumber;

		/// <summary>Version Type</summary>
		public int   viVerKind;

		/// <summary>DEMO Version Maximum Objects </summary>
		public int viMaxObjects;

		/// <summary>DEMO Version Validity Month</summary>
		public ushort viMaxMonth;

		/// <summary>DEMO Version Validity Year</summary>
		public ushort viMaxYear;

		/// <summary>Version Flags</summary>
		public int viFlags;

		/// <summary>Internal Version Number</summary>
		public int viInternalNumber;

		public override string ToString()
		{
			// Ten lines in field order; wVersion is not included.
			string s = "{0}\n{1}\n{2}\n{3}\n{4}\n{5}\n{6}\n{7}\n{8}\n{9}";
			return string.Format(s, viVersion, viUserName, viCompanyName, viSerialNumber, viVerKind, viMaxObjects, viMaxMonth, viMaxYear, viFlags, viInternalNumber);

		}
	};
}
