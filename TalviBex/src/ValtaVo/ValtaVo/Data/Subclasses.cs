using System;
using System.Collections;
using System.Collections.Generic;
using TalviBex;

namespace ValtaVo.ValtaVo.Data
{
	/// <summary>
	/// .Net class to manage subclasses and virtual layers for a given class. Can be considered as a container for Subclass instances as it presents methods for adding, removing, getting, enumerating subclasses. Instances are created by calling Class.Subclasses property.
	/// </summary>
	public class Subclasses: MapDependent, 
											 IStringKeyCollectionR		<Subclass>,
											 INumericKeyCollectionR		<Subclass>,
											 IEnumerable				<Subclass>,
											 IEnumerable
	{
		/// <summary>
		/// Flags are combined with bitwise OR; a value of zero is rejected by the Filter setter,
		/// and MoveNext treats zero as Subclasses only.
		/// </summary>
		[Flags]
		public enum EnumFilter
		{
			Subclasses		= 0x01,
			VirtualLayers	= 0x02
		}

		/// <summary>
		/// Only the low 16 bits reach the engine when a subclass is added, because AddSubclass
		/// casts this ID to ushort.
		/// </summary>
		private uint m_uiClassID;
	
		private EnumFilter m_enumFilter = EnumFilter.Subclasses | EnumFilter.VirtualLayers;

		internal Subclasses( IXgoApi xgoApi, GEOMAP mapID, uint classID) :base( xgoApi, mapID)
		{
			m_uiClassID = classID;

			m_enumFilter = EnumFilter.Subclasses | EnumFilter.VirtualLayers;
		}

		internal Subclasses
		(
			IXgoApi			xgoApi,
			GEOMAP			mapID,
			uint			classID,
			EnumFilter		enumFilter
		)
		:base( xgoApi, mapID)
		{
			m_uiClassID = classID;

			m_enumFilter = enumFilter;
		}



		/// <summary>
		/// Adds a subclass to the class.
		/// </summary>
		/// <param name="strSubClass">Name of the subclass.</param>
		/// <param name="subclassKind">Subclass' kind.</param>
		/// <returns>Subclass id, 0 if an error occurred.</returns>
		public uint AddSubclass( string strSubClass, Subclass.SubclassKind subclassKind)
		{
			// Zero is returned when the name already exists, and also when the engine does not
			// report the ADDED flag.
			uint uiSubclassAdded = 0;

			// Contains looks the name up through the class name, so a name that matches an
			// existing virtual layer also blocks the add.
			if( !Contains( strSubClass))
			{
				GEOADDTSTF[] geoADDTSTF = new GEOADDTSTF[1];

				// Init is called before the fields are set, so any member not assigned here keeps
				// its initialised value.
				geoADDTSTF[0].Init();

				geoADDTSTF[0].xatType		= (ushort)m_uiClassID;
				geoADDTSTF[0].xatSubTypeName= strSubClass;
				geoADDTSTF[0].xatKind		= (int) subclassKind;

				// The array is passed by ref, and the engine writes the outcome back into xatFlags
				// and xatSubType.
				Api.AddTypeSubTypeFields( MapID, ref geoADDTSTF);

				if( geoADDTSTF[0].xatFlags == TSTF_ADD_FLAG.ADDED )
				{
					uiSubclassAdded = (uint)geoADDTSTF[0].xatSubType;
				}
			}

			return uiSubclassAdded;
		}

		/// <summary>
		/// Adds a virtual layer to a class
		/// </summary>
		/// <param name="strLayerName">Name of the layer</param>
		/// <param name="layerKind">Virtual layer's kind</param>
		/// <param name="uiAssociatedClassID">Associated ValtaVo class id</param>
		/// <param name="uiAssociatedSubclassID">Associated ValtaVo subclass id</param>
		/// <returns>Layer id, 0 if an error occurred</returns>
		public uint AddLayer
		(
			String							strLayerName,
			VirtualLayer.LayerKind			layerKind,
			uint							uiAssociatedClassID,
			uint							uiAssociatedSubclassID
		)
		{
			uint iLayerID = 0;

			// An associated class of zero or an empty layer name skips the engine call and returns
			// 0; a null name is not caught here and is passed on.
			if( uiAssociatedClassID != 0 && strLayerName != "")
			{	
				iLayerID = Api.VLayer_Add( MapID, m_uiClassID, strLayerName, (uint)layerKind, uiAssociatedClassID, uiAssociatedSubclassID);
			}

			return iLayerID;
		}

		/// <summary>
		/// Overload
		/// </summary>
		public uint AddLayer
		(
			String							strLayerName,
			uint							uiLayerKind,
			uint							uiAssociatedClassID,
			uint							uiAssociatedSubclassID
		)
		{
			uint iLayerID = 0;

			// Same guard as the typed overload, for callers that hold the layer kind as a raw
			// number.
			if( uiAssociatedClassID != 0 && strLayerName != "")
			{	
				iLayerID = Api.VLayer_Add( MapID, m_uiClassID, strLayerName, uiLayerKind, uiAssociatedClassID, uiAssociatedSubclassID);
			}

			return iLayerID;
		}

		/// <summary>
		/// NEW. Provides subclass filtering when enumerating the collection. Using Subclasses EnumFilter enumerator, subclasses only, layer only or both (Subclasses | VirtualLayers) may be enumerated
		/// </summary>
		public EnumFilter Filter
		{
			get
			{
				return m_enumFilter;
			}
			set
			{
				// Zero would make enumeration yield nothing, so it is rejected here rather than
				// silently accepted.
				if( value != 0)
				{
					m_enumFilter = value;
				}
				else
				{
					throw new InvalidParameterException( System.Reflection.MethodBase.GetCurrentMethod());
				}
			}
		}

		/// <summary>
		/// Indexed accessor to the class' subclasses/virtual layers. Getter only. For modifying subclass attributes, use s't AddSubTypeFields or TypeSubTypeExt functions and recreate the ValtaVo.NET reminder class. 
		/// </summary>
		/// <param name="strSubclassName">Name of the subclass or virtual layer to retrieve</param>
		public Subclass this[ string strSubclassName]
		{
			get
			{
				Subclass subclass = null;

				string strClassName = "";

				// Name lookup needs the class name; if that cannot be read, the indexer returns
				// null rather than throwing.
				if( Api.GetTypeName( MapID, m_uiClassID, out strClassName) != 0)
				{
					uint uiSubclassID = Api.GetSubTypeNumber( MapID, strClassName, strSubclassName);

					// A subclass number of 0 means the name was not found, and null is returned.
					if( uiSubclassID != 0)
					{
						subclass = new Subclass( Api, MapID, m_uiClassID, uiSubclassID);
					}
				}

				return subclass;
			}	
		}

		/// <summary>
		/// Returns whether a subclass or virtual layer with the specified name exists
		/// </summary>
		/// <param name="strSubclassName">Name of the subclass or virtual layer to find</param>
		/// <returns></returns>
		public bool Contains( string strSubclassName)
		{
			bool bContains = false;

			// get class name
			string strClassName = "";

			// Get the class name to look for the subclass id
			if( Api.GetTypeName( MapID, m_uiClassID, out strClassName) != 0)
			{
				uint uiSubclassID = Api.GetSubTypeNumber( MapID, strClassName, strSubclassName);

				// Success
				bContains = (uiSubclassID != 0);
			}

			return bContains;
		}

		/// <summary>
		/// Indexed accessor to the class' subclasses/virtual layers. Getter only. For modifying subclass attributes, use s't AddSubTypeFields or TypeSubTypeExt functions and recreate the ValtaVo.NET reminder class. 
		/// </summary>
		/// <param name="uiSubclassID">Id of the subclass to retrieve</param>
		public Subclass this[ uint uiSubclassID]
		{
			get
			{
				Subclass subclass = null;

				// A kind of 0 means the ID is not valid for this class, and null is returned.
				if( Api.GetSubTypeKind( MapID, m_uiClassID, uiSubclassID) != 0)
				{
					subclass = new Subclass( Api, MapID, m_uiClassID, uiSubclassID);
				}

				return subclass;
			}
		}

		/// <summary>
		/// Returns whether a subclass or virtual layer with the specified id exists
		/// </summary>
		/// <param name="uiSubclassID">Id of the subclass or virtual layer to find</param>
		/// <returns></returns>
		public bool Contains( uint uiSubclassID)
		{
			bool bContains = false;

			bContains = (Api.GetSubTypeKind( MapID, m_uiClassID, uiSubclassID) != 0);

			return bContains;
		}

		IEnumerator<Subclass> IEnumerable<Subclass>.GetEnumerator()
		{
			return new IntlSubclassesEnumerator( this);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return new IntlSubclassesEnumerator( this);
		}

		/// <summary>
		/// The cursor is the current subclass ID, and 0 means "before the first item" as well as
		/// "finished". Because of that, calling MoveNext after the end starts over from the first
		/// item.
		/// </summary>
		private class IntlSubclassesEnumerator: IEnumerator<Subclass>
		{
			private Subclasses						m_subclasses;
			private uint							m_uiEnumSubclassID;

			#region Internal constructors

			internal IntlSubclassesEnumerator( Subclasses subclasses)
			{
				m_subclasses = subclasses;
			}

			#endregion

			Subclass IEnumerator<Subclass>.Current
			{
				get
				{
					Subclass subclass = null;

					// Current is null before the first MoveNext and after the end is reached.
					if( m_uiEnumSubclassID != 0)
					{
						subclass = new Subclass( m_subclasses.Api, m_subclasses.MapID, m_subclasses.m_uiClassID, m_uiEnumSubclassID);
					}

					return subclass;
				}
			}

			void IDisposable.Dispose()
			{
				m_uiEnumSubclassID = 0;
			}

			object IEnumerator.Current
			{
				get
				{
					return ((IEnumerator<Subclass>)this).Current;
				}
			}

			bool IEnumerator.MoveNext()
			{
				// The filter is read on every step, so changing Filter while enumerating takes
				// effect at the next MoveNext.
				bool bKeepSubclasses	= ( (m_subclasses.Filter & EnumFilter.Subclasses)		!= 0);
				bool bKeepLayers		= ( (m_subclasses.Filter & EnumFilter.VirtualLayers)	!= 0);
				// This guard keeps enumeration from matching nothing if both flags are clear.
				if( !bKeepSubclasses && !bKeepLayers)
				{
					bKeepSubclasses = true;
				}

				// The first call starts from GetFirstSubTypeExt; later calls continue from the
				// last ID returned.
				if( m_uiEnumSubclassID == 0)
				{
					m_uiEnumSubclassID = m_subclasses.Api.GetFirstSubTypeExt( m_subclasses.MapID, m_subclasses.m_uiClassID, true);

					m_uiEnumSubclassID = m_subclasses.ApplyMoveNextFilter( m_uiEnumSubclassID, bKeepSubclasses, bKeepLayers);
				}
				else
				{
					m_uiEnumSubclassID = m_subclasses.Api.GetNextSubTypeExt( m_subclasses.MapID, m_subclasses.m_uiClassID, m_uiEnumSubclassID, true);

					m_uiEnumSubclassID = m_subclasses.ApplyMoveNextFilter( m_uiEnumSubclassID, bKeepSubclasses, bKeepLayers);
				}

				return m_uiEnumSubclassID != 0;
			}

			void IEnumerator.Reset()
			{
				m_uiEnumSubclassID = 0;
			}
		}

		/// <summary>
		/// Kinds 1 to 4 count as subclasses, kinds above 4 are virtual layers, and kind 0 is
		/// invalid; see the comment below.
		/// </summary>
		private bool IsSubclass( uint uiSubclass)
		{
			uint kind = Api.GetSubTypeKind( MapID, m_uiClassID, uiSubclass);

			// A kind 0 means an invalid object, a kind above 4 means a virtual layer, we return false for those cases
			return (kind > 0 && kind <= 4);
		}

		/// <summary>
		/// Returns the given ID if it passes the filter, otherwise walks forward to the next one
		/// that does; 0 means no match remains. An invalid ID (kind 0) is treated as a layer.
		/// </summary>
		internal uint ApplyMoveNextFilter( uint uiEnumSubclassID, bool bKeepSubclass, bool bKeepLayers)
		{
			uint uiCurrentEnum = uiEnumSubclassID;

			// Enumerate until we reach a valid subclass or if there are no more valid subclass or virtual layers
			while( uiCurrentEnum != 0)
			{
				bool bIsSubclass = IsSubclass( uiCurrentEnum);

				if( (bIsSubclass && bKeepSubclass) || (!bIsSubclass && bKeepLayers))
				{
					break;
				}

				uiCurrentEnum = Api.GetNextSubTypeExt( MapID, m_uiClassID, uiCurrentEnum, true);
			}

			return uiCurrentEnum;
		}
	}
}
