using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ValtaVo.SmartIti
{
	/// <summary>
	/// class Session
	/// This class handle calculation session
	/// A session is used to calculate one or more routes or isochrons with the same settings
	/// </summary>
	public class Session : IDisposable
	{
		//attributes
		private Graph m_graph;					//Reference to the network in which calculations have to be done  (Session owner graph)
		/// <summary>
		/// Zero means no native session. Dispose frees only a nonzero pointer and then sets it back
		/// to zero, so a second Dispose call, such as the one from the finalizer, does not free it
		/// again.
		/// </summary>
		private IntPtr m_ptrSession = (IntPtr)0; //Wrapped session
		/// <summary>
		/// This value reaches native code only through SetReferencePointer in
		/// RegisterEventHandlers, so set EventExtraData before calling that method.
		/// </summary>
		private UIntPtr m_ptrEventExtraData= (UIntPtr)0;  //IntPtr for the NET client

		[DllImport("SmartRouting.dll", EntryPoint = "SmartIti_Session_SetLinkCostFunc")]
		[return: MarshalAs(UnmanagedType.I4)]
		static extern int SmartIti_Session_SetLinkCostFunc(	IntPtr session,
															[In, MarshalAs(UnmanagedType.FunctionPtr)] GetLinkCostDelegateInternal pLinkCost);

		[DllImport("SmartRouting.dll", EntryPoint = "SmartIti_Session_SetReachLinkFunc")]
		[return: MarshalAs(UnmanagedType.I4)]
		static extern int SmartIti_Session_SetReachLinkFunc(IntPtr session,
															[In, MarshalAs(UnmanagedType.FunctionPtr)] ReachLinkDelegateInternal pReachLink);
		
		#region Events and delegates encapsulations for External world
		/// <summary>
		/// Public callback signature. originalCost is the engine's own cost for the link, and the
		/// returned value is the cost handed back to the engine.
		/// </summary>
		public delegate Int32 GetLinkCostDelegate(IntPtr	session, 
													LinkID_Logical	logicalLinkID,
													LogicalLink logicalLink, 
													Int32		originalCost,
													ItiMode		itiMode,
													UIntPtr		extraData);

		/// <summary>
		/// This is the signature handed to native code, where the link arrives as a pointer to a
		/// LogicalLink struct (LPStruct). Keeping it private keeps the marshalling attributes off
		/// the public delegate.
		/// </summary>
		private delegate Int32 GetLinkCostDelegateInternal(IntPtr	session, 
															LinkID_Logical	logicalLinkID,
															[In, MarshalAs(UnmanagedType.LPStruct)] LogicalLink logicalLink, 
															Int32	originalCost,
															ItiMode itiMode,
															UIntPtr extraData);

		public delegate Int32 ReachLinkDelegate(IntPtr		session,
												LinkID_Logical	logicalLinkID,
												LogicalLink logicalLink, 
												Int32			originalCost,
												UIntPtr			extraData);

		private delegate Int32 ReachLinkDelegateInternal(	IntPtr	session,	
															LinkID_Logical	logicalLinkID,
															[In, MarshalAs(UnmanagedType.LPStruct)] LogicalLink logicalLink, 
															Int32			originalCost,
															UIntPtr			extraData);

		/// <summary>
		/// These fields keep the delegates passed to native code reachable. Native code holds only
		/// a function pointer, so if these references were dropped the GC could collect the
		/// delegates while the engine still calls them.
		/// </summary>
		private GetLinkCostDelegateInternal onGetLinkCost = null;
		private ReachLinkDelegateInternal onReachLink = null;

		/// <summary>
		/// Multicast chains built by the events below. When several handlers are attached, only the
		/// last handler's return value comes back from the invocation.
		/// </summary>
		private GetLinkCostDelegate getLinkCost = null;
		private ReachLinkDelegate reachLink = null;
		
		// Internal wrappers for Delegates events
		private Int32 OnGetLinkCostInternal(IntPtr session, LinkID_Logical logicalLinkID, LogicalLink logicalLink, Int32 originalCost, ItiMode itiMode, UIntPtr extraData)
		{
			// The current chain is read at each call, so handlers added or removed after
			// registration still take part.
			GetLinkCostDelegate handler = getLinkCost;
			if (handler == null)
				return originalCost;
			return handler(session, logicalLinkID, logicalLink, originalCost, itiMode, extraData);
		}
		private Int32 OnReachLinkInternal(IntPtr session, LinkID_Logical logicalLinkID, LogicalLink logicalLink, Int32 originalCost, UIntPtr extraData)
		{
			ReachLinkDelegate handler = reachLink;
			if (handler == null)
				return originalCost;
			return handler(session, logicalLinkID, logicalLink, originalCost, extraData);
		}

		//Callbacks functions encapsulations
		public event GetLinkCostDelegate OnGetLinkCost
		{
			// Synchronized locks on this instance, so concurrent add and remove calls cannot lose
			// a handler.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add	{ getLinkCost += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { getLinkCost -= value; }
		}

		public event ReachLinkDelegate OnReachLink
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { reachLink += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { reachLink -= value; }
		}
		#endregion

		#region SmartItiSession wrapper

		/// <summary>
		/// Register the internal eventhandlers to Unmanaged world (Called by SmartItiSession::Reset method)
		/// </summary>
		public void RegisterEventHandlers()
		{
			// eventually give a reference on current context (wrapper) to Unmanaged world
			// this reference given in events will allow to rebind a wrapper handler in managed world
			// (for cases Unmanaged world use multithreading)
			SmartItiWrapper.SmartIti_Session_SetReferencePointer(this.m_ptrSession, m_ptrEventExtraData);
			// Each callback is installed only once: after the first install the internal field is
			// non-null, and later calls skip it. A handler must therefore be attached before the
			// first call for that callback to be installed at all.
			if (this.getLinkCost != null && this.onGetLinkCost == null)
			{
				this.onGetLinkCost = new GetLinkCostDelegateInternal(this.OnGetLinkCostInternal);
				Session.SmartIti_Session_SetLinkCostFunc(this.m_ptrSession, this.onGetLinkCost);
			}
            if (this.reachLink != null && this.onReachLink == null)
			{
				this.onReachLink = new ReachLinkDelegateInternal(this.OnReachLinkInternal);
				Session.SmartIti_Session_SetReachLinkFunc(this.m_ptrSession, this.onReachLink);
			}
		}

		//Return session pointer
		public IntPtr SessionPtr
		{
			get { return m_ptrSession; }
		}

		/// <summary>
		/// Extra data ref to be given in every event to Net client
		/// </summary>
		public UIntPtr EventExtraData
		{
			get { return m_ptrEventExtraData; }
			set { this.m_ptrEventExtraData = value; }
		}


		//constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="graph">Graph which handle links and nodes</param>
		/// <param name="sessionParameters">see documentation for session parameters</param>
		public Session(Graph graph, SessionParameters sessionParameters)
		{
			this.m_graph = graph;
			this.m_ptrSession = (IntPtr)0;
			this.m_ptrEventExtraData = (UIntPtr)0;

			this.onGetLinkCost = null;
			this.onReachLink = null;

			// eventually give a reference on current context (wrapper) to Unmanaged world
			sessionParameters.RegisterEventHandlers();

			// The parameters register their own handlers just above, so those handlers are in
			// place when the parameters are passed to the native create call.
			m_ptrSession = SmartItiWrapper.SmartIti_CreateSession(this.m_graph.GraphPtr, sessionParameters);
		}

		/// <summary>
		/// Reset session ID and reinitialize all the underlying structures
		/// </summary>
		/// <param name="sessionParameters"></param>
		/// <returns></returns>
		public bool Reset(SessionParameters sessionParameters)
		{
			return (SmartItiWrapper.SmartIti_ResetSession(this.m_ptrSession, sessionParameters) != 0);
		}

		/// <summary>
		/// Destructor
		/// </summary>
		~Session()
		{
			// There is no GC.SuppressFinalize, so this runs even after an explicit Dispose.
			// Because Dispose zeroes the pointer, the session is still freed only once.
			Dispose();
		}

		/// <summary>
		/// Add the starting point to the session.
		/// </summary>
		/// <param name="originCoord"></param>
		/// <param name="pControl"></param>
		/// <returns></returns>
		public int AddOrigin(Coordinate3D originCoord, ProcessControl pControl)
		{
			// The flag 1 marks an origin and 0 a destination. The ref points at this method's copy
			// of the coordinate, so any change native code makes does not reach the caller.
			return SmartItiWrapper.SmartItiR_AddStartOrEnd(this.m_ptrSession, ref originCoord, 1, pControl);
		}

		/// <summary>
		/// Add an arrival point for a line from this origin
		/// </summary>
		/// <param name="destinationCoord"></param>
		/// <param name="pControl"></param>
		/// <returns></returns>
		public int AddDestination(Coordinate3D destinationCoord, ProcessControl pControl)
		{
			return SmartItiWrapper.SmartItiR_AddStartOrEnd(this.m_ptrSession, ref destinationCoord, 0, pControl);
		}

		/// <summary>
		/// Retrieve the ID of the node closest to provided coordinates
		/// </summary>
		/// <param name="nodeCoord"></param>
		/// <param name="bStart"></param>
		/// <param name="logicalNodeID"></param>
		/// <returns></returns>
		public bool GetNodeID(Coordinate3D nodeCoord, bool bStart, ref NodeID_Logical logicalNodeID)
		{			
			IntPtr lNode = SmartItiWrapper.SmartItiR_GetNodeId(this.m_ptrSession, ref nodeCoord, (bStart ? 1 : 0));
			// A zero return means no node was found. In that case logicalNodeID is left untouched
			// and false is returned; otherwise the returned pointer value itself is the node ID.
			if (lNode.ToInt32() != 0)
			{
				logicalNodeID.logicalNodeID = (uint)lNode.ToInt32();
			}
			return (lNode.ToInt32() != 0);
		}

		/// <summary>
		/// Give the information on a given node
		/// </summary>
		/// <param name="nodeID">node id which inform</param>
		/// <param name="node">information on node</param>
		/// <returns></returns>
		public bool GetNode(NodeID_Logical nodeID, LogicalNode node)
		{
			return (SmartItiWrapper.SmartIti_GetNode(this.m_ptrSession, nodeID, node) != 0);
		}

		/// <summary>
		/// Finishing add and build the nodes
		/// </summary>
		/// <param name="pControl"></param>
		/// <returns></returns>
		public bool FinishAddNodes(ProcessControl pControl)
		{
			return (SmartItiWrapper.SmartIti_FinishAddNodes(m_ptrSession, pControl) != 0);
		}

		/// <summary>
		/// Add a link to exclude to session
		/// </summary>
		/// <param name="linkID">link id to exclude</param>
		/// <param name="excludeDirect">1 if exclude in same direction</param>
		/// <param name="excludeReverse">1 if exclude in reverse direction</param>
		/// <param name="processControl"></param>
		/// <returns></returns>
		public bool AddExcludeLink(LinkID_Physical linkID, bool excludeDirect, bool excludeReverse, ProcessControl processControl)
		{
			return (SmartItiWrapper.SmartIti_AddExcludeLink(this.m_ptrSession, linkID, excludeDirect, excludeReverse, processControl) != 0);
		}

		/// <summary>
		/// Indicates that all excluded links have been added
		/// </summary>
		/// <param name="processControl"></param>
		/// <returns></returns>
		public bool ClearExcludeLinks(ProcessControl processControl)
		{
			// This calls the native end-of-additions step for links given to AddExcludeLink. Call
			// it after the last AddExcludeLink.
			return (SmartItiWrapper.SmartIti_EndAddExcludeLinks(this.m_ptrSession, processControl) != 0);
		}

		/// <summary>
		/// Get the link which is closest to specific point
		/// </summary>
		/// <param name="pointCoord">point to seek near link</param>
		/// <param name="startPoint">1 if point is a start else 0</param>
		/// <param name="link">result structure</param>
		/// <returns>true if SUCCESS</returns>
		public bool GetNearestLink(Coordinate3D pointCoord, bool startPoint, NearestLink link)
		{
			// The native call takes a Point3D, so the coordinate is converted first.
			Point3D point = new Point3D(pointCoord);

			return (SmartItiWrapper.SmartIti_GetNearestLink(this.m_ptrSession, point, startPoint ? 1 : 0, link) != 0);
		}

		/// <summary>
		/// Give the information and cost on a given links
		/// </summary>
		/// <param name="linkID">Link id for which we want the information</param>
		/// <param name="link">result structure</param>
		/// <param name="cost">result cost</param>
		/// <returns></returns>
		public bool GetLinkAndCost(LinkID_Logical linkID, LogicalLink link, ref int cost)
		{
			return (SmartItiWrapper.SmartIti_GetLinkAndCost(this.m_ptrSession, linkID, link, ref cost) != 0);
		}

		/// <summary>
		/// Give the information on a given links
		/// </summary>
		/// <param name="linkID">link id which inform</param>
		/// <param name="link">information on link</param>
		/// <returns></returns>
		public bool GetLink(LinkID_Logical linkID, LogicalLink link)
		{
			return (SmartItiWrapper.SmartIti_GetLink(this.m_ptrSession, linkID, link) != 0);
		}

		/// <summary>
		/// Cost calculation
		/// </summary>
		/// <param name="linkID">Link id for which we want the cost</param>
		/// <param name="itiMode">speed or distance cost</param>
		/// <returns>Return link cost</returns>
		public int GetLinkCost(LinkID_Logical linkID, ItiMode itiMode)
		{
			return SmartItiWrapper.SmartIti_GetLinkCost(this.m_ptrSession, linkID, itiMode);
		}

		/// <summary>
		/// Reset the starts and arrivals of the session
		/// </summary>
		/// <param name="pControl"></param>
		/// <returns></returns>
		public bool ResetStartsAndArrivals(ProcessControl pControl)
		{
			return (SmartItiWrapper.SmartIti_ResetStartsAndArrivals(this.m_ptrSession, pControl) != 0);
		}


		/// <summary>
		/// Give the relation between two links
		/// </summary>
		/// <param name="firstLinkID">first link of the relation</param>
		/// <param name="secondLinkID">second link of the relation</param>
		/// <param name="linkRelation">relation between first and second link</param>
		/// <returns></returns>
		public bool GetLinkRelation(LinkID_Logical firstLinkID, LinkID_Logical secondLinkID, LinkRelation linkRelation)
		{
			return (SmartItiWrapper.SmartIti_GetLinkRelation(this.m_ptrSession, firstLinkID, secondLinkID, linkRelation) != 0);
		}

		/// <summary>
		/// Give a geometry of a given links
		/// </summary>
		/// <param name="linkID">link id which inform</param>
		/// <param name="linkGeometry">link geometry</param>
		/// <returns></returns>
		public bool GetGeometry(LinkID_Logical linkID, Geometry linkGeometry)
		{
			return (SmartItiWrapper.SmartItiR_GetLinkGeometry(this.m_ptrSession, linkID, linkGeometry.GeometryPtr) != 0);
		}

		/// <summary>
		/// Set the reject flags and connections
		/// </summary>
		/// <param name="rejectFlags"></param>
		/// <returns></returns>
		public Int32 SetRejectFlags(RejectFlags rejectFlags)
		{
			return SmartItiWrapper.SmartIti_SessionSetRejectFlags(this.m_ptrSession, rejectFlags.Flags, rejectFlags.RejectConnections);
		}


	    // requete dichotomique permettant de trouver les link_ids les plus proches d'une coordonnÃ©e a une distance maximum donnee
	    public int ReverseGeocoding(
									  Coordinate3D originCoord, // coordonnee origine
									  double dMaxDeltaMeter, // distance maximum pour trouver 
									  int lNbMaxConnections, // nombre de projections max
									  ref ReverseGeocoding[] pProjections // resultats (allocation:lNbMaxConnections)
								 )
		{
			return SmartItiWrapper.SmartItiR_ReverseGeocoding(this.m_ptrSession, ref originCoord, dMaxDeltaMeter, lNbMaxConnections, pProjections);
		}

		/// <summary>
		/// Set reference day and time for cost calculation during this session 
		/// </summary>
		/// <param name="dtReference"></param>
		/// <returns></returns>
		public bool SetReferenceDayAndTime(DateTime dtReference)
		{
			bool bResult = false;
			// DayOfWeek runs from Sunday = 0 to Saturday = 6. Sunday is remapped so that days run
			// from Monday = 1 to Sunday = 7; for example, Sunday becomes 7 and Wednesday stays 3.
			Int32 lDayId = (Int32)dtReference.DayOfWeek;
			if (lDayId == 0)
				lDayId = 7; // 1 - 7

			// The day must be added before the reference time. If adding the day fails, no time is
			// set and false is returned.
			if (SmartItiWrapper.SmartIti_Patterns_AddDay(m_ptrSession, lDayId, "", 0) != 0)
			{
				// Seconds since midnight, with milliseconds dropped: for example, 14:30:15 gives
				// 14*3600 + 30*60 + 15 = 52215.
				double dSecond = (double)(dtReference.Hour * 3600.0 + dtReference.Minute * 60.0 + dtReference.Second);
				if (SmartItiWrapper.SmartIti_Patterns_SetReferenceTime(m_ptrSession, dSecond) != 0)
					bResult = true;
			}
			return bResult;
		}

		public bool ResetDayAndTime()
		{
			return (SmartItiWrapper.SmartIti_Patterns_ResetDayAndTime(m_ptrSession) != 0);
		}

		/// <summary>
		/// Dispose
		/// </summary>
		public void Dispose()
		{
			if (m_ptrSession != IntPtr.Zero) 
			{
				SmartItiWrapper.SmartIti_FreeSession(m_ptrSession);
			}
			m_ptrSession = (IntPtr)0;
		}
		#endregion

	}
}
