/*
 * Wraps a native projection handle that converts coordinates forward with Do and back with Reverse
 * through the IXgoApi. Each constructor gets a handle, either from a map or from explicit UTM or
 * GeoLib parameters, and then reads the projection's ID and property flags into the cached fields.
 * The constructors that take parameters release the handle when that lookup fails or the
 * projection is not of the expected family. Release destroys a valid handle and zeroes its value.
 * Dispose calls Release, and the zeroed value keeps the finalizer from reporting the object as
 * unreleased.
 */
using System;
using TalviBex;

namespace ValtaVo.ValtaVo.Conversions
{
	/// <summary>
	/// Wraps one native projection handle; a non-zero handle must be released through Dispose, or
	/// the finalizer reports it.
	/// </summary>
	public class Projection : XgoApiDependent, IDisposable
	{
		public enum ProjectionID
		{
			Invalid		= 0xFFFF,
			ExtendedLambert2 = 0,
			Lambert1 = 1,
			Lambert1Carto= 1001,
			Lambert2= 2,
			Lambert2Carto= 1002,
			Lambert3= 3,
			Lambert3Carto= 1003,
			Lambert4 = 4,
			Lambert4Carto= 1004,
			Lambert93 = 1005,
			Undefined = 5,
			BonneNTF = 10,
			UTMNorth_ED50 = 11,
			PlateCarree = 12,
			UTMMilitary = 13,
			UTMNorth_WGS84 = 16,
			UTMSouth_WGS84 = 14,
			NationalGB = 15,
			UTMNorth_ED50IGN = 1011,
			GeoLib = 1999,
			LongLat_NTF = 99,
			LongLat_WGS84 = 100,
			LongLat_ED50 = 101,
			LongLat_Australian84 = 102,
			LongLat_Airy = 103,
			LongLat_ED50IGN = 105,
		}

		private enum ProjectionProperties
		{
			Numeric = 1,
			TimeZone = 2,
			Geographic = 4
		}
		/// <summary>
		/// Starts as Invalid, and UpdateProperties resets it to Invalid before each lookup.
		/// </summary>
		private int m_iProjectionID = (int) ProjectionID.Invalid;
		private GEOPROJECTIONINFO m_projInstance = new GEOPROJECTIONINFO();
		private bool m_bIsUTM;
		private bool m_bIsGeolib;
		private bool m_bIsGeodetic;
		private bool m_bIsText;

		internal Projection(IXgoApi api, GEOMAP map) : base(api)
		{
			m_projInstance = Api.StartMapProjection(map);
			UpdateProperties();
		}

		/// <summary>
		/// Keeps the handle only when the lookup succeeds and the flags mark a time-zone (UTM)
		/// projection; otherwise the handle is released at once.
		/// </summary>
		internal Projection(IXgoApi api, int iProjectionID, GEOPROJECTIONPARAM_UTM projParam) : base(api)
		{
			m_projInstance = Api.Projection_Create(iProjectionID, projParam);
			if (!UpdateProperties() || !m_bIsUTM)
				Release();
		}

		/// <summary>
		/// Keeps the handle only when the lookup succeeds and the projection ID is GeoLib;
		/// otherwise the handle is released at once.
		/// </summary>
		internal Projection(IXgoApi api, int iProjectionID, GEOPROJECTIONPARAM_GEOLIB projParam) : base(api)
		{
			m_projInstance = Api.Projection_Create(iProjectionID, projParam);
			if (!UpdateProperties() || !m_bIsGeolib)
				Release();
		}

		/// <summary>
		/// Returns false without calling the native API when the handle is invalid; otherwise it
		/// returns the result of Projection_Do, which can update projectionData through the ref.
		/// </summary>
		public bool Do(ref GEOPROJECTION projectionData)
		{
			bool bResult = IsValid();
			if (bResult)
				bResult = Api.Projection_Do(m_projInstance, ref projectionData);
			return bResult;
		}

		public bool Reverse(ref GEOPROJECTION projectionData)
		{
			bool bResult = IsValid();
			if (bResult)
				bResult = Api.Projection_Reverse(m_projInstance,ref  projectionData);
			return bResult;
		}

		public bool IsValid()
		{
			return m_projInstance.IsValid();
		}

		~Projection()
		{
			// Reports from the finalizer thread when Dispose was never called, so a leaked
			// projection surfaces as an UnreleasedObjectException message.
			if (m_projInstance.val != 0)
				System.Diagnostics.Trace.WriteLine(new UnreleasedObjectException(this.GetType()).Message);
		}

		public void Dispose()
		{
			Release();
		}

		private double DegreesToRadians(double dDegrees)
		{
			return (double) ((Math.PI * dDegrees)/180.0);
		}


		private double RadiansToDegrees(double dRadians)
		{
			return (double) ((180.0 * dRadians)/Math.PI);
		}


		private void Release()
		{
			if (m_projInstance.IsValid())
				Api.Projection_Destroy(m_projInstance);
			// The value is zeroed even when the handle was not valid, so the finalizer's val != 0
			// test stays silent after Dispose.
			m_projInstance.val = 0;
		}

		private bool UpdateProperties()
		{
			bool bResult = false;
			m_iProjectionID = (int) ProjectionID.Invalid;
			// Short-circuits on an invalid handle, which leaves the ID as Invalid and the cached
			// flags unchanged.
			if (m_projInstance.IsValid() && Api.Projection_GetID(m_projInstance, out m_iProjectionID))
				bResult = GetProjectionInfo(m_iProjectionID, ref m_bIsUTM, ref m_bIsGeodetic, ref m_bIsGeolib, ref m_bIsText);
			return bResult;
		} // UpdateProperties

		private bool GetProjectionInfo(int iProjectionID, ref bool bIsUTM, ref bool bIsGeodetic, ref bool bIsGeolib, ref bool bIsText)
		{
			bool bResult=false;

			// Set from the ID alone, before the info lookup and whether or not that lookup
			// succeeds.
			bIsGeolib = (iProjectionID == (int) ProjectionID.GeoLib);

			GEOPROJECTIONPARAMS projInfo = new GEOPROJECTIONPARAMS();
			bResult = Api.Projection_GetInfo(iProjectionID, out projInfo);
			if (bResult)
			{
				// Example: lFlags 3 gives UTM true, geodetic false and text false. lFlags 4 gives
				// geodetic true and text true, because the Numeric bit is clear. If the lookup
				// fails, these three flags keep their earlier values.
				bIsUTM = ((projInfo.lFlags & (int) ProjectionProperties.TimeZone) != 0);
				bIsGeodetic = (projInfo.lFlags & (int) ProjectionProperties.Geographic) != 0;
				bIsText = ((projInfo.lFlags & (int) ProjectionProperties.Numeric) == 0);
			}
				
			return bResult;
		} // GetProjectionInfo
	}
}
