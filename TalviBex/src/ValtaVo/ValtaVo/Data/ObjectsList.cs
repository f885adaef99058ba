using System;
using System.Collections;
using System.Collections.Generic;

using TalviBex;

namespace ValtaVo.ValtaVo.Data
{
	/// <summary>
	/// Class representing a ValtaVo list of objects. It only contains a map object references set (see GEOLIST definition).
	/// This class implements IEnumerable interface which allow iteration over the contained set (using C# foreach construct)
	/// </summary>
	public class ObjectsList : MapDependent, IMapObjectsSet, IIndexableCollection<MapObject>, IEnumerable<MapObject>, IDisposable
	{
		/// <summary>
		/// The handle is always replaced by both constructors. Whether Dispose deletes it depends
		/// only on m_bIsOwner.
		/// </summary>
		private GEOLIST	m_lstObjects = new GEOLIST();
		/// <summary>
		/// Defaults to owning the list, so the three-argument constructor takes ownership of the
		/// handle it receives.
		/// </summary>
		private bool m_bIsOwner = true;
		
		/// <summary>
		/// Define an objets list from a NAPI 2.0 GEOLIST object and its attached map
		/// The current instance will assume the GEOLIST will be destroyed properly (see the Dispose method) and will destroy it itself if needed
		/// </summary>
		/// <param name="xgoApi">The NAPI instance</param>
		/// <param name="mapID">The map</param>
		/// <param name="list">The GEOLIST</param>
		internal ObjectsList(IXgoApi xgoApi, GEOMAP mapID, GEOLIST list)
			: base(xgoApi, mapID)
		{
			m_lstObjects = list;
		}

		/// <summary>
		/// Define an objets list from a NAPI 2.0 GEOLIST object and its attached map
		/// The parameter bIsOwner defines if the current instance must destroy the GEOLIST if needed or not
		/// </summary>
		/// <param name="xgoApi">The NAPI instance</param>
		/// <param name="mapID">The map</param>
		/// <param name="list">The GEOLIST</param>
		/// <param name="bIsOwner">Flag telling if the current instance is responsible for destroying the GEOLIST object</param>
		internal ObjectsList(IXgoApi xgoApi, GEOMAP mapID, GEOLIST list, bool bIsOwner)
			: base(xgoApi, mapID)
		{
			m_lstObjects = list;
			m_bIsOwner = bIsOwner;
		}

		/// <summary>
		/// Runs Dispose on the finalizer thread. Dispose zeroes the handle, so a list already
		/// disposed explicitly is not deleted twice.
		/// </summary>
		~ObjectsList()
		{
			Dispose();
		}

		public GEOLIST Handle
		{
			get
			{
				return m_lstObjects;
			}
		}

		public bool Clear()
		{
			return Api.ClearList(MapID, Handle);
		}

		public bool Add(MapObject obj)
		{
			return Api.AddObjectToList(MapID, Handle, obj.Handle);
		}

		public void TransfertToSelection()
		{
			Api.TransferListToSelection(MapID, Handle);
		}

		public bool Add(ObjectsList objSet)
		{
			return Api.AddListToList(MapID, Handle, objSet.Handle);
		}

		public bool Remove(MapObject obj)
		{
			return Api.RemoveObjectFromList(MapID, Handle, obj.Handle);
		}

		public bool Remove(ObjectsList objSet)
		{
			return Api.RemoveListFromList(MapID, Handle, objSet.Handle);
		}

		/// <summary>
		/// Walks the native list by position. Count is re-read on each MoveNext, so the end follows
		/// the list's current size.
		/// </summary>
		private class IntlListEnumerator : IEnumerator<MapObject>
		{
			private ObjectsList m_list;
			private ObjectDefinition m_currentObject = new ObjectDefinition();
			/// <summary>
			/// Holds a 1-based native position, with 0 meaning before the first item. After two
			/// MoveNext calls it is 2, the second object.
			/// </summary>
			private uint m_lEnumIndex1;			// This value is greater by 1 than intern count value

			internal IntlListEnumerator(ObjectsList list)
			{
				m_list = list;
			}

			MapObject IEnumerator<MapObject>.Current
			{
				get
				{
					MapObject newObject = null;
					// Yields null rather than throwing when the native call gives back an invalid
					// object.
					GEOOBJECT ResObj = m_list.Api.GetObjectFromList(m_list.MapID, m_list.m_lstObjects, m_lEnumIndex1);
					if (ResObj.IsValid())
					{
						newObject = new MapObject(m_list.Api, m_list.MapID, ResObj);
					}
					return newObject;
				}
			}

			void IDisposable.Dispose()
			{
				m_lEnumIndex1 = 0;
				m_currentObject.Clear();
			}

			object IEnumerator.Current
			{
				get
				{
					return (this as IEnumerator<MapObject>).Current;
				}
			}

			bool IEnumerator.MoveNext()
			{
				bool bRes = false;
				uint lCount = m_list.Api.NumberOfObjectsInList(m_list.MapID, m_list.m_lstObjects);

				// The first call only checks that the list is non-empty. Later calls advance while
				// the position is below the count.
				if (m_lEnumIndex1 == 0)
				{
					// First of all, test if there is an item
					if (lCount > 0)
					{
						m_lEnumIndex1 = 1;
						bRes = true;
					}
				}
				else
				{
					if (m_lEnumIndex1 < lCount)
					{
						m_lEnumIndex1++;
						bRes = true;
					}
					// Else no item remain, return False
				}

				return bRes;
			}

			void IEnumerator.Reset()
			{
				m_lEnumIndex1 = 0;
				m_currentObject.Clear();
			}
		
		}

		#region IMapObjectsSet Members

		/// <summary>
		/// Flash objects in the current objects set
		/// </summary>
		/// <param name="nbTime">Number of times objects are flashing</param>
		public void Flash(uint nbTime)
		{
			// The native call receives twice nbTime, so 3 is sent as 6. Above uint.MaxValue / 2
			// the product wraps.
			Api.FlashList(MapID, Handle, nbTime * 2);
		}

		/// <summary>
		/// Returns the number of objects in the current list
		/// </summary>
		public uint Count
		{
			get
			{
				return Api.NumberOfObjectsInList(MapID, m_lstObjects);
			}
		}

		#endregion

		#region IIndexableCollection<MapObject> Members

		public MapObject ItemAt(uint uiIndex0)
		{
			MapObject newObject = null;
			// The public index is 0-based and the native one is 1-based, so index 0 asks for
			// position 1.
			GEOOBJECT ResObj = Api.GetObjectFromList(MapID, m_lstObjects, uiIndex0 + 1);
			if (ResObj.IsValid())
			{
				newObject = new MapObject(Api, MapID, ResObj);
			}
			else if (uiIndex0 >= Count)
			{
				throw new InvalidIndexException(System.Reflection.MethodBase.GetCurrentMethod());
			}
			return newObject;
		}

		#endregion

		#region IEnumerable<MapObject> Members

		IEnumerator<MapObject> IEnumerable<MapObject>.GetEnumerator()
		{
			return new IntlListEnumerator(this);
		}

		#endregion

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
		{
			return new IntlListEnumerator(this);
		}

		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			// Only an owner deletes the native list. Both branches zero the handle so later calls,
			// including the finalizer, do nothing.
			if (m_bIsOwner)
			{
				if (m_lstObjects.IsValid()) 
				{
					Api.DeleteList(MapID, m_lstObjects);
				}
				m_lstObjects.val = 0;
			}
			else
			{
				m_lstObjects.val = 0;
			}
		}

		#endregion

	}
}
