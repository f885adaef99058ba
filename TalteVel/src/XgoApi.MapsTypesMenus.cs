/*
 * Exposes map, topology, type, menu, scale, unit, coordinate and drawing operations as virtual
 * members of the remotable XgoApi, and forwards each one to a Module1 entry point. Handle structs
 * such as GEOMAP, GEOLIST, GEOOBJECT and GEOITERATOR carry a val number. Members that take a map
 * handle check its IsValid first; when it fails they return a zero handle, false, zero or the
 * initial out value without calling Module1. Methods that return text share the instance buffer
 * m_szBuffer under Lock and UnLock. Window rectangles go to Module1 as WINRECT and come back as
 * Rectangle, and the remote drawing overloads render into a local Bitmap that is sent to a
 * GEORemoteGraphics in serialized form.
 */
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
		/// The map and the input list must both be valid. Otherwise the returned list keeps val 0,
		/// which a caller cannot tell apart from Module1 itself returning 0.
		/// </summary>
		public virtual GEOLIST Topo_CreateBuffers(GEOMAP xgoMapID,UInt32 wType,UInt32 wSubType,GEOLIST xgoInList,double fSize)
		{
			GEOLIST xgoList=new GEOLIST();
			xgoList.val=0;
			if(xgoMapID.IsValid() && xgoInList.IsValid())
			{
				// wType and wSubType are narrowed to UInt16 here, so only their low 16 bits reach
				// Module1. For example, a wType of 0x10005 arrives as 5.
				xgoList.val=Module1.XgoCreateBuffers(xgoMapID.val,(UInt16)wType,(UInt16)wSubType,xgoInList.val,fSize);
			}
			return xgoList;
		}

		/// <summary>
		/// Only the map is checked. The iterator and filter vals go to Module1 as they are, even
		/// when zero, and any nonzero Module1 result becomes true.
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

		/// <summary>
		/// Starts a first/next walk. The GEOLINTINFOID returned here is what GetNextLIntInfo takes
		/// as liiID, and GetLIntInfoName takes it to read a name.
		/// </summary>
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
		/// liiID is not tested with IsValid here, unlike in GetLIntInfoName, so a zero id is
		/// forwarded unchanged.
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

		/// <summary>
		/// lid is the kind of id produced by Topo_GetFirstUnionInfo and Topo_GetNextUnionInfo. Only
		/// the map is checked before the union list is requested.
		/// </summary>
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

		/// <summary>
		/// First half of the union-info walk. Each id it or Topo_GetNextUnionInfo returns can be
		/// passed to Topo_UIGetList, Topo_UIGetFieldID, Topo_UIGetName, Topo_UIGetFilter,
		/// Topo_UIGetTypeSubType and Topo_ObjectListUnion.
		/// </summary>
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

		/// <summary>
		/// Returns Module1's Int32 unchanged. An invalid map also yields 0, the same value Module1
		/// might return.
		/// </summary>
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

		/// <summary>
		/// Takes the handle produced by FloodFill_Start. An invalid handle skips the call, and no
		/// result is returned in either case.
		/// </summary>
		public virtual void FloodFill_End(GEOFLOODFILL xgoFloodFill)
		{
			if(xgoFloodFill.IsValid())
			{
				Module1.XgoFloodFill_End(xgoFloodFill.val);
			}
		}
		/// <summary>
		/// No handle is involved, so lModeID and lFlags always reach Module1, and a nonzero result
		/// becomes true. GetMouseMode below reads the mode back.
		/// </summary>
		public virtual bool SetMouseMode(Int32 lModeID,Int32 lFlags)
		{
			return Module1.XgoSetMouseMode(lModeID,lFlags)!=0;
		}

		public virtual Int32 GetMouseMode()
		{
			return Module1.XgoGetMouseMode();
		}

		/// <summary>
		/// Forwards wMenuItem to XgoDeleteMenu without any check and turns a nonzero result into
		/// true.
		/// </summary>
		public virtual bool Menu_DeleteItem(UInt32 wMenuItem)
		{
			return Module1.XgoDeleteMenu(wMenuItem)!=0;
		}

		/// <summary>
		/// Runs a menu item while a parent window is temporarily registered with Module1.
		/// </summary>
		public unsafe virtual bool Menu_Call(UInt32 wMenuItem,IntPtr hWndParent)
		{
			bool bRet=false;
			// A zero handle means no parent. A nonzero handle must name an existing window
			// according to IsWindow; otherwise the menu is not called and false is returned.
			if(hWndParent.ToInt32()==0 || Module1.IsWindow(hWndParent.ToInt32())!=0)
			{
				if(hWndParent.ToInt32()!=0)
				{
					// The parent is registered before XgoCallMenu so that the call runs with it in
					// place.
					Module1.XgoSetTempValtaVoWindow(hWndParent.ToInt32());
				}
				bRet=(Module1.XgoCallMenu(wMenuItem)!=0);
				if(hWndParent.ToInt32()!=0)
				{
					// Set back to 0 after the call, so the window registered above covers this one
					// menu call only.
					Module1.XgoSetTempValtaVoWindow(0);
				}
			}
			return bRet;
		}

		/// <summary>
		/// Same menu call with no IsWindow test and no change to the temporary window.
		/// </summary>
		public virtual bool Menu_Call(UInt32 wMenuItem)
		{
			return Module1.XgoCallMenu(wMenuItem)!=0;
		}

		/// <summary>
		/// bShow becomes 1 or 0, and dwReserved is forwarded untouched.
		/// </summary>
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
		/// The item number is stored as int. MenuItem_GetNextSibling and MenuItem_GetFirstChild
		/// cast it back to UInt32, and in an unchecked context both casts keep the 32-bit pattern,
		/// so 0x80000001 round-trips unchanged.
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
			// The previous item is not checked with IsValid, so a zero val is forwarded to
			// Module1.
			item.val=(int)Module1.XgoMenuItem_GetNextSibling((UInt32)xgoPrevMenuItem.val,dwFlags);
			return item;
		}

		public virtual GEOMENUITEM MenuItem_GetFirstChild(GEOMENUITEM xgoParentMenuItem,UInt32 dwFlags)
		{
			GEOMENUITEM item=new GEOMENUITEM();
			item.val=(int)Module1.XgoMenuItem_GetFirstChild((UInt32)xgoParentMenuItem.val,dwFlags);
			return item;
		}

		/// <summary>
		/// Returns 0 for an invalid map. That is also a possible Module1 result, so the two cases
		/// look the same.
		/// </summary>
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
		/// The result passes through int into UInt32. In an unchecked context the bits are kept, so
		/// an int of -1 comes out as 4294967295. GetLogicalScale, ChangeLogicalScale and the type
		/// walks below follow the same pattern.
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

		/// <summary>
		/// bRefresh is sent as 1 or 0, while wLogScale and lNewValue go through unchanged.
		/// </summary>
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

		/// <summary>
		/// bRedraw is a UInt32 passed as is, unlike the bool flags elsewhere that are converted to
		/// 1 or 0.
		/// </summary>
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
		/// Starts at 1.0 instead of 0, so an invalid map yields a neutral factor of 1.0 rather than
		/// a zero scale value.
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

		/// <summary>
		/// Takes the center as two Int32 values, whereas GetMapCenterPoint returns it as a
		/// GEOPOINT.
		/// </summary>
		public virtual void SetMapCenterPoint(GEOMAP xgoMapID,Int32 lX,Int32 lY)
		{
			if(xgoMapID.IsValid())
			{
				Module1.XgoSetMapCenterPoint(xgoMapID.val,lX,lY);
			}
		}

		/// <summary>
		/// RedrawMap, UpdateMap and FlushMap are void. With an invalid map they do nothing and give
		/// no sign of it.
		/// </summary>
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

		/// <summary>
		/// The color value is cast to uint. An invalid map returns 0.
		/// </summary>
		public virtual UInt32 GetMapBackGroundColor(GEOMAP xgoMapID)
		{
			UInt32 clrBackMap=0;
			if(xgoMapID.IsValid())
			{
				clrBackMap=(uint)Module1.XgoGetMapBackGroundColor(xgoMapID.val);
			}
			return clrBackMap;
		}

		/// <summary>
		/// Does nothing for an invalid map. This class keeps no lock state of its own, so matching
		/// LockScreen with UnlockScreen on the same map is left to the caller.
		/// </summary>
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

		/// <summary>
		/// bEnable becomes 1 or 0. GetFlushMode turns the stored value back into a bool and reports
		/// false for an invalid map.
		/// </summary>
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
		/// Renders for a remote caller: the map is drawn into a local Bitmap, and only the
		/// serialized image bytes are handed to graphic.
		/// </summary>
		public virtual void DrawMapInGraphics(GEOMAP xgoMapID,ref GEORemoteGraphics graphic,Rectangle rcDraw,GEOPOINT xgoPoint,double fScale,Int32 lFlags)
		{
			if(graphic!=null && xgoMapID.IsValid())
			{
				// The target receives its bounds before the image bytes arrive.
				graphic.SetBounds(rcDraw);
				// The bitmap takes its size from rcDraw and uses a fixed 24-bit RGB format. A zero
				// or negative width or height makes the Bitmap constructor throw
				// ArgumentException.
				Bitmap bmp=new Bitmap(rcDraw.Width,rcDraw.Height,System.Drawing.Imaging.PixelFormat.Format24bppRgb);
				Graphics grRemote=System.Drawing.Graphics.FromImage(bmp);
				// Passing ref grRemote selects the Graphics overload below. That overload releases
				// the device context before returning, so bmp already holds the drawing when the
				// next line runs.
				DrawMapInGraphics(xgoMapID,ref grRemote,rcDraw,xgoPoint,fScale,lFlags);
				MemoryStream strm=new MemoryStream();
				BinaryFormatter bf=new BinaryFormatter();
				// BinaryFormatter writes the whole Bitmap object into strm, and graphic is then
				// given the stream's byte array.
				bf.Serialize(strm,bmp);
				graphic.SetBuffer(strm.GetBuffer());
				// The Graphics is disposed before the Bitmap it draws on.
				grRemote.Dispose();
				bmp.Dispose();
			}
		}

		/// <summary>
		/// Same remote path as DrawMapInGraphics, with fXRatio and fYRatio passed through to the
		/// Graphics overload.
		/// </summary>
		public virtual void DrawMapInGraphicsWithRatios(GEOMAP xgoMapID,ref GEORemoteGraphics graphic,Rectangle rcDraw,GEOPOINT xgoPoint,double fScale,double fXRatio,double fYRatio,Int32 lFlags)
		{
			if(graphic!=null && xgoMapID.IsValid())
			{
				graphic.SetBounds(rcDraw);
				// The pixel format comes from graphic instead of being fixed at 24-bit RGB as in
				// the plain overload.
				Bitmap bmp=new Bitmap(rcDraw.Width,rcDraw.Height,graphic.GetPixelFormat());
				Graphics grRemote=System.Drawing.Graphics.FromImage(bmp);
				DrawMapInGraphicsWithRatios(xgoMapID,ref grRemote,rcDraw,xgoPoint,fScale,fXRatio,fYRatio,lFlags);
				MemoryStream strm=new MemoryStream();
				BinaryFormatter bf=new BinaryFormatter();
				bf.Serialize(strm,bmp);
				graphic.SetBuffer(strm.GetBuffer());
				grRemote.Dispose();
				bmp.Dispose();
			}
		}

		/// <summary>
		/// wType is narrowed to UInt16 while wInsertType already is one, and bInsertAfter becomes 1
		/// or 0.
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

		/// <summary>
		/// Both wType and wSubType are narrowed to UInt16, so values above 65535 lose their high
		/// bits before they reach Module1.
		/// </summary>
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
		/// Starts the type walk. Each value it returns can be passed as wPreviousType to
		/// GetNextType, which, unlike MoveType, forwards the full UInt32.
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

		/// <summary>
		/// Starts the walk over subtypes of one type, continued by GetNextSubType with the previous
		/// subtype number.
		/// </summary>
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
		/// Adds bEnumVirtualAlso as 1 or 0 to the subtype walk. GetNextSubTypeExt takes the same
		/// flag, so both halves of a walk can use the same setting.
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

		/// <summary>
		/// Returns Module1's kind number through the int-to-uint round trip, or 0 for an invalid
		/// map.
		/// </summary>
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

		/// <summary>
		/// The field count comes back as UInt32. An invalid map returns 0, which reads the same as
		/// a subtype with no fields.
		/// </summary>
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

		/// <summary>
		/// Returns the raw Module1 value as UInt32 rather than converting it to bool.
		/// </summary>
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

		/// <summary>
		/// Returns the object count as Int32. An invalid map gives 0.
		/// </summary>
		public virtual Int32 NumberOfObjectsForType(GEOMAP xgoMapID,UInt32 wType)
		{
			int lRet=0;
			if(xgoMapID.IsValid())
			{
				lRet=Module1.XgoNumberOfObjectsForType(xgoMapID.val,wType);
			}
			return lRet;
		}

		/// <summary>
		/// The visibility, selectability and protection getters share one shape: a nonzero Module1
		/// result is true, and an invalid map is false.
		/// </summary>
		public virtual bool GetTypeSubTypeVisibility(GEOMAP xgoMapID,UInt32 wType,UInt32 wSubType)
		{
			bool bRet=false;
			if(xgoMapID.IsValid())
			{
				bRet=(Module1.XgoGetTypeSubTypeVisibility(xgoMapID.val,wType,wSubType)!=0?true:false);
			}
			return bRet;
		}

		/// <summary>
		/// The setters send the flag as 1 or 0 and report Module1's nonzero result as true. An
		/// invalid map gives false without changing anything.
		/// </summary>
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
		/// The UInt16 from Module1 is returned unchanged, not reduced to a bool. An invalid map
		/// gives 0.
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
		/// Copies the geometry handles into an unmanaged int array and merges them in one Module1
		/// call. The returned geometry has val 0 when nothing was merged.
		/// </summary>
		public unsafe virtual GEOGEOMETRY Geom_MergeIntoLine(GEOGEOMETRY[] pxgoGeometries,double dDistMax,Int32 lFlags)
		{
			GEOGEOMETRY xgoRetGeom=new GEOGEOMETRY();
			xgoRetGeom.val=0;
			// An empty array skips the allocation and returns val 0.
			int lRetCount=pxgoGeometries.GetLength(0);
			if(lRetCount!=0)
			{
				int lRet=0;
				// The shift multiplies the count by 4 bytes per int. For example, 3 geometries
				// give 3 << 2 = 12 bytes.
				int *p=(int *)Module1.malloc((uint)(lRetCount<<2));
				// If malloc returns null, the merge is skipped and val stays 0.
				if(p!=null)
				{
					for(lRet=0;lRet<lRetCount;lRet++)
					{
						p[lRet]=pxgoGeometries[lRet].val;
					}
					xgoRetGeom.val=Module1.XgoGeom_MergeIntoLine((int *)p,(uint)lRetCount,dDistMax,lFlags);
					// The buffer is freed as soon as XgoGeom_MergeIntoLine returns, so it lives
					// only for that call.
					Module1.free(p);
				}
			}
			return xgoRetGeom;
		}

		/// <summary>
		/// The iterator returned here is what Iterator_GetCount, Iterator_GetSkipped,
		/// Iterator_GetFirst, Iterator_GetNext, Iterator_Destroy and Topo_SimplifyGeometries take.
		/// </summary>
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
		/// Destroys the iterator only when the handle is valid. Otherwise it returns false without
		/// calling Module1.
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

		/// <summary>
		/// Returns 0 for an invalid iterator. Module1 could also report 0, so the two cases look
		/// the same.
		/// </summary>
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
		/// An invalid iterator yields an object with val 0, the same as when Module1 returns 0.
		/// Iterator_GetNext behaves the same way.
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
		/// Casts the enum to UInt16 and delegates, so the map check happens in the UInt16 overload.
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
		/// Only a valid filter reaches Module1, and false is returned otherwise.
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
		/// Both the filter and the object must be valid; otherwise the answer is false.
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

		/// <summary>
		/// Requires a valid map and a valid object. Otherwise it returns kind 0.
		/// </summary>
		public unsafe virtual UInt16 GetObjectKind(GEOMAP xgoMapID,GEOOBJECT xgoObject)
		{
			UInt16 wRet=0;
			if(xgoMapID.IsValid() && xgoObject.IsValid())
			{
				wRet=Module1.XgoGetObjectKind(xgoMapID.val,xgoObject.val);
			}
			return wRet;
		}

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
		/// CreateObject and CreateAnimatedObject take the same arguments and differ only in the
		/// Module1 entry point. Neither narrows wType or wSubType.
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

		/// <summary>
		/// No handle check is done here; the add-on name, message and parameter always reach
		/// Module1.
		/// </summary>
		public virtual int SendAddonMessage(string szAddOnName, ushort wMsg, int lParam)
		{
			int ret = 0;
			ret = Module1.XgoSendAddonMessage(szAddOnName, wMsg, lParam);
			return ret;

		}

		/// <summary>
		/// lpSize is passed by ref, so Module1 can write into the caller's Size. An invalid map
		/// leaves it unchanged.
		/// </summary>
		public virtual bool ScrollOffScreen(TalviBex.GEOMAP geoMap, ref System.Drawing.Size lpSize, TalviBex.GEOPOINT xgoPoint)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoScrollOffScreen(geoMap.val, ref lpSize, xgoPoint) != 0);
			}
			return ret;

		}

		/// <summary>
		/// lplDist is only updated when the map is valid; otherwise the caller's value stays as it
		/// was.
		/// </summary>
		public virtual void StringToDist(TalviBex.GEOMAP geoMap, string szText, ref uint lplDist, uint wTransform)
		{
			if (geoMap.IsValid())
			{
				Module1.XgoStringToDist(geoMap.val, szText, ref lplDist, wTransform);
			}

		}

		/// <summary>
		/// Fills the shared text buffer and copies it into szText. szText is "" when the map is
		/// invalid.
		/// </summary>
		public virtual unsafe void DistToString(TalviBex.GEOMAP geoMap, int lDist, out string szText, uint wTransform)
		{
			szText = "";
			if (geoMap.IsValid())
			{
				// m_szBuffer is shared by DistToString, GetLIntInfoName, Topo_UIGetName,
				// GetTypeName and GetSubTypeName. The lock keeps one call's fill-and-copy from
				// overlapping another's on this instance.
				Lock();
				try
				{
					// A zero in the first element means no text from an earlier call sits at the
					// start of the buffer if Module1 writes nothing.
					m_szBuffer[0] = 0;
					Module1.XgoDistToString(geoMap.val, lDist, m_szBuffer, wTransform);
					Module1.DotNet_StringCopy(ref szText, m_szBuffer);
				}
				finally
				{
					// Unlocking in finally releases the buffer even when Module1 or the copy
					// throws.
					UnLock();
				}
			}

		}

		/// <summary>
		/// The argument order is real then internal here, but internal then real in DistToDouble.
		/// Both values are passed by ref.
		/// </summary>
		public virtual void DoubleToDist(TalviBex.GEOMAP geoMap, ref double lpfRealDist, ref double lpfInternalDist, uint wTransform)
		{
			if (geoMap.IsValid())
			{
				Module1.XgoDoubleToDist(geoMap.val, ref lpfRealDist, ref lpfInternalDist, wTransform);
			}

		}

		public virtual void DistToDouble(TalviBex.GEOMAP geoMap, ref double lpfInternalDist, ref double lpfRealDist, uint wTransform)
		{
			if (geoMap.IsValid())
			{
				Module1.XgoDistToDouble(geoMap.val, ref lpfInternalDist, ref lpfRealDist, wTransform);
			}

		}

		/// <summary>
		/// The message string goes to Module1 only when the map is valid. DisplayMessage below
		/// follows the same rule.
		/// </summary>
		public virtual void DisplayMessageInBox(TalviBex.GEOMAP geoMap, string szMessage)
		{
			if (geoMap.IsValid())
			{
				Module1.XgoDisplayMessageInBox(geoMap.val, szMessage);
			}

		}

		public virtual void DisplayMessage(TalviBex.GEOMAP geoMap, string szMessage)
		{
			if (geoMap.IsValid())
			{
				Module1.XgoDisplayMessage(geoMap.val, szMessage);
			}

		}

		/// <summary>
		/// The point and the count wNrTimes are passed by value, and nothing is reported back.
		/// </summary>
		public virtual void FlashArrow(TalviBex.GEOMAP geoMap, TalviBex.GEOPOINT xgoPoint, ushort wNrTimes)
		{
			if (geoMap.IsValid())
			{
				Module1.XgoFlashArrow(geoMap.val, xgoPoint, wNrTimes);
			}

		}

		/// <summary>
		/// The screen Point goes in by value and the result comes back through lpXgoPoint, which
		/// stays unchanged for an invalid map.
		/// </summary>
		public virtual void ScreenToMap(TalviBex.GEOMAP geoMap, System.Drawing.Point Point, ref TalviBex.GEOPOINT lpXgoPoint)
		{
			if (geoMap.IsValid())
			{
				Module1.XgoScreenToMap(geoMap.val, Point, ref lpXgoPoint);
			}

		}

		/// <summary>
		/// Both points are passed by ref, so Module1 can read or write either of them.
		/// </summary>
		public virtual void ScreenToMapReal(TalviBex.GEOMAP geoMap, ref TalviBex.GEOREALPOINT lpxgoRealPoint, ref TalviBex.GEOPOINT lpXgoPoint)
		{
			if (geoMap.IsValid())
			{
				Module1.XgoScreenToMapReal(geoMap.val, ref lpxgoRealPoint, ref lpXgoPoint);
			}

		}

		public virtual void MapToScreen(TalviBex.GEOMAP geoMap, ref TalviBex.GEOPOINT lpXgoPoint, ref System.Drawing.Point lpPoint)
		{
			if (geoMap.IsValid())
			{
				Module1.XgoMapToScreen(geoMap.val, ref lpXgoPoint, ref lpPoint);
			}

		}

		public virtual void MapToScreenReal(TalviBex.GEOMAP geoMap, ref TalviBex.GEOPOINT lpxgoPoint, ref TalviBex.GEOREALPOINT lpxgoRealPoint)
		{
			if (geoMap.IsValid())
			{
				Module1.XgoMapToScreenReal(geoMap.val, ref lpxgoPoint, ref lpxgoRealPoint);
			}

		}

		/// <summary>
		/// lpRect is copied into a WINRECT, passed by ref, and copied back afterward, so the caller
		/// receives whatever the struct holds once the call returns.
		/// </summary>
		public virtual void ScreenToMapRect(TalviBex.GEOMAP geoMap, ref System.Drawing.Rectangle lpRect, ref TalviBex.GEORECT lpXgoRect)
		{
			if (geoMap.IsValid())
			{
				TalviBex.WINRECT rcNativeLpRect = new TalviBex.WINRECT();
				rcNativeLpRect.FromRectangle(lpRect);
				Module1.XgoScreenToMapRect(geoMap.val, ref rcNativeLpRect, ref lpXgoRect);
				lpRect = rcNativeLpRect.ToRectangle();
			}

		}

		/// <summary>
		/// The caller's lpRect seeds the WINRECT before the call, so any field Module1 does not
		/// write keeps the caller's old value after the copy back.
		/// </summary>
		public virtual void MapToScreenRect(TalviBex.GEOMAP geoMap, ref TalviBex.GEORECT lpXgoRect, ref System.Drawing.Rectangle lpRect)
		{
			if (geoMap.IsValid())
			{
				TalviBex.WINRECT rcNativeLpRect = new TalviBex.WINRECT();
				rcNativeLpRect.FromRectangle(lpRect);
				Module1.XgoMapToScreenRect(geoMap.val, ref lpXgoRect, ref rcNativeLpRect);
				lpRect = rcNativeLpRect.ToRectangle();
			}

		}

		/// <summary>
		/// No map is involved. Both sizes are zeroed first, and a nonzero result becomes true.
		/// </summary>
		public virtual bool GetScreenSizes(out uint lpWidth, out uint lpHeight)
		{
			lpWidth = 0;
			lpHeight = 0;
			bool ret = false;
			ret = (Module1.XgoGetScreenSizes(out lpWidth, out lpHeight) != 0);
			return ret;

		}

		/// <summary>
		/// The out struct starts as a new GEOZINFO, so an invalid map returns that default.
		/// </summary>
		public virtual void GetZInfo(TalviBex.GEOMAP geoMap, out TalviBex.GEOZINFO lpxgoZInfo)
		{
			lpxgoZInfo = new GEOZINFO();
			if (geoMap.IsValid())
			{
				Module1.XgoGetZInfo(geoMap.val, out lpxgoZInfo);
			}

		}

		/// <summary>
		/// lpxgoOrgPoint is passed by ref, and an invalid map returns object val 0. FindPoint3D
		/// follows the same pattern with a 3D point.
		/// </summary>
		public virtual TalviBex.GEOOBJECT FindPoint(TalviBex.GEOMAP geoMap, ref TalviBex.GEOPOINT lpxgoOrgPoint, int lDistance, int lFlags)
		{
			TalviBex.GEOOBJECT ret;
			ret.val = 0;
			if (geoMap.IsValid())
			{
				ret.val = Module1.XgoFindPoint(geoMap.val, ref lpxgoOrgPoint, lDistance, lFlags);
			}
			return ret;

		}

		public virtual TalviBex.GEOOBJECT FindPoint3D(TalviBex.GEOMAP geoMap, ref TalviBex.GEOPOINT3D lpxgoOrgPoint3D, int lDistance, int lFlags)
		{
			TalviBex.GEOOBJECT ret;
			ret.val = 0;
			if (geoMap.IsValid())
			{
				ret.val = Module1.XgoFindPoint3D(geoMap.val, ref lpxgoOrgPoint3D, lDistance, lFlags);
			}
			return ret;

		}

		/// <summary>
		/// The rectangle and point tests below use no map. They pass their structs by ref and turn
		/// a nonzero result into true.
		/// </summary>
		public virtual bool RectInRect(ref TalviBex.GEORECT lpxgoRect1, ref TalviBex.GEORECT lpxgoRect2)
		{
			bool ret = false;
			ret = (Module1.XgoRectInRect(ref lpxgoRect1, ref lpxgoRect2) != 0);
			return ret;

		}

		public virtual bool RectIntersectRect(ref TalviBex.GEORECT lpxgoRect1, ref TalviBex.GEORECT lpxgoRect2)
		{
			bool ret = false;
			ret = (Module1.XgoRectIntersectRect(ref lpxgoRect1, ref lpxgoRect2) != 0);
			return ret;

		}

		public virtual bool PtInRect(ref TalviBex.GEOPOINT lpxgoPoint, ref TalviBex.GEORECT lpxgoRect)
		{
			bool ret = false;
			ret = (Module1.XgoPtInRect(ref lpxgoPoint, ref lpxgoRect) != 0);
			return ret;

		}

		/// <summary>
		/// The four endpoints and the intersection are all passed by ref, and lpxgoIntersection is
		/// the point Module1 can fill.
		/// </summary>
		public virtual bool SegmentIntersectSegment(ref TalviBex.GEOPOINT lpxgoPoint1, ref TalviBex.GEOPOINT lpxgoPoint2, ref TalviBex.GEOPOINT lpxgoPoint3, ref TalviBex.GEOPOINT lpxgoPoint4, ref TalviBex.GEOPOINT lpxgoIntersection)
		{
			bool ret = false;
			ret = (Module1.XgoSegmentIntersectSegment(ref lpxgoPoint1, ref lpxgoPoint2, ref lpxgoPoint3, ref lpxgoPoint4, ref lpxgoIntersection) != 0);
			return ret;

		}

		/// <summary>
		/// The map and the list are checked, but xgoObject is forwarded unchecked. bDissoc and
		/// bDeleteOrg are sent as 1 or 0.
		/// </summary>
		public virtual TalviBex.GEOLIST Topo_PolyListCutting(TalviBex.GEOMAP geoMap, TalviBex.GEOLIST xgoList, TalviBex.GEOOBJECT xgoObject, string lpszMessage, bool bDissoc, bool bDeleteOrg)
		{
			TalviBex.GEOLIST ret;
			ret.val = 0;
			if (geoMap.IsValid()&&xgoList.IsValid())
			{
				ret.val = Module1.XgoPolyListCutting(geoMap.val, xgoList.val, xgoObject.val, lpszMessage, (int)(bDissoc ? 1 : 0), (int)(bDeleteOrg ? 1 : 0));
			}
			return ret;

		}

		/// <summary>
		/// Needs a valid map and a valid object. lpxgoCentroid is left untouched when either check
		/// fails.
		/// </summary>
		public virtual bool Topo_GetPolygonCentroid(TalviBex.GEOMAP geoMap, TalviBex.GEOOBJECT xgoObject, ref TalviBex.GEOPOINT lpxgoCentroid)
		{
			bool ret = false;
			if (geoMap.IsValid()&&xgoObject.IsValid())
			{
				ret = (Module1.XgoGetPolygonCentroid(geoMap.val, xgoObject.val, ref lpxgoCentroid) != 0);
			}
			return ret;

		}

		/// <summary>
		/// Only the map and FirstLayer are checked; SecondLayer and xgoResList are forwarded by
		/// val.
		/// </summary>
		public virtual int Topo_IntersectLayers(TalviBex.GEOMAP geoMap, TalviBex.GEOLIST FirstLayer, ushort wFirstLayerKind, TalviBex.GEOLIST SecondLayer, ushort SecondLayerKind, string lpszConfigName, TalviBex.GEOLIST xgoResList, int lFlags)
		{
			int ret = 0;
			if (geoMap.IsValid()&&FirstLayer.IsValid())
			{
				ret = Module1.XgoIntersectLayers(geoMap.val, FirstLayer.val, wFirstLayerKind, SecondLayer.val, SecondLayerKind, lpszConfigName, xgoResList.val, lFlags);
			}
			return ret;

		}

		public virtual bool Topo_CreateIntersections(TalviBex.GEOMAP geoMap, ushort wIteratorKind, int lIteratorID, uint wType, uint wSubType, ref TalviBex.GEOLIST lpxgoResultList, int lFlags, ref TalviBex.GEOUNIT lpxgoTolValue)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				// ref lpxgoResultList.val lets Module1 write straight into the val field of the
				// caller's list.
				ret = (Module1.XgoCreateIntersections(geoMap.val, wIteratorKind, lIteratorID, wType, wSubType, ref lpxgoResultList.val, lFlags, ref lpxgoTolValue) != 0);
			}
			return ret;

		}

		/// <summary>
		/// Unlike GetNextLIntInfo, this checks liiID too before filling the shared buffer.
		/// </summary>
		public virtual unsafe bool GetLIntInfoName(TalviBex.GEOMAP geoMap, TalviBex.GEOLINTINFOID liiID, out string lpszName)
		{
			lpszName = "";
			bool ret = false;
			if (geoMap.IsValid()&&liiID.IsValid())
			{
				Lock();
				try
				{
					m_szBuffer[0] = 0;
					// The result is captured first, but the copy runs either way, so on failure
					// lpszName receives whatever the buffer holds.
					ret = (Module1.XgoGetLIntInfoName(geoMap.val, liiID.val, m_szBuffer) != 0);
					Module1.DotNet_StringCopy(ref lpszName, m_szBuffer);
				}
				finally
				{
					UnLock();
				}
			}
			return ret;

		}

		/// <summary>
		/// Same shared-buffer pattern as GetLIntInfoName, keyed by a union-info id.
		/// </summary>
		public virtual unsafe bool Topo_UIGetName(TalviBex.GEOMAP geoMap, TalviBex.GEOLUNIINFOID lUnionID, out string lpszName)
		{
			lpszName = "";
			bool ret = false;
			if (geoMap.IsValid()&&lUnionID.IsValid())
			{
				Lock();
				try
				{
					m_szBuffer[0] = 0;
					ret = (Module1.XgoTopo_UIGetName(geoMap.val, lUnionID.val, m_szBuffer) != 0);
					Module1.DotNet_StringCopy(ref lpszName, m_szBuffer);
				}
				finally
				{
					UnLock();
				}
			}
			return ret;

		}

		/// <summary>
		/// Both out values are zeroed first, so a failed check returns 0 and 0 along with false.
		/// </summary>
		public virtual bool Topo_UIGetFilter(TalviBex.GEOMAP geoMap, TalviBex.GEOLUNIINFOID lUnionID, out ushort lpwType, out ushort lpwSubType)
		{
			lpwType = 0;
			lpwSubType = 0;
			bool ret = false;
			if (geoMap.IsValid()&&lUnionID.IsValid())
			{
				ret = (Module1.XgoTopo_UIGetFilter(geoMap.val, lUnionID.val, out lpwType, out lpwSubType) != 0);
			}
			return ret;

		}

		/// <summary>
		/// Same shape as Topo_UIGetFilter, reading the type and subtype through a different entry
		/// point.
		/// </summary>
		public virtual bool Topo_UIGetTypeSubType(TalviBex.GEOMAP geoMap, TalviBex.GEOLUNIINFOID lUnionID, out ushort lpwType, out ushort lpwSubType)
		{
			lpwType = 0;
			lpwSubType = 0;
			bool ret = false;
			if (geoMap.IsValid()&&lUnionID.IsValid())
			{
				ret = (Module1.XgoTopo_UIGetTypeSubType(geoMap.val, lUnionID.val, out lpwType, out lpwSubType) != 0);
			}
			return ret;

		}

		/// <summary>
		/// Only the map is checked; the filter val is forwarded even when zero. The GEOFLOODFILL
		/// returned here is what FloodFill_Do and FloodFill_End take.
		/// </summary>
		public virtual TalviBex.GEOFLOODFILL FloodFill_Start(TalviBex.GEOMAP geoMap, ref TalviBex.GEORECT lpxgoRect, TalviBex.GEOFILTER xgoFilter)
		{
			TalviBex.GEOFLOODFILL ret;
			ret.val = 0;
			if (geoMap.IsValid())
			{
				ret.val = Module1.XgoFloodFill_Start(geoMap.val, ref lpxgoRect, xgoFilter.val);
			}
			return ret;

		}

		/// <summary>
		/// An invalid flood-fill handle returns object val 0 without calling Module1.
		/// </summary>
		public virtual TalviBex.GEOOBJECT FloodFill_Do(TalviBex.GEOFLOODFILL xgoFloodFill, ref TalviBex.GEOPOINT lpxgoPoint, uint wType, uint wSubType, int lFlags)
		{
			TalviBex.GEOOBJECT ret;
			ret.val = 0;
			if (xgoFloodFill.IsValid())
			{
				ret.val = Module1.XgoFloodFill_Do(xgoFloodFill.val, ref lpxgoPoint, wType, wSubType, lFlags);
			}
			return ret;

		}

		/// <summary>
		/// A one-call form that takes the map, rectangle and point together, with no separate start
		/// or end handle.
		/// </summary>
		public virtual TalviBex.GEOOBJECT FloodFill_Create(TalviBex.GEOMAP geoMap, ref TalviBex.GEORECT lpxgoRect, ref TalviBex.GEOPOINT lpxgoPoint, uint wType, uint wSubType, int lFlags)
		{
			TalviBex.GEOOBJECT ret;
			ret.val = 0;
			if (geoMap.IsValid())
			{
				ret.val = Module1.XgoFloodFill_Create(geoMap.val, ref lpxgoRect, ref lpxgoPoint, wType, wSubType, lFlags);
			}
			return ret;

		}

		/// <summary>
		/// No checks are made here; the instance handle and the menu text always reach Module1.
		/// </summary>
		public virtual uint InsertAddonMenu(int hXgoInst, string szMenuText, uint wInsertPos, uint wMenuItem, int lFlags)
		{
			uint ret = 0;
			ret = Module1.XgoInsertAddonMenu(hXgoInst, szMenuText, wInsertPos, wMenuItem, lFlags);
			return ret;

		}

		/// <summary>
		/// hWnd is passed as int, and lpAccel by ref.
		/// </summary>
		public virtual uint Menu_InsertItemExt(int hXgoInst, int hWnd, string szMenuText, uint dwReserved, uint wInsertPos, uint wMenuItem, int lFlags, ref TalviBex.GEOACCEL lpAccel)
		{
			uint ret = 0;
			ret = Module1.XgoMenu_InsertItemExt(hXgoInst, hWnd, szMenuText, dwReserved, wInsertPos, wMenuItem, lFlags, ref lpAccel);
			return ret;

		}

		/// <summary>
		/// Looks up an item number by its text and returns Module1's value unchanged.
		/// </summary>
		public virtual uint Menu_GetItemID(uint dwReserved, string szText)
		{
			uint ret = 0;
			ret = Module1.XgoMenu_GetItemID(dwReserved, szText);
			return ret;

		}

		/// <summary>
		/// pMenuItemInfos starts as a new struct, so an invalid item returns defaults along with
		/// false.
		/// </summary>
		public virtual bool MenuItem_GetInfos(TalviBex.GEOMENUITEM xgoParentMenuItem, out TalviBex.GEOMENUITEMINFOS pMenuItemInfos, uint dwFlags)
		{
			pMenuItemInfos = new GEOMENUITEMINFOS();
			bool ret = false;
			if (xgoParentMenuItem.IsValid())
			{
				ret = (Module1.XgoMenuItem_GetInfos(xgoParentMenuItem.val, out pMenuItemInfos, dwFlags) != 0);
			}
			return ret;

		}

		/// <summary>
		/// The unit, square-unit, angle-unit and print-unit families share one shape: a GetFirst
		/// method, a GetNext method taking lPrevUnit, a FromText method and an Info method. Each
		/// starts its out struct as new GEOUNITINFO.
		/// </summary>
		public virtual int GetFirstUnit(out TalviBex.GEOUNITINFO lpxgoUnitInfo)
		{
			lpxgoUnitInfo = new GEOUNITINFO();
			int ret = 0;
			ret = Module1.XgoGetFirstUnit(out lpxgoUnitInfo);
			return ret;

		}

		public virtual int GetNextUnit(out TalviBex.GEOUNITINFO lpxgoUnitInfo, int lPrevUnit)
		{
			lpxgoUnitInfo = new GEOUNITINFO();
			int ret = 0;
			ret = Module1.XgoGetNextUnit(out lpxgoUnitInfo, lPrevUnit);
			return ret;

		}

		/// <summary>
		/// Returns Module1's ushort as is; no map is involved.
		/// </summary>
		public virtual ushort GetUnitFromText(string szUnit)
		{
			ushort ret = 0;
			ret = Module1.XgoGetUnitFromText(szUnit);
			return ret;

		}

		public virtual bool GetUnitInfo(int lUnit, out TalviBex.GEOUNITINFO lpxgoUnitInfo)
		{
			lpxgoUnitInfo = new GEOUNITINFO();
			bool ret = false;
			ret = (Module1.XgoGetUnitInfo(lUnit, out lpxgoUnitInfo) != 0);
			return ret;

		}

		public virtual int GetFirstSquareUnit(out TalviBex.GEOUNITINFO lpxgoUnitInfo)
		{
			lpxgoUnitInfo = new GEOUNITINFO();
			int ret = 0;
			ret = Module1.XgoGetFirstSquareUnit(out lpxgoUnitInfo);
			return ret;

		}

		public virtual int GetNextSquareUnit(out TalviBex.GEOUNITINFO lpxgoUnitInfo, int lPrevUnit)
		{
			lpxgoUnitInfo = new GEOUNITINFO();
			int ret = 0;
			ret = Module1.XgoGetNextSquareUnit(out lpxgoUnitInfo, lPrevUnit);
			return ret;

		}

		public virtual ushort GetSquareUnitFromText(string szUnit)
		{
			ushort ret = 0;
			ret = Module1.XgoGetSquareUnitFromText(szUnit);
			return ret;

		}

		public virtual bool GetSquareUnitInfo(int lUnit, out TalviBex.GEOUNITINFO lpxgoUnitInfo)
		{
			lpxgoUnitInfo = new GEOUNITINFO();
			bool ret = false;
			ret = (Module1.XgoGetSquareUnitInfo(lUnit, out lpxgoUnitInfo) != 0);
			return ret;

		}

		public virtual int GetFirstAngleUnit(out TalviBex.GEOUNITINFO lpxgoUnitInfo)
		{
			lpxgoUnitInfo = new GEOUNITINFO();
			int ret = 0;
			ret = Module1.XgoGetFirstAngleUnit(out lpxgoUnitInfo);
			return ret;

		}

		public virtual int GetNextAngleUnit(out TalviBex.GEOUNITINFO lpxgoUnitInfo, int lPrevUnit)
		{
			lpxgoUnitInfo = new GEOUNITINFO();
			int ret = 0;
			ret = Module1.XgoGetNextAngleUnit(out lpxgoUnitInfo, lPrevUnit);
			return ret;

		}

		public virtual ushort GetAngleUnitFromText(string szUnit)
		{
			ushort ret = 0;
			ret = Module1.XgoGetAngleUnitFromText(szUnit);
			return ret;

		}

		public virtual bool GetAngleUnitInfo(int lUnit, out TalviBex.GEOUNITINFO lpxgoUnit)
		{
			lpxgoUnit = new GEOUNITINFO();
			bool ret = false;
			ret = (Module1.XgoGetAngleUnitInfo(lUnit, out lpxgoUnit) != 0);
			return ret;

		}

		public virtual int GetFirstPrintUnit(out TalviBex.GEOUNITINFO lpxgoUnitInfo)
		{
			lpxgoUnitInfo = new GEOUNITINFO();
			int ret = 0;
			ret = Module1.XgoGetFirstPrintUnit(out lpxgoUnitInfo);
			return ret;

		}

		public virtual int GetNextPrintUnit(out TalviBex.GEOUNITINFO lpxgoUnitInfo, int lPrevUnit)
		{
			lpxgoUnitInfo = new GEOUNITINFO();
			int ret = 0;
			ret = Module1.XgoGetNextPrintUnit(out lpxgoUnitInfo, lPrevUnit);
			return ret;

		}

		public virtual ushort GetPrintUnitFromText(string szUnit)
		{
			ushort ret = 0;
			ret = Module1.XgoGetPrintUnitFromText(szUnit);
			return ret;

		}

		public virtual bool GetPrintUnitInfo(int lUnit, out TalviBex.GEOUNITINFO lpxgoUnitInfo)
		{
			lpxgoUnitInfo = new GEOUNITINFO();
			bool ret = false;
			ret = (Module1.XgoGetPrintUnitInfo(lUnit, out lpxgoUnitInfo) != 0);
			return ret;

		}

		/// <summary>
		/// lpfScaleValue starts at 0 and is only overwritten when the map is valid.
		/// </summary>
		public virtual void GetScale(TalviBex.GEOMAP geoMap, out double lpfScaleValue)
		{
			lpfScaleValue = 0;
			if (geoMap.IsValid())
			{
				Module1.XgoGetScale(geoMap.val, out lpfScaleValue);
			}

		}

		/// <summary>
		/// lpfScaleValue is passed by ref, so an invalid map leaves the caller's value unchanged.
		/// </summary>
		public virtual void ComputeScaleFromRect(TalviBex.GEOMAP geoMap, ref TalviBex.GEORECT lpXgoRect, ref double lpfScaleValue)
		{
			if (geoMap.IsValid())
			{
				Module1.XgoComputeScaleFromRect(geoMap.val, ref lpXgoRect, ref lpfScaleValue);
			}

		}

		/// <summary>
		/// Returns 0 for an invalid map. The window rectangle makes the WINRECT round trip, and the
		/// device context is passed as int.
		/// </summary>
		public virtual double ComputeScaleFromRectExt(TalviBex.GEOMAP geoMap, ref TalviBex.GEORECT lpxgoRect, ref System.Drawing.Rectangle lprcWinRect, int hDCDestination)
		{
			double ret = 0;
			if (geoMap.IsValid())
			{
				TalviBex.WINRECT rcNativeLprcWinRect = new TalviBex.WINRECT();
				rcNativeLprcWinRect.FromRectangle(lprcWinRect);
				ret = Module1.XgoComputeScaleFromRectExt(geoMap.val, ref lpxgoRect, ref rcNativeLprcWinRect, hDCDestination);
				lprcWinRect = rcNativeLprcWinRect.ToRectangle();
			}
			return ret;

		}

		/// <summary>
		/// Works on a map path rather than an open map handle, so no IsValid check is made.
		/// bVerbose is sent as 1 or 0, and pxgoCheck is passed by ref.
		/// </summary>
		public virtual bool Map_Check(string szMapPath, bool bVerbose, ref TalviBex.GEOCHECKSUMMARY pxgoCheck, string szCheckFilePath, int lFlags)
		{
			bool ret = false;
			ret = (Module1.XgoMap_Check(szMapPath, (int)(bVerbose ? 1 : 0), ref pxgoCheck, szCheckFilePath, lFlags) != 0);
			return ret;

		}

		/// <summary>
		/// Takes only a file name and turns a nonzero result into true.
		/// </summary>
		public virtual bool Map_HasCrashStatus(string szFileName)
		{
			bool ret = false;
			ret = (Module1.XgoMap_HasCrashStatus(szFileName) != 0);
			return ret;

		}

		/// <summary>
		/// wIterKind and lIterID have the same shape as Iterator_Create's kind and id. Only the map
		/// is checked.
		/// </summary>
		public virtual bool Map_SaveTo(TalviBex.GEOMAP geoMap, string szCopyPath, ushort wIterKind, int lIterID, int lFlags)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoMap_SaveTo(geoMap.val, szCopyPath, wIterKind, lIterID, lFlags) != 0);
			}
			return ret;

		}

		/// <summary>
		/// The out point starts as a new GEOPOINT, so an invalid map returns that default.
		/// </summary>
		public virtual void GetMapCenterPoint(TalviBex.GEOMAP geoMap, out TalviBex.GEOPOINT lpxgoPoint)
		{
			lpxgoPoint = new GEOPOINT();
			if (geoMap.IsValid())
			{
				Module1.XgoGetMapCenterPoint(geoMap.val, out lpxgoPoint);
			}

		}

		/// <summary>
		/// The point and the scale are passed by value, and nothing is reported back.
		/// </summary>
		public virtual void PrintMap(TalviBex.GEOMAP geoMap, TalviBex.GEOPOINT xgoPoint, double fScale)
		{
			if (geoMap.IsValid())
			{
				Module1.XgoPrintMap(geoMap.val, xgoPoint, fScale);
			}

		}

		/// <summary>
		/// lprcClient makes the WINRECT round trip, so Module1 can write into the caller's
		/// rectangle.
		/// </summary>
		public virtual void ComputeDrawingParameters(TalviBex.GEOMAP geoMap, TalviBex.GEOPOINT xgoPoint, double fScale, int hWnd, ref System.Drawing.Rectangle lprcClient)
		{
			if (geoMap.IsValid())
			{
				TalviBex.WINRECT rcNativeLprcClient = new TalviBex.WINRECT();
				rcNativeLprcClient.FromRectangle(lprcClient);
				Module1.XgoComputeDrawingParameters(geoMap.val, xgoPoint, fScale, hWnd, ref rcNativeLprcClient);
				lprcClient = rcNativeLprcClient.ToRectangle();
			}

		}

		/// <summary>
		/// Both coordinates start at 0; GetMousePoint below returns a Point that starts as the
		/// default.
		/// </summary>
		public virtual void GetMouse(TalviBex.GEOMAP geoMap, out uint lpX, out uint lpY)
		{
			lpX = 0;
			lpY = 0;
			if (geoMap.IsValid())
			{
				Module1.XgoGetMouse(geoMap.val, out lpX, out lpY);
			}

		}

		public virtual void GetMousePoint(TalviBex.GEOMAP geoMap, out System.Drawing.Point lpPoint)
		{
			lpPoint = new System.Drawing.Point();
			if (geoMap.IsValid())
			{
				Module1.XgoGetMousePoint(geoMap.val, out lpPoint);
			}

		}

		/// <summary>
		/// The GEOMETRY_KIND enum is cast to int. The Ext variants below also cast a
		/// GEOMETRY_3DKIND.
		/// </summary>
		public virtual bool AddType(TalviBex.GEOMAP geoMap, string szType, string szSubType, TalviBex.GEOMETRY_KIND wKind)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoAddType(geoMap.val, szType, szSubType, (int)wKind) != 0);
			}
			return ret;

		}

		public virtual bool AddTypeExt(TalviBex.GEOMAP geoMap, string szType, string szSubType, TalviBex.GEOMETRY_KIND wKind, TalviBex.GEOMETRY_3DKIND w3DKind)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoAddTypeExt(geoMap.val, szType, szSubType, (int)wKind, (int)w3DKind) != 0);
			}
			return ret;

		}

		/// <summary>
		/// Adds a subtype by names, with the same kind cast as AddType.
		/// </summary>
		public virtual bool AddSubType(TalviBex.GEOMAP geoMap, string szType, string szSubType, TalviBex.GEOMETRY_KIND wKind)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoAddSubType(geoMap.val, szType, szSubType, (int)wKind) != 0);
			}
			return ret;

		}

		public virtual bool AddSubTypeExt(TalviBex.GEOMAP geoMap, string szType, string szSubType, TalviBex.GEOMETRY_KIND wKind, TalviBex.GEOMETRY_3DKIND w3DKind)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoAddSubTypeExt(geoMap.val, szType, szSubType, (int)wKind, (int)w3DKind) != 0);
			}
			return ret;

		}

		/// <summary>
		/// Turns a type name into its number, or 0 for an invalid map. GetSubTypeNumber takes both
		/// names.
		/// </summary>
		public virtual uint GetTypeNumber(TalviBex.GEOMAP geoMap, string szTypeName)
		{
			uint ret = 0;
			if (geoMap.IsValid())
			{
				ret = Module1.XgoGetTypeNumber(geoMap.val, szTypeName);
			}
			return ret;

		}

		public virtual uint GetSubTypeNumber(TalviBex.GEOMAP geoMap, string szTypeName, string szSubTypeName)
		{
			uint ret = 0;
			if (geoMap.IsValid())
			{
				ret = Module1.XgoGetSubTypeNumber(geoMap.val, szTypeName, szSubTypeName);
			}
			return ret;

		}

		/// <summary>
		/// Returns Module1's number and fills szTypeName from the shared buffer under the lock.
		/// </summary>
		public virtual unsafe uint GetTypeName(TalviBex.GEOMAP geoMap, uint wType, out string szTypeName)
		{
			szTypeName = "";
			uint ret = 0;
			if (geoMap.IsValid())
			{
				Lock();
				try
				{
					m_szBuffer[0] = 0;
					ret = Module1.XgoGetTypeName(geoMap.val, wType, m_szBuffer);
					Module1.DotNet_StringCopy(ref szTypeName, m_szBuffer);
				}
				finally
				{
					UnLock();
				}
			}
			return ret;

		}

		/// <summary>
		/// Same shared-buffer pattern as GetTypeName, with the subtype number added.
		/// </summary>
		public virtual unsafe uint GetSubTypeName(TalviBex.GEOMAP geoMap, uint wType, uint wSubType, out string szSubTypeName)
		{
			szSubTypeName = "";
			uint ret = 0;
			if (geoMap.IsValid())
			{
				Lock();
				try
				{
					m_szBuffer[0] = 0;
					ret = Module1.XgoGetSubTypeName(geoMap.val, wType, wSubType, m_szBuffer);
					Module1.DotNet_StringCopy(ref szSubTypeName, m_szBuffer);
				}
				finally
				{
					UnLock();
				}
			}
			return ret;

		}

		/// <summary>
		/// Type and subtype renames go by name, whereas ChangeFieldName identifies the field by
		/// type, subtype and field numbers.
		/// </summary>
		public virtual bool ChangeTypeName(TalviBex.GEOMAP geoMap, string szType, string szNewTypeName)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoChangeTypeName(geoMap.val, szType, szNewTypeName) != 0);
			}
			return ret;

		}

		public virtual bool ChangeSubTypeName(TalviBex.GEOMAP geoMap, string szType, string szSubType, string szNewSubType)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoChangeSubTypeName(geoMap.val, szType, szSubType, szNewSubType) != 0);
			}
			return ret;

		}

		public virtual bool ChangeFieldName(TalviBex.GEOMAP geoMap, uint wType, uint wSubType, int xgoField, string szNewFieldName)
		{
			bool ret = false;
			if (geoMap.IsValid())
			{
				ret = (Module1.XgoChangeFieldName(geoMap.val, wType, wSubType, xgoField, szNewFieldName) != 0);
			}
			return ret;

		}

		/// <summary>
		/// A zero xgoFromMenu is passed on unchecked, so the search may start from the top menu.
		/// </summary>
		public virtual TalviBex.GEOMENUITEM MenuItem_Find(ref TalviBex.GEOMENUITEMINFOS pxgoMenuInfos, TalviBex.GEOMENUITEM xgoFromMenu)
		{
			TalviBex.GEOMENUITEM ret;
			ret.val = Module1.XgoMenuItem_Find(ref pxgoMenuInfos, xgoFromMenu.val);
			return ret;
		}

		/// <summary>
		/// The engine draws into the device context of the Graphics, which cannot be used for
		/// anything else until ReleaseHdc. A null graphics or an invalid map draws nothing.
		/// </summary>
		public virtual void DrawMapInGraphics(GEOMAP xgoMapID,ref Graphics graphics,Rectangle rcDraw,GEOPOINT xgoPoint,double fScale,Int32 lFlags)
		{
			// The drawing area is converted to WINRECT before the device context is taken.
			if(graphics!=null && xgoMapID.IsValid())
			{
				WINRECT rcNative=new WINRECT();
				rcNative.FromRectangle(rcDraw);
				IntPtr hDC=graphics.GetHdc();
				try
				{
					Module1.XgoDrawMapInGraphics(xgoMapID.val,hDC.ToInt32(),ref rcNative,xgoPoint,fScale,lFlags);
				}
				finally
				{
					// The device context is released in finally, so the Graphics becomes usable
					// again even when Module1 throws.
					graphics.ReleaseHdc(hDC);
				}
			}
		}

		/// <summary>
		/// Same device-context handling as the plain Graphics overload, with fXRatio and fYRatio
		/// added to the call.
		/// </summary>
		public virtual void DrawMapInGraphicsWithRatios(GEOMAP xgoMapID,ref Graphics graphics,Rectangle rcDraw,GEOPOINT xgoPoint,double fScale,double fXRatio,double fYRatio,Int32 lFlags)
		{
			if(graphics!=null && xgoMapID.IsValid())
			{
				WINRECT rcNative=new WINRECT();
				rcNative.FromRectangle(rcDraw);
				IntPtr hDC=graphics.GetHdc();
				try
				{
					Module1.XgoDrawMapInGraphicsWithRatios(xgoMapID.val,hDC.ToInt32(),ref rcNative,xgoPoint,fScale,fXRatio,fYRatio,lFlags);
				}
				finally
				{
					// Released in finally for the same reason as in the plain overload.
					graphics.ReleaseHdc(hDC);
				}
			}
		}
	}
}
