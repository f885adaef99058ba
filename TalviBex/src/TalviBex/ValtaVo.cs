/*
 * Wraps an engine map's visibility tabs, saved positions and classes as .NET objects that forward
 * reads and writes to IXgoApi for one map. The plural types are cursors: GetFirst loads the first
 * matching ID into a current item, GetNext advances from it, Release clears it, and Ready reports
 * whether an item is held. The singular types hold only an ID, so their name and data properties
 * query the engine again on each call.
 */
using System;

namespace TalviBex
{
	[Obsolete("Use ValtaVo.ValtaVo.Resource.VisibilityTabs instead")]
	public class GCTabs : wGCEntitiesEnum
	{
		/// <summary>
		/// Item the cursor stands on. It is null before GetFirst, after Release, or when GetFirst
		/// found nothing; a failed GetNext leaves it on the last item.
		/// </summary>
		private GCTab m_currentTab;
		/// <summary>
		/// Used by GetFirst, GetNext and Count, so changing Filter in the middle of a walk affects
		/// the next GetNext.
		/// </summary>
		private TAB_FLAGS m_seekingFilter;

		public GCTabs(IXgoApi xgoApi, GEOMAP mapID)
			: base(xgoApi, mapID)
		{
			m_currentTab = null;
			m_seekingFilter = TAB_FLAGS.NORMAL;
		}

		override public bool Ready
		{
			get { return (m_currentTab != null); }
		}

		public TAB_FLAGS Filter
		{
			get { return m_seekingFilter; }
			set { m_seekingFilter = value; }
		}

		public override bool GetFirst()
		{
			bool bOk = false;
			GEOTABID tabID = Api.Tabs_GetFirst(MapID, m_seekingFilter);
			if (tabID.IsValid())
			{
				m_currentTab = new GCTab(Api, MapID, tabID);
				bOk = true;
			}
			return bOk;
		}

		public override bool GetNext()
		{
			bool bOk = false;
			// Without a current item there is no ID to continue from, so GetNext returns false
			// until GetFirst succeeds.
			if (Ready)
			{
				GEOTABID tabID = Api.Tabs_GetNext(MapID, m_currentTab.ID, m_seekingFilter);
				if (tabID.IsValid())
				{
					m_currentTab = new GCTab(Api, MapID, tabID);
					bOk = true;
				}
			}
			return bOk;
		}

		public override void Release()
		{
			// Only drops the cursor item; nothing is sent to the engine.
			m_currentTab = null;
		}

		public override object GetCurrentObject()
		{
			return m_currentTab;
		}

		public void Add(string tabName, TAB_FLAGS flags)
		{
			Api.Tabs_Create(MapID, tabName, flags);
		}

		public void Refresh()
		{
			Api.Tabs_Refresh(MapID);
		}

		public GCTab Current
		{
			get
			{
				// The returned ID is wrapped without a validity check, unlike the string indexer.
				GEOTABID tabID = Api.Tabs_GetCurrent(MapID);
				return new GCTab(Api, MapID, tabID);
			}
			set
			{
				Api.Tabs_SetCurrent(MapID, value.ID);
			}
		}

		virtual public UInt32 Count
		{
			get
			{
				UInt32 count = 0;
				// Walks with its own local ID, so counting does not move the cursor; each call
				// costs one engine call per tab.
				for (GEOTABID tabID = Api.Tabs_GetFirst(MapID, m_seekingFilter); tabID.IsValid(); tabID = Api.Tabs_GetNext(MapID, tabID, m_seekingFilter))
					count++;
				return count;
			}
		}

		public GCTab this[GEOTABID iTab]
		{
			// Wraps the given ID as is, with no engine lookup.
			get { return new GCTab(Api, MapID, iTab); }

		}
		public GCTab this[string strTab]
		{
			get
			{
				// An invalid ID means no tab has this name, which yields null.
				GEOTABID tabID = Api.Tabs_GetID(MapID, strTab);
				if (tabID.IsValid())
					return new GCTab(Api, MapID, tabID);
				return null;
			}
		}
	}

	[Obsolete("Use ValtaVo.ValtaVo.Resource.VisibilityTab instead")]
	public class GCTab : wGCBase
	{
		private GEOTABID m_TabID;

		public GCTab(IXgoApi xgoApi, GEOMAP mapID, GEOTABID TabID)
			: base(xgoApi, mapID)
		{
			m_TabID = TabID;
		}

		public void Delete()
		{
			Api.Tabs_Delete(MapID, this.ID);
		}

		public void Record()
		{
			Api.Tabs_Record(MapID, this.ID);
		}
		public GEOTABID ID
		{
			get { return m_TabID; }
		}

		public string Name
		{
			get
			{
				string strName;
				Api.Tabs_GetName(MapID, m_TabID, out strName);
				return strName;
			}
			set
			{
				Api.Tabs_SetName(MapID, m_TabID, value);
			}
		}

		public bool IsVisible
		{
			get { return Api.Tabs_IsVisible(MapID, m_TabID); }
		}
	}

	[Obsolete("Use ValtaVo.ValtaVo.Resources.Positions instead")]
	public class GCPositions : wGCEntitiesEnum
	{
		private GCPosition m_currentPosition;
		private POS_SEEKING_FLAGS m_seekingFlag;

		public GCPositions(IXgoApi xgoApi, GEOMAP mapID)
			: base(xgoApi, mapID)
		{
			m_currentPosition = null;
			m_seekingFlag = POS_SEEKING_FLAGS.NORMAL;
		}

		override public bool Ready
		{
			get { return (m_currentPosition != null); }
		}

		public override bool GetFirst()
		{
			bool bOk = false;
			GEOPOSID posID = Api.Pos_GetFirst(MapID, m_seekingFlag);
			if (posID.IsValid())
			{
				m_currentPosition = new GCPosition(Api, MapID, posID);
				bOk = true;
			}
			return bOk;
		}

		public override bool GetNext()
		{
			bool bOk = false;
			if (Ready)
			{
				GEOPOSID posID = Api.Pos_GetNext(MapID, m_currentPosition.ID, m_seekingFlag);
				if (posID.IsValid())
				{
					m_currentPosition = new GCPosition(Api, MapID, posID);
					bOk = true;
				}
			}
			return bOk;
		}

		public override void Release()
		{
			m_currentPosition = null;
		}

		public override object GetCurrentObject()
		{
			return m_currentPosition;
		}

		public void Add(string PositionName, double dScale, ref GEOPOINT centralPoint, POS_FLAGS flags)
		{
			Api.Pos_Create(MapID, PositionName, dScale, ref centralPoint, flags);
		}

		public POS_SEEKING_FLAGS Filter
		{
			get { return m_seekingFlag; }
			set { m_seekingFlag = value; }
		}

		public GCPosition Current
		{
			get
			{
				GEOPOSITION gPosition = new GEOPOSITION();
				// Null when the engine reports no current position.
				if (this.Api.Pos_GetCurrent(MapID, out gPosition))
				{
					return new GCPosition(Api, MapID, gPosition.posID);
				}
				return null;
			}
			set
			{
				Api.Pos_SetCurrent(MapID, value.ID);
			}
		}

		virtual public UInt32 Count
		{
			get
			{
				UInt32 count = 0;
				for (GEOPOSID posID = Api.Pos_GetFirst(MapID, m_seekingFlag); posID.IsValid(); posID = Api.Pos_GetNext(MapID, posID, m_seekingFlag))
					count++;
				return count;
			}

		}
		public GCPosition this[GEOPOSID iPosition]
		{
			get { return new GCPosition(Api, MapID, iPosition); }

		}
		public GCPosition this[string strPosition]
		{
			get
			{
				GEOPOSID posID = Api.Pos_GetID(MapID, strPosition);
				if (posID.IsValid())
				{
					return new GCPosition(Api, MapID, posID);
				}
				return null;
			}
		}
	}

	[Obsolete("Use ValtaVo.ValtaVo.Resources.Position instead")]
	public class GCPosition : wGCBase
	{
		private GEOPOSID m_PositionID;

		public GCPosition(IXgoApi xgoApi, GEOMAP mapID, GEOPOSID PositionID)
			: base(xgoApi, mapID)
		{
			m_PositionID = PositionID;
		}
		
		public void Delete()
		{
			Api.Pos_Delete(MapID, ID);
		}
		
		public GEOPOSID ID
		{
			get { return m_PositionID; }
		}

		public string Name
		{
			get
			{
				string strName;
				Api.Pos_GetName(MapID, m_PositionID, out strName);
				return strName;
			}
			set
			{
				Api.Pos_SetName(MapID, m_PositionID, value);
			}
		}

		/// <summary>
		/// Each read makes a fresh Pos_GetPosition call.
		/// </summary>
		public GEOPOSITION PositionInfos
		{
			get
			{
				GEOPOSITION posInfo;
				Api.Pos_GetPosition(MapID, m_PositionID, out posInfo);
				return posInfo;
			}
		}

		/// <summary>
		/// Each setter here re-reads the other two values through PositionInfos and sends all three
		/// to Pos_Change, so one assignment costs two engine reads plus the change.
		/// </summary>
		public POS_FLAGS Visibility
		{
			get { return PositionInfos.posFlags; }
			set { Api.Pos_Change(MapID, ID, Scale, CentralPoint, value); }
		}
		public GEOPOINT CentralPoint
		{
			get { return PositionInfos.posPoint; }
			set { Api.Pos_Change(MapID, ID, Scale, value, Visibility); }
		}
		public double Scale
		{
			get { return PositionInfos.posScale; }
			set { Api.Pos_Change(MapID, ID, value, CentralPoint, Visibility); }
		}


	}

	[Obsolete("Use ValtaVo.ValtaVo.GCClass instead")]
	public class GCClass : wGCBase
	{
		private UInt32 m_iClass;

		public GCClass(IXgoApi xgoApi, GEOMAP mapID, UInt32 ClassID)
			: base(xgoApi, mapID)
		{
			m_iClass = ClassID;
		}
		public GCClass(IXgoApi xgoApi, GEOMAP mapID, string strName)
			: base(xgoApi, mapID)
		{
			m_iClass = Api.GetTypeNumber(MapID, strName);
		}
		
		public UInt32 ID { get { return m_iClass; } }

		public string Name
		{
			get { string strName; Api.GetTypeName(MapID, m_iClass, out strName); return strName; }
			// The setter first reads the current name through the getter, then asks the engine to
			// rename from that name to the new value.
			set { Api.ChangeTypeName(MapID, Name, value); }
		}
		
		public GCObjects Objects
		{
			get
			{
				// Packs the class number with a zero second word into the key for a
				// type-and-subtype iterator.
				UInt32 uiClassSubclass = Tools.Win32.MakeLong((ushort)m_iClass, 0);
				return new wGCObjectsFromIt(Api, MapID, ITERATOR_KIND.TYPESUBTYPE, (int)uiClassSubclass);
			}
		}

		public GCSubClasses SubClasses
		{
			get { return new GCSubClasses(Api, MapID, m_iClass); }
		}

		public GCFields Fields
		{
			get { return new GCFields(Api, MapID, m_iClass, 0); }
		}

		public GCVirtualLayers VLayers
		{
			get { return new wGCVLayersFromClass(Api, MapID, ID); }
		}
		public GCVirtualLayers VLayersAssociated
		{
			get { return new wGCVLayersFromAsso(Api, MapID, ID, 0); }
		}
	}

	[Obsolete("Use ValtaVo.ValtaVo.GCClasses instead")]
	public class GCClasses : wGCEntitiesEnum	
	{
		private GCClass m_currentClass;

		public GCClasses(IXgoApi xgoApi, GEOMAP mapID)
			: base(xgoApi, mapID)
		{
			m_currentClass = null;
		}
		override public bool Ready
		{
			get { return (m_currentClass != null); }
		}

		public override bool GetFirst()
		{
			bool bOk = false;
			// Class number 0 marks the end of the list or the absence of a class.
			UInt32 classNumber = Api.GetFirstType(MapID);
			if (classNumber != 0)
			{
				m_currentClass = new GCClass(Api, MapID, classNumber);
				bOk = true;
			}
			return bOk;
		}

		public override bool GetNext()
		{
			bool bOk = false;
			if (Ready)
			{
				UInt32 classNumber = Api.GetNextType(MapID, m_currentClass.ID);
				if (classNumber != 0)
				{
					m_currentClass = new GCClass(Api, MapID, classNumber);
					bOk = true;
				}
			}
			return bOk;
		}

		public override void Release()
		{
			m_currentClass = null;
		}

		public override object GetCurrentObject()
		{
			return m_currentClass;
		}

		virtual public UInt32 Count
		{
			get
			{
				UInt32 count = 0;
				for (UInt32 iClass = Api.GetFirstType(MapID); iClass != 0; iClass = Api.GetNextType(MapID, iClass))
					count++;
				return count;
			}

		}
		public GCClass this[UInt32 iClass]
		{
			get { return new GCClass(Api, MapID, iClass); }

		}
		public GCClass this[string strClass]
		{
			get
			{
				// 0 means no class has this name, which yields null.
				UInt32 iClass = Api.GetTypeNumber(MapID, strClass);
				if (iClass != 0)
					return new GCClass(Api, MapID, iClass);
				return null;
			}
		}

		/// <summary>
		/// Adds only when no class has this name, returning false otherwise. A one-element
		/// GEOADDTSTF array is filled and passed by ref, and success is read back from the xatFlags
		/// the engine writes into it, ADDED meaning the class was created.
		/// </summary>
		public bool Add(string strClass, string strSubClass, GEOMETRY_KIND Kind)
		{
			bool bSuccess = false;
			if (0 == Api.GetTypeNumber(MapID, strClass))
			{
				GEOADDTSTF[] tststfk = new GEOADDTSTF[1];
				{
					tststfk[0].Init();
					tststfk[0].xatSubTypeName = strSubClass;
					tststfk[0].xatTypeName = strClass;
					tststfk[0].xatKind = (int)Kind;
				}

				Api.AddTypeSubTypeFields(MapID, ref tststfk);

				if (tststfk[0].xatFlags == TSTF_ADD_FLAG.ADDED)
					bSuccess = true;
			}
			return bSuccess;
		}
	}
}
