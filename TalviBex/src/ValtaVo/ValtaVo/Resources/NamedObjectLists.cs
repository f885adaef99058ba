/*
 * Exposes the named object lists of one map as a collection that can be looked up by numeric ID or
 * by name, and that can be created, removed and enumerated. Each operation calls the Api directly
 * with the MapID held by the MapDependent base, so no lists are cached here. An ID of 0 from the
 * Api means no list. The indexers and the enumerator build a fresh NamedObjectsList wrapper around
 * each ID they find.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using TalviBex;
using ValtaVo.ValtaVo.Data;

namespace ValtaVo.ValtaVo.Resources
{
	public class NamedObjectLists : MapDependent, ISignedNumericKeyCollectionR<NamedObjectsList> , IStringKeyCollectionR<NamedObjectsList>, IEnumerable<NamedObjectsList>
	{
		internal NamedObjectLists(IXgoApi xgoApi, GEOMAP mapID) : base(xgoApi, mapID)
		{

		}



		#region Methods

		/// <summary>
		/// Creates the list only when no list of that name exists. If the name is taken or
		/// List_Create returns 0, null is returned and lstObjects is not added. The new list is
		/// fetched back through the ID indexer before lstObjects is added to it.
		/// </summary>
		public NamedObjectsList Add(string strListName, ObjectsList lstObjects)
		{
			NamedObjectsList namedList = null;

			int iListID = Api.List_GetID(MapID, strListName);

			if(iListID == 0)
			{
				iListID = Api.List_Create(MapID, strListName);

				if(iListID != 0)
				{	
					namedList = this[iListID] ;

					if(namedList != null && lstObjects != null)
					{
						namedList.Add(lstObjects);
					}
				}
			}

			return namedList;
		}

		public NamedObjectsList Add(string strListName)
		{
			return Add(strListName, null);
		}

		public bool Remove(string strQueryName)
		{
			int iListID = Api.List_GetID(MapID, strQueryName);
			// The && short-circuits, so List_Destroy is not called when the name resolves to 0.
			return iListID != 0 && Api.List_Destroy(MapID, iListID);
		}

		public bool Remove(int iQueryID)
		{
			bool res = false;

			string queryName = "" ;

			// List_GetName serves only as an existence check here, and the name it returns is
			// ignored.
			if ( Api.List_GetName(MapID, iQueryID,out queryName)  ) 
			{
				res = Api.List_Destroy(MapID, iQueryID);
			}

			return res ;
		}

		#endregion Methods



		#region Properties

		/// <summary>
		/// Returns null when List_GetName fails for the ID, otherwise a new wrapper on each call.
		/// </summary>
		public NamedObjectsList this[int iListID]
		{
			get 
			{
				NamedObjectsList namedList = null ;

				string queryName ;

				if (Api.List_GetName(this.MapID, iListID, out queryName))
				{
					namedList = new NamedObjectsList(Api, MapID, iListID);
				}

				return namedList;
			}
		}

		public bool Contains(int iListID)
		{
			string queryName;
			
			return Api.List_GetName(this.MapID, iListID, out queryName) ;
		}

		#endregion Properties


		#region IStringKeyCollectionR<NamedObjectsList> Members

		public NamedObjectsList this[string strListName]
		{
			get
			{
				NamedObjectsList namedList = null;

				int iListID = Api.List_GetID(MapID, strListName);

				if (iListID != 0)
				{
					namedList = new NamedObjectsList(Api, MapID, iListID);
				}

				return namedList;
			}
		}

		public bool Contains(string strListName)
		{
			return Api.List_GetID(MapID, strListName) != 0;
		}

		#endregion

		#region IEnumerable<NamedObjectsList> Members

		IEnumerator<NamedObjectsList> IEnumerable<NamedObjectsList>.GetEnumerator()
		{
			return new IntlNamedObjectListsEnumerator(this);
		}

		#endregion

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
		{
			return new IntlNamedObjectListsEnumerator(this);
		}

		#endregion


		#region IntlNamedObjectListsEnumerator class

		class IntlNamedObjectListsEnumerator : IEnumerator<NamedObjectsList>
		{
			NamedObjectLists namedLists;

			NamedObjectsList currentList;

			internal IntlNamedObjectListsEnumerator(NamedObjectLists namedLists)
			{
				this.namedLists = namedLists;
			}
			#region IEnumerator<NamedObjectsList> Members

			NamedObjectsList IEnumerator<NamedObjectsList>.Current
			{
				get { return currentList; }
			}

			#endregion

			#region IDisposable Members

			void IDisposable.Dispose()
			{
				currentList = null ;
			}

			#endregion

			#region IEnumerator Members

			object IEnumerator.Current
			{
				get { return currentList; }
			}

			/// <summary>
			/// A null currentList marks the start, so the first call asks for List_GetFirst and
			/// later calls follow List_GetNext from the current list's ID. When 0 comes back, the
			/// last list stays current and false is returned.
			/// </summary>
			bool IEnumerator.MoveNext()
			{
				int iListID = 0;

				if (currentList == null)
				{
					iListID = this.namedLists.Api.List_GetFirst(namedLists.MapID);
				}
				else
				{
					iListID = this.namedLists.Api.List_GetNext(namedLists.MapID, currentList.ID);
				}

				if (iListID != 0)
				{
					currentList = new NamedObjectsList(this.namedLists.Api, namedLists.MapID, iListID);
				}

				return iListID != 0;

			}

			/// <summary>
			/// Clearing currentList makes the next MoveNext start again from List_GetFirst.
			/// </summary>
			void IEnumerator.Reset()
			{
				currentList = null;
			}

			#endregion
		}

		#endregion IntlNamedObjectListsEnumerator class
	}
}
