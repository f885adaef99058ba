/*
 * Declares the callbacks a map observer receives: map open, load, activation, redraw, invalidation
 * and close, import and export bracketing, configuration changes, the view life cycle and list
 * changes. Every member takes the map ID except the three obsolete view methods, GetConfigControl
 * and AdviseListChange.
 */
using System;
using TalviBex;

namespace TalviBex {
    public interface IMapObserver {
        // Document events
        void OnOpenMap(GEOMAP gcMapID);
        void OnCloseMap(GEOMAP gcMapID);
        void OnObjectsLoaded(GEOMAP gcMapID);
        void OnActivateMap(GEOMAP gcMapID);
        /// <summary>
        /// OnBeginCloseMap and OnBeginCloseMapView return a MAP_CLOSE_FLAG, while the other map and
        /// view notifications return nothing.
        /// </summary>
        MAP_CLOSE_FLAG OnBeginCloseMap(GEOMAP gcMapID);
        void OnRedrawMap(GEOMAP gcMapID);
        void OnEndRedrawMap(GEOMAP gcMapID);
        void OnInvalidateMap(GEOMAP gcMapID);
        void OnCloseMapStatus(GEOMAP gcMapID, MAP_CLOSE_STATUS closeStatus);
        void OnBeginImport(GEOMAP gcMapID, string strFiles);
        void OnEndImport(GEOMAP gcMapID);
        void OnBeginExport(GEOMAP gcMapID, string strFiles);
        void OnEndExport(GEOMAP gcMapID);

        // Configuration change advisses
        CONFIG_EVENT_OPTION GetConfigControl();
        void OnConfigEvent(GEOMAP gcMapID, int iMessage, int flags);

        // Views issues
        [Obsolete("Implement OnOpenMapView instead")]
        void OnOpenView(int viewID);
        void OnOpenMapView(GEOMAP gcMapID, int viewID);
        [Obsolete("Implement OnBeginCloseMapView instead")]
        MAP_CLOSE_FLAG OnBeginCloseView(int viewID);
        MAP_CLOSE_FLAG OnBeginCloseMapView(GEOMAP gcMapID, int viewID);
        [Obsolete("Implement OnCloseMapView instead")]
        void OnCloseView(int viewID);
        void OnCloseMapView(GEOMAP gcMapID, int viewID);
        void OnActivateMapView(GEOMAP gcMapID, int viewID, VIEW_ACTIVATION_FLAGS activationStatus);
        void AdviseListChange(int listID);
     };
}
