/*
 * Wraps an API field-buffer handle for one object and forwards typed reads and writes of its
 * fields, appearance and geometry to the matching Fields_ calls. The class and subclass IDs are
 * read once in the constructor and reused for field-kind lookups. Dispose frees the handle only
 * when this instance owns it, and both Dispose and SaveChanges zero the handle, so later calls see
 * an invalid handle.
 */
using TalviBex;

namespace ValtaVo.ValtaVo.Data {
	public class ObjectFieldsContainer: MapDependent, IMapObjectReading, IMapObjectWriting, System.IDisposable {
		private uint m_uiClassID;
		private uint m_uiSubclassID;
		GEOHFIELD m_editedObject = new GEOHFIELD();
		/// <summary>
		/// Decides whether Dispose frees the handle. It is true for the three-argument constructor
		/// and set by the caller for the other one.
		/// </summary>
		bool m_bIsOwner = true;

		internal ObjectFieldsContainer(IXgoApi xgoApi, GEOMAP mapID, GEOHFIELD editedObject) : base(xgoApi, mapID) {
			m_editedObject = editedObject;
			Api.Fields_GetTypeSubType(MapID, m_editedObject, out m_uiClassID, out m_uiSubclassID);
		}

		internal ObjectFieldsContainer(IXgoApi xgoApi, GEOMAP mapID, GEOHFIELD editedObject, bool bIsOwnedByNewObject) : base(xgoApi, mapID) {
			m_editedObject = editedObject;
			m_bIsOwner = bIsOwnedByNewObject;
			Api.Fields_GetTypeSubType(MapID, m_editedObject, out m_uiClassID, out m_uiSubclassID);
		}

		~ObjectFieldsContainer() {
		}

		public Subclass OwnerSubclass {
			get {
				return new Subclass(Api, MapID, m_uiClassID, m_uiSubclassID);
			}
		}
		public GEOHFIELD Handle {
			get {
				return m_editedObject;
			}
		}
		public uint ClassID {
			get {
				return m_uiClassID;
			}
		}
		public uint SubclassID {
			get {
				return m_uiSubclassID;
			}
		}

		/// <summary>
		/// Builds a value of the field's kind before reading, and treats either a failed read or a
		/// value that is itself null as a null field.
		/// </summary>
		public bool IsNullValue(int iFieldID) {
			GEOVALUE cv = new GEOVALUE(Api.GetFieldKindExt(MapID, m_uiClassID, m_uiSubclassID, iFieldID));
			bool bResult = !Api.Fields_GetValue(MapID, m_editedObject, iFieldID, ref cv);
			if (cv.IsNull()) {
				bResult = true;
			}
			return bResult;
		}

		public bool GetTextValue(int iFieldID, out string strTextValue) {
			return (Api.Fields_GetTextValueExt(MapID, m_editedObject, iFieldID, out strTextValue, FIELD_TEXT_FORMAT.UNFORMATTED) != 0);
		}

		public bool GetFormattedTextValue(int iFieldID, out string strTextValue) {
			return (Api.Fields_GetTextValueExt(MapID, m_editedObject, iFieldID, out strTextValue, FIELD_TEXT_FORMAT.FORMATTED) != 0);
		}

		public bool GetNumericValue(int iFieldID, out double dValue) {
			return Api.Fields_GetNumericValue(MapID, m_editedObject, iFieldID, out dValue);
		}

		public bool GetValue(int iFieldID, ref GEOVALUE geoValue) {
			return Api.Fields_GetValue(MapID, m_editedObject, iFieldID, ref geoValue);
		}

		public Appearance GetAppearance() {
			Appearance gcApp = null;
			GEOAPP geoApp = Api.Fields_GetAppearance(MapID, m_editedObject);
			if (geoApp.IsValid()) {
				gcApp = new Appearance(Api, geoApp);
			}
			return gcApp;
		}

		public Geometry GetGeometry() {
			Geometry gcGeom = null;
			GEOGEOMETRY geoGeometry = Api.Fields_GetGeometry(MapID, m_editedObject);
			if (geoGeometry.IsValid()) {
				gcGeom = new Geometry(Api, geoGeometry, MapID);
			}
			return gcGeom;
		}

		public bool SetNullValue(int iFieldID) {
			GEOVALUE cv = new GEOVALUE();
			cv.SetNull();
			return Api.Fields_SetValue(MapID, m_editedObject, iFieldID, cv);
		}

		public bool SetTextValue(int iFieldID, string strTextValue) {
			return Api.Fields_SetTextValue(MapID, m_editedObject, iFieldID, strTextValue);
		}

		public bool SetNumericValue(int iFieldID, double dValue) {
			return Api.Fields_SetNumericValue(MapID, m_editedObject, iFieldID, dValue);
		}

		public bool SetValue(int iFieldID, GEOVALUE geoValue) {
			return Api.Fields_SetValue(MapID, m_editedObject, iFieldID, geoValue);
		}

		/// <summary>
		/// A null appearance is sent as a default-constructed GEOAPP instead of a handle.
		/// </summary>
		public bool SetAppearance(Appearance gcAppearance) {
			GEOAPP geoApp = new GEOAPP();
			if (gcAppearance != null) {
				geoApp = gcAppearance.Handle;
			}
			return Api.Fields_SetAppearance(MapID, m_editedObject, geoApp);
		}

		public bool SetGeometry(Geometry gcGeometry) {
			return Api.Fields_SetGeometry(MapID, m_editedObject, gcGeometry.Handle);
		}

		/// <summary>
		/// The handle is zeroed even when it is not owned, which detaches this wrapper without
		/// freeing the buffer.
		/// </summary>
		public virtual void Dispose() {
			if (m_editedObject.IsValid() && m_bIsOwner == true) {
				Api.Fields_Free(MapID, m_editedObject);
			}
			m_editedObject.val = 0;
		}

		/// <summary>
		/// After a save attempt the handle is zeroed whether or not the save succeeded, so a
		/// following Dispose will not free the buffer.
		/// </summary>
		internal bool SaveChanges() {
			bool bResult = false;
			if (m_editedObject.IsValid()) {
				bResult = Api.Fields_Save(MapID, m_editedObject);
				m_editedObject.val = 0;
			}
			return bResult;
		}
	}
}
