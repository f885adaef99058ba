/*
 * Exposes the positions of one map as a read-only collection that can be keyed by name or ID,
 * indexed and enumerated. Nothing is cached: every lookup is a call to the Api's Pos_* functions
 * for this MapID. Enumeration, Count and ItemAt walk the map with Pos_GetFirst and Pos_GetNext
 * under the current Filter, so a change to Filter changes what they see. The string and int
 * indexers look a position up directly and then apply the filter through
 * InstantiatePositionIfFilterOK, returning null when the position is missing or filtered out. Add
 * and Remove create and delete positions through the same Api and map ID.
 */
using System;
using System.Reflection;
using System.Collections.Generic;

using TalviBex;

namespace ValtaVo.ValtaVo.Resources
{
	public class Positions : MapDependent,
					ISignedNumericKeyCollectionR<Position>,
					IStringKeyCollectionR<Position>,
					IIndexableCollection<Position>, IEnumerable<Position>
	{
		public enum PositionsFilter
		{
			OnlyVisible	= 0x0001
		}
		[Flags]
		public enum PositionProperty
		{
			Invisible	= 0x0001
		}

		/// <summary>
		/// Lazy cursor that holds only the current ID and reads the owner's m_seekingFlag on every
		/// step, so a Filter change during enumeration affects later steps.
		/// </summary>
		private class IntlPositionsEnumerator : System.Collections.Generic.IEnumerator<Position>
		{
			private Positions m_positions;
			private GEOPOSID m_currentPosID = new GEOPOSID();
			
			internal IntlPositionsEnumerator(Positions positions)
			{
				m_positions = positions;
				// int.MaxValue means "not started", and MoveNext answers it by fetching the first
				// position; Reset restores the same value.
				m_currentPosID.val = int.MaxValue;
			}
			
			#region IEnumerator<Position> interface implementation.

			Position System.Collections.Generic.IEnumerator<Position>.Current
			{
				get
				{
					Position thePosition = null;
					
					// Returns null whenever the current ID is invalid, for example after MoveNext
					// has returned false.
					if (m_currentPosID.IsValid())
						thePosition = new Position(m_positions.Api, m_positions.MapID, m_currentPosID);
					
					return thePosition;
				}
			}
			
			#endregion
			#region IEnumerator interface implementation.
	
			object System.Collections.IEnumerator.Current
			{
				get
				{
					return (this as System.Collections.Generic.IEnumerator<Position>).Current;
				}
			}
	
			bool System.Collections.IEnumerator.MoveNext()
			{
				bool iMore = false;
				
				// Once an invalid ID is reached, neither branch runs, so repeated MoveNext calls
				// keep returning false instead of restarting.
				if (m_currentPosID.val == int.MaxValue)
					m_currentPosID = m_positions.Api.Pos_GetFirst(m_positions.MapID, (POS_SEEKING_FLAGS)m_positions.m_seekingFlag);
				else if (m_currentPosID.IsValid())
					m_currentPosID = m_positions.Api.Pos_GetNext(m_positions.MapID, m_currentPosID, (POS_SEEKING_FLAGS)m_positions.m_seekingFlag);
				
				iMore = m_currentPosID.IsValid();
				
				return iMore;
			}
	
			void System.Collections.IEnumerator.Reset()
			{
				m_currentPosID.val = int.MaxValue;
			}
			
			void IDisposable.Dispose()
			{
				// Unlike Reset, this does not restore the int.MaxValue value, so a later MoveNext
				// never starts over from the first position.
				m_currentPosID.val = 0;
			}
	
			#endregion
		}

		/// <summary>
		/// Cast directly to POS_SEEKING_FLAGS for the Api walks; 0 means no filtering.
		/// </summary>
		private PositionsFilter m_seekingFlag;
		
		internal Positions(IXgoApi xgoApi, GEOMAP mapID) : base(xgoApi, mapID)
		{
			m_seekingFlag = 0;
		}
		
		~Positions()
		{
		}
		
		public void Add(string strPositionName, double dScale, GEOPOINT gpCentralPoint, PositionProperty flags)
		{
			// Null or empty names throw; the result of Pos_Create is not checked.
			if (strPositionName != null && strPositionName != string.Empty)
				Api.Pos_Create(MapID, strPositionName, dScale, ref gpCentralPoint, (POS_FLAGS)flags);
			else
				throw new EmptyOrNullNameException(MethodInfo.GetCurrentMethod());
		}
		
		public bool Remove(GEOPOSID posID)
		{
			bool iSucceeded = false;
			
			// An invalid ID returns false without calling Pos_Delete.
			if (posID.IsValid())
				iSucceeded = Api.Pos_Delete(MapID, posID);

			return iSucceeded;
		}
		
		public bool Remove(string strPositionName)
		{
			GEOPOSID posID = Api.Pos_GetID(MapID, strPositionName);

			return Remove(posID);
		}
		
		public PositionsFilter Filter
		{
			get { return m_seekingFlag; }
			set { m_seekingFlag = value; }
		}

		#region IEnumerable<Position> interface implementation.

		// C# pattern of IEnumerable
		IEnumerator<Position> System.Collections.Generic.IEnumerable<Position>.GetEnumerator()
		{
			return new IntlPositionsEnumerator(this);
		}

		#endregion
		#region IEnumerable interface implementation.

		// C# pattern of IEnumerable
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return new IntlPositionsEnumerator(this);
		}

		#endregion
		#region IStringKeyCollection<Position> interface implementation.
	
		public Position this[string strPositionName]
		{
			get
			{
				Position thePosition = null;
				GEOPOSID posID;
				
				posID = Api.Pos_GetID(MapID, strPositionName);
				
				if (posID.IsValid())
					thePosition = InstantiatePositionIfFilterOK(posID);
				
				return thePosition;
			}
		}

		public bool Contains(string strPositionName)
		{
			// Ignores Filter, so this can return true for a name that the indexer maps to null.
			return Api.Pos_GetID(MapID, strPositionName).IsValid();
		}

		#endregion
		#region ISignedNumericKeyCollection<Position> interface implementation.
	
		public Position this[int iPositionID]
		{
			get
			{
				Position thePosition = null;
				GEOPOSID posID;
				GEOPOSITION thePos;
				
				posID = new GEOPOSID(); posID.val = iPositionID;
				thePos = new GEOPOSITION();
				// This call only confirms that the ID exists; when a filter is set,
				// InstantiatePositionIfFilterOK reads the position a second time.
				if (Api.Pos_GetPosition(MapID, posID, out thePos))
					thePosition = InstantiatePositionIfFilterOK(posID);
				
				return thePosition;
			}
		}
	
		public bool Contains(int iPositionID)
		{
			GEOPOSID posID;
			posID = new GEOPOSID(); posID.val = iPositionID;
			string strName;
			// Also ignores Filter and tests existence through Pos_GetName instead.
			return ((Api.Pos_GetName(MapID, posID, out strName)) != 0);
		}
		
		#endregion
		#region IIndexableCollection<Position> interface implementation.
	
		public uint Count
		{
			get
			{
				uint iCount = 0;
				
				// Recounted on every read by walking the filtered list, so each read costs time
				// proportional to the number of positions.
				GEOPOSID posID = Api.Pos_GetFirst(MapID, (POS_SEEKING_FLAGS)m_seekingFlag);
				
				while (posID.IsValid())
				{
					++iCount;
					posID = Api.Pos_GetNext(MapID, posID, (POS_SEEKING_FLAGS)m_seekingFlag);
				}
				
				return iCount;
			}
		}

		public Position ItemAt(uint uiIndex0)
		{
			Position thePosition = null;
			GEOPOSID posID = Api.Pos_GetFirst(MapID, (POS_SEEKING_FLAGS)m_seekingFlag);

			while (posID.IsValid())
			{
				// Example: ItemAt(2) counts down 2→1→0 while stepping, and returns the third
				// position.
				if (uiIndex0 == 0)
				{
					thePosition = new Position(Api, MapID, posID);
					break;
				}
				--uiIndex0;
				posID = Api.Pos_GetNext(MapID, posID, (POS_SEEKING_FLAGS)m_seekingFlag);
			}
			
			// Example with 3 positions: ItemAt(5) ends the loop with uiIndex0 = 2 and throws, but
			// ItemAt(3) ends with 0 and returns null; on an empty map ItemAt(0) also returns null.
			if (thePosition == null && uiIndex0 > 0)
			    throw new InvalidIndexException(MethodInfo.GetCurrentMethod());
			
			return thePosition;
		}
		
		#endregion		
	
		private bool IsSearchFlagMatchPositionFlag(POS_FLAGS posFlags)
		{
			bool iOK = true;

			// Only the OnlyVisible bit is checked: it rejects positions whose flags contain
			// INVISIBLE.
			if ((m_seekingFlag & PositionsFilter.OnlyVisible) == PositionsFilter.OnlyVisible)
					iOK = (posFlags & POS_FLAGS.INVISIBLE) == 0;

			return iOK;
		}
		
		private Position InstantiatePositionIfFilterOK(GEOPOSID posID)
		{
			Position thePosition = null;
			
			if (posID.IsValid())
			{
				// Without a filter, the extra Pos_GetPosition call is skipped.
				if (m_seekingFlag == 0)
				{
					thePosition = new Position(Api, MapID, posID);
				}
				else
				{
					GEOPOSITION thepos = new GEOPOSITION();
					
					// If this read fails, null is returned even though the ID was valid.
					if (Api.Pos_GetPosition(MapID, posID, out thepos))
					{
						if (IsSearchFlagMatchPositionFlag(thepos.posFlags))
							thePosition = new Position(Api, MapID, posID);
					}
				}
			}
				
			return thePosition;
		}
	}
}
