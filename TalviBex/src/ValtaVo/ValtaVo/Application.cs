/*
 * Root object that hands out ValtaVo services for one IXgoApi. The factory and log objects are
 * created once in the constructor and shared. Documents and the three unit lists are built anew on
 * each property read, so each unit-list read repeats the engine walk over its units.
 */
using System;
using System.Windows.Forms;
using ValtaVo.ValtaVo.Conversions;

namespace ValtaVo.ValtaVo
{
	/// <summary>
	/// Entry point for the ValtaVo API.
	/// </summary>
	public class Application
	{
		private TalviBex.IXgoApi m_XgoApi;
		private Factory m_objectsFactory;
		private Logs m_logs;

		public Application(TalviBex.IXgoApi api)
		{
			m_XgoApi = api;
			m_objectsFactory = new Factory(this.Api);
			m_logs = new Logs(this.Api);
		}
		public TalviBex.IXgoApi Api { get { return m_XgoApi; } }
		public global::ValtaVo.ValtaVo.Data.Documents Documents { get { return new global::ValtaVo.ValtaVo.Data.Documents(Api); } }
		public Factory ObjectsFactory { get { return m_objectsFactory; } }
		public Logs Logs { get { return m_logs; } }
		public DistanceUnits DistanceUnits { get { return new DistanceUnits(Api); } }
		public AreaUnits AreaUnits { get { return new AreaUnits(Api); } }
		public AngleUnits AngleUnits { get { return new AngleUnits(Api); } }
		/// <summary>
		/// Splits viVersion: the high word's high and low bytes become major and minor, and the low
		/// word becomes the third part; 0x0A030007 gives 10.3.7.
		/// </summary>
		public global::System.Version Version
		{
			get
			{
				TalviBex.GEOVERSIONINFO versionInfo = new TalviBex.GEOVERSIONINFO();
				Api.GetVersionInfos(ref versionInfo);
				UInt16 dwVersionHi = TalviBex.Tools.Win32.HighWord((uint)versionInfo.viVersion);
				int usHiVersionHi = TalviBex.Tools.Win32.HighByte(dwVersionHi);
				int usLoVersionHi = TalviBex.Tools.Win32.LowByte(dwVersionHi);
				int usLoVersionLo = TalviBex.Tools.Win32.LowWord((uint)versionInfo.viVersion);
				return new System.Version(usHiVersionHi, usLoVersionHi, usLoVersionLo);
				
			}
		}
	}
}
