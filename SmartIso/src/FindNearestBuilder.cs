/*
 * Searches around the selected map object for objects matching the destination type filter that
 * can be reached by route within a distance or time limit, and keeps the cheapest. Find drives the
 * stages: BeginBuild creates the routing session, its results, the reject flags, the source-filter
 * ID set and the limits; BuildCandidates collects objects in a circle around the start point;
 * FindNearestCandidates feeds them to the session in batches and drops those over the cost bound;
 * EndBuild releases the list, results and session. The stages share m_session, m_results,
 * m_lstCandidates and m_crdStartPoint, so they must run in this order. The outcome is read through
 * NearestObjects.
 */
using System.Collections;
using TalviBex;
using ValtaVo.SmartIti;

namespace SmartIso
{
	/// <summary>
	/// Summary description for FindNearestBuilder.
	/// </summary>
	internal class FindNearestBuilder
	{
		/// <summary>
		/// Batch size in from-mode: how many accepted candidate points go into one session before
		/// costs are read and the session is reset.
		/// </summary>
		private const uint			FindNearestGranularity = 1000;
		private GCAddon				m_gcAddon;
		/// <summary>
		/// Object IDs produced by the source filter iterator in BeginBuild, stored as both key and
		/// value; IsValidCandidate consults it only when a source filter kind is set.
		/// </summary>
		private Hashtable			m_subset;
		private GEOMAP				m_geoMap;
		private FindNearestParameters	m_fnParams;
		private GraphProperties		m_graphProperties;
		private Session				m_session;
		private ItiMode				m_itiKind;
		/// <summary>
		/// Search radius: first set in metres from the limit, then converted by
		/// ComputeMaximalDistance into map units for the circle search.
		/// </summary>
		private double				m_dMaxDistance;
		/// <summary>
		/// Upper bound on a route cost, on the scale GetCost returns; candidates above it are
		/// dropped.
		/// </summary>
		private double				m_dMaxValue;
		private CoordinateConverter	m_coordConverter;
		private GEOLIST				m_lstCandidates;
		private Coordinate3D		m_crdStartPoint;
		private Results				m_results;
		private ArrayList			m_lstNearest;
		/// <summary>
		/// Cost modes passed to GetCost so both a distance and a time cost can be read from the
		/// same results, whatever mode the session routes with (m_itiKind).
		/// </summary>
		private ItiMode				m_distanceCost;
		private ItiMode				m_timeCost;
		private uint				m_ulFindNearestGranularity;

		public FindNearestBuilder(GCAddon gcAddon, FindNearestParameters fnParams, GraphProperties graphProperties)
		{
			m_gcAddon = gcAddon;
			m_fnParams = fnParams;
			m_graphProperties = graphProperties;
			m_geoMap = graphProperties.GeoMap;
			// Fallback limits that stay in place when ComputeMaximalDistance cannot read the map
			// unit info.
			m_dMaxDistance = 1.0f;
			m_dMaxValue = 1.0f;
			m_subset = new Hashtable();
			m_results = null;
			m_session = null;
			m_lstNearest = null;
			// From-mode routes from one origin to many destinations, so candidates are batched by
			// the thousand; the reverse mode computes per candidate origin and takes one candidate
			// per pass.
			if (m_fnParams.m_bFrom)
			{
				m_ulFindNearestGranularity = FindNearestGranularity;
			}
			else
			{
				m_ulFindNearestGranularity = 1;
			}
			m_distanceCost = new ItiMode(1);
			// Relies on m_gcAddon, m_geoMap and m_graphProperties being assigned above, since
			// GetSpeedProfile reads resources through them.
			m_timeCost = GetSpeedProfile(m_geoMap, m_graphProperties);
		}

		/// <summary>
		/// Each stage runs only if the previous one succeeded, and EndBuild is always called so the
		/// list, results and session are released even after a failure. Returns true only when at
		/// least one object survives the cost limit.
		/// </summary>
		public bool Find()
		{
			bool r = false;

			if (BeginBuild())
			{
				if (BuildCandidates())
				{
					r = FindNearestCandidates();
				}
			}
			EndBuild();
			return r;
		}

		/// <summary>
		/// Find the nearest objects.
		/// </summary>
		/// <returns>true if the operation has successfully been completed, otherwise false.</returns>
		private bool FindNearestCandidates()
		{
			bool bContinue = true;
			bool bAvailable = true;
			bool bRejected = true;
			bool bSessionAvailable = false;
			uint i;
			uint found = 0;
			uint nbLoops = 0;
			uint nBegin = 0;
			uint nEnd = 0;
			uint _nbNearestObjects = 0;
			double dblCost = 0f;

			GEOOBJECT		geoObject;
			GEOBIFIELDS		geoFields;
			GEOPOINT3D		ptCandidate = new GEOPOINT3D();
			NearestObjectItem item;
			_nbNearestObjects = m_gcAddon.GetXgoApi().NumberOfObjectsInList(m_geoMap, m_lstCandidates);
			m_lstNearest = new ArrayList((int)_nbNearestObjects);

			while (bContinue)
			{
				// bRejected is true on the first pass and after each partial batch, so the session
				// is cleared and the start point re-added before new candidate nodes go in.
				if (bRejected)
				{
					// Each time the origin is modified, reset the starts and arrivals. This is to reset the costs into the results.
					m_session.ResetStartsAndArrivals(null);
					if (m_fnParams.m_bFrom)
					{
						bAvailable = (m_session.AddOrigin(m_crdStartPoint, null) > 0);
					}
					else
					{
						bAvailable = (m_session.AddDestination(m_crdStartPoint, null) > 0);
					}
					if (bAvailable)
					{
						bSessionAvailable = true;
						bRejected = false;
					}
				}
				else
				{
					// Reuse the previous session
					bSessionAvailable = true;
				}
				if (bSessionAvailable)
				{
					found = 0;
					nbLoops = 0;
					nBegin = nEnd;

					for (i=nBegin; i<_nbNearestObjects; ++i)
					{
						// Checked before the object is fetched, so when the batch is full i stops
						// at the first unprocessed index and the next pass resumes there. Example:
						// 2500 accepted candidates in from-mode give passes over 0–999, 1000–1999
						// and 2000–2499; the last ends with i equal to the count, which stops the
						// outer loop.
						if (found >= m_ulFindNearestGranularity) break;
						// The list API is 1-based while i starts at 0.
						geoObject = m_gcAddon.GetXgoApi().GetObjectFromList(m_geoMap, m_lstCandidates,i+1);
						if (geoObject.IsValid())
						{
							m_gcAddon.GetXgoApi().GetBuiltInFields(m_geoMap, geoObject, out geoFields);
							item = new NearestObjectItem();
							ptCandidate.Set(geoFields.biX, geoFields.biY, 0);
							item.m_lObjectID	= m_gcAddon.GetXgoApi().GetObjectID(m_geoMap, geoObject).val;
							m_coordConverter.GCToSiti(ptCandidate, ref item.m_crdPoint);
							item.m_bPointUsed	= false;

							item.m_lDistanceCost	= 0;
							item.m_lTimeCost	= 0;


							if (m_fnParams.m_bFrom)
							{
								bAvailable = (m_session.AddDestination(item.m_crdPoint, null) > 0);
							}
							else
							{
								bAvailable = (m_session.AddOrigin(item.m_crdPoint, null) > 0);
							}
							// Points the session rejects stay in the list unmarked; the final
							// sweep removes them.
							if (bAvailable)
							{
								item.m_bPointUsed = true;
								++found;
							}
							m_lstNearest.Add(item);
						}
						// Counts every index visited, valid object or not, so nEnd marks where the
						// next pass starts.
						++nbLoops;
					}
					nEnd = nBegin+nbLoops;
					if (i == _nbNearestObjects)
					{
						bContinue = false;
					}
					else
					{
						bRejected = true;
					}
					if (m_session.FinishAddNodes(null))
					{
						// In the reverse mode each candidate is an origin: routes are computed
						// from its point and the cost is read at the start point.
						if (!m_fnParams.m_bFrom)
						{
							for (i=nBegin; i<nEnd; ++i)
							{
								item = (NearestObjectItem)m_lstNearest[(int)i];
								if (item.m_bPointUsed)
								{
									if (m_results.Compute(item.m_crdPoint, true, null))
									{
										if (m_fnParams.m_bFastest)
										{
											dblCost = m_results.GetCost(m_crdStartPoint, m_timeCost);
										}
										else
										{
											dblCost = m_results.GetCost(m_crdStartPoint, m_distanceCost);
										}

										// The cost picked by m_bFastest decides the cut-off; both
										// distance and time costs are stored for kept items.
										// Example: a 5 km distance limit gives m_dMaxValue 500000,
										// so a cost of 480000 is kept and 510000 unmarks the item.
										if (dblCost <= m_dMaxValue)
										{
											item.m_lDistanceCost = m_results.GetCost(m_crdStartPoint, m_distanceCost);
											item.m_lTimeCost = m_results.GetCost(m_crdStartPoint, m_timeCost);

										}
										else
										{
											item.m_bPointUsed = false;
										}
										// Writing the item back keeps the changes if
										// NearestObjectItem is a value type, since the cast out of
										// the ArrayList then yields a copy.
										m_lstNearest[(int)i] = item;
									}
								}
							}
						}
						else
						{
							// From-mode needs one computation from the start point, after which
							// each candidate's cost is read at its own point.
							if (m_results.Compute(m_crdStartPoint, true, null))
							{
								for (i=nBegin; i<nEnd; ++i)
								{
									item = (NearestObjectItem)m_lstNearest[(int)i];
									if (item.m_bPointUsed)
									{
										if (m_fnParams.m_bFastest)
										{
											dblCost = m_results.GetCost(item.m_crdPoint, m_timeCost);
										}
										else
										{
											dblCost = m_results.GetCost(item.m_crdPoint, m_distanceCost);
										}

										if (dblCost <= m_dMaxValue)
										{
											item.m_lDistanceCost = m_results.GetCost(item.m_crdPoint, m_distanceCost);
											item.m_lTimeCost = m_results.GetCost(item.m_crdPoint, m_timeCost);

										}
										else
										{
											item.m_bPointUsed = false;
										}
										m_lstNearest[(int)i] = item;
									}
								}
							}
						}
					}
					nBegin = nEnd;
				}
				else
				{
					bContinue = false;
				}
			}
			int size = m_lstNearest.Count;
			// Walks backwards so RemoveAt does not shift entries not yet visited.
			for (int k=size-1; k>=0; --k)
			{
				item = (NearestObjectItem) m_lstNearest[k];
				if (!item.m_bPointUsed)
				{
					m_lstNearest.RemoveAt(k);
				}
			}
			// A zero m_ulNumber keeps every object within the limit. Otherwise the list is sorted
			// and cut to its first m_ulNumber entries; for example 8 survivors and m_ulNumber 5
			// remove 3 starting at index 5.
			if (m_fnParams.m_ulNumber > 0)
			{
				if (m_lstNearest.Count > m_fnParams.m_ulNumber)
				{
					m_lstNearest.Sort(new NearestObjectItemComparer(m_fnParams.m_bFastest));
					m_lstNearest.RemoveRange((int)m_fnParams.m_ulNumber, (int)(m_lstNearest.Count - m_fnParams.m_ulNumber));
				}
			}
			// Sorts again so the result is ordered also when no truncation took place.
			m_lstNearest.Sort(new NearestObjectItemComparer(m_fnParams.m_bFastest));
			return (m_lstNearest.Count > 0);
		}

		/// <summary>
		/// Build the candidate lists. Candidates are limited by the search area and the destination filter.
		/// </summary>
		/// <returns>true if the candidate lists have successfully been builded, otherwise false.</returns>
		private bool BuildCandidates()
		{
			GEOPOINT			ptSearchPoint = new GEOPOINT();
			GEOOBJECT			geoObject;
			GEOBIFIELDS			geoFields;
			// Only the first selected object serves as the search origin; without a valid
			// selection the candidate list stays empty and the method returns false.
			GEOOBJECT			ptSrcObject = m_gcAddon.GetXgoApi().GetSelectedObject(m_geoMap, 1);
			if (ptSrcObject.IsValid())
			{
				GEOOBJECTID     currentObjectID = m_gcAddon.GetXgoApi().GetObjectID(m_geoMap, ptSrcObject);

				int nObjectType = m_gcAddon.GetXgoApi().GetObjectKind(m_geoMap, ptSrcObject);
				// Kind 4 objects are located through their geometry rather than their built-in X
				// and Y fields.
				if (nObjectType == 4)
				{
					GEOGEOMETRY geoMtpFrom = m_gcAddon.GetXgoApi().Geom_GetFromObject(m_geoMap, ptSrcObject);
					if (geoMtpFrom.IsValid())
					{
						// compute the gravity center
						if (m_gcAddon.GetXgoApi().Geom_GetCentroid(geoMtpFrom, out ptSearchPoint, GEOM_CENTERMODE.C_CENTER_GRAVITY))
						{
							GEOPOINT3D point3d = new GEOPOINT3D();
							point3d.X = ptSearchPoint.X;
							point3d.Y = ptSearchPoint.Y;
							// The gravity centre can lie outside the shape, so an interior point
							// replaces it in that case. If the first centroid call fails,
							// ptSearchPoint keeps its initial value.
							if (!m_gcAddon.GetXgoApi().Geom_IsPointIncluded(geoMtpFrom, point3d))
								m_gcAddon.GetXgoApi().Geom_GetCentroid(geoMtpFrom, out ptSearchPoint, GEOM_CENTERMODE.C_INSIDE_POINT);
						}
						m_gcAddon.GetXgoApi().Geom_Destroy(geoMtpFrom);
					}
				}
				else
				{
					m_gcAddon.GetXgoApi().GetBuiltInFields(m_geoMap, ptSrcObject, out geoFields);
					ptSearchPoint.X	= geoFields.biX;
					ptSearchPoint.Y	= geoFields.biY;
				}
				// The start point is kept in the graph's coordinate system for the session calls
				// in FindNearestCandidates.
				m_crdStartPoint = new Coordinate3D();
				m_coordConverter.GCToSiti(ptSearchPoint, ref m_crdStartPoint);

				// The radius is truncated to int, so 50.7 map units searches 50; the destination
				// type and subtype narrow the fetch before IsValidCandidate.
				GEOLIST lstObjectsInCircle = m_gcAddon.GetXgoApi().GetObjectsInCircle(m_geoMap, ptSearchPoint, (int)m_dMaxDistance, (GETOBJECTFLAGS)0,
					(uint)m_fnParams.m_gcDstTSTNode.Type, (uint)m_fnParams.m_gcDstTSTNode.SubType);
				if (lstObjectsInCircle.IsValid())
				{
					uint nbFetched = m_gcAddon.GetXgoApi().NumberOfObjectsInList(m_geoMap, lstObjectsInCircle);
					for (uint i=1; i<=nbFetched; ++i)
					{
						geoObject = m_gcAddon.GetXgoApi().GetObjectFromList(m_geoMap, lstObjectsInCircle, i);
						if (geoObject.IsValid())
						{
							// The selected object itself is skipped, compared by ID value.
							if (m_gcAddon.GetXgoApi().GetObjectID(m_geoMap, geoObject).val != currentObjectID.val)
							{
								if (IsValidCandidate(geoObject))
								{
									m_gcAddon.GetXgoApi().AddObjectToList(m_geoMap, m_lstCandidates, geoObject);
								}
							}
						}
					}
					m_gcAddon.GetXgoApi().DeleteList(m_geoMap, lstObjectsInCircle);
				}
			}
			return (m_gcAddon.GetXgoApi().NumberOfObjectsInList(m_geoMap, m_lstCandidates) != 0);
		}

		/// <summary>
		/// Check if the candidate is compatible with the iti min and max speeds and the destination filter .
		/// </summary>
		/// <param name="geoCandidate">a GCObject containing the candidate.</param>
		/// <returns>true if the candidate is compatible, otherwise false.</returns>
		private bool IsValidCandidate(GEOOBJECT geoCandidate)
		{
			bool r = false;
			uint nType = m_gcAddon.GetXgoApi().GetObjectType(m_geoMap, geoCandidate);
			uint nSubTypeID = m_gcAddon.GetXgoApi().GetObjectSubType(m_geoMap, geoCandidate);
			// A zero type or subtype acts as a wildcard.
			if ((nType == m_fnParams.m_gcDstTSTNode.Type) || (m_fnParams.m_gcDstTSTNode.Type == 0))
			{
				if ((nSubTypeID == m_fnParams.m_gcDstTSTNode.SubType) || (m_fnParams.m_gcDstTSTNode.SubType == 0))
				{
					// With a source filter, only objects whose IDs BeginBuild collected into
					// m_subset pass.
					if (m_fnParams.m_gcSrcFilterKind == TalviBex.FILTER_KIND.FILTER_NONE)
					{
						r = true;
					}
					else
					{
						GEOOBJECTID objID = m_gcAddon.GetXgoApi().GetObjectID(m_geoMap, geoCandidate);
						if (objID.IsValid())
						{
							if (m_subset.Contains(objID))
							{
								r = true;
							}
						}
					}
				}
			}
			return r;
		}

		/// <summary>
		/// Initialize the data before the process of computing.
		/// </summary>
		/// <returns>true if the data are initialized, otherwise false.</returns>
		private bool BeginBuild()
		{
			bool r = true;
			m_coordConverter = new CoordinateConverter(m_geoMap, m_graphProperties.Graph);

			if (m_coordConverter != null)
			{
				// Fastest routes with the named speed profile; otherwise mode 1, the same mode
				// used for m_distanceCost.
				if (m_fnParams.m_bFastest)
				{
					m_itiKind = GetSpeedProfile(m_geoMap, m_graphProperties);
				}
				else
				{
					m_itiKind = new ItiMode(1);
				}

				SessionParameters sp = new SessionParameters();
				sp.itiMode.itiMode = m_itiKind.itiMode;
				sp.sessionFlags = 17;
				sp.connectDistMaxMeter = GlobalParametersDlg.GetDefaultSnapDistance(m_geoMap);
				sp.refLevel = (byte)GlobalParametersDlg.GetDefaultLogicalLevel(m_geoMap);

				m_session = new Session(m_graphProperties.Graph, sp);
				m_graphProperties.SetTrafficInformations(m_session);
				m_graphProperties.SetLinkCostMultiplier(m_session);
				m_results = new Results(m_session);
				// SetRejectFlags calls into m_session, so it must follow the session's creation.
				SetRejectFlags();

				m_lstCandidates = m_gcAddon.GetXgoApi().CreateNewList(m_geoMap);
				if (m_lstCandidates.IsValid())
				{
					GEOOBJECTID tmpObjID;
					if (m_fnParams.m_gcSrcFilterKind != TalviBex.FILTER_KIND.FILTER_NONE)
					{
						GEOITERATOR geoIterator = m_gcAddon.GetXgoApi().Iterator_Create(m_geoMap, (ushort)m_fnParams.m_gcSrcFilterKind, m_fnParams.m_lSrcFilterID);
						if (geoIterator.IsValid())
						{
							GEOOBJECT geoFirstSub = m_gcAddon.GetXgoApi().Iterator_GetFirst(geoIterator);
							while (geoFirstSub.IsValid())
							{
								tmpObjID = m_gcAddon.GetXgoApi().GetObjectID(m_geoMap, geoFirstSub);
								// Hashtable.Add throws ArgumentException if the iterator returns
								// the same ID twice.
								m_subset.Add(tmpObjID, tmpObjID);
								geoFirstSub = m_gcAddon.GetXgoApi().Iterator_GetNext(geoIterator);
							}
							m_gcAddon.GetXgoApi().Iterator_Destroy(geoIterator);
						}
					}
					// The limits are computed only when the candidate list exists; otherwise
					// BeginBuild returns false.
					ComputeMaximalDistance();
				}
				else
				{
					r = false;
				}
			}
			else
			{
				r = false;
			}

			return r;
		}

		/// <summary>
		/// Compute the maximal distance to be used.
		/// </summary>
		private void ComputeMaximalDistance()
		{
			GEOUNITINFO geoUnitInfo;
			if (m_gcAddon.GetXgoApi().GetUnitInfo(m_gcAddon.GetXgoApi().GetUnit(m_geoMap), out geoUnitInfo))
			{
				int nPrecision	= m_gcAddon.GetXgoApi().GetPrecision(m_geoMap);
				// Metres per map coordinate step at the map precision, as in FillFieldWithNearestBuilder;
				// for example 1 metre per unit with precision 2 gives 100. Metres are divided by it.
				double dblPrecUnitMeter = geoUnitInfo.uiMeter * System.Math.Pow(10.0, nPrecision);
				if (m_fnParams.m_bFastest)
				{
					// 60 is passed as the default value for the speed parameter.
					int nSpeed	= m_gcAddon.GetXgoApi().GetLongParam("SmartIti", "Matrix_Default_Speed", 60);
					if (m_fnParams.m_lLimitUnitIndex == 0)
					{
						// Distance is limit times speed, divided by 60 for any index but 0, then
						// times 1000 into metres. Example with limit 2 and speed 60: index 0 gives
						// 120000 m and a cost bound of 720000; another index gives 2000 m and
						// 12000.
						m_dMaxDistance = m_fnParams.m_ulLimit*nSpeed;
						m_dMaxValue = m_fnParams.m_ulLimit*60.0*60.0*100.0;
					}
					else
					{
						m_dMaxDistance = (m_fnParams.m_ulLimit*nSpeed)/60.0;
						m_dMaxValue = m_fnParams.m_ulLimit*60.0*100.0;
					}
					m_dMaxDistance *= 1000;
				}
				else
				{
					// An index outside 0–4 leaves m_dMaxDistance at its earlier value, 1.0 from
					// the constructor.
					switch (m_fnParams.m_lLimitUnitIndex)
					{
						case 0: // km
							m_dMaxDistance = m_fnParams.m_ulLimit*1000.0;
							break;
						case 1: // m
							m_dMaxDistance = m_fnParams.m_ulLimit;
							break;
						case 2: // mile
							m_dMaxDistance = m_fnParams.m_ulLimit*(1609.344);
							break;
						case 3: // yard
							m_dMaxDistance = m_fnParams.m_ulLimit*(0.9144);
							break;
						case 4: // foot
							m_dMaxDistance = m_fnParams.m_ulLimit*(0.3048);
							break;
					}
					// The cost bound is 100 times the metre distance, e.g. 5 km gives 500000.
					m_dMaxValue = m_dMaxDistance*100;
				}
				// Example: 5000 m with 1 metre per unit and precision 2 becomes a radius of 50.
				m_dMaxDistance /= dblPrecUnitMeter;
			}
		}

		private ItiMode		GetSpeedProfile(GEOMAP geoMap, GraphProperties graphProperties)
		{
			bool bContinue = true;
			ItiMode profile,tmpProfile;
			profile = new ItiMode();
			// Mode 2 is returned when no profile is named or none matches.
			profile.itiMode = 2;
			// Get the defined profile
			string strProfile = m_gcAddon.GetXgoApi().GetStrResource(geoMap, "WAY", "ITI_PROFILE");
			if (strProfile != "")
			{
				// Get the modes
				CostTable costTable = graphProperties.Graph.GetCostTable();

				CostTable_Description description = new CostTable_Description();

				tmpProfile = new ItiMode();
				tmpProfile.itiMode = 1;
				// Modes are probed from 1 upward until GetDescription returns false; only modes
				// above 2 are matched by name, and the first match ends the loop.
				while (bContinue)
				{
					bContinue = costTable.GetDescription(tmpProfile, description);
					if (bContinue)
					{
						if (tmpProfile.itiMode > 2) // Do not use Distance or Walk.
						{
							if (description.descriptionName == strProfile)
							{
								profile.itiMode = tmpProfile.itiMode;
								bContinue = false;
							}
						}
					}
					++tmpProfile.itiMode;
				}
			}
			return profile;
		}

		/// <summary>
		/// Set the filters to the graph.
		/// </summary>
		private void SetRejectFlags()
		{
			RejectFlags rejects = new RejectFlags();
			string strProfile = m_gcAddon.GetXgoApi().GetStrResource(m_geoMap, "WAY", "ITI_PROFILE");
			// The reject flags come from a resource named ITI_PRF_ followed by the profile name,
			// whose value lists flags separated by '@'.
			string strRej = m_gcAddon.GetXgoApi().GetStrResource(m_geoMap, "WAY", "ITI_PRF_" + strProfile);
			if (strRej != "")
			{
				string[] filterFlags = strRej.Split('@');
				int count = 0;
				while (count < filterFlags.Length)
				{
					rejects.AddFlag(filterFlags[count]);
					++count;
				}
			}
			// Reached also when no flags were found, which sets an empty set on the session.
			m_session.SetRejectFlags(rejects);
		}

		/// <summary>
		/// Finalize the operation
		/// </summary>
		private void EndBuild()
		{
			// Runs even when BeginBuild failed, so each resource is checked before release;
			// results are disposed before the session they were created from.
			if (m_lstCandidates.IsValid())
			{
				m_gcAddon.GetXgoApi().DeleteList(m_geoMap, m_lstCandidates);
			}

			if (m_results != null) m_results.Dispose();
			m_results = null;

			if (m_session != null) m_session.Dispose();
			m_session = null;
		}

		/// <summary>
		/// Null until FindNearestCandidates has run; afterwards it holds only used items, in
		/// comparer order.
		/// </summary>
		public ArrayList NearestObjects
		{
			get
			{
				return m_lstNearest;
			}
		}
	}
}
