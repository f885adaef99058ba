using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Soap;
using TalviBex;

namespace TalteVel
{
	public partial class XgoApi: MarshalByRefObject, IXgoApi, IDisposable
	{
#region Geom
        /// <summary>
        /// U1 marshals the result as a one-byte bool; any nonzero native result counts as true.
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
			return Module1.XgoGeom_IsIncluded(xgoGeometry1.val, xgoGeometry2.val, (int)lFlags) != 0;
        }

		public virtual uint Geom_Distance(GEOGEOMETRY   xgoGeometry1, GEOGEOMETRY  xgoGeometry2)
		{
			return Module1.XgoGeom_Distance(xgoGeometry1.val, xgoGeometry2.val);
		}

		/// <summary>
		/// Returns a new handle wrapping whatever the native call returns. Intersection,
		/// Difference, Buffer and ConvexHull follow the same pattern.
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
		/// lWidth, lWidth2 and lFlags are passed through unchanged; the native call gives them
		/// their meaning.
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

        /// <summary>
        /// An invalid geometry returns false without calling the engine, so false does not
        /// distinguish "not a hole" from "bad handle".
        /// </summary>
        [return:MarshalAs(UnmanagedType.U1)]
		public virtual bool Geom_IsHole(GEOGEOMETRY geoGeometry, uint ulPartIndex0)
        {
			bool bRes = false;
			if(geoGeometry.IsValid())
			{
				bRes = Module1.XgoGeom_IsHole(geoGeometry.val, ulPartIndex0) != 0;
			}
      
			return bRes;
        }

        /// <summary>
        /// Only the low eight bits of ptType reach the engine, because of the byte cast. An invalid
        /// geometry returns false with no call.
        /// </summary>
        [return:MarshalAs(UnmanagedType.U1)] 
		public virtual bool Geom_SetPointType(GEOGEOMETRY geoGeometry, uint ulPartIndex0, uint ulPointIndex, GeometryPointType ptType)
        {
			
			bool bRes = false;
			if(geoGeometry.IsValid())
			{
				bRes = Module1.XgoGeom_SetPointType(geoGeometry.val, ulPartIndex0, ulPointIndex, (byte)ptType) != 0;
			}
					
			return bRes;
        }

		/// <summary>
		/// An invalid geometry yields (GeometryPointType)0. That is the same value a real point of
		/// type 0 returns.
		/// </summary>
		public virtual GeometryPointType Geom_GetPointType(GEOGEOMETRY geoGeometry, uint ulPartIndex0, uint ulPointIndex)
        {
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
			obj.val = Module1.XgoCreateObjectWithFields(xgoMapID.val, wType, wSubType, lX, lY, xgoHF.val);
			return obj;
		}

		public virtual unsafe GEOOBJECT CreateObjectExtWithFields(GEOMAP xgoMapID, uint wType, uint wSubType, GEOGEOMETRY xgoObjectGeometry, GEOHFIELD xgoHF)
		{
			GEOOBJECT obj; obj.val = 0;
			obj.val = Module1.XgoCreateObjectExtWithFields(xgoMapID.val, wType, wSubType, xgoObjectGeometry.val, xgoHF.val);
			return obj;
		}
#endregion

#region GEOCONTEXTID
		/// <summary>
		/// To walk the contexts, pass the context returned by the previous call to Context_GetNext.
		/// </summary>
		public virtual GEOCONTEXTID Context_GetFirst(GEOMAP xgoMapID)
		{
			GEOCONTEXTID ctxID; ctxID.val = 0;
			ctxID.val = Module1.XgoContext_GetFirst(xgoMapID.val);
			return ctxID;
		}

		public virtual GEOCONTEXTID  Context_GetNext(GEOMAP xgoMapID, GEOCONTEXTID contextID)
		{
			GEOCONTEXTID ctxID; ctxID.val = 0;
			ctxID.val = Module1.XgoContext_GetNext(xgoMapID.val, contextID.val);
			return ctxID;
		}

		/// <summary>
		/// The view window handle is passed as an int.
		/// </summary>
		public virtual unsafe GEOCONTEXTID Context_GetID(GEOMAP xgoMapID, int hWndView)
		{
			GEOCONTEXTID ctxID; ctxID.val = 0;
			ctxID.val = Module1.XgoContext_GetID(xgoMapID.val, hWndView);
			return ctxID;
		}

		public virtual double Context_GetScale(GEOCONTEXTID contextID)
		{
			return Module1.XgoContext_GetScale(contextID.val);
		}

		public virtual void Context_SetScale(GEOCONTEXTID contextID, double dScale)
		{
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

		/// <summary>
		/// The list and the selection are native handles; nothing here copies or frees them.
		/// </summary>
		public virtual void Context_TransfertListToSelection(GEOCONTEXTID contextID, GEOLIST xgoList)
		{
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
        /// <summary>
        /// The cast to int routes the call to the int-keyed overload. Without it, the call would
        /// bind back to this method.
        /// </summary>
        [return:MarshalAs(UnmanagedType.U1)] 
        public virtual bool Print_GetProperty(GEOPRINT xgoPrint, 
											  GEOPRINTOBJECT xgoPrintObject, 
											  PRINT_PROPERTY lPropID, 
											  ref GEOVALUE lpParameters)
		{
			return Print_GetProperty(xgoPrint, xgoPrintObject, (int)lPropID, ref lpParameters);
		}

        [return:MarshalAs(UnmanagedType.U1)] 
        public virtual bool Print_SetProperty(GEOPRINT xgoPrint, 
											  GEOPRINTOBJECT xgoPrintObject, 
											  PRINT_PROPERTY lPropID, 
											  GEOVALUE lpParameters)
		{
			return Print_SetProperty(xgoPrint, xgoPrintObject, (int)lPropID, lpParameters);
		}
#endregion

#region Carte thématique
		/// <summary>
		/// These call SendMessageA synchronously and return whatever the control's handler returns.
		/// The IntPtr-to-int cast throws OverflowException on a 64-bit handle that does not fit.
		/// </summary>
		unsafe public virtual int TSTFCtl_Refresh(IntPtr hWndCtl)
		{
			return Module1.SendMessageA((int)hWndCtl, 1094u, 0u, 0);
		}

		unsafe public virtual int TSTFCtl_SetMap(IntPtr hWndCtl, GEOMAP xgoMap)
		{
			// The map handle travels in lParam; wParam is always 0 for these messages.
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
			return Module1.SendMessageA((int)hWndCtl, 1098u, 0u, 0);
		}
#endregion

#region Liste de filtre
		/// <summary>
		/// The FilterCtl_ wrappers discard the SendMessageA result.
		/// </summary>
		unsafe public virtual void FilterCtl_SetMap(IntPtr hWndCtl, GEOMAP lpGeoMap)
		{ 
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
			Module1.XgoErrorsLog_Clear();
		}

		public virtual uint ErrorsLog_GetCount()
		{
			return Module1.XgoErrorsLog_GetCount();
		}

		/// <summary>
		/// uiMaxEntries is passed straight to the engine, with no range check here.
		/// </summary>
		public virtual void ErrorsLog_SetMaxEntries(uint uiMaxEntries)
		{
			Module1.XgoErrorsLog_SetMaxEntries(uiMaxEntries);
		}
#endregion
		/// <summary>
		/// ReleaseResources runs only on the explicit Dispose path, never when p is false.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
		{
		    if (p)
			{
				this.ReleaseResources();
			}
		}
		
		public void Dispose()
		{
			this.Dispose(true);
			// Suppresses finalization after an explicit Dispose, so the cleanup does not run a
			// second time.
			GC.SuppressFinalize(this);
		}
	}
	
					
}
