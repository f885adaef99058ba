using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using TalviBex;
using ValtaVo.ValtaVo.Data;

namespace ValtaVo.ValtaVo.Resources
{
	/// <summary>
	/// A built-in list of objects of a map, such as the selection.
	/// </summary>
	public class BuiltInObjectsList : NamedObjectsList, IIndexableCollection<MapObject>, IEnumerable<MapObject>
	{
		internal BuiltInObjectsList(IXgoApi xgoApi, GEOMAP mapID, NamedObjectsList.BuiltInList listID)
			: base(xgoApi, mapID, (int)listID)
		{
			// Only the selection list is handled by this class; every member checks for it.
			if (listID == NamedObjectsList.BuiltInList.Memory)
			{
				throw new InvalidOperationException("In the present version, NamedObjectsList.BuiltInList.Memory is not accepted to build a BuiltInObjectsList");
			}
		}

		/// <summary>
		/// Gets the number of objects in the list.
		/// </summary>
		public uint Count
		{
			get
			{
				uint count = 0;
				if (ID == (int)BuiltInList.Selection)
				{
					count = (uint)Api.NumberOfSelectedObjects(MapID);
				}
				return count;
			}
		}

		/// <summary>
		/// Gets the object at the specified zero-based index.
		/// </summary>
		/// <param name="uiIndex0">Zero-based index.</param>
		/// <returns></returns>
		public MapObject ItemAt(uint uiIndex0)
		{
			MapObject mapObject = null;
			if (ID == (int)BuiltInList.Selection)
			{
				// The API index is one-based while this method is zero-based, hence the +1.
				GEOOBJECT obj = Api.GetSelectedObject(MapID, (int)uiIndex0 + 1);
				if (obj.IsValid())
				{
					mapObject = new MapObject(Api, MapID, obj);
				}
				else
				{
					// An out-of-range index throws instead of returning null, so Current throws
					// past the end.
					throw new InvalidIndexException(MethodBase.GetCurrentMethod());
				}
			}
			return mapObject;
		}

		/// <summary>
		/// Empties the list.
		/// </summary>
		public void Clear()
		{
			if (ID == (int)BuiltInList.Selection)
			{
				Api.ClearSelection(MapID);
			}
		}

		/// <summary>
		/// Adds an object to the list.
		/// </summary>
		/// <param name="mapObject">The object to add.</param>
		/// <returns></returns>
		public override bool Add(MapObject mapObject)
		{
			bool isAdded = false;
			if (ID == (int)BuiltInList.Selection)
			{
				// The API call result is not checked; true is reported whenever the list is the
				// selection.
				Api.AddObjectToSelection(MapID, mapObject.Handle);
				isAdded = true;
			}
			return isAdded;
		}

		/// <summary>
		/// Removes an object from the list.
		/// </summary>
		/// <param name="mapObject">The object to remove.</param>
		/// <returns></returns>
		public override bool Remove(MapObject mapObject)
		{
			// Success is read from a drop in the count, because the removal call returns no
			// status.
			uint countBefore = Count;
			Api.RemoveObjectFromSelection(MapID, mapObject.Handle);
			return countBefore > Count;
		}

		public IEnumerator<MapObject> GetEnumerator()
		{
			return new IntlSpecialObjectsListEnumerator(this);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return new IntlSpecialObjectsListEnumerator(this);
		}

		private class IntlSpecialObjectsListEnumerator : IEnumerator<MapObject>
		{
			/// <summary>
			/// Zero means before the first item; the enumerator keeps a one-based position so that
			/// zero is free.
			/// </summary>
			private const uint INVALID_ENUMINDEX = 0;

			private BuiltInObjectsList m_objectsList;
			private uint m_uiEnumIndex1;

			internal IntlSpecialObjectsListEnumerator(BuiltInObjectsList objectsList)
			{
				m_objectsList = objectsList;
			}

			public MapObject Current
			{
				get
				{
					MapObject mapObject = null;
					if (m_uiEnumIndex1 > INVALID_ENUMINDEX)
					{
						mapObject = m_objectsList.ItemAt(m_uiEnumIndex1 - 1);
					}
					return mapObject;
				}
			}

			public void Dispose()
			{
				m_uiEnumIndex1 = INVALID_ENUMINDEX;
			}

			object IEnumerator.Current
			{
				get { return Current; }
			}

			public bool MoveNext()
			{
				if (m_uiEnumIndex1 == INVALID_ENUMINDEX)
				{
					m_uiEnumIndex1 = 1;
				}
				else
				{
					m_uiEnumIndex1++;
				}
				// Count is re-read on every step, so changes to the selection during enumeration
				// change the end point.
				return m_uiEnumIndex1 <= m_objectsList.Count;
			}

			public void Reset()
			{
				m_uiEnumIndex1 = INVALID_ENUMINDEX;
			}
		}
	}
}
