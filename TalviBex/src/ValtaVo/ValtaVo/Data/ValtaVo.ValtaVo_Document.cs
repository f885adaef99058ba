using System;
using TalviBex;

namespace ValtaVo.ValtaVo.Data
{
    /// <summary>
    /// A map object is identified either by an engine ID or by a string key; the native handle is
    /// resolved lazily from the ID and cached in m_ObjectHandle.
    /// </summary>
    public class MapObject : MapDependent
    {
        /// <summary>
        /// Holds the ID and key; when the ID is set, the key is cleared, and the other way round.
        /// </summary>
        ObjectDefinition m_objectDef = new ObjectDefinition();
        /// <summary>
        /// Starts at 0 (not yet resolved); Handle fills it in on demand from the object ID.
        /// </summary>
        GEOOBJECT m_ObjectHandle = new GEOOBJECT( 0 );

        internal MapObject(IXgoApi xgoApi, GEOMAP mapID, GEOOBJECTID ObjectID)
            : base(xgoApi, mapID)
        {
            SetObject(ObjectID);
        }
        internal MapObject(IXgoApi xgoApi, GEOMAP mapID, string strObjectKey)
            : base(xgoApi, mapID)
        {
            SetObject(strObjectKey);
        }
        /// <summary>
        /// The ID wins over the key when both are present; the key is used only when the ID is not
        /// valid.
        /// </summary>
        internal MapObject(IXgoApi xgoApi, GEOMAP mapID, ObjectDefinition objectDef)
            : base(xgoApi, mapID)
        {
            if (objectDef.ObjectID.IsValid())
                SetObject(objectDef.ObjectID);
            else
                SetObject(objectDef.ObjectKey);
        }
        /// <summary>
        /// Given a handle, the ID is read back from the engine at once, so ID is available without
        /// a lookup later.
        /// </summary>
        internal MapObject(IXgoApi xgoApi, GEOMAP mapID, GEOOBJECT objectHandle)
            : base(xgoApi, mapID)
        {
            SetObject(objectHandle);
        }
        
        /// <summary>
        /// Returns the unique identifier of the object
        /// </summary>
        public GEOOBJECTID ID { get { return m_objectDef.ObjectID; } }
        /// <summary>
        /// Returns the kind of geometry of this object
        /// </summary>
        public int Kind { get { return Api.GetObjectKind(MapID, Handle); } }
        /// <summary>
        /// Returns the dimensions of this geometry
        /// </summary>
        public Subclass.GeometryDimensions Dimensions { get { return (Subclass.GeometryDimensions)Api.Is3DObject(MapID, Handle); } }
        /// <summary>
        /// Returns the key of this object
        /// </summary>
        public string Key { get { if (!string.IsNullOrEmpty(m_objectDef.ObjectKey)) return m_objectDef.ObjectKey; string strObjectKey = ""; GEOOBJECT hObj = Handle; if (hObj.IsValid()) Api.GetObjectKey(MapID, hObj, out strObjectKey); return strObjectKey; } }

        
        /// <summary>
        /// Returns the nativ handle of the native ValtaVo GEOOBJECT
        /// </summary>
        public GEOOBJECT Handle { get { if (m_objectDef.ObjectID.IsValid() && (!m_ObjectHandle.IsValid())) m_ObjectHandle = Api.GetObjectFromID(MapID, m_objectDef.ObjectID); return m_ObjectHandle; } }
        /// <summary>
        /// Returns the name of this object, this is KEY for PT
        /// </summary>
        public string Name { get { string strValue; Api.GetObjectName(MapID, Handle, out strValue); return strValue; } }
        /// <summary>
        /// Returns the unique number of Class for this object
        /// </summary>
        public UInt32 ClassID { get { return Api.GetObjectType(MapID, Handle); } }
        /// <summary>
        /// Returns the unique number of Subclass for this object
        /// </summary>
        public UInt32 SubclassID { get { return Api.GetObjectSubType(MapID, Handle); } }
        
        /// <summary>
        /// Returns the Class for this object
        /// </summary>
        public Class Class { get { UInt32 classID = Api.GetObjectType(MapID, Handle); return new Class(Api, MapID, classID); } }
        /// <summary>
        /// alias of Class.GetSubclass(ID)
        /// </summary>
        public Subclass Subclass { get { UInt32 classID = Api.GetObjectType(MapID, Handle), subclassID = Api.GetObjectSubType(MapID, Handle); return new Subclass(Api, MapID, classID, subclassID); } }

        
        /// <summary>
        /// Returns all Field({QLA) for this object
        /// </summary>
        public Fields Fields { get { return new Fields(Api, MapID, ClassID, SubclassID, true, true); } }
        /// <summary>
        /// Returns a collection of FieldValue or QLArst() for this object
        /// </summary>
        public FieldValues FieldValues { get { return new FieldValues(Api, MapID, Handle); } }
        /// <summary>
        /// Returns the bounding box of this object
        /// </summary>
        public Rectangle BoundingRectangle { get { Rectangle rect = null; GEORECT imageRect = new GEORECT(); if (Api.GetSelectRectExt(MapID, Handle, out imageRect)) rect = new Rectangle(imageRect, OwnerDocument); return rect; } }
        
        /// <summary>
        /// Returns the position of this object
        /// </summary>
        public Coordinates3D Origin
        {
            get
            {
                // Read before the native calls so that the coordinates are built in the owning
                // document's frame.
                Document doc = this.OwnerDocument;

                GEOBIFIELDS fields = new GEOBIFIELDS();
                // X and Y come from the built-in fields; the return value is not checked, so a
                // failed read leaves the default field values in the result.
                Api.GetBuiltInFields(MapID, Handle, out fields);

                GEOPOINT3D pt = new GEOPOINT3D();
                // Altitude is a UInt16 from the engine, so Z is always a non-negative whole
                // number.
                UInt16 altitude = Api.GetObjectAltitude(MapID, Handle);
                pt.Set(fields.biX, fields.biY, altitude);
                return new Coordinates3D(pt, doc); ;
            }
        }

        /// <summary>
        /// Move the objec to the new position
        /// </summary>
        /// <param name="newPosition"></param>
        /// <param name="bSave"></param>
        /// <param name="bRefresh"></param>
        /// <returns></returns>
        public bool Move(Coordinates newPosition, bool bSave, bool bRefresh)
        {
            // The coordinates are converted in the owning document's frame before moving; only X
            // and Y are used.
            GEOPOINT newPoint = newPosition.ToGEOPOINT(this.OwnerDocument);
            return Move(newPoint, bSave, bRefresh);
        }
        public bool Move(GEOPOINT newPosition, bool bSave, bool bRefresh)
        {
            return Api.MoveObject(MapID, Handle, newPosition.X, newPosition.Y, bSave, bRefresh);
        }
        /// <summary>
        /// Edits the geographical attributes (QLArst()) of the object.
        /// </summary>
        /// <returns></returns>
        public EditedMapObject Edit()
        {
            EditedMapObject edited = null;
            // Returns null when the engine gives back no valid field handle.
            GEOHFIELD hGeogAttr = Api.Fields_Get(MapID, Handle);
            if (hGeogAttr.IsValid())
                edited = new EditedMapObject(Api, MapID, hGeogAttr);

            return edited;
        }

        #region Geometry related
        /// <summary>
        /// Changes the geometry of this object
        /// </summary>
        /// <param name="newGeometry"></param>
        /// <returns></returns>
        public bool SetGeometry(Geometry newGeometry)
        {
            // A null geometry or one with an invalid handle is rejected without calling the
            // engine.
            bool bSuccess = false;
            if (null != newGeometry) {
                if (newGeometry.Handle.IsValid())
                    bSuccess = Api.Geom_SetToObject(MapID, newGeometry.Handle, Handle);
            }
            return bSuccess;
        }
        #endregion

        #region Appearance related
        /// <summary>
        /// Changes the appearance of this object
        /// </summary>
        /// <param name="newAppearance"></param>
        /// <param name="bSave"></param>
        /// <returns></returns>
        public bool SetAppearance(Appearance newAppearance, bool bSave)
        {
            bool bSuccess = false;
            // A null or invalid appearance passes handle 0 to the engine instead of being
            // rejected.
            GEOAPP appHandle = new GEOAPP(0);
            if (null != newAppearance) {
                if (newAppearance.Handle.IsValid())
                    appHandle = newAppearance.Handle;
            }
            bSuccess = Api.App_ApplyToObject(MapID, Handle, appHandle);
            // The appearance is saved only after it has been applied, and only if that step
            // succeeded.
            if (bSuccess) {
                if (bSave) {
                    bSuccess = Api.SaveObjectAppearance(MapID, Handle);
                }
            }
            return bSuccess;
        }
        #endregion
        public void Flash(UInt32 nbFlash)
        {
            // Goes through Handle, so an object built from an ID is resolved before flashing.
            Api.FlashObject(MapID, Handle, nbFlash);
        }

		#region Internal services
        /// <summary>
        /// Fills objectDef from a live handle: the ID when the engine has one, otherwise the key.
        /// It returns false when neither can be obtained.
        /// </summary>
        internal static bool GetObjectDefinition(IXgoApi api, GEOMAP mapID, GEOOBJECT obj, ref ObjectDefinition objectDef)
        {
            bool success = false;

            // Cleared first so that a leftover key or ID from an earlier call cannot leak into the
            // result.
            objectDef.Clear();
            objectDef.ObjectID = api.GetObjectID(mapID, obj);
            if (! objectDef.ObjectID.IsValid())
            {
                // A key counts only when the call reports success (>0) and the key is not empty.
                if (api.GetObjectKey(mapID, obj, out objectDef.ObjectKey) > 0 && objectDef.ObjectKey != "")
                    success = true;
            }
            else
                success = true;
            return success;
        }

        private void SetObject(GEOOBJECT objectHandle)
        {
            m_ObjectHandle = objectHandle;
            m_objectDef.ObjectID = Api.GetObjectID(MapID, m_ObjectHandle);
        }
        /// <summary>
        /// Key-only mode: the ID and handle are zeroed, so Handle cannot resolve and Key returns
        /// the stored string.
        /// </summary>
        private void SetObject(string strObjectKey)
        {
            m_objectDef.ObjectID.val = 0;
            m_ObjectHandle.val = 0;
            m_objectDef.ObjectKey = strObjectKey;
        }
        /// <summary>
        /// The handle is reset so that the next Handle access looks it up again from the new ID.
        /// </summary>
        private void SetObject(GEOOBJECTID ObjectID)
        {
            m_objectDef.ObjectID = ObjectID;
            m_ObjectHandle.val = 0;
            m_objectDef.ObjectKey = "";
        }


        #endregion Internal Services
    }
}
