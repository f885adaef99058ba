using System;
using TalviBex;

namespace ValtaVo.ValtaVo.Conversions
{



	/// <summary>
	/// Converts values between map units, map precision, meters and stored altitudes.
	/// </summary>
	internal class MapUnitsConverter : MapDependent
	{
		private double m_dMapPrecision = 1;
		private double m_dMapToMeter = 1;

		private GEOZINFO m_geoZInfo = new GEOZINFO();

		private double m_dZToMeter = 1;

		public MapUnitsConverter(IXgoApi api, GEOMAP mapID) : base (api, mapID)
		{
			m_geoZInfo.ziPrecision = '\0';
			m_geoZInfo.ziShift = 0;
			// These are the altitude defaults used when the map handle is invalid; the engine
			// values replace them otherwise.
			m_geoZInfo.ziUnit = 6;

			if( mapID.IsValid())
			{
				// Init defaults
				GEOUNITINFO unitInfo = new GEOUNITINFO();

				// GetPrecision returns an exponent. For example, a precision of -2 gives a factor
				// of 0.01, so 12.34 map units become 1234 precision units.
				m_dMapPrecision = Math.Pow( 10, Api.GetPrecision( MapID));
				Api.GetUnitInfo( Api.GetUnit( mapID), out unitInfo);
				m_dMapToMeter = unitInfo.uiMeter;
				Api.GetZInfo( mapID, out m_geoZInfo);
				Api.GetUnitInfo( m_geoZInfo.ziUnit, out unitInfo);

				m_dZToMeter = unitInfo.uiMeter;
			}
		}

		public int MapUnitToMapPrecision(double	dValue)
		{
			// The cast to int truncates toward zero, so 12.349 with a factor of 0.01 gives 1234.
			return (int)(dValue/m_dMapPrecision);
		}

		public int UnitToMapPrecision( double dValue, Unit srcUnit)
		{
			dValue = Unit.UnitToUnit( dValue, srcUnit.RatioToReferenceUnit, m_dMapToMeter);
			return MapUnitToMapPrecision( dValue);
		}

		public double MapPrecisionToMapUnit(int iValue)
		{
			return iValue * m_dMapPrecision;
		}

		public double MapPrecisionToUnit( int iValue, Unit destUnit)
		{
			double dVal = MapPrecisionToMapUnit( iValue);
			return Unit.UnitToUnit( dVal, m_dMapToMeter, destUnit.RatioToReferenceUnit);
		}

		public double MapUnitToMeter( double dValue)
		{
			return dValue * m_dMapToMeter;
		}
		public double MeterToMapUnit( double dValue)
		{
			return dValue / m_dMapToMeter;
		}

		public double ZFromStored(ushort wZ)
		{
			double dZ = 0;

			GetAltitudeFromStorage( wZ, out dZ);

			return dZ;
		}

		public ushort ZToStored(double dZ)
		{
			ushort wZ = (ushort)GEOPOINT3D.ZNoValue;

			GetAltitudeToStorage( dZ, out wZ);

			return wZ;
		}

		private double ZToUnit( ushort wZ, double dUnitToMeterRation)
		{
			double dZ = 0;

			GetAltitudeFromStorage( wZ, out dZ);

			dZ = Unit.UnitToUnit( dZ, m_dZToMeter, dUnitToMeterRation);

			return dZ;
		}

		private ushort ZFromUnit( double dZ, double dUnitToMeterRation)
		{
			ushort wZ = (ushort)GEOPOINT3D.ZNoValue;

			dZ = Unit.UnitToUnit( dZ, dUnitToMeterRation, m_dZToMeter);

			GetAltitudeToStorage( dZ, out wZ);

			return wZ;
		}



		private bool GetAltitudeFromStorage( ushort usAltitude, out double dAltitude)
		{
				bool bRet = true;
				// Error is no exception if ZNoValue is not defined in the map or if the value is not defined

				if( usAltitude == GEOPOINT3D.ZNoValue) 
				{ 
					dAltitude = Data.Coordinates3D.ZNoValue;
				}
				else
				{
					//formula altitude = (usAltitude * 10 ^ wPrecision) + wShift;
					int iZPrecision = m_geoZInfo.GetPrecision();
					
					// Example: a stored value of 150 with precision 1 and shift -500 gives
					// 150*10-500 = 1000.
					dAltitude = ((double)usAltitude * Math.Pow( 10, iZPrecision)) + (double)m_geoZInfo.ziShift;

				}
				return bRet;
		}

		private bool GetAltitudeToStorage( double dAltitude, out ushort usAltitude)
		{
			bool bRet = true;

			// The no-value altitude maps straight to the stored no-value marker, without applying
			// the formula.
			if (dAltitude == Data.Coordinates3D.ZNoValue) // not defined
			{ 
				usAltitude = (ushort)GEOPOINT3D.ZNoValue;
			}

			else
			{
				//formula altitude = (usAltitude * 10 ^ wPrecision) + wShift;
				// usAltitude = (altitude - wShift) / 10 ^ wPrecision
				
				double dUsAltitude = (dAltitude - (double)m_geoZInfo.ziShift ) / Math.Pow(10, m_geoZInfo.GetPrecision());

				// Verify that the value of usAltitude is not greater that the max value for ushort
				if (dUsAltitude >= 0 && dUsAltitude < GEOPOINT3D.ZNoValue)
				{
					// The ushort cast drops the fraction. A negative result is handled as
					// out of range below.
					usAltitude = (ushort)dUsAltitude;
				}
				else
				{
					// Out-of-range altitudes are stored as no-value, and false is returned;
					// ZToStored ignores that flag.
					usAltitude = (ushort)GEOPOINT3D.ZNoValue;
					bRet = false;
				}
			}
			return bRet;
		}
	}
}
