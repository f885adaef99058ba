using System;

using System.Windows.Forms;

namespace TalviBex
{
    //-------------------------------------
    //          Class newDefObserver
    //-------------------------------------
    public class newDefObserver
    {
    }

    //-------------------------------------
    //        Class defObserver       
    //-------------------------------------
    /// <summary>
    /// Default Menu observer,All Menu observers inherit this class
    /// </summary>
    public class defObserver : MarshalByRefObject, IObjectObserver, IMapObserver, IPrintObserver, ICommandHandler
    {

        //-----------------------------------------------
        // Event handler implementations IMenuObserver
        //-----------------------------------------------

        /// <summary>
        /// This function is called by GCXgo when an observable menu item is selected.
        /// This function must be overridden by your observers.
        /// </summary>
        /// <param name="lMenuID">id of the selected menu item, also used as a parameter to AdviseMenuChange.</param>
        /// <returns> If this function returns true,GCXgo will be informed that you have handled the command and will not check other listeners; otherwise, it continues checking until is found a handler for the command.</returns>
        public virtual bool OnSelectMenu(UInt16 lMenuID)
        {
            // Returning false tells the host the menu command was not handled, so it keeps looking
            // for another listener.
            return false;
        }

        /// <summary>
        /// This function is called by the kernel when the user must decide if a menu item should be enabled or disabled.
        /// This function must be overridden by your observers
        /// </summary>
        /// <param name="lMenuID">Id of the referenced menu item.</param>
        /// <returns>it returns NORMAL to enable the menu item of the observable, GRAYED to disable it</returns>
        public virtual MENU_STATUS OnInitMenu(UInt16 lMenuID)
        {
            // Menu items stay enabled unless an observer overrides this.
            return MENU_STATUS.NORMAL;
        }

        /// <summary>
        /// This function is called for a map observer when the observable is opened
        /// </summary>
        /// <param name="gcMapID">handle of the map that is opened</param>
        public virtual void OnOpenMap(GEOMAP gcMapID)
        {
        }

        /// <summary>
        /// This function is called for a map observer when the observable is closing; the user can't do anything when receiving this event,
        /// use OnBeginCloseMap to influence the process. 
        /// </summary>
        /// <param name="gcMapID">Handle of the map currently in use in the calling function</param>
        public virtual void OnCloseMap(GEOMAP gcMapID)
        {
        }

        /// <summary>
        /// This function is called for a map observer when the observable finished loading the objects of the MIF file
        /// </summary>
        /// <param name="gcMapID">handle of the map for the objects that are loaded</param>
        public virtual void OnObjectsLoaded(GEOMAP gcMapID)
        {
        }

        /// <summary>
        /// This function is called for a map observer when the observable is activated; the user should refresh any key information relative to the observable status
        /// </summary>
        /// <param name="gcMapID">handle of the activated map.</param>
        public virtual void OnActivateMap(GEOMAP gcMapID)
        {
        }

        /// <summary>
        /// This function is called for a map observer when the observable starts closing: the user can authorize or not the command
        /// </summary>
        /// <param name="gcMapID">Map identifier currently in use so that the observer knows which map is currently closing.</param>
        /// <returns>MAP_CLOSE_FLAG type containing two flags referring to the map closing status:
        /// AUTHORIZECLOSE means that the map can be closed
        /// REFUSECLOSE means that the map can't be closed.</returns>
        public virtual MAP_CLOSE_FLAG OnBeginCloseMap(GEOMAP gcMapID)
        {
            // By default closing is never blocked; an override returning REFUSECLOSE keeps the map
            // open.
            return MAP_CLOSE_FLAG.AUTHORIZECLOSE;
        }

        /// <summary>
        /// This function is called when the map is refreshed in a view; if your observer is used to draw custom elements inside the map views, you can now use the ScreenTransformation interface of the map object.
        /// </summary>
        /// <param name="gcMapID">handle of the refreshed map.</param>
        public virtual void OnRedrawMap(GEOMAP gcMapID)
        {
        }

        /// <summary>
        /// This function is called when the map redrawing is finished
        /// </summary>
        /// <param name="gcMapID">handle of the refreshed map.</param>
        public virtual void OnEndRedrawMap(GEOMAP gcMapID)
        {
        }

        /// <summary>
        /// This function is called when the map content is changed (a redraw is needed)
        /// </summary>
        /// <param name="gcMapID">handle of the refreshed map.</param>
        public virtual void OnInvalidateMap(GEOMAP gcMapID)
        {
        }

        /// <summary>
        /// This function is called when the map close status is known: the user can now take actions or destroy all the resources specific to the map.
        /// </summary>
        /// <param name="gcMapID">Map identifier currently in use so that the observer knows which map is currently closing.</param>
        /// <param name="closeStatus">MAP_CLOSE_STATUS variable can take on the following values:
        /// CANCELED indicates that the user refused to close the map, so the observer OnCloseMap callback will not be called.
        /// CLOSED indicates the file has been saved and closed correctly (OnCloseMap will be called).
        ///	EXITING indicates that you are actually exiting the system (deleting observers) and that this is the last message you will receive.</param>
        public virtual void OnCloseMapStatus(GEOMAP gcMapID, MAP_CLOSE_STATUS closeStatus)
        {
        }

        /// <summary>
        /// This function is called for a map observer when objects import started
        /// </summary>
        /// <param name="gcMapID">map identifier currently in use so that the observer knows which map is importing </param>
        /// <param name="strFiles">current import MIF file. </param>
        public virtual void OnBeginImport(GEOMAP gcMapID, string strFiles)
        {
        }

        /// <summary>
        /// This function is called for a map observer when objects import ended
        /// </summary>
        /// <param name="gcMapID">map identifier currently in use so that the observer knows which map is importing </param>
        public virtual void OnEndImport(GEOMAP gcMapID)
        {
        }

        /// <summary>
        /// This function is called for a map observer when objects export (saving to MIF) started
        /// </summary>
        /// <param name="gcMapID">map identifier currently in use so that the observer knows which map is importing</param>
        /// <param name="strFiles">current export MIF file</param>
        public virtual void OnBeginExport(GEOMAP gcMapID, string strFiles)
        {
        }

        /// <summary>
        /// This function is called for a map observer when objects export (saving to MIF) ended
        /// </summary>
        /// <param name="gcMapID">map identifier currently in use so that the observer knows which map is importing</param>
        public virtual void OnEndExport(GEOMAP gcMapID)
        {
        }


        /// <summary>
        /// This function must return an integer based on the CONFIG_EVENT_OPTION enumeration.
        /// When GCXgo needs to display the configuration configureation dialog box, this function is called to know which options to display.
        /// </summary>
        /// <returns>returns an integer based on the <see cref="CONFIG_EVENT_OPTION">CONFIG_EVENT_OPTION EVENT_OPTION enumeration</see>, defining which events the observer wants to receive. </returns>
        public virtual CONFIG_EVENT_OPTION GetConfigControl()
        {
            // NONE means the base observer asks for no configuration options; overrides must
            // return the flags for the events they want.
            return CONFIG_EVENT_OPTION.NONE;
        }

        /// <summary>
        /// This function is called for a map observer when the map configuration is changed, either
        /// by the user or by the observer itself.
        /// </summary>
        /// <param name="gcMapID">Map identifier so that the observer knows which map is being reconfigureation </param>
        /// <param name="iMessage">Type of event. See CONFIG_EVENT_OPTION in the GCDefinesApi.cs file for a description of this parameter; this parameter is always a CONFIG_EVENT_OPTION. </param>
        /// <param name="flags">Some additional information about the event.</param>
        public virtual void OnConfigEvent(GEOMAP gcMapID, int iMessage, int flags)
        {
        }

        /// <summary>
        /// This function is called when any view is opened
        /// </summary>
        /// <param name="viewID">Identifier of the newly opened view.</param>
        public virtual void OnOpenView(int viewID)
        {
        }

        /// <summary>
        /// This function is called when any map view is opened
        /// </summary>
        /// <param name="viewID">Identifier of the newly opened view.</param>
        /// <param name="gcMapID">Handle of map whom the view is associated</param>
        public virtual void OnOpenMapView(GEOMAP gcMapID, int viewID)
        {
        }

        /// <summary>
        /// This function is called when any view is closing
        /// </summary>
        /// <param name="viewID">Identifier of the view that is closing.</param>
        /// <returns>MAP_CLOSE_FLAG type containing two flags referring to the map closing status:
        /// AUTHORIZECLOSE means that the map can be closed
        /// REFUSECLOSE means that the map can't be closed.</returns>
        public virtual MAP_CLOSE_FLAG OnBeginCloseView(int viewID)
        {
            // Views close by default unless an override refuses.
            return MAP_CLOSE_FLAG.AUTHORIZECLOSE;
        }

        /// <summary>
        /// This function is called for a map observer when any map view is closing.
        /// </summary>
        /// <param name="viewID">Identifier of the view that is closing.</param>
        /// <param name="gcMapID">Handle of map whom the view is associated</param>
        /// <returns>MAP_CLOSE_FLAG type containing two flags referring to the map closing status:
        /// AUTHORIZECLOSE means that the map can be closed
        /// REFUSECLOSE means that the map can't be closed.</returns>
        public virtual MAP_CLOSE_FLAG OnBeginCloseMapView(GEOMAP gcMapID, int viewID)
        {
            // Map views close by default unless an override refuses.
            return MAP_CLOSE_FLAG.AUTHORIZECLOSE;
        }

        /// <summary>
        /// This function is called when any view was closed; users can't do anything: use OnBeginCloseView to influence the close process
        /// </summary>
        /// <param name="viewID">Identifier of the view that is closing.</param>
        public virtual void OnCloseView(int viewID)
        {
        }

        /// <summary>
        /// This function is called for a map observer when any map view was closed; users can't do anything: use OnBeginCloseView to influence the close process
        /// </summary>
        /// <param name="viewID">Identifier of the view that is closing.</param>
        /// <param name="gcMapID">Handle of map whom the view is associated</param>
        public virtual void OnCloseMapView(GEOMAP gcMapID, int viewID)
        {
        }

        /// <summary>
        /// This function is called for a map observer when any view becomes active/inactive
        /// </summary>
        /// <param name="viewID">Identifier of the view which activation is modified.</param>
        /// <param name="gcMapID">Handle of map whom the view is associated</param>
        /// <param name="activationStatus"> 1 if the view is activating else 0</param>
        public virtual void OnActivateMapView(GEOMAP gcMapID, int viewID, VIEW_ACTIVATION_FLAGS activationStatus)
        {
        }

        /// <summary>
        /// This function is called when a list is displayed (or removed) in any map view
        /// </summary>
        /// <param name="listID">Identifier of the view which activation is modified.</param>
        /// <remarks>This event is no more called</remarks>
        public virtual void AdviseListChange(int listID)
        {
        }

        /// <summary>
        /// This function must return an integer based on the OBJECT_EVENT_OPTION enumeration.
        /// When GCXgo needs to notify a change in an object, it uses this function to know which types of notification should be sent.
        /// </summary>
        /// <returns>returns an integer based on the OBJECT_EVENT_OPTION enumeration, defining which events the observer wants to receive. </returns>
        public virtual OBJECT_LISTEN_OPTION GetObjectControl()
        {
            // NONE means no object notifications are requested, so the object handlers below are
            // only reached when an override widens this.
            return OBJECT_LISTEN_OPTION.NONE;
        }

        /// <summary>
        /// This function is called when an object is created by command line
        /// </summary>
        /// <param name="objInfos">Infos on the created object.</param>
        public virtual void OnObjectCreate(GEOOBJECTINFO objInfos)
        {
        }

        /// <summary>
        /// This function is called when an object is being created by the GUI; the user can refuse the creation if not appropriate.
        /// </summary>
        /// <param name="objInfos">Infos on the object being created.</param>
        /// <returns>objInfos" return the user sees true in order to not refuse object creation, false else</returns>
        public virtual bool OnObjectCreating(GEOCREATINGOBJECTINFO objInfos)
        {
            // The base returns false here, unlike the other object hooks that default to allowing
            // the action.
            return false;
        }

        /// <summary>
        /// This function is called when an object fields window wants to be opened
        /// </summary>
        /// <param name="objInfos">Infos about the object.</param>
        /// <returns>true if the object fields window can be opened else false</returns>
        public virtual OBJECT_EDIT_FLAG OnObjectCanDisplayForm(GEOOBJECTINFO objInfos)
        {
            // Form display is allowed by default.
            return OBJECT_EDIT_FLAG.AUTHORIZE;
        }

        /// <summary>
        /// This function is called when an object fields window wants to be opened
        /// </summary>
        /// <param name="objInfos">Infos about the object.</param>
        public virtual void OnObjectBeginEdit(GEOOBJECTINFO objInfos)
        {
        }

        /// <summary>
        /// This function is called when an object dialog is closed
        /// </summary>
        /// <param name="objInfos">Infos about the object being edited.</param>
        /// <returns>the return var is used only if the second parameter is a "GEOOBJECTINFO" structure </returns>
        [Obsolete("This event is not used anymore", true)]
        public virtual bool OnObjectEndEdit(GEOOBJECTINFO objInfos)
        {
            // Marked obsolete with error set, so any code calling this fails to compile.
            return true;
        }

        /// <summary>
        /// This function is called when an object is modified (last event witch is valid in the current database).
        /// The object record may not be saved to disk yet, for this go on Save of Fields object
        /// </summary>
        /// <param name="objInfos">Infos on the object being modified.</param>
        public virtual void OnObjectModify(GEOOBJECTINFO objInfos)
        {
        }

        /// <summary>
        /// This function is called with extended object structure.This event is called before modifying the object and let the possibility to code to cancel it
        /// The object record may not be saved to disk yet, for this save Fields object
        /// </summary>
        /// <param name="objInfos">Infos on the object being modified.</param>
        /// <returns>the return value is the result of the event if the observer is a "ObjectEvent" observer.
        /// Otherwise, it is ignored.
        /// true to authorize the modification.
        /// false to refuse the modification and display an error message.</returns>
        public virtual bool OnObjectBeginModify(GEOOBJECTINFOEXT objInfos)
        {
            // Modification is allowed by default; returning false refuses it and the host shows an
            // error message.
            return true;
        }

        /// <summary>
        /// This function is called with extended object structure, the object being modified.
        /// The object record may not be saved to disk yet, for this go on Save of Fields object
        /// </summary>
        /// <param name="objInfos">Infos on the object to be be modified.</param>
        public virtual void OnObjectEndModify(GEOOBJECTINFOEXT objInfos)
        {
        }

        /// <summary>
        /// This function is called when an object is deleted
        /// </summary>
        /// <param name="objInfos">Infos on the deleted object.</param>
        /// <returns>true by default</returns>
        public virtual bool OnObjectDelete(GEOOBJECTINFO objInfos)
        {
            // Deletion is allowed by default.
            return true;
        }

        /// <summary>
        /// This function is called when an object is moved
        /// </summary>
        /// <param name="objInfos">Infos on the moved object.</param>
        public virtual void OnObjectMove(GEOOBJECTINFO objInfos)
        {
        }

        /// <summary>
        /// This function is called when objects are selected by the application or the user in order to select or disselect an object
        /// </summary>
        /// <param name="selObjects">Objects on which the selection will be applied.</param>
        /// <returns>return true if every object can be selected, or false if at least one object can't be selected or disselected. A message is displayed by Xgo in this last condition</returns>
        /// <remarks>Disselection can be avoided when returning false; use Disselect to bypass it. Returned false while selecting destroys selection.
        /// PAY ATTENTION : UNSTABLE</remarks>
        public virtual bool OnObjectSelect(GEOSELECTOBJECTS selObjects)
        {
            // Returning false while selecting cancels the whole selection, not only the refused
            // objects.
            return true;
        }

        /// <summary>
        /// This function is called when objects are selected by the user only to select or disselect an object
        /// </summary>
        /// <param name="selObjects">Objects on which the selection will be applied.</param>
        /// <returns>return true if every object can be selected, or false if at least one object can't be selected or disselected. A message is displayed by Xgo in this last condition</returns>
        /// <remarks>Disselection can be avoided when returning false; use Disselect to bypass it. Returned false while selecting destroys selection.
        /// PAY ATTENTION : UNSTABLE</remarks>
        public virtual bool OnUserSelection(GEOSELECTOBJECTS selObjects)
        {
            // Same rule as OnObjectSelect but only for selections made by the user.
            return true;
        }

        /// <summary>
        /// This function is called when the user tries to execute an action on an object; You should return if the observer is interested in this protection event
        /// </summary>
        /// <param name="objInfos">Infos about the object in protect edition.</param>
        /// <returns>return true if the object is protected, false else.</returns>
        public virtual bool IsObjectProtected(GEOOBJECTINFO objInfos)
        {
            // Objects are reported unprotected by default.
            return false;
        }

        /// <summary>
        /// This function is called when the user tries to execute an action on an object; You should return if the observer is interested in this protection event
        /// </summary>
        /// <param name="objInfos">Infos about the object in protect edition.</param>
        /// <returns>return true if the object has to be protected, false else.</returns>
        public virtual bool IsObjectAttached(GEOOBJECTINFO objInfos)
        {
            // Objects are reported as not attached by default.
            return false;
        }

        /// <summary>
        /// This function is called when the objects form is closing
        /// </summary>
        /// <param name="bValidate">true if the form is valid and saved, false if the form is being closed unvalidated.</param>
        /// <returns>
        /// false To allow form quit
        /// true To force the Fields object forms to stay in memory </returns>
        public virtual bool OnObjectFormClosing(bool bValidate)
        {
            // The base returns true, which keeps the form in memory; an override must return false
            // to let the form close.
            return true;
        }
    }
}
