using System;
using TalviBex;
using ValtaVo.ValtaVo.Data;

namespace ValtaVo.ValtaVo.Resources
{
	/// <summary>
	/// A named list of objects belonging to a map.
	/// </summary>
	public class NamedObjectsList : MapDependent
	{
		private int m_ID;

		/// <summary>
		/// The list ID may be a user list or one of the negative BuiltInList values.
		/// </summary>
		internal NamedObjectsList(IXgoApi xgoApi, GEOMAP mapID, int listID)
			: base(xgoApi, mapID)
		{
			m_ID = listID;
		}

		/// <summary>
		/// Gets the name of the list.
		/// </summary>
		public string Name
		{
			get
			{
				string name;
				// The API return status is ignored, so a failed call yields whatever the out
				// parameter gets.
				Api.List_GetName(MapID, m_ID, out name);
				return name;
			}
		}

		/// <summary>
		/// Gets the identifier of the list.
		/// </summary>
		public int ID
		{
			get { return m_ID; }
		}

		/// <summary>
		/// Adds an object to the list.
		/// </summary>
		/// <param name="mapObject">The object to add.</param>
		/// <returns></returns>
		public virtual bool Add(MapObject mapObject)
		{
			// Throws NullReferenceException when mapObject is null, before the API is called.
			return Api.List_AddObject(MapID, m_ID, mapObject.Handle);
		}

		/// <summary>
		/// Adds the objects of another list to the list.
		/// </summary>
		/// <param name="lstObjects">The objects to add.</param>
		/// <returns></returns>
		public bool Add(ObjectsList lstObjects)
		{
			return Api.List_AddList(MapID, m_ID, lstObjects.Handle);
		}

		/// <summary>
		/// Removes an object from the list.
		/// </summary>
		/// <param name="mapObject">The object to remove.</param>
		/// <returns></returns>
		public virtual bool Remove(MapObject mapObject)
		{
			return Api.List_RemoveObject(MapID, m_ID, mapObject.Handle);
		}

		/// <summary>
		/// Removes the objects of another list from the list.
		/// </summary>
		/// <param name="lstObjects">The objects to remove.</param>
		/// <returns></returns>
		public bool Remove(ObjectsList lstObjects)
		{
			return Api.List_RemoveList(MapID, m_ID, lstObjects.Handle);
		}

		/// <summary>
		/// Gets the objects of the list, or null if the list is not valid.
		/// </summary>
		/// <returns></returns>
		public ObjectsList GetList()
		{
			ObjectsList objectsList = null;
			GEOLIST list = Api.List_GetList(MapID, ID);
			if (list.IsValid())
			{
				objectsList = new ObjectsList(Api, MapID, list);
			}
			return objectsList;
		}

		/// <summary>
		/// Opens the list.
		/// </summary>
		public void Open()
		{
			// Mode 1 opens and mode 2 closes, through the same API call.
			Api.List_Open(MapID, m_ID, 1);
		}

		/// <summary>
		/// Closes the list.
		/// </summary>
		public void Close()
		{
			Api.List_Open(MapID, m_ID, 2);
		}

		/// <summary>
		/// Identifiers of the built-in lists.
		/// </summary>
		public enum BuiltInList : int
		{
			/// <summary>
			/// Negative IDs keep built-in lists apart from user lists.
			/// </summary>
			Selection = -1,
			Memory = -2,
		}
	}
}
