/*
 * Models measurement units for distance, area and angle. Each Unit holds an ID, name, symbol and a
 * ratio to a reference unit, and converts values by scaling to the reference and back. The three
 * list classes fill a shared UnitsList by walking the engine's first/next unit calls until an ID
 * of 0. UnitsList then looks units up by ID, symbol or position.
 */
using System;
using System.Collections.Generic;
using TalviBex;

namespace ValtaVo.ValtaVo.Conversions
{
	public class Unit
	{
		private int m_iID;
		private Kind m_unitKind;
		private string m_strName = "";
		private string m_strSymbol = "";
		private double m_dRatioToReference = 1;
		
		internal Unit(Kind unitKind, int iID, string strSymbol, string strName, double dRatio)
		{
			m_unitKind = unitKind;
			m_iID = iID;
			m_strName = strName;
			m_strSymbol = strSymbol;
			m_dRatioToReference = dRatio;
		}

		internal Unit(Kind unitKind, GEOUNITINFO unitInfo)
		{
			m_unitKind = unitKind;
			m_iID = unitInfo.uiNumber;
			m_strName = unitInfo.uiUnit;
			m_strSymbol = unitInfo.uiSymbol;
			// The ratio to the reference comes from the engine's uiMeter field.
			m_dRatioToReference = unitInfo.uiMeter;
		}
		
		
		/// <summary>
		/// Returns the unique identifier of the unit
		/// </summary>
		public int ID { get { return m_iID; } }
		/// <summary>
		/// Returns the symbole of the unit
		/// </summary>
		public string Symbol { get { return m_strSymbol; } }
		/// <summary>
		/// Returns the unit's name
		/// </summary>
		public string Name { get { return m_strName; } }
		/// <summary>
		/// Returns the ratio of this unit to its reference unit unit
		/// </summary>
		public double RatioToReferenceUnit { get { return m_dRatioToReference; } }
		
		/// <summary>
		/// Multiplies by this unit's ratio, then divides by the target's: with ratios 1000 and 1,
		/// 2.5 becomes 2500. Units of a different Kind throw InvalidOperationException.
		/// </summary>
		public double ToUnit(double dValue, Unit destUnit)
		{
			if (m_unitKind == destUnit.m_unitKind)
			{
				dValue *= m_dRatioToReference;
				dValue /= destUnit.m_dRatioToReference;
				return dValue;
			}
			else
				throw new System.InvalidOperationException("Cannot convert '" + this.m_unitKind.ToString() + "' to '" + destUnit.m_unitKind.ToString() + "'");
				
			
		}

		/// <summary>
		/// Same arithmetic as ToUnit on raw ratios, with no Kind check.
		/// </summary>
		internal static double UnitToUnit(double dValue, double dUnitSrcRatio, double dUnitDstRatio)
		{
			dValue *= dUnitSrcRatio;
			dValue /= dUnitDstRatio;
			return dValue;
		}

		public enum Kind : int
		{
			Distance = 0,
			Area = 1,
			Angle = 2
		}
	}
	
	public class UnitsList : XgoApiDependent,
		 System.Collections.Generic.IEnumerable<Unit>,
		 ISignedNumericKeyCollectionR<Unit>,
		 IStringKeyCollectionR<Unit>,
		 IIndexableCollection<Unit>
	{
		/// <summary>
		/// Filled by the derived constructors in the engine's enumeration order.
		/// </summary>
		internal System.Collections.Generic.List<Unit> m_lstUnits = new List<Unit>();
		
		internal UnitsList(IXgoApi api)
			: base(api)
		{ }
		System.Collections.Generic.IEnumerator<Unit> System.Collections.Generic.IEnumerable<Unit>.GetEnumerator()
		{
			return m_lstUnits.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return m_lstUnits.GetEnumerator();
		}
		
		/// <summary>
		/// Indexer, returns the unit with this ID
		/// </summary>
		public Unit this[int iID]
		{
			// Linear search where the first unit with a matching ID wins; returns null if none
			// matches.
			get
			{
				Unit item = null;
				foreach (Unit unit in m_lstUnits)
				{
					if (unit.ID == iID)
					{
						item = unit;
						break;
					}
				}
				return item;
			}
		}
		
		/// <summary>
		/// Returns true if this list contains ans item with this ID
		/// </summary>
		public bool Contains(int iID)
		{
			// Built on the indexer, so it also scans the whole list when nothing matches.
			return (null != this[iID]);
		}
		
		/// <summary>
		/// Indexer, returns the unit with this symbol
		/// </summary>
		public Unit this[string strSymbol]
		{
			// Case-sensitive ordinal comparison; the first matching symbol wins, and null comes
			// back if none matches.
			get
			{
				Unit item = null;
				foreach (Unit unit in m_lstUnits)
				{
					if (unit.Symbol == strSymbol)
					{
						item = unit;
						break;
					}
				}
				return item;
			}
		}
		/// <summary>
		/// Returns true if this list contains ans item with this symbol
		/// </summary>
		public bool Contains(string strSymbol)
		{
			return (null != this[strSymbol]);
		}

		/// <summary>
		/// Returns the number of items
		/// </summary>
		public uint Count
		{
			get { return (uint)m_lstUnits.Count; }
		}

		/// <summary>
		/// Indexes from 0. An index at or beyond Count throws InvalidIndexException instead of
		/// returning null.
		/// </summary>
		Unit IIndexableCollection<Unit>.ItemAt(uint uiIndex0)
		{
			if (uiIndex0 < Count)
			{
				Unit unit = null;
				if (uiIndex0 < Count)
				{
					unit = m_lstUnits[(int)uiIndex0];
				}
				return unit;
			}
			else
				throw new InvalidIndexException(System.Reflection.MethodInfo.GetCurrentMethod());
		}
	}
	public class DistanceUnits : UnitsList
	{
		public enum DistanceUnit : int
		{
			Angstrom = 1,
			Nanometer,
			Micron,
			Millimeter,
			Centimeter,
			Meter,
			Inch,
			Decimeter,
			Foot,
			Yards,
			Decameter,
			Kilometer,
			Mile,
			NauticalMile,
			Ken,
			Shaku,
			Sun
		}
		internal DistanceUnits(IXgoApi api)
			: base(api)
		{
			GEOUNITINFO unitInfo = new GEOUNITINFO();
			// Each GetNextUnit call continues from the previous ID and refills unitInfo, and an ID
			// of 0 ends the loop, so an engine with no units leaves the list empty.
			for ( int iUnit = api.GetFirstUnit(out unitInfo); iUnit != 0; iUnit = api.GetNextUnit(out unitInfo, iUnit))
			{
				m_lstUnits.Add(new Unit(Unit.Kind.Distance, unitInfo));
			}
		}
	}

	public class AreaUnits : UnitsList
	{
		public enum AreaUnit : int
		{
			Millimeter = 1,
			Centimeter,
			Decimeter,
			Meter,
			Are,
			Decameter,
			Hectare,
			Kilometer,
			Inch,
			Foot,
			Yard,
			Acres,
			Mile,
			Tsubo
		}
		
		internal AreaUnits(IXgoApi api)
			: base(api)
		{
			GEOUNITINFO unitInfo = new GEOUNITINFO();
			// Same first/next walk, over the engine's square units.
			for ( int iUnit = Api.GetFirstSquareUnit(out unitInfo); iUnit != 0; iUnit = Api.GetNextSquareUnit(out unitInfo, iUnit))
			{
				m_lstUnits.Add(new Unit(Unit.Kind.Area, unitInfo));
			}
		}
	}

	public class AngleUnits : UnitsList
	{
		public enum AngleUnit : int
		{
			DecimalDegree = 1,
			Radian,
			Grade
		}
		internal AngleUnits(IXgoApi api)
			: base(api)
		{
			GEOUNITINFO unitInfo = new GEOUNITINFO();
			// Same first/next walk, over the engine's angle units.
			for ( int iUnit = Api.GetFirstAngleUnit(out unitInfo); iUnit != 0; iUnit = Api.GetNextAngleUnit(out unitInfo, iUnit))
			{
				m_lstUnits.Add(new Unit(Unit.Kind.Angle, unitInfo));
			}
		}
	}
}
