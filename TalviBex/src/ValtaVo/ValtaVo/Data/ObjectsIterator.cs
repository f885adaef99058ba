using System;
using System.Reflection;

using TalviBex;
using TalviBex.Tools;

namespace ValtaVo.ValtaVo.Data
{
	/// <summary>
	/// Represents the C# entity that works over objects iterator and knows how to create them depending on the current iterator kind
	/// </summary>
	public class ObjectsIterator : MapDependent, IDisposable
	{
		/// <summary>
		/// The various kind of iterators
		/// </summary>
		public enum IteratorKind
		{
			AllObjects = 1,
			NamedList = 3,
			Query = 4,
			ClassSubclass = 6
		}

		/// <summary>
		/// 0 for all objects. Otherwise it is a list ID, a query ID or a merged class/subclass ID,
		/// depending on m_wItKind.
		/// </summary>
		private int m_lItID = 0;
		private ITERATOR_KIND m_wItKind = ITERATOR_KIND.ALLOBJECTS;
		private GEOITERATOR m_xgoIterator = new GEOITERATOR();
		/// <summary>
		/// Set on the first MoveNext and cleared only by CreateIterator. While true, every
		/// Set*Iterator method throws until Reset is called.
		/// </summary>
		private bool m_bStarted = false;
		private ObjectDefinition m_currentObject = new ObjectDefinition();

		internal ObjectsIterator(IXgoApi xgoApi, GEOMAP mapID) : base(xgoApi, mapID)
		{
			// No native iterator exists yet. Count is 0 and MoveNext returns false until Reset,
			// IsValid or a Set*Iterator call creates one.
			m_xgoIterator.val = 0;
			m_currentObject.Clear();
		}

		/// <summary>
		/// The finalizer destroys the native iterator if one is still held.
		/// </summary>
		~ObjectsIterator()
		{
			Dispose();
		}

		#region Iterator kind

		/// <summary>
		/// Prepare the iterator on all objects
		/// </summary>
		public void SetAllObjectsIterator()
		{
			if (m_bStarted)
			{
				throw new CannotChangeIteratorWhileRunningException(MethodBase.GetCurrentMethod());
			}
			m_wItKind = ITERATOR_KIND.ALLOBJECTS;
			m_lItID = 0;
			Reset();
		}

		/// <summary>
		/// Define the iterator definition from an existing named lists
		/// </summary>
		/// <param name="iNamedListID">The list reference</param>
		public void SetNamedListIterator(int iNamedListID)
		{
			if (m_bStarted)
			{
				throw new CannotChangeIteratorWhileRunningException(MethodBase.GetCurrentMethod());
			}
			string tmpName;
			// The name is looked up only to check that the list ID exists. The name itself is
			// discarded.
			if (!Api.List_GetName(MapID, iNamedListID, out tmpName))
			{
				throw new InvalidParameterException(MethodBase.GetCurrentMethod(), "iNamedListID", iNamedListID.ToString());
			}
			m_wItKind = ITERATOR_KIND.LISTS;
			m_lItID = iNamedListID;
			Reset();
		}

		/// <summary>
		/// Define the iterator definition from an existing named lists
		/// </summary>
		/// <param name="strNamedListName">The list name</param>
		public void SetNamedListIterator(string strNamedListName)
		{
			if (m_bStarted)
			{
				throw new CannotChangeIteratorWhileRunningException(MethodBase.GetCurrentMethod());
			}
			int iNamedListID = Api.List_GetID(MapID, strNamedListName);
			// An ID of 0 means no named list has this name.
			if (iNamedListID == 0)
			{
				throw new InvalidParameterException(MethodBase.GetCurrentMethod(), "strNamedListName", strNamedListName);
			}
			m_wItKind = ITERATOR_KIND.LISTS;
			m_lItID = iNamedListID;
			Reset();
		}

		/// <summary>
		/// Define the iterator definition from an existing Query
		/// </summary>
		/// <param name="iQueryID">The query reference</param>
		public void SetQueryIterator(int iQueryID)
		{
			if (m_bStarted)
			{
				throw new CannotChangeIteratorWhileRunningException(MethodBase.GetCurrentMethod());
			}
			string tmpName;
			if (!Api.Query_GetName(MapID, iQueryID, out tmpName))
			{
				throw new InvalidParameterException(MethodBase.GetCurrentMethod(), "iQueryID", iQueryID.ToString());
			}
			m_wItKind = ITERATOR_KIND.QUERIES;
			m_lItID = iQueryID;
			Reset();
		}

		/// <summary>
		/// Define the iterator definition from an existing Query
		/// </summary>
		/// <param name="strQueryName">The query name</param>
		public void SetQueryIterator(string strQueryName)
		{
			if (m_bStarted)
			{
				throw new CannotChangeIteratorWhileRunningException(MethodBase.GetCurrentMethod());
			}
			int iQueryID = Api.Query_GetID(MapID, strQueryName);
			// An ID of 0 means no query has this name.
			if (iQueryID == 0)
			{
				throw new InvalidParameterException(MethodBase.GetCurrentMethod(), "strQueryName", strQueryName);
			}
			m_wItKind = ITERATOR_KIND.QUERIES;
			m_lItID = iQueryID;
			Reset();
		}

		/// <summary>
		/// Define the iterator definition for objects within a combination of class/subclass
		/// </summary>
		/// <param name="uiClassID">The class ID</param>
		/// <param name="uiSubclassID">The subclass ID</param>
		public void SetClassSubclassIterator(uint uiClassID, uint uiSubclassID)
		{
			if (m_bStarted)
			{
				throw new CannotChangeIteratorWhileRunningException(MethodBase.GetCurrentMethod());
			}

			if (!Document.IsClassSubclassExists(Api, MapID, uiClassID, uiSubclassID))
			{
				throw new InvalidParameterException(MethodBase.GetCurrentMethod(), "uiClassID, uiSubclassID", uiClassID.ToString() + "/" + uiSubclassID.ToString());
			}
			m_wItKind = ITERATOR_KIND.TYPESUBTYPE;
			// Class and subclass are cast to ushort before merging, so IDs above 65535 are
			// truncated to their low 16 bits.
			m_lItID = (int)FilterAndIteratorID.MergeTypeSubtypeID((ushort)uiClassID, (ushort)uiSubclassID);
			Reset();
		}

		/// <summary>
		/// Define the iterator definition for objects within a combination of class/subclass
		/// </summary>
		/// <param name="strClassName">The class name</param>
		/// <param name="strSubclassName">The subclass name</param>
		public void SetClassSubclassIterator(string strClassName, string strSubclassName)
		{
			if (m_bStarted)
			{
				throw new CannotChangeIteratorWhileRunningException(MethodBase.GetCurrentMethod());
			}

			uint uClassId = 0;
			uint uSubclassId = 0;
			if (!Document.IsClassSubclassExists(Api, MapID, strClassName, strSubclassName, ref uClassId, ref uSubclassId))
			{
				throw new InvalidParameterException(MethodBase.GetCurrentMethod(),"strClassName, strSubclassName", strClassName + "/" + strSubclassName);
			}
			m_wItKind = ITERATOR_KIND.TYPESUBTYPE;
			m_lItID = (int)FilterAndIteratorID.MergeTypeSubtypeID((ushort)uClassId, (ushort)uSubclassId);
			Reset();
		}

		/// <summary>
		/// Gets the current iterator kind
		/// </summary>
		public IteratorKind Kind
		{
			get 
			{
				IteratorKind wRes = IteratorKind.AllObjects;

				switch (m_wItKind)
				{
					case ITERATOR_KIND.LISTS:
						wRes = IteratorKind.NamedList;
						break;
					case ITERATOR_KIND.QUERIES:
						wRes = IteratorKind.Query;
						break;
					case ITERATOR_KIND.TYPESUBTYPE:
						wRes = IteratorKind.ClassSubclass;
						break;
					case ITERATOR_KIND.ALLOBJECTS:
					default:
						wRes = IteratorKind.AllObjects;
						break;
				}

				return wRes;
			}
		}
	
		/// <summary>
		/// Gets the iterator ID. This ID may depend on the iterator kind
		/// </summary>
		public int ID
		{
			get { return m_lItID; }
		}
		#endregion

		/// <summary>
		/// Tests the current iterator validity
		/// </summary>
		public bool IsValid()
		{
			// An invalid handle is rebuilt from the stored kind and ID. This also clears
			// m_bStarted, restarting the iteration.
			if (!m_xgoIterator.IsValid())
			{
				Reset();
			}
			return m_xgoIterator.IsValid();
		}

		/// <summary>
		/// Return the returned results count for the current iterator if the iterator is valid
		/// </summary>
		public uint Count
		{
			get
			{
				uint res = 0;
				if (m_xgoIterator.IsValid())
				{
					res = (uint)Api.Iterator_GetCount(m_xgoIterator);
				}
				return res;
			}
		}

		/// <summary>
		/// Return the skipped results count for the current iterator if the iterator is valid
		/// </summary>
		public uint GetSkipped()
		{
			uint res = 0;
			if (m_xgoIterator.IsValid())
			{
				res = (uint)Api.Iterator_GetSkipped(m_xgoIterator);
			}
			return res;
		}

		/// <summary>
		/// Resets the iterator. This must be called after any iterator definition modification
		/// </summary>
		public void Reset()
		{
			// CreateIterator reads m_wItKind and m_lItID, so the Set*Iterator methods store both
			// before calling this.
			CreateIterator();
		}

		/// <summary>
		/// Gets the next object in the iteration, or null if no object remains
		/// </summary>
		/// <param name="mapObject">
		/// A map object defined from the next object in the iteration chain if the method returns true. Null otherwise.
		/// </param>
		/// <returns>True if an object was retrieved, false otherwise</returns>
		public bool MoveNext(out MapObject mapObject)
		{
			GEOOBJECT _obj = new GEOOBJECT();
			mapObject = null;
			if (m_xgoIterator.IsValid())
			{
				// The first call after creation fetches the first object and later calls fetch the
				// next one. The flag is set even when nothing is returned.
				if (!m_bStarted)
				{
					_obj = Api.Iterator_GetFirst(m_xgoIterator);
				}
				else
				{
					_obj = Api.Iterator_GetNext(m_xgoIterator);
				}
				m_bStarted = true;
			}

			// With no valid native iterator, _obj keeps its default value and the method reports
			// no object.
			if (_obj.IsValid())
			{
				mapObject = new MapObject(Api, MapID, _obj);
			}
			
			return (mapObject != null);
		}

		#region IDisposable Members

		void IDisposable.Dispose()
		{
			// Kind and ID go back to all objects. m_bStarted is left as it was.
			m_lItID = 0;
			m_wItKind = ITERATOR_KIND.ALLOBJECTS;
			if (m_xgoIterator.IsValid())
			{
				Api.Iterator_Destroy(m_xgoIterator);
			}
			m_xgoIterator.val = 0;
		}

		private void Dispose()
		{
			(this as IDisposable).Dispose();
		}

		#endregion

		private void FreeIterator()
		{
			if (m_xgoIterator.IsValid())
			{
				Api.Iterator_Destroy(m_xgoIterator);
			}
			m_xgoIterator.val = 0;
		}

		private void CreateIterator()
		{
			// The old native iterator is destroyed first so recreating it never leaks a handle.
			FreeIterator();
			m_xgoIterator = Api.Iterator_Create(MapID, (ushort)m_wItKind, m_lItID);
			m_bStarted = false;
		}

		private bool IsValidAndStarted()
		{
			return (IsValid() && m_bStarted);
		}

		private ITERATOR_KIND GCToSDKIteratorKind(IteratorKind iteratorKind)
		{
			ITERATOR_KIND wRes = ITERATOR_KIND.ALLOBJECTS;

			switch (iteratorKind)
			{
				case IteratorKind.AllObjects:
					wRes = ITERATOR_KIND.ALLOBJECTS;
					break;
				case IteratorKind.ClassSubclass:
					wRes = ITERATOR_KIND.TYPESUBTYPE;
					break;
				case IteratorKind.NamedList:
					wRes = ITERATOR_KIND.LISTS;
					break;
				case IteratorKind.Query:
					wRes = ITERATOR_KIND.QUERIES;
					break;
			}

			return wRes;
		}

	}
}
