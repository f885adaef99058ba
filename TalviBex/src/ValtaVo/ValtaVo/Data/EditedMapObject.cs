/*
 * Wraps a field buffer being edited for a map object and lets the caller either discard it with
 * Free or commit it with Save. Save clears the handle before disposing, so a saved buffer is not
 * freed again.
 */
using TalviBex;

namespace ValtaVo.ValtaVo.Data {
	public class EditedMapObject: ObjectFieldsContainer {
		internal EditedMapObject(IXgoApi xgoApi, GEOMAP mapID, GEOHFIELD editedObject) : base(xgoApi, mapID, editedObject) {
		}

		internal EditedMapObject(IXgoApi xgoApi, GEOMAP mapID, GEOHFIELD editedObject, bool bIsOwnedByNewObject) : base(xgoApi, mapID, editedObject, bIsOwnedByNewObject) {
		}

		public bool Free() {
			GEOHFIELD hField = Handle;
			if (hField.IsValid()) {
				this.Dispose();
			}

			return (Handle.IsValid() == false);
		}

		/// <summary>
		/// Disposes the object even when there is nothing to save or the save fails, so the object
		/// cannot be used afterwards.
		/// </summary>
		public bool Save() {
			bool bResult = false;
			if (Handle.IsValid()) {
				bResult = SaveChanges();
			}
			this.Dispose();
			return bResult;
		}

		public MapObject OwnerObject {
			get {
				MapObject gcOwner = null;
				GEOOBJECT geoOwner = Api.Fields_GetObject(MapID, Handle);
				if (geoOwner.IsValid()) {
					gcOwner = new MapObject(Api, MapID, geoOwner);
				}
				return gcOwner;
			}
		}

		public override void Dispose() {
			base.Dispose();
		}
	}
}
