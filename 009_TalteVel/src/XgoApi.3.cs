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
                result.val = XgoDuplicateObject(xgoMapID.val, xgoObject.val);
            return result;
        }

        public virtual UInt16 Is3DObject(GEOMAP xgoMapID,
                                         GEOOBJECT xgoObject)
        {
            UInt16 result = 0;
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                result = XgoIs3DObject(xgoMapID.val, xgoObject.val);
            return result;
        }

        public virtual UInt16 GetObjectAltitude(GEOMAP xgoMapID,
                                                GEOOBJECT xgoObject)
        {
            UInt16 result = 0;
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                result = XgoGetObjectAltitude(xgoMapID.val, xgoObject.val);
            return result;
        }

        public virtual UInt16 SetObjectAltitude(GEOMAP xgoMapID,
                                                GEOOBJECT xgoObject,
                                                UInt16 wAltitude)
        {
            UInt16 result = 0;
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                result = XgoSetObjectAltitude(xgoMapID.val, xgoObject.val, wAltitude);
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
                result = (XgoSetObjectOrientation(xgoMapID.val, xgoObject.val, wOrientation) == 0) ? false : true;
            return result;
        }

        public virtual bool BringObjectInWindow(GEOMAP xgoMapID,
                                                GEOOBJECT xgoObject)
        {
            bool result = false;
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                result = (XgoBringObjectInWindow(xgoMapID.val, xgoObject.val) == 0) ? false : true;
            return result;
        }

        public virtual bool ZoomOnObject(GEOMAP xgoMapID,
                                         GEOOBJECT xgoObject)
        {
            bool result = false;
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                result = (XgoZoomOnObject(xgoMapID.val, xgoObject.val) == 0) ? false : true;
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
                XgoShowObject(xgoMapID.val, xgoObject.val, bShow ? 1 : 0);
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
                result = (XgoMoveObject(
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
                XgoFlashObject(xgoMapID.val, xgoObject.val, wNrTime);
        }

        public virtual bool IsObjectVisible(GEOMAP xgoMapID,
                                            GEOOBJECT xgoObject)
        {
            bool result = false;
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                result = (XgoIsObjectVisible(xgoMapID.val, xgoObject.val) == 0) ? false : true;
            return result;
        }

        public virtual bool IsObjectMasked(GEOMAP xgoMapID,
                                           GEOOBJECT xgoObject)
        {
            bool result = false;
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                result = (XgoIsObjectMasked(xgoMapID.val, xgoObject.val) == 0) ? false : true;
            return result;
        }

        public virtual bool IsObjectOnScreen(GEOMAP xgoMapID,
                                             GEOOBJECT xgoObject)
        {
            bool result = false;
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                result = (XgoIsObjectOnScreen(xgoMapID.val, xgoObject.val) == 0) ? false : true;
            return result;
        }

        public virtual bool IsObjectCompound(GEOMAP xgoMapID,
                                             GEOOBJECT xgoObject)
        {
            bool result = false;
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                result = (XgoIsObjectCompound(xgoMapID.val, xgoObject.val) == 0) ? false : true;
            return result;
        }

        public virtual bool IsObjectSelected(GEOMAP xgoMapID,
                                             GEOOBJECT xgoObject)
        {
            bool result = false;
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                result = (XgoIsObjectSelected(xgoMapID.val, xgoObject.val) == 0) ? false : true;
            return result;
        }

        public virtual bool IsObjectMemorized(GEOMAP xgoMapID,
                                              GEOOBJECT xgoObject)
        {
            bool result = false;
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                result = (XgoIsObjectMemorized(xgoMapID.val, xgoObject.val) == 0) ? false : true;
            return result;
        }

        public virtual bool IsObjectProtected(GEOMAP xgoMapID,
                                              GEOOBJECT xgoObject)
        {
            bool result = false;
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                result = (XgoIsObjectProtected(xgoMapID.val, xgoObject.val) == 0) ? false : true;
            return result;
        }

        public virtual bool IsObjectGraphicsProtected(GEOMAP xgoMapID,
                                                      GEOOBJECT xgoObject)
        {
            bool result = false;
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                result = (XgoIsObjectGraphicsProtected(xgoMapID.val, xgoObject.val) == 0) ? false : true;
            return result;
        }

        public virtual bool IsObjectDataProtected(GEOMAP xgoMapID,
                                                  GEOOBJECT xgoObject)
        {
            bool result = false;
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                result = (XgoIsObjectDataProtected(xgoMapID.val, xgoObject.val) == 0) ? false : true;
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
                result = (XgoIsObjectIncludeInSelection(xgoMapID.val, xgoObject.val) == 0) ? false : true;
            return result;
        }

        public virtual bool IsObjectIntersectSelection(GEOMAP xgoMapID,
                                                       GEOOBJECT xgoObject)
        {
            bool result = false;
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                result = (XgoIsObjectIntersectSelection(xgoMapID.val, xgoObject.val) == 0) ? false : true;
            return result;
        }

        public virtual UInt32 GetObjectType(GEOMAP xgoMapID,
                                            GEOOBJECT xgoObject)
        {
            UInt32 result = 0;
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                result = XgoGetObjectType(xgoMapID.val, xgoObject.val);
            return result;
        }

        public virtual UInt32 GetObjectSubType(GEOMAP xgoMapID,
                                               GEOOBJECT xgoObject)
        {
            UInt32 result = 0;
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                result = XgoGetObjectSubType(xgoMapID.val, xgoObject.val);
            return result;
        }

        public virtual GEOOBJECTID GetObjectID(GEOMAP xgoMapID,
                                               GEOOBJECT xgoObject)
        {
            GEOOBJECTID result = new GEOOBJECTID();
            result.val = 0;
            if (xgoMapID.IsValid() && xgoObject.IsValid())
                result.val = XgoGetObjectID(xgoMapID.val, xgoObject.val);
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
                result.val = XgoSetObjectID(xgoMapID.val, xgoObject.val, xgoNewObjectID.val);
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
                result.val = XgoGetObjectFromID(xgoMapID.val, xgoObjectID.val);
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
                result.val = XgoGetTempObjectID(xgoMapID.val);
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
                result.val = XgoApp_GetFromObject(xgoMapID.val, xgoObject.val);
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
                result.val = XgoApp_GetFromSubType(xgoMapID.val, wType, wSubType, wLogScale);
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
                result = (XgoApp_SetToSubType(xgoMapID.val, xgoApp.val, wType, wSubType, wLogScale) == 0) ?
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
            result.val = XgoApp_CreateStandard(wKind);
            return result;
        }

        public virtual GEOAPP App_CreateColors()
        {
            GEOAPP result = new GEOAPP();
            result.val = XgoApp_CreateColors();
            return result;
        }

        public virtual GEOAPP App_CreateColor()
        {
            GEOAPP result = new GEOAPP();
            result.val = XgoApp_CreateColor();
            return result;
        }

        public virtual GEOAPP App_CreatePattern()
        {
            GEOAPP result = new GEOAPP();
            result.val = XgoApp_CreatePattern();
            return result;
        }

        public virtual GEOAPP App_CreateWidth()
        {
            GEOAPP result = new GEOAPP();
            result.val = XgoApp_CreateWidth();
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
                result = (XgoApp_Destroy(xgoApp.val) == 0) ? false : true;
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
            result.val = XgoApp_Duplicate(xgoApp.val);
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
            bool result = (XgoApp_ApplyToObject(xgoMapID.val, xgoObject.val, xgoApp.val) == 0) ? false : true;
            return result;
        }

        public virtual Int32 App_GetProperties(GEOAPP xgoApp)
        {
            return XgoApp_GetProperties(xgoApp.val);
        }

        public virtual bool App_SetPrimaryColor(GEOAPP xgoApp,
                                                UInt32 dwColor)
        {
            bool result = (XgoApp_SetPrimaryColor(xgoApp.val, dwColor) == 0) ? false : true;
            return result;
        }

        public virtual UInt32 App_GetPrimaryColor(GEOAPP xgoApp)
        {
            return XgoApp_GetPrimaryColor(xgoApp.val);
        }

        public virtual bool App_SetSecondaryColor(GEOAPP xgoApp,
                                                  UInt32 dwColor)
        {
            bool result = (XgoApp_SetSecondaryColor(xgoApp.val, dwColor) == 0) ? false : true;
            return result;
        }

        public virtual UInt32 App_GetSecondaryColor(GEOAPP xgoApp)
        {
            return XgoApp_GetSecondaryColor(xgoApp.val);
        }

        public virtual bool App_SetTernaryColor(GEOAPP xgoApp,
                                                UInt32 dwColor)
        {
            bool result = (XgoApp_SetTernaryColor(xgoApp.val, dwColor) == 0) ? false : true;
            return result;
        }

        public virtual UInt32 App_GetTernaryColor(GEOAPP xgoApp)
        {
            return XgoApp_GetTernaryColor(xgoApp.val);
        }

        public virtual bool App_SetPattern(GEOAPP xgoApp,
                                           UInt32 dwPattern)
        {
            bool result = (XgoApp_SetPattern(xgoApp.val, dwPattern) == 0) ? false : true;
            return result;
        }

        public virtual UInt32 App_GetPattern(GEOAPP xgoApp)
        {
            return XgoApp_GetPattern(xgoApp.val);
        }

        public virtual bool App_SetPrimaryWidth(GEOAPP xgoApp,
                                                UInt16 wWidth)
        {
            bool result = (XgoApp_SetPrimaryWidth(xgoApp.val, wWidth) == 0) ? false : true;
            return result;
        }

        public virtual UInt16 App_GetPrimaryWidth(GEOAPP xgoApp)
        {
            return XgoApp_GetPrimaryWidth(xgoApp.val);
        }

        public virtual bool App_SetSecondaryWidth(GEOAPP xgoApp,
                                                  UInt16 wWidth)
        {
            bool result = (XgoApp_SetSecondaryWidth(xgoApp.val, wWidth) == 0) ? false : true;
            return result;
        }

        public virtual UInt16 App_GetSecondaryWidth(GEOAPP xgoApp)
        {
            return XgoApp_GetSecondaryWidth(xgoApp.val);
        }

        public virtual UInt32 App_GetFlags(GEOAPP xgoApp)
        {
            return XgoApp_GetFlags(xgoApp.val);
        }

        /// <summary>
        /// No result is reported. Whether the flags were accepted cannot be seen from here.
        /// </summary>
        public virtual void App_SetFlags(GEOAPP xgoApp,
                                         UInt32 dwFlag)
        {
            XgoApp_SetFlags(xgoApp.val, dwFlag);
        }

        /// <summary>
        /// Both ratios are forwarded as doubles without checks. Zero or negative values go through
        /// unchanged.
        /// </summary>
        public virtual void App_SetRatios(GEOAPP xgoApp,
                                          double fXRatio,
                                          double fYRatio)
        {
            XgoApp_SetRatios(xgoApp.val, fXRatio, fYRatio);
        }

        public virtual bool App_GetVisibility(GEOAPP xgoApp)
        {
            bool result = (XgoApp_GetVisibility(xgoApp.val) == 0) ? false : true;
            return result;
        }

        /// <summary>
        /// bVisible is sent as 1 or 0, and the native int reply is mapped back to bool with nonzero
        /// meaning true.
        /// </summary>
        public virtual bool App_SetVisibility(GEOAPP xgoApp,
                                              bool bVisible)
        {
            bool result = (XgoApp_SetVisibility(xgoApp.val, bVisible ? 1 : 0) == 0) ? false : true;
            return result;
        }

        public virtual bool App_SetSymbol(GEOAPP xgoApp,
                                          Int32 lSymbolID)
        {
            bool result = (XgoApp_SetSymbol(xgoApp.val, lSymbolID) == 0) ? false : true;
            return result;
        }

        public virtual Int32 App_GetSymbol(GEOAPP xgoApp)
        {
            return XgoApp_GetSymbol(xgoApp.val);
        }

        public virtual bool App_SetIcon(GEOAPP xgoApp,
                                        UInt16 wIcon)
        {
            bool result = (XgoApp_SetIcon(xgoApp.val, wIcon) == 0) ? false : true;
            return result;
        }

        public virtual UInt16 App_GetIcon(GEOAPP xgoApp)
        {
            return XgoApp_GetIcon(xgoApp.val);
        }

        /// <summary>
        /// The attribute byte goes through unchanged. Its bit meanings belong to the native layer.
        /// </summary>
        public virtual bool App_SetTextAttributes(GEOAPP xgoApp,
                                                  byte bAttribs)
        {
            bool result = (XgoApp_SetTextAttributes(xgoApp.val, bAttribs) == 0) ? false : true;
            return result;
        }

        public virtual byte App_GetTextAttributes(GEOAPP xgoApp)
    	{
		    return XgoApp_GetTextAttributes(xgoApp.val);
	    }

        public virtual UInt16 App_GetKind(GEOAPP xgoApp)
        {
            return XgoApp_GetKind(xgoApp.val);
        }

        public virtual bool App_SetHasInline(GEOAPP xgoApp,
                                             bool bSet)
        {
            bool result = (XgoApp_SetHasInline(xgoApp.val, bSet ? 1 : 0) == 0) ? false : true;
            return result;
        }

        public virtual bool App_GetHasInline(GEOAPP xgoApp)
        {
            bool result = (XgoApp_GetHasInline(xgoApp.val) == 0) ? false : true;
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
            bool result = (XgoSaveObjectAppearance(xgoMapID.val, xgoObject.val) == 0) ? false : true;
            return result;
        }

        public virtual bool GetSaveAppearancesStatus(GEOMAP xgoMapID)
        {
            bool result = (XgoGetSaveAppearancesStatus(xgoMapID.val) == 0) ? false : true;
            return result;
        }

        /// <summary>
        /// Sets a map-wide switch as 1 or 0. It has no return value to confirm the change.
        /// </summary>
        public virtual void SetSaveAppearancesStatus(GEOMAP xgoMapID,
                                                     bool bSet)
        {
            XgoSetSaveAppearancesStatus(xgoMapID.val, bSet ? 1 : 0);
        }

        public virtual bool SaveObjectProtection(GEOMAP xgoMapID,
                                                 GEOOBJECT xgoObject)
        {
            bool result = (XgoSaveObjectProtection(xgoMapID.val, xgoObject.val) == 0) ? false : true;
            return result;
        }

        public virtual bool GetSaveProtectionStatus(GEOMAP xgoMapID)
        {
            bool result = (XgoGetSaveProtectionStatus(xgoMapID.val) == 0) ? false : true;
            return result;
        }

        /// <summary>
        /// Same pattern as SetSaveAppearancesStatus, but for the protection switch.
        /// </summary>
        public virtual void SetSaveProtectionStatus(GEOMAP xgoMapID,
                                                    bool bSet)
        {
            XgoSetSaveProtectionStatus(xgoMapID.val, bSet ? 1 : 0);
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
            return XgoGetFirstField(xgoMapID.val, wType, wSubType);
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
            return XgoGetNextField(xgoMapID.val, wType, wSubType, xgoPreviousFieldID);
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
            return XgoGetFirstFieldExt(xgoMapID.val, wType, wSubType, (UInt16)wFlags);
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
            return XgoGetNextFieldExt(xgoMapID.val, wType, wSubType,
                                      xgoPreviousFieldID, (UInt16)wFlags);
        }

        #endregion // FIELDS Functions

        #endregion // XGO Functions
    }
}
