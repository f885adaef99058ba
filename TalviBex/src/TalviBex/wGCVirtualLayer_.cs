/*
 * Models the virtual layers of a map class and enumerates them through the API. GCVirtualLayer
 * holds a layer id and class id, and fetches its associated class and subclass on demand.
 * GCVirtualLayers keeps the current layer, and Ready is true while one is held.
 * wGCVLayersFromClass walks the class's subtypes and skips those whose layer kind is 0.
 * wGCVLayersFromAsso walks a list of layers loaded for an associated class/subclass pair. GetFirst
 * must run before GetNext, because GetNext resumes from the current layer.
 */
using System;

namespace TalviBex
{
	/// <summary>
	/// Summary description for GCVirtualLayer.
	/// </summary>
    [Obsolete("Use ValtaVo.ValtaVo.Data.VirtualLayer instead")]
    public class GCVirtualLayer : wGCBase
	{
		private uint m_iLayer;
		private uint m_iClass;

		/// <summary>
		/// These stay 0 unless the second constructor sets them or the API lookup fills them; 0
		/// means not yet known.
		/// </summary>
		private uint m_iAssociatedClass;
		private uint m_iAssociatedSubClass;

		public GCVirtualLayer( IXgoApi xgoApi, GEOMAP mapID, uint LayerID, uint classID) : base( xgoApi, mapID)
		{
			m_iLayer			= LayerID;
			m_iClass			= classID;
		}
		
		public GCVirtualLayer( IXgoApi xgoApi, GEOMAP mapID, uint LayerID, uint classID, uint assoClassID, uint assoSubClassID) : base( xgoApi, mapID)
		{
			m_iLayer				= LayerID;
			m_iClass				= classID;
			m_iAssociatedClass		= assoClassID;
			m_iAssociatedSubClass	= assoSubClassID;
		}

		public uint ID
		{
			get
			{									
				return m_iLayer;
			}

		}

		public uint ClassID
		{
			get
			{									
				return m_iClass;
			}

		}
		public GCClass AssociatedClass
		{
			get
			{
				// The lookup runs only while the class id is 0, so a layer with no associated
				// class queries the API again on every read. Both out values overwrite the fields.
				if (m_iAssociatedClass == 0)
				{
					Api.VLayer_GetAssociated(MapID, ClassID, ID, out m_iAssociatedClass, out m_iAssociatedSubClass);
				
				}

				if (m_iAssociatedClass != 0)
				{
					return new GCClass(Api, MapID, m_iAssociatedClass);
				}
				return null;
			}
		}

		public GCSubClass AssociatedSubClass
		{
			get
			{
				// This tests the class id, not the subclass id, so a loaded association whose
				// subclass is 0 is not fetched again and returns null.
				if (m_iAssociatedClass == 0)
				{
					Api.VLayer_GetAssociated(MapID, ClassID, ID, out m_iAssociatedClass, out m_iAssociatedSubClass);
				}

				if (m_iAssociatedSubClass != 0)
				{
					return new GCSubClass(Api, MapID, m_iAssociatedClass, m_iAssociatedSubClass);
				}
				return null;
			}
		}

		public string Name
		{
			get
			{
				string strLayerName;
				// The name is not cached; each read asks the API.
				Api.VLayer_GetName(MapID, m_iClass, m_iLayer, out strLayerName);
				return strLayerName;
			}
		}
	}

    [Obsolete]
	public abstract class GCVirtualLayers : wGCEntitiesEnum
	{
		protected GCVirtualLayer m_currentVLayer;

		public GCVirtualLayers(IXgoApi xgoApi, GEOMAP mapID) : base( xgoApi, mapID) 
		{
			m_currentVLayer = null;
		}

		#region wGCEntitiesEnumerator overrides

		public override bool Ready
		{
			get
			{
				return (m_currentVLayer != null);
			}
		}

		public override bool GetFirst() 
		{
				return base.GetFirst();
		}
		
		public override bool GetNext() 
		{
				return base.GetNext();
		}

		public override void Release() 
		{
			m_currentVLayer = null;
		}

		public override object GetCurrentObject() 
		{
			return m_currentVLayer;
		}

		public virtual uint Count
		{
			get
			{
				// The base list cannot count itself; the derived lists override this.
				throw new Exception("Can't compute count for this kind of list");
			}
		}

		#endregion
	}

    [Obsolete]
	public class wGCVLayersFromClass : GCVirtualLayers
	{
		private uint m_iClass;

		public wGCVLayersFromClass( IXgoApi xgoApi, GEOMAP mapID, uint classID) : base( xgoApi, mapID)
		{
			m_iClass = classID;
		}

		#region wGCEntitiesEnumerator overrides

		public override bool GetFirst()
		{
			bool bFound = false;
			uint IDSubClass = Api.GetFirstSubTypeExt(  MapID, m_iClass, true);
			// Subtypes whose VLayer_GetKind result (last argument 1) is 0 are skipped. The first
			// nonzero one becomes the current layer, using the subtype id as the layer id.
			while ( IDSubClass != 0 && (int)Api.VLayer_GetKind( MapID, m_iClass, IDSubClass, (uint)1 ) == 0)
			{
				IDSubClass = Api.GetNextSubTypeExt(  MapID, m_iClass, IDSubClass, true);
			}
			if( IDSubClass != 0)
			{
				m_currentVLayer = new GCVirtualLayer( Api, MapID, IDSubClass,  m_iClass);
				bFound = true;
			}
			return bFound;
		}

		public override bool GetNext()
		{
			bool bFound = false;

			// Without a current layer there is nothing to resume from. On a failed step the last
			// layer is kept, so Ready stays true.
			if( Ready)
			{
				uint IDSubClass = Api.GetNextSubTypeExt(  MapID, m_iClass, m_currentVLayer.ID, true);
				while ( IDSubClass != 0 && (int)Api.VLayer_GetKind( MapID, m_iClass, IDSubClass, (uint)1 ) == 0)
				{
					IDSubClass = Api.GetNextSubTypeExt(  MapID, m_iClass, IDSubClass, true);
				}
				if( IDSubClass != 0)
				{
					m_currentVLayer = new GCVirtualLayer( Api, MapID, IDSubClass,  m_iClass);
					bFound = true;
				}
			}
			return bFound;
		}

		public override uint Count
		{
			get
			{
				// The whole subtype list is walked apart from any enumeration in progress. It
				// counts the same subtypes that GetFirst and GetNext accept.
				uint iNbLayer = 0;
				uint IDSubClass = Api.GetFirstSubTypeExt(  MapID, m_iClass, true);
				while ( IDSubClass != 0)
				{
					if ( (int)Api.VLayer_GetKind( MapID, m_iClass, IDSubClass, (uint)1 ) != 0)
						iNbLayer ++;
					IDSubClass = Api.GetNextSubTypeExt(  MapID, m_iClass, IDSubClass, true);
				}
				return iNbLayer;
			}
		}


		#endregion
	}

    [Obsolete("Use ValtaVo.ValtaVo.Data.VirtualLayer instead")]
    public class wGCVLayersFromAsso : GCVirtualLayers
	{
		private uint m_iAssociatedClass;
		private uint m_iAssociatedSubClass;

		/// <summary>
		/// This is the position in m_VLayerInfos of the current layer.
		/// </summary>
		private int m_iCurrIndex;
		private GEOTYPESUBTYPE[] m_VLayerInfos;

		public wGCVLayersFromAsso(IXgoApi xgoApi,  GEOMAP mapID, uint assoClassID, uint assoSubClassID) : base( xgoApi, mapID )
		{
			m_iAssociatedClass		= assoClassID;
			m_iAssociatedSubClass	= assoSubClassID;

			m_iCurrIndex = 0;
			m_VLayerInfos = null;
		}


		#region wGCEntitiesEnumerator overrides

		public override void Release() 
		{
			m_currentVLayer = null;

			m_iCurrIndex = 0;
			m_VLayerInfos = null;
		}

		public override bool GetFirst()
		{
			bool bFound = false;
			m_VLayerInfos = null;

			m_currentVLayer = null;
			
			// The list is reloaded on every GetFirst. If entry 0 has Type 0, enumeration ends at
			// once, even when later entries are valid.
			Api.VLayer_Get( MapID, m_iAssociatedClass, m_iAssociatedSubClass, out m_VLayerInfos);
			if( m_VLayerInfos.GetLength(0) != 0)
			{
				m_iCurrIndex = 0;
				if( m_VLayerInfos[0].Type != 0)
				{	
					m_currentVLayer = new GCVirtualLayer( Api, MapID, m_VLayerInfos[0].SubType, m_VLayerInfos[0].Type );
					bFound = true;
				}
			}
			return bFound;
		}


		public override bool GetNext()
		{
			bool bFound = false;

			// The index moves before it is checked. With two entries, GetFirst sets it to 0 and
			// the next GetNext yields entry 1. The GetNext after that sees index 2 with no entry
			// there. Since 2 equals the length, Release clears the list and the layer, and Ready
			// becomes false.
			m_iCurrIndex ++;

			if( Ready && m_VLayerInfos.GetLength(0) != 0)
			{
				if( m_VLayerInfos.GetLength(0) > m_iCurrIndex && m_VLayerInfos[m_iCurrIndex].Type != 0 )
				{
					m_currentVLayer = new GCVirtualLayer( Api, MapID, m_VLayerInfos[ m_iCurrIndex].SubType, m_VLayerInfos[ m_iCurrIndex].Type );
					bFound = true;
				}
			}

			if (m_VLayerInfos != null && m_VLayerInfos.GetLength(0) == m_iCurrIndex)
			{
				Release(); 
			}

			return bFound;
		}

		public override uint Count
		{
			get
			{
				uint count;

				// This loads the list into a local array, so an enumeration in progress goes on.
				GEOTYPESUBTYPE[] vLayerInfos;
				Api.VLayer_Get( MapID, m_iAssociatedClass, m_iAssociatedSubClass, out vLayerInfos);

				// This is the raw entry count, including entries with Type 0 that would stop
				// GetFirst or GetNext.
				count = (uint)vLayerInfos.GetLength(0);

				return count;
			}
		}
		#endregion

	}
}
