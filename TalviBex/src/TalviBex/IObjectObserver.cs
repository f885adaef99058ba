/*
 * Declares the per-object callbacks: control options, then notices for create, edit, modify,
 * delete, move and selection, protection and attachment queries, and form closing.
 */
using System;
using TalviBex;
using GeomSelObjects = TalviBex.GEOSELECTOBJECTS;
using GeomObject = TalviBex.GEOOBJECTINFO;
using GeoObjectExt = TalviBex.GEOOBJECTINFOEXT;
using GeomCreatingObject = TalviBex.GEOCREATINGOBJECTINFO;

namespace TalviBex {
    public interface IObjectObserver {
        // Interface implementation
        OBJECT_LISTEN_OPTION GetObjectControl();
        void OnObjectCreate(GeomObject objInfos);
        bool OnObjectCreating(GeomCreatingObject objInfos);
        OBJECT_EDIT_FLAG OnObjectCanDisplayForm(GeomObject objInfos);
        void OnObjectBeginEdit(GeomObject objInfos);
        [Obsolete("This event is not used anymore", true)]
        bool OnObjectEndEdit(GeomObject objInfos);
        void OnObjectModify(GeomObject objInfos);
        /// <summary>
        /// Begin and end of a modification take GEOOBJECTINFOEXT, which carries both the old and
        /// the new object reference.
        /// </summary>
        bool OnObjectBeginModify(GeoObjectExt objInfos);
        void OnObjectEndModify(GeoObjectExt objInfos);
        bool OnObjectDelete(GeomObject objInfos);
        void OnObjectMove(GeomObject objInfos);
        bool OnObjectSelect(GeomSelObjects selObjects);
        bool OnUserSelection(GeomSelObjects selObjects);
        bool IsObjectProtected(GeomObject objInfos);
        bool IsObjectAttached(GeomObject objInfos);
        bool OnObjectFormClosing(bool bValidate);
    };
}
