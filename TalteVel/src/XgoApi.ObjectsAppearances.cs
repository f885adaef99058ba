using System;
using System.Windows.Forms;
using TalviBex;

namespace TalteVel
{
    public partial class XgoApi : MarshalByRefObject, IXgoApi, IDisposable
    {
        #region XGO functions

        #region OBJECT Functions

        /// <summary>
        /// Most object wrappers follow one rule. If either handle fails IsValid, no native call is
        /// made and the neutral value comes back (val 0, 0 or false). A caller cannot tell an
        /// invalid handle from a native call that itself returned zero.
        /// </summary>
        public virtual GEOOBJECT DuplicateObject(GEOMAP xgoMapID,
                                                 GEOOBJECT xgoObject)
        {
            // val is set to 0 explicitly, so an invalid map or object always yields a null object
            // handle rather than whatever the constructor leaves.
            GEOOBJECT result = new GEOOBJECT();
            result.val = 0;
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                result.val = Module1.XgoDuplicateObject(xgoMapID.val, xgoObject.val);
            return result;
        }

        public virtual UInt16 Is3DObject(GEOMAP xgoMapID,
                                         GEOOBJECT xgoObject)
        {
            UInt16 result = 0;
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                result = Module1.XgoIs3DObject(xgoMapID.val, xgoObject.val);
            return result;
        }

        public virtual UInt16 GetObjectAltitude(GEOMAP xgoMapID,
                                                GEOOBJECT xgoObject)
        {
            UInt16 result = 0;
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                result = Module1.XgoGetObjectAltitude(xgoMapID.val, xgoObject.val);
            return result;
        }

        public virtual UInt16 SetObjectAltitude(GEOMAP xgoMapID,
                                                GEOOBJECT xgoObject,
                                                UInt16 wAltitude)
        {
            UInt16 result = 0;
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                result = Module1.XgoSetObjectAltitude(xgoMapID.val, xgoObject.val, wAltitude);
            return result;
        }

        /// <summary>
        /// The enum is cast to UInt16 and forwarded to the numeric overload, so both entry points
        /// share the same validity checks.
        /// </summary>
        public virtual bool SetObjectOrientation(GEOMAP xgoMapID,
                                                 GEOOBJECT xgoObject,
                                                 OBJECT_ORIENTATION orientation)
        {
            return SetObjectOrientation(xgoMapID, xgoObject, (UInt16)orientation);
        }

        /// <summary>
        /// The native int result is collapsed to bool. Any nonzero value, not only 1, counts as
        /// success, and 0 counts as failure.
        /// </summary>
        public virtual bool SetObjectOrientation(GEOMAP xgoMapID,
                                                 GEOOBJECT xgoObject,
                                                 UInt16 wOrientation)
        {
            bool result = false;
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                result = (Module1.XgoSetObjectOrientation(xgoMapID.val, xgoObject.val, wOrientation) == 0) ? false : true;
            return result;
        }

        public virtual bool BringObjectInWindow(GEOMAP xgoMapID,
                                                GEOOBJECT xgoObject)
        {
            bool result = false;
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                result = (Module1.XgoBringObjectInWindow(xgoMapID.val, xgoObject.val) == 0) ? false : true;
            return result;
        }

        public virtual bool ZoomOnObject(GEOMAP xgoMapID,
                                         GEOOBJECT xgoObject)
        {
            bool result = false;
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                result = (Module1.XgoZoomOnObject(xgoMapID.val, xgoObject.val) == 0) ? false : true;
            return result;
        }

        /// <summary>
        /// Returns nothing, so an invalid handle makes this a silent no-op.
        /// </summary>
        public virtual void ShowObject(GEOMAP xgoMapID,
                                       GEOOBJECT xgoObject,
                                       bool bShow)
        {
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                Module1.XgoShowObject(xgoMapID.val, xgoObject.val, bShow ? 1 : 0);
        }

        /// <summary>
        /// Both bool options are passed to native code as 1 or 0. lX and lY go through unchanged,
        /// so their units and range are whatever XgoMoveObject accepts.
        /// </summary>
        public virtual bool MoveObject(GEOMAP xgoMapID,
                                       GEOOBJECT xgoObject,
                                       Int32 lX,
                                       Int32 lY,
                                       bool bSaveToDisk,
                                       bool bRefresh)
        {
            bool result = false;
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                result = (Module1.XgoMoveObject(
                    xgoMapID.val, xgoObject.val, lX, lY,
                    bSaveToDisk ? 1 : 0, bRefresh ? 1 : 0) == 0) ? false : true;
            return result;
        }

        /// <summary>
        /// Like ShowObject, this does nothing at all when either handle is invalid. wNrTime is
        /// forwarded unchanged.
        /// </summary>
        public virtual void FlashObject(GEOMAP xgoMapID,
                                        GEOOBJECT xgoObject,
                                        UInt32 wNrTime)
        {
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                Module1.XgoFlashObject(xgoMapID.val, xgoObject.val, wNrTime);
        }

        public virtual bool IsObjectVisible(GEOMAP xgoMapID,
                                            GEOOBJECT xgoObject)
        {
            bool result = false;
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                result = (Module1.XgoIsObjectVisible(xgoMapID.val, xgoObject.val) == 0) ? false : true;
            return result;
        }

        public virtual bool IsObjectMasked(GEOMAP xgoMapID,
                                           GEOOBJECT xgoObject)
        {
            bool result = false;
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                result = (Module1.XgoIsObjectMasked(xgoMapID.val, xgoObject.val) == 0) ? false : true;
            return result;
        }

        public virtual bool IsObjectOnScreen(GEOMAP xgoMapID,
                                             GEOOBJECT xgoObject)
        {
            bool result = false;
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                result = (Module1.XgoIsObjectOnScreen(xgoMapID.val, xgoObject.val) == 0) ? false : true;
            return result;
        }

        public virtual bool IsObjectCompound(GEOMAP xgoMapID,
                                             GEOOBJECT xgoObject)
        {
            bool result = false;
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                result = (Module1.XgoIsObjectCompound(xgoMapID.val, xgoObject.val) == 0) ? false : true;
            return result;
        }

        public virtual bool IsObjectSelected(GEOMAP xgoMapID,
                                             GEOOBJECT xgoObject)
        {
            bool result = false;
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                result = (Module1.XgoIsObjectSelected(xgoMapID.val, xgoObject.val) == 0) ? false : true;
            return result;
        }

        public virtual bool IsObjectMemorized(GEOMAP xgoMapID,
                                              GEOOBJECT xgoObject)
        {
            bool result = false;
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                result = (Module1.XgoIsObjectMemorized(xgoMapID.val, xgoObject.val) == 0) ? false : true;
            return result;
        }

        public virtual bool IsObjectProtected(GEOMAP xgoMapID,
                                              GEOOBJECT xgoObject)
        {
            bool result = false;
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                result = (Module1.XgoIsObjectProtected(xgoMapID.val, xgoObject.val) == 0) ? false : true;
            return result;
        }

        public virtual bool IsObjectGraphicsProtected(GEOMAP xgoMapID,
                                                      GEOOBJECT xgoObject)
        {
            bool result = false;
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                result = (Module1.XgoIsObjectGraphicsProtected(xgoMapID.val, xgoObject.val) == 0) ? false : true;
            return result;
        }

        public virtual bool IsObjectDataProtected(GEOMAP xgoMapID,
                                                  GEOOBJECT xgoObject)
        {
            bool result = false;
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                result = (Module1.XgoIsObjectDataProtected(xgoMapID.val, xgoObject.val) == 0) ? false : true;
            return result;
        }

        /// <summary>
        /// The flags enum is cast to int and handed to another AssociatePictureToObject overload
        /// taking an int. Any validation is done there, not here.
        /// </summary>
        public virtual bool AssociatePictureToObject(GEOMAP xgoMapID,
                                                     GEOOBJECT xgoObject,
                                                     string szPictFileName,
                                                     UInt16 wXRatio,
                                                     UInt16 wYRatio,
                                                     double fScale,
                                                     UInt16 wMinLogScale,
                                                     UInt16 wMaxLogScale,
                                                     PICTUREOBJECT_FLAGS lFlags)
        {
            return AssociatePictureToObject(
                xgoMapID, xgoObject,
                szPictFileName, wXRatio, wYRatio, fScale, wMinLogScale, wMaxLogScale,
                (int)lFlags);
        }

        public virtual bool IsObjectIncludeInSelection(GEOMAP xgoMapID,
                                                       GEOOBJECT xgoObject)
        {
            bool result = false;
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                result = (Module1.XgoIsObjectIncludeInSelection(xgoMapID.val, xgoObject.val) == 0) ? false : true;
            return result;
        }

        public virtual bool IsObjectIntersectSelection(GEOMAP xgoMapID,
                                                       GEOOBJECT xgoObject)
        {
            bool result = false;
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                result = (Module1.XgoIsObjectIntersectSelection(xgoMapID.val, xgoObject.val) == 0) ? false : true;
            return result;
        }

        public virtual UInt32 GetObjectType(GEOMAP xgoMapID,
                                            GEOOBJECT xgoObject)
        {
            UInt32 result = 0;
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                result = Module1.XgoGetObjectType(xgoMapID.val, xgoObject.val);
            return result;
        }

        public virtual UInt32 GetObjectSubType(GEOMAP xgoMapID,
                                               GEOOBJECT xgoObject)
        {
            UInt32 result = 0;
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                result = Module1.XgoGetObjectSubType(xgoMapID.val, xgoObject.val);
            return result;
        }

        public virtual GEOOBJECTID GetObjectID(GEOMAP xgoMapID,
                                               GEOOBJECT xgoObject)
        {
            GEOOBJECTID result = new GEOOBJECTID();
            result.val = 0;
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                result.val = Module1.XgoGetObjectID(xgoMapID.val, xgoObject.val);
            return result;
        }

        /// <summary>
        /// The returned ID comes from the native call. With an invalid map or object nothing is
        /// changed and an ID of 0 is returned.
        /// </summary>
        public virtual GEOOBJECTID SetObjectID(GEOMAP xgoMapID,
                                               GEOOBJECT xgoObject,
                                               GEOOBJECTID xgoNewObjectID)
        {
            GEOOBJECTID result = new GEOOBJECTID();
            result.val = 0;
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                result.val = Module1.XgoSetObjectID(xgoMapID.val, xgoObject.val, xgoNewObjectID.val);
            return result;
        }

        /// <summary>
        /// This checks the ID's own IsValid rather than an object handle. An invalid map or ID
        /// gives a GEOOBJECT with val 0.
        /// </summary>
        public virtual GEOOBJECT GetObjectFromID(GEOMAP xgoMapID,
                                                 GEOOBJECTID xgoObjectID)
        {
            GEOOBJECT result = new GEOOBJECT();
            result.val = 0;
            if (xgoMapID.IsValid() && xgoObjectID.IsValid())
                result.val = Module1.XgoGetObjectFromID(xgoMapID.val, xgoObjectID.val);
            return result;
        }

        /// <summary>
        /// Only the map is checked, since no object is involved. An invalid map yields an ID of 0.
        /// </summary>
        public virtual GEOOBJECTID GetTempObjectID(GEOMAP xgoMapID)
        {
            GEOOBJECTID result = new GEOOBJECTID();
            result.val = 0;
            if (xgoMapID.IsValid())
                result.val = Module1.XgoGetTempObjectID(xgoMapID.val);
            return result;
        }

        #endregion // OBJECT Functions

        #region APP (Appearance) Functions

        public virtual GEOAPP App_GetFromObject(GEOMAP xgoMapID,
                                                GEOOBJECT xgoObject)
        {
            GEOAPP result = new GEOAPP();
            result.val = 0;
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                result.val = Module1.XgoApp_GetFromObject(xgoMapID.val, xgoObject.val);
            return result;
        }

        /// <summary>
        /// Only the map is validated. Type, subtype and log scale are passed through without range
        /// checks.
        /// </summary>
        public virtual GEOAPP App_GetFromSubType(GEOMAP xgoMapID,
                                                 UInt32 wType,
                                                 UInt32 wSubType,
                                                 UInt32 wLogScale)
        {
            GEOAPP result = new GEOAPP();
            result.val = 0;
            if (xgoMapID.IsValid())
                result.val = Module1.XgoApp_GetFromSubType(xgoMapID.val, wType, wSubType, wLogScale);
            return result;
        }

        /// <summary>
        /// Both the map and the appearance must be valid. Otherwise false is returned and nothing
        /// is sent to native code.
        /// </summary>
        public virtual bool App_SetToSubType(GEOMAP xgoMapID,
                                             GEOAPP xgoApp,
                                             UInt32 wType,
                                             UInt32 wSubType,
                                             UInt32 wLogScale)
        {
            bool result = false;
            if (xgoMapID.IsValid() && xgoApp.IsValid())
                result = (Module1.XgoApp_SetToSubType(xgoMapID.val, xgoApp.val, wType, wSubType, wLogScale) == 0) ?
                    false :
                    true;
            return result;
        }

        /// <summary>
        /// The Create methods never check or clear the result. A 0 from native code reaches the
        /// caller as a GEOAPP with val 0, and this class never destroys what it creates.
        /// </summary>
        public virtual GEOAPP App_CreateStandard(UInt16 wKind)
        {
            GEOAPP result = new GEOAPP();
            result.val = Module1.XgoApp_CreateStandard(wKind);
            return result;
        }

        public virtual GEOAPP App_CreateColors()
        {
            GEOAPP result = new GEOAPP();
            result.val = Module1.XgoApp_CreateColors();
            return result;
        }

        public virtual GEOAPP App_CreateColor()
        {
            GEOAPP result = new GEOAPP();
            result.val = Module1.XgoApp_CreateColor();
            return result;
        }

        public virtual GEOAPP App_CreatePattern()
        {
            GEOAPP result = new GEOAPP();
            result.val = Module1.XgoApp_CreatePattern();
            return result;
        }

        public virtual GEOAPP App_CreateWidth()
        {
            GEOAPP result = new GEOAPP();
            result.val = Module1.XgoApp_CreateWidth();
            return result;
        }

        /// <summary>
        /// Destroys a native appearance. It calls the native destroy only when the handle is valid,
        /// and returns false without a call otherwise. On success or failure, the method then
        /// zeroes the val of the parameter it received.
        /// </summary>
        public virtual bool App_Destroy(GEOAPP xgoApp)
        {
            bool result = false;
            if (xgoApp.IsValid())
            {
                // The native call must run before the handle is cleared on the next line. Swapping
                // the two lines would pass 0 to XgoApp_Destroy and leave the real appearance
                // alive.
                result = (Module1.XgoApp_Destroy(xgoApp.val) == 0) ? false : true;
                xgoApp.val = 0;
            }
            return result;
        }

        /// <summary>
        /// Unlike App_Destroy, this does no validity check. Whatever val the caller holds,
        /// including 0, goes straight to the native duplicate, and its result is returned as is.
        /// </summary>
        public virtual GEOAPP App_Duplicate(GEOAPP xgoApp)
        {
            GEOAPP result = new GEOAPP();
            result.val = Module1.XgoApp_Duplicate(xgoApp.val);
            return result;
        }

        /// <summary>
        /// No IsValid guard here or in any App_Get/App_Set wrapper below. Map, object and
        /// appearance handles reach native code unchecked, so callers must pass live handles
        /// themselves.
        /// </summary>
        public virtual bool App_ApplyToObject(GEOMAP xgoMapID,
                                              GEOOBJECT xgoObject,
                                              GEOAPP xgoApp)
        {
            bool result = (Module1.XgoApp_ApplyToObject(xgoMapID.val, xgoObject.val, xgoApp.val) == 0) ? false : true;
            return result;
        }

        public virtual Int32 App_GetProperties(GEOAPP xgoApp)
        {
            return Module1.XgoApp_GetProperties(xgoApp.val);
        }

        public virtual bool App_SetPrimaryColor(GEOAPP xgoApp,
                                                UInt32 dwColor)
        {
            bool result = (Module1.XgoApp_SetPrimaryColor(xgoApp.val, dwColor) == 0) ? false : true;
            return result;
        }

        public virtual UInt32 App_GetPrimaryColor(GEOAPP xgoApp)
        {
            return Module1.XgoApp_GetPrimaryColor(xgoApp.val);
        }

        public virtual bool App_SetSecondaryColor(GEOAPP xgoApp,
                                                  UInt32 dwColor)
        {
            bool result = (Module1.XgoApp_SetSecondaryColor(xgoApp.val, dwColor) == 0) ? false : true;
            return result;
        }

        public virtual UInt32 App_GetSecondaryColor(GEOAPP xgoApp)
        {
            return Module1.XgoApp_GetSecondaryColor(xgoApp.val);
        }

        public virtual bool App_SetTernaryColor(GEOAPP xgoApp,
                                                UInt32 dwColor)
        {
            bool result = (Module1.XgoApp_SetTernaryColor(xgoApp.val, dwColor) == 0) ? false : true;
            return result;
        }

        public virtual UInt32 App_GetTernaryColor(GEOAPP xgoApp)
        {
            return Module1.XgoApp_GetTernaryColor(xgoApp.val);
        }

        public virtual bool App_SetPattern(GEOAPP xgoApp,
                                           UInt32 dwPattern)
        {
            bool result = (Module1.XgoApp_SetPattern(xgoApp.val, dwPattern) == 0) ? false : true;
            return result;
        }

        public virtual UInt32 App_GetPattern(GEOAPP xgoApp)
        {
            return Module1.XgoApp_GetPattern(xgoApp.val);
        }

        public virtual bool App_SetPrimaryWidth(GEOAPP xgoApp,
                                                UInt16 wWidth)
        {
            bool result = (Module1.XgoApp_SetPrimaryWidth(xgoApp.val, wWidth) == 0) ? false : true;
            return result;
        }

        public virtual UInt16 App_GetPrimaryWidth(GEOAPP xgoApp)
        {
            return Module1.XgoApp_GetPrimaryWidth(xgoApp.val);
        }

        public virtual bool App_SetSecondaryWidth(GEOAPP xgoApp,
                                                  UInt16 wWidth)
        {
            bool result = (Module1.XgoApp_SetSecondaryWidth(xgoApp.val, wWidth) == 0) ? false : true;
            return result;
        }

        public virtual UInt16 App_GetSecondaryWidth(GEOAPP xgoApp)
        {
            return Module1.XgoApp_GetSecondaryWidth(xgoApp.val);
        }

        public virtual UInt32 App_GetFlags(GEOAPP xgoApp)
        {
            return Module1.XgoApp_GetFlags(xgoApp.val);
        }

        /// <summary>
        /// No result is reported. Whether the flags were accepted cannot be seen from here.
        /// </summary>
        public virtual void App_SetFlags(GEOAPP xgoApp,
                                         UInt32 dwFlag)
        {
            Module1.XgoApp_SetFlags(xgoApp.val, dwFlag);
        }

        /// <summary>
        /// Both ratios are forwarded as doubles without checks. Zero or negative values go through
        /// unchanged.
        /// </summary>
        public virtual void App_SetRatios(GEOAPP xgoApp,
                                          double fXRatio,
                                          double fYRatio)
        {
            Module1.XgoApp_SetRatios(xgoApp.val, fXRatio, fYRatio);
        }

        public virtual bool App_GetVisibility(GEOAPP xgoApp)
        {
            bool result = (Module1.XgoApp_GetVisibility(xgoApp.val) == 0) ? false : true;
            return result;
        }

        /// <summary>
        /// bVisible is sent as 1 or 0, and the native int reply is mapped back to bool with nonzero
        /// meaning true.
        /// </summary>
        public virtual bool App_SetVisibility(GEOAPP xgoApp,
                                              bool bVisible)
        {
            bool result = (Module1.XgoApp_SetVisibility(xgoApp.val, bVisible ? 1 : 0) == 0) ? false : true;
            return result;
        }

        public virtual bool App_SetSymbol(GEOAPP xgoApp,
                                          Int32 lSymbolID)
        {
            bool result = (Module1.XgoApp_SetSymbol(xgoApp.val, lSymbolID) == 0) ? false : true;
            return result;
        }

        public virtual Int32 App_GetSymbol(GEOAPP xgoApp)
        {
            return Module1.XgoApp_GetSymbol(xgoApp.val);
        }

        public virtual bool App_SetIcon(GEOAPP xgoApp,
                                        UInt16 wIcon)
        {
            bool result = (Module1.XgoApp_SetIcon(xgoApp.val, wIcon) == 0) ? false : true;
            return result;
        }

        public virtual UInt16 App_GetIcon(GEOAPP xgoApp)
        {
            return Module1.XgoApp_GetIcon(xgoApp.val);
        }

        /// <summary>
        /// The attribute byte goes through unchanged. Its bit meanings belong to the native layer.
        /// </summary>
        public virtual bool App_SetTextAttributes(GEOAPP xgoApp,
                                                  byte bAttribs)
        {
            bool result = (Module1.XgoApp_SetTextAttributes(xgoApp.val, bAttribs) == 0) ? false : true;
            return result;
        }

        public virtual byte App_GetTextAttributes(GEOAPP xgoApp)
    	{
		    return Module1.XgoApp_GetTextAttributes(xgoApp.val);
	    }

        public virtual UInt16 App_GetKind(GEOAPP xgoApp)
        {
            return Module1.XgoApp_GetKind(xgoApp.val);
        }

        public virtual bool App_SetHasInline(GEOAPP xgoApp,
                                             bool bSet)
        {
            bool result = (Module1.XgoApp_SetHasInline(xgoApp.val, bSet ? 1 : 0) == 0) ? false : true;
            return result;
        }

        public virtual bool App_GetHasInline(GEOAPP xgoApp)
        {
            bool result = (Module1.XgoApp_GetHasInline(xgoApp.val) == 0) ? false : true;
            return result;
        }

        #endregion // APP Functions

        /// <summary>
        /// Unlike the object queries above, this and the other Save wrappers below do no validity
        /// check. Invalid handles reach native code.
        /// </summary>
        public virtual bool SaveObjectAppearance(GEOMAP xgoMapID,
                                                 GEOOBJECT xgoObject)
        {
            bool result = (Module1.XgoSaveObjectAppearance(xgoMapID.val, xgoObject.val) == 0) ? false : true;
            return result;
        }

        public virtual bool GetSaveAppearancesStatus(GEOMAP xgoMapID)
        {
            bool result = (Module1.XgoGetSaveAppearancesStatus(xgoMapID.val) == 0) ? false : true;
            return result;
        }

        /// <summary>
        /// Sets a map-wide switch as 1 or 0. It has no return value to confirm the change.
        /// </summary>
        public virtual void SetSaveAppearancesStatus(GEOMAP xgoMapID,
                                                     bool bSet)
        {
            Module1.XgoSetSaveAppearancesStatus(xgoMapID.val, bSet ? 1 : 0);
        }

        public virtual bool SaveObjectProtection(GEOMAP xgoMapID,
                                                 GEOOBJECT xgoObject)
        {
            bool result = (Module1.XgoSaveObjectProtection(xgoMapID.val, xgoObject.val) == 0) ? false : true;
            return result;
        }

        public virtual bool GetSaveProtectionStatus(GEOMAP xgoMapID)
        {
            bool result = (Module1.XgoGetSaveProtectionStatus(xgoMapID.val) == 0) ? false : true;
            return result;
        }

        /// <summary>
        /// Same pattern as SetSaveAppearancesStatus, but for the protection switch.
        /// </summary>
        public virtual void SetSaveProtectionStatus(GEOMAP xgoMapID,
                                                    bool bSet)
        {
            Module1.XgoSetSaveProtectionStatus(xgoMapID.val, bSet ? 1 : 0);
        }

        #region FIELDS Fields

        /// <summary>
        /// Field walk: start with GetFirstField, then feed each returned ID back into GetNextField
        /// as xgoPreviousFieldID. The same type and subtype must be passed on every step of one
        /// walk.
        /// </summary>
        public virtual Int32 GetFirstField(GEOMAP xgoMapID,
                                           UInt32 wType,
                                           UInt32 wSubType)
        {
            return Module1.XgoGetFirstField(xgoMapID.val, wType, wSubType);
        }

        /// <summary>
        /// The previous field ID is forwarded as is. The end-of-walk value is whatever the native
        /// layer returns, and this wrapper does not interpret it.
        /// </summary>
        public virtual Int32 GetNextField(GEOMAP xgoMapID,
                                          UInt32 wType,
                                          UInt32 wSubType,
                                          Int32 xgoPreviousFieldID)
        {
            return Module1.XgoGetNextField(xgoMapID.val, wType, wSubType, xgoPreviousFieldID);
        }

        /// <summary>
        /// The FIELD_LEVEL_FLAG enum is narrowed to UInt16 for native code. Any flag value above
        /// 65535 would lose its high bits in the cast.
        /// </summary>
        public virtual Int32 GetFirstFieldExt(GEOMAP xgoMapID,
                                              UInt32 wType,
                                              UInt32 wSubType,
                                              FIELD_LEVEL_FLAG wFlags)
        {
            return Module1.XgoGetFirstFieldExt(xgoMapID.val, wType, wSubType, (UInt16)wFlags);
        }

        /// <summary>
        /// Use with GetFirstFieldExt and the same wFlags on every step, so that the walk stays over
        /// the same field level.
        /// </summary>
        public virtual Int32 GetNextFieldExt(GEOMAP xgoMapID,
                                             UInt32 wType,
                                             UInt32 wSubType,
                                             Int32 xgoPreviousFieldID,
                                             FIELD_LEVEL_FLAG wFlags)
        {
            return Module1.XgoGetNextFieldExt(xgoMapID.val, wType, wSubType,
                                      xgoPreviousFieldID, (UInt16)wFlags);
        }

        #endregion // FIELDS Functions

        public virtual GEOLIST GetObjectsUnderPoint(GEOMAP geoMap, GEOPOINT xgoPoint, int lFlags)
        {
            GEOLIST ret;
            ret.val = 0;
            if (geoMap.IsValid())
            {
                ret.val = Module1.XgoGetObjectsUnderPoint(geoMap.val, xgoPoint, lFlags);
            }
            return ret;

        }

        public virtual GEOLIST GetObjectsUnderPoint(GEOMAP geoMap, GEOPOINT xgoPoint, GETOBJECTFLAGS searchFlags, uint wType, uint wSubType)
        {
            GEOLIST ret;
            ret.val = 0;
            if (geoMap.IsValid())
            {
                ret.val = Module1.XgoGetObjectsUnderPointExt(geoMap.val, xgoPoint, (int)searchFlags, wType, wSubType);
            }
            return ret;

        }

        public virtual GEOLIST GetObjectsInRect(GEOMAP geoMap, GEORECT xgoRect, int lFlags)
        {
            GEOLIST ret;
            ret.val = 0;
            if (geoMap.IsValid())
            {
                ret.val = Module1.XgoGetObjectsInRect(geoMap.val, xgoRect, lFlags);
            }
            return ret;

        }

        public virtual GEOLIST GetObjectsInRect(GEOMAP geoMap, GEORECT xgoRect, GETOBJECTFLAGS searchFlags, uint wType, uint wSubType)
        {
            GEOLIST ret;
            ret.val = 0;
            if (geoMap.IsValid())
            {
                ret.val = Module1.XgoGetObjectsInRectExt(geoMap.val, xgoRect, (int)searchFlags, wType, wSubType);
            }
            return ret;

        }

        public virtual GEOLIST GetObjectsInCircle(GEOMAP geoMap, GEOPOINT xgoPoint, int lRadius, int lFlags)
        {
            GEOLIST ret;
            ret.val = 0;
            if (geoMap.IsValid())
            {
                ret.val = Module1.XgoGetObjectsInCircle(geoMap.val, xgoPoint, lRadius, lFlags);
            }
            return ret;

        }

        public virtual GEOLIST GetObjectsInCircle(GEOMAP geoMap, GEOPOINT xgoPoint, int lRadius, GETOBJECTFLAGS searchFlags, uint wType, uint wSubType)
        {
            GEOLIST ret;
            ret.val = 0;
            if (geoMap.IsValid())
            {
                ret.val = Module1.XgoGetObjectsInCircleExt(geoMap.val, xgoPoint, lRadius, (int)searchFlags, wType, wSubType);
            }
            return ret;

        }

        public virtual bool Ctl_Width(int hWndParent, ref System.Drawing.Point lpWidthCoords, ref ushort lpdNewWidth)
        {
            bool ret = false;
            ret = (Module1.XgoCtl_Width(hWndParent, ref lpWidthCoords, ref lpdNewWidth) != 0);
            return ret;

        }

        public virtual unsafe void GetObjectName(GEOMAP geoMap, GEOOBJECT xgoObject, out string szObjectName)
        {
            szObjectName = "";
            if (geoMap.IsValid()&&xgoObject.IsValid())
            {
                Lock();
                try
                {
                    m_szBuffer[0] = 0;
                    Module1.XgoGetObjectName(geoMap.val, xgoObject.val, m_szBuffer);
                    Module1.DotNet_StringCopy(ref szObjectName, m_szBuffer);
                }
                finally
                {
                    UnLock();
                }
            }

        }

        public virtual GEOOBJECT ImportObject(GEOMAP geoMap, string szLine)
        {
            GEOOBJECT ret;
            ret.val = 0;
            if (geoMap.IsValid())
            {
                ret.val = Module1.XgoImportObject(geoMap.val, szLine);
            }
            return ret;

        }

        public virtual bool AssociatePictureToObject(GEOMAP geoMap, GEOOBJECT xgoObject, string szPictFileName, ushort wXRatio, ushort wYRatio, double fScale, ushort wMinLogScale, ushort wMaxLogScale, int lFlags)
        {
            bool ret = false;
            if (geoMap.IsValid()&&xgoObject.IsValid())
            {
                ret = (Module1.XgoAssociatePictureToObject(geoMap.val, xgoObject.val, szPictFileName, wXRatio, wYRatio, fScale, wMinLogScale, wMaxLogScale, lFlags) != 0);
            }
            return ret;

        }

        public virtual void GetObjectLength(GEOMAP geoMap, GEOOBJECT xgoObject, out double lpfLength)
        {
            lpfLength = 0;
            if (geoMap.IsValid()&&xgoObject.IsValid())
            {
                Module1.XgoGetObjectLength(geoMap.val, xgoObject.val, out lpfLength);
            }

        }

        public virtual void GetObjectArea(GEOMAP geoMap, GEOOBJECT xgoObject, out double lpfArea)
        {
            lpfArea = 0;
            if (geoMap.IsValid()&&xgoObject.IsValid())
            {
                Module1.XgoGetObjectArea(geoMap.val, xgoObject.val, out lpfArea);
            }

        }

        public virtual void GetSelectRect(GEOMAP geoMap, GEOOBJECT xgoObject, out GEORECT lpxgoRect)
        {
            lpxgoRect = new GEORECT();
            if (geoMap.IsValid()&&xgoObject.IsValid())
            {
                Module1.XgoGetSelectRect(geoMap.val, xgoObject.val, out lpxgoRect);
            }

        }

        public virtual bool GetSelectRectExt(GEOMAP geoMap, GEOOBJECT xgoObject, out GEORECT lpxgoRect)
        {
            lpxgoRect = new GEORECT();
            bool ret = false;
            if (geoMap.IsValid()&&xgoObject.IsValid())
            {
                ret = (Module1.XgoGetSelectRectExt(geoMap.val, xgoObject.val, out lpxgoRect) != 0);
            }
            return ret;

        }

        public virtual unsafe uint GetObjectKey(GEOMAP geoMap, GEOOBJECT xgoObject, out string szKey)
        {
            szKey = "";
            uint ret = 0;
            if (geoMap.IsValid()&&xgoObject.IsValid())
            {
                Lock();
                try
                {
                    m_szBuffer[0] = 0;
                    ret = Module1.XgoGetObjectKey(geoMap.val, xgoObject.val, m_szBuffer);
                    Module1.DotNet_StringCopy(ref szKey, m_szBuffer);
                }
                finally
                {
                    UnLock();
                }
            }
            return ret;

        }

        public virtual GEOOBJECT GetObjectFromKey(GEOMAP geoMap, string szKey)
        {
            GEOOBJECT ret;
            ret.val = 0;
            if (geoMap.IsValid())
            {
                ret.val = Module1.XgoGetObjectFromKey(geoMap.val, szKey);
            }
            return ret;

        }

        public virtual bool App_Draw(GEOAPP xgoApp, int hWnd, int hDC, ref System.Drawing.Rectangle lprcClip)
        {
            bool ret = false;
            if (xgoApp.IsValid())
            {
                WINRECT rcNativeLprcClip = new WINRECT();
                rcNativeLprcClip.FromRectangle(lprcClip);
                ret = (Module1.XgoApp_Draw(xgoApp.val, hWnd, hDC, ref rcNativeLprcClip) != 0);
                lprcClip = rcNativeLprcClip.ToRectangle();
            }
            return ret;

        }

        public virtual unsafe int App_GetFont(GEOAPP xgoApp, out string lpFontName, int lSize)
        {
            lpFontName = "";
            int ret = 0;
            if (xgoApp.IsValid())
            {
                Lock();
                try
                {
                    EnsureBufferSize((uint)lSize);
                    m_szBuffer[0] = 0;
                    ret = Module1.XgoApp_GetFont(xgoApp.val, m_szBuffer, lSize);
                    Module1.DotNet_StringCopy(ref lpFontName, m_szBuffer);
                }
                finally
                {
                    UnLock();
                }
            }
            return ret;

        }

        public virtual bool App_SetFont(GEOAPP xgoApp, string lpFontName)
        {
            bool ret = false;
            if (xgoApp.IsValid())
            {
                ret = (Module1.XgoApp_SetFont(xgoApp.val, lpFontName) != 0);
            }
            return ret;

        }

        public virtual void SetObjectColor(GEOMAP geoMap, GEOOBJECT xgoObject, ref GEOOBJECTCOLOR lpxgoColor)
        {
            if (geoMap.IsValid()&&xgoObject.IsValid())
            {
                Module1.XgoSetObjectColor(geoMap.val, xgoObject.val, ref lpxgoColor);
            }

        }

        public virtual bool GetObjectColor(GEOMAP geoMap, GEOOBJECT xgoObject, out GEOOBJECTCOLOR lpxgoColor)
        {
            lpxgoColor = new GEOOBJECTCOLOR();
            bool ret = false;
            if (geoMap.IsValid()&&xgoObject.IsValid())
            {
                ret = (Module1.XgoGetObjectColor(geoMap.val, xgoObject.val, out lpxgoColor) != 0);
            }
            return ret;

        }

        public virtual bool SetLineApp(GEOMAP geoMap, GEOOBJECT xgoObject, ref GEOLINEAPP lpxgoLineApp)
        {
            bool ret = false;
            if (geoMap.IsValid()&&xgoObject.IsValid())
            {
                ret = (Module1.XgoSetLineApp(geoMap.val, xgoObject.val, ref lpxgoLineApp) != 0);
            }
            return ret;

        }

        /// <summary>
        /// lpxgoPoint is the first of wNrPoints points, so it is pinned and handed over as the
        /// polygon's array.
        /// </summary>
        public virtual unsafe GEOLIST GetObjectsInPoly(GEOMAP geoMap, ushort wNrPoints, ref GEOPOINT lpxgoPoint, int lFlags)
        {
            GEOLIST result;
            result.val = 0;
            if (geoMap.IsValid())
            {
                fixed (GEOPOINT* pPoints = &lpxgoPoint)
                {
                    result.val = Module1.XgoGetObjectsInPoly(geoMap.val, wNrPoints, pPoints, lFlags);
                }
            }
            return result;
        }

        /// <summary>
        /// The point count comes from the array length; the array is pinned for the call.
        /// </summary>
        public virtual unsafe GEOLIST GetObjectsInPoly(GEOMAP geoMap, GEOPOINT[] xgoPoints, int lFlags)
        {
            GEOLIST result;
            result.val = 0;
            if (geoMap.IsValid())
            {
                fixed (GEOPOINT* pPoints = xgoPoints)
                {
                    result.val = Module1.XgoGetObjectsInPoly(geoMap.val, (ushort)xgoPoints.Length, pPoints, lFlags);
                }
            }
            return result;
        }

        public virtual unsafe GEOLIST GetObjectsInPoly(GEOMAP geoMap, GEOPOINT[] xgoPoints, GETOBJECTFLAGS searchFlags, uint wType, uint wSubType)
        {
            GEOLIST result;
            result.val = 0;
            if (geoMap.IsValid())
            {
                fixed (GEOPOINT* pPoints = xgoPoints)
                {
                    result.val = Module1.XgoGetObjectsInPolyExt(geoMap.val, (ushort)xgoPoints.Length, pPoints, (int)searchFlags, wType, wSubType);
                }
            }
            return result;
        }

        #endregion // XGO Functions
    }
}
