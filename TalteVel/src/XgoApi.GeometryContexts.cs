/*
 * Exposes host engine calls from Module1 as virtual methods on XgoApi, passing each handle
 * struct's val and turning int results into bool with != 0 or into new handle structs. Many
 * methods check the handle with IsValid first and return false, zero or a default value without
 * calling the host when it fails. Variable-size values come back in two calls: one with a null
 * buffer to learn the size, then one into a pinned byte array that GeoValueFromNative decodes;
 * outgoing values are serialised by GeoValueToNative. String results pass through the shared
 * m_szBuffer between Lock and UnLock, and control settings travel as SendMessageA messages to a
 * window handle. Dispose(true) releases the output string, drops the buffer and destroys the
 * mutex.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Soap;
using TalviBex;

namespace TalteVel
{
	public partial class XgoApi: MarshalByRefObject, IXgoApi, IDisposable
	{
#region Geom
        /// <summary>
        /// The geometry calls down to Geom_ConvexHull pass handles straight to the host with no
        /// IsValid check; a bool result is true for any nonzero host return, such as 2 or -1, and
        /// false only for 0.
        /// </summary>
        [return:MarshalAs(UnmanagedType.U1)]
		public virtual bool Geom_Copy(GEOGEOMETRY   xgoGeometrySrc, GEOGEOMETRY    xgoGeometryDest)
        {
			return Module1.XgoGeom_Copy(xgoGeometrySrc.val, xgoGeometryDest.val) != 0;
        }

        [return:MarshalAs(UnmanagedType.U1)]
        public virtual bool Geom_Reverse(GEOGEOMETRY    xgoGeometry)
        {
			return Module1.XgoGeom_Reverse(xgoGeometry.val) != 0;
        }

		public virtual double Geom_GetArea(GEOGEOMETRY   xgoGeometry)
		{
			return Module1.XgoGeom_GetArea(xgoGeometry.val);
		}

		public virtual double Geom_GetLength(GEOGEOMETRY   xgoGeometry)
		{
			return Module1.XgoGeom_GetLength(xgoGeometry.val);
		}

        [return:MarshalAs(UnmanagedType.U1)] 
		public virtual bool Geom_DoesIntersect(GEOGEOMETRY   xgoGeometry1, GEOGEOMETRY  xgoGeometry2)
		{
			return Module1.XgoGeom_DoesIntersect(xgoGeometry1.val, xgoGeometry2.val) != 0;
		}

        [return:MarshalAs(UnmanagedType.U1)]
        public virtual bool Geom_IsIncluded(GEOGEOMETRY   xgoGeometry1, GEOGEOMETRY    xgoGeometry2, GEOM_INCLUDE   lFlags)
        {
			// The inclusion flags are cast to int, so any GEOM_INCLUDE value, named or not,
			// reaches the host unchanged.
			return Module1.XgoGeom_IsIncluded(xgoGeometry1.val, xgoGeometry2.val, (int)lFlags) != 0;
        }

		/// <summary>
		/// The distance comes back as the host's unsigned integer, unlike the double results of
		/// Geom_GetArea and Geom_GetLength.
		/// </summary>
		public virtual uint Geom_Distance(GEOGEOMETRY   xgoGeometry1, GEOGEOMETRY  xgoGeometry2)
		{
			return Module1.XgoGeom_Distance(xgoGeometry1.val, xgoGeometry2.val);
		}

		/// <summary>
		/// The result wraps whatever handle the host returns without checking it, so callers test
		/// it, for example with IsValid, before using it.
		/// </summary>
		public virtual GEOGEOMETRY Geom_Union(GEOGEOMETRY   xgoGeometry1, GEOGEOMETRY  xgoGeometry2)
		{
			GEOGEOMETRY geo1; geo1.val=0;
			geo1.val = Module1.XgoGeom_Union(xgoGeometry1.val, xgoGeometry2.val);
			return geo1;
		}

		public virtual GEOGEOMETRY Geom_Intersection(GEOGEOMETRY   xgoGeometry1, GEOGEOMETRY  xgoGeometry2)
		{
			GEOGEOMETRY geo1; geo1.val = 0;
			geo1.val = Module1.XgoGeom_Intersection(xgoGeometry1.val, xgoGeometry2.val);
			return geo1;
		}

		public virtual GEOGEOMETRY Geom_Difference(GEOGEOMETRY   xgoGeometry1, GEOGEOMETRY  xgoGeometry2)
		{
			GEOGEOMETRY geo1; geo1.val = 0;
			geo1.val = Module1.XgoGeom_Difference(xgoGeometry1.val, xgoGeometry2.val);
			return geo1;
		}

		/// <summary>
		/// Both widths and the flag enum go to the host as ints, in the order given.
		/// </summary>
		public virtual GEOGEOMETRY Geom_Buffer(GEOGEOMETRY  xgoGeometry, int lWidth, int lWidth2, GEOM_BUFFER lFlags)
		{
			GEOGEOMETRY geo1; geo1.val = 0;
			geo1.val = Module1.XgoGeom_Buffer(xgoGeometry.val, lWidth, lWidth2, (int)lFlags);
			return geo1;
		}

		public virtual GEOGEOMETRY Geom_ConvexHull(GEOGEOMETRY xgoGeometry)
		{
			GEOGEOMETRY geo1; geo1.val = 0;
			geo1.val = Module1.XgoGeom_ConvexHull(xgoGeometry.val);
			return geo1;
		}

        [return:MarshalAs(UnmanagedType.U1)] 
		public virtual bool Geom_IsValid(GEOGEOMETRY   xgoGeometry)
		{
			return Module1.XgoGeom_IsValid(xgoGeometry.val) != 0;
		}

        [return:MarshalAs(UnmanagedType.U1)]
		public virtual bool Geom_IsHole(GEOGEOMETRY geoGeometry, uint ulPartIndex0)
        {
			// With a handle that fails IsValid the host is not called and the answer is false, the
			// same as a host return of 0, so callers cannot tell the two cases apart.
			bool bRes = false;
			if(geoGeometry.IsValid())
			{
				bRes = Module1.XgoGeom_IsHole(geoGeometry.val, ulPartIndex0) != 0;
			}
      
			return bRes;
        }

        [return:MarshalAs(UnmanagedType.U1)] 
		public virtual bool Geom_SetPointType(GEOGEOMETRY geoGeometry, uint ulPartIndex0, uint ulPointIndex, GeometryPointType ptType)
        {
			
			bool bRes = false;
			if(geoGeometry.IsValid())
			{
				// The point type is cast to byte, so only enum values from 0 to 255 reach the host
				// intact.
				bRes = Module1.XgoGeom_SetPointType(geoGeometry.val, ulPartIndex0, ulPointIndex, (byte)ptType) != 0;
			}
					
			return bRes;
        }

		public virtual GeometryPointType Geom_GetPointType(GEOGEOMETRY geoGeometry, uint ulPartIndex0, uint ulPointIndex)
        {
			// An invalid handle yields (GeometryPointType)0, whatever name the enum gives to zero.
			GeometryPointType ptType = (GeometryPointType)0;
			if(geoGeometry.IsValid())
			{
				ptType = (GeometryPointType)Module1.XgoGeom_GetPointType(geoGeometry.val, ulPartIndex0, ulPointIndex);
			}
	
			return ptType;
        }
#endregion

#region Objets d'une carte
		public virtual unsafe GEOOBJECT CreateObjectWithFields(GEOMAP xgoMapID, uint wType, uint wSubType, int lX, int lY, GEOHFIELD xgoHF)
		{
			GEOOBJECT obj; obj.val = 0;
			// The map, type, subtype, coordinates and field handle pass through unchanged; the
			// host's return becomes the object handle without any check.
			obj.val = Module1.XgoCreateObjectWithFields(xgoMapID.val, wType, wSubType, lX, lY, xgoHF.val);
			return obj;
		}

		public virtual unsafe GEOOBJECT CreateObjectExtWithFields(GEOMAP xgoMapID, uint wType, uint wSubType, GEOGEOMETRY xgoObjectGeometry, GEOHFIELD xgoHF)
		{
			GEOOBJECT obj; obj.val = 0;
			// Same as CreateObjectWithFields, with a geometry handle in place of the two
			// coordinates.
			obj.val = Module1.XgoCreateObjectExtWithFields(xgoMapID.val, wType, wSubType, xgoObjectGeometry.val, xgoHF.val);
			return obj;
		}
#endregion

#region GEOCONTEXTID
		public virtual GEOCONTEXTID Context_GetFirst(GEOMAP xgoMapID)
		{
			GEOCONTEXTID ctxID; ctxID.val = 0;
			// Contexts are walked by passing the id from Context_GetFirst, and then each id
			// returned, back into Context_GetNext with the same map.
			ctxID.val = Module1.XgoContext_GetFirst(xgoMapID.val);
			return ctxID;
		}

		public virtual GEOCONTEXTID  Context_GetNext(GEOMAP xgoMapID, GEOCONTEXTID contextID)
		{
			GEOCONTEXTID ctxID; ctxID.val = 0;
			ctxID.val = Module1.XgoContext_GetNext(xgoMapID.val, contextID.val);
			return ctxID;
		}

		public virtual unsafe GEOCONTEXTID Context_GetID(GEOMAP xgoMapID, int hWndView)
		{
			GEOCONTEXTID ctxID; ctxID.val = 0;
			// The view's window handle is taken as an int and passed unchanged.
			ctxID.val = Module1.XgoContext_GetID(xgoMapID.val, hWndView);
			return ctxID;
		}

		public virtual double Context_GetScale(GEOCONTEXTID contextID)
		{
			return Module1.XgoContext_GetScale(contextID.val);
		}

		public virtual void Context_SetScale(GEOCONTEXTID contextID, double dScale)
		{
			// The setters return nothing, so a failure inside the host is not reported to the
			// caller.
			Module1.XgoContext_SetScale(contextID.val, dScale);
		}

		public virtual void Context_SetCenterPoint(GEOCONTEXTID contextID, int lX, int lY)
		{
			Module1.XgoContext_SetCenterPoint(contextID.val, lX, lY);
		}

		public virtual int Context_NumberOfSelectedObjects(GEOCONTEXTID contextID)
		{
			return Module1.XgoContext_NumberOfSelectedObjects(contextID.val);
		}

		public virtual void Context_TransfertListToSelection(GEOCONTEXTID contextID, GEOLIST xgoList)
		{
			// The list handle goes to the host as is; Context_TransfertSelectionToList returns a
			// list handle made by the host.
			Module1.XgoContext_TransfertListToSelection(contextID.val, xgoList.val);
		}

		public virtual GEOLIST Context_TransfertSelectionToList(GEOCONTEXTID contextID)
		{
			GEOLIST list; list.val = 0;
			list.val = Module1.XgoContext_TransfertSelectionToList(contextID.val);
			return list;
		}

		public virtual void Context_ClearSelection(GEOCONTEXTID contextID)
		{
			Module1.XgoContext_ClearSelection(contextID.val);
		}
#endregion

#region OPERATIONSLOG
        [return:MarshalAs(UnmanagedType.U1)] 
		public virtual bool OperationsLog_Undo(GEOMAP xgoMapID, uint dwUndoDepth)
		{
			// The depth is passed as an unsigned count; true means the host returned nonzero.
			return Module1.XgoOperationsLog_Undo(xgoMapID.val, dwUndoDepth) != 0;
		}

        [return:MarshalAs(UnmanagedType.U1)] 
		public virtual bool OperationsLog_RemoveLast(GEOMAP xgoMapID, uint dwRemoveDepth)
		{
			return Module1.XgoOperationsLog_RemoveLast(xgoMapID.val, dwRemoveDepth) != 0;
		}
#endregion
		
#region Légendes
		public virtual int Legend_GetQueryID(GEOMAP xgoMap, GEOLEGENDID xgoLegendID)
		{
			return Module1.XgoLegend_GetQueryID(xgoMap.val, xgoLegendID.val);
		}
#endregion

#region Impression
        [return:MarshalAs(UnmanagedType.U1)] 
        public virtual bool Print_GetProperty(GEOPRINT xgoPrint, 
											  GEOPRINTOBJECT xgoPrintObject, 
											  PRINT_PROPERTY lPropID, 
											  ref GEOVALUE lpParameters)
		{
			// Casts the enum to int and forwards to the int overload of Print_GetProperty further
			// down, which does the IsValid check and the two-call read.
			return Print_GetProperty(xgoPrint, xgoPrintObject, (int)lPropID, ref lpParameters);
		}

        [return:MarshalAs(UnmanagedType.U1)] 
        public virtual bool Print_SetProperty(GEOPRINT xgoPrint, 
											  GEOPRINTOBJECT xgoPrintObject, 
											  PRINT_PROPERTY lPropID, 
											  GEOVALUE lpParameters)
		{
			// Casts the enum to int and forwards to the int overload, which serialises the value
			// and checks the print handle.
			return Print_SetProperty(xgoPrint, xgoPrintObject, (int)lPropID, lpParameters);
		}
#endregion

#region Carte thématique
		unsafe public virtual int TSTFCtl_Refresh(IntPtr hWndCtl)
		{
			// Each TSTFCtl method sends one message to hWndCtl, cast from IntPtr to int, with
			// wParam 0 and its argument in lParam, and returns SendMessageA's result as given.
			return Module1.SendMessageA((int)hWndCtl, 1094u, 0u, 0);
		}

		unsafe public virtual int TSTFCtl_SetMap(IntPtr hWndCtl, GEOMAP xgoMap)
		{
			// The map handle's val travels in lParam.
			return Module1.SendMessageA((int)hWndCtl, 1095u, 0u, xgoMap.val);
		}

		unsafe public virtual int TSTFCtl_SetFlags(IntPtr hWndCtl, int lFlags)
		{
			return Module1.SendMessageA((int)hWndCtl, 1096u, 0u, lFlags);
		}

		unsafe public virtual int TSTFCtl_SetFilter(IntPtr hWndCtl, int lFilter)
		{
			return Module1.SendMessageA((int)hWndCtl, 1104u, 0u, lFilter);
		}

		unsafe public virtual int TSTFCtl_SetOptions(IntPtr hWndCtl, int lOptions)
		{
			return Module1.SendMessageA((int)hWndCtl, 1097u, 0u, lOptions);
		}

		unsafe public virtual int TSTFCtl_GetSelCount(IntPtr hWndCtl)
		{
			// This count is what TSTFCtl_GetSelItems uses to size its native array.
			return Module1.SendMessageA((int)hWndCtl, 1098u, 0u, 0);
		}
#endregion

#region Liste de filtre
		unsafe public virtual void FilterCtl_SetMap(IntPtr hWndCtl, GEOMAP lpGeoMap)
		{ 
			// The filter control methods here send their messages and drop the result, unlike the
			// TSTFCtl ones, which return it.
			Module1.SendMessageA((int)hWndCtl, 1084u, 0u, lpGeoMap.val);
		}

		unsafe public virtual void FilterCtl_SetFlags(IntPtr hWndCtl, int lFlags)
		{
			Module1.SendMessageA((int)hWndCtl, 1085u, 0u, lFlags);
		}

		unsafe public virtual void FilterCtl_RefreshList(IntPtr hWndCtl)
		{
			Module1.SendMessageA((int)hWndCtl, 1088u, 0u, 0);
		}
#endregion
		
#region Gestion de journal d'erreurs
		public virtual void ErrorsLog_Clear()
		{
			// The errors log calls take no handle, so there is no IsValid check before them.
			Module1.XgoErrorsLog_Clear();
		}

		public virtual uint ErrorsLog_GetCount()
		{
			return Module1.XgoErrorsLog_GetCount();
		}

		public virtual void ErrorsLog_SetMaxEntries(uint uiMaxEntries)
		{
			Module1.XgoErrorsLog_SetMaxEntries(uiMaxEntries);
		}
#endregion
		#region API Kernel V11 functions / Geometry Management / Geometries: points management
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Geom_AddPoint(GEOGEOMETRY geoGeometry, uint ulPartIndex0, GEOPOINT3D pXgoPoint3D)
		{
			bool ret = false;
			if (geoGeometry.IsValid())
			{
				// The point reaches the host by reference through a local copy, so nothing the
				// host writes there comes back to the caller; an invalid handle gives false
				// without a call.
				GEOPOINT3D pXgoPoint3DCopy = pXgoPoint3D;
				ret = (Module1.XgoGeom_AddPoint(geoGeometry.val, ulPartIndex0, ref pXgoPoint3DCopy) != 0);
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Geom_InsertPoint(GEOGEOMETRY geoGeometry, uint ulPartIndex0, uint ulPointIndex0, GEOPOINT3D pXgoPoint3D)
		{
			bool ret = false;
			if (geoGeometry.IsValid())
			{
				// Same copy and IsValid pattern as Geom_AddPoint, with the point index passed
				// through as well.
				GEOPOINT3D pXgoPoint3DCopy = pXgoPoint3D;
				ret = (Module1.XgoGeom_InsertPoint(geoGeometry.val, ulPartIndex0, ulPointIndex0, ref pXgoPoint3DCopy) != 0);
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Geom_GetPoint(GEOGEOMETRY geoGeometry, uint ulPartIndex0, uint ulPointIndex0, out GEOPOINT3D lpxgo3DPoint)
		{
			bool ret = false;
			// The out point is set to a default first, so it has a value even when the handle
			// fails IsValid and the host is never called.
			lpxgo3DPoint = new GEOPOINT3D();
			if (geoGeometry.IsValid())
			{
				ret = (Module1.XgoGeom_GetPoint(geoGeometry.val, ulPartIndex0, ulPointIndex0, out lpxgo3DPoint) != 0);
			}
			return ret;
		}

		/// <summary>
		/// The array is sized from Geom_PointsCount before the host fills it.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Geom_GetPoints(GEOGEOMETRY geoGeometry, uint ulPartIndex0, out GEOPOINT3D[] lpxgo3DPoints)
		{
			bool bRes = false;
			lpxgo3DPoints = new GEOPOINT3D[0];
			if (geoGeometry.IsValid())
			{
				// The count comes from Geom_PointsCount for the same part and is passed to the
				// host as the array's capacity; with a count of 0 the array is empty and fixed
				// yields a null pointer.
				uint ulNrPoints = Geom_PointsCount(geoGeometry, ulPartIndex0);
				lpxgo3DPoints = new GEOPOINT3D[ulNrPoints];
				// fixed pins the managed array so the host can write through pPoints for the
				// length of the call.
				fixed (GEOPOINT3D* pPoints = lpxgo3DPoints)
				{
					bRes = Module1.XgoGeom_GetPoints(geoGeometry.val, ulPartIndex0, pPoints, ulNrPoints) != 0;
				}
			}
			return bRes;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Geom_SetPoint(GEOGEOMETRY geoGeometry, uint ulPartIndex0, uint ulPointIndex0, GEOPOINT3D pXgoPoint3D)
		{
			bool ret = false;
			if (geoGeometry.IsValid())
			{
				GEOPOINT3D pXgoPoint3DCopy = pXgoPoint3D;
				ret = (Module1.XgoGeom_SetPoint(geoGeometry.val, ulPartIndex0, ulPointIndex0, ref pXgoPoint3DCopy) != 0);
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Geom_SetPoints(GEOGEOMETRY geoGeometry, uint ulPartIndex0, GEOPOINT3D[] lpxgo3DPoints)
		{
			bool bRes = false;
			// A null array gives false without a call; an empty one passes a null pointer with a
			// length of 0.
			if (geoGeometry.IsValid() && lpxgo3DPoints != null)
			{
				fixed (GEOPOINT3D* pPoints = lpxgo3DPoints)
				{
					bRes = Module1.XgoGeom_SetPoints(geoGeometry.val, ulPartIndex0, pPoints, (uint)lpxgo3DPoints.Length) != 0;
				}
			}
			return bRes;
		}
		#endregion

		#region API Kernel V11 functions / Geometry Management / GEOGEOMETRY based interrogation functions
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Geom_IsPointIncluded(GEOGEOMETRY geoGeometry, GEOPOINT3D xgoPoint3D, ref bool bTouch)
		{
			bool ret = false;
			if (geoGeometry.IsValid())
			{
				GEOPOINT3D xgoPoint3DCopy = xgoPoint3D;
				// bTouch travels as an int, 1 for true and 0 for false, and is read back after the
				// call; when the handle fails IsValid it keeps the caller's value.
				int iTouch = (bTouch ? 1 : 0);
				ret = (Module1.XgoGeom_IsPointIncluded(geoGeometry.val, ref xgoPoint3DCopy, ref iTouch) != 0);
				bTouch = (iTouch != 0);
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Geom_IsPointIncluded(GEOGEOMETRY geoGeometry, GEOPOINT3D xgoPoint3D)
		{
			// Starts bTouch at false and discards whatever the host writes into it.
			bool bTouch = false;
			return Geom_IsPointIncluded(geoGeometry, xgoPoint3D, ref bTouch);
		}

		public virtual uint Geom_DistanceToPoint(GEOGEOMETRY geoGeometry, GEOPOINT3D xgoPoint3D)
		{
			// An invalid handle returns 0, which is also a value the host itself can return.
			uint ret = 0;
			if (geoGeometry.IsValid())
			{
				GEOPOINT3D xgoPoint3DCopy = xgoPoint3D;
				ret = Module1.XgoGeom_DistanceToPoint(geoGeometry.val, ref xgoPoint3DCopy);
			}
			return ret;
		}
		#endregion

		#region API Kernel V11 functions / Geometry Management / GEOGEOMETRY exploitation functions
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Geom_GetCentroid(GEOGEOMETRY geoGeometry, out GEOPOINT lpxgoCentroid, GEOM_CENTERMODE lFlags)
		{
			bool ret = false;
			// The out centroid is set to a default before the check; the centre mode goes to the
			// host as an int.
			lpxgoCentroid = new GEOPOINT();
			if (geoGeometry.IsValid())
			{
				ret = (Module1.XgoGeom_GetCentroid(geoGeometry.val, out lpxgoCentroid, (int)lFlags) != 0);
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Geom_GetPointAtAbscissa(GEOGEOMETRY geoGeometry, SearchPointAtAbscissa searchFlags, double dAbscissa, double dOffset, bool bAtRight, GEOMAP geoMap, ref GEOGEOMETRY_POINTATABSCISSA geoProjectedInfo, ref SearchPointAtAbscissaErrors searchErrorCode)
		{
			bool ret = false;
			if (geoGeometry.IsValid())
			{
				// The error code is copied into an int for the host and cast back after the call;
				// with an invalid handle neither it nor geoProjectedInfo is touched. bAtRight goes
				// as 1 or 0.
				int lSearchErrorCode = (int)searchErrorCode;
				ret = (Module1.XgoGeom_GetPointAtAbscissa(geoGeometry.val, (int)searchFlags, dAbscissa, dOffset, (bAtRight ? 1 : 0), geoMap.val, ref geoProjectedInfo, ref lSearchErrorCode) != 0);
				searchErrorCode = (SearchPointAtAbscissaErrors)lSearchErrorCode;
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Geom_GetProjectedPoint(GEOGEOMETRY geoGeometry, ProjectedPointOption projOptions, GEOREALPOINT geoPoint, GEOMAP geoMap, ref GEOGEOMETRY_PROJECTEDPOINTINFO geoProjectedInfo)
		{
			bool ret = false;
			if (geoGeometry.IsValid())
			{
				// Only the point is copied; geoProjectedInfo is passed by ref directly, so the
				// host's writes reach the caller.
				GEOREALPOINT geoPointCopy = geoPoint;
				ret = (Module1.XgoGeom_GetProjectedPoint(geoGeometry.val, (int)projOptions, ref geoPointCopy, geoMap.val, ref geoProjectedInfo) != 0);
			}
			return ret;
		}

		/// <summary>
		/// pxgoGeometries is the first of dwNrGeometries handles (ref array[0]); the host reads
		/// them in place.
		/// </summary>
		public virtual unsafe GEOGEOMETRY Geom_MergeIntoLine(ref GEOGEOMETRY pxgoGeometries, uint dwNrGeometries, double dDistMax, int lFlags)
		{
			// No IsValid check is made here; dwNrGeometries must not exceed the handles stored
			// from the referenced element onward.
			GEOGEOMETRY geo1; geo1.val = 0;
			// fixed pins the variable holding the first handle, and with it any array containing
			// that element, for the length of the host call.
			fixed (int* pGeometries = &pxgoGeometries.val)
			{
				geo1.val = Module1.XgoGeom_MergeIntoLine(pGeometries, dwNrGeometries, dDistMax, lFlags);
			}
			return geo1;
		}

		public virtual uint Geom_Cut(GEOGEOMETRY geoGeometry1, GEOGEOMETRY geoGeometry2, ref GEOGEOMETRY tGeometries, uint ulNbGeometries)
		{
			// Only the first geometry is checked with IsValid; tGeometries.val is passed by
			// reference together with ulNbGeometries, and the result is the host's uint, or 0 when
			// no call is made.
			uint ret = 0;
			if (geoGeometry1.IsValid())
			{
				ret = Module1.XgoGeom_Cut(geoGeometry1.val, geoGeometry2.val, ref tGeometries.val, ulNbGeometries);
			}
			return ret;
		}
		#endregion

		#region API Kernel V11 functions / CONTEXT and MAP management / CONTEXTID related functions
		public virtual void Context_GetCenterPoint(GEOCONTEXTID contextID, out GEOPOINT lpxgoPoint)
		{
			// No context check is made; the out point is defaulted first and then written by the
			// host.
			lpxgoPoint = new GEOPOINT();
			Module1.XgoContext_GetCenterPoint(contextID.val, out lpxgoPoint);
		}
		#endregion

		#region API Kernel V11 functions / Raster computer vision V11
		public virtual unsafe int Raster_GetProperty(GEORASTER xgoRaster, int lRasterPropID, out GEOVALUE data)
		{
			int ret = 0;
			data = new GEOVALUE();
			if (xgoRaster.IsValid())
			{
				int lKind = 0;
				// The first call, with a null buffer and size 0, asks for the size and the kind; a
				// negative size is treated as 0 when the array is allocated.
				int lSize = Module1.XgoRaster_GetProperty(xgoRaster.val, lRasterPropID, null, 0, out lKind);
				// The array keeps one zero byte past that size.
				byte[] valueData = new byte[Math.Max(lSize, 0) + 1];
				fixed (byte* pData = valueData)
				{
					// The second call gets the array length minus one as its capacity; a reported
					// size of 12, for example, gives a 13-byte array and a capacity of 12.
					lSize = Module1.XgoRaster_GetProperty(xgoRaster.val, lRasterPropID, pData, valueData.Length - 1, out lKind);
					// Unlike the other readers, data is rebuilt from the kind reported by the
					// second call, so the caller's GEOVALUE is replaced rather than filled.
					data = new GEOVALUE((VALUE_KIND)lKind);
					GeoValueFromNative(ref data, pData, lSize);
				}
				// The return is the size from the second call, the same one GeoValueFromNative
				// decoded.
				ret = lSize;
			}
			return ret;
		}
		#endregion

		#region API Kernel V11 functions / Update / Import V11
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool DataExchange_ExportConfigs(GEOMAP xgoMapID, GEODATAEXCHANGECONFIGID[] lpConfigIDs, string szXMLFileName, uint dwFlags)
		{
			bool ret = false;
			// A null ID array gives false without a call; the pinned IDs go to the host as an int
			// pointer together with their count.
			if (xgoMapID.IsValid() && lpConfigIDs != null)
			{
				fixed (GEODATAEXCHANGECONFIGID* pConfigIDs = lpConfigIDs)
				{
					ret = (Module1.XgoDataExchange_ExportConfigs(xgoMapID.val, (int*)pConfigIDs, (uint)lpConfigIDs.Length, szXMLFileName, dwFlags) != 0);
				}
			}
			return ret;
		}
		#endregion

		#region API Kernel V11 functions / Update / Import V11 / Users configuration management V11 only
		public virtual unsafe uint DataExchangeConfig_GetProperty(GEODATAEXCHANGECONFIG xgoConfig, DATAEXCHANGE_CFG_PROPID xgoPropID, ref GEOVALUE lpData)
		{
			uint ret = 0;
			if (xgoConfig.IsValid())
			{
				// Same two-call read as Raster_GetProperty, but lpData keeps whatever kind the
				// caller gave it before GeoValueFromNative fills it.
				int lSize = Module1.XgoDataExchangeConfig_GetProperty(xgoConfig.val, (int)xgoPropID, null, 0);
				// The array keeps one zero byte past that size.
				byte[] valueData = new byte[Math.Max(lSize, 0) + 1];
				fixed (byte* pData = valueData)
				{
					lSize = Module1.XgoDataExchangeConfig_GetProperty(xgoConfig.val, (int)xgoPropID, pData, valueData.Length - 1);
					GeoValueFromNative(ref lpData, pData, lSize);
				}
				ret = (uint)lSize;
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool DataExchangeConfig_SetProperty(GEODATAEXCHANGECONFIG xgoConfig, DATAEXCHANGE_CFG_PROPID xgoPropID, GEOVALUE lpData)
		{
			bool ret = false;
			if (xgoConfig.IsValid())
			{
				// GeoValueToNative serialises the value, and its byte count is passed as the
				// length; an empty array would arrive as a null pointer.
				byte[] valueData = GeoValueToNative(lpData);
				fixed (byte* pValue = valueData)
				{
					ret = (Module1.XgoDataExchangeConfig_SetProperty(xgoConfig.val, (int)xgoPropID, pValue, valueData.Length) != 0);
				}
			}
			return ret;
		}

		public virtual unsafe uint DataExchangeConnect_GetProperty(GEODATAEXCHANGECONNECT xgoConnect, DATAEXCHANGE_CTN_PROPID xgoPropID, ref GEOVALUE lpData)
		{
			uint ret = 0;
			if (xgoConnect.IsValid())
			{
				// Same two-call read as DataExchangeConfig_GetProperty, applied to a connection
				// handle.
				int lSize = Module1.XgoDataExchangeConnect_GetProperty(xgoConnect.val, (int)xgoPropID, null, 0);
				// The array keeps one zero byte past that size.
				byte[] valueData = new byte[Math.Max(lSize, 0) + 1];
				fixed (byte* pData = valueData)
				{
					lSize = Module1.XgoDataExchangeConnect_GetProperty(xgoConnect.val, (int)xgoPropID, pData, valueData.Length - 1);
					GeoValueFromNative(ref lpData, pData, lSize);
				}
				ret = (uint)lSize;
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool DataExchangeConnect_SetProperty(GEODATAEXCHANGECONNECT xgoConnect, DATAEXCHANGE_CTN_PROPID xgoPropID, GEOVALUE lpData)
		{
			bool ret = false;
			if (xgoConnect.IsValid())
			{
				// Same serialise-then-pin pattern as DataExchangeConfig_SetProperty.
				byte[] valueData = GeoValueToNative(lpData);
				fixed (byte* pValue = valueData)
				{
					ret = (Module1.XgoDataExchangeConnect_SetProperty(xgoConnect.val, (int)xgoPropID, pValue, valueData.Length) != 0);
				}
			}
			return ret;
		}
		#endregion

		#region API Kernel V11 functions / Appearance statistics functions
		public virtual unsafe int App_GetBlock(GEOAPP xgoApp, ref GEOVALUE lpBlock)
		{
			int ret = 0;
			if (xgoApp.IsValid())
			{
				// Returns the host's size from the second call, or 0 when the handle fails
				// IsValid.
				int lSize = Module1.XgoApp_GetBlock(xgoApp.val, null, 0);
				// The array keeps one zero byte past that size.
				byte[] valueData = new byte[Math.Max(lSize, 0) + 1];
				fixed (byte* pData = valueData)
				{
					lSize = Module1.XgoApp_GetBlock(xgoApp.val, pData, valueData.Length - 1);
					GeoValueFromNative(ref lpBlock, pData, lSize);
				}
				ret = lSize;
			}
			return ret;
		}
		#endregion

		#region API Kernel V11 functions / Fields management V11 / Field extradata
		public virtual unsafe uint FieldExtraData_Get(GEOMAP geoMap, uint wType, uint wSubType, int xgoFieldID, ref GEOVALUE lpExtraData)
		{
			uint ret = 0;
			if (geoMap.IsValid())
			{
				// Only the map is checked; the type, subtype and field id pass straight through to
				// both calls.
				int lSize = Module1.XgoFieldExtraData_Get(geoMap.val, wType, wSubType, xgoFieldID, null, 0);
				// The array keeps one zero byte past that size.
				byte[] valueData = new byte[Math.Max(lSize, 0) + 1];
				fixed (byte* pData = valueData)
				{
					lSize = Module1.XgoFieldExtraData_Get(geoMap.val, wType, wSubType, xgoFieldID, pData, valueData.Length - 1);
					GeoValueFromNative(ref lpExtraData, pData, lSize);
				}
				ret = (uint)lSize;
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool FieldExtraData_Set(GEOMAP geoMap, uint wType, uint wSubType, int xgoFieldID, GEOVALUE lpExtraData)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				// Only the map handle is validated before the serialised value is sent.
				byte[] valueData = GeoValueToNative(lpExtraData);
				fixed (byte* pValue = valueData)
				{
					ret = (Module1.XgoFieldExtraData_Set(geoMap.val, wType, wSubType, xgoFieldID, pValue, valueData.Length) != 0);
				}
			}
			return ret;
		}
		#endregion

		#region API Kernel V11 functions / Fields management V11 / Field control management / Getting values / GEOVALUE
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool FieldCtl_GetData(GEOMAP geoMap, int hWndCtl, ref GEOVALUE lpData)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				// Success here is a nonzero size from the second call, so a value that reads back
				// as 0 bytes counts as a failure.
				int lSize = Module1.XgoFieldCtl_GetData(geoMap.val, hWndCtl, null, 0);
				// The array keeps one zero byte past that size.
				byte[] valueData = new byte[Math.Max(lSize, 0) + 1];
				fixed (byte* pData = valueData)
				{
					lSize = Module1.XgoFieldCtl_GetData(geoMap.val, hWndCtl, pData, valueData.Length - 1);
					GeoValueFromNative(ref lpData, pData, lSize);
				}
				ret = (lSize != 0);
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool FieldCtl_SetData(GEOMAP geoMap, int hWndCtl, GEOVALUE lpData)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				byte[] valueData = GeoValueToNative(lpData);
				fixed (byte* pValue = valueData)
				{
					ret = (Module1.XgoFieldCtl_SetData(geoMap.val, hWndCtl, pValue, valueData.Length) != 0);
				}
			}
			return ret;
		}
		#endregion

		#region API Kernel V11 functions / FORMULA management V11
		public virtual unsafe void ExecuteQueryTextParam(GEOMAP geoMap, string szQueryName, string[] lstParams)
		{
			if (geoMap.IsValid())
			{
				// A null list is sent as zero parameters; the native block is built before the
				// call and freed right after the host returns, using the same count.
				int iNrParams = (lstParams != null) ? lstParams.Length : 0;
				byte* pParams = TextParamsToNative(lstParams);
				Module1.XgoExecuteQueryTextParam(geoMap.val, szQueryName, pParams, iNrParams);
				// FreeQueryParams receives the block cast to its native entry type, so pParams
				// must not be used after this line.
				Module1.FreeQueryParams(null, (tagXGOQUERYPARAMS*)pParams, iNrParams);
			}
		}

		/// <summary>
		/// Each value goes as its text, so this is the string[] form with the values converted.
		/// </summary>
		public virtual void ExecuteQueryTextParam(GEOMAP geoMap, string szQueryName, GEOVALUE[] lplpParams)
		{
			// A null array becomes a null string list, which the string[] overload sends as zero
			// parameters.
			string[] lstParams = null;
			if (lplpParams != null)
			{
				lstParams = new string[lplpParams.Length];
				for (int i = 0; i < lplpParams.Length; i++)
				{
					lstParams[i] = lplpParams[i];
				}
			}
			ExecuteQueryTextParam(geoMap, szQueryName, lstParams);
		}
		#endregion

		#region API Kernel V11 functions / Box Management
		public virtual unsafe int GetBinaryParam(string szSection, string szVariable, ref GEOVALUE lpValue)
		{
			int ret = 0;
			// There is no handle to check here, so the two-call read always runs.
			int lSize = Module1.XgoGetBinaryParam(szSection, szVariable, null, 0);
			// The array keeps one zero byte past that size.
			byte[] valueData = new byte[Math.Max(lSize, 0) + 1];
			fixed (byte* pData = valueData)
			{
				lSize = Module1.XgoGetBinaryParam(szSection, szVariable, pData, valueData.Length - 1);
				GeoValueFromNative(ref lpValue, pData, lSize);
			}
			ret = lSize;
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool WriteBinaryParam(string szSection, string szVariable, GEOVALUE lpValue)
		{
			bool ret = false;
			// The host is always called; the result is true for any nonzero return.
			byte[] valueData = GeoValueToNative(lpValue);
			fixed (byte* pValue = valueData)
			{
				ret = (Module1.XgoWriteBinaryParam(szSection, szVariable, pValue, valueData.Length) != 0);
			}
			return ret;
		}
		#endregion

		#region API Kernel V11 functions / THEME management V11
		public virtual unsafe int Theme_GetProperty(GEOTHEME XgoTheme, GEOTHEME_PROPID XgoPropID, ref GEOVALUE lpParam)
		{
			int ret = 0;
			if (XgoTheme.IsValid())
			{
				// The property id is itself a struct, and its val is what both calls receive.
				int lSize = Module1.XgoTheme_GetProperty(XgoTheme.val, XgoPropID.val, null, 0);
				// The array keeps one zero byte past that size.
				byte[] valueData = new byte[Math.Max(lSize, 0) + 1];
				fixed (byte* pData = valueData)
				{
					lSize = Module1.XgoTheme_GetProperty(XgoTheme.val, XgoPropID.val, pData, valueData.Length - 1);
					GeoValueFromNative(ref lpParam, pData, lSize);
				}
				ret = lSize;
			}
			return ret;
		}

		public virtual unsafe int Theme_SetProperty(GEOTHEME XgoTheme, GEOTHEME_PROPID XgoPropID, GEOVALUE lpParam)
		{
			int ret = 0;
			if (XgoTheme.IsValid())
			{
				byte[] valueData = GeoValueToNative(lpParam);
				fixed (byte* pValue = valueData)
				{
					// The host's int is returned directly rather than reduced to a bool.
					ret = Module1.XgoTheme_SetProperty(XgoTheme.val, XgoPropID.val, pValue, valueData.Length);
				}
			}
			return ret;
		}

		public virtual unsafe int Theme_GetClassProperty(GEOTHEME XgoTheme, int lClassIndex, GEOTHEME_PROPID XgoPropID, ref GEOVALUE lpParam)
		{
			int ret = 0;
			if (XgoTheme.IsValid())
			{
				int lSize = Module1.XgoTheme_GetClassProperty(XgoTheme.val, lClassIndex, XgoPropID.val, null, 0);
				// The array keeps one zero byte past that size.
				byte[] valueData = new byte[Math.Max(lSize, 0) + 1];
				fixed (byte* pData = valueData)
				{
					lSize = Module1.XgoTheme_GetClassProperty(XgoTheme.val, lClassIndex, XgoPropID.val, pData, valueData.Length - 1);
					GeoValueFromNative(ref lpParam, pData, lSize);
				}
				ret = lSize;
			}
			return ret;
		}

		public virtual unsafe int Theme_SetClassProperty(GEOTHEME XgoTheme, int lClassIndex, GEOTHEME_PROPID XgoPropID, GEOVALUE lpParam)
		{
			int ret = 0;
			if (XgoTheme.IsValid())
			{
				byte[] valueData = GeoValueToNative(lpParam);
				fixed (byte* pValue = valueData)
				{
					ret = Module1.XgoTheme_SetClassProperty(XgoTheme.val, lClassIndex, XgoPropID.val, pValue, valueData.Length);
				}
			}
			return ret;
		}
		#endregion

		#region API Kernel V11 functions / LEGEND management V11
		public virtual unsafe GEOLEGENDID Legend_Add(GEOMAP geoMap, ushort wKind, GEOVALUE lpParam)
		{
			GEOLEGENDID ret;
			ret.val = 0;
			// An invalid map gives a legend id of 0 without a host call; wKind and the serialised
			// value are sent together.
			if (geoMap.IsValid())
			{
				byte[] valueData = GeoValueToNative(lpParam);
				fixed (byte* pValue = valueData)
				{
					ret.val = Module1.XgoLegend_Add(geoMap.val, wKind, pValue, valueData.Length);
				}
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Legend_SetData(GEOMAP geoMap, GEOLEGENDID xgoLegendID, GEOVALUE lpParam)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				byte[] valueData = GeoValueToNative(lpParam);
				fixed (byte* pValue = valueData)
				{
					ret = (Module1.XgoLegend_SetData(geoMap.val, xgoLegendID.val, pValue, valueData.Length) != 0);
				}
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Legend_GetData(GEOMAP geoMap, GEOLEGENDID xgoLegendID, ref GEOVALUE lpData)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				int lSize = Module1.XgoLegend_GetData(geoMap.val, xgoLegendID.val, null, 0);
				// The array keeps one zero byte past that size.
				byte[] valueData = new byte[Math.Max(lSize, 0) + 1];
				fixed (byte* pData = valueData)
				{
					lSize = Module1.XgoLegend_GetData(geoMap.val, xgoLegendID.val, pData, valueData.Length - 1);
					GeoValueFromNative(ref lpData, pData, lSize);
				}
				// As with FieldCtl_GetData, success means the second call returned a nonzero size.
				ret = (lSize != 0);
			}
			return ret;
		}
		#endregion

		#region API Kernel V11 functions / VLAYER Management V11
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool VLayer_GetParameters(GEOMAP geoMap, uint wType, ushort wLayer, ushort wLogScale, ref GEOVALUE lpParameters)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				// The type, layer and scale values pass unchanged to both calls of the two-call
				// read.
				int lSize = Module1.XgoVLayer_GetParameters(geoMap.val, wType, wLayer, wLogScale, null, 0);
				// The array keeps one zero byte past that size.
				byte[] valueData = new byte[Math.Max(lSize, 0) + 1];
				fixed (byte* pData = valueData)
				{
					lSize = Module1.XgoVLayer_GetParameters(geoMap.val, wType, wLayer, wLogScale, pData, valueData.Length - 1);
					GeoValueFromNative(ref lpParameters, pData, lSize);
				}
				ret = (lSize != 0);
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool VLayer_SetParameters(GEOMAP geoMap, uint wType, ushort wLayer, ushort wLogScale, GEOVALUE lpParameters)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				byte[] valueData = GeoValueToNative(lpParameters);
				fixed (byte* pValue = valueData)
				{
					ret = (Module1.XgoVLayer_SetParameters(geoMap.val, wType, wLayer, wLogScale, pValue, valueData.Length) != 0);
				}
			}
			return ret;
		}
		#endregion

		#region API Kernel V11 functions / PRINT Management V11
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Print_GetProperty(GEOPRINT xgoPrint, GEOPRINTOBJECT xgoPrintObject, int lPropID, ref GEOVALUE lpParameters)
		{
			bool ret = false;
			if (xgoPrint.IsValid())
			{
				// xgoPrintObject is passed without a separate IsValid check; only the print handle
				// is checked.
				int lSize = Module1.XgoPrint_GetProperty(xgoPrint.val, xgoPrintObject.val, lPropID, null, 0);
				// The array keeps one zero byte past that size.
				byte[] valueData = new byte[Math.Max(lSize, 0) + 1];
				fixed (byte* pData = valueData)
				{
					lSize = Module1.XgoPrint_GetProperty(xgoPrint.val, xgoPrintObject.val, lPropID, pData, valueData.Length - 1);
					GeoValueFromNative(ref lpParameters, pData, lSize);
				}
				ret = (lSize != 0);
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Print_SetProperty(GEOPRINT xgoPrint, GEOPRINTOBJECT xgoPrintObject, int lPropID, GEOVALUE lpParameters)
		{
			bool ret = false;
			if (xgoPrint.IsValid())
			{
				byte[] valueData = GeoValueToNative(lpParameters);
				fixed (byte* pValue = valueData)
				{
					ret = (Module1.XgoPrint_SetProperty(xgoPrint.val, xgoPrintObject.val, lPropID, pValue, valueData.Length) != 0);
				}
			}
			return ret;
		}
		#endregion

		#region API Kernel V11 functions / Storage extension system
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Storage_SetField(GEOMAP geoMap, uint wType, uint wSubType, int lFieldID, ushort wKind, GEOVALUE lpData)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				byte[] valueData = GeoValueToNative(lpData);
				fixed (byte* pValue = valueData)
				{
					// wKind is sent alongside the serialised bytes.
					ret = (Module1.XgoStorage_SetField(geoMap.val, wType, wSubType, lFieldID, wKind, pValue, valueData.Length) != 0);
				}
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Storage_GetField(GEOMAP geoMap, uint wType, uint wSubType, int lFieldID, out ushort lpwKind, ref GEOVALUE lpData)
		{
			bool ret = false;
			// lpwKind starts at 0 so it is set even for an invalid map; both host calls write it,
			// and the value from the second call is the one kept.
			lpwKind = 0;
			if (geoMap.IsValid())
			{
				int lSize = Module1.XgoStorage_GetField(geoMap.val, wType, wSubType, lFieldID, out lpwKind, null, 0);
				// The array keeps one zero byte past that size.
				byte[] valueData = new byte[Math.Max(lSize, 0) + 1];
				fixed (byte* pData = valueData)
				{
					lSize = Module1.XgoStorage_GetField(geoMap.val, wType, wSubType, lFieldID, out lpwKind, pData, valueData.Length - 1);
					GeoValueFromNative(ref lpData, pData, lSize);
				}
				ret = (lSize != 0);
			}
			return ret;
		}
		#endregion

		#region API Kernel V11 functions / Common controls / FIELD FILTERS MANAGEMENT
		/// <summary>
		/// The filter control's messages run from 1084 (set map) to 1088 (refresh list) in the
		/// order of these members; 1086 sets the filter (wParam the filter, lParam its ID).
		/// </summary>
		unsafe public virtual void FilterCtl_SetFilter(IntPtr hWndCtl, GEOFILTER filter, int filterID)
		{
			// The filter handle's val is cast to uint for wParam.
			Module1.SendMessageA((int)hWndCtl, 1086u, (uint)filter.val, filterID);
		}

		/// <summary>
		/// 1087 writes the filter and its ID through the two pointers of wParam and lParam, which
		/// point into a native block.
		/// </summary>
		unsafe public virtual void FilterCtl_GetFilter(IntPtr hWndCtl, ref GEOFILTER filter, out int filterID)
		{
			// The 8-byte native block holds two ints: the filter at index 0, seeded with the
			// caller's value, and the ID at index 1, starting at 0.
			int* pRecord = (int*)Module1.@new(8u);
			pRecord[0] = filter.val;
			pRecord[1] = 0;
			// The addresses of the two ints are cast to uint and int, which keeps them in 32 bits.
			Module1.SendMessageA((int)hWndCtl, 1087u, (uint)pRecord, (int)(pRecord + 1));
			filter.val = pRecord[0];
			filterID = pRecord[1];
			// The block is freed only after both values have been copied out of it.
			Module1.delete(pRecord);
		}
		#endregion

		#region API Kernel V11 functions / Common controls / TYPES & SUBTYPES FILTERS MANAGEMENT / SELECTION
		/// <summary>
		/// The class list's messages follow these members in order from 1094 (refresh): 1099
		/// gets the selected nodes into a native array (wParam the capacity, lParam the array).
		/// The array is sized from TSTFCtl_GetSelCount.
		/// </summary>
		unsafe public virtual int TSTFCtl_GetSelItems(IntPtr hWndCtl, out GEOTSTFNODE[] lpxgoTSTFNode)
		{
			int iCount = TSTFCtl_GetSelCount(hWndCtl);
			// A negative count from the control is clamped to 0, so the native allocation and the
			// returned array can both be empty.
			if (iCount < 0)
			{
				iCount = 0;
			}
			// The native array holds iCount nodes; 3 nodes, for example, take 3 *
			// sizeof(GEOTSTFNODE) bytes, and iCount is also the capacity sent in wParam.
			GEOTSTFNODE* pNodes = (GEOTSTFNODE*)Module1.@new((uint)(iCount * sizeof(GEOTSTFNODE)));
			int ret = Module1.SendMessageA((int)hWndCtl, 1099u, (uint)iCount, (int)pNodes);
			// All iCount slots are copied out whatever the message returns.
			lpxgoTSTFNode = new GEOTSTFNODE[iCount];
			for (int i = 0; i < iCount; i++)
			{
				lpxgoTSTFNode[i] = pNodes[i];
			}
			// The native array is freed after the copy; the nodes are structs, so the caller's
			// array holds its own copies.
			Module1.delete(pNodes);
			return ret;
		}

		/// <summary>
		/// 1100 selects the nodes of a native array (wParam the count, lParam the array).
		/// </summary>
		unsafe public virtual int TSTFCtl_SetSelItems(IntPtr hWndCtl, GEOTSTFNODE[] lpxgoTSTFNode)
		{
			// A null array sends a count of 0.
			int iCount = (lpxgoTSTFNode != null) ? lpxgoTSTFNode.Length : 0;
			GEOTSTFNODE* pNodes = (GEOTSTFNODE*)Module1.@new((uint)(iCount * sizeof(GEOTSTFNODE)));
			for (int i = 0; i < iCount; i++)
			{
				pNodes[i] = lpxgoTSTFNode[i];
			}
			int ret = Module1.SendMessageA((int)hWndCtl, 1100u, (uint)iCount, (int)pNodes);
			Module1.delete(pNodes);
			return ret;
		}

		/// <summary>
		/// 1101 selects the node held in a native copy passed in lParam.
		/// </summary>
		unsafe public virtual int TSTFCtl_SelectItem(IntPtr hWndCtl, GEOTSTFNODE lpxgoTSTFNode)
		{
			// The node is copied into native memory because lParam has to carry an address; the
			// copy is freed once the message returns.
			GEOTSTFNODE* pNode = (GEOTSTFNODE*)Module1.@new((uint)sizeof(GEOTSTFNODE));
			*pNode = lpxgoTSTFNode;
			int ret = Module1.SendMessageA((int)hWndCtl, 1101u, 0u, (int)pNode);
			Module1.delete(pNode);
			return ret;
		}

		/// <summary>
		/// 1102 makes the node, passed the same way, the current one.
		/// </summary>
		unsafe public virtual int TSTFCtl_SetCurSel(IntPtr hWndCtl, GEOTSTFNODE lpxgoTSTFNode)
		{
			GEOTSTFNODE* pNode = (GEOTSTFNODE*)Module1.@new((uint)sizeof(GEOTSTFNODE));
			*pNode = lpxgoTSTFNode;
			int ret = Module1.SendMessageA((int)hWndCtl, 1102u, 0u, (int)pNode);
			Module1.delete(pNode);
			return ret;
		}

		/// <summary>
		/// 1103 writes the current node into the native record passed in lParam.
		/// </summary>
		unsafe public virtual int TSTFCtl_GetCurSel(IntPtr hWndCtl, out GEOTSTFNODE lpxgoTSTFNode)
		{
			// The native record starts as a default node, so the caller gets defaults if the
			// control writes nothing.
			GEOTSTFNODE* pNode = (GEOTSTFNODE*)Module1.@new((uint)sizeof(GEOTSTFNODE));
			*pNode = new GEOTSTFNODE();
			int ret = Module1.SendMessageA((int)hWndCtl, 1103u, 0u, (int)pNode);
			lpxgoTSTFNode = *pNode;
			Module1.delete(pNode);
			return ret;
		}
		#endregion

		#region API Kernel V11 functions / Common controls / TYPES & SUBTYPES FILTERS MANAGEMENT / VIEW
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool TSTFCtl_IsOpened(int hWnd, ref GEOTSTFNODE lpNode)
		{
			bool ret = false;
			// The view calls go straight to the host with the window handle as an int and the node
			// by ref, so the host's writes to the node reach the caller; none of them makes a
			// validity check.
			ret = (Module1.XgoTSTFCtl_IsOpened(hWnd, ref lpNode) != 0);
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool TSTFCtl_OpenClose(int hWnd, ref GEOTSTFNODE lpNode)
		{
			bool ret = false;
			ret = (Module1.XgoTSTFCtl_OpenClose(hWnd, ref lpNode) != 0);
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool TSTFCtl_IsVisible(int hWndCtl, ref GEOTSTFNODE lpItem)
		{
			bool ret = false;
			ret = (Module1.XgoTSTFCtl_IsVisible(hWndCtl, ref lpItem) != 0);
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool TSTFCtl_GetRect(int hWndCtl, out GEOTSTFNODE lpItem, out Rectangle lprcItem)
		{
			bool ret = false;
			lpItem = new GEOTSTFNODE();
			lprcItem = Rectangle.Empty;
			// The host fills a WINRECT, which ToRectangle turns into a Rectangle; the conversion
			// runs even when the host reports failure.
			TalviBex.WINRECT lprcItemWin = new TalviBex.WINRECT();
			ret = (Module1.XgoTSTFCtl_GetRect(hWndCtl, out lpItem, ref lprcItemWin) != 0);
			lprcItem = lprcItemWin.ToRectangle();
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool TSTFCtl_IsAbove(int hWnd, ref GEOTSTFNODE lpNode)
		{
			bool ret = false;
			ret = (Module1.XgoTSTFCtl_IsAbove(hWnd, ref lpNode) != 0);
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool TSTFCtl_IsBelow(int hWnd, ref GEOTSTFNODE lpNode)
		{
			bool ret = false;
			ret = (Module1.XgoTSTFCtl_IsBelow(hWnd, ref lpNode) != 0);
			return ret;
		}
		#endregion

		#region API Kernel V11 functions / Stable ASSERT routines
		/// <summary>
		/// The object is loaded first and its field record read, as for GetFieldTextValue.
		/// fieldValue must be initialised with the field's kind; with a null target the engine
		/// returns the size of the value, so the array is sized first.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool GetFieldValue(GEOMAP geoMap, GEOOBJECT geoObject, int lFieldID, ref GEOVALUE fieldValue)
		{
			bool ret = false;
			if (geoMap.IsValid() && geoObject.IsValid())
			{
				// The loaded object's pointer is passed to the host as an int; a null pointer
				// gives false without reading the field.
				sbyte* pObject = Module1.XgoLoadObject(geoMap.val, geoObject.val);
				if (pObject != null)
				{
					int lSize = Module1.XgoGetFieldValue(geoMap.val, (int)pObject, lFieldID, null, 0);
					// The first call used a null target and size 0; the array is one byte longer
					// than the size it reported, or 1 byte when that size is negative.
					byte[] data = new byte[Math.Max(lSize, 0) + 1];
					fixed (byte* pData = data)
					{
						lSize = Module1.XgoGetFieldValue(geoMap.val, (int)pObject, lFieldID, pData, data.Length - 1);
						GeoValueFromNative(ref fieldValue, pData, lSize);
					}
					// Success is a nonzero size from the second call.
					ret = (lSize != 0);
				}
			}
			return ret;
		}

		/// <summary>
		/// Reads the field text from the loaded object as Module1.XgoGetObjectNameSecure does: the
		/// first call gives the length, the second fills the buffer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool GetFieldTextValue(GEOMAP geoMap, GEOOBJECT geoObject, int lFieldID, out string strValue)
		{
			bool ret = false;
			strValue = "";
			if (geoMap.IsValid() && geoObject.IsValid())
			{
				// Lock guards m_szBuffer, which the string readers share; finally releases the
				// lock even when a host call throws.
				Lock();
				try
				{
					sbyte* pObject = Module1.XgoLoadObject(geoMap.val, geoObject.val);
					if (pObject != null)
					{
						int iLength = Module1.XgoGetFieldTextValue(geoMap.val, pObject, lFieldID, null);
						// The first call returns the text length, and one more slot is reserved
						// for the terminator, so a 5-character value needs 6; a negative length or
						// a failed resize gives false.
						if (iLength >= 0 && EnsureBufferSize((uint)iLength + 1))
						{
							// Clearing the first element makes the copy yield an empty string if
							// the host writes nothing.
							m_szBuffer[0] = 0;
							Module1.XgoGetFieldTextValue(geoMap.val, pObject, lFieldID, m_szBuffer);
							Module1.DotNet_StringCopy(ref strValue, m_szBuffer);
							ret = true;
						}
					}
				}
				finally
				{
					UnLock();
				}
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool GetFieldTextValueExt(GEOMAP geoMap, GEOOBJECT geoObject, int lFieldID, out string strValue, FIELD_TEXT_FORMAT lFlags)
		{
			bool ret = false;
			strValue = "";
			if (geoMap.IsValid() && geoObject.IsValid())
			{
				Lock();
				try
				{
					sbyte* pObject = Module1.XgoLoadObject(geoMap.val, geoObject.val);
					if (pObject != null)
					{
						// Same steps as GetFieldTextValue, with lFlags cast to int and given to
						// both calls.
						int iLength = Module1.XgoGetFieldTextValueExt(geoMap.val, (int)pObject, lFieldID, null, (int)lFlags);
						if (iLength >= 0 && EnsureBufferSize((uint)iLength + 1))
						{
							m_szBuffer[0] = 0;
							Module1.XgoGetFieldTextValueExt(geoMap.val, (int)pObject, lFieldID, m_szBuffer, (int)lFlags);
							Module1.DotNet_StringCopy(ref strValue, m_szBuffer);
							ret = true;
						}
					}
				}
				finally
				{
					UnLock();
				}
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool GetFieldNumericValue(GEOMAP geoMap, GEOOBJECT geoObject, int lFieldID, out double dValue)
		{
			bool ret = false;
			dValue = 0;
			if (geoMap.IsValid() && geoObject.IsValid())
			{
				// No shared buffer is used, so this reader takes no lock.
				sbyte* pObject = Module1.XgoLoadObject(geoMap.val, geoObject.val);
				if (pObject != null)
				{
					ret = (Module1.XgoGetFieldNumericValue(geoMap.val, (int)pObject, lFieldID, out dValue) != 0);
				}
			}
			return ret;
		}
		#endregion

		#region API Kernel V11 functions / LOG support
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool ErrorsLog_Add(string strErrorSource, string strErrorString, ErrorLogFlags errFlags)
		{
			bool ret = false;
			// The source, the text and the flags cast to int go to the host in one call.
			ret = (Module1.XgoErrorsLog_Add(strErrorSource, strErrorString, (int)errFlags) != 0);
			return ret;
		}

		public virtual unsafe void ErrorsLog_GetFilePath(out string strErrorLogPath)
		{
			strErrorLogPath = "";
			Lock();
			try
			{
				// No resize is requested here; the first element is cleared so that an unwritten
				// buffer copies out as an empty string.
				m_szBuffer[0] = 0;
				Module1.XgoErrorsLog_GetFilePath(m_szBuffer);
				Module1.DotNet_StringCopy(ref strErrorLogPath, m_szBuffer);
			}
			finally
			{
				UnLock();
			}
		}

		/// <summary>
		/// The two strings share the output buffer, sized to twice the default: the source in its
		/// first half, the error text in the second.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool ErrorsLog_GetLast(out string strSourceString, out string strErrorString)
		{
			bool ret = false;
			strSourceString = "";
			strErrorString = "";
			Lock();
			try
			{
				// If GetOutBufferMax returned 256, the buffer would be sized to 512, with the
				// source starting at element 0 and the error text at element 256.
				uint dwHalf = GetOutBufferMax();
				if (EnsureBufferSize(2 * dwHalf))
				{
					// Both halves start with a terminator, so a call that writes nothing copies
					// out two empty strings.
					m_szBuffer[0] = 0;
					m_szBuffer[dwHalf] = 0;
					ret = (Module1.XgoErrorsLog_GetLast(m_szBuffer, m_szBuffer + dwHalf) != 0);
					Module1.DotNet_StringCopy(ref strSourceString, m_szBuffer);
					Module1.DotNet_StringCopy(ref strErrorString, m_szBuffer + dwHalf);
				}
			}
			finally
			{
				UnLock();
			}
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool ErrorsLog_GetItemAt(uint uiIndexFromLast0, out string strSourceString, out string strErrorString, out ErrorLogFlags errFlags)
		{
			bool ret = false;
			int lErrFlags = 0;
			strSourceString = "";
			strErrorString = "";
			Lock();
			try
			{
				// Same split as ErrorsLog_GetLast; uiIndexFromLast0 selects the entry and the
				// flags come back through an int.
				uint dwHalf = GetOutBufferMax();
				if (EnsureBufferSize(2 * dwHalf))
				{
					m_szBuffer[0] = 0;
					m_szBuffer[dwHalf] = 0;
					ret = (Module1.XgoErrorsLog_GetItemAt(uiIndexFromLast0, m_szBuffer, m_szBuffer + dwHalf, out lErrFlags) != 0);
					Module1.DotNet_StringCopy(ref strSourceString, m_szBuffer);
					Module1.DotNet_StringCopy(ref strErrorString, m_szBuffer + dwHalf);
				}
			}
			finally
			{
				UnLock();
			}
			// Set after the lock is released, and left at 0 when the buffer could not be sized.
			errFlags = (ErrorLogFlags)lErrFlags;
			return ret;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool ErrorsLog_SetCurrentLog(string strLogName)
		{
			bool ret = false;
			ret = (Module1.XgoErrorsLog_SetCurrentLog(strLogName) != 0);
			return ret;
		}

		public virtual unsafe void ErrorsLog_GetCurrentLog(out string szLogName)
		{
			szLogName = "";
			Lock();
			try
			{
				// As in ErrorsLog_GetFilePath, the buffer is used at its current size with the
				// first element cleared.
				m_szBuffer[0] = 0;
				Module1.XgoErrorsLog_GetCurrentLog(m_szBuffer);
				Module1.DotNet_StringCopy(ref szLogName, m_szBuffer);
			}
			finally
			{
				UnLock();
			}
		}
		#endregion

		#region Parameters and resources
		// Formula and query parameters reach the host as an array of 8-byte entries: the value
		// kind, then a pointer (kept in 4 bytes) to the value's ANSI text. The entries and the
		// array come from Module1.malloc, because Module1.FreeFormulaParams and FreeQueryParams
		// free them with Module1.free.
		private static unsafe byte* ValueParamsToNative(GEOVALUE[] lpxgoParams)
		{
			// A null array yields zero entries; each value gives its kind from GetKind and its
			// text through conversion to string.
			int iNrParams = (lpxgoParams != null) ? lpxgoParams.Length : 0;
			int[] lstKinds = new int[iNrParams];
			string[] lstTexts = new string[iNrParams];
			for (int i = 0; i < iNrParams; i++)
			{
				lstKinds[i] = (int)lpxgoParams[i].GetKind();
				lstTexts[i] = lpxgoParams[i];
			}
			return ParamsToNative(lstKinds, lstTexts);
		}

		// Text parameters are entries of the TEXT kind.
		private static unsafe byte* TextParamsToNative(string[] lstParams)
		{
			// A null list yields zero entries; a null string becomes empty text in ParamsToNative.
			int iNrParams = (lstParams != null) ? lstParams.Length : 0;
			int[] lstKinds = new int[iNrParams];
			string[] lstTexts = new string[iNrParams];
			for (int i = 0; i < iNrParams; i++)
			{
				lstKinds[i] = (int)VALUE_KIND.TEXT;
				lstTexts[i] = lstParams[i];
			}
			return ParamsToNative(lstKinds, lstTexts);
		}

		private static unsafe byte* ParamsToNative(int[] lstKinds, string[] lstTexts)
		{
			// The block takes 8 bytes per parameter, and at least 1 so malloc never gets 0; 3
			// parameters, for example, take 24 bytes.
			byte* pParams = (byte*)Module1.malloc((uint)Math.Max(lstTexts.Length * 8, 1));
			for (int i = 0; i < lstTexts.Length; i++)
			{
				// Each text is encoded with Encoding.Default and followed by a zero byte; a null
				// text becomes just that zero byte.
				byte[] text = System.Text.Encoding.Default.GetBytes((lstTexts[i] ?? "") + "\0");
				// Entry i sits at offset 8 * i, with the kind at +0 and the text pointer cast to
				// int at +4; entry 1, for example, uses bytes 8 to 15.
				byte* pText = (byte*)Module1.malloc((uint)text.Length);
				Marshal.Copy(text, 0, new IntPtr(pText), text.Length);
				*(int*)(pParams + 8 * i) = lstKinds[i];
				*(int*)(pParams + 8 * i + 4) = (int)pText;
			}
			return pParams;
		}

		// Frees what the constructor allocated: the output string with its buffer, then the
		// mutex that Lock wraps. Dispose(true) calls it once.
		private unsafe void ReleaseResources()
		{
			// The string pointer is destroyed before the two fields are set to null.
			DestroyReturnStringPointer();
			m_pstrOutString = null;
			m_szBuffer = null;
			if (m_pMutex != null)
			{
				// m_pMutex is cleared before Destruct and delete, so a second call finds it null
				// and skips both.
				CMutex* pMutex = m_pMutex;
				m_pMutex = null;
				pMutex->Destruct();
				Module1.delete(pMutex);
			}
		}
		#endregion

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
		{
		    // Only a true argument releases anything; false does nothing here.
		    if (p)
			{
				this.ReleaseResources();
			}
		}
		
		public void Dispose()
		{
			this.Dispose(true);
			// SuppressFinalize runs after the release.
			GC.SuppressFinalize(this);
		}
	}
	
					
}
