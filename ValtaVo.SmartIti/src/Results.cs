using System;
using System.Diagnostics;


namespace ValtaVo.SmartIti
{
	/// <summary>
	/// Results computed from an SmartIti session.
	/// </summary>
	public class Results : IDisposable
	{
		#region Private members
		/// <summary>
		/// Dispose hands the session pointer to the native free call, so the session is used for
		/// the whole life of these results, not only at construction.
		/// </summary>
		Session m_session;
        IntPtr m_ptrResults;
        private Coordinate3D m_coordStart;
        private Coordinate3D m_coordArrival;
        private string m_strStartName;
        private string m_strArrivalName;
		#endregion

        /// <summary>
        /// Native results storage is allocated against the session here. Names start empty, so
        /// StartName and ArrivalName read "" until assigned.
        /// </summary>
        public Results(Session session)
		{
            m_session = session;
            m_strStartName = "";
            m_strArrivalName = "";

            m_ptrResults = SmartItiWrapper.SmartIti_NewResults(m_session.SessionPtr);
		}

        /// <summary>
        /// Frees native storage when Dispose was never called; Dispose clears the pointer, so
        /// running it again does nothing.
        /// </summary>
        ~Results()
		{
			Dispose();
		}

		/// <summary>
		/// Computes the Results from the specified start coordinate.
		/// </summary>
		/// <param name="startCoord">Starting coordinate</param>
		/// <param name="bDirect">Compute direct route (true) or reversed (false)</param>
		/// <param name="pControl">Process Control for cancel operation</param>
		/// <returns>Boolean true if successful</returns>
		public bool Compute(Coordinate3D startCoord, bool bDirect, ProcessControl pControl)
		{
			// Native flags are ints: true becomes 1 and false 0, and any nonzero return counts as
			// success. startCoord is this method's own parameter, so passing it by ref cannot
			// rebind the caller's variable.
			return (SmartItiWrapper.SmartItiR_Compute(m_session.SessionPtr, m_ptrResults, ref startCoord, (bDirect ? 1 : 0), pControl) != 0);
		}

		/// <summary>
		/// Resets state of Results without deleting storage.
		/// </summary>
		/// <returns>Boolean true if successful</returns>
		public bool Reset()
		{
			// Storage stays allocated, so the same object can be computed again without a new
			// allocation.
			return (SmartItiWrapper.SmartIti_ResetResults(m_session.SessionPtr, m_ptrResults) != 0);
		}

		/// <summary>
		/// Get the full route from the start coordinate to the specified destination coordinate
		/// </summary>
		/// <param name="dstCoord">Destination coordinate</param>
		/// <param name="routeResults">Return segment information from source coordinate to destination coordinate</param>
		/// <param name="bExplode">Explode names with semi-colon characters</param>
		/// <returns>Boolean true if successful</returns>
		public bool GetRoute(Coordinate3D dstCoord, RouteResults routeResults, bool bExplode)
		{
			bool bRet = false;
			NodeID_Logical dstNodeID = new NodeID_Logical();

            // The coordinate must map to a logical node first; this lookup uses flag false, while
            // GetReverseRoute uses true and is otherwise identical.
            if (!m_session.GetNodeID(dstCoord, false, ref dstNodeID))
			{
				// No native route call is made; the failure shows only in Trace output and the
				// false result.
				Trace.WriteLine("ERROR: no destination node");
				return false;
			}

            bRet = (SmartItiWrapper.SmartIti_GetRoute(m_session.SessionPtr, m_ptrResults, dstNodeID, routeResults.RouteResultsPtr, (bExplode ? 1 : 0)) != 0);
			return bRet;
		}

		/// <summary>
		/// Get the full route from the start coordinate to the specified destination coordinate
		/// </summary>
		/// <param name="dstCoord">Destination coordinate</param>
		/// <param name="routeResults">Return segment information from source coordinate to destination coordinate</param>
		/// <param name="bExplode">Explode names with semi-colon characters</param>
		/// <returns>Boolean true if successful</returns>
		public bool GetReverseRoute(Coordinate3D dstCoord, RouteResults routeResults, bool bExplode)
		{
			bool bRet = false;
			NodeID_Logical dstNodeID = new NodeID_Logical();

			if (!m_session.GetNodeID(dstCoord, true, ref dstNodeID))
			{
				Trace.WriteLine("ERROR: no destination node");
				return false;
			}

            bRet = (SmartItiWrapper.SmartIti_GetRoute(m_session.SessionPtr, m_ptrResults, dstNodeID, routeResults.RouteResultsPtr, (bExplode ? 1 : 0)) != 0);

			return bRet;
		}

		/// <summary>
		/// For the specified coordinate, get the computed cost associated with the ItiMode costKind
		/// </summary>
		/// <param name="dstCoord">Destination coordinate</param>
		/// <param name="costKind">Cost kind</param>
		/// <returns>Value of the cost for the destination coordinate</returns>
		public int GetCost(Coordinate3D dstCoord, ItiMode costKind)
		{
			// -1 is returned when the coordinate maps to no node, and the native cost lookup is
			// then skipped.
			int nRet = -1;
			NodeID_Logical dstNodeID = new NodeID_Logical();

            if (!m_session.GetNodeID(dstCoord, false, ref dstNodeID))
			{
				Trace.WriteLine("ERROR: no destination node");
				return nRet;
			}

            nRet = SmartItiWrapper.SmartIti_GetNodeCost(m_session.SessionPtr, m_ptrResults, dstNodeID, costKind);

			return nRet;
		}

		/// <summary>
		/// For the specified node ID, get the computed cost associated with the specified cost kind
		/// </summary>
		/// <param name="nodeID">Node ID of destination</param>
		/// <param name="costKind">Cost kind</param>
		/// <returns>Value of the cost for the destination node</returns>
		public int GetCost(NodeID_Logical nodeID, ItiMode costKind)
		{
			// No node lookup; the ID goes to the native call as given, and its value is returned
			// unchanged.
			int nRet = SmartItiWrapper.SmartIti_GetNodeCost(m_session.SessionPtr, m_ptrResults, nodeID, costKind);

			return nRet;
		}

		/// <summary>
		/// Get the node result details for the specified destination node ID
		/// </summary>
		/// <param name="nodeID">Node ID of destination</param>
		/// <param name="nodeResult">Node result of destination</param>
		/// <returns>Boolean true if successful</returns>
		public bool GetNodeResult(NodeID_Logical nodeID, NodeResult nodeResult)
		{
			// nodeResult is passed as an object for the native call to fill, so the caller must
			// supply an instance.
			bool bRet = (SmartItiWrapper.SmartIti_GetNodeResult(m_session.SessionPtr, m_ptrResults, nodeID, nodeResult) != 0);
			return bRet;
		}

		/// <summary>
		/// Get the optimal link before the specified destination coordinate node
		/// </summary>
		/// <param name="nodeCoord">Node coordinate of destination</param>
		/// <param name="isStartNode">Indicates whether the node is the start node or not. For directed routing, nodeCoord is the edge start node.
		/// For reverse routing, nodeCoord is the edge end node</param>
		/// <param name="linkBefore">Return link ID of the optimal link before the destination</param>
		/// <returns>Boolean true if successful</returns>
		public bool GetLinkBefore(Coordinate3D nodeCoord, bool isStartNode, ref LinkID_Logical linkBefore)
		{
			Point3D dstPoint = new Point3D(nodeCoord);
			IntPtr linkPtr = SmartItiWrapper.SmartIti_GetLastLink(m_session.SessionPtr, m_ptrResults, dstPoint, isStartNode);
			// The native call returns the link ID in a pointer-sized value; zero means no link and
			// leaves linkBefore unchanged. In a 64-bit process ToInt32 throws OverflowException
			// for values outside the int range.
			if (linkPtr.ToInt32() != 0)
			{
				linkBefore.logicalLinkID = linkPtr.ToInt32();
			}
			return (linkPtr.ToInt32() != 0);
		}

		/// <summary>
		/// Get the optimal link before the specified logical link ID
		/// </summary>
		/// <param name="linkID">Destination link ID</param>
		/// <param name="linkBefore">Return link ID of the optimal link before the destination</param>
		/// <returns>Boolean true if successful</returns>
		public bool GetLinkBefore(LinkID_Logical linkID, ref LinkID_Logical linkBefore)
		{
			IntPtr linkPtr = SmartItiWrapper.SmartIti_GetPrevLink(m_session.SessionPtr, m_ptrResults, linkID);
			// Same convention: zero means no previous link, and linkBefore keeps its value.
			if (linkPtr.ToInt32() != 0)
			{
				linkBefore.logicalLinkID = linkPtr.ToInt32();
			}
			return (linkPtr.ToInt32() != 0);
		}

		/// <summary>
		/// Get the optimal link before the specified logical node ID
		/// </summary>
		/// <param name="nodeID">Destination node ID</param>
		/// <param name="linkBefore">Return link ID of the optimal link before the destination</param>
		/// <returns>Boolean true if successful</returns>
		public bool GetLinkBefore(NodeID_Logical nodeID, ref LinkID_Logical linkBefore)
		{
			// linkBefore is copied from the node result only when the lookup succeeds; otherwise
			// the caller's value stays.
			NodeResult nodeResult = new NodeResult();
			bool bRet = GetNodeResult(nodeID, nodeResult);

			// Copy Id
			if (bRet)
			{
				linkBefore = nodeResult.linkBeforeID;
			}
			return bRet;
		}

		/// <summary>
		/// Perform an isochrone computation from single source start coordinate.
		/// </summary>
		/// <param name="startCoord">Start coordinate used for isochrone computation</param>
		/// <param name="direct">Compute direct route (true) or reversed (false)</param>
		/// <param name="parameters">Isochrone building parameters</param>
		/// <param name="isochroneGeometry">Geometry of resulting isochrone</param>
		/// <param name="processControl">Process Control for cancel operation</param>
		/// <returns>Boolean true if successful</returns>
		public bool ComputeIsochrone(Coordinate3D startCoord, bool direct, IsochroneParameters parameters, Geometry isochroneGeometry, ProcessControl processControl)
		{
			// The isochrone shape is written into isochroneGeometry through its native pointer.
			return (SmartItiWrapper.SmartItiR_ComputeIsochrone(m_session.SessionPtr, m_ptrResults, ref startCoord, (direct ? 1 : 0), parameters, isochroneGeometry.GeometryPtr, processControl) != 0);
		}

		/// <summary>
		/// Perform a computation from multiple source nodes.
		/// </summary>
		/// <param name="startCoords">Start coordinates used for multiple source computation</param>
		/// <param name="numberOfNodes">Number of start coordinates</param>
		/// <param name="direct">Compute direct route (true) or reversed (false)</param>
		/// <param name="processControl">Process Control for cancel operation</param>
		/// <returns>Boolean true if successful</returns>
		public bool ComputeMulti(Coordinate3D[] startCoords, int numberOfNodes, bool direct, ProcessControl processControl)
		{
			// The count goes to the native call as given and is not checked against
			// startCoords.Length.
			return (SmartItiWrapper.SmartItiR_ComputeMulti(m_session.SessionPtr, m_ptrResults, startCoords, numberOfNodes, (direct ? 1 : 0), processControl) != 0);
		}

		/// <summary>
		/// De-allocate storage for this Results
		/// </summary>
		public void Dispose()
		{
			// Guarded so Dispose runs the native free at most once; a zero pointer means already
			// freed.
			if (m_ptrResults != IntPtr.Zero)
			{
                SmartItiWrapper.SmartIti_FreeResults(m_session.SessionPtr, m_ptrResults);
				m_ptrResults = (IntPtr)0;
			}
		}

        #region Helper Methods

        /// <summary>
        /// Get or set start coordinate of routing computed.
        /// </summary>
        /// <value>Returns start coordinates.</value>
        public Coordinate3D CoordStart
        {
            // Only stored here; no computation in this class sets or reads it.
            get
            {
                return m_coordStart;
            }
            set
            {
                m_coordStart = value;
            }
        }
        /// <summary>
        /// Get or set arrival coordinate of routing computed.
        /// </summary>
        /// <value>Returns arrival coordinates.</value>
        public Coordinate3D CoordArrival
        {
            get
            {
                return m_coordArrival;
            }
            set
            {
                m_coordArrival = value;
            }
        }
        /// <summary>
        /// Optionally set a start name.
        /// </summary>
        /// <value>Returns start name.</value>
        public string StartName
        {
            get
            {
                return m_strStartName;
            }
            set
            {
                m_strStartName = value;
            }
        }
        /// <summary>
        /// Optionally set an arrival name.
        /// </summary>
        /// <value>Returns arrival name.</value>
        public string ArrivalName
        {
            get
            {
                return m_strArrivalName;
            }
            set
            {
                m_strArrivalName = value;
            }
        }
        #endregion
	}
}
