/*
 * Supplies a default implementation of the object, map, print and command observer interfaces, so
 * a subclass overrides only the callbacks it needs. Each handler is virtual and neutral:
 * notifications do nothing, close requests are authorized, the listen and config options ask for
 * NONE, and the yes/no callbacks return fixed answers. Deriving from MarshalByRefObject makes
 * instances cross application-domain boundaries by reference instead of being copied.
 * newDefObserver is an empty class with only a default constructor.
 */
using System;


namespace MiteZo
{
    public class newDefObserver
    {
        public newDefObserver()
        {
        }
    }

    public class defObserver : MarshalByRefObject, IObjectObserver , IMapObserver , IPrintObserver, ICommandHandler
	{   

        /// <summary>
        /// Returns false here. A subclass overrides this to act on the given menu ID.
        /// </summary>
        public virtual bool OnSelectMenu(UInt16 lMenuID)
        {
            return false;
        }

        /// <summary>
        /// Every menu is reported with NORMAL status unless a subclass overrides this.
        /// </summary>
        public virtual MENU_STATUS OnInitMenu(UInt16 lMenuID)
        {
            return MENU_STATUS.NORMAL;
        }

		public virtual void OnOpenMap(GEOMAP gcMapID)
		{
		}

		public virtual void OnCloseMap(GEOMAP gcMapID)
		{
        }

        public virtual void OnObjectsLoaded(GEOMAP gcMapID)
        {
        }

        public virtual void OnActivateMap(GEOMAP gcMapID)
        {
        }

        /// <summary>
        /// Returning AUTHORIZECLOSE lets every map close by default.
        /// </summary>
        public virtual MAP_CLOSE_FLAG OnBeginCloseMap(GEOMAP gcMapID)
        {
            return MAP_CLOSE_FLAG.AUTHORIZECLOSE;
        }

        public virtual void OnRedrawMap(GEOMAP gcMapID)
        {
        }
        public virtual void OnEndRedrawMap(GEOMAP gcMapID)
        {
        }
        public virtual void OnInvalidateMap(GEOMAP gcMapID)
        {
        }
        public virtual void OnCloseMapStatus(GEOMAP gcMapID, MAP_CLOSE_STATUS closeStaus)
        {
        }

        public virtual void OnBeginImport(GEOMAP gcMapID, String strFiles)
        {
        }

        public virtual void OnEndImport(GEOMAP gcMapID)
        {
        }

        public virtual void OnBeginExport(GEOMAP gcMapID, String strFiles)
        {
        }

        public virtual void OnEndExport(GEOMAP gcMapID)
        {
        }

        /// <summary>
        /// NONE is the default configuration option. A subclass returns another option to receive
        /// OnConfigEvent calls.
        /// </summary>
        public virtual CONFIG_EVENT_OPTION GetConfigControl()
        {
            return CONFIG_EVENT_OPTION.NONE;
        }

        public virtual void OnConfigEvent(GEOMAP gcMapID, Int32 iMessage, Int32 flags)
        {
        }

        public virtual void OnOpenView(Int32 viewID)
        {
        }

        /// <summary>
        /// Views, like maps, may close by default.
        /// </summary>
        public virtual MAP_CLOSE_FLAG OnBeginCloseView(Int32 viewID)
        {
            return MAP_CLOSE_FLAG.AUTHORIZECLOSE;
        }

        public virtual void OnCloseView(Int32 viewID)
        {
        }

        public virtual void AdviseListChange(Int32 listID)
        {            
        }

        /// <summary>
        /// NONE is the default object listen option. A subclass returns another option to change
        /// which object callbacks it is set up for.
        /// </summary>
        public virtual OBJECT_LISTEN_OPTION GetObjectControl()
        {             
            return OBJECT_LISTEN_OPTION.NONE;
        }

        public virtual void OnObjectCreate(GEOOBJECTINFO objInfos)
        {    
        }

        /// <summary>
        /// This returns false, while most other boolean object hooks here return true.
        /// </summary>
        public virtual bool OnObjectCreating(GEOCREATINGOBJECTINFO objInfos)
        {
            return false;
        }

        /// <summary>
        /// The form may be displayed for any object by default.
        /// </summary>
        public virtual OBJECT_EDIT_FLAG OnObjectCanDisplayForm(GEOOBJECTINFO objInfos)
        {
            return OBJECT_EDIT_FLAG.AUTHORIZE;
        }

        public virtual void OnObjectBeginEdit(GEOOBJECTINFO objInfos)
        {
        }

        /// <summary>
        /// Because the Obsolete attribute's error flag is true, any code that calls this method
        /// fails to compile.
        /// </summary>
        [Obsolete("This event is not used anymore", true)]
        public virtual bool OnObjectEndEdit(GEOOBJECTINFO objInfos)
        {
            return true;
        }

        public virtual void OnObjectModify(GEOOBJECTINFO objInfos)
        {            
        }

        /// <summary>
        /// Modification, deletion and selection are all allowed by default, since each of these
        /// hooks returns true.
        /// </summary>
        public virtual bool OnObjectBeginModify(GEOOBJECTINFOEXT objInfos)
        {
            return true;
        }

        public virtual void OnObjectEndModify(GEOOBJECTINFOEXT objInfos)
        {
        }

        public virtual bool OnObjectDelete(GEOOBJECTINFO objInfos)
        {
            return true;
        }

        public virtual void OnObjectMove(GEOOBJECTINFO objInfos)
        {            
        }

        public virtual bool OnObjectSelect(GEOSELECTOBJECTS selObjects)
        {
            return true;
        }

        public virtual bool OnUserSelection(GEOSELECTOBJECTS selObjects)
        {
            return true;
        }

        /// <summary>
        /// By default no object is treated as protected or attached.
        /// </summary>
        public virtual bool IsObjectProtected(GEOOBJECTINFO objInfos)
        {
            return false;
        }

        public virtual bool IsObjectAttached(GEOOBJECTINFO objInfos)
        {
            return false;
        }

        /// <summary>
        /// Returns true whatever bValidate is.
        /// </summary>
        public virtual bool OnObjectFormClosing(bool bValidate)
        {
            return true;
        }

	}
}
