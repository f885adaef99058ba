/*
 * Exposes the native map engine's field, field-list, geocoding, selection, formula, query and
 * object-list calls on the remoting server object, converting between the handle structs and the
 * raw integers the engine takes. Text of unknown length is read in two passes under Lock and
 * UnLock: a first call with a null target gives the length, m_szBuffer is readied with
 * EnsureBufferSize, then a second call fills it and DotNet_StringCopy turns it into a managed
 * string. Binary values travel in byte arrays pinned with fixed. Record arrays the engine reads
 * are laid out byte by byte in memory from NativeBytes and released with Module1.delete after the
 * call. Handles from the Create and Get members, such as field sets, field lists, codings and
 * queries, are released through the matching Free or Destroy member.
 */
using System;
using TalviBex;

namespace TalteVel
{
    public partial class XgoApi : MarshalByRefObject , TalviBex.IXgoApi, IDisposable
    {
        /// <summary>
        /// Partial part of the remoting server object: each member forwards one call to the native
        /// engine through Module1, unwrapping the handle structs to their raw val. Members
        /// that check IsValid first skip the native call and return zero, false or an empty handle;
        /// members without a check pass the raw values straight through.
        /// </summary>
        public virtual int GetFieldKindAny(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, int xgoFldID)
        {
            // Returns the engine's raw kind code with no validity check and no cast;
            // GetFieldKindExt makes the same native call but casts the result to VALUE_KIND.
            return Module1.XgoGetFieldKindExt(xgoMapID.val, wType, wSubType, xgoFldID);   
        }

        /// <summary>
        /// Looks the field up by map, type and subtype rather than through a loaded field set, and
        /// passes the map value unchecked, so an empty map handle reaches the engine as zero.
        /// </summary>
        public virtual UInt16 GetFieldPosition(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, int xgoFieldID)
        {
            return Module1.XgoGetFieldPosition(xgoMapID.val, wType, wSubType, xgoFieldID);
        }

        /// <summary>
        /// Asks the engine for the field set of one object and wraps it in a GEOHFIELD that the
        /// other Fields_ members take; release it with Fields_Free once done.
        /// </summary>
        public virtual GEOHFIELD Fields_Get(GEOMAP xgoMapID, GEOOBJECT xgoObject)
        {
            GEOHFIELD haddr;
            // Preset to zero so that an invalid map or object yields an empty handle without any
            // engine call; an engine result of zero looks the same to the caller.
            haddr.val = 0;

            if (xgoMapID.IsValid() && xgoObject.IsValid())
                haddr.val = Module1.XgoGetFields(xgoMapID.val, xgoObject.val);

            return haddr;
        }

        /// <summary>
        /// The engine's integer status is turned into a bool by comparing it with zero, so any
        /// non-zero result counts as success and an invalid handle gives false without a call.
        /// </summary>
        public virtual bool Fields_SetNumericValue(GEOMAP xgoMapID, GEOHFIELD xgohField, Int32 lFieldID, double fValue)
        {
            bool bSuccess = false;

            if (xgoMapID.IsValid() && xgohField.IsValid())
                bSuccess = Module1.XgoSetFieldNumericValue(xgoMapID.val, xgohField.val, lFieldID, fValue) != 0;

            return bSuccess;
        }

        /// <summary>
        /// False covers two cases that the caller can't tell apart: an invalid map or field handle,
        /// which skips the engine, and an engine result of zero.
        /// </summary>
        public virtual bool Fields_Save(GEOMAP xgoMapID, GEOHFIELD xgohField)
        {
            bool bSuccess = false;

            if (xgoMapID.IsValid() && xgohField.IsValid())
                bSuccess = Module1.XgoSaveFields(xgoMapID.val, xgohField.val) != 0;

            return bSuccess;
        }

        /// <summary>
        /// GEOHFIELD is passed by value, so nothing here clears the caller's copy; after a
        /// successful free the caller should drop that handle instead of passing it again.
        /// </summary>
        public virtual bool Fields_Free(GEOMAP xgoMapID, GEOHFIELD xgohField)
        {
            bool bSuccess = false;

            if (xgoMapID.IsValid() && xgohField.IsValid())
                bSuccess = Module1.XgoFreeFields(xgoMapID.val, xgohField.val) != 0;

            return bSuccess;
        }

        /// <summary>
        /// Reads the size of one field from a loaded field set; 0 comes back both for an invalid
        /// handle and for an engine result of zero.
        /// </summary>
        public virtual uint Fields_GetSize(GEOMAP xgoMapID, GEOHFIELD xgohField, int lFieldID)
        {
            UInt32 wSize = 0;

            if (xgoMapID.IsValid() && xgohField.IsValid())
                wSize = Module1.XgoFields_GetSize(xgoMapID.val, xgohField.val, lFieldID);

            return wSize;
        }

        /// <summary>
        /// Returns the GEOOBJECT the engine reports for this field set, or an empty object handle
        /// when either the map or the field set is invalid.
        /// </summary>
        public unsafe virtual GEOOBJECT Fields_GetObject(GEOMAP geoMapID, GEOHFIELD hField)
        {
            GEOOBJECT oRetObj;
            oRetObj.val = 0;

            if (geoMapID.IsValid() && hField.IsValid())
                oRetObj.val = Module1.XgoFields_GetObject(geoMapID.val, hField.val);

            return oRetObj;
        }
      

        /// <summary>
        /// Same kind of size query as Fields_GetSize, but through an object handle instead of a
        /// field set; the engine's result is cast to UInt32 before it is returned.
        /// </summary>
        public virtual uint GetFieldSize(GEOMAP xgoMapID, GEOOBJECT geoObject, int lFieldID)
        {
            UInt32 wSize = 0;

            if (xgoMapID.IsValid() && geoObject.IsValid())
                wSize = (UInt32)Module1.XgoGetFieldSize(xgoMapID.val, geoObject.val, lFieldID);

            return wSize;
        }

        /// <summary>
        /// Only the map and the field set are checked; the appearance handle goes to the engine as
        /// it stands, even when its val is zero.
        /// </summary>
        public virtual bool Fields_SetAppearance(GEOMAP xgoMapID, GEOHFIELD xgohField, GEOAPP xgoApp)
        {
            bool bSuccess = false;

            if (xgoMapID.IsValid() && xgohField.IsValid())
                bSuccess = Module1.XgoFields_SetAppearance(xgoMapID.val, xgohField.val, xgoApp.val) != 0;

            return bSuccess;
        }

        /// <summary>
        /// An empty GEOAPP comes back when either handle is invalid, without calling the engine.
        /// </summary>
        public virtual unsafe GEOAPP Fields_GetAppearance(GEOMAP xgoMap, GEOHFIELD xgohField)
        {
            GEOAPP xgoApp;
            xgoApp.val = 0;

            if (xgoMap.IsValid() && xgohField.IsValid())
                xgoApp.val = Module1.XgoFields_GetAppearance(xgoMap.val, xgohField.val);

            return xgoApp;
        }

        /// <summary>
        /// Returns the geometry handle the engine reports for the field set, or an empty
        /// GEOGEOMETRY when either input handle is invalid.
        /// </summary>
        public unsafe virtual GEOGEOMETRY Fields_GetGeometry(GEOMAP xgoMapID, GEOHFIELD xgohField)
        {
            GEOGEOMETRY retRefGeometry;
            retRefGeometry.val = 0;

            if (xgoMapID.IsValid() && xgohField.IsValid())
                retRefGeometry.val = Module1.XgoFields_GetGeometry(xgoMapID.val, xgohField.val);

            return retRefGeometry;
        }

        /// <summary>
        /// The new geometry handle is not checked here, only the map and the field set; its raw
        /// value is passed unchanged.
        /// </summary>
        public virtual bool Fields_SetGeometry(GEOMAP xgoMapID, GEOHFIELD xgohField, GEOGEOMETRY xgoNewGeometry)
        {
            bool bSuccess = false;

            if (xgoMapID.IsValid() && xgohField.IsValid())
                bSuccess = Module1.XgoFields_SetGeometry(xgoMapID.val, xgohField.val, xgoNewGeometry.val) != 0;

            return bSuccess;
        }

        /// <summary>
        /// All three handles must be valid before the engine is called; lCopyFlags is forwarded
        /// unchanged, so its meaning is decided by the engine.
        /// </summary>
        public virtual bool Fields_Copy(GEOMAP xgoMapID, GEOHFIELD hFieldsOrg, GEOHFIELD hFieldDest, int lCopyFlags)
        {
            bool bSuccess = false;

            if (xgoMapID.IsValid() && hFieldsOrg.IsValid() && hFieldDest.IsValid())
                bSuccess = Module1.XgoFields_Copy(xgoMapID.val, hFieldsOrg.val, hFieldDest.val, lCopyFlags) != 0;

            return bSuccess;
        }


        /// <summary>
        /// Applies to a field definition picked by type, subtype and field id, not to an object; no
        /// handle check is made before the call.
        /// </summary>
        public virtual bool IsMemoryField(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, Int32 lFieldID)
        {
            return Module1.XgoIsMemoryField(xgoMapID.val, wType, wSubType, lFieldID) != 0;
        }

        /// <summary>
        /// bSet is sent as 1 or 0 because the engine takes an integer flag; the reply is compared
        /// with zero to make the bool.
        /// </summary>
        public virtual bool SetMemoryField(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, int xgoFieldID, bool bSet)
        {
            return Module1.XgoSetMemoryField(xgoMapID.val, wType, wSubType, xgoFieldID, bSet ? 1 : 0) != 0;
        }

        /// <summary>
        /// No validity check: the map and object values are forwarded as they are and the engine's
        /// integer result is returned unchanged.
        /// </summary>
        public virtual int GetMemoryFieldSize(GEOMAP xgoMapID, GEOOBJECT xgoObject, int lFieldID)
        {
            return Module1.XgoGetMemoryFieldSize(xgoMapID.val, xgoObject.val, lFieldID);
        }

        /// <summary>
        /// Type and subtype are narrowed to UInt16 before the call, so only their low 16 bits reach
        /// the engine; for example a type of 65537 arrives as 1. The result is not checked, so a
        /// zero handle can come back.
        /// </summary>
        public unsafe virtual GEOHFIELD Fields_Create(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType)
        {
            GEOHFIELD hFld;
            hFld.val = Module1.XgoFields_Create(xgoMapID.val, (UInt16)wType, (UInt16)wSubType);

            return hFld;
        }

        /// <summary>
        /// Creates a value list that is not tied to any map; lFlags is forwarded as is and can be
        /// read back with FieldList_GetFlags. Free the list with FieldList_Destroy.
        /// </summary>
        public virtual GEOFIELDLIST_VALUES FieldList_Create(int lFlags)
        {
            GEOFIELDLIST_VALUES fldList;
            fldList.val = Module1.XgoFieldList_Create(lFlags);

            return fldList;
        }

        /// <summary>
        /// A list handle whose val is zero is skipped, so destroying an empty handle makes no
        /// engine call.
        /// </summary>
        public virtual void FieldList_Destroy(GEOFIELDLIST_VALUES xgoFieldList)
        {
            if (xgoFieldList.IsValid())
            {
                Module1.XgoFieldList_Destroy(xgoFieldList.val);
                xgoFieldList.val = 0;
            }
        }

        /// <summary>
        /// No validity check; the list value goes straight to the engine and its count is returned
        /// unchanged.
        /// </summary>
        public virtual int FieldList_GetCount(GEOFIELDLIST_VALUES xgoFieldList)
        {
            return Module1.XgoFieldList_GetCount(xgoFieldList.val);
        }

        /// <summary>
        /// Returns the flags the engine holds for the list, such as those given to
        /// FieldList_Create, without any check.
        /// </summary>
        public virtual int FieldList_GetFlags(GEOFIELDLIST_VALUES xgoFieldList)
        {
            return Module1.XgoFieldList_GetFlags(xgoFieldList.val);
        }

        /// <summary>
        /// The index goes to the engine unchanged; it is not checked here against
        /// FieldList_GetCount.
        /// </summary>
        public virtual bool FieldList_RemoveItem(GEOFIELDLIST_VALUES xgoFieldList, int lIndex1)
        {
            return Module1.XgoFieldList_RemoveItem(xgoFieldList.val, lIndex1) != 0;
        }

        /// <summary>
        /// Returns the engine's size for the whole list; FieldList_GetDataExt uses this value to
        /// size its output array.
        /// </summary>
        public virtual int FieldList_GetSize(GEOFIELDLIST_VALUES xgoFieldList)
        {
            return Module1.XgoFieldList_GetSize(xgoFieldList.val);
        }

        /// <summary>
        /// hWndCtl is a window handle held as an int, such as the one FieldCtl_Create returns; the
        /// map value is passed without a check.
        /// </summary>
        public unsafe virtual UInt16 FieldCtl_GetDataSize(GEOMAP xgoMapID, int hWndCtl)
        {
            return Module1.XgoFieldCtl_GetDataSize(xgoMapID.val, hWndCtl);
        }

        /// <summary>
        /// Type and subtype are narrowed to UInt16 here, while the other FieldCtl_ members pass
        /// them as uint; the call is made without any handle check.
        /// </summary>
        public virtual bool FieldCtl_SetNumericValue(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, int xgoFieldID, int hWndCtl, double fValue)
        {
            return Module1.XgoFieldCtl_SetNumericValue(xgoMapID.val, (UInt16)wType, (UInt16)wSubType, xgoFieldID, 
                hWndCtl, fValue) != 0;
        }

        /// <summary>
        /// Engine-wide setting that is not tied to a coding handle or a map.
        /// </summary>
        public virtual bool Coding_IsEnabled()
        {
            return Module1.XgoCoding_IsEnabled() != 0;
        }

        /// <summary>
        /// bEnable is sent as 1 or 0; the engine's reply is compared with zero to form the bool
        /// result.
        /// </summary>
        public virtual bool Coding_Enable(bool bEnable)
        {
            return Module1.XgoCoding_Enable(bEnable ? 1 : 0) != 0;
        }

        /// <summary>
        /// A zero handle returns false without calling the engine; otherwise the result is the
        /// engine's status compared with zero.
        /// </summary>
        public virtual bool Coding_Destroy(GEOCODING xgoCoding)
        {
            bool bRet = false;

            if (xgoCoding.IsValid())
            {
                bRet = Module1.XgoCoding_Destroy(xgoCoding.val) != 0;
                xgoCoding.val = 0;
            }

            return bRet;
        }

        /// <summary>
        /// Forwards the raw coding value without checking it and turns the engine's integer answer
        /// into a bool.
        /// </summary>
        public virtual bool Coding_IsAddress(GEOCODING xgoCoding)
        {
            return Module1.XgoCoding_IsAddress(xgoCoding.val) != 0;
        }

        /// <summary>
        /// wDelta is forwarded as a UInt16; the coding handle is not checked before the call.
        /// </summary>
        public virtual bool Coding_SetAddressLineOffset(GEOCODING xgoCoding, UInt16 wDelta)
        {
            return Module1.XgoCoding_SetAddressLineOffset(xgoCoding.val, wDelta) != 0;
        }

        /// <summary>
        /// Reports, as a bool, the engine's answer for this coding; no handle check is made.
        /// </summary>
        public virtual bool Coding_FoundWithNearest(GEOCODING xgoCoding)
        {
            return Module1.XgoCoding_FoundWithNearest(xgoCoding.val) != 0;
        }

        /// <summary>
        /// Reports, as a bool, whether the engine found a street number for this coding; the handle
        /// is not checked.
        /// </summary>
        public virtual bool Coding_FoundStreetNumber(GEOCODING xgoCoding)
        {
            return Module1.XgoCoding_FoundStreetNumber(xgoCoding.val) != 0;
        }

        /// <summary>
        /// Neither the coding nor the map is checked; both raw values go to the engine.
        /// </summary>
        public virtual bool Coding_SetDestinationMap(GEOCODING xgoCoding, GEOMAP xgoMap)
        {
            return Module1.XgoCoding_SetDestinationMap(xgoCoding.val, xgoMap.val) != 0;
        }

        /// <summary>
        /// Wraps the engine's map value in a GEOMAP; a zero val means the engine returned no map.
        /// </summary>
        public virtual GEOMAP Coding_GetMap(GEOCODING xgoCoding)
        {
            GEOMAP map;
            map.val = Module1.XgoCoding_GetMap(xgoCoding.val);

            return map;
        }

        /// <summary>
        /// lIndice picks one result of the coding and is passed without a range check; a zero val
        /// in the returned object means the engine gave none.
        /// </summary>
        public virtual GEOOBJECT Coding_GetObject(GEOCODING xgoCoding, Int32 lIndice)
        {
            GEOOBJECT obj;
            obj.val = Module1.XgoCoding_GetObject(xgoCoding.val, lIndice);

            return obj;
        }

        /// <summary>
        /// Wraps the engine's list value in a GEOLIST, which the list members below can read, such
        /// as NumberOfObjectsInList and GetObjectFromList.
        /// </summary>
        public virtual GEOLIST Coding_GetStreetObjects(GEOCODING xgoCoding, int lIndice)
        {
            GEOLIST list;
            list.val = Module1.XgoCoding_GetStreetObjects(xgoCoding.val, lIndice);

            return list;
        }

        /// <summary>
        /// hWnd is a window handle held as an int; wFlags is forwarded unchanged and nothing is
        /// returned, so failure can't be seen here.
        /// </summary>
        public unsafe virtual void OpenDigitizer(int hWnd, UInt16 wFlags)
        {
            Module1.XgoOpenDigitizer(hWnd, wFlags);
        }

        /// <summary>
        /// Takes no handle: the engine closes the digitizer opened by OpenDigitizer.
        /// </summary>
        public virtual void CloseDigitizer()
        {
            Module1.XgoCloseDigitizer();
        }

        /// <summary>
        /// wNrTime is forwarded unchanged to set how many times the selection flashes; the map is
        /// not checked.
        /// </summary>
        public virtual void FlashSelection(GEOMAP xgoMapID, UInt32 wNrTime)
        {
            Module1.XgoFlashSelection(xgoMapID.val, wNrTime);
        }

        /// <summary>
        /// Clears the selection of the given map in the engine; no handle check and no result.
        /// </summary>
        public virtual void ClearSelection(GEOMAP xgoMapID)
        {
            Module1.XgoClearSelection(xgoMapID.val);
        }

        /// <summary>
        /// No result comes back, so an invalid object or map can't be detected by the caller of
        /// this member.
        /// </summary>
        public virtual void AddObjectToSelection(GEOMAP xgoMapID, GEOOBJECT xgoObject)
        {
            Module1.XgoAddObjectToSelection(xgoMapID.val, xgoObject.val);
        }

        /// <summary>
        /// Mirror of AddObjectToSelection: no check and no result.
        /// </summary>
        public virtual void RemoveObjectFromSelection(GEOMAP xgoMapID, GEOOBJECT xgoObject)
        {
            Module1.XgoRemoveObjectFromSelection(xgoMapID.val, xgoObject.val);
        }

        /// <summary>
        /// Returns the engine's count; GetSelectedObject takes an index against this count.
        /// </summary>
        public virtual int NumberOfSelectedObjects(GEOMAP xgoMapID)
        {
            return Module1.XgoNumberOfSelectedObjects(xgoMapID.val);
        }

        /// <summary>
        /// lObjectNr is passed without a range check against NumberOfSelectedObjects; a zero val in
        /// the result means no object came back.
        /// </summary>
        public virtual GEOOBJECT GetSelectedObject(GEOMAP xgoMapID, int lObjectNr)
        {
            GEOOBJECT obj;
            obj.val = Module1.XgoGetSelectedObject(xgoMapID.val, lObjectNr);

            return obj;
        }

        /// <summary>
        /// Returns a GEOLIST built by the engine from the current selection, which the GEOLIST
        /// members below can then use.
        /// </summary>
        public virtual GEOLIST DuplicateSelection(GEOMAP xgoMapID)
        {
            GEOLIST list;
            list.val = Module1.XgoDuplicateSelection(xgoMapID.val);

            return list;
        }

        /// <summary>
        /// Asks the engine to redraw the selection of the map; nothing is returned.
        /// </summary>
        public virtual void RedrawSelection(GEOMAP xgoMapID)
        {
            Module1.XgoRedrawSelection(xgoMapID.val);
        }

        /// <summary>
        /// lCode is forwarded unchanged; the engine decides how it changes the selection's
        /// properties.
        /// </summary>
        public virtual void SetSelectionProperties(GEOMAP xgoMapID, int lCode)
        {
            Module1.XgoSetSelectionProperties(xgoMapID.val, lCode);
        }

        /// <summary>
        /// Returns the engine's count of formulas for these flags; pass the same flags to
        /// Formula_GetFirst and Formula_GetNext to walk them.
        /// </summary>
        public virtual int Formula_GetNumber(GEOMAP xgoMapID, int lFlags)
        {
            return Module1.XgoFormula_GetNumber(xgoMapID.val, lFlags);
        }

        /// <summary>
        /// Starts a walk over the map's formulas; continue with Formula_GetNext, passing the
        /// previous id and the same flags.
        /// </summary>
        public virtual GEOFORMULAID Formula_GetFirst(GEOMAP xgoMapID, int lFlags)
        {
            GEOFORMULAID id;
            id.val = Module1.XgoFormula_GetFirst(xgoMapID.val, lFlags);

            return id;
        }

        /// <summary>
        /// Takes the id returned by the previous step of the walk; a zero val in the result is what
        /// the engine returns when it gives no id.
        /// </summary>
        public virtual GEOFORMULAID Formula_GetNext(GEOMAP xgoMapID, GEOFORMULAID xgoPrevFormulaID, int lFlags)
        {
            GEOFORMULAID id;
            id.val = Module1.XgoFormula_GetNext(xgoMapID.val, xgoPrevFormulaID.val, lFlags);

            return id;
        }

        /// <summary>
        /// Returns the engine's integer result as is; xgoFormulaID is not checked.
        /// </summary>
        public virtual int Formula_SetFlags(GEOMAP xgoMapID, GEOFORMULAID xgoFormulaID, int lNewFlags)
        {
            return Module1.XgoFormula_SetFlags(xgoMapID.val, xgoFormulaID.val, lNewFlags);
        }

        /// <summary>
        /// The formula id is passed without a check; the engine's reply is compared with zero.
        /// </summary>
        public virtual bool Formula_Remove(GEOMAP xgoMapID, GEOFORMULAID formID)
        {
            return Module1.XgoFormula_Remove(xgoMapID.val, formID.val) != 0;
        }

        /// <summary>
        /// Type and subtype are narrowed to UInt16, so only their low 16 bits reach the engine.
        /// </summary>
        public virtual GEOFORMULAID Formula_GetFromField(GEOMAP xgoMapID, UInt32 wType, UInt32 wSubType, int xgoFldID)
        {
            GEOFORMULAID id;
            id.val = Module1.XgoFormula_GetFromField(xgoMapID.val, (UInt16)wType, (UInt16)wSubType, xgoFldID);

            return id;
        }

        /// <summary>
        /// Formula families are global: this walk takes no map, only the previous family id in
        /// FormFamily_GetNext.
        /// </summary>
        public virtual GEOFORMULAFAMILYID FormFamily_GetFirst()
        {
            GEOFORMULAFAMILYID id;
            id.val = Module1.XgoFormFamily_GetFirst();

            return id;
        }

        /// <summary>
        /// Pass the id from FormFamily_GetFirst or the previous call to get the next family id.
        /// </summary>
        public virtual GEOFORMULAFAMILYID FormFamily_GetNext(GEOFORMULAFAMILYID ffID)
        {
            GEOFORMULAFAMILYID id;
            id.val = Module1.XgoFormFamily_GetNext(ffID.val);

            return id;
        }

        /// <summary>
        /// lMsg and lParam are forwarded as they are and the engine's integer reply is returned.
        /// </summary>
        public virtual int Formula_Notification(int lMsg, int lParam)
        {
            return Module1.XgoFormula_Notification(lMsg, lParam);
        }

        /// <summary>
        /// Queries are walked by int id: start here, then pass each id to GetNextQuery; Query_Get
        /// turns an id into a GEOQUERY handle.
        /// </summary>
        public virtual int GetFirstQuery(GEOMAP xgoMapID)
        {
             return Module1.XgoGetFirstQuery(xgoMapID.val);
        }

        /// <summary>
        /// Views are walked the same way as queries, with int ids passed to GetNextView.
        /// </summary>
        public virtual int GetFirstView(GEOMAP xgoMapID)
        {
            return Module1.XgoGetFirstView(xgoMapID.val);
        }

        /// <summary>
        /// lPreviousQueryID is the id from GetFirstQuery or the previous call.
        /// </summary>
        public virtual int GetNextQuery(GEOMAP xgoMapID, int lPreviousQueryID)
        {
            return Module1.XgoGetNextQuery(xgoMapID.val, lPreviousQueryID);
        }

        /// <summary>
        /// lPreviousViewID is the id from GetFirstView or the previous call.
        /// </summary>
        public virtual int GetNextView(GEOMAP xgoMapID, int lPreviousViewID)
        {
            return Module1.XgoGetNextView(xgoMapID.val, lPreviousViewID);
        }

        /// <summary>
        /// Turns a query id into a GEOQUERY handle; release it with Query_Destroy.
        /// </summary>
        public unsafe virtual GEOQUERY Query_Get(GEOMAP xgoMapID, int lQueryID)
        {
            GEOQUERY qu;
            qu.val = Module1.XgoQuery_Get(xgoMapID.val, lQueryID);

            return qu;
        }

        /// <summary>
        /// A zero handle is skipped, so destroying an empty query makes no engine call.
        /// </summary>
        public unsafe virtual void Query_Destroy(GEOQUERY xgoQuery)
        {
            if (xgoQuery.IsValid())
            {
                Module1.XgoQuery_Destroy(xgoQuery.val);
                xgoQuery.val = 0;
            }
            
        }

        /// <summary>
        /// Neither handle is checked; the engine's reply is compared with zero to form the result.
        /// </summary>
        public virtual bool Query_Execute(GEOMAP xgoMap, GEOQUERY xgoQuery)
        {
            return Module1.XgoQuery_Execute(xgoMap.val, xgoQuery.val) != 0;
        }

        /// <summary>
        /// A zero handle is skipped, so an empty sub-query handle makes no engine call.
        /// </summary>
        public unsafe virtual void SubQuery_Destroy(GEOSUBQUERY xgoSubQuery)
        {
            if (xgoSubQuery.IsValid())
            {
                Module1.XgoSubQuery_Destroy(xgoSubQuery.val);
                xgoSubQuery.val = 0;
            }
        }

        /// <summary>
        /// Creates an empty object list in the given map; release it with DeleteList.
        /// </summary>
        public virtual GEOLIST CreateNewList(GEOMAP xgoMapID)
        {
            GEOLIST list;
            list.val = Module1.XgoCreateNewList(xgoMapID.val);

            return list;
        }

        /// <summary>
        /// Nothing is returned, so failure can't be seen; the raw list value is passed unchecked.
        /// </summary>
        public virtual void DeleteList(GEOMAP xgoMapID, GEOLIST xgoList)
        {
            Module1.XgoDeleteList(xgoMapID.val, xgoList.val);
        }

        /// <summary>
        /// Empties the list without deleting it; the result is the engine's status compared with
        /// zero.
        /// </summary>
        public virtual bool ClearList(GEOMAP xgoMapID, GEOLIST xgoList)
        {
            return Module1.XgoClearList(xgoMapID.val, xgoList.val) != 0;
        }

        /// <summary>
        /// Checks val against zero directly rather than calling IsValid; any zero handle value
        /// returns false without calling the engine.
        /// </summary>
        public virtual bool AddObjectToList(GEOMAP xgoMapID, GEOLIST xgoList, GEOOBJECT xgoObject)
        {
            bool bSuccess = false;

            if (xgoMapID.val != 0 && xgoList.val != 0 && xgoObject.val != 0)
                bSuccess = Module1.XgoAddObjectToList(xgoMapID.val, xgoList.val, xgoObject.val) != 0;

            return bSuccess;
        }

        /// <summary>
        /// Unlike AddObjectToList, no handle is checked before the engine call.
        /// </summary>
        public virtual bool RemoveObjectFromList(GEOMAP xgoMapID, GEOLIST xgoList, GEOOBJECT xgoObject)
        {
            return Module1.XgoRemoveObjectFromList(xgoMapID.val, xgoList.val, xgoObject.val) != 0;
        }

        /// <summary>
        /// Adds the objects of xgoListToAdd to xgoList in the engine; no handle check.
        /// </summary>
        public virtual bool AddListToList(GEOMAP xgoMapID, GEOLIST xgoList, GEOLIST xgoListToAdd)
        {
            return Module1.XgoAddListToList(xgoMapID.val, xgoList.val, xgoListToAdd.val) != 0;
        }

        /// <summary>
        /// Counterpart of AddListToList; no handle check.
        /// </summary>
        public virtual bool RemoveListFromList(GEOMAP xgoMapID, GEOLIST xgoList, GEOLIST xgoListToRemove)
        {
            return Module1.XgoRemoveListFromList(xgoMapID.val, xgoList.val, xgoListToRemove.val) != 0;
        }

        /// <summary>
        /// Map and list must both be valid, otherwise false comes back without an engine call.
        /// </summary>
        public virtual bool ZoomOnList(GEOMAP xgoMapID, GEOLIST xgoList)
        {
            bool bSuccess = false;

            if (xgoMapID.IsValid() && xgoList.IsValid())
                bSuccess = Module1.XgoZoomOnList(xgoMapID.val, xgoList.val) != 0;

            return bSuccess;
        }

        /// <summary>
        /// Returns the engine's count for the list; GetObjectFromList takes an index against it.
        /// </summary>
        public virtual UInt32 NumberOfObjectsInList(GEOMAP xgoMapID, GEOLIST xgoList)
        {
            return Module1.XgoNumberOfObjectsInList(xgoMapID.val, xgoList.val);
        }

        /// <summary>
        /// Returns the engine's raw UInt32 answer rather than a bool, so callers test it against
        /// zero.
        /// </summary>
        public virtual UInt32 IsObjectInList(GEOMAP xgoMapID, GEOLIST xgoList, GEOOBJECT xgoObject)
        {
            return Module1.XgoIsObjectInList(xgoMapID.val, xgoList.val, xgoObject.val);
        }

        /// <summary>
        /// wIndex is passed without a range check against NumberOfObjectsInList.
        /// </summary>
        public virtual GEOOBJECT GetObjectFromList(GEOMAP xgoMapID, GEOLIST xgoList, UInt32 wIndex)
        {
            GEOOBJECT obj;
            obj.val = Module1.XgoGetObjectFromList(xgoMapID.val, xgoList.val, wIndex);

            return obj;
        }

        /// <summary>
        /// wNrTime is forwarded unchanged; no result and no check.
        /// </summary>
        public virtual void FlashList(GEOMAP xgoMapID, GEOLIST xgoList, UInt32 wNrTime)
        {
            Module1.XgoFlashList(xgoMapID.val, xgoList.val, wNrTime);
        }

        /// <summary>
        /// Same as FlashList but with a target window handle held as an int.
        /// </summary>
        public unsafe virtual void FlashListInWindow(GEOMAP xgoMapID, GEOLIST xgoList, UInt32 wNrTime, int hWnd)
        {
            Module1.XgoFlashListInWindow(xgoMapID.val, xgoList.val, wNrTime, hWnd);
        }

        /// <summary>
        /// Sends the list's objects to the map's selection in the engine; nothing is returned.
        /// </summary>
        public virtual void TransferListToSelection(GEOMAP xgoMapID, GEOLIST xgoList)
        {
            Module1.XgoTransferListToSelection(xgoMapID.val, xgoList.val);
        }

        /// <summary>
        /// These List_ members address a list by int id, unlike the GEOLIST handle members above.
        /// </summary>
        public virtual bool List_Destroy(GEOMAP xgoMapID, int lListID)
        {
            return Module1.XgoList_Destroy(xgoMapID.val, lListID) != 0;
        }

        /// <summary>
        /// Walk the map's lists by passing each returned id to List_GetNext.
        /// </summary>
        public virtual int List_GetFirst(GEOMAP xgoMapID)
        {
            return Module1.XgoList_GetFirst(xgoMapID.val);
        }

        /// <summary>
        /// lPreviousListID is the id from List_GetFirst or the previous call.
        /// </summary>
        public virtual int List_GetNext(GEOMAP xgoMapID, Int32 lPreviousListID)
        {
            return Module1.XgoList_GetNext(xgoMapID.val, lPreviousListID);
        }

        /// <summary>
        /// Adds one object to the list with this id; no handle check.
        /// </summary>
        public virtual bool List_AddObject(GEOMAP xgoMapID, Int32 lListID, GEOOBJECT xgoObject)
        {
            return Module1.XgoList_AddObject(xgoMapID.val, lListID, xgoObject.val) != 0;
        }

        /// <summary>
        /// Adds the objects of a GEOLIST to the list with this id; no handle check.
        /// </summary>
        public virtual bool List_AddList(GEOMAP xgoMapID, Int32 lListID, GEOLIST xgoList)
        {
            return Module1.XgoList_AddList(xgoMapID.val, lListID, xgoList.val) != 0;
        }

        /// <summary>
        /// Removes one object from the list with this id; no handle check.
        /// </summary>
        public virtual bool List_RemoveObject(GEOMAP xgoMapID, Int32 lListID, GEOOBJECT xgoObject)
        {
            return Module1.XgoList_RemoveObject(xgoMapID.val, lListID, xgoObject.val) != 0;
        }

        /// <summary>
        /// Declares a new field by name for a type and subtype; an invalid map returns false
        /// without a call.
        /// </summary>
        public virtual bool AddField(GEOMAP geoMap, uint wType, uint wSubType, string szFieldName, ushort wFieldKind)
        {
            bool ret = false;
            if (geoMap.IsValid())
            {
                ret = (Module1.XgoAddField(geoMap.val, wType, wSubType, szFieldName, wFieldKind) != 0);
            }
            return ret;

        }

        /// <summary>
        /// Single pass: no length is asked for and EnsureBufferSize is not called, so the engine
        /// writes the name straight into m_szBuffer as it is.
        /// </summary>
        public virtual unsafe bool GetFieldName(GEOMAP geoMap, uint wType, uint wSubType, int xgoFieldID, out string szFieldName)
        {
            szFieldName = "";
            bool ret = false;
            if (geoMap.IsValid())
            {
                // m_szBuffer is one buffer that several members here write into, so it is used
                // only between Lock and UnLock; UnLock sits in finally so it runs even if a native
                // call throws.
                Lock();
                try
                {
                    // Clearing the first byte makes the copy give an empty string if the engine
                    // writes nothing.
                    m_szBuffer[0] = 0;
                    ret = (Module1.XgoGetFieldName(geoMap.val, wType, wSubType, xgoFieldID, m_szBuffer) != 0);
                    // The copy runs whatever ret is, so on failure szFieldName is the empty string
                    // unless the engine wrote into the buffer.
                    Module1.DotNet_StringCopy(ref szFieldName, m_szBuffer);
                }
                finally
                {
                    UnLock();
                }
            }
            return ret;

        }

        /// <summary>
        /// Returns VALUE_KIND 0 for an invalid map, the same value an engine result of zero gives.
        /// </summary>
        public virtual VALUE_KIND GetFieldKind(GEOMAP geoMap, uint wType, uint wSubType, string szFieldName)
        {
            VALUE_KIND ret = (VALUE_KIND)0;
            if (geoMap.IsValid())
            {
                ret = (VALUE_KIND)Module1.XgoGetFieldKind(geoMap.val, wType, wSubType, szFieldName);
            }
            return ret;

        }

        /// <summary>
        /// Looks the field up by name; false for an invalid map or an engine result of zero.
        /// </summary>
        public virtual bool IsNumericAvailable(GEOMAP geoMap, uint wType, uint wSubType, string szFieldName)
        {
            bool ret = false;
            if (geoMap.IsValid())
            {
                ret = (Module1.XgoIsNumericAvailable(geoMap.val, wType, wSubType, szFieldName) != 0);
            }
            return ret;

        }

        /// <summary>
        /// Looks the field up by name; 0 comes back for an invalid map, the same as any zero from
        /// the engine.
        /// </summary>
        public virtual int GetFieldNumber(GEOMAP geoMap, uint wType, uint wSubType, string szFieldName)
        {
            int ret = 0;
            if (geoMap.IsValid())
            {
                ret = Module1.XgoGetFieldNumber(geoMap.val, wType, wSubType, szFieldName);
            }
            return ret;

        }

        /// <summary>
        /// Text counterpart of Fields_SetNumericValue, with the same handle checks.
        /// </summary>
        public virtual bool Fields_SetTextValue(GEOMAP geoMap, GEOHFIELD xgohField, int lFieldID, string szValue)
        {
            bool ret = false;
            if (geoMap.IsValid()&&xgohField.IsValid())
            {
                ret = (Module1.XgoSetFieldTextValue(geoMap.val, xgohField.val, lFieldID, szValue) != 0);
            }
            return ret;

        }

        /// <summary>
        /// lpfValue is preset to 0 so the out parameter is assigned on the invalid-handle path too.
        /// </summary>
        public virtual bool Fields_GetNumericValue(GEOMAP geoMap, GEOHFIELD xgohField, int lFieldID, out double lpfValue)
        {
            lpfValue = 0;
            bool ret = false;
            if (geoMap.IsValid()&&xgohField.IsValid())
            {
                ret = (Module1.XgoGetFieldNumericValue(geoMap.val, xgohField.val, lFieldID, out lpfValue) != 0);
            }
            return ret;

        }

        /// <summary>
        /// Both outputs are zero when a handle is invalid; the method returns nothing, so those
        /// zeros are the only sign the engine wasn't called.
        /// </summary>
        public virtual void Fields_GetTypeSubType(GEOMAP geoMapID, GEOHFIELD hFields, out uint uiType, out uint uiSubType)
        {
            uiType = 0;
            uiSubType = 0;
            if (geoMapID.IsValid()&&hFields.IsValid())
            {
                Module1.XgoFields_GetTypeSubType(geoMapID.val, hFields.val, out uiType, out uiSubType);
            }

        }

        /// <summary>
        /// lpxgoBIFields starts as a default struct, which is what the caller gets for invalid
        /// handles; the engine's UInt32 result is returned.
        /// </summary>
        public virtual uint GetBuiltInFields(GEOMAP geoMap, GEOOBJECT xgoObject, out GEOBIFIELDS lpxgoBIFields)
        {
            lpxgoBIFields = new GEOBIFIELDS();
            uint ret = 0;
            if (geoMap.IsValid()&&xgoObject.IsValid())
            {
                ret = Module1.XgoGetBuiltInFields(geoMap.val, xgoObject.val, out lpxgoBIFields);
            }
            return ret;

        }

        /// <summary>
        /// No validity check: the values go straight to the engine; the preset 0 is overwritten by
        /// the out argument.
        /// </summary>
        public virtual bool GetMemoryFieldNumericValue(GEOMAP geoMap, GEOOBJECT xgoObject, int lFieldID, out double lpfValue)
        {
            lpfValue = 0;
            bool ret = false;
            ret = (Module1.XgoGetMemoryFieldNumericValue(geoMap.val, xgoObject.val, lFieldID, out lpfValue) != 0);
            return ret;

        }

        /// <summary>
        /// wSize is forwarded alongside the string; the handles are not checked.
        /// </summary>
        public virtual bool SetMemoryFieldValue(GEOMAP geoMap, GEOOBJECT xgoObject, int lFieldID, ushort wSize, string lpValue)
        {
            bool ret = false;
            ret = (Module1.XgoSetMemoryFieldValue(geoMap.val, xgoObject.val, lFieldID, wSize, lpValue) != 0);
            return ret;

        }

        /// <summary>
        /// lpfValue is ref, not out, so with an invalid map the caller's value stays as it was.
        /// </summary>
        public virtual bool Field_TextToNumeric(GEOMAP geoMap, uint wType, uint wSubType, int xgoFieldID, string szText, ref double lpfValue)
        {
            bool ret = false;
            if (geoMap.IsValid())
            {
                ret = (Module1.XgoField_TextToNumeric(geoMap.val, wType, wSubType, xgoFieldID, szText, ref lpfValue) != 0);
            }
            return ret;

        }

        /// <summary>
        /// Like GetFieldName, a single pass into m_szBuffer under the lock, without asking for a
        /// length first.
        /// </summary>
        public virtual unsafe bool Field_NumericToText(GEOMAP geoMap, uint wType, uint wSubType, int xgoFieldID, double fValue, out string szText)
        {
            szText = "";
            bool ret = false;
            if (geoMap.IsValid())
            {
                Lock();
                try
                {
                    m_szBuffer[0] = 0;
                    ret = (Module1.XgoField_NumericToText(geoMap.val, wType, wSubType, xgoFieldID, fValue, m_szBuffer) != 0);
                    Module1.DotNet_StringCopy(ref szText, m_szBuffer);
                }
                finally
                {
                    UnLock();
                }
            }
            return ret;

        }

        /// <summary>
        /// dwExtraTextSize is both the size readied in m_szBuffer and the limit given to the
        /// engine; the engine's result is returned as is.
        /// </summary>
        public virtual unsafe uint FieldExtraData_GetText(GEOMAP geoMap, uint wType, uint wSubType, int xgoFieldID, uint dwExtraTextSize, out string szExtraText)
        {
            szExtraText = "";
            uint ret = 0;
            if (geoMap.IsValid())
            {
                Lock();
                try
                {
                    // Runs before the first byte is cleared so that the buffer is readied for the
                    // size the engine is told it may write.
                    EnsureBufferSize((uint)dwExtraTextSize);
                    m_szBuffer[0] = 0;
                    ret = Module1.XgoFieldExtraData_GetText(geoMap.val, wType, wSubType, xgoFieldID, dwExtraTextSize, m_szBuffer);
                    Module1.DotNet_StringCopy(ref szExtraText, m_szBuffer);
                }
                finally
                {
                    UnLock();
                }
            }
            return ret;

        }

        /// <summary>
        /// Writes the field's extra text for a type and subtype; false for an invalid map.
        /// </summary>
        public virtual bool FieldExtraData_SetText(GEOMAP geoMap, uint wType, uint wSubType, int xgoFieldID, string szExtraText)
        {
            bool ret = false;
            if (geoMap.IsValid())
            {
                ret = (Module1.XgoFieldExtraData_SetText(geoMap.val, wType, wSubType, xgoFieldID, szExtraText) != 0);
            }
            return ret;

        }

        /// <summary>
        /// Returns the engine's integer answer as is, 0 for an invalid list handle.
        /// </summary>
        public virtual int FieldList_HasItem(GEOFIELDLIST_VALUES xgoFieldList, string lpString)
        {
            int ret = 0;
            if (xgoFieldList.IsValid())
            {
                ret = Module1.XgoFieldList_HasItem(xgoFieldList.val, lpString);
            }
            return ret;

        }

        /// <summary>
        /// bCheckExists is sent as 1 or 0; false comes back for an invalid list handle.
        /// </summary>
        public virtual bool FieldList_AddItem(GEOFIELDLIST_VALUES xgoFieldList, string lpString, bool bCheckExists)
        {
            bool ret = false;
            if (xgoFieldList.IsValid())
            {
                ret = (Module1.XgoFieldList_AddItem(xgoFieldList.val, lpString, (int)(bCheckExists ? 1 : 0)) != 0);
            }
            return ret;

        }

        /// <summary>
        /// The struct is passed by ref, so changes the engine makes to it reach the caller.
        /// </summary>
        public virtual bool Storage_Register(ref GEOFIELDSTORAGE lpxfsStorage)
        {
            bool ret = false;
            ret = (Module1.XgoStorage_Register(ref lpxfsStorage) != 0);
            return ret;

        }

        /// <summary>
        /// Returns the control's window handle as an int, or 0 for an invalid map.
        /// </summary>
        public virtual int FieldCtl_Create(GEOMAP geoMap, uint wType, uint wSubType, int xgoFieldID, int hWndParent, System.Drawing.Rectangle rcWindow, uint dwStyle, int hInstance, ushort wCtlID)
        {
            int ret = 0;
            if (geoMap.IsValid())
            {
                // The engine takes a native rectangle by reference, so the managed Rectangle is
                // copied into a WINRECT first.
                WINRECT rcNativeRcWindow = new WINRECT();
                rcNativeRcWindow.FromRectangle(rcWindow);
                ret = Module1.XgoFieldCtl_Create(geoMap.val, wType, wSubType, xgoFieldID, hWndParent, ref rcNativeRcWindow, dwStyle, hInstance, wCtlID);
            }
            return ret;

        }

        /// <summary>
        /// wMaxSize is both the size readied in m_szBuffer and the limit given to the engine.
        /// </summary>
        public virtual unsafe bool FieldCtl_GetTextValue(GEOMAP geoMap, uint wType, uint wSubType, int xgoFieldID, int hWndCtl, out string szText, ushort wMaxSize)
        {
            szText = "";
            bool ret = false;
            if (geoMap.IsValid())
            {
                Lock();
                try
                {
                    EnsureBufferSize((uint)wMaxSize);
                    m_szBuffer[0] = 0;
                    ret = (Module1.XgoFieldCtl_GetTextValue(geoMap.val, wType, wSubType, xgoFieldID, hWndCtl, m_szBuffer, wMaxSize) != 0);
                    Module1.DotNet_StringCopy(ref szText, m_szBuffer);
                }
                finally
                {
                    UnLock();
                }
            }
            return ret;

        }

        /// <summary>
        /// Writes text into a field control; false for an invalid map.
        /// </summary>
        public virtual bool FieldCtl_SetTextValue(GEOMAP geoMap, uint wType, uint wSubType, int xgoFieldID, int hWndCtl, string szText)
        {
            bool ret = false;
            if (geoMap.IsValid())
            {
                ret = (Module1.XgoFieldCtl_SetTextValue(geoMap.val, wType, wSubType, xgoFieldID, hWndCtl, szText) != 0);
            }
            return ret;

        }

        /// <summary>
        /// lpfValue is preset to 0 so the out parameter is assigned when the map is invalid.
        /// </summary>
        public virtual bool FieldCtl_GetNumericValue(GEOMAP geoMap, uint wType, uint wSubType, int xgoFieldID, int hWndCtl, out double lpfValue)
        {
            lpfValue = 0;
            bool ret = false;
            if (geoMap.IsValid())
            {
                ret = (Module1.XgoFieldCtl_GetNumericValue(geoMap.val, wType, wSubType, xgoFieldID, hWndCtl, out lpfValue) != 0);
            }
            return ret;

        }

        /// <summary>
        /// A zero val means the engine created no coding; free a non-zero handle with
        /// Coding_Destroy. The preset zero is overwritten by the call.
        /// </summary>
        public virtual GEOCODING Coding_Create(string szFileName)
        {
            GEOCODING ret;
            ret.val = 0;
            ret.val = Module1.XgoCoding_Create(szFileName);
            return ret;

        }

        /// <summary>
        /// Returns the engine's integer result, or 0 for an invalid coding handle.
        /// </summary>
        public virtual int Coding_Find(GEOCODING xgoCoding, string szData, int lFlags)
        {
            int ret = 0;
            if (xgoCoding.IsValid())
            {
                ret = Module1.XgoCoding_Find(xgoCoding.val, szData, lFlags);
            }
            return ret;

        }

        /// <summary>
        /// lpXgoCodingData starts as a default struct, which is what the caller gets on an invalid
        /// handle.
        /// </summary>
        public virtual bool Coding_GetItem(GEOCODING xgoCoding, int lIndice, out GEOCODINGDATA lpXgoCodingData)
        {
            lpXgoCodingData = new GEOCODINGDATA();
            bool ret = false;
            if (xgoCoding.IsValid())
            {
                ret = (Module1.XgoCoding_GetItem(xgoCoding.val, lIndice, out lpXgoCodingData) != 0);
            }
            return ret;

        }

        /// <summary>
        /// Each request goes to the engine as a 26-byte record: the flags, the three name
        /// pointers, then kind, type, subtype and field id, the layout MarshalAddTstfStructs reads
        /// back into the array once the engine has filled in the numbers. Pointers are kept in 4
        /// bytes, so the records and the names live on the native heap for the call.
        /// </summary>
        public virtual unsafe bool AddTypeSubTypeFields(GEOMAP geoMap, ref GEOADDTSTF[] lpxgoAdds)
        {
            bool bSuccess = false;

            if (geoMap.IsValid() && lpxgoAdds != null)
            {
                int lNbAdd = lpxgoAdds.Length;
                // Math.Max keeps at least one 26-byte record, so an empty array still hands the
                // engine a real block; record i starts at byte 26 times i, for example the third
                // at byte 52.
                byte* pRecords = NativeBytes(new byte[26 * Math.Max(lNbAdd, 1)]);
                for (int i = 0; i < lNbAdd; i++)
                {
                    // The field id sits at bytes 22 to 25, so records follow each other with no
                    // padding.
                    byte* record = pRecords + 26 * i;
                    *(int*)record = (int)lpxgoAdds[i].xatFlags;
                    *(int*)(record + 4) = (int)NativeBytes(System.Text.Encoding.Default.GetBytes((lpxgoAdds[i].xatTypeName ?? "") + "\0"));
                    *(int*)(record + 8) = (int)NativeBytes(System.Text.Encoding.Default.GetBytes((lpxgoAdds[i].xatSubTypeName ?? "") + "\0"));
                    *(int*)(record + 12) = (int)NativeBytes(System.Text.Encoding.Default.GetBytes((lpxgoAdds[i].xatFieldName ?? "") + "\0"));
                    *(ushort*)(record + 16) = (ushort)lpxgoAdds[i].xatKind;
                    *(ushort*)(record + 18) = lpxgoAdds[i].xatType;
                    *(ushort*)(record + 20) = lpxgoAdds[i].xatSubType;
                    *(int*)(record + 22) = lpxgoAdds[i].xatFieldID;
                }

                // The count goes with the records so the engine knows how many 26-byte records to
                // read.
                bSuccess = Module1.XgoAddTypeSubTypeFields(geoMap.val, pRecords, lNbAdd) != 0;
                // Copies the engine's output from the records back into the caller's array before
                // they are freed.
                Module1.MarshalAddTstfStructs(null, (tagXGOADDTSTF*)pRecords, lpxgoAdds, lNbAdd);

                // The name blocks are freed before the records because their pointers are read
                // back out of the records.
                for (int i = 0; i < lNbAdd; i++)
                {
                    byte* record = pRecords + 26 * i;
                    // The stored int is widened through uint and cast back to a pointer to rebuild
                    // the address written into the record.
                    Module1.delete((void*)(uint)*(int*)(record + 4));
                    Module1.delete((void*)(uint)*(int*)(record + 8));
                    Module1.delete((void*)(uint)*(int*)(record + 12));
                }
                // Freed last, once every name block referenced from it is gone.
                Module1.delete(pRecords);
            }

            return bSuccess;
        }

        /// <summary>
        /// lpxgoRemoves is the first of lNrRemoves nodes, so a native array of that many nodes is
        /// handed over and its first node is copied back.
        /// </summary>
        public virtual unsafe bool RemoveTypeSubTypeFields(GEOMAP geoMap, int lNrRemoves, ref GEOTSTFNODE lpxgoRemoves)
        {
            bool bSuccess = false;

            if (geoMap.IsValid())
            {
                // Math.Max keeps the array non-empty so that nodes[0] exists even when lNrRemoves
                // is zero.
                GEOTSTFNODE[] nodes = new GEOTSTFNODE[Math.Max(lNrRemoves, 1)];
                nodes[0] = lpxgoRemoves;
                // fixed pins the array so the engine gets a stable pointer for the length of the
                // call.
                fixed (GEOTSTFNODE* pNodes = nodes)
                    bSuccess = Module1.XgoRemoveTypeSubTypeFields(geoMap.val, lNrRemoves, pNodes) != 0;
                // Copies back what the engine left in the first node.
                lpxgoRemoves = nodes[0];
            }

            return bSuccess;
        }

        /// <summary>
        /// The caller's array is pinned itself, so anything the engine writes lands in it without a
        /// copy back; the count comes from its Length.
        /// </summary>
        public virtual unsafe bool RemoveTypeSubTypeFields(GEOMAP geoMap, GEOTSTFNODE[] lpxgoRemoves)
        {
            bool bSuccess = false;

            if (geoMap.IsValid())
            {
                fixed (GEOTSTFNODE* pNodes = lpxgoRemoves)
                    bSuccess = Module1.XgoRemoveTypeSubTypeFields(geoMap.val, lpxgoRemoves.Length, pNodes) != 0;
            }

            return bSuccess;
        }

        /// <summary>
        /// Same native call as GetFieldKindAny, with the result cast to VALUE_KIND.
        /// </summary>
        public virtual VALUE_KIND GetFieldKindExt(GEOMAP geoMap, UInt32 wType, UInt32 wSubType, int xgoFldID)
        {
            return (VALUE_KIND)Module1.XgoGetFieldKindExt(geoMap.val, wType, wSubType, xgoFldID);
        }

        /// <summary>
        /// The value reaches the engine in the native form of its kind (see GeoValueToNative); a
        /// null value is passed as no data.
        /// </summary>
        public virtual unsafe bool Fields_SetValue(GEOMAP geoMap, GEOHFIELD xgohField, int lFieldID, GEOVALUE fieldValue)
        {
            bool bSuccess = false;

            if (geoMap.IsValid() && xgohField.IsValid())
            {
                // GeoValueToNative yields the bytes that carry the value to the engine, and their
                // length is passed with them.
                byte[] data = GeoValueToNative(fieldValue);
                fixed (byte* pData = data)
                    bSuccess = Module1.XgoSetFieldValue(geoMap.val, xgohField.val, lFieldID, pData, data.Length) != 0;
            }

            return bSuccess;
        }

        /// <summary>
        /// fieldValue must be initialised with the field's kind: the bytes the engine writes are
        /// read in the native form of that kind. With a null target the engine returns the size
        /// of the value without copying it, so the array is sized first.
        /// </summary>
        public virtual unsafe bool Fields_GetValue(GEOMAP geoMap, GEOHFIELD xgohField, int lFieldID, ref GEOVALUE fieldValue)
        {
            bool bSuccess = false;

            if (geoMap.IsValid() && xgohField.IsValid())
            {
                // First pass with a null target and zero size only asks for the size of the value.
                int lSize = Module1.XgoGetFieldValue(geoMap.val, xgohField.val, lFieldID, null, 0);
                // The array keeps one zero byte past that size.
                byte[] data = new byte[Math.Max(lSize, 0) + 1];
                fixed (byte* pData = data)
                {
                    // Passes one less than the array length, the size from the first pass: for a
                    // size of 8 the array has 9 bytes and the engine may write 8.
                    lSize = Module1.XgoGetFieldValue(geoMap.val, xgohField.val, lFieldID, pData, data.Length - 1);
                    GeoValueFromNative(ref fieldValue, pData, lSize);
                }
                // Success means the second call reported a non-zero size, so an empty value also
                // gives false.
                bSuccess = lSize != 0;
            }

            return bSuccess;
        }

        /// <summary>
        /// A GEOHFIELD is the engine's pointer to the loaded field record, the one the host's
        /// XgoGetFieldTextValue reads. With a null target the call returns the text length
        /// without copying, so the buffer is sized before the text is written.
        /// </summary>
        public virtual unsafe int Fields_GetTextValue(GEOMAP geoMap, GEOHFIELD xgohField, int lFieldID, out string lpValue)
        {
            int lLength = 0;
            lpValue = "";

            if (geoMap.IsValid() && xgohField.IsValid())
            {
                // This entry point takes the field set as a pointer, so the handle value is turned
                // back into one through uint.
                sbyte* pFields = (sbyte*)(uint)xgohField.val;
                Lock();
                try
                {
                    // First pass with a null target gives the text length only.
                    lLength = Module1.XgoGetFieldTextValue(geoMap.val, pFields, lFieldID, null);
                    // One more than the length for the terminating zero; a length of 12 readies 13
                    // bytes.
                    EnsureBufferSize((uint)(lLength + 1));
                    m_szBuffer[0] = 0;
                    lLength = Module1.XgoGetFieldTextValue(geoMap.val, pFields, lFieldID, m_szBuffer);
                    Module1.DotNet_StringCopy(ref lpValue, m_szBuffer);
                }
                finally
                {
                    UnLock();
                }
            }

            // Returns the length from the second pass, or 0 when a handle is invalid.
            return lLength;
        }

        /// <summary>
        /// The same lFlags go to both passes so the measured length matches the formatted text.
        /// </summary>
        public virtual unsafe int Fields_GetTextValueExt(GEOMAP geoMap, GEOHFIELD xgohField, int lFieldID, out string lpValue, FIELD_TEXT_FORMAT lFlags)
        {
            int lLength = 0;
            lpValue = "";

            if (geoMap.IsValid() && xgohField.IsValid())
            {
                Lock();
                try
                {
                    lLength = Module1.XgoGetFieldTextValueExt(geoMap.val, xgohField.val, lFieldID, null, (int)lFlags);
                    EnsureBufferSize((uint)(lLength + 1));
                    m_szBuffer[0] = 0;
                    lLength = Module1.XgoGetFieldTextValueExt(geoMap.val, xgohField.val, lFieldID, m_szBuffer, (int)lFlags);
                    Module1.DotNet_StringCopy(ref lpValue, m_szBuffer);
                }
                finally
                {
                    UnLock();
                }
            }

            return lLength;
        }

        /// <summary>
        /// No validity check; returns the size from the second call, and lpValue is filled by
        /// GeoValueFromNative from those bytes.
        /// </summary>
        public virtual unsafe int GetMemoryFieldValue(GEOMAP geoMap, GEOOBJECT xgoObject, int lFieldID, ref GEOVALUE lpValue)
        {
            int lSize = Module1.XgoGetMemoryFieldValue(geoMap.val, xgoObject.val, lFieldID, null, 0);
            byte[] data = new byte[Math.Max(lSize, 0) + 1];
            fixed (byte* pData = data)
            {
                lSize = Module1.XgoGetMemoryFieldValue(geoMap.val, xgoObject.val, lFieldID, pData, data.Length - 1);
                GeoValueFromNative(ref lpValue, pData, lSize);
            }
            return lSize;
        }

        /// <summary>
        /// No validity check, so the two-pass read runs for any handles.
        /// </summary>
        public virtual unsafe int GetMemoryFieldTextValue(GEOMAP geoMap, GEOOBJECT xgoObject, int lFieldID, out string lpValue)
        {
            int lLength = 0;
            lpValue = "";

            Lock();
            try
            {
                lLength = Module1.XgoGetMemoryFieldTextValue(geoMap.val, xgoObject.val, lFieldID, null);
                EnsureBufferSize((uint)(lLength + 1));
                m_szBuffer[0] = 0;
                lLength = Module1.XgoGetMemoryFieldTextValue(geoMap.val, xgoObject.val, lFieldID, m_szBuffer);
                Module1.DotNet_StringCopy(ref lpValue, m_szBuffer);
            }
            finally
            {
                UnLock();
            }

            return lLength;
        }

        /// <summary>
        /// With a null target the engine returns the size of the extra data without copying it,
        /// so the array is sized first.
        /// </summary>
        public virtual unsafe ushort GetFieldExtraData(GEOMAP geoMap, UInt32 wType, UInt32 wSubType, int lFieldID, out byte[] lpExtraData)
        {
            ushort wSize = 0;
            lpExtraData = new byte[0];

            if (geoMap.IsValid())
            {
                wSize = Module1.XgoGetFieldExtraData(geoMap.val, wType, wSubType, lFieldID, null);
                // fixed on a zero-length array gives a null pointer, and the wSize check below
                // keeps that null from reaching the engine as a target.
                lpExtraData = new byte[wSize];
                fixed (byte* pData = lpExtraData)
                    if (wSize != 0)
                        wSize = Module1.XgoGetFieldExtraData(geoMap.val, wType, wSubType, lFieldID, pData);
            }

            return wSize;
        }

        public virtual unsafe ushort SetFieldExtraData(GEOMAP geoMap, UInt32 wType, UInt32 wSubType, int lFieldID, byte[] lpExtraData)
        {
            ushort wSize = 0;

            if (geoMap.IsValid())
            {
                // fixed on a null or empty array gives a null pointer, sent with a size of 0. The
                // length is cut to ushort, so 70000 would be sent as 4464.
                fixed (byte* pData = lpExtraData)
                    wSize = Module1.XgoSetFieldExtraData(geoMap.val, wType, wSubType, lFieldID, pData, (ushort)((lpExtraData != null) ? lpExtraData.Length : 0));
            }

            return wSize;
        }

        /// <summary>
        /// No map is needed; a null array is sent as a null pointer with length 0. The result is
        /// not checked, so a zero handle can come back.
        /// </summary>
        public virtual unsafe GEOFIELDLIST_VALUES FieldList_CreateFromExtradata(byte[] lpExtraData)
        {
            GEOFIELDLIST_VALUES fldList;

            fixed (byte* pData = lpExtraData)
                fldList.val = Module1.XgoFieldList_CreateFromExtradata(pData, (lpExtraData != null) ? lpExtraData.Length : 0);

            return fldList;
        }

        /// <summary>
        /// The engine returns a pointer to its own copy of the item, which is copied into a
        /// managed string at once.
        /// </summary>
        public virtual unsafe string FieldList_GetItem(GEOFIELDLIST_VALUES xgoFieldList, int lIndex1)
        {
            // Returns an empty string for an invalid list handle without calling the engine.
            string szItem = "";

            if (xgoFieldList.IsValid())
                Module1.DotNet_StringCopy(ref szItem, Module1.XgoFieldList_GetItem(xgoFieldList.val, lIndex1));

            return szItem;
        }

        /// <summary>
        /// Two-pass read like Fields_GetTextValue: a null target first gives the length, then the
        /// item is written into m_szBuffer.
        /// </summary>
        public virtual unsafe int FieldList_ExtractItem(GEOFIELDLIST_VALUES xgoFieldList, int lIndex1, out string lpItem)
        {
            int lLength = 0;
            lpItem = "";

            if (xgoFieldList.IsValid())
            {
                Lock();
                try
                {
                    lLength = Module1.XgoFieldList_ExtractItem(xgoFieldList.val, lIndex1, null);
                    EnsureBufferSize((uint)(lLength + 1));
                    m_szBuffer[0] = 0;
                    lLength = Module1.XgoFieldList_ExtractItem(xgoFieldList.val, lIndex1, m_szBuffer);
                    Module1.DotNet_StringCopy(ref lpItem, m_szBuffer);
                }
                finally
                {
                    UnLock();
                }
            }

            return lLength;
        }

        /// <summary>
        /// The array is sized from FieldList_GetSize before the engine copies the data into it.
        /// </summary>
        public virtual unsafe bool FieldList_GetDataExt(GEOFIELDLIST_VALUES xgoFieldList, out byte[] lpData)
        {
            bool bSuccess = false;
            lpData = new byte[0];

            if (xgoFieldList.IsValid())
            {
                // Math.Max turns a negative size into an empty array; fixed then hands the engine
                // a null pointer.
                lpData = new byte[Math.Max(Module1.XgoFieldList_GetSize(xgoFieldList.val), 0)];
                fixed (byte* pData = lpData)
                    bSuccess = Module1.XgoFieldList_GetDataExt(xgoFieldList.val, pData) != 0;
            }

            return bSuccess;
        }

        /// <summary>
        /// lpFieldStorageData is the first of lNrFields records. Each goes to the engine as 24
        /// bytes: version, type and subtype (a ushort each, then 2 bytes of padding), field id,
        /// data size, data pointer and the success flag, which is read back. The data, a byte
        /// array or a string sent as ANSI text, is copied to the native heap, where its pointer
        /// fits the 4-byte field.
        /// </summary>
        public virtual unsafe bool Storage_SetFields(GEOMAP geoMap, ushort wKind, int lNrFields, ref GEOFIELDSTORAGEDATA lpFieldStorageData)
        {
            bool bSuccess = false;

            if (geoMap.IsValid())
            {
                // Math.Max keeps at least one 24-byte record so the first one can be written even
                // when lNrFields is zero.
                byte* pRecords = NativeBytes(new byte[24 * Math.Max(lNrFields, 1)]);
                // The as cast gives null for anything that is not a byte array; a string is then
                // turned into ANSI bytes with a terminating zero.
                byte[] data = lpFieldStorageData.lpData as byte[];
                if (lpFieldStorageData.lpData is string)
                    data = System.Text.Encoding.Default.GetBytes((string)lpFieldStorageData.lpData + "\0");
                // pData can be null when lpData was neither a byte array nor a string, which is
                // why it is freed only when non-null.
                byte* pData = NativeBytes(data);

                *(ushort*)pRecords = lpFieldStorageData.wVersion;
                *(ushort*)(pRecords + 2) = lpFieldStorageData.wType;
                *(ushort*)(pRecords + 4) = lpFieldStorageData.wSubType;
                *(int*)(pRecords + 8) = lpFieldStorageData.xgoFieldID;
                *(uint*)(pRecords + 12) = lpFieldStorageData.dwDataSize;
                *(int*)(pRecords + 16) = (int)pData;
                *(int*)(pRecords + 20) = lpFieldStorageData.bSuccessful ? 1 : 0;

                // wKind and lNrFields go to the engine beside the block of records.
                bSuccess = Module1.XgoStorage_SetFields(geoMap.val, wKind, lNrFields, pRecords) != 0;
                // Bytes 20 to 23 hold the success flag, read back into the caller's struct after
                // the call.
                lpFieldStorageData.bSuccessful = *(int*)(pRecords + 20) != 0;

                if (pData != null)
                    Module1.delete(pData);
                // The record block is freed after the flag is read back and after the data block.
                Module1.delete(pRecords);
            }

            return bSuccess;
        }
    }
}
