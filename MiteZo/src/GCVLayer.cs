/*
 * Represents virtual layers and walks them in two ways. GCVirtualLayer identifies a layer by its
 * layer and class IDs and looks up its associated class and subclass only when first asked.
 * GCVirtualLayers is the shared enumerator base, whose current layer doubles as the Ready flag.
 * wGCVLayersFromClass steps through a class's subtypes live, resuming from the current layer's ID
 * at each step. wGCVLayersFromAsso instead loads the whole list into an array on GetFirst and
 * steps through it by index.
 */
using System;

namespace MiteZo
{
	public class GCVirtualLayer : wGCBase
	{
		private uint	m_iLayer;
		private uint	m_iClass;
		/// <summary>
		/// Zero acts as "not yet known", so layers built with the two-argument constructor fetch
		/// their association on first access.
		/// </summary>
		private uint	m_iAssociatedClass;
		private uint	m_iAssociatedSubClass;

		public GCVirtualLayer(IXgoApi xgoApi, GEOMAP mapID, uint LayerID, uint classID): base (xgoApi, mapID)
		{
			m_iLayer = LayerID;
			m_iClass = classID;
		}

		public GCVirtualLayer(IXgoApi xgoApi, GEOMAP mapID, uint LayerID, uint classID, uint assoClassID, uint assoSubClassID): base (xgoApi, mapID)
		{
			m_iLayer = LayerID;
			m_iClass = classID;
			m_iAssociatedClass = assoClassID;
			m_iAssociatedSubClass = assoSubClassID;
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
				// VLayer_GetAssociated fills both association fields at once. If it leaves the
				// class at 0, the call is repeated on every access and null is returned.
				if(m_iAssociatedClass == 0)
				{
					Api.VLayer_GetAssociated(MapID, ClassID, ID, out m_iAssociatedClass, out m_iAssociatedSubClass);
				}

				if(m_iAssociatedClass != 0)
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
				// This tests the class field rather than the subclass field. A layer built with a
				// non-zero class and a zero subclass therefore returns null without querying the
				// API.
				if(m_iAssociatedClass == 0)
				{
					Api.VLayer_GetAssociated(MapID, ClassID, ID, out m_iAssociatedClass, out m_iAssociatedSubClass);
				}
				if(m_iAssociatedSubClass != 0)
				{
					return new GCSubClass(Api, MapID, m_iAssociatedClass, m_iAssociatedSubClass);
				}
				return null;
			}
		}

		public String Name
		{
			get
			{
				String strName;
				Api.VLayer_GetName(MapID, m_iClass, m_iLayer, out strName);
				return strName;
			}
		}

	}

	/// <summary>
	/// internal use only
	/// </summary>
	public abstract class GCVirtualLayers : wGCEntitiesEnum
	{
		protected GCVirtualLayer m_currentVLayer;

		public GCVirtualLayers(IXgoApi xgoApi, GEOMAP mapID): base (xgoApi, mapID)
		{
			m_currentVLayer = null;
		}

		public override  bool Ready
		{
			get
			{
				// Ready is true only after GetFirst or GetNext has produced a layer, and false
				// again after Release.
				return (m_currentVLayer == null) ? false : true;
			}
		}

		public override bool GetFirst ()
		{
			return base.GetFirst ();
		}

		public override bool GetNext()
		{
			return base.GetNext();
		}

		public override  void Release()
		{
			m_currentVLayer = null;
		}
		public override  Object GetCurrentObject()
		{
			return (Object) m_currentVLayer;
		}	

		public virtual uint Count
		{
			get
			{
				// The base cannot count. Only subclasses that override Count give a number.
				throw new System.Exception("Can't compute count for this kind of list");
			}
		}
	}

	/// <summary>
	/// internal use only
	/// </summary>
	public class wGCVLayersFromClass : GCVirtualLayers
	{
		private uint m_iClass	= 0;


		public wGCVLayersFromClass(IXgoApi xgoApi, GEOMAP mapID, uint classID): base (xgoApi, mapID)
		{
			m_iClass = classID;
		}

		public override bool GetFirst ()
		{
			bool bRet = false;
			// Subtypes whose kind, queried with the UnitText flag, is UNKNOWN_TEXT are skipped.
			// The first other subtype becomes the layer ID, with m_iClass as its class.
			uint suppClassInfo = Api.GetFirstSubTypeExt(MapID, m_iClass, true);

			while (suppClassInfo != 0 && (int)Api.VLayer_GetKind(MapID, m_iClass, suppClassInfo, (uint)CHOICE_TEXT_FLAG.UnitText)
					== (int) GEOVALUE_KIND.UNKNOWN_TEXT)
			{
				suppClassInfo = Api.GetNextSubTypeExt(MapID, m_iClass, suppClassInfo, true);
			}

			if (suppClassInfo != 0)
			{
				m_currentVLayer = new GCVirtualLayer(Api, MapID, suppClassInfo, m_iClass);
				bRet = true;
			}

			return bRet;
		}

		public override bool GetNext()
		{
			bool bRet = false;

			// The next subtype is found from the current layer's ID, so GetNext returns false
			// until GetFirst has succeeded. At the end of the list the last layer stays current.
			if(this.Ready)
			{
				uint suppClassInfo = Api.GetNextSubTypeExt(MapID, m_iClass, m_currentVLayer.ID, true);

				while  (suppClassInfo != 0  && (int)Api.VLayer_GetKind(MapID, m_iClass, suppClassInfo, (uint) CHOICE_TEXT_FLAG.UnitText)
					== (int) GEOVALUE_KIND.UNKNOWN_TEXT )
				{
					suppClassInfo = Api.GetNextSubTypeExt(MapID, m_iClass, suppClassInfo, true);
				}

				if  (suppClassInfo != 0)
				{
					m_currentVLayer = new GCVirtualLayer(Api, MapID,suppClassInfo, m_iClass);
					bRet = true;
				}
			}
			return bRet;
		}

		public override uint Count
		{
			get
			{
				uint iCount = 0;
				uint suppClassInfo = Api.GetFirstSubTypeExt(MapID, m_iClass, true);
				// Count repeats the same filtered walk as GetFirst/GetNext but uses locals, so it
				// does not move the enumeration.
				while(suppClassInfo != 0)
				{
					if((int)Api.VLayer_GetKind(MapID, m_iClass, suppClassInfo, (uint) CHOICE_TEXT_FLAG.UnitText) != (int) GEOVALUE_KIND.UNKNOWN_TEXT)
					{
						++iCount;
					}
					suppClassInfo = Api.GetNextSubTypeExt(MapID,m_iClass, suppClassInfo, true);
				}
				
				return iCount;
			}
		}
	}

	/// <summary>
	/// internal use only
	/// </summary>
	public class wGCVLayersFromAsso : GCVirtualLayers
	{
		private uint m_iAssociatedClass;
		private uint m_iAssociatedSubClass;

		/// <summary>
		/// Position in m_VLayerInfos of the current layer.
		/// </summary>
		private int m_iCurrIndex;

		/// <summary>
		/// The list is loaded by GetFirst and dropped by Release or by stepping past the end.
		/// </summary>
		private GEOTYPESUBTYPE[] m_VLayerInfos;


		public wGCVLayersFromAsso(IXgoApi xgoApi, GEOMAP mapID, uint assoClassID, uint assoSubClassID): base (xgoApi, mapID)
		{
			m_iAssociatedClass    = assoClassID;
			m_iAssociatedSubClass = assoSubClassID;
			m_iCurrIndex		= 0;
			m_VLayerInfos		= null;
		}

		public override  void Release()
		{
			m_currentVLayer = null;
			m_iCurrIndex    = 0;
			m_VLayerInfos   = null;
		}

		public override bool GetFirst()
		{
			bool bRet = false;

			m_VLayerInfos   = null;
			m_currentVLayer = null;

			// Each entry's SubType becomes the layer ID and its Type the class ID. A first entry
			// with Type 0 makes GetFirst return false.
			Api.VLayer_Get(MapID, m_iAssociatedClass, m_iAssociatedSubClass, out m_VLayerInfos);
			
			if(m_VLayerInfos.GetLength(0) != 0)
			{
				m_iCurrIndex = 0;
				if(m_VLayerInfos[0].Type != 0)
				{
					m_currentVLayer = new GCVirtualLayer(Api, MapID, m_VLayerInfos[0].SubType, m_VLayerInfos[0].Type);
					bRet = true;
				}
			}
			return bRet;
		}

		public override bool GetNext()
		{
			bool bRet = false;
			// The index advances before any check. With 3 entries, GetFirst sits at 0, two GetNext
			// calls reach 1 and 2, and a third reaches 3, returns false and releases the list.
			m_iCurrIndex++;			
			if(this.Ready)
			{
				if(m_VLayerInfos.GetLength(0) != 0 
				    && m_VLayerInfos.GetLength(0) > m_iCurrIndex)
				{
					// An entry with Type 0 returns false but keeps the previous layer current.
					if(m_VLayerInfos[m_iCurrIndex].Type != 0)					{
						m_currentVLayer = new GCVirtualLayer(Api, MapID, m_VLayerInfos[m_iCurrIndex].SubType, m_VLayerInfos[m_iCurrIndex].Type);
						bRet = true;
					}
				}
			}
			// Past the last entry the cached array is dropped; a further GetNext then finds no
			// array and returns false.
			if(m_VLayerInfos != null && m_VLayerInfos.GetLength(0) == m_iCurrIndex)
			{
				// release useless structures
				this.Release();
			}

			return bRet;
		}

		public override uint Count
		{
			get
			{
				// Loads the list into a local array, so calling Count during an enumeration leaves
				// it untouched.
				GEOTYPESUBTYPE[] vLayerInfos;
				Api.VLayer_Get(MapID, m_iAssociatedClass, m_iAssociatedSubClass, out vLayerInfos);
				// This counts every entry, including Type 0 entries that GetFirst and GetNext do
				// not return.
				uint iCount = (uint)vLayerInfos.GetLength(0);
				return iCount;
			}
		}
	}
}
