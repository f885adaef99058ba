using TalviBex;
using System;
using System.IO;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
namespace TalteVel
{
	public partial class XgoApi : MarshalByRefObject, IXgoApi, IDisposable
	{
		/// <summary>
		/// Returns a list handle of 0 when either the map or the input list is invalid. The engine
		/// is not called in that case.
		/// </summary>
		public virtual GEOLIST Topo_CreateBuffers(GEOMAP xgoMapID,UInt32 wType,UInt32 wSubType,GEOLIST xgoInList,double fSize)
		{
			GEOLIST xgoList=new GEOLIST();
			xgoList.val=0;
			if(xgoMapID.IsValid() && xgoInList.IsValid())
			{
				// Type and subtype are cut to 16 bits, so only the low 16 bits reach the engine;
				// 0x10005 is passed as 5.
				xgoList.val=Module1.XgoCreateBuffers(xgoMapID.val,(UInt16)wType,(UInt16)wSubType,xgoInList.val,fSize);
			}
			return xgoList;
		}

		/// <summary>
		/// The iterator and the filter are passed through without a validity check; only the map is
		/// checked.
		/// </summary>
		public virtual bool Topo_SimplifyGeometries(GEOMAP xgoMapID,GEOITERATOR xgoIterator,GEOFILTER xgoFilter,Int32 lDist,UInt16 wReduceMode)
		{
			bool bRet=false;
			if(xgoMapID.IsValid())
			{
				bRet=(Module1.XgoSimplifyGeometries(xgoMapID.val,xgoIterator.val,xgoFilter.val,lDist,wReduceMode)!=0?true:false);
			}
			return bRet;
		}

		public virtual GEOLINTINFOID GetFirstLIntInfo(GEOMAP xgoMapID)
		{
			GEOLINTINFOID xgoID=new GEOLINTINFOID();
			xgoID.val=0;
			if(xgoMapID.IsValid())
			{
				xgoID.val=Module1.XgoGetFirstLIntInfo(xgoMapID.val);
			}
			return xgoID;
		}

		/// <summary>
		/// liiID is passed through unchecked. A result of 0 ends the enumeration, and 0 is also
		/// returned for an invalid map.
		/// </summary>
		public virtual GEOLINTINFOID GetNextLIntInfo(GEOMAP xgoMapID,GEOLINTINFOID liiID)
		{
			GEOLINTINFOID xgoID=new GEOLINTINFOID();
			xgoID.val=0;
			if(xgoMapID.IsValid())
			{
				xgoID.val=Module1.XgoGetNextLIntInfo(xgoMapID.val,liiID.val);
			}
			return xgoID;
		}

		public virtual GEOLIST Topo_ObjectListUnion(GEOMAP xgoMapID,GEOLUNIINFOID lid)
		{
			GEOLIST xgoList=new GEOLIST();
			xgoList.val=0;
			if(xgoMapID.IsValid())
			{
				xgoList.val=Module1.XgoTopo_ObjectListUnion(xgoMapID.val,lid.val);
			}
			return xgoList;
		}

		public virtual GEOLUNIINFOID Topo_GetFirstUnionInfo(GEOMAP xgoMapID)
		{
			GEOLUNIINFOID xgoID=new GEOLUNIINFOID();
			xgoID.val=0;
			if(xgoMapID.IsValid())
			{
				xgoID.val=Module1.XgoTopo_GetFirstUnionInfo(xgoMapID.val);
			}
			return xgoID;
		}

		/// <summary>
		/// Walks the union infos from the previous ID. An invalid map returns 0, which looks the
		/// same as the end of the list.
		/// </summary>
		public virtual GEOLUNIINFOID Topo_GetNextUnionInfo(GEOMAP xgoMapID,GEOLUNIINFOID lPrevUnionID)
		{
			GEOLUNIINFOID xgoID=new GEOLUNIINFOID();
			xgoID.val=0;
			if(xgoMapID.IsValid())
			{
				xgoID.val=Module1.XgoTopo_GetNextUnionInfo(xgoMapID.val,lPrevUnionID.val);
			}
			return xgoID;
		}

		public virtual Int32 Topo_UIGetList(GEOMAP xgoMapID,GEOLUNIINFOID lUnionID)
		{
			int lRet=0;
			if(xgoMapID.IsValid())
			{
				lRet=Module1.XgoTopo_UIGetList(xgoMapID.val,lUnionID.val);
			}
			return lRet;
		}

		public virtual Int32 Topo_UIGetFieldID(GEOMAP xgoMapID,GEOLUNIINFOID lUnionID)
		{
			int lRet=0;
			if(xgoMapID.IsValid())
			{
				lRet=Module1.XgoTopo_UIGetFieldID(xgoMapID.val,lUnionID.val);
			}
			return lRet;
		}

		public virtual void FloodFill_End(GEOFLOODFILL xgoFloodFill)
		{
			if(xgoFloodFill.IsValid())
			{
				Module1.XgoFloodFill_End(xgoFloodFill.val);
			}
		}
		public virtual bool SetMouseMode(Int32 lModeID,Int32 lFlags)
		{
			return Module1.XgoSetMouseMode(lModeID,lFlags)!=0;
		}

		public virtual Int32 GetMouseMode()
		{
			return Module1.XgoGetMouseMode();
		}

		public virtual bool Menu_DeleteItem(UInt32 wMenuItem)
		{
			return Module1.XgoDeleteMenu(wMenuItem)!=0;
		}

		/// <summary>
		/// hWndParent must be either zero or an existing window; any other value returns false and
		/// the menu is not called.
		/// </summary>
		public unsafe virtual bool Menu_Call(UInt32 wMenuItem,IntPtr hWndParent)
		{
			bool bRet=false;
			if(hWndParent.ToInt32()==0 || Module1.IsWindow(hWndParent.ToInt32())!=0)
			{
				// A non-zero parent is set as the temporary window only for the length of this one
				// menu call.
				if(hWndParent.ToInt32()!=0)
				{
					Module1.XgoSetTempValtaVoWindow(hWndParent.ToInt32());
				}
				bRet=(Module1.XgoCallMenu(wMenuItem)!=0);
				// The temporary window is reset to 0 afterwards, so later menu calls that pass no
				// parent do not inherit this window.
				if(hWndParent.ToInt32()!=0)
				{
					Module1.XgoSetTempValtaVoWindow(0);
				}
			}
			return bRet;
		}

		public virtual bool Menu_Call(UInt32 wMenuItem)
		{
			return Module1.XgoCallMenu(wMenuItem)!=0;
		}

		public virtual bool Menu_ShowItem(UInt32 dwReserved,UInt32 wMenuItem,bool bShow)
		{
			return Module1.XgoMenu_ShowItem(dwReserved,wMenuItem,bShow?1:0)!=0;
		}

		public virtual void Menu_Refresh()
		{
			Module1.XgoMenu_Refresh();
		}

		public virtual void Menu_SetCurrent(Int32 lMenu)
		{
			Module1.XgoMenu_SetCurrent(lMenu);
		}

		public virtual Int32 Menu_GetCurrent()
		{
			return Module1.XgoMenu_GetCurrent();
		}

		/// <summary>
		/// The engine's unsigned handle is stored as int and cast back to uint when passed in, so
		/// all bits are kept both ways.
		/// </summary>
		public virtual GEOMENUITEM MenuItem_GetFirst(UInt32 dwFlags)
		{
			GEOMENUITEM item=new GEOMENUITEM();
			item.val=(int)Module1.XgoMenuItem_GetFirst(dwFlags);
			return item;
		}

		public virtual GEOMENUITEM MenuItem_GetNextSibling(GEOMENUITEM xgoPrevMenuItem,UInt32 dwFlags)
		{
			GEOMENUITEM item=new GEOMENUITEM();
			item.val=(int)Module1.XgoMenuItem_GetNextSibling((UInt32)xgoPrevMenuItem.val,dwFlags);
			return item;
		}

		public virtual GEOMENUITEM MenuItem_GetFirstChild(GEOMENUITEM xgoParentMenuItem,UInt32 dwFlags)
		{
			GEOMENUITEM item=new GEOMENUITEM();
			item.val=(int)Module1.XgoMenuItem_GetFirstChild((UInt32)xgoParentMenuItem.val,dwFlags);
			return item;
		}

		public virtual int GetPrecision(GEOMAP xgoMapID)
		{
			int lPrecision=0;
			if(xgoMapID.IsValid())
			{
				lPrecision=Module1.XgoGetPrecision(xgoMapID.val);
			}
			return lPrecision;
		}

		public virtual int GetUnit(GEOMAP xgoMapID)
		{
			int lRet=0;
			if(xgoMapID.IsValid())
			{
				lRet=Module1.XgoGetUnit(xgoMapID.val);
			}
			return lRet;
		}

		/// <summary>
		/// The engine result is widened through int to UInt32, so a negative result such as -1
		/// reaches the caller as 4294967295. An invalid map gives 0.
		/// </summary>
		public virtual UInt32 SetScale(GEOMAP xgoMapID,double fScaleValue)
		{
			int wRet=0;
			if(xgoMapID.IsValid())
			{
				wRet=(int)Module1.XgoSetScale(xgoMapID.val,fScaleValue);
			}
			UInt32 ulRet=(uint)wRet;
			return ulRet;
		}

		public virtual int SetScaleExt(GEOMAP xgoMapID,UInt32 wLogScale,Int32 lNewValue,bool bRefresh)
		{
			int lRet=0;
			if(xgoMapID.IsValid())
			{
				lRet=Module1.XgoSetScaleExt(xgoMapID.val,wLogScale,lNewValue,bRefresh?1:0);
			}
			return lRet;
		}

		public virtual UInt32 GetLogicalScale(GEOMAP xgoMapID)
		{
			int wRet=0;
			if(xgoMapID.IsValid())
			{
				wRet=(int)Module1.XgoGetLogicalScale(xgoMapID.val);
			}
			UInt32 ulRet=(uint)wRet;
			return ulRet;
		}

		public virtual UInt32 ChangeLogicalScale(GEOMAP xgoMapID,UInt32 wLogScale,UInt32 bRedraw)
		{
			int wRet=0;
			if(xgoMapID.IsValid())
			{
				wRet=(int)Module1.XgoChangeLogicalScale(xgoMapID.val,wLogScale,bRedraw);
			}
			UInt32 ulRet=(uint)wRet;
			return ulRet;
		}

		public virtual int SetCurrentLogicalScaleValue(GEOMAP xgoMapID,Int32 lNewValue)
		{
			int lRet=0;
			if(xgoMapID.IsValid())
			{
				lRet=Module1.XgoSetCurrentLogicalScaleValue(xgoMapID.val,lNewValue);
			}
			return lRet;
		}

		/// <summary>
		/// An invalid map returns 1.0, not 0, so the result stays safe to use as a multiplier or
		/// divisor.
		/// </summary>
		public virtual double GetLogicalScaleValue(GEOMAP xgoMapID,UInt32 wLogScale)
		{
			double fValue=1.0;
			if(xgoMapID.IsValid())
			{
				fValue=Module1.XgoGetLogicalScaleValue(xgoMapID.val,wLogScale);
			}
			return fValue;
		}

		public virtual void SetMapCenterPoint(GEOMAP xgoMapID,Int32 lX,Int32 lY)
		{
			if(xgoMapID.IsValid())
			{
				Module1.XgoSetMapCenterPoint(xgoMapID.val,lX,lY);
			}
		}

		public virtual void RedrawMap(GEOMAP xgoMapID)
		{
			if(xgoMapID.IsValid())
			{
				Module1.XgoRedrawMap(xgoMapID.val);
			}
		}

		public virtual void UpdateMap(GEOMAP xgoMapID)
		{
			if(xgoMapID.IsValid())
			{
				Module1.XgoUpdateMap(xgoMapID.val);
			}
		}

		public virtual UInt32 GetMapBackGroundColor(GEOMAP xgoMapID)
		{
			UInt32 clrBackMap=0;
			if(xgoMapID.IsValid())
			{
				clrBackMap=(uint)Module1.XgoGetMapBackGroundColor(xgoMapID.val);
			}
			return clrBackMap;
		}

		public virtual void LockScreen(GEOMAP xgoMapID)
		{
			if(xgoMapID.IsValid())
			{
				Module1.XgoLockScreen(xgoMapID.val);
			}
		}

		public virtual void UnlockScreen(GEOMAP xgoMapID)
		{
			if(xgoMapID.IsValid())
			{
				Module1.XgoUnlockScreen(xgoMapID.val);
			}
		}

		public virtual void FlushMap(GEOMAP xgoMapID)
		{
			if(xgoMapID.IsValid())
			{
				Module1.XgoFlushMap(xgoMapID.val);
			}
		}

		public virtual void SetFlushMode(GEOMAP xgoMapID,bool bEnable)
		{
			if(xgoMapID.IsValid())
			{
				Module1.XgoSetFlushMode(xgoMapID.val,bEnable?1:0);
			}
		}

		public virtual bool GetFlushMode(GEOMAP xgoMap)
		{
			bool bRet=false;
			if(xgoMap.IsValid())
			{
				bRet=(Module1.XgoGetFlushMode(xgoMap.val)!=0);
			}
			return bRet;
		}

		/// <summary>
		/// Renders into a server-side bitmap and hands it to the remote graphics object as a
		/// serialized byte buffer, because a Graphics cannot be passed across remoting. A null
		/// graphic or an invalid map leaves the graphic unchanged.
		/// </summary>
		public virtual void DrawMapInGraphics(GEOMAP xgoMapID,ref GEORemoteGraphics graphic,Rectangle rcDraw,GEOPOINT xgoPoint,double fScale,Int32 lFlags)
		{
			if(graphic!=null && xgoMapID.IsValid())
			{
				// The bounds are recorded first so the client knows the size of the image it
				// receives.
				graphic.SetBounds(rcDraw);
				// This overload always renders in 24 bits per pixel. A zero or negative width or
				// height makes the Bitmap constructor throw.
				Bitmap bmp=new Bitmap(rcDraw.Width,rcDraw.Height,System.Drawing.Imaging.PixelFormat.Format24bppRgb);
				Graphics grRemote=System.Drawing.Graphics.FromImage(bmp);
				// The actual drawing is done by the overload that takes a local Graphics.
				DrawMapInGraphics(xgoMapID,ref grRemote,rcDraw,xgoPoint,fScale,lFlags);
				MemoryStream strm=new MemoryStream();
				BinaryFormatter bf=new BinaryFormatter();
				// The whole Bitmap object is serialized with BinaryFormatter, so the client must
				// deserialize it with BinaryFormatter.
				bf.Serialize(strm,bmp);
				graphic.SetBuffer(strm.GetBuffer());
			}
		}

		public virtual void DrawMapInGraphicsWithRatios(GEOMAP xgoMapID,ref GEORemoteGraphics graphic,Rectangle rcDraw,GEOPOINT xgoPoint,double fScale,double fXRatio,double fYRatio,Int32 lFlags)
		{
			if(graphic!=null && xgoMapID.IsValid())
			{
				graphic.SetBounds(rcDraw);
				// Unlike DrawMapInGraphics, the pixel format comes from the client's graphic
				// object.
				Bitmap bmp=new Bitmap(rcDraw.Width,rcDraw.Height,graphic.GetPixelFormat());
				Graphics grRemote=System.Drawing.Graphics.FromImage(bmp);
				DrawMapInGraphicsWithRatios(xgoMapID,ref grRemote,rcDraw,xgoPoint,fScale,fXRatio,fYRatio,lFlags);
				MemoryStream strm=new MemoryStream();
				BinaryFormatter bf=new BinaryFormatter();
				bf.Serialize(strm,bmp);
				graphic.SetBuffer(strm.GetBuffer());
			}
		}

		/// <summary>
		/// wType is cut to 16 bits before the call, as in the other 16-bit type calls.
		/// </summary>
		public virtual bool MoveType(GEOMAP xgoMapID,UInt32 wType,UInt16 wInsertType,bool bInsertAfter)
		{
			bool bRet=false;
			if(xgoMapID.IsValid())
			{
				bRet=(Module1.XgoMoveType(xgoMapID.val,(UInt16)wType,wInsertType,bInsertAfter?1:0)!=0);
			}
			return bRet;
		}

		public virtual bool MoveSubType(GEOMAP xgoMapID,UInt32 wType,UInt32 wSubType,UInt16 wInsertSubType,bool bInsertAfter)
		{
			bool bRet=false;
			if(xgoMapID.IsValid())
			{
				bRet=(Module1.XgoMoveSubType(xgoMapID.val,(UInt16)wType,(UInt16)wSubType,wInsertSubType,bInsertAfter?1:0)!=0);
			}
			return bRet;
		}

		/// <summary>
		/// Type enumeration starts here and continues with GetNextType. A result of 0 is returned
		/// for an invalid map as well as from the engine.
		/// </summary>
		public virtual UInt32 GetFirstType(GEOMAP xgoMapID)
		{
			int wRet=0;
			if(xgoMapID.IsValid())
			{
				wRet=(int)Module1.XgoGetFirstType(xgoMapID.val);
			}
			UInt32 ulRet=(uint)wRet;
			return ulRet;
		}

		public virtual UInt32 GetNextType(GEOMAP xgoMapID,UInt32 wPreviousType)
		{
			int wRet=0;
			if(xgoMapID.IsValid())
			{
				wRet=(int)Module1.XgoGetNextType(xgoMapID.val,wPreviousType);
			}
			UInt32 ulRet=(uint)wRet;
			return ulRet;
		}

		public virtual UInt32 GetFirstSubType(GEOMAP xgoMapID,UInt32 wType)
		{
			int wRet=0;
			if(xgoMapID.IsValid())
			{
				wRet=(int)Module1.XgoGetFirstSubType(xgoMapID.val,wType);
			}
			UInt32 ulRet=(uint)wRet;
			return ulRet;
		}

		/// <summary>
		/// The Ext variants pass bEnumVirtualAlso as 1 or 0 so that virtual subtypes can be
		/// included in the enumeration.
		/// </summary>
		public virtual UInt32 GetFirstSubTypeExt(GEOMAP xgoMapID,UInt32 wType,bool bEnumVirtualAlso)
		{
			int wRet=0;
			if(xgoMapID.IsValid())
			{
				wRet=(int)Module1.XgoGetFirstSubTypeExt(xgoMapID.val,wType,bEnumVirtualAlso?1:0);
			}
			UInt32 ulRetu=(uint)wRet;
			return ulRetu;
		}

		public virtual UInt32 GetNextSubType(GEOMAP xgoMapID,UInt32 wType,UInt32 wPreviousSubType)
		{
			int wRet=0;
			if(xgoMapID.IsValid())
			{
				wRet=(int)Module1.XgoGetNextSubType(xgoMapID.val,wType,wPreviousSubType);
			}
			UInt32 ulRet=(uint)wRet;
			return ulRet;
		}

		public virtual UInt32 GetNextSubTypeExt(GEOMAP xgoMapID,UInt32 wType,UInt32 wPreviousSubType,bool bEnumVirtualAlso)
		{
			int wRet=0;
			if(xgoMapID.IsValid())
			{
				wRet=(int)Module1.XgoGetNextSubTypeExt(xgoMapID.val,wType,wPreviousSubType,bEnumVirtualAlso?1:0);
			}
			UInt32 ulRet=(uint)wRet;
			return ulRet;
		}

		public virtual UInt32 GetSubTypeKind(GEOMAP xgoMapID,UInt32 wType,UInt32 wSubType)
		{
			int wRet=0;
			if(xgoMapID.IsValid())
			{
				wRet=(int)Module1.XgoGetSubTypeKind(xgoMapID.val,wType,wSubType);
			}
			UInt32 ulRet=(uint)wRet;
			return ulRet;
		}

		public virtual UInt32 NumberOfFields(GEOMAP xgoMapID,UInt32 wType,UInt32 wSubType)
		{
			int wRet=0;
			if(xgoMapID.IsValid())
			{
				wRet=(int)Module1.XgoNumberOfFields(xgoMapID.val,wType,wSubType);
			}
			UInt32 ulRet=(uint)wRet;
			return ulRet;
		}

		public virtual UInt32 IsKindCommon(GEOMAP xgoMapID,UInt32 wType)
		{
			int wRet=0;
			if(xgoMapID.IsValid())
			{
				wRet=(int)Module1.XgoIsKindCommon(xgoMapID.val,wType);
			}
			UInt32 ulRet=(uint)wRet;
			return ulRet;
		}

		public virtual Int32 NumberOfObjectsForType(GEOMAP xgoMapID,UInt32 wType)
		{
			int lRet=0;
			if(xgoMapID.IsValid())
			{
				lRet=Module1.XgoNumberOfObjectsForType(xgoMapID.val,wType);
			}
			return lRet;
		}

		public virtual bool GetTypeSubTypeVisibility(GEOMAP xgoMapID,UInt32 wType,UInt32 wSubType)
		{
			bool bRet=false;
			if(xgoMapID.IsValid())
			{
				bRet=(Module1.XgoGetTypeSubTypeVisibility(xgoMapID.val,wType,wSubType)!=0?true:false);
			}
			return bRet;
		}

		public virtual bool SetTypeSubTypeVisibility(GEOMAP xgoMapID,UInt32 wType,UInt32 wSubType,bool bVisible)
		{
			bool bRet=false;
			if(xgoMapID.IsValid())
			{
				bRet=Module1.XgoSetTypeSubTypeVisibility(xgoMapID.val,wType,wSubType,bVisible?1:0)!=0;
			}
			return bRet;
		}

		public virtual bool GetTypeSubTypeSelectability(GEOMAP xgoMapID,UInt32 wType,UInt32 wSubType)
		{
			bool bRet=false;
			if(xgoMapID.IsValid())
			{
				bRet=(Module1.XgoGetTypeSubTypeSelectability(xgoMapID.val,wType,wSubType)!=0?true:false);
			}
			return bRet;
		}

		public virtual bool SetTypeSubTypeSelectability(GEOMAP xgoMapID,UInt32 wType,UInt32 wSubType,bool bSelectable)
		{
			bool bRet=false;
			if(xgoMapID.IsValid())
			{
				bRet=(Module1.XgoSetTypeSubTypeSelectability(xgoMapID.val,wType,wSubType,bSelectable?1:0)!=0);
			}
			return bRet;
		}

		public virtual bool GetTypeSubTypeProtection(GEOMAP xgoMapID,UInt32 wType,UInt32 wSubType)
		{
			bool bRet=false;
			if(xgoMapID.IsValid())
			{
				bRet=(Module1.XgoGetTypeSubTypeProtection(xgoMapID.val,wType,wSubType)!=0?true:false);
			}
			return bRet;
		}

		public virtual bool SetTypeSubTypeProtection(GEOMAP xgoMapID,UInt32 wType,UInt32 wSubType,bool bVisible)
		{
			bool bRet=false;
			if(xgoMapID.IsValid())
			{
				bRet=Module1.XgoSetTypeSubTypeProtection(xgoMapID.val,wType,wSubType,bVisible?1:0)!=0;
			}
			return bRet;
		}

		/// <summary>
		/// Returns the engine's raw 16-bit value rather than a bool. An invalid map gives 0.
		/// </summary>
		public virtual UInt16 Is3DSubType(GEOMAP xgoMapID,UInt32 wType,UInt32 wSubType)
		{
			UInt16 wVal=0;
			if(xgoMapID.IsValid())
			{
				wVal=Module1.XgoIs3DSubType(xgoMapID.val,wType,wSubType);
			}
			return wVal;
		}

		/// <summary>
		/// The engine takes a plain block of 32-bit handles, so one int slot of 4 bytes is
		/// allocated per geometry (lRetCount&lt;&lt;2); three geometries need 12 bytes. An empty
		/// array returns handle 0 without calling the engine.
		/// </summary>
		public unsafe virtual GEOGEOMETRY Geom_MergeIntoLine(GEOGEOMETRY[] pxgoGeometries,double dDistMax,Int32 lFlags)
		{
			GEOGEOMETRY xgoRetGeom=new GEOGEOMETRY();
			xgoRetGeom.val=0;
			int lRetCount=pxgoGeometries.GetLength(0);
			if(lRetCount!=0)
			{
				int lRet=0;
				int *p=(int *)Module1.malloc((uint)(lRetCount<<2));
				// If the allocation fails, nothing is merged and the result stays 0.
				if(p!=null)
				{
					for(lRet=0;lRet<lRetCount;lRet++)
					{
						p[lRet]=pxgoGeometries[lRet].val;
					}
					xgoRetGeom.val=Module1.XgoGeom_MergeIntoLine((int *)p,(uint)lRetCount,dDistMax,lFlags);
					// The block is freed only after the merge call has returned, because the
					// engine reads the handles during the call.
					Module1.free(p);
				}
			}
			return xgoRetGeom;
		}

		public virtual GEOITERATOR Iterator_Create(GEOMAP xgoMapID,UInt16 wKind,Int32 lID)
		{
			GEOITERATOR xgoID=new GEOITERATOR();
			xgoID.val=0;
			if(xgoMapID.IsValid())
			{
				xgoID.val=Module1.XgoIterator_Create(xgoMapID.val,wKind,lID);
			}
			return xgoID;
		}

		/// <summary>
		/// Returns false and does not call the engine when the handle is already invalid. After a
		/// destroy, the handle in this argument is zeroed.
		/// </summary>
		public virtual bool Iterator_Destroy(GEOITERATOR xgoIterator)
		{
			bool bVal=false;
			if(xgoIterator.IsValid())
			{
				bVal=Module1.XgoIterator_Destroy(xgoIterator.val)!=0;
				xgoIterator.val=0;
			}
			return bVal;
		}

		public virtual Int32 Iterator_GetCount(GEOITERATOR xgoIterator)
		{
			int lRet=0;
			if(xgoIterator.IsValid())
			{
				lRet=Module1.XgoIterator_GetCount(xgoIterator.val);
			}
			return lRet;
		}

		public virtual Int32 Iterator_GetSkipped(GEOITERATOR xgoIterator)
		{
			int lRet=0;
			if(xgoIterator.IsValid())
			{
				lRet=Module1.XgoIterator_GetSkipped(xgoIterator.val);
			}
			return lRet;
		}

		/// <summary>
		/// Returns object 0 for an invalid iterator. Callers loop with GetNext until IsValid fails.
		/// </summary>
		public virtual unsafe GEOOBJECT Iterator_GetFirst(GEOITERATOR xgoIterator)
		{
			GEOOBJECT xgoObject=new GEOOBJECT();
			xgoObject.val=0;
			if(xgoIterator.IsValid())
			{
				xgoObject.val=Module1.XgoIterator_GetFirst(xgoIterator.val);
			}
			return xgoObject;
		}

		public unsafe virtual GEOOBJECT Iterator_GetNext(GEOITERATOR xgoIterator)
		{
			GEOOBJECT xgoObject=new GEOOBJECT();
			xgoObject.val=0;
			if(xgoIterator.IsValid())
			{
				xgoObject.val=Module1.XgoIterator_GetNext(xgoIterator.val);
			}
			return xgoObject;
		}

		/// <summary>
		/// The enum is narrowed to UInt16 and forwarded, so both overloads reach the engine the
		/// same way.
		/// </summary>
		public virtual GEOFILTER Filter_Create(GEOMAP xgoMapID,FILTER_KIND fKind,Int32 lID)
		{
			return Filter_Create(xgoMapID,(UInt16)fKind,lID);
		}

		public virtual GEOFILTER Filter_Create(GEOMAP xgoMapID,UInt16 wKind,Int32 lID)
		{
			GEOFILTER xgoID=new GEOFILTER();
			xgoID.val=0;
			if(xgoMapID.IsValid())
			{
				xgoID.val=Module1.XgoFilter_Create(xgoMapID.val,wKind,lID);
			}
			return xgoID;
		}

		/// <summary>
		/// Like Iterator_Destroy, the handle in the argument is zeroed after the engine destroys
		/// it.
		/// </summary>
		public virtual bool Filter_Destroy(GEOFILTER xgoFilter)
		{
			bool bRet=false;
			if(xgoFilter.IsValid())
			{
				bRet=Module1.XgoFilter_Destroy(xgoFilter.val)!=0;
				xgoFilter.val=0;
			}
			return bRet;
		}

		/// <summary>
		/// Both handles must be valid; otherwise the object is reported as not passing the filter.
		/// </summary>
		public unsafe virtual bool Filter_IsObjectOk(GEOFILTER xgoFilter,GEOOBJECT xgoObject)
		{
			bool bRet=false;
			if(xgoFilter.IsValid() && xgoObject.IsValid())
			{
				bRet=(Module1.XgoFilter_IsObjectOk(xgoFilter.val,xgoObject.val)!=0?true:false);
			}
			return bRet;
		}

		public unsafe virtual UInt16 GetObjectKind(GEOMAP xgoMapID,GEOOBJECT xgoObject)
		{
			UInt16 wRet=0;
			if(xgoMapID.IsValid() && xgoObject.IsValid())
			{
				wRet=Module1.XgoGetObjectKind(xgoMapID.val,xgoObject.val);
			}
			return wRet;
		}

		/// <summary>
		/// Returns false without calling the engine if either the map or the object handle is
		/// invalid.
		/// </summary>
		public unsafe virtual bool DeleteObject(GEOMAP xgoMapID,GEOOBJECT xgoObject)
		{
			bool bVal=false;
			if(xgoMapID.IsValid() && xgoObject.IsValid())
			{
				bVal=Module1.XgoDeleteObject(xgoMapID.val,xgoObject.val)!=0;
			}
			return bVal;
		}

		/// <summary>
		/// Returns object 0 for an invalid map. Callers should check IsValid on the result before
		/// using it.
		/// </summary>
		public virtual GEOOBJECT CreateObject(GEOMAP xgoMapID,UInt32 wType,UInt32 wSubType,Int32 lX,Int32 lY)
		{
			GEOOBJECT xgoObject=new GEOOBJECT();
			xgoObject.val=0;
			if(xgoMapID.IsValid())
			{
				xgoObject.val=Module1.XgoCreateObject(xgoMapID.val,wType,wSubType,lX,lY);
			}
			return xgoObject;
		}

		public virtual GEOOBJECT CreateAnimatedObject(GEOMAP xgoMapID,UInt32 wType,UInt32 wSubType,Int32 lX,Int32 lY)
		{
			GEOOBJECT xgoObject=new GEOOBJECT();
			xgoObject.val=0;
			if(xgoMapID.IsValid())
			{
				xgoObject.val=Module1.XgoCreateAnimatedObject(xgoMapID.val,wType,wSubType,lX,lY);
			}
			return xgoObject;
		}
	}
}
