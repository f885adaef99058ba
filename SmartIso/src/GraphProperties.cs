/*
 * Holds the routing state for one map: a graph, the matched start, stage and arrival node lists,
 * and a queue of computed sessions, one per computed leg. ComputeRoute splits the trip into legs
 * (start to first stage, stage to stage, last stage to arrival, or start straight to arrival when
 * there are no stages) and passes each pair of lists to ExecuteComputation. That method converts
 * each list's first object to graph coordinates, opens a session configured from the global
 * parameters and enqueues it on success. Link costs can be rewritten per session through
 * GetCustomLinkCost, driven by the speed-multiplier settings in m_smInfos, and ReleaseGraph frees
 * the results, the graph and every list handle. A small comparer orders nearest-node items by time
 * or distance cost.
 */
using System;
using System.Collections;
using System.Diagnostics;
using TalviBex;
using ValtaVo.SmartIti;

namespace SmartIso
{
	/// <summary>
	/// Summary description for GraphProperties.
	/// </summary>
	public class GraphProperties
	{
        /// <summary>
        /// Binds the instance to one map and add-on; the graph is created here and lives until
        /// ReleaseGraph disposes it.
        /// </summary>
        public GraphProperties(GEOMAP gcMapID, GCAddon gcAddon)
        {
            m_geoMap = gcMapID;
            m_xgoApi = gcAddon.GetXgoApi();
            m_gcAddon = gcAddon;
            m_lNumberOfStages = 0;
            // A null queue, not an empty one, means no route has been computed; IsRouteValid and
            // ComputeRoute rely on this.
            m_tripResults = null;
            m_dlgRoadMap = null;
            // Defaults to true until SetTrafficInformations reads a stored setting; the flag is
            // passed to every session's Compute call.
            m_bUseAsStart = true;
            m_smInfos.Initialize();

            m_graph = new Graph();
        }

        /// <summary>
        /// Runs ReleaseGraph at finalization, so results, graph and map lists are freed even
        /// without an explicit call.
        /// </summary>
        ~GraphProperties()
        {
            ReleaseGraph();
        }

        // !!!!!!!!!!!!!!! attention appelé par le destructeur 

        public void ReleaseGraph()
        {
            // Results are cleared before the graph is disposed, since each queued session was
            // built from that graph.
            ClearResults();
            if (m_graph != null)
            {
                m_graph.Dispose();
            }
            DeleteTempLists();
            if (startNodesList.IsValid())
            {
                m_xgoApi.DeleteList(m_geoMap, startNodesList);
            }
            // Each handle is zeroed after deletion so it no longer refers to a list that was
            // already freed.
            startNodesList.val = 0;

            if (stageNodesList.IsValid())
            {
                m_xgoApi.DeleteList(m_geoMap, stageNodesList);
            }
            stageNodesList.val = 0;

            if (arrivalNodesList.IsValid())
            {
                m_xgoApi.DeleteList(m_geoMap, arrivalNodesList);
            }
            arrivalNodesList.val = 0;
        }
        /// <summary>
        /// Reads the stored default snap speed and applies it, so the graph's cost table matches
        /// the global parameters.
        /// </summary>
        public void ResetSnapSpeed()
        {
            int lSnapSpeed = 0;
            UInt16 usSnapSpeedUnit = 0;

            GlobalParametersDlg.GetDefaultSnapSpeed(
                m_geoMap,
                ref lSnapSpeed,
                ref usSnapSpeedUnit);

            SetSnapSpeed(lSnapSpeed, usSnapSpeedUnit);
        }
        /// <summary>
        /// Turns a speed into a per-distance connection cost in the graph's cost table; nothing
        /// changes if the graph is invalid or the table has no description for the mode.
        /// </summary>
        public void SetSnapSpeed(int lSnapSpeed, UInt16 usSnapSpeedUnit)
        {
            double dSnapSpeedInKm = lSnapSpeed;
            if (m_graph.IsValid())
            {
                ItiMode itiMode = new ItiMode((UInt16)2);
                CostTable_Description costTableDescription = new CostTable_Description();
                CostTable costTable = m_graph.GetCostTable();

                if (costTable.GetDescription(itiMode, costTableDescription) == true)
                {
                    if (usSnapSpeedUnit == 1)
                    {
                        // Unit value 1 is scaled by 1.609344, the miles-to-kilometres factor, so
                        // the formula below always works in km/h.
                        dSnapSpeedInKm *= 1.609344;
                    }
                    // 3.6 divided by a speed in km/h gives seconds per metre; for example, 36 km/h
                    // yields 0.1 and 72 km/h yields 0.05, so faster snapping means cheaper
                    // connections.
                    costTableDescription.connectCost1cm = 3.6 / dSnapSpeedInKm;
                    costTable.SetDescription(itiMode, costTableDescription);
                }
            }
        }

        /// <summary>
        /// Disposes every queued session in order and then drops the queue itself, leaving
        /// m_tripResults null rather than empty.
        /// </summary>
        void ClearResults()
        {
            if (m_tripResults != null)
            {
                while (m_tripResults.Count > 0)
                {
                    SessionProperties sp = (SessionProperties)m_tripResults.Dequeue();
                    if (sp != null)
                    {
                        sp.Dispose();
                    }
                }
                m_tripResults = null;
            }
        }

        /// <summary>
        /// Builds the reject flags from two resources: the active profile name, then the flag
        /// string stored under "ITI_PRF_" plus that name.
        /// </summary>
        void SetRejectFlags(Session session)
        {
            RejectFlags flags = new RejectFlags();

            string sItiProfile = m_gcAddon.GetXgoApi().GetStrResource(m_geoMap, "WAY", "ITI_PROFILE");
            string sItiProfileFlags = m_gcAddon.GetXgoApi().GetStrResource(m_geoMap, "WAY", "ITI_PRF_" + sItiProfile);
            if (sItiProfileFlags != "")
            {
                // Flags are '@'-separated; a value such as "A@B" adds the two flags "A" and "B".
                // When the resource is empty, an empty flag set is still applied to the session.
                string[] strings = sItiProfileFlags.Split(new char[] { '@' });
                foreach (string s in strings)
                {
                    flags.AddFlag(s);
                }
            }
            session.SetRejectFlags(flags);
        }

        /// <summary>
        /// Link-cost callback registered by SetLinkCostMultiplier. It divides the engine's cost by
        /// a percentage from m_smInfos, so a higher percentage makes the link cheaper. Only links
        /// with a positive logical ID and a mode other than 1 are changed; all other links keep
        /// their original cost.
        /// </summary>
        public int GetCustomLinkCost(IntPtr session, LinkID_Logical logicalLinkID, LogicalLink logicalLink, int lOriginalCost, ItiMode itiMode, UIntPtr extraData)
        {
            // get correct cost according to link level
            int newCost = lOriginalCost;
            if (logicalLinkID.logicalLinkID > 0 && itiMode.itiMode != 1)
            {
                // In unique mode one percentage applies to every link regardless of level;
                // otherwise the link's level (1 to 5) picks its own percentage.
                if (m_smInfos.bUnique)
                {
                    if (m_smInfos.sUniquePercent == 0)
                    {
                        // A zero percentage makes the link cost the largest int, which effectively
                        // keeps the search off that link.
                        newCost = Int32.MaxValue;  // avoid a link type
                    }
                    else
                    {
                        // Worked example: an original cost of 300 at 150 percent gives 300 * (100
                        // / 150) = 200; at 50 percent it gives 600.
                        newCost = (int)(lOriginalCost * (100.0 / m_smInfos.sUniquePercent));
                    }
                }
                else
                {
                    switch (logicalLink.level)
                    {
                        case 1:
                            {
                                if (m_smInfos.sPercent1 == 0)
                                {
                                    newCost = Int32.MaxValue;
                                }
                                else
                                {
                                    newCost = (int)(lOriginalCost * (100.0 / m_smInfos.sPercent1));
                                }
                            }
                            break;

                        case 2:
                            {
                                if (m_smInfos.sPercent2 == 0)
                                {
                                    newCost = Int32.MaxValue;
                                }
                                else
                                {
                                    newCost = (int)(lOriginalCost * (100.0 / m_smInfos.sPercent2));
                                }
                            }
                            break;
                        case 3:
                            {
                                if (m_smInfos.sPercent3 == 0)
                                {
                                    newCost = Int32.MaxValue;
                                }
                                else
                                {
                                    newCost = (int)(lOriginalCost * (100.0 / m_smInfos.sPercent3));
                                }
                            }
                            break;
                        case 4:
                            {
                                if (m_smInfos.sPercent4 == 0)
                                {
                                    newCost = Int32.MaxValue;
                                }
                                else
                                {
                                    newCost = (int)(lOriginalCost * (100.0 / m_smInfos.sPercent4));
                                }
                            }
                            break;
                        case 5:
                            {
                                if (m_smInfos.sPercent5 == 0)
                                {
                                    newCost = Int32.MaxValue;
                                }
                                else
                                {
                                    newCost = (int)(lOriginalCost * (100.0 / m_smInfos.sPercent5));
                                }
                            }
                            break;
                        // Levels outside 1 to 5 keep the engine's original cost.
                        default:
                            break;
                    }
                }
            }
            return newCost;
        }

        /// <summary>
        /// Computes the whole trip as a chain of legs, each leg a separate session appended to
        /// m_tripResults in travel order. Any earlier results are discarded first. It returns false
        /// and shows a message box when a leg fails or no leg was computed.
        /// </summary>
        public bool ComputeRoute(ItiMode tripKind)
        {
            bool bRet = true;
            bool bStartNodes = false;
            bool bStageNodes = false;
            bool bArrivalNodes = false;
            bool bResult = true;
            UInt32 nbStageNodes = 0;

            ClearResults();
            m_tripKind = tripKind;

            // Scratch lists hold the single start or end object of each stage leg; they are
            // deleted before returning on every path.
            GEOLIST tmpStartList = m_xgoApi.CreateNewList(m_geoMap);
            GEOLIST tmpArrivalList = m_xgoApi.CreateNewList(m_geoMap);

            if (tmpStartList.IsValid() && tmpArrivalList.IsValid())
            {
                // get nodes list for start point
                if (startNodesList.IsValid() &&
                    m_xgoApi.NumberOfObjectsInList(m_geoMap, startNodesList) > 0)
                {
                    bStartNodes = true;
                }

                // get nodes list for stage point
                if (stageNodesList.IsValid())
                {
                    nbStageNodes = m_xgoApi.NumberOfObjectsInList(m_geoMap, stageNodesList);
                    if (nbStageNodes > 0)
                    {
                        bStageNodes = true;
                    }
                }

                // get nodes list for arrival point
                if (arrivalNodesList.IsValid() &&
                    m_xgoApi.NumberOfObjectsInList(m_geoMap, arrivalNodesList) > 0)
                {
                    bArrivalNodes = true;
                }

                // now that we have all the computation context, let's run it!
                if (bStartNodes)
                {
                    // Stored start and arrival names come from the first object of each node list
                    // (index 1, since list positions start at 1).
                    GEOOBJECT oTmp = m_xgoApi.GetObjectFromList(m_geoMap, startNodesList, 1);
                    if (oTmp.IsValid())
                    {
                        m_xgoApi.GetObjectName(m_geoMap, oTmp, out m_startName);
                    }

                }
                else
                {
                    m_startName = "";
                }

                if (bArrivalNodes)
                {
                    GEOOBJECT oTmp = m_xgoApi.GetObjectFromList(m_geoMap, arrivalNodesList, 1);
                    if (oTmp.IsValid())
                    {
                        m_xgoApi.GetObjectName(m_geoMap, oTmp, out m_arrivalName);
                    }
                }
                else
                {
                    m_arrivalName = "";
                }
                if (bStartNodes)
                {
                    // With stages present, the first leg ends at stage 1 instead of at the
                    // arrival, and the arrival is reached only after the last stage.
                    if (bStageNodes)
                    {
                        m_xgoApi.ClearList(m_geoMap, tmpArrivalList);
                        m_xgoApi.AddObjectToList(m_geoMap, tmpArrivalList, m_xgoApi.GetObjectFromList(m_geoMap, stageNodesList, 1));
                        bResult = ExecuteComputation(startNodesList, tmpArrivalList);
                    }
                    else if (bArrivalNodes)
                    {
                        bResult = this.ExecuteComputation(startNodesList, arrivalNodesList);
                    }
                }

                // Walks consecutive stage pairs (j, j+1). With 3 stages the legs are 1 to 2 and 2
                // to 3; the first failed leg stops the loop. These legs run even when there are no
                // start nodes.
                for (uint j = 1; (bResult && bStageNodes) && (j < nbStageNodes); j++)
                {
                    m_xgoApi.ClearList(m_geoMap, tmpStartList);
                    m_xgoApi.AddObjectToList(m_geoMap, tmpStartList, m_xgoApi.GetObjectFromList(m_geoMap, stageNodesList, j));
                    m_xgoApi.ClearList(m_geoMap, tmpArrivalList);
                    m_xgoApi.AddObjectToList(m_geoMap, tmpArrivalList, m_xgoApi.GetObjectFromList(m_geoMap, stageNodesList, j + 1));
                    bResult = this.ExecuteComputation(tmpStartList, tmpArrivalList);
                }

                // The final leg links the last stage, at index nbStageNodes, to the arrival list;
                // it is skipped when an earlier leg failed.
                if (bResult && (bStageNodes && bArrivalNodes))
                {
                    m_xgoApi.ClearList(m_geoMap, tmpStartList);
                    m_xgoApi.AddObjectToList(m_geoMap, tmpStartList, m_xgoApi.GetObjectFromList(m_geoMap, stageNodesList, nbStageNodes));
                    bResult = this.ExecuteComputation(tmpStartList, arrivalNodesList);
                }
                // A run that computed no leg (e.g. no start and fewer than two stages) has no route either.
                if (bResult == false || m_tripResults == null)
                {
                    bRet = false;
                }
            }

            // clean up
            if (tmpStartList.IsValid())
                m_xgoApi.DeleteList(m_geoMap, tmpStartList);

            if (tmpArrivalList.IsValid())
                m_xgoApi.DeleteList(m_geoMap, tmpArrivalList);

            // The user is told that no trip is available; callers only receive false and do not
            // need to show their own message.
            if (bRet == false)
            {
                m_xgoApi.DisplayMessageInBox(m_geoMap, m_gcAddon.ResManager.GetString("IDS_NOTRIPAVAILABLE"));
            }

            return bRet;

        }

        /// <summary>
        /// Applies stored traffic settings to a session. Nothing happens unless they can be read
        /// and traffic is enabled; in that case the "use as start" flag is stored for later Compute
        /// calls and the reference time is either now or the stored date and time.
        /// </summary>
        public void SetTrafficInformations(Session session)
        {
            bool bEnable = false;
            bool bUseAsStart = false;
            bool bUseCurrentTime = false;
            DateTime dtTime = new DateTime();

            if (GlobalParametersDlg.GetTrafficInformations(m_geoMap,
                ref bEnable, ref bUseAsStart, ref bUseCurrentTime, ref dtTime))
            {
                if (bEnable)
                {
                    m_bUseAsStart = bUseAsStart;
                    if (bUseCurrentTime)
                    {
                        // Set reference date and time
                        DateTime currentTime = DateTime.Now;
                        session.SetReferenceDayAndTime(currentTime);
                    }
                    else
                    {
                        session.SetReferenceDayAndTime(dtTime);
                    }
                }
            }
        }

        /// <summary>
        /// When the speed multiplier is on, hooks GetCustomLinkCost into the session and reloads
        /// m_smInfos. Because ExecuteComputation calls this before Compute, the percentages are
        /// current when the callback runs.
        /// </summary>
        public void SetLinkCostMultiplier(Session session)
        {
            if (GlobalParametersDlg.IsSpeedMultiplierUsed(m_geoMap))
            {
                session.EventExtraData = (UIntPtr)1;
                //Register to link cost customization
                session.OnGetLinkCost += new Session.GetLinkCostDelegate(GetCustomLinkCost);
                session.RegisterEventHandlers();
                m_smInfos = GlobalParametersDlg.GetSpeedMultipier(m_geoMap);
            }
        }

        /// <summary>
        /// A route counts as valid only with a live graph and at least one successfully computed
        /// leg.
        /// </summary>
        public bool IsRouteValid()
        {
            bool bRet = false;
            if (m_graph.IsValid() && m_tripResults != null && m_tripResults.Count > 0)
            {
                bRet = true;
            }
            return bRet;
        }

        /// <summary>
        /// Computes one leg between the first objects of two lists. On success the session is
        /// enqueued and ownership passes to the queue; on failure it is disposed here. When either
        /// coordinate cannot be obtained, no session is created and false is returned.
        /// </summary>
        bool ExecuteComputation(GEOLIST startList, GEOLIST arrivalList)
        {
            bool bRet = false;
            string startName, arrivalName;
            string tmpString;
            GEOOBJECT oTmp;
            Coordinate3D startCoord = new Coordinate3D(0.0, 0.0, 0.0);
            Coordinate3D endCoord = new Coordinate3D(0.0, 0.0, 0.0);

            oTmp = m_xgoApi.GetObjectFromList(m_geoMap, startList, 1);
            if (oTmp.IsValid())
            {
                m_xgoApi.GetObjectName(m_geoMap, oTmp, out tmpString);
                startName = tmpString;
            }
            else
            {
                startName = "";
            }

            oTmp = m_xgoApi.GetObjectFromList(m_geoMap, arrivalList, 1);
            if (oTmp.IsValid())
            {
                m_xgoApi.GetObjectName(m_geoMap, oTmp, out tmpString);
                arrivalName = tmpString;
            }
            else
            {
                arrivalName = "";
            }

            // Both coordinates must convert before a session is created; short-circuiting skips
            // the arrival conversion when the start fails.
            if (GetObjectCoord(startList, ref startCoord) && GetObjectCoord(arrivalList, ref endCoord))
            {
                SessionParameters sp = new SessionParameters();
                sp.itiMode.itiMode = m_tripKind.itiMode;
                sp.sessionFlags = 17;
                // Snap distance and reference level come from the global parameters for each leg,
                // so a change there applies to the next computation.
                sp.connectDistMaxMeter = GlobalParametersDlg.GetDefaultSnapDistance(m_geoMap);
                sp.refLevel = (byte)GlobalParametersDlg.GetDefaultLogicalLevel(m_geoMap);
                sp.nbMaxLinksAdded = 1;

                SessionProperties newSessionResult = new SessionProperties(m_graph, sp);
                // A zero session pointer counts as a failed session creation.
                if (newSessionResult.Session != null && newSessionResult.Session.SessionPtr != IntPtr.Zero)
                {
                    // Traffic settings, cost multiplier and reject flags must all be applied
                    // before Compute, since they shape the search it runs.
                    SetTrafficInformations(newSessionResult.Session);
                    SetLinkCostMultiplier(newSessionResult.Session);
                    SetRejectFlags(newSessionResult.Session);
                    bRet = newSessionResult.Compute(startCoord, endCoord, startName, arrivalName, m_bUseAsStart);
                    if (bRet == true)
                    {
                        if (m_tripResults == null)
                        {
                            m_tripResults = new Queue();
                        }
                        if (m_tripResults != null)
                        {
                            m_tripResults.Enqueue(newSessionResult);
                        }
                        else
                        {
                            bRet = false;
                        }
                    }
                    if (bRet == false)
                    {
                        newSessionResult.Dispose();
                    }
                }
                else
                {
                    Trace.WriteLine("ERROR: cannot Create session");
                }
            }
            return bRet;
        }

        /// <summary>
        /// Converts the map coordinates of the list's first object into graph coordinates. Once the
        /// built-in fields are read, the result is what GCToSiti returned.
        /// </summary>
        bool GetObjectCoord(GEOLIST objList, ref Coordinate3D objCoord)
        {
            bool bRet = false;
            if (objList.IsValid()
                && m_xgoApi.NumberOfObjectsInList(m_geoMap, objList) > 0)
            {
                GEOBIFIELDS bif;
                GEOOBJECT o = m_xgoApi.GetObjectFromList(m_geoMap, objList, 1);
                if (o.IsValid() && m_xgoApi.GetBuiltInFields(m_geoMap, o, out bif) > 0)
                {
                    bRet = true;
                    CoordinateConverter coordConverter = new CoordinateConverter(m_geoMap, m_graph);
                    if (coordConverter != null)
                    {
                        // Only the X and Y built-in fields are copied; Z is left at its default
                        // before conversion.
                        GEOPOINT3D ptGcCoord = new GEOPOINT3D();
                        ptGcCoord.X = bif.biX;
                        ptGcCoord.Y = bif.biY;
                        bRet = coordConverter.GCToSiti(ptGcCoord, ref objCoord);
                    }
                }
            }
            return bRet;
        }

        // UI management
        public bool ShowRoadMap()
        {
            // Creates and shows the road-map dialog only once; it returns false when a dialog is
            // already held, leaving the existing one as it is.
            bool bRet = false;
            if (m_dlgRoadMap == null)
            {
                m_dlgRoadMap = new RouteSheetDlg(this, m_gcAddon);
                // The dialog's owner is the host application window, found from the handle the API
                // returns.
                m_dlgRoadMap.Show((System.Windows.Forms.IWin32Window)System.Windows.Forms.Control.FromHandle((IntPtr)m_gcAddon.GetXgoApi().GetValtaVoWindow()));
                bRet = true;
            }
            return bRet;
        }
        /// <summary>
        /// Closes the dialog and forgets it, returning false when none was shown.
        /// </summary>
        public bool HideRoadMap()
        {
            bool bRet = false;
            if (m_dlgRoadMap != null)
            {
                m_dlgRoadMap.Close();
                m_dlgRoadMap = null;
                bRet = true;
            }
            return bRet;
        }
        public bool IsRoadMapShown()
        {
            return (m_dlgRoadMap != null);
        }
        /// <summary>
        /// Drops the reference without closing anything, so the next ShowRoadMap builds a new
        /// dialog.
        /// </summary>
        public void FreeRoadMap()
        {
            m_dlgRoadMap = null;
        }
        /// <summary>
        /// Replaces the three temporary lists with fresh ones. It returns true only if all three
        /// were created; when only some were, those stay allocated until DeleteTempLists or
        /// ReleaseGraph.
        /// </summary>
        public bool InitTempLists()
        {
            DeleteTempLists();

            tempStartList = m_xgoApi.CreateNewList(m_geoMap);
            tempStageList = m_xgoApi.CreateNewList(m_geoMap);
            tempArrivalList = m_xgoApi.CreateNewList(m_geoMap);
            return tempStartList.IsValid() && tempStageList.IsValid() && tempArrivalList.IsValid();
        }
        /// <summary>
        /// Deletes each temporary list that is still valid and zeroes its handle; it is also called
        /// from InitTempLists and ReleaseGraph.
        /// </summary>
        public void DeleteTempLists()
        {
            if (tempStartList.IsValid())
            {
                m_xgoApi.DeleteList(m_geoMap, tempStartList);
            }
            tempStartList.val = 0;

            if (tempStageList.IsValid())
            {
                m_xgoApi.DeleteList(m_geoMap, tempStageList);
            }
            tempStageList.val = 0;

            if (tempArrivalList.IsValid())
            {
                m_xgoApi.DeleteList(m_geoMap, tempArrivalList);
            }
            tempArrivalList.val = 0;
        }

        //Accessors
        public Graph Graph
        {
            get
            {
                return m_graph;
            }
        }
        public GEOLIST TempStartList
        {
            get
            {
                return tempStartList;
            }
        }
        public GEOLIST TempStageList
        {
            get
            {
                return tempStageList;
            }
        }
        public GEOLIST TempArrivalList
        {
            get
            {
                return tempArrivalList;
            }
        }

        // Lists created when matching is done
        public GEOLIST StartNodesList
        {
            // Lists assigned here are deleted by ReleaseGraph, so they become owned by this
            // object.
            set
            {
                startNodesList = value;
            }
            get
            {
                return startNodesList;
            }
        }
        public GEOLIST StageNodesList
        {
            set
            {
                stageNodesList = value;
            }
            get
            {
                return stageNodesList;
            }
        }
        public GEOLIST ArrivalNodesList
        {
            set
            {
                arrivalNodesList = value;
            }
            get
            {
                return arrivalNodesList;
            }
        }
        public GEOMAP GeoMap
        {
            get
            {
                return m_geoMap;
            }
        }
        public IXgoApi XgoApi
        {
            get
            {
                return m_xgoApi;
            }
        }
        public int NumberOfStages
        {
            get
            {
                return m_lNumberOfStages;
            }
            set
            {
                m_lNumberOfStages = value;
            }
        }
        /// <summary>
        /// Returns the live queue of leg sessions in travel order, or null when no route has been
        /// computed or results were cleared.
        /// </summary>
        public Queue TripResults
        {
            get
            {
                return m_tripResults;
            }
        }
        public ItiMode LastTripKind
        {
            get
            {
                return m_tripKind;
            }
        }
        public string StartName
        {
            get
            {
                return m_startName;
            }
        }
        public string ArrivalName
        {
            get
            {
                return m_arrivalName;
            }
        }
        private Graph m_graph;
        /// <summary>
        /// Passed to every session's Compute call; it is set by SetTrafficInformations only when
        /// traffic is enabled.
        /// </summary>
        private bool m_bUseAsStart;
        // objects needed for ValtaVo project
        GEOLIST tempStartList;
        GEOLIST tempStageList;
        GEOLIST tempArrivalList;

        GEOLIST startNodesList;
        GEOLIST stageNodesList;
        GEOLIST arrivalNodesList;
        GEOMAP m_geoMap;
        IXgoApi m_xgoApi;
        int m_lNumberOfStages;
        GCAddon m_gcAddon;
        /// <summary>
        /// Queue of SessionProperties, one per successful leg; it is created lazily by
        /// ExecuteComputation and emptied and nulled by ClearResults.
        /// </summary>
        Queue m_tripResults;
        ItiMode m_tripKind;

        // extra infos: useful if user is playing with link levels (speed multiplier)
        string m_startName;
        string m_arrivalName;

        // GUI
        RouteSheetDlg m_dlgRoadMap;
        /// <summary>
        /// Percentages read by GetCustomLinkCost; the value is shared by all sessions and reloaded
        /// each time a session registers the multiplier.
        /// </summary>
        SpeedMultiplierInfos m_smInfos;
    }

    // A comparer class
    // This class is used to sort the nearest nodes from a projection point
    internal class NearestObjectItemComparer : IComparer
    {
        /// <summary>
        /// bTime selects the time cost as the sort key; otherwise the distance cost is used.
        /// </summary>
        public NearestObjectItemComparer(bool bTime)
        {
            m_bTime = bTime;
        }
        /// <summary>
        /// Sorts in ascending order of the chosen cost, so the nearest item comes first. Both
        /// arguments must be NearestObjectItem or the casts throw. Comparing instead of subtracting
        /// avoids int overflow with very large costs.
        /// </summary>
        public int Compare(Object x, Object y)
        {
            int ret = 0;
            int lValueX = 0, lValueY = 0;

            if (m_bTime)
            {
                lValueX = ((NearestObjectItem)x).m_lTimeCost;
                lValueY = ((NearestObjectItem)y).m_lTimeCost;
            }
            else
            {
                lValueX = ((NearestObjectItem)x).m_lDistanceCost;
                lValueY = ((NearestObjectItem)y).m_lDistanceCost;
            }
            if (lValueX == lValueY)
                ret = 0;
            else if (lValueX < lValueY)
                ret = -1;
            else
                ret = 1;

            return ret;
        }
        bool m_bTime;
    }
}
