using System;
using TalviBex;

namespace TalteVel
{
    public partial class XgoApi : MarshalByRefObject , TalviBex.IXgoApi, IDisposable
    {
        /// <summary>
        /// Partial part of the remoting server object: each member forwards one call to the native
        /// engine through TalviBex.Xgo, unwrapping the handle structs to their raw val. Members
        /// that check IsValid first skip the native call and return zero, false or an empty handle;
        /// members without a check pass the raw values straight through.
        /// </summary>
        public virtual int GetFieldKindAny(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, int xgoFldID)
        {
            return TalviBex.Xgo.XgoGetFieldKindExt(xgoMapID.val, wType, wSubType, xgoFldID);   
        }

        public virtual UInt16 GetFieldPosition(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, int xgoFieldID)
        {
            return TalviBex.Xgo.XgoGetFieldPosition(xgoMapID.val, wType, wSubType, xgoFieldID);
        }

        /// <summary>
        /// Returns a field-record handle whose val is zero when either handle is invalid; the
        /// caller must release a non-zero result with Fields_Free.
        /// </summary>
        public virtual GEOHFIELD Fields_Get(GEOMAP xgoMapID, GEOOBJECT xgoObject)
        {
            GEOHFIELD haddr;
            haddr.val = 0;

            // Both handles must pass IsValid, otherwise no native call is made and the zero handle
            // is returned.
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                haddr.val = TalviBex.Xgo.XgoGetFields(xgoMapID.val, xgoObject.val);

            return haddr;
        }

        /// <summary>
        /// Returns false without calling the engine when either handle is invalid; otherwise true
        /// only when the engine returns non-zero. Changes reach storage only after Fields_Save.
        /// </summary>
        public virtual bool Fields_SetNumericValue(GEOMAP xgoMapID, GEOHFIELD xgohField, Int32 lFieldID, double fValue)
        {
            bool bSuccess = false;

            if (xgoMapID.IsValid() && xgohField.IsValid())
                bSuccess = TalviBex.Xgo.XgoSetFieldNumericValue(xgoMapID.val, xgohField.val, lFieldID, fValue) != 0;

            return bSuccess;
        }

        public virtual bool Fields_Save(GEOMAP xgoMapID, GEOHFIELD xgohField)
        {
            bool bSuccess = false;

            if (xgoMapID.IsValid() && xgohField.IsValid())
                bSuccess = TalviBex.Xgo.XgoSaveFields(xgoMapID.val, xgohField.val) != 0;

            return bSuccess;
        }

        /// <summary>
        /// Releases a field record obtained from Fields_Get or Fields_Create; an invalid map or
        /// field handle returns false and frees nothing.
        /// </summary>
        public virtual bool Fields_Free(GEOMAP xgoMapID, GEOHFIELD xgohField)
        {
            bool bSuccess = false;

            if (xgoMapID.IsValid() && xgohField.IsValid())
                bSuccess = TalviBex.Xgo.XgoFreeFields(xgoMapID.val, xgohField.val) != 0;

            return bSuccess;
        }

        public virtual uint Fields_GetSize(GEOMAP xgoMapID, GEOHFIELD xgohField, int lFieldID)
        {
            UInt32 wSize = 0;

            if (xgoMapID.IsValid() && xgohField.IsValid())
                wSize = TalviBex.Xgo.XgoFields_GetSize(xgoMapID.val, xgohField.val, lFieldID);

            return wSize;
        }

        public unsafe virtual GEOOBJECT Fields_GetObject(GEOMAP geoMapID, GEOHFIELD hField)
        {
            GEOOBJECT oRetObj;
            oRetObj.val = 0;

            if (geoMapID.IsValid() && hField.IsValid())
                oRetObj.val = TalviBex.Xgo.XgoFields_GetObject(geoMapID.val, hField.val);

            return oRetObj;
        }
      

        public virtual uint GetFieldSize(GEOMAP xgoMapID, GEOOBJECT geoObject, int lFieldID)
        {
            UInt32 wSize = 0;

            if (xgoMapID.IsValid() && geoObject.IsValid())
                wSize = (UInt32)TalviBex.Xgo.XgoGetFieldSize(xgoMapID.val, geoObject.val, lFieldID);

            return wSize;
        }

        public virtual bool Fields_SetAppearance(GEOMAP xgoMapID, GEOHFIELD xgohField, GEOAPP xgoApp)
        {
            bool bSuccess = false;

            if (xgoMapID.IsValid() && xgohField.IsValid())
                bSuccess = TalviBex.Xgo.XgoFields_SetAppearance(xgoMapID.val, xgohField.val, xgoApp.val) != 0;

            return bSuccess;
        }

        public virtual unsafe GEOAPP Fields_GetAppearance(GEOMAP xgoMap, GEOHFIELD xgohField)
        {
            GEOAPP xgoApp;
            xgoApp.val = 0;

            if (xgoMap.IsValid() && xgohField.IsValid())
                xgoApp.val = TalviBex.Xgo.XgoFields_GetAppearance(xgoMap.val, xgohField.val);

            return xgoApp;
        }

        public unsafe virtual GEOGEOMETRY Fields_GetGeometry(GEOMAP xgoMapID, GEOHFIELD xgohField)
        {
            GEOGEOMETRY retRefGeometry;
            retRefGeometry.val = 0;

            if (xgoMapID.IsValid() && xgohField.IsValid())
                retRefGeometry.val = TalviBex.Xgo.XgoFields_GetGeometry(xgoMapID.val, xgohField.val);

            return retRefGeometry;
        }

        public virtual bool Fields_SetGeometry(GEOMAP xgoMapID, GEOHFIELD xgohField, GEOGEOMETRY xgoNewGeometry)
        {
            bool bSuccess = false;

            if (xgoMapID.IsValid() && xgohField.IsValid())
                bSuccess = TalviBex.Xgo.XgoFields_SetGeometry(xgoMapID.val, xgohField.val, xgoNewGeometry.val) != 0;

            return bSuccess;
        }

        /// <summary>
        /// All three handles must be valid before the engine is asked to copy between the source
        /// and destination records.
        /// </summary>
        public virtual bool Fields_Copy(GEOMAP xgoMapID, GEOHFIELD hFieldsOrg, GEOHFIELD hFieldDest, int lCopyFlags)
        {
            bool bSuccess = false;

            if (xgoMapID.IsValid() && hFieldsOrg.IsValid() && hFieldDest.IsValid())
                bSuccess = TalviBex.Xgo.XgoFields_Copy(xgoMapID.val, hFieldsOrg.val, hFieldDest.val, lCopyFlags) != 0;

            return bSuccess;
        }


        /// <summary>
        /// Unlike the Fields_ members, the memory-field calls below forward the map handle without
        /// checking it first.
        /// </summary>
        public virtual bool IsMemoryField(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, Int32 lFieldID)
        {
            return TalviBex.Xgo.XgoIsMemoryField(xgoMapID.val, wType, wSubType, lFieldID) != 0;
        }

        public virtual bool SetMemoryField(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, int xgoFieldID, bool bSet)
        {
            // The bool is converted to the 1 or 0 flag the native call takes.
            return TalviBex.Xgo.XgoSetMemoryField(xgoMapID.val, wType, wSubType, xgoFieldID, bSet ? 1 : 0) != 0;
        }

        public virtual int GetMemoryFieldSize(GEOMAP xgoMapID, GEOOBJECT xgoObject, int lFieldID)
        {
            return TalviBex.Xgo.XgoGetMemoryFieldSize(xgoMapID.val, xgoObject.val, lFieldID);
        }

        public unsafe virtual GEOHFIELD Fields_Create(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType)
        {
            GEOHFIELD hFld;
            // The 32-bit type and subtype are cut to 16 bits with no check, so only the low 16
            // bits reach the engine; for example 0x00010005 arrives as 5.
            hFld.val = TalviBex.Xgo.XgoFields_Create(xgoMapID.val, (UInt16)wType, (UInt16)wSubType);

            return hFld;
        }

        /// <summary>
        /// The list is created without a map; release it with FieldList_Destroy.
        /// </summary>
        public virtual GEOFIELDLIST_VALUES FieldList_Create(int lFlags)
        {
            GEOFIELDLIST_VALUES fldList;
            fldList.val = TalviBex.Xgo.XgoFieldList_Create(lFlags);

            return fldList;
        }

        public virtual void FieldList_Destroy(GEOFIELDLIST_VALUES xgoFieldList)
        {
            // An invalid list is ignored, so calling destroy on a zero handle does nothing.
            if (xgoFieldList.IsValid())
            {
                TalviBex.Xgo.XgoFieldList_Destroy(xgoFieldList.val);
                // The handle struct is passed by value, so this clears only the local copy; the
                // caller's handle keeps its old value and must not be used or destroyed again
                // after this call.
                xgoFieldList.val = 0;
            }
        }

        public virtual int FieldList_GetCount(GEOFIELDLIST_VALUES xgoFieldList)
        {
            return TalviBex.Xgo.XgoFieldList_GetCount(xgoFieldList.val);
        }

        public virtual int FieldList_GetFlags(GEOFIELDLIST_VALUES xgoFieldList)
        {
            return TalviBex.Xgo.XgoFieldList_GetFlags(xgoFieldList.val);
        }

        public virtual bool FieldList_RemoveItem(GEOFIELDLIST_VALUES xgoFieldList, int lIndex1)
        {
            return TalviBex.Xgo.XgoFieldList_RemoveItem(xgoFieldList.val, lIndex1) != 0;
        }

        public virtual int FieldList_GetSize(GEOFIELDLIST_VALUES xgoFieldList)
        {
            return TalviBex.Xgo.XgoFieldList_GetSize(xgoFieldList.val);
        }

        /// <summary>
        /// hWndCtl is a window handle carried as an int.
        /// </summary>
        public unsafe virtual UInt16 FieldCtl_GetDataSize(GEOMAP xgoMapID, int hWndCtl)
        {
            return TalviBex.Xgo.XgoFieldCtl_GetDataSize(xgoMapID.val, hWndCtl);
        }

        public virtual bool FieldCtl_SetNumericValue(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, int xgoFieldID, int hWndCtl, double fValue)
        {
            // Same 16-bit narrowing of type and subtype as in Fields_Create; higher bits are
            // dropped silently.
            return TalviBex.Xgo.XgoFieldCtl_SetNumericValue(xgoMapID.val, (UInt16)wType, (UInt16)wSubType, xgoFieldID, 
                hWndCtl, fValue) != 0;
        }

        public virtual bool Coding_IsEnabled()
        {
            return TalviBex.Xgo.XgoCoding_IsEnabled() != 0;
        }

        public virtual bool Coding_Enable(bool bEnable)
        {
            // Converts the bool to a 1 or 0 flag; the return reflects the engine's answer, not the
            // flag passed in.
            return TalviBex.Xgo.XgoCoding_Enable(bEnable ? 1 : 0) != 0;
        }

        public virtual bool Coding_Destroy(GEOCODING xgoCoding)
        {
            bool bRet = false;

            if (xgoCoding.IsValid())
            {
                bRet = TalviBex.Xgo.XgoCoding_Destroy(xgoCoding.val) != 0;
                // Only the local copy is cleared because the struct arrives by value; a caller
                // that calls Coding_Destroy twice with the same handle gets false the second time
                // only if the engine reports it, not because of this line.
                xgoCoding.val = 0;
            }

            return bRet;
        }

        public virtual bool Coding_IsAddress(GEOCODING xgoCoding)
        {
            return TalviBex.Xgo.XgoCoding_IsAddress(xgoCoding.val) != 0;
        }

        public virtual bool Coding_SetAddressLineOffset(GEOCODING xgoCoding, UInt16 wDelta)
        {
            return TalviBex.Xgo.XgoCoding_SetAddressLineOffset(xgoCoding.val, wDelta) != 0;
        }

        public virtual bool Coding_FoundWithNearest(GEOCODING xgoCoding)
        {
            return TalviBex.Xgo.XgoCoding_FoundWithNearest(xgoCoding.val) != 0;
        }

        public virtual bool Coding_FoundStreetNumber(GEOCODING xgoCoding)
        {
            return TalviBex.Xgo.XgoCoding_FoundStreetNumber(xgoCoding.val) != 0;
        }

        public virtual bool Coding_SetDestinationMap(GEOCODING xgoCoding, GEOMAP xgoMap)
        {
            return TalviBex.Xgo.XgoCoding_SetDestinationMap(xgoCoding.val, xgoMap.val) != 0;
        }

        public virtual GEOMAP Coding_GetMap(GEOCODING xgoCoding)
        {
            GEOMAP map;
            map.val = TalviBex.Xgo.XgoCoding_GetMap(xgoCoding.val);

            return map;
        }

        public virtual GEOOBJECT Coding_GetObject(GEOCODING xgoCoding, Int32 lIndice)
        {
            GEOOBJECT obj;
            obj.val = TalviBex.Xgo.XgoCoding_GetObject(xgoCoding.val, lIndice);

            return obj;
        }

        public virtual GEOLIST Coding_GetStreetObjects(GEOCODING xgoCoding, int lIndice)
        {
            GEOLIST list;
            list.val = TalviBex.Xgo.XgoCoding_GetStreetObjects(xgoCoding.val, lIndice);

            return list;
        }

        public unsafe virtual void OpenDigitizer(int hWnd, UInt16 wFlags)
        {
            TalviBex.Xgo.XgoOpenDigitizer(hWnd, wFlags);
        }

        public virtual void CloseDigitizer()
        {
            TalviBex.Xgo.XgoCloseDigitizer();
        }

        public virtual void FlashSelection(GEOMAP xgoMapID, UInt32 wNrTime)
        {
            TalviBex.Xgo.XgoFlashSelection(xgoMapID.val, wNrTime);
        }

        public virtual void ClearSelection(GEOMAP xgoMapID)
        {
            TalviBex.Xgo.XgoClearSelection(xgoMapID.val);
        }

        public virtual void AddObjectToSelection(GEOMAP xgoMapID, GEOOBJECT xgoObject)
        {
            TalviBex.Xgo.XgoAddObjectToSelection(xgoMapID.val, xgoObject.val);
        }

        public virtual void RemoveObjectFromSelection(GEOMAP xgoMapID, GEOOBJECT xgoObject)
        {
            TalviBex.Xgo.XgoRemoveObjectFromSelection(xgoMapID.val, xgoObject.val);
        }

        public virtual int NumberOfSelectedObjects(GEOMAP xgoMapID)
        {
            return TalviBex.Xgo.XgoNumberOfSelectedObjects(xgoMapID.val);
        }

        public virtual GEOOBJECT GetSelectedObject(GEOMAP xgoMapID, int lObjectNr)
        {
            GEOOBJECT obj;
            obj.val = TalviBex.Xgo.XgoGetSelectedObject(xgoMapID.val, lObjectNr);

            return obj;
        }

        public virtual GEOLIST DuplicateSelection(GEOMAP xgoMapID)
        {
            GEOLIST list;
            list.val = TalviBex.Xgo.XgoDuplicateSelection(xgoMapID.val);

            return list;
        }

        public virtual void RedrawSelection(GEOMAP xgoMapID)
        {
            TalviBex.Xgo.XgoRedrawSelection(xgoMapID.val);
        }

        public virtual void SetSelectionProperties(GEOMAP xgoMapID, int lCode)
        {
            TalviBex.Xgo.XgoSetSelectionProperties(xgoMapID.val, lCode);
        }

        public virtual int Formula_GetNumber(GEOMAP xgoMapID, int lFlags)
        {
            return TalviBex.Xgo.XgoFormula_GetNumber(xgoMapID.val, lFlags);
        }

        public virtual GEOFORMULAID Formula_GetFirst(GEOMAP xgoMapID, int lFlags)
        {
            GEOFORMULAID id;
            id.val = TalviBex.Xgo.XgoFormula_GetFirst(xgoMapID.val, lFlags);

            return id;
        }

        /// <summary>
        /// Walk formulas by calling Formula_GetFirst and then passing each returned ID back here;
        /// the same lFlags should be used on every step of one walk.
        /// </summary>
        public virtual GEOFORMULAID Formula_GetNext(GEOMAP xgoMapID, GEOFORMULAID xgoPrevFormulaID, int lFlags)
        {
            GEOFORMULAID id;
            id.val = TalviBex.Xgo.XgoFormula_GetNext(xgoMapID.val, xgoPrevFormulaID.val, lFlags);

            return id;
        }

        public virtual int Formula_SetFlags(GEOMAP xgoMapID, GEOFORMULAID xgoFormulaID, int lNewFlags)
        {
            return TalviBex.Xgo.XgoFormula_SetFlags(xgoMapID.val, xgoFormulaID.val, lNewFlags);
        }

        public virtual bool Formula_Remove(GEOMAP xgoMapID, GEOFORMULAID formID)
        {
            return TalviBex.Xgo.XgoFormula_Remove(xgoMapID.val, formID.val) != 0;
        }

        public virtual GEOFORMULAID Formula_GetFromField(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, int xgoFldID)
        {
            GEOFORMULAID id;
            // Type and subtype are narrowed to 16 bits here, while GetFieldKindAny and
            // GetFieldPosition pass the full 32-bit values.
            id.val = TalviBex.Xgo.XgoFormula_GetFromField(xgoMapID.val, (UInt16)wType, (UInt16)wSubType, xgoFldID);

            return id;
        }

        public virtual GEOFORMULAFAMILYID FormFamily_GetFirst()
        {
            GEOFORMULAFAMILYID id;
            id.val = TalviBex.Xgo.XgoFormFamily_GetFirst();

            return id;
        }

        /// <summary>
        /// Formula families are walked the same way: FormFamily_GetFirst, then feed each returned
        /// ID back in.
        /// </summary>
        public virtual GEOFORMULAFAMILYID FormFamily_GetNext(GEOFORMULAFAMILYID ffID)
        {
            GEOFORMULAFAMILYID id;
            id.val = TalviBex.Xgo.XgoFormFamily_GetNext(ffID.val);

            return id;
        }

        public virtual int Formula_Notification(int lMsg, int lParam)
        {
            return TalviBex.Xgo.XgoFormula_Notification(lMsg, lParam);
        }

        public virtual int GetFirstQuery(GEOMAP xgoMapID)
        {
             return TalviBex.Xgo.XgoGetFirstQuery(xgoMapID.val);
        }

        public virtual int GetFirstView(GEOMAP xgoMapID)
        {
            return TalviBex.Xgo.XgoGetFirstView(xgoMapID.val);
        }

        /// <summary>
        /// Queries, views and lists in this file use the same pattern: get the first ID, then pass
        /// each previous ID to the next call.
        /// </summary>
        public virtual int GetNextQuery(GEOMAP xgoMapID, int lPreviousQueryID)
        {
            return TalviBex.Xgo.XgoGetNextQuery(xgoMapID.val, lPreviousQueryID);
        }

        public virtual int GetNextView(GEOMAP xgoMapID, int lPreviousViewID)
        {
            return TalviBex.Xgo.XgoGetNextView(xgoMapID.val, lPreviousViewID);
        }

        public unsafe virtual GEOQUERY Query_Get(GEOMAP xgoMapID, int lQueryID)
        {
            GEOQUERY qu;
            qu.val = TalviBex.Xgo.XgoQuery_Get(xgoMapID.val, lQueryID);

            return qu;
        }

        public unsafe virtual void Query_Destroy(GEOQUERY xgoQuery)
        {
            if (xgoQuery.IsValid())
            {
                TalviBex.Xgo.XgoQuery_Destroy(xgoQuery.val);
                // Clears the local copy only; the caller still holds the raw value of a query that
                // has now been destroyed.
                xgoQuery.val = 0;
            }
            
        }

        public virtual bool Query_Execute(GEOMAP xgoMap, GEOQUERY xgoQuery)
        {
            return TalviBex.Xgo.XgoQuery_Execute(xgoMap.val, xgoQuery.val) != 0;
        }

        public unsafe virtual void SubQuery_Destroy(GEOSUBQUERY xgoSubQuery)
        {
            if (xgoSubQuery.IsValid())
            {
                TalviBex.Xgo.XgoSubQuery_Destroy(xgoSubQuery.val);
                // Clears the local copy only; the caller's sub-query handle is unchanged after the
                // destroy.
                xgoSubQuery.val = 0;
            }
        }

        /// <summary>
        /// The new list belongs to the given map; release it with DeleteList on the same map.
        /// </summary>
        public virtual GEOLIST CreateNewList(GEOMAP xgoMapID)
        {
            GEOLIST list;
            list.val = TalviBex.Xgo.XgoCreateNewList(xgoMapID.val);

            return list;
        }

        public virtual void DeleteList(GEOMAP xgoMapID, GEOLIST xgoList)
        {
            TalviBex.Xgo.XgoDeleteList(xgoMapID.val, xgoList.val);
        }

        public virtual bool ClearList(GEOMAP xgoMapID, GEOLIST xgoList)
        {
            return TalviBex.Xgo.XgoClearList(xgoMapID.val, xgoList.val) != 0;
        }

        public virtual bool AddObjectToList(GEOMAP xgoMapID, GEOLIST xgoList, GEOOBJECT xgoObject)
        {
            bool bSuccess = false;

            // Tests val against zero directly rather than calling IsValid, so a handle that is
            // non-zero but fails IsValid still reaches the engine here.
            if (xgoMapID.val != 0 && xgoList.val != 0 && xgoObject.val != 0)
                bSuccess = TalviBex.Xgo.XgoAddObjectToList(xgoMapID.val, xgoList.val, xgoObject.val) != 0;

            return bSuccess;
        }

        public virtual bool RemoveObjectFromList(GEOMAP xgoMapID, GEOLIST xgoList, GEOOBJECT xgoObject)
        {
            return TalviBex.Xgo.XgoRemoveObjectFromList(xgoMapID.val, xgoList.val, xgoObject.val) != 0;
        }

        public virtual bool AddListToList(GEOMAP xgoMapID, GEOLIST xgoList, GEOLIST xgoListToAdd)
        {
            return TalviBex.Xgo.XgoAddListToList(xgoMapID.val, xgoList.val, xgoListToAdd.val) != 0;
        }

        public virtual bool RemoveListFromList(GEOMAP xgoMapID, GEOLIST xgoList, GEOLIST xgoListToRemove)
        {
            return TalviBex.Xgo.XgoRemoveListFromList(xgoMapID.val, xgoList.val, xgoListToRemove.val) != 0;
        }

        /// <summary>
        /// Only this member and AddObjectToList among the list calls check their handles; the
        /// others forward whatever they receive.
        /// </summary>
        public virtual bool ZoomOnList(GEOMAP xgoMapID, GEOLIST xgoList)
        {
            bool bSuccess = false;

            if (xgoMapID.IsValid() && xgoList.IsValid())
                bSuccess = TalviBex.Xgo.XgoZoomOnList(xgoMapID.val, xgoList.val) != 0;

            return bSuccess;
        }

        public virtual UInt32 NumberOfObjectsInList(GEOMAP xgoMapID, GEOLIST xgoList)
        {
            return TalviBex.Xgo.XgoNumberOfObjectsInList(xgoMapID.val, xgoList.val);
        }

        /// <summary>
        /// Returns the engine's raw UInt32 result, not a bool, so callers must apply the engine's
        /// own meaning to it.
        /// </summary>
        public virtual UInt32 IsObjectInList(GEOMAP xgoMapID, GEOLIST xgoList, GEOOBJECT xgoObject)
        {
            return TalviBex.Xgo.XgoIsObjectInList(xgoMapID.val, xgoList.val, xgoObject.val);
        }

        /// <summary>
        /// wIndex is passed through unchecked; the range comes from NumberOfObjectsInList.
        /// </summary>
        public virtual GEOOBJECT GetObjectFromList(GEOMAP xgoMapID, GEOLIST xgoList, UInt32 wIndex)
        {
            GEOOBJECT obj;
            obj.val = TalviBex.Xgo.XgoGetObjectFromList(xgoMapID.val, xgoList.val, wIndex);

            return obj;
        }

        public virtual void FlashList(GEOMAP xgoMapID, GEOLIST xgoList, UInt32 wNrTime)
        {
            TalviBex.Xgo.XgoFlashList(xgoMapID.val, xgoList.val, wNrTime);
        }

        /// <summary>
        /// hWnd is the target window handle carried as an int.
        /// </summary>
        public unsafe virtual void FlashListInWindow(GEOMAP xgoMapID, GEOLIST xgoList, UInt32 wNrTime, int hWnd)
        {
            TalviBex.Xgo.XgoFlashListInWindow(xgoMapID.val, xgoList.val, wNrTime, hWnd);
        }

        public virtual void TransferListToSelection(GEOMAP xgoMapID, GEOLIST xgoList)
        {
            TalviBex.Xgo.XgoTransferListToSelection(xgoMapID.val, xgoList.val);
        }

        /// <summary>
        /// The List_ members take an integer list ID from List_GetFirst or List_GetNext, not a
        /// GEOLIST handle as the members above do.
        /// </summary>
        public virtual bool List_Destroy(GEOMAP xgoMapID, int lListID)
        {
            return TalviBex.Xgo.XgoList_Destroy(xgoMapID.val, lListID) != 0;
        }

        public virtual int List_GetFirst(GEOMAP xgoMapID)
        {
            return TalviBex.Xgo.XgoList_GetFirst(xgoMapID.val);
        }

        public virtual int List_GetNext(GEOMAP xgoMapID, Int32 lPreviousListID)
        {
            return TalviBex.Xgo.XgoList_GetNext(xgoMapID.val, lPreviousListID);
        }

        public virtual bool List_AddObject(GEOMAP xgoMapID, Int32 lListID, GEOOBJECT xgoObject)
        {
            return TalviBex.Xgo.XgoList_AddObject(xgoMapID.val, lListID, xgoObject.val) != 0;
        }

        public virtual bool List_AddList(GEOMAP xgoMapID, Int32 lListID, GEOLIST xgoList)
        {
            return TalviBex.Xgo.XgoList_AddList(xgoMapID.val, lListID, xgoList.val) != 0;
        }

        public virtual bool List_RemoveObject(GEOMAP xgoMapID, Int32 lListID, GEOOBJECT xgoObject)
        {
            return TalviBex.Xgo.XgoList_RemoveObject(xgoMapID.val, lListID, xgoObject.val) != 0;
        }
    }
}
