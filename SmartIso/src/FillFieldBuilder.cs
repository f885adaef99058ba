/*
 * Writes a routing cost from one start node into a chosen field of each object picked by a source
 * filter. Build runs the steps in order: BeginBuild sets up the coordinate converter, the routing
 * session and the arrival list; RetrieveStartObject and RetrieveArrivalObjects gather the inputs;
 * FillField computes and stores each cost. EndBuild always runs last to restore flushing and
 * release the list and session. The route mode, destination field kind and start coordinate are
 * kept in fields and shared by every per-object step. Raw costs are scaled by GetNumericCost or
 * formatted by GetHHMMSSCost, depending on the field kind.
 */
using System;
using TalviBex;
using ValtaVo.SmartIti;

namespace SmartIso
{
    /// <summary>
    /// Holds the state of one fill run; the constructor only stores its inputs, so Build must be
    /// called before anything else happens.
    /// </summary>
    internal class FillFieldBuilder
    {
        private GCAddon m_gcAddon;
        private GEOMAP m_geoMap;
        private FillFieldParameters m_ffParams;
        private GraphProperties m_graphProperties;
        private ValtaVo.SmartIti.Session m_session;
        private CoordinateConverter m_coordConverter;
        /// <summary>
        /// Route mode chosen in BeginBuild from the speed profile for isochrones, or fixed to mode
        /// 1 otherwise.
        /// </summary>
        private ItiMode m_itiKind;
        /// <summary>
        /// Start coordinate in routing space, filled by RetrieveStartObject through a ref argument.
        /// </summary>
        private Coordinate3D m_crdStart;
        private GEOLIST m_lstArrivals;
        /// <summary>
        /// Kind of the destination field; it stays INVALID until the first valid arrival object is
        /// seen.
        /// </summary>
        private VALUE_KIND m_fldKind;
        
        public FillFieldBuilder(GCAddon gcAddon, FillFieldParameters ffParams, GraphProperties graphProperties)
        {
            m_gcAddon = gcAddon;
            m_ffParams = ffParams;
            m_graphProperties = graphProperties;
            m_geoMap = graphProperties.GeoMap;
            m_fldKind = VALUE_KIND.INVALID;
        }

        public bool Build()
        {
            bool bResult = false;

            // The && short-circuits, so a failed step skips the later ones, yet EndBuild still
            // runs to undo whatever BeginBuild set up.
            if (BeginBuild() && RetrieveStartObject() && RetrieveArrivalObjects())
                bResult = FillField();
            EndBuild();

            return (bResult);
        }

        private bool FillField()
        {
            bool bResult = false, bContinue = true;
            GEOOBJECT geoObject;
            uint ulObjectNb = m_gcAddon.GetXgoApi().NumberOfObjectsInList(m_geoMap, m_lstArrivals);
            string strMsg = m_gcAddon.ResManager.GetString("IDS_FILLFIELD_PROCESSING");
            string itersName = m_gcAddon.ResManager.GetString("IDS_PROGRESS_FILLFIELD");

            // Opens a progress bar sized to the arrival count, with cancelling allowed.
            m_gcAddon.GetXgoApi().OpenWork(m_geoMap, (int)ulObjectNb, itersName, true);
            m_gcAddon.GetXgoApi().DisplayMessage(m_geoMap, strMsg);
            // Arrival lists are indexed from 1, so the loop runs i = 1..ulObjectNb and stops early
            // once ProcessWork returns false.
            for (uint i = 1; (i <= ulObjectNb) && (bContinue != false); i++)
            {
                geoObject = m_gcAddon.GetXgoApi().GetObjectFromList(m_geoMap, m_lstArrivals, i);
                if (geoObject.IsValid())
                {
                    // The field kind is looked up only once, from the type and subtype of the
                    // first valid object, and reused for all later objects.
                    if (m_fldKind == VALUE_KIND.INVALID)
                    {
                        uint ulType = m_gcAddon.GetXgoApi().GetObjectType(m_geoMap, geoObject);
                        uint ulSubType = m_gcAddon.GetXgoApi().GetObjectSubType(m_geoMap, geoObject);
                        m_fldKind = m_gcAddon.GetXgoApi().GetFieldKindExt(m_geoMap, ulType, ulSubType, m_ffParams.m_lDstFldID);
                    }
                    FillField(geoObject);
                }
                bContinue = m_gcAddon.GetXgoApi().ProcessWork(m_geoMap, 1, (int)ulObjectNb);
                // Becomes true after at least one pass, so an empty list returns false.
                bResult = true;
            }
            m_gcAddon.GetXgoApi().CloseWork(m_geoMap);
            m_gcAddon.GetXgoApi().DisplayMessage(m_geoMap, "");

            return (bResult);
        }

        /// <summary>
        /// Routes from the shared start to one object and writes the cost; any failed step leaves
        /// lCost at -1, which WriteField stores as an empty text value.
        /// </summary>
        private void FillField(GEOOBJECT geoObject)
        {
            Coordinate3D crdArrival = new Coordinate3D();
            int lCost = -1;
            GEOBIFIELDS biFields;
            GEOPOINT3D geoPoint3D = new GEOPOINT3D();

            // The session is cleared for each object so that it holds exactly one origin and one
            // destination.
            m_session.ResetStartsAndArrivals(null);
            if (m_session.AddOrigin(m_crdStart, null) > 0)
            {
                m_gcAddon.GetXgoApi().GetBuiltInFields(m_geoMap, geoObject, out biFields);
                geoPoint3D.X = biFields.biX;
                geoPoint3D.Y = biFields.biY;
                geoPoint3D.Z = 0;
                // The destination is the object's built-in X/Y with Z forced to 0, converted into
                // routing coordinates.
                m_coordConverter.GCToSiti(geoPoint3D, ref crdArrival);
                if (m_session.AddDestination(crdArrival, null) > 0)
                    if (m_session.FinishAddNodes(null))
                    {
                        Results results = new Results(m_session);
                        if (results.Compute(m_crdStart, true, null))
                            lCost = results.GetCost(crdArrival, m_itiKind);
                        // Results is disposed right after reading the cost, so only the session
                        // lives across iterations.
                        results.Dispose();
                        results = null;
                    }
            }
            WriteField(geoObject, lCost);
        }

        /// <summary>
        /// Chooses how to store the cost from m_fldKind; a kind not handled below writes nothing
        /// but is still saved.
        /// </summary>
        private bool WriteField(GEOOBJECT geoObject, int lCost)
        {
            bool bResult = false;
            double dCost = 0;
            string strCost = "";
            GEOHFIELD hField;
            GEOUNIT geoUnit = new GEOUNIT();

            hField = m_gcAddon.GetXgoApi().Fields_Get(m_geoMap, geoObject);
            if (hField.IsValid())
            {
                // -1 is the no-route marker and clears the field as text, whatever its kind.
                if (lCost == -1)
                    m_gcAddon.GetXgoApi().Fields_SetTextValue(m_geoMap, hField, m_ffParams.m_lDstFldID, "");
                else if ((m_fldKind == VALUE_KIND.INTEGER) || (m_fldKind == VALUE_KIND.LONG_INTEGER) || (m_fldKind == VALUE_KIND.VK_REAL))
                {
                    dCost = GetNumericCost(lCost);
                    m_gcAddon.GetXgoApi().Fields_SetNumericValue(m_geoMap, hField, m_ffParams.m_lDstFldID, dCost);
                }
                else if (m_fldKind == VALUE_KIND.STRING)
                {
                    // A string field gets hh:mm:ss text only for an isochrone in unit index 3; in
                    // every other case it gets the scaled number.
                    if ((m_ffParams.m_bIsochrone == true) && (m_ffParams.m_lUnitIndex == 3))
                        strCost = GetHHMMSSCost(lCost);
                    else
                    {
                        dCost = GetNumericCost(lCost);
                        strCost = dCost.ToString();
                    }
                    m_gcAddon.GetXgoApi().Fields_SetTextValue(m_geoMap, hField, m_ffParams.m_lDstFldID, strCost);
                }
                else if (m_fldKind == VALUE_KIND.DISTANCE)
                {
                    dCost = GetNumericCost(lCost);
                    // The unit code follows m_lUnitIndex; an index outside 0–4 leaves the default
                    // GEOUNIT unit.
                    switch (m_ffParams.m_lUnitIndex)
                    {
                        case 0:
                            geoUnit.Unit = 12;
                            break;
                        case 1:
                            geoUnit.Unit = 6;
                            break;
                        case 2:
                            geoUnit.Unit = 13;
                            break;
                        case 3:
                            geoUnit.Unit = 10;
                            break;
                        case 4:
                            geoUnit.Unit = 9;
                            break;
                    }
                    GEOVALUE geoValue = new GEOVALUE(VALUE_KIND.DISTANCE);
                    geoUnit.Value = dCost;
                    geoValue.Set(geoUnit);
                    m_gcAddon.GetXgoApi().Fields_SetValue(m_geoMap, hField, m_ffParams.m_lDstFldID, geoValue);
                }
                else if ((m_fldKind == VALUE_KIND.DATE) || (m_fldKind == VALUE_KIND.VK_TIME))
                {
                    // Same split as GetHHMMSSCost: sec ends up holding hours and hour holds
                    // seconds, which is why they are passed to DateTime in that order; for example
                    // 372500 gives 01:02:05 today. A total of 24 hours or more makes DateTime
                    // throw.
                    int lTotalSeconds = lCost, hour = 0, min = 0, sec = 0;
                    hour = lTotalSeconds / 100; lTotalSeconds %= 100;
                    min = hour / 60; hour %= 60;
                    sec = min / 60; min %= 60;
                    DateTime dt = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, sec, min, hour);
                    GEOVALUE geoValue = new GEOVALUE(m_fldKind);
                    geoValue.Set(dt);
                    m_gcAddon.GetXgoApi().Fields_SetValue(m_geoMap, hField, m_ffParams.m_lDstFldID, geoValue);
                }
                bResult = m_gcAddon.GetXgoApi().Fields_Save(m_geoMap, hField);
                // The field handle is freed here only when saving fails.
                if (bResult == false)
                    m_gcAddon.GetXgoApi().Fields_Free(m_geoMap, hField);
            }
            return (bResult);
        }

        /// <summary>
        /// The cost is in hundredths of a second. The variable named hour first holds whole
        /// seconds, min holds minutes and sec holds hours, so the text reads hours:minutes:seconds.
        /// For example, 372500 → 3725 s → 62 min and 5 s → 1 h and 2 min → "01:02:05". Each part is
        /// zero-padded to two digits.
        /// </summary>
        private string GetHHMMSSCost(int lCost)
        {
            string strCost = "";
            int lTotalSeconds = lCost, hour = 0, min = 0, sec = 0;

            hour = lTotalSeconds / 100; lTotalSeconds %= 100;
            min = hour / 60; hour %= 60;
            sec = min / 60; min %= 60;
            if (sec < 10)
                strCost = strCost + "0" + sec.ToString() + ":";
            else
                strCost = strCost + sec.ToString() + ":";
            if (min < 10)
                strCost = strCost + "0" + min.ToString() + ":";
            else
                strCost = strCost + min.ToString() + ":";
            if (hour < 10)
                strCost = strCost + "0" + hour.ToString();
            else
                strCost = strCost + hour.ToString();
            return (strCost);
        }

        /// <summary>
        /// Both cost kinds are first divided by 100. An isochrone then gives hours for index 0,
        /// minutes for index 1 and seconds for the other indexes. A distance gives km for 0, metres
        /// for 1, miles for 2, yards for 3 and feet for 4. For example, 160934 as a distance in
        /// unit 2 gives 1609.34 / 1609.344 ≈ 1 mile.
        /// </summary>
        private double GetNumericCost(int lCost)
        {
            double dCost = lCost;
            if (m_ffParams.m_bIsochrone)
            {
                dCost = dCost / 100;
                switch (m_ffParams.m_lUnitIndex)
                {
                    case 0:
                        dCost = dCost / 3600;
                        break;
                    case 1:
                        dCost = dCost / 60;
                        break;
                }
            }
            else
            {
                dCost = dCost / 100;
                switch (m_ffParams.m_lUnitIndex)
                {
                    case 0:
                        dCost = dCost / 1000;
                        break;
                    case 2:
                        dCost = dCost / 1609.344;
                        break;
                    case 3:
                        dCost = dCost / 0.9144;
                        break;
                    case 4:
                        dCost = dCost / 0.3048;
                        break;
                }
            }
            return (dCost);
        }

        private bool BeginBuild()
        {
            bool bResult = true;

            m_coordConverter = new CoordinateConverter(m_geoMap, m_graphProperties.Graph);
            // This check always passes right after new, so the session and the list are always
            // created here.
            if (m_coordConverter != null)
            {
                if (m_ffParams.m_bIsochrone)
                    m_itiKind = GetSpeedProfile(m_geoMap, m_graphProperties);
                else
                    m_itiKind = new ItiMode((ushort)1);

                SessionParameters sp = new SessionParameters();
                sp.itiMode.itiMode = m_itiKind.itiMode;
                sp.sessionFlags = 17u;
                sp.connectDistMaxMeter = GlobalParametersDlg.GetDefaultSnapDistance(m_geoMap);
                sp.refLevel = (byte)GlobalParametersDlg.GetDefaultLogicalLevel(m_geoMap);
                m_session = new ValtaVo.SmartIti.Session(m_graphProperties.Graph, sp);
                m_graphProperties.SetTrafficInformations(m_session);
                m_graphProperties.SetLinkCostMultiplier(m_session);
                // The arrival list is created here and deleted in EndBuild, even when later steps
                // fail.
                m_lstArrivals = m_gcAddon.GetXgoApi().CreateNewList(m_geoMap);
                SetRejectFlags();

                // Flushing stays off for the whole run, and EndBuild turns it back on.
                m_gcAddon.GetXgoApi().SetFlushMode(m_geoMap, false);
            }
            return (bResult);
        }

        /// <summary>
        /// Falls back to mode 2 when no profile resource is set or no cost table entry matches.
        /// Otherwise it walks modes upward from 1 until GetDescription fails, and takes the first
        /// mode above 2 whose description name equals the profile.
        /// </summary>
        private ItiMode GetSpeedProfile(GEOMAP geoMap, GraphProperties graphProperties)
        {
            bool bSuccess = true;
            ItiMode itiMode = new ItiMode((ushort)2);

            string stProfile = m_gcAddon.GetXgoApi().GetStrResource(geoMap, "WAY", "ITI_PROFILE");
            if (stProfile != "")
            {
                CostTable costTable = graphProperties.Graph.GetCostTable();
                CostTable_Description costTable_Description = new CostTable_Description();
                ItiMode curItiMode = new ItiMode((ushort)1);
                while (bSuccess)
                {
                    bSuccess = costTable.GetDescription(curItiMode, costTable_Description);
                    if ((bSuccess) && (curItiMode.itiMode > 2))
                        if (costTable_Description.descriptionName == stProfile)
                        {
                            itiMode.itiMode = curItiMode.itiMode;
                            // Clearing bSuccess ends the loop; the increment below runs once more
                            // but no longer changes itiMode.
                            bSuccess = false;
                        }
                    curItiMode.itiMode++;
                }
            }
            return (itiMode);
        }

        /// <summary>
        /// Reject flags come from the resource ITI_PRF_&lt;profile&gt;, split on '@'. An empty
        /// resource still sets an empty flag set on the session, so this must run after the session
        /// exists.
        /// </summary>
        private void SetRejectFlags()
        {
            RejectFlags rejectFlags = new RejectFlags();

            string strProfile = m_gcAddon.GetXgoApi().GetStrResource(m_geoMap, "WAY", "ITI_PROFILE");
            string flagsString = m_gcAddon.GetXgoApi().GetStrResource(m_geoMap, "WAY", "ITI_PRF_" + strProfile);
            if (flagsString != "")
            {
                string[] strFlags = flagsString.Split('@');
                foreach (string strFlag in strFlags)
                    rejectFlags.AddFlag(strFlag);
            }
            m_session.SetRejectFlags(rejectFlags);
        }

        private void EndBuild()
        {
            m_gcAddon.GetXgoApi().SetFlushMode(m_geoMap, true);
            m_gcAddon.GetXgoApi().DeleteList(m_geoMap, m_lstArrivals);
            // Guards against a session that was never created, and clears the field so no later
            // code reuses a disposed session.
            if (m_session != null) m_session.Dispose();
            m_session = null;
        }

        private bool RetrieveStartObject()
        {
            bool bResult = false;
            GEOBIFIELDS biFields;
            GEOPOINT3D geoPoint3D = new GEOPOINT3D();

            // Succeeds only when exactly one start node is selected; zero or several nodes make
            // the build fail.
            if (m_gcAddon.GetXgoApi().NumberOfObjectsInList(m_geoMap, m_graphProperties.StartNodesList) == 1)
            {
                GEOOBJECT geoObject = m_gcAddon.GetXgoApi().GetObjectFromList(m_geoMap, m_graphProperties.StartNodesList, 1);
                if (geoObject.IsValid())
                {
                    m_gcAddon.GetXgoApi().GetBuiltInFields(m_geoMap, geoObject, out biFields);
                    geoPoint3D.X = biFields.biX; geoPoint3D.Y = biFields.biY; geoPoint3D.Z = 0;
                    bResult = m_coordConverter.GCToSiti(geoPoint3D, ref m_crdStart);
                }
            }
            return (bResult);        
        }

        private bool RetrieveArrivalObjects()
        {
            GEOOBJECT geoObject;
            string strMsg = m_gcAddon.ResManager.GetString("IDS_ARRIVAL_OBJECT");

            // A work session with no count and no cancel, used only to show a message while
            // objects are collected.
            m_gcAddon.GetXgoApi().OpenWork(m_geoMap, 0, "", false);
            m_gcAddon.GetXgoApi().DisplayMessage(m_geoMap, strMsg);
            GEOITERATOR geoIterator = m_gcAddon.GetXgoApi().Iterator_Create(m_geoMap, (ushort)m_ffParams.m_gcSrcFilterKind, m_ffParams.m_lSrcFilterID);
            if (geoIterator.IsValid())
            {
                // Every object the source filter's iterator yields is appended to the arrival
                // list, and the iterator is destroyed afterward.
                for (geoObject = m_gcAddon.GetXgoApi().Iterator_GetFirst(geoIterator); geoObject.IsValid(); geoObject = m_gcAddon.GetXgoApi().Iterator_GetNext(geoIterator))
                    m_gcAddon.GetXgoApi().AddObjectToList(m_geoMap, m_lstArrivals, geoObject);
                m_gcAddon.GetXgoApi().Iterator_Destroy(geoIterator);
            }
            m_gcAddon.GetXgoApi().DisplayMessage(m_geoMap, "");
            m_gcAddon.GetXgoApi().CloseWork(m_geoMap);

            // Build goes on only if at least one arrival object was found.
            return (m_gcAddon.GetXgoApi().NumberOfObjectsInList(m_geoMap, m_lstArrivals) != 0);
        }
    }
}
