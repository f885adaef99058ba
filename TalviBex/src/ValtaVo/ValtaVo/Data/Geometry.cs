/*
 * Wraps one native geometry handle and forwards measures, point editing, spatial tests and set
 * operations to the IXgoApi. The overloads that take or return Coordinates or Coordinates3D need
 * the geometry to be attached to a map. They throw NotAttachedToAMapException when MapID is
 * invalid, and otherwise build a Document for that map to convert to or from raw GEOPOINT3D
 * values. Failed native edits and out-of-range part indexes become InvalidIndexException, while
 * the operations that build a new geometry return null when the native handle comes back invalid.
 * Parts, buffers, the hull and the set-operation results are wrapped by CreateNewGeometry so they
 * keep this geometry's map.
 */
using System;
using System.Reflection;
using TalviBex;
using ValtaVo.ValtaVo.Conversions;

namespace ValtaVo.ValtaVo.Data
{
	public class Geometry : XgoApiDependent, IDisposable
	{
		public enum CentroidMode 
		{	
			Default50 = 0,
			UsingMapPreferences  = 1,
			SecondPoint = 2,
			Curvilinear = 3,
			IsoBarycenter = 4,
			Centroid = 5,
			CutApproximation = 6
		}

		[Flags]
		public enum GeometryCorrection
		{
			Bridge = 1,
			OpenGIS = 2,
			InnerContact = 4
		}

		[Flags]
		public enum InclusionOption
		{
			Strict = 0x0001
		}

		public enum GeometryKind
		{ Point, Line, Polygon }

		
		/// <summary>
		/// Native handle held by this wrapper; Dispose destroys it if valid and then zeroes its
		/// value.
		/// </summary>
		protected GEOGEOMETRY m_hGeometry;
		/// <summary>
		/// Stays a fresh GEOMAP unless the second constructor supplies one; the map-dependent
		/// overloads treat an invalid map ID as not attached.
		/// </summary>
		private GEOMAP m_mapID=new GEOMAP();

		/// <summary>
		/// Leaves the map unset, and nothing assigns it later, so every Coordinates-based overload
		/// on this instance throws NotAttachedToAMapException.
		/// </summary>
		internal Geometry(IXgoApi xgoApi, GEOGEOMETRY geomHandle) : base(xgoApi)
		{
			m_hGeometry=geomHandle;
		}

		internal Geometry(IXgoApi xgoApi, GEOGEOMETRY geomHandle, GEOMAP mapID) : base(xgoApi)
		{
			m_hGeometry=geomHandle;
			m_mapID=mapID;
		}

		public GEOGEOMETRY Handle
		{
			get{return m_hGeometry;}
		}

		/// <summary>
		/// Text geometries report as Point, because GCToSDKGeometryKind folds TEXT into Point.
		/// </summary>
		public GeometryKind Kind
		{
			get{return GCToSDKGeometryKind(Api.Geom_GetKind(m_hGeometry));}
		}

		public GEOMAP MapID
		{
			get{return m_mapID;}
		}

		public double Area
		{
			get{return Api.Geom_GetArea(m_hGeometry);}
		}

		public double Length
		{
			get{return Api.Geom_GetLength(m_hGeometry);}
		}

		public uint PartsCount
		{
			get{ return Api.Geom_PartsCount(m_hGeometry);}
		}

		/// <summary>
		/// The index is checked against PartsCount before the native call. With 2 parts, indexes 0
		/// and 1 pass and 2 throws.
		/// </summary>
		public uint PointsCount(uint uiPartIndex0)
		{
			if ( uiPartIndex0 >= PartsCount)
				throw new InvalidIndexException(MethodInfo.GetCurrentMethod());
			return Api.Geom_PointsCount(m_hGeometry, uiPartIndex0);
		}

		/// <summary>
		/// Needs no map. Any false result from the native getter, including a bad part or point
		/// index, is reported as InvalidIndexException.
		/// </summary>
		public void GetPoint(uint uiPartIndex0, uint uiPointIndex0, out GEOPOINT3D geoPoint)
		{
			if ( ! Api.Geom_GetPoint(m_hGeometry, uiPartIndex0, uiPointIndex0, out geoPoint) )
				throw new InvalidIndexException(MethodInfo.GetCurrentMethod());
		}

		/// <summary>
		/// The map check comes first, so an unattached geometry throws NotAttachedToAMapException
		/// even for a valid index. The raw point is then converted through the map's Document.
		/// </summary>
		public void GetPoint(uint uiPartIndex0, uint uiPointIndex0, out Coordinates gcPoint)
		{
			if ( !MapID.IsValid() )
				throw new NotAttachedToAMapException(MethodInfo.GetCurrentMethod());
			GEOPOINT3D geoPoint;
			if ( ! Api.Geom_GetPoint(m_hGeometry, uiPartIndex0, uiPointIndex0, out geoPoint) )
				throw new InvalidIndexException(MethodInfo.GetCurrentMethod());
			Document doc = GetMapDocument();
			gcPoint = new Coordinates(geoPoint, doc);
		}

		public void GetPoint(uint uiPartIndex0, uint uiPointIndex0, out Coordinates3D gcPoint)
		{
			if ( !MapID.IsValid() )
				throw new NotAttachedToAMapException(MethodInfo.GetCurrentMethod());
			GEOPOINT3D geoPoint;
			if ( ! Api.Geom_GetPoint(m_hGeometry, uiPartIndex0, uiPointIndex0, out geoPoint) )
				throw new InvalidIndexException(MethodInfo.GetCurrentMethod());
			Document doc = GetMapDocument();
			gcPoint = new Coordinates3D(geoPoint, doc);
		}

		public void SetPoint(uint uiPartIndex0, uint uiPointIndex0, GEOPOINT3D geoPoint)
		{
			if ( ! Api.Geom_SetPoint(m_hGeometry, uiPartIndex0, uiPointIndex0, geoPoint) )
				throw new InvalidIndexException(MethodInfo.GetCurrentMethod());
		}

		/// <summary>
		/// The point is converted through the map's Document before the native write, so the
		/// conversion runs even when the index later proves invalid.
		/// </summary>
		public void SetPoint(uint uiPartIndex0, uint uiPointIndex0, Coordinates gcPoint)
		{
			if ( !MapID.IsValid() )
				throw new NotAttachedToAMapException(MethodInfo.GetCurrentMethod());
			Document doc = GetMapDocument();
			GEOPOINT3D geoPoint = gcPoint.ToGEOPOINT3D(doc);
			if ( !Api.Geom_SetPoint(m_hGeometry, uiPartIndex0, uiPointIndex0, geoPoint) )
				throw new InvalidIndexException(MethodInfo.GetCurrentMethod());
		}

		public void SetPoint(uint uiPartIndex0, uint uiPointIndex0, Coordinates3D gcPoint)
		{
			if ( !MapID.IsValid() )
				throw new NotAttachedToAMapException(MethodInfo.GetCurrentMethod());
			Document doc = GetMapDocument();
			GEOPOINT3D geoPoint = gcPoint.ToGEOPOINT3D(doc);
			if ( !Api.Geom_SetPoint(m_hGeometry, uiPartIndex0, uiPointIndex0, geoPoint) )
				throw new InvalidIndexException(MethodInfo.GetCurrentMethod());
		}

		public void InsertPoint(uint uiPartIndex0, uint uiPointIndex0, GEOPOINT3D geoPoint)
		{
			if ( !Api.Geom_InsertPoint(m_hGeometry, uiPartIndex0, uiPointIndex0, geoPoint) )
				throw new InvalidIndexException(MethodInfo.GetCurrentMethod());
		}
		 
		public void InsertPoint(uint uiPartIndex0, uint uiPointIndex0, Coordinates gcPoint)
		{
			if ( !MapID.IsValid() )
				throw new NotAttachedToAMapException(MethodInfo.GetCurrentMethod());
			Document doc = GetMapDocument();
			GEOPOINT3D geoPoint = gcPoint.ToGEOPOINT3D(doc);
			if ( !Api.Geom_InsertPoint(m_hGeometry, uiPartIndex0, uiPointIndex0, geoPoint) )
				throw new InvalidIndexException(MethodInfo.GetCurrentMethod());
		}

		public void InsertPoint(uint uiPartIndex0, uint uiPointIndex0, Coordinates3D gcPoint)
		{
			if ( !MapID.IsValid() )
				throw new NotAttachedToAMapException(MethodInfo.GetCurrentMethod());
			Document doc = GetMapDocument();
			GEOPOINT3D geoPoint = gcPoint.ToGEOPOINT3D(doc);
			if ( !Api.Geom_InsertPoint(m_hGeometry, uiPartIndex0, uiPointIndex0, geoPoint) )
				throw new InvalidIndexException(MethodInfo.GetCurrentMethod());
		}

		public void AddPoint(uint uiPartIndex0, GEOPOINT3D geoPoint)
		{
			if ( ! Api.Geom_AddPoint(m_hGeometry, uiPartIndex0, geoPoint) )
				throw new InvalidIndexException(MethodInfo.GetCurrentMethod());
		}

		public void AddPoint(uint uiPartIndex0, Coordinates gcPoint)
		{
			if ( !MapID.IsValid() )
				throw new NotAttachedToAMapException(MethodInfo.GetCurrentMethod());
			Document doc = GetMapDocument();
			GEOPOINT3D geoPoint = gcPoint.ToGEOPOINT3D(doc);
			if ( ! Api.Geom_AddPoint(m_hGeometry, uiPartIndex0, geoPoint) )
				throw new InvalidIndexException(MethodInfo.GetCurrentMethod());
		}

		public void AddPoint(uint uiPartIndex0, Coordinates3D gcPoint)
		{
			if ( !MapID.IsValid() )
				throw new NotAttachedToAMapException(MethodInfo.GetCurrentMethod());
			Document doc = GetMapDocument();
			GEOPOINT3D geoPoint = gcPoint.ToGEOPOINT3D(doc);
			if ( ! Api.Geom_AddPoint(m_hGeometry, uiPartIndex0, geoPoint) )
				throw new InvalidIndexException(MethodInfo.GetCurrentMethod());
		}

		public void RemovePoint(uint uiPartIndex0, uint uiPointIndex0)
		{
			if ( ! Api.Geom_RemovePoint(m_hGeometry, uiPartIndex0, uiPointIndex0) )
				throw new InvalidIndexException(MethodInfo.GetCurrentMethod());
		}

		public void RemovePart(uint uiPartIndex0)
		{
			if ( ! Api.Geom_RemovePart(m_hGeometry, uiPartIndex0) )
				throw new InvalidIndexException(MethodInfo.GetCurrentMethod());
		}

		/// <summary>
		/// Returns null rather than throwing when the index is in range but the native call gives
		/// an invalid handle. The returned wrapper destroys the handle it holds on Dispose.
		/// </summary>
		public Geometry GetPart(uint uiPartIndex0)
		{
			if ( uiPartIndex0 >= PartsCount)
				throw new InvalidIndexException(MethodInfo.GetCurrentMethod());

			Geometry geomPart = null;
			GEOGEOMETRY geomHandle = Api.Geom_GetPart(m_hGeometry, uiPartIndex0);
			if ( geomHandle.IsValid() )
				geomPart = CreateNewGeometry(geomHandle);
			return geomPart;
		}

		/// <summary>
		/// Returns null when the native read fails for an in-range index, unlike the single-point
		/// accessors, which throw.
		/// </summary>
		public GEOPOINT3D[] GetPartPoints(uint uiPartIndex0)
		{
			if ( uiPartIndex0 >= PartsCount)
				throw new InvalidIndexException(MethodInfo.GetCurrentMethod());

			GEOPOINT3D[] geoPoints;
			if ( !Api.Geom_GetPoints(m_hGeometry, uiPartIndex0, out geoPoints) )
				return null;
			return geoPoints;
		}

		public bool IsHole(uint uiPartIndex0)
		{
			return Api.Geom_IsHole(this.Handle, uiPartIndex0);
		}

		/// <summary>
		/// Creates an empty geometry of the same Kind through the application's ObjectsFactory and
		/// then fills it with Geom_Copy. If the copy fails, the new geometry is disposed and null
		/// is returned; an invalid source also yields null. Because Kind folds TEXT into Point, the
		/// target for a text geometry is created as a Point.
		/// </summary>
		public Geometry Copy()
		{
			Geometry gcGeometry = null;
			if ( this.IsValid() )
			{
				gcGeometry = this.Application.ObjectsFactory.CreateGeometry(Kind);
				if ( ! Api.Geom_Copy(this.Handle, gcGeometry.Handle) )
				{
					gcGeometry.Dispose();
					gcGeometry = null;
				}
			}
			return gcGeometry;
		}

		/// <summary>
		/// Symmetrical buffer: the second width passed to the native call is 0.
		/// </summary>
		public Geometry CreateBuffer(int width1)
		{
			GEOGEOMETRY geoGeom = Api.Geom_Buffer(m_hGeometry, width1, 0, GEOM_BUFFER.SYMMETRICAL);
			if ( geoGeom.IsValid() )
				return CreateNewGeometry(geoGeom);
			return null;
		}
		
		/// <summary>
		/// Asymmetrical buffer: both widths are passed to the native call as given.
		/// </summary>
		public Geometry CreateBuffer(int width1, int width2)
		{
			GEOGEOMETRY geoGeom = Api.Geom_Buffer(m_hGeometry, width1, width2, GEOM_BUFFER.ASYMMETRICAL);
			if ( geoGeom.IsValid() )
				return CreateNewGeometry(geoGeom);
			return null;
		}

		public Geometry ConvexHull()
		{
			GEOGEOMETRY geoGeom = Api.Geom_ConvexHull(m_hGeometry);
			if ( geoGeom.IsValid() )
				return CreateNewGeometry(geoGeom);
			return null;
		}

		/// <summary>
		/// Returns the raw native distance as a uint with no unit conversion, unlike the
		/// Coordinates overload.
		/// </summary>
		public uint GetDistanceToPoint(GEOPOINT3D geoPoint)
		{
			uint uiDistance = Api.Geom_DistanceToPoint(this.Handle, geoPoint);
			return uiDistance;
		}

		/// <summary>
		/// The 2D point is lifted to 3D before it is converted. The native distance is a uint in
		/// map precision, and it must be cast to int before MapPrecisionToMapUnit. Values of
		/// int.MaxValue or more therefore raise OverflowException instead of wrapping to a negative
		/// number.
		/// </summary>
		public double GetDistanceToPoint(Coordinates gcPoint)
		{
			if ( !MapID.IsValid() )
				throw new NotAttachedToAMapException(MethodInfo.GetCurrentMethod());
			Document doc = GetMapDocument();
			Coordinates3D gcPoint3D = new Coordinates3D(gcPoint);
			GEOPOINT3D geoPoint = gcPoint3D.ToGEOPOINT3D(doc);
			uint uiDistance = Api.Geom_DistanceToPoint(this.Handle, geoPoint);
			if ( uiDistance >= int.MaxValue )
				throw new System.OverflowException();
			return doc.UnitsConverter.MapPrecisionToMapUnit((int) uiDistance);
		}

		/// <summary>
		/// Computes Geom_Difference of this geometry and gcGeometry, in that order, and returns
		/// null when the native result is invalid.
		/// </summary>
		public Geometry Substract(Geometry gcGeometry)
		{
			Geometry gcResult = null;
			GEOGEOMETRY geoGeom = Api.Geom_Difference(this.Handle, gcGeometry.Handle);
			if ( geoGeom.IsValid() )
				gcResult = CreateNewGeometry(geoGeom);
			return gcResult;
		}

		public bool IsIntersect(Geometry gcGeometry)
		{
			return Api.Geom_DoesIntersect(this.Handle, gcGeometry.Handle);
		}

		/// <summary>
		/// InclusionOption is cast straight to GEOM_INCLUDE, so Strict reaches the native call as
		/// 0x0001.
		/// </summary>
		public bool IsIncluded(Geometry gcGeometry, InclusionOption options)
		{
			return Api.Geom_IsIncluded(this.Handle, gcGeometry.Handle, (GEOM_INCLUDE)options);
		}

		/// <summary>
		/// bTouch is cleared before the native call, which can set it through the ref. The 2D point
		/// is copied into a GEOPOINT3D first, because the native test takes a 3D point.
		/// </summary>
		public bool IsPointIncluded(GEOPOINT geoPoint, out bool bTouch)
		{
			GEOPOINT3D pPt3d = new GEOPOINT3D();;
			pPt3d.Set(geoPoint);
			bTouch = false;
			return Api.Geom_IsPointIncluded(this.Handle, pPt3d, ref bTouch);
		}

		public bool IsPointIncluded(Coordinates gcPoint, out bool bTouch)
		{
			if ( !MapID.IsValid() )
				throw new NotAttachedToAMapException(MethodInfo.GetCurrentMethod());
			Document doc = GetMapDocument();
			GEOPOINT geoPoint = gcPoint.ToGEOPOINT(doc);
			GEOPOINT3D pPt3d = new GEOPOINT3D();;
			pPt3d.Set(geoPoint);

			bTouch = false;
			return Api.Geom_IsPointIncluded(this.Handle, pPt3d, ref bTouch);
		}

		/// <summary>
		/// Asks the native API rather than testing the handle locally, so the result reflects the
		/// geometry's own state.
		/// </summary>
		public bool IsValid()
		{
			return Api.Geom_IsValid(this.Handle);
		}

		public Geometry Intersection(Geometry gcGeometry)
		{
			Geometry gcResult = null;
			GEOGEOMETRY geoGeom = Api.Geom_Intersection(this.Handle, gcGeometry.Handle);
			if ( geoGeom.IsValid() )
				gcResult = CreateNewGeometry(geoGeom);
			return gcResult;
		}

		public Geometry Union(Geometry gcGeometry)
		{
			Geometry gcResult = null;
			GEOGEOMETRY geoGeom = Api.Geom_Union(this.Handle, gcGeometry.Handle);
			if ( geoGeom.IsValid() )
				gcResult = CreateNewGeometry(geoGeom);
			return gcResult;
		}

		public bool Reverse()
		{
			return Api.Geom_Reverse(this.Handle);
		}

		public bool GetCentroid(out GEOPOINT geoCenter, CentroidMode calculationMode)
		{
			// CentroidMode values are cast straight to GEOM_CENTERMODE, so their numbers are what
			// the native call receives.
			return Api.Geom_GetCentroid(this.Handle, out geoCenter, (GEOM_CENTERMODE)calculationMode);
		}

		/// <summary>
		/// On failure gcCenter is set to Coordinates(0, 0) so that the out parameter is always
		/// assigned; check the return value before using it.
		/// </summary>
		public bool GetCentroid(out Coordinates gcCenter, CentroidMode calculationMode)
		{
			if ( !MapID.IsValid() )
				throw new NotAttachedToAMapException(MethodInfo.GetCurrentMethod());
			GEOPOINT geoCenter;
			bool bResult = Api.Geom_GetCentroid(this.Handle, out geoCenter, (GEOM_CENTERMODE)calculationMode);
			if ( bResult )
			{
				Document doc = GetMapDocument();
				gcCenter = new Coordinates(geoCenter, doc);
			}
			else
				gcCenter = new Coordinates(0, 0);

			return bResult;
		}

		/// <summary>
		/// Destroys the native handle only when it is valid, then zeroes the handle value in either
		/// case.
		/// </summary>
		public void Dispose()
		{
			if(m_hGeometry.IsValid())
				Api.Geom_Destroy(m_hGeometry);
			m_hGeometry.val=0;
		}

		//internal methods
		internal static GeometryKind GCToSDKGeometryKind(GEOMETRY_KIND geomKind)
		{
			// Point is the fallback for any kind not matched below. TEXT also maps to Point, so a
			// round trip through SDKToGCGeometryKind turns TEXT into PONCTUAL.
			GeometryKind sdkKind = GeometryKind.Point;
			switch(geomKind)
			{
				case 	GEOMETRY_KIND.PONCTUAL:	
					sdkKind = GeometryKind.Point;
					break;
				case 	GEOMETRY_KIND.LINE:  	
					sdkKind = GeometryKind.Line;
					break;
				case 	GEOMETRY_KIND.POLY:	
					sdkKind = GeometryKind.Polygon;
					break;
				case 	GEOMETRY_KIND.TEXT:  	
					sdkKind = GeometryKind.Point;
					break;
			}
			return sdkKind;
		}

		/// <summary>
		/// Each GeometryKind member has its own case; PONCTUAL is the default for any out-of-range
		/// value cast into the enum.
		/// </summary>
		internal static GEOMETRY_KIND SDKToGCGeometryKind(GeometryKind geomKind)
		{
			GEOMETRY_KIND kind = GEOMETRY_KIND.PONCTUAL;
			switch(geomKind)
			{
				case 	GeometryKind.Point:
					kind = GEOMETRY_KIND.PONCTUAL;
					break;

				case 	GeometryKind.Line: 	
					kind = GEOMETRY_KIND.LINE;
					break;

				case 	GeometryKind.Polygon:
					kind = GEOMETRY_KIND.POLY;
					break;
			}
			return kind;
		}
		// )} internal methods
		internal Document GetMapDocument()
		{
			// Returns null for an unattached geometry, but every public caller checks MapID first
			// and never receives null. A new Document is built on each call.
			if ( !m_mapID.IsValid() )
				return null;
			return new Document(Api, m_mapID);
		}

		/// <summary>
		/// Passes this geometry's map on when it is attached, so parts, buffers and set-operation
		/// results still support the Coordinates overloads.
		/// </summary>
		private Geometry CreateNewGeometry(GEOGEOMETRY newGeometry)
		{
			Geometry gcGeometry = null;
			if (MapID.IsValid())
				gcGeometry = new Geometry(Api, newGeometry, MapID);
			else
				gcGeometry = new Geometry(Api, newGeometry);
			return gcGeometry;
		}
	}
}
