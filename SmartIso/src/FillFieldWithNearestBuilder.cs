/*
 * Fills a chosen field of each object in a destination selection with a field value copied from
 * its nearest source object, measured along the routing graph by time or by distance, and can also
 * write the travel time and distance. Fill drives the run: BeginBuild creates the session,
 * results, candidate list, source subset and search limits. Then, for each destination object,
 * BuildCandidates gathers source objects inside a circle, FindNearestCandidates routes to them in
 * batches and keeps the cheapest in nrObjectInfos, and FillFields writes the values. EndBuild
 * restores flushing and releases what BeginBuild created, and Fill calls it even when BeginBuild
 * fails. Costs are handled as hundredths of a second or hundredths of a meter.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Text;
using TalviBex;
using ValtaVo.SmartIti;

namespace SmartIso
{
    /// <summary>
    /// Holds the state of one fill run; nothing is reset between destination objects, so
    /// m_lstCandidates, m_crdStartPoint and nrObjectInfos are overwritten for each object in turn.
    /// </summary>
    class FillFieldWithNearestBuilder
    {
        #region Members and Constants

        /// <summary>
        /// Largest number of candidates added to the session per routing batch in direct mode; the
        /// reverse mode uses batches of one (see the constructor).
        /// </summary>
        private const uint FindNearestGranularity = 1000;

        // Members
        private GCAddon m_gcAddon;
        /// <summary>
        /// IDs of every object from the source filter, used as both key and value; filled once in
        /// BeginBuild and consulted by IsValidCandidate only when a source filter is set.
        /// </summary>
        private Hashtable m_subset;
        private GEOMAP m_geoMap;
        private FillFieldWithNearestParameters m_ffnParams;
        private GraphProperties m_graphProperties;

        private Session m_session;
        private ItiMode m_itiKind;

        /// <summary>
        /// Search radius for GetObjectsInCircle, in map units once ComputeMaximalDistance has run;
        /// stays 1.0 if the unit info cannot be read.
        /// </summary>
        private double m_dMaxDistance;
        /// <summary>
        /// Cost ceiling in the same hundredths units the session returns; a candidate must cost
        /// strictly less than this to be chosen.
        /// </summary>
        private double m_dMaxValue;
        private CoordinateConverter m_coordConverter;
        /// <summary>
        /// Reusable list of source candidates for the current destination object; created in
        /// BeginBuild, cleared in BuildCandidates, deleted in EndBuild.
        /// </summary>
        GEOLIST m_lstCandidates;
        /// <summary>
        /// Routing coordinate of the current destination object, set by BuildCandidates and used by
        /// FindNearestCandidates as the fixed end of every route.
        /// </summary>
        private Coordinate3D m_crdStartPoint;
        private Results m_results;
        /// <summary>
        /// Cost modes passed to Results.GetCost: mode 1 for distance and the speed profile mode for
        /// time, so both costs can be read whichever mode the session routes with.
        /// </summary>
        private ItiMode m_distanceCost;
        private ItiMode m_timeCost;
        /// <summary>
        /// Type and subtype of the first destination object; only destination objects matching both
        /// are processed, and WriteField looks up field kinds with them.
        /// </summary>
        private uint m_ulRefType;
        private uint m_ulRefSubType;
        private uint m_ulFindNearestGranularity;
        /// <summary>
        /// Best candidate found by the latest FindNearestCandidates call; FillFields reads its
        /// object ID and both costs.
        /// </summary>
        NearestObjectItem nrObjectInfos;
        #endregion

        // Constructor
        public FillFieldWithNearestBuilder(GCAddon gcAddon,
                                           FillFieldWithNearestParameters ffnParams,
                                           GraphProperties graphProperties)
        {
            m_gcAddon = gcAddon;
            m_ffnParams = ffnParams;
            m_graphProperties = graphProperties;
            m_geoMap = graphProperties.GeoMap;
            // Placeholder limits until ComputeMaximalDistance replaces them during BeginBuild.
            m_dMaxDistance = 1.0;
            m_dMaxValue = 1.0;
            m_subset = new Hashtable();
            m_results = null;
            m_session = null;
            m_ulRefType = 0;
            m_ulRefSubType = 0;

            // In direct mode the start point is the single origin and one Compute covers a whole
            // batch, so up to 1000 candidates are batched; in reverse mode batches hold one
            // candidate.
            if (m_ffnParams.m_bDirect)
                m_ulFindNearestGranularity = FindNearestGranularity;
            else
                m_ulFindNearestGranularity = 1;


            // GetSpeedProfile reads m_gcAddon, so this call must stay after that field is
            // assigned.
            m_distanceCost = new ItiMode(1);
            m_timeCost = GetSpeedProfile(m_geoMap, m_graphProperties);
        }

        // Interface
        public bool Fill()
        {
            bool b, bSuccess;
            bSuccess = false;
            b = true;
            // Fill returns true if at least one destination object was written and saved; EndBuild
            // runs on every path.
            if (BeginBuild() == true)
            {
                GEOITERATOR geoIter;
                geoIter = m_gcAddon.GetXgoApi().Iterator_Create(m_geoMap,
                                                                (ushort)m_ffnParams.m_gcDstFilterKind,
                                                                m_ffnParams.m_lDstFilterID);

                if (geoIter.IsValid() == true)
                {
                    GEOOBJECT geoObject;
                    geoObject = m_gcAddon.GetXgoApi().Iterator_GetFirst(geoIter);

                    if (geoObject.IsValid() == true)
                    {
                        // The first object's type and subtype become the reference; later objects
                        // with another type or subtype get no candidates and are skipped.
                        m_ulRefType = m_gcAddon.GetXgoApi().GetObjectType(m_geoMap, geoObject);
                        m_ulRefSubType = m_gcAddon.GetXgoApi().GetObjectSubType(m_geoMap, geoObject);
                        
                        int nObjects = m_gcAddon.GetXgoApi().Iterator_GetCount(geoIter);
                        string sMsg = m_gcAddon.ResManager.GetString("IDS_FILLWITHNEAREST_PROCESSING");
                        string sMsgProgress = m_gcAddon.ResManager.GetString("IDS_PROGRESS_FILLFIELDWITHNEAREST");
                        
                        // Progress is sized by the object count and advanced by one per object in
                        // the loop below.
                        m_gcAddon.GetXgoApi().OpenWork(m_geoMap, nObjects, sMsgProgress, true);
                        m_gcAddon.GetXgoApi().DisplayMessage(m_geoMap, sMsg);

                        // Stops at the end of the iterator or as soon as ProcessWork returns
                        // false; a failure on one object does not stop the others.
                        while (geoObject.IsValid() == true && b != false)
                        {
                            if (BuildCandidates(geoObject) == true)
                            {
                                if (FindNearestCandidates() == true)
                                {
                                    if (FillFields(geoObject) == true)
                                    {
                                        bSuccess = true;
                                    }
                                }
                            }

                            b = m_gcAddon.GetXgoApi().ProcessWork(m_geoMap, 1, nObjects);
                            geoObject = m_gcAddon.GetXgoApi().Iterator_GetNext(geoIter);
                        }
                    }

                    // Progress, message and iterator are released even when the iterator had no
                    // first object.
                    m_gcAddon.GetXgoApi().CloseWork(m_geoMap);
                    m_gcAddon.GetXgoApi().DisplayMessage(m_geoMap, "");
                    m_gcAddon.GetXgoApi().Iterator_Destroy(geoIter);
                }
            }
            EndBuild();
            return bSuccess;
        }

        #region FillFields

        /// <summary>
        /// Writes into geoObject the source field of the nearest object found last, then the
        /// optional time and distance costs, and saves the field handle; returns false if the
        /// nearest object or field handle cannot be obtained or the save fails.
        /// </summary>
        bool FillFields(GEOOBJECT geoObject)
        {
            bool bSuccess = false;
            
            string sValue = "";
            GEOOBJECTID geoID = new GEOOBJECTID();
            // nrObjectInfos holds the winner chosen by FindNearestCandidates just before this
            // call.
            geoID.val = nrObjectInfos.m_lObjectID;
            GEOOBJECT geoNearest = m_gcAddon.GetXgoApi().GetObjectFromID(m_geoMap, geoID);
           
            if (geoNearest.IsValid() == true)
            {
                GEOHFIELD geoHField = m_gcAddon.GetXgoApi().Fields_Get(m_geoMap, geoObject);

                if (geoHField.IsValid() == true)
                {
                    //Fill target field with nearest object field
                    if (m_gcAddon.GetXgoApi().GetFieldTextValue(m_geoMap, 
                                                                geoNearest,
                                                                m_ffnParams.m_lSrcFldID, 
                                                                out sValue) == true)
                        m_gcAddon.GetXgoApi().Fields_SetTextValue(m_geoMap, 
                                                                  geoHField, 
                                                                  m_ffnParams.m_lDstFldID, 
                                                                  sValue);

                    //Fill target field with nearest object Elapsed time
                    if (m_ffnParams.m_bFillTime == true)
                    {
                        
                        // A cost of zero or below writes nothing, so the time field keeps its
                        // previous value.
                        if (nrObjectInfos.m_lTimeCost > 0)
                        WriteField(geoHField, 
                                    m_ffnParams.m_lTimeFldID, 
                                    nrObjectInfos.m_lTimeCost, 
                                    true);
                      
                    }

                    //Fill target field with nearest object Distance
                    if (m_ffnParams.m_bFillDistance == true)
                    {
                        // As with time, a distance cost of zero or below leaves the field
                        // unchanged.
                        if (nrObjectInfos.m_lDistanceCost > 0)
                        WriteField(geoHField, 
                                    m_ffnParams.m_lDistanceFldID, 
                                    nrObjectInfos.m_lDistanceCost, 
                                    false);
                    }

                    // Only the save result decides the return value; a failed source-field read
                    // above does not.
                    bSuccess = m_gcAddon.GetXgoApi().Fields_Save(m_geoMap, geoHField);

                    // have to free the field to avoid exception
                    if (bSuccess == false)
                        m_gcAddon.GetXgoApi().Fields_Free(m_geoMap, geoHField);
                }
            } 
            return bSuccess;
        }

        /// <summary>
        /// Converts a cost in hundredths to the user's unit: dividing by 100 gives seconds or
        /// meters, then the unit index picks a further divisor. For example a time cost of 360000
        /// gives 3600 seconds and, with index 0, 1.0 hour; a distance cost of 250000 gives 2500 m
        /// and, with index 0, 2.5 km.
        /// </summary>
        double GetNumericCost(int lCost, bool bTimeCost)
        {
            double dV = (double)lCost;

            if (bTimeCost == true)
            {
                dV /= 100.0;
                // Time index 0 is hours and 1 is minutes; any other index, including 3 when it
                // reaches here from a numeric field, leaves the value in seconds.
                switch (m_ffnParams.m_lTimeUnitIndex)
                {
                    case 0:     // HOUR
                        dV /= 3600.0;
                        break;

                    case 1: // MINUTE
                        dV /= 60.0;
                        break;

                }
            }
            else
            {
                dV /= 100.0;
                // Distance index 1 has no case and so stays in meters, as does any unknown index;
                // e.g. 500 m with index 4 gives about 1640.4 feet.
                switch (m_ffnParams.m_lDistanceUnitIndex)
                {
                    case 0: // KM
                        dV /= 1000.0;
                        break;

                    case 2:// MILES
                        dV /= 1609.344;
                        break;

                    case 3: //YARD			
                        dV /= 0.9144;
                        break;

                    case 4: //FEET
                        dV /= 0.3048;
                        break;
                }
            }
            return dV;
        }

        /// <summary>
        /// Formats a time cost in hundredths of a second as HH:MM:SS, dropping the hundredths. For
        /// 366100: 3661 seconds become 61 minutes and 1 second, then 1 hour and 1 minute, giving
        /// 01:01:01. Each part is padded only when below 10, so hours of 100 or more print with
        /// three or more digits.
        /// </summary>
        string GetHHMMSSCost(int lCost)
        {
            string sValue = "";
            int lV = lCost;
            int lHalfSecond = lV / 100;

            lV %= 100;
            int lMinute = lHalfSecond / 60;

            lHalfSecond %= 60;
            int lHour = lMinute / 60;

            lMinute %= 60;

            if (lHour < 10)
                sValue += "0" + lHour.ToString() + ":";
            else
                sValue += lHour.ToString() + ":";

            if (lMinute < 10)
                sValue += "0" + lMinute.ToString() + ":";
            else
                sValue += lMinute.ToString() + ":";

            if (lHalfSecond < 10)
                sValue += "0" + lHalfSecond.ToString();
            else
                sValue += lHalfSecond.ToString();

            return sValue;
        }


        /// <summary>
        /// Writes a cost according to the field's kind, looked up with the reference type and
        /// subtype rather than the object's own: numeric fields get the converted number, text
        /// fields get that number as text or HH:MM:SS when time unit index 3 is chosen, and time
        /// fields get a time of day. Other kinds are left unwritten.
        /// </summary>
        void WriteField(GEOHFIELD geoHField, int lFieldID, int lCost, bool bTimeCost)
        {

            double dV = 0;
            string sValue = "";
            VALUE_KIND fieldKind = m_gcAddon.GetXgoApi().GetFieldKindExt(m_geoMap,
                                                                         m_ulRefType,
                                                                         m_ulRefSubType,
                                                                         lFieldID);

            if ((fieldKind == VALUE_KIND.VK_REAL) || (fieldKind == VALUE_KIND.VK_INT))
            {
                dV = GetNumericCost(lCost, bTimeCost);
                
                m_gcAddon.GetXgoApi().Fields_SetNumericValue(m_geoMap, geoHField, lFieldID, dV);
            }
            else if (fieldKind == VALUE_KIND.VK_CHAR)
            {
                if ((bTimeCost == true) && (m_ffnParams.m_lTimeUnitIndex == 3))
                {
                    sValue = GetHHMMSSCost(lCost);
                }
                else
                {
                    dV = GetNumericCost(lCost, bTimeCost);
                    // double.ToString uses the current culture, so the decimal separator follows
                    // the machine's settings.
                    sValue = dV.ToString();
                }

                m_gcAddon.GetXgoApi().Fields_SetTextValue(m_geoMap, geoHField, lFieldID, sValue);
            }
            else if (fieldKind == VALUE_KIND.VK_TIME)
            {
                int lHour;
                int lMinute;
                int lHalfSecond;
                DateTime dateValue;
                GEOVALUE GeoValue;

                // get hh:mm::ss
                lHalfSecond = lCost / 100;

                lCost %= 100;
                lMinute = lHalfSecond / 60;

                lHalfSecond %= 60;
                lHour = lMinute / 60;

                lMinute %= 60;

                // The time is placed on today's date; the DateTime constructor only accepts hours
                // 0 to 23, so the cost must be under 24 hours for this branch.
                dateValue = new DateTime(DateTime.Now.Year,
                                            DateTime.Now.Month,
                                            DateTime.Now.Day,
                                            lHour,
                                            lMinute,
                                            lHalfSecond);

                GeoValue = new GEOVALUE(VALUE_KIND.VK_TIME);
                GeoValue.Set(dateValue);

                m_gcAddon.GetXgoApi().Fields_SetValue(m_geoMap, geoHField, lFieldID, GeoValue);
            }
        }
        #endregion

        /// <summary>
        /// Routes between m_crdStartPoint and every entry of m_lstCandidates in batches of at most
        /// m_ulFindNearestGranularity, keeping in nrObjectInfos the candidate with the lowest time
        /// cost (fastest mode) or distance cost. Returns true only if some candidate cost less than
        /// m_dMaxValue. Each batch resets the session, adds the start point, adds the batch's
        /// candidates on the other side, and calls FinishAddNodes before any Compute.
        /// </summary>
        bool FindNearestCandidates()
        {
            bool bSuccess = false;
            bool bLoop = true;
            bool bPreProcess = true;
            bool bCompute = false;
            bool bResult = true;
            uint ui = 0;
            uint uiLocalCount = 0;
            uint uiS = 0;
            uint uiD = 0;
            uint uiI = 0;
            double dTmpValue = 0.0;
            // Starting at the ceiling means a candidate at exactly the limit cost is never chosen.
            double dMinValue = m_dMaxValue;

            GEOOBJECT geoCandidate;
            GEOBIFIELDS geoBIF;
            GEOPOINT3D geoCrd;
            geoCrd = new GEOPOINT3D();

            // Cache to store candidate infos
            uint lCandidateCount;

            // uiD then tracks the index of the next unread candidate across batches.
            lCandidateCount = m_gcAddon.GetXgoApi().NumberOfObjectsInList(m_geoMap, m_lstCandidates);

            // Buffer sized to one batch; in reverse mode it holds a single entry.
            NearestObjectItem[] tblCandidateInfos = new NearestObjectItem[m_ulFindNearestGranularity];

            while (bLoop == true)
            {
                if (bPreProcess == true)
                {
                    // Clears the previous batch's nodes so each batch routes only its own
                    // candidates plus the start point.
                    m_session.ResetStartsAndArrivals(null);

                    // Direct mode routes from the object to the candidates, reverse mode from the
                    // candidates to the object.
                    if (m_ffnParams.m_bDirect == true)
                        bResult = (m_session.AddOrigin(m_crdStartPoint, null) > 0);
                    else
                        bResult = (m_session.AddDestination(m_crdStartPoint, null) > 0);

                    // If the start point cannot be added on the first pass, bCompute stays false
                    // and the loop ends with no result.
                    if (bResult == true)
                    {
                        bCompute = true;
                        bPreProcess = false;
                    }
                }
                else
                    bCompute = true;

                if (bCompute == true)
                {
                    ui = 0;
                    uiLocalCount = 0;
                    uiI = 0;
                    uiS = 0;

                    // Scans from uiD until the list ends or the batch holds enough accepted
                    // points; uiS counts every scanned entry, accepted or not, so uiD also
                    // advances past rejected ones. E.g. 2500 candidates in batches of 1000 start
                    // at uiD 0, 1000 and 2000, and the last batch ends at 2500.
                    for (uiI = uiD; ((uiI < lCandidateCount) && (ui < m_ulFindNearestGranularity)); uiI++)
                    {
                        // Valtavo object lists are 1-based.
                        geoCandidate = m_gcAddon.GetXgoApi().GetObjectFromList(m_geoMap, m_lstCandidates, uiI + 1); //list start with 1
                        if (geoCandidate.IsValid() == true)
                        {
                            m_gcAddon.GetXgoApi().GetBuiltInFields(m_geoMap, geoCandidate, out geoBIF);
                            geoCrd.X = geoBIF.biX;
                            geoCrd.Y = geoBIF.biY;
                            geoCrd.Z = 0;

                            tblCandidateInfos[uiLocalCount].m_lObjectID = m_gcAddon.GetXgoApi().GetObjectID(m_geoMap, geoCandidate).val;
                            // Candidate positions go from map coordinates to routing coordinates,
                            // as the start point does in BuildCandidates.
                            m_coordConverter.GCToSiti(geoCrd, ref tblCandidateInfos[uiLocalCount].m_crdPoint);
                            tblCandidateInfos[uiLocalCount].m_bPointUsed = false;
                            tblCandidateInfos[uiLocalCount].m_lDistanceCost = 0;
                            tblCandidateInfos[uiLocalCount].m_lTimeCost = 0;

                            if (m_ffnParams.m_bDirect == true)
                                bResult = (m_session.AddDestination(tblCandidateInfos[uiLocalCount].m_crdPoint, null) > 0);
                            else
                                bResult = (m_session.AddOrigin(tblCandidateInfos[uiLocalCount].m_crdPoint, null) > 0);

                            if (bResult == true)
                            {
                                tblCandidateInfos[uiLocalCount].m_bPointUsed = true;
                                ui++;
                                // uiLocalCount only counts accepted points, and the later loops
                                // walk up to it, so entries left over from a previous batch are
                                // not read.
                                uiLocalCount++;
                            }
                        }
                        uiS++;
                    }
                    uiD += uiS;

                    // Reaching the list end makes this the last batch; otherwise the next pass
                    // resets the session and adds the start point again.
                    if (uiI == lCandidateCount)
                        bLoop = false;
                    else
                        bPreProcess = true;

                    // If finishing the nodes fails, this batch is skipped but later batches still
                    // run.
                    if (m_session.FinishAddNodes(null) == true)
                    {
                        // In reverse mode each candidate is an origin, so each needs its own
                        // Compute and the cost is read at the start point.
                        if (m_ffnParams.m_bDirect == false)
                        {
                            uiI = 0;
                            for (; uiI < uiLocalCount; uiI++)
                            {
                                if (tblCandidateInfos[uiI].m_bPointUsed == true)
                                {
                                    if (m_results.Compute(tblCandidateInfos[uiI].m_crdPoint, true, null) == true)
                                    {
                                        if (m_ffnParams.m_bFastest == true)
                                            dTmpValue = m_results.GetCost(m_crdStartPoint, m_timeCost);
                                        else
                                            dTmpValue = m_results.GetCost(m_crdStartPoint, m_distanceCost);

                                        if (dTmpValue < dMinValue)
                                        {
                                            // The winner is copied out with both its distance and
                                            // time costs, whichever one was compared, so
                                            // FillFields can write either.
                                            nrObjectInfos = tblCandidateInfos[uiI];
                                            nrObjectInfos.m_lDistanceCost = m_results.GetCost(m_crdStartPoint, m_distanceCost);
                                            nrObjectInfos.m_lTimeCost = m_results.GetCost(m_crdStartPoint, m_timeCost);
                                            dMinValue = dTmpValue;
                                            bSuccess = true;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // In direct mode one Compute from the start point gives the costs to
                            // every candidate in the batch.
                            if (m_results.Compute(m_crdStartPoint, true, null) == true)
                            {
                                uiI = 0;
                                for (; uiI < uiLocalCount; uiI++)
                                {
                                    if (tblCandidateInfos[uiI].m_bPointUsed == true)
                                    {
                                        if (m_ffnParams.m_bFastest == true)
                                            dTmpValue = m_results.GetCost(tblCandidateInfos[uiI].m_crdPoint, m_timeCost);
                                        else
                                            dTmpValue = m_results.GetCost(tblCandidateInfos[uiI].m_crdPoint, m_distanceCost);

                                        // The strict comparison keeps the earlier candidate when
                                        // two costs tie.
                                        if (dTmpValue < dMinValue)
                                        {
                                            nrObjectInfos = tblCandidateInfos[uiI];
                                            nrObjectInfos.m_lDistanceCost = m_results.GetCost(tblCandidateInfos[uiI].m_crdPoint, m_distanceCost);
                                            nrObjectInfos.m_lTimeCost = m_results.GetCost(tblCandidateInfos[uiI].m_crdPoint, m_timeCost);
                                            dMinValue = dTmpValue;
                                            bSuccess = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                    bLoop = false;
            }
            return bSuccess;
        }

        /// <summary>
        /// Collects into m_lstCandidates the source objects within m_dMaxDistance of geoObject,
        /// leaving out geoObject itself and any object IsValidCandidate rejects, and sets
        /// m_crdStartPoint; returns whether any candidate was found.
        /// </summary>
        bool BuildCandidates(GEOOBJECT geoObject)
        {
            GEOPOINT geoPt = new GEOPOINT();
            // Cleared first so a skipped or empty object never leaves the previous object's
            // candidates behind.
            m_gcAddon.GetXgoApi().ClearList(m_geoMap, m_lstCandidates);

            // Objects not matching the reference type and subtype keep an empty list and return
            // false.
            if (m_ulRefType == m_gcAddon.GetXgoApi().GetObjectType(m_geoMap, geoObject) &&
                m_ulRefSubType == m_gcAddon.GetXgoApi().GetObjectSubType(m_geoMap, geoObject))
            {
                uint ui;
                GEOBIFIELDS geoBIF;
                GEOOBJECT geoCandidate;
               
                GEOOBJECTID idRef = m_gcAddon.GetXgoApi().GetObjectID(m_geoMap, geoObject);

                // Only X and Y of the built-in fields are used; the map-coordinate point feeds the
                // circle search and its converted copy feeds the routing.
                m_gcAddon.GetXgoApi().GetBuiltInFields(m_geoMap, geoObject, out geoBIF);
                geoPt.X = geoBIF.biX;
                geoPt.Y = geoBIF.biY;
                m_crdStartPoint = new Coordinate3D();
                m_coordConverter.GCToSiti(geoPt, ref m_crdStartPoint);

                // The radius is truncated to an int, e.g. 1200.7 map units searches 1200.
                GEOLIST lstNear = m_gcAddon.GetXgoApi().GetObjectsInCircle(m_geoMap,
                                                                            geoPt,
                                                                            (int)m_dMaxDistance,
                                                                            GETOBJECTFLAGS.None,
                                                                            (uint)(m_ffnParams.m_gcSrcTSTNode.Type),
                                                                            (uint)(m_ffnParams.m_gcSrcTSTNode.SubType));

                if (lstNear.IsValid() == true)
                {
                    uint lLength = m_gcAddon.GetXgoApi().NumberOfObjectsInList(m_geoMap, lstNear);

                    for (ui = 1; ui <= lLength; ui++)    // List start to 1 !!
                    {
                        geoCandidate = m_gcAddon.GetXgoApi().GetObjectFromList(m_geoMap, lstNear, ui);
                        if (geoCandidate.IsValid() == true)
                        {
                            // Skipping the object's own ID matters when source and destination
                            // objects share a type.
                            if ((m_gcAddon.GetXgoApi().GetObjectID(m_geoMap, geoCandidate).val != idRef.val) &&
                                    (IsValidCandidate(geoCandidate) == true))
                            {
                                m_gcAddon.GetXgoApi().AddObjectToList(m_geoMap, m_lstCandidates, geoCandidate);
                            }
                        }
                    }
                    // The temporary circle list is deleted once its accepted objects are copied.
                    m_gcAddon.GetXgoApi().DeleteList(m_geoMap, lstNear);
                }
            }

            return (m_gcAddon.GetXgoApi().NumberOfObjectsInList(m_geoMap, m_lstCandidates) != 0);
        }

        /// <summary>
        /// Accepts a candidate whose type and subtype match the source node, where a source type or
        /// subtype of 0 matches anything, and, when a source filter is set, whose ID is in
        /// m_subset. E.g. source type 5 with subtype 0 accepts every subtype of type 5.
        /// </summary>
        bool IsValidCandidate(GEOOBJECT geoCandidate)
        {
            bool bValide = false;
            uint ulType = m_gcAddon.GetXgoApi().GetObjectType(m_geoMap, geoCandidate);
            uint ulSubType = m_gcAddon.GetXgoApi().GetObjectSubType(m_geoMap, geoCandidate);

            if ((ulType == m_ffnParams.m_gcSrcTSTNode.Type) ||
                (m_ffnParams.m_gcSrcTSTNode.Type == 0))
            {
                if ((ulSubType == m_ffnParams.m_gcSrcTSTNode.SubType) ||
                    (m_ffnParams.m_gcSrcTSTNode.SubType == 0))
                {
                    if (m_ffnParams.m_gcSrcFilterKind == FILTER_KIND.TYPEFILTER_NONE)
                        bValide = true;
                    else
                    {
                        GEOOBJECTID geoID;
                        geoID = m_gcAddon.GetXgoApi().GetObjectID(m_geoMap, geoCandidate);
                        if ((geoID.IsValid() == true) &&
                            (m_subset.Contains(geoID) == true))
                        {
                            bValide = true;
                        }
                    }
                }
            }

            return bValide;
        }

        #region Begin/EndBuild and ComputeMaximalDistance

        /// <summary>
        /// Prepares one run: turns off flushing, creates the coordinate converter, the routing
        /// session with its traffic, cost multiplier and reject flags, the results object and the
        /// candidate list, then loads the source subset and the search limits. Returns false if the
        /// candidate list cannot be created, and Fill then goes straight to EndBuild.
        /// </summary>
        bool BeginBuild()
        {
            bool bValue = true;
            // Flushing stays off for the whole run and is turned back on in EndBuild.
            m_gcAddon.GetXgoApi().SetFlushMode(m_geoMap, false);
            m_coordConverter = new CoordinateConverter(m_geoMap, m_graphProperties.Graph);
            if (m_coordConverter != null)
            {
                nrObjectInfos = new NearestObjectItem();

                // The session routes with the speed profile in fastest mode and with mode 1
                // otherwise, matching the cost compared in FindNearestCandidates.
                if (m_ffnParams.m_bFastest == true)
                    m_itiKind = GetSpeedProfile(m_geoMap, m_graphProperties);
                else
                    m_itiKind = new ItiMode(1);

                SessionParameters sp = new SessionParameters();
                sp.itiMode.itiMode = m_itiKind.itiMode;
                sp.sessionFlags = 17u;
                // Snap distance and logical level come from the global defaults for this map.
                sp.connectDistMaxMeter = GlobalParametersDlg.GetDefaultSnapDistance(m_geoMap);
                sp.refLevel = (byte)GlobalParametersDlg.GetDefaultLogicalLevel(m_geoMap);
                sp.nbMaxLinksAdded = 1;

                m_session = new Session(m_graphProperties.Graph, sp);
                m_graphProperties.SetTrafficInformations(m_session);
                m_graphProperties.SetLinkCostMultiplier(m_session);
                m_results = new Results(m_session);
                // SetRejectFlags uses m_session, so it must follow the session's creation.
                SetRejectFlags();

                // lst 
                m_lstCandidates = m_gcAddon.GetXgoApi().CreateNewList(m_geoMap);

                if (m_lstCandidates.IsValid() == true)
                {
                    // Subset IDs are gathered only when a source filter is set, because
                    // IsValidCandidate skips the lookup otherwise.
                    if (m_ffnParams.m_gcSrcFilterKind != FILTER_KIND.TYPEFILTER_NONE)
                    {
                        GEOITERATOR geoIter;
                        geoIter = m_gcAddon.GetXgoApi().Iterator_Create(m_geoMap, 
                                                                        (ushort)m_ffnParams.m_gcSrcFilterKind,
                                                                        m_ffnParams.m_lSrcFilterID);

                        if (geoIter.IsValid() == true)
                        {
                            GEOOBJECT geoObject;
                            GEOOBJECTID geoID;
                            geoObject = m_gcAddon.GetXgoApi().Iterator_GetFirst(geoIter);
                            while (geoObject.IsValid() == true)
                            {
                                geoID = m_gcAddon.GetXgoApi().GetObjectID(m_geoMap, geoObject);
                                m_subset.Add(geoID, geoID);
                                geoObject = m_gcAddon.GetXgoApi().Iterator_GetNext(geoIter);
                            }
                            m_gcAddon.GetXgoApi().Iterator_Destroy(geoIter);
                        }
                    }

                    // Limits are computed only once the list exists; otherwise the 1.0 defaults
                    // remain.
                    ComputeMaximalDistance();
                }
                else
                    bValue = false;
            }
            else
                bValue = false;

            return bValue;
        }

        /// <summary>
        /// Turns the user limit into a search radius in map units and a cost ceiling in hundredths.
        /// In fastest mode the radius is how far the SmartIti Matrix_Default_Speed parameter
        /// (fallback 60) covers in the time limit; in distance mode it is the limit itself in
        /// meters. If the unit info cannot be read, both keep their previous values.
        /// </summary>
        void ComputeMaximalDistance()
        {
            GEOUNITINFO geoInfo;
            if (m_gcAddon.GetXgoApi().GetUnitInfo(m_gcAddon.GetXgoApi().GetUnit(m_geoMap), out geoInfo) == true)
            {

                int iPrecision = m_gcAddon.GetXgoApi().GetPrecision(m_geoMap);
                // Divisor built from the unit's uiMeter and the map precision that turns the meter
                // radius into the units GetObjectsInCircle takes; e.g. uiMeter 1 and precision 2
                // give 100.
                double dDenom = geoInfo.uiMeter * Math.Pow(10.0, (double)iPrecision);


                if (m_ffnParams.m_bFastest == true)
                {
                    int lSpeed = m_gcAddon.GetXgoApi().GetLongParam("SmartIti", "Matrix_Default_Speed", 60);
                    // Limit index 0 is hours, anything else minutes. E.g. 2 hours at speed 60
                    // gives 120, then 120000 m, with a ceiling of 720000; 30 minutes gives 30,
                    // then 30000 m, with a ceiling of 180000. The long cast keeps the
                    // limit-times-speed product in 64-bit integers.
                    if (m_ffnParams.m_lLimitUnitIndex == (int)0)
                    {
                        m_dMaxDistance = (long)m_ffnParams.m_ulLimit * lSpeed;
                        m_dMaxValue = m_ffnParams.m_ulLimit * 60.0 * 60.0 * 100.0;
                    }
                    else
                    {
                        m_dMaxDistance = (long)m_ffnParams.m_ulLimit * lSpeed / 60.0;
                        m_dMaxValue = m_ffnParams.m_ulLimit * 60.0 * 100.0;
                    }
                    m_dMaxDistance *= 1000.0;
                }
                else
                {
                    // An unknown index leaves m_dMaxDistance unchanged. E.g. a 5 km limit gives
                    // 5000 m and a ceiling of 500000 hundredths of a meter.
                    switch (m_ffnParams.m_lLimitUnitIndex)
                    {
                        case 0:		// LIMIT KM
                            m_dMaxDistance = m_ffnParams.m_ulLimit * 1000.0;
                            break;

                        case 1:		// LIMIT M
                            m_dMaxDistance = m_ffnParams.m_ulLimit;
                            break;

                        case 2:		// LIMIT MILES
                            m_dMaxDistance = m_ffnParams.m_ulLimit * 1609.344;
                            break;

                        case 3:		// LIMIT YARD
                            m_dMaxDistance = m_ffnParams.m_ulLimit * 0.9144;
                            break;

                        case 4:		// LIMIT FEET
                            m_dMaxDistance = m_ffnParams.m_ulLimit * 0.3048;
                            break;
                    }
                    // The ceiling is taken before the division below, so it stays in cost units
                    // while the radius moves to map units.
                    m_dMaxValue = m_dMaxDistance * 100.0;
                }

                // E.g. 5000 m over a divisor of 100 gives a radius of 50.
                m_dMaxDistance /= dDenom;
            }
        }

        /// <summary>
        /// Finds the cost-table mode whose description name equals the map's WAY/ITI_PROFILE
        /// resource, looking only at modes above 2; returns mode 2 when the resource is empty or no
        /// name matches. The scan starts at mode 1 and stops when GetDescription returns false or a
        /// match is found.
        /// </summary>
        private ItiMode GetSpeedProfile(GEOMAP geoMap, GraphProperties graphProperties)
        {
            bool bLoop = true;
            ItiMode itiReturn = new ItiMode(2);
            string sSpeedProfileValue = m_gcAddon.GetXgoApi().GetStrResource(geoMap, "WAY", "ITI_PROFILE");

            if (sSpeedProfileValue != "")
            {
                CostTable costTable = graphProperties.Graph.GetCostTable();
                CostTable_Description description = new CostTable_Description();
                ItiMode itiTmp = new ItiMode(1);
                
                while (bLoop == true)
                {
                    bLoop = costTable.GetDescription(itiTmp, description);

                    if (bLoop == true)
                    {
                        if (itiTmp.itiMode > 2)
                        {
                            if (description.descriptionName == sSpeedProfileValue)
                            {
                                itiReturn.itiMode = itiTmp.itiMode;
                                bLoop = false;
                            }
                        }
                    }
                    itiTmp.itiMode++;
                }
            }

            return itiReturn;
        }

        /// <summary>
        /// Loads the current profile's reject flags from the resource ITI_PRF_ followed by the
        /// profile name, split on '@', and applies them to m_session; e.g. "A@B" adds flags A and
        /// B. An empty list still applies an empty RejectFlags.
        /// </summary>
        private void SetRejectFlags()
        {
            string[] sAsRejectList;
            RejectFlags rejectFlags = new RejectFlags();
            string sFlag = m_gcAddon.GetXgoApi().GetStrResource(m_geoMap, "WAY", "ITI_PROFILE");
            string sFlagList = m_gcAddon.GetXgoApi().GetStrResource(m_geoMap, "WAY", "ITI_PRF_" + sFlag);
            
            if (sFlagList != "")
            {
                string sList = sFlagList;
                sAsRejectList = sList.Split('@');
                
                foreach (string sFlagTmp in sAsRejectList)
                {
                    rejectFlags.AddFlag(sFlagTmp);
                }
            }

            m_session.SetRejectFlags(rejectFlags);
        }

        /// <summary>
        /// Undoes BeginBuild: restores flushing, deletes the candidate list, and disposes the
        /// results before the session they were created from; nulling both keeps a later call from
        /// disposing them twice.
        /// </summary>
        void EndBuild()
        {
            m_gcAddon.GetXgoApi().SetFlushMode(m_geoMap, true);
            if (m_lstCandidates.IsValid() == true)
                m_gcAddon.GetXgoApi().DeleteList(m_geoMap, m_lstCandidates);

            if (m_results != null)
                m_results.Dispose();
            m_results = null;

            if (m_session != null)
                m_session.Dispose();
            m_session = null;
        }
        #endregion
    }
}
