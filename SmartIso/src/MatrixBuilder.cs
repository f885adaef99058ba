/*
 * Writes a tab-separated matrix of road distance, travel time and average speed between two sets
 * of map objects. Build drives the sequence: BeginBuild opens the output file and creates the
 * routing session, RetrieveStartObjects and RetrieveArrivalObjects turn filtered map objects into
 * routable points, WriteHeader writes the column titles, then BuildMatrix runs once or twice
 * depending on the requested direction. BuildSubMatrix routes one start to the arrivals in
 * batches, and WriteToFile formats each pair as a row. The writer, session, results, point lists
 * and m_mxWay are shared across these calls, and EndBuild releases them at the end of Build.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

using System.Diagnostics;

using TalviBex;
using TalviBex.Tools;
using ValtaVo.SmartIti;


namespace SmartIso
{
	///<summary>
	/// Classe Utilitaire pour construire la matrice de distance
	///</summary>
	internal class MatrixBuilder
	{
		/// <summary>
		/// Passed as the fallback value when reading the "MatrixGranularity" parameter; it limits
		/// how many destinations are added to the session per routing pass.
		/// </summary>
		private const int Matrix_Granularity = 500;

		private GCAddon m_gcAddon;
		private GEOMAP m_geoMap;
		private MatrixParameters m_matrixParams;
		private GraphProperties m_graphProperties;

		private Session m_session;

		private CoordinateConverter m_coordConverter;

		private ItiMode m_itiKind;

		private ArrayList m_lstStarts;
		private ArrayList m_lstArrivals;
		private StreamWriter m_streamWriter;
		private string m_strOutputFile;
		/// <summary>
		/// Straight-line radius in metres used to pre-filter destinations before routing; 0 means
		/// no pre-filter, and it stays 0 unless a restriction is requested.
		/// </summary>
		private double m_dMaxDistance;

		private ItiMode m_distanceCost;
		private ItiMode m_timeCost;

		/// <summary>
		/// Counts accepted destinations, not visited ones, so a batch can span more list entries
		/// than this value when some are filtered out.
		/// </summary>
		private int m_lMatrixGranularity;

		private Results m_results;

		/// <summary>
		/// Current direction, set by Build before each pass; WriteToFile reads it to decide which
		/// name field applies to each ID.
		/// </summary>
		MatrixWay m_mxWay;

		///<summary>
		///Constructeur de la classe
		///</summary>
		///<param name="gcAddon">interface Addon</param>
		///<param name="graphProperties">propriétés du graphe concerné</param>
		///<param name="strOutputFile">nom du fichier de sortie</param>
		public MatrixBuilder(GCAddon gcAddon, MatrixParameters matrixParams, GraphProperties graphProperties, string strOutputFile)
		{
			m_gcAddon = gcAddon;
			m_matrixParams = matrixParams;
			m_graphProperties = graphProperties;
			m_geoMap = graphProperties.GeoMap;
			
			m_streamWriter = null;
			m_lstStarts = null;
			m_lstArrivals = null;
			m_dMaxDistance = 0;

			m_strOutputFile = strOutputFile;
			
			m_results = null;
			m_session = null;
			m_mxWay = MatrixWay.Direct;

			// WriteToFile treats costs read with this mode as centimetres.
			m_distanceCost = new ItiMode((ushort)1); // CostTable Distance

			// GetSpeedProfile reads m_gcAddon, so the assignment above has to come first.
			m_timeCost = GetSpeedProfile(m_geoMap, m_graphProperties); // CostTable profil vitesse

			m_lMatrixGranularity = m_gcAddon.GetXgoApi().GetLongParam("SmartIti", "MatrixGranularity", Matrix_Granularity);
		}

		///<summary>
		/// Création de la matrice de distance
		///</summary>
		///<returns>résultat de la matrice</returns>
		public bool Build()
		{
			bool bRetCode = false;
			// A failed BeginBuild skips all work but still reaches EndBuild, which closes whatever
			// was created; the result stays false.
			if (BeginBuild())
			{
				// The && means arrivals are only gathered when at least one start was found; both
				// lists must be non-empty to write anything.
				if (RetrieveStartObjects() && RetrieveArrivalObjects())
				{
					WriteHeader();

					if (m_matrixParams.m_mxWay == MatrixWay.Direct)
					{
						m_mxWay = MatrixWay.Direct;
						bRetCode = BuildMatrix(m_lstStarts, m_lstArrivals);
					}
					else if (m_matrixParams.m_mxWay == MatrixWay.Reverse)
					{
						// Reverse swaps the lists so routes run from arrivals to starts, while
						// m_mxWay keeps the names tied to their own fields.
						m_mxWay = MatrixWay.Reverse;
						bRetCode = BuildMatrix(m_lstArrivals, m_lstStarts);
					}
					else
					{
						// Both directions are appended to the same file under the single header;
						// only the reverse pass decides the returned value.
						m_mxWay = MatrixWay.Direct;
						BuildMatrix(m_lstStarts, m_lstArrivals);
						m_mxWay = MatrixWay.Reverse;
						bRetCode = BuildMatrix(m_lstArrivals, m_lstStarts);
					}
				}
			}
			// Runs on every path, so the file is closed and the session disposed even when
			// retrieval finds nothing.
			EndBuild();
			return bRetCode;
		}

		///<summary>
		///Ecriture de l'entête
		///</summary>
		private void WriteHeader()
		{
			// Five columns, each followed by a tab, matching the row layout produced by
			// WriteToFile: start name, stop name, distance, time and speed.
			string strData = "";
			
			// Start Name
			strData = strData + m_gcAddon.ResManager.GetString("IDS_MATRIX_HEADER_START") + "\t";
			// Stop Name
			strData = strData + m_gcAddon.ResManager.GetString("IDS_MATRIX_HEADER_STOP") + "\t";
			// Dist
			strData = strData + m_gcAddon.ResManager.GetString("IDS_MATRIX_HEADER_DISTANCE") + "\t";
			// Time
			strData = strData + m_gcAddon.ResManager.GetString("IDS_MATRIX_HEADER_TIME") + "\t";
			// Speed
			strData = strData + m_gcAddon.ResManager.GetString("IDS_MATRIX_HEADER_SPEED") + "\t";

			m_streamWriter.WriteLine(strData);
		}

		///<summary>
		///Construction de la matrice
		///</summary>
		///<returns>résultat de la matrice</returns>
		private bool BuildMatrix(ArrayList lstStarts, ArrayList lstArrivals)
		{
			bool bRetCode = false;
			bool bNext = true;

			int lTotal = lstStarts.Count;

			string strMessage = m_gcAddon.ResManager.GetString("IDS_MATRIX_PROCESSING");

			string strWorkProgression = m_gcAddon.ResManager.GetString("IDS_PROGRESS_MATRIX");

			// The progress total is the number of starts; each start advances it by one.
			m_gcAddon.GetXgoApi().OpenWork(m_geoMap, lTotal, strWorkProgression, true);

			m_gcAddon.GetXgoApi().DisplayMessage(m_geoMap, strMessage);
			// Stops as soon as ProcessWork returns false, leaving the remaining starts without
			// rows.
			for (int i = 0; i < lTotal && bNext != false; i++)
			{
				BuildSubMatrix((QueuePointItem) lstStarts[i], lstArrivals);
				bNext = m_gcAddon.GetXgoApi().ProcessWork(m_geoMap, 1, lTotal);
				// True once at least one start has been processed.
				bRetCode = true;
			}

			m_gcAddon.GetXgoApi().CloseWork(m_geoMap);
			m_gcAddon.GetXgoApi().DisplayMessage(m_geoMap, "");

			return bRetCode;
		}

		///<summary>
		///Construction de la matrice
		///</summary>
		///<returns>résultat de la matrice</returns>
		private void BuildSubMatrix(QueuePointItem qItem, ArrayList lstArrivals)
		{
			QueuePointItem qDestPntItem;
			bool bNext = true;
			bool bBegin = true;
			bool bSetOk = false;

			int lStart = 0;
			int lStop = 0;
			int lIndex = 0;
			int lDestStop = 0;
			int lDestSet = 0;

			// Each pass adds up to m_lMatrixGranularity accepted destinations from index lStop
			// onward, computes routes, then writes rows for the visited range. Example with 1200
			// arrivals, granularity 500 and none filtered: passes cover 0–499, 500–999 and
			// 1000–1199, and the last one ends the loop.
			while (bNext)
			{
				if (bBegin)
				{
					// Every new batch clears the session and re-adds the same origin, because
					// destinations from the previous batch must not be computed again.
					m_session.ResetStartsAndArrivals((ProcessControl)null);

					// If the origin cannot be added, bSetOk stays false and the loop ends without
					// writing rows for this start.
					if (m_session.AddOrigin(qItem.m_crdPoint, null) > 0)
					{
						bSetOk = true;
						bBegin = false;
					}
				}
				else
				{
					bSetOk = true;
				}
		
				if (bSetOk)
				{
					lDestStop = 0;
					lDestSet = 0;

					for (lIndex = lStop; lIndex < lstArrivals.Count && lDestStop < m_lMatrixGranularity; lIndex++)
					{
						qDestPntItem = (QueuePointItem) lstArrivals[lIndex];
						// Reset before any test so a flag left by an earlier start or batch cannot
						// cause a stale row.
						qDestPntItem.m_bPointUsed = false;
						// Skips the start's own object, so no self-pair is written when the start
						// and arrival sets overlap.
						if (qItem.m_lObjectID != qDestPntItem.m_lObjectID)  // exlure les départs
						{
							if (m_dMaxDistance == 0)
							{
								if (m_session.AddDestination(qDestPntItem.m_crdPoint, null) > 0)
								{
									qDestPntItem.m_bPointUsed = true;
									lDestStop++;
								}
							}
							else
							{
								// Euclidean distance between the converted points, e.g. with a 10
								// km limit (10000) a point 3000 and 4000 away gives 5000 and is
								// kept.
								double dDistX = (qDestPntItem.m_crdPoint.xMeterOrLongDeg - qItem.m_crdPoint.xMeterOrLongDeg);
								double dDistY = (qDestPntItem.m_crdPoint.yMeterOrLatDeg - qItem.m_crdPoint.yMeterOrLatDeg);
								double dDist = Math.Sqrt(dDistX * dDistX + dDistY * dDistY);

								if (dDist <= m_dMaxDistance)
								{
									if (m_session.AddDestination(qDestPntItem.m_crdPoint, null) > 0)
									{
										qDestPntItem.m_bPointUsed = true;
										lDestStop++;
									}
								}
							}
						}
						// Stores the item back into the list so the cost loop below reads the
						// m_bPointUsed flag just set, even when the item is held as a copy.
						lstArrivals[lIndex] = qDestPntItem;
						lDestSet++;
					}

					// lStart equals the previous lStop here, so lStop becomes the index just past
					// the last visited arrival.
					lStop = lStart + lDestSet;
					if (lIndex == lstArrivals.Count)
					{
						bNext = false;
					}
					else
					{
						bBegin = true;
					}

					// If finishing the nodes or computing fails, this batch writes nothing but
					// lStart still advances, so the next batch continues from there.
					if (m_session.FinishAddNodes((ProcessControl)null) && m_results.Compute(qItem.m_crdPoint, true, null))
					{
						for (lIndex = lStart; lIndex < lStop; lIndex++)
						{
							qDestPntItem = (QueuePointItem) lstArrivals[lIndex];
							if (qDestPntItem.m_bPointUsed)
							{
								int lDistanceCost = m_results.GetCost(qDestPntItem.m_crdPoint, m_distanceCost);
								int lTimeCost = m_results.GetCost(qDestPntItem.m_crdPoint, m_timeCost);

								// Without a restriction every used, reachable destination is
								// written.
								if (m_dMaxDistance == 0 || m_matrixParams.m_bRestriction == false)
								{
									WriteToFile(qItem.m_lObjectID, qDestPntItem.m_lObjectID, lDistanceCost, lTimeCost);
								}
								else
								{
									// Distance costs are centimetres and m_dMaxDistance is metres,
									// hence the factor 100; a 10 km limit gives 10000 m and
									// accepts up to 1000000 cm.
									if ((m_matrixParams.m_bDistanceRestriction == true) && (lDistanceCost <= (m_dMaxDistance * 100)))
									{
										// Restriction en distance
										WriteToFile(qItem.m_lObjectID, qDestPntItem.m_lObjectID, lDistanceCost, lTimeCost);
									}
									else if ((m_matrixParams.m_bDistanceRestriction == false) && (lTimeCost <= (m_matrixParams.m_ulLimit * 60 * 100)))
									{
										WriteToFile(qItem.m_lObjectID, qDestPntItem.m_lObjectID, lDistanceCost, lTimeCost);
									}
								}
							}
						}
					}
					// The next batch starts where this one ended.
					lStart = lStop;
				}
				else
				{
					bNext = false;
				}
			}
		}

		///<summary>
		///Ecriture dans le fichier
		///</summary>
		private void WriteToFile(int lStartID, int lArrivalID, int lDistanceCost, int lTimeCost)
		{
			string strData = "";
			string strName;

			// In the reverse pass the start ID belongs to an arrival object, which is why the
			// destination name field is used for it.
			GEOOBJECTID geoObjectdID = new GEOOBJECTID();
			geoObjectdID.val = lStartID;
			GEOOBJECT geoObject = m_gcAddon.GetXgoApi().GetObjectFromID(m_geoMap, geoObjectdID);
			bool b = false;
			if (geoObject.IsValid())
			{
				if (m_mxWay == MatrixWay.Direct)
				{
					b = m_gcAddon.GetXgoApi().GetFieldTextValue(m_geoMap, geoObject, m_matrixParams.m_lSrcNameFldID, out strName);
				}
				else
				{
					b = m_gcAddon.GetXgoApi().GetFieldTextValue(m_geoMap, geoObject, m_matrixParams.m_lDstNameFldID, out strName);
				}
				// A missing object or field leaves the column empty, but its tab is still written
				// so columns stay aligned.
				if (b)
				{
					strData += strName;
				}
			}

			strData += "\t";
			
			geoObjectdID.val = lArrivalID;
			geoObject = m_gcAddon.GetXgoApi().GetObjectFromID(m_geoMap, geoObjectdID);
			if (geoObject.IsValid())
			{
				if (m_mxWay == MatrixWay.Direct)
				{
					b = m_gcAddon.GetXgoApi().GetFieldTextValue(m_geoMap, geoObject, m_matrixParams.m_lDstNameFldID, out strName);
				}
				else
				{
					b = m_gcAddon.GetXgoApi().GetFieldTextValue(m_geoMap, geoObject, m_matrixParams.m_lSrcNameFldID, out strName);
				}
				if (b)
				{
					strData += strName;
				}
			}

			strData += "\t";
			
			// Centimetres to whole metres, truncated: 123456 becomes 1234.
			int lDist = (lDistanceCost / 100);

			strData += lDist.ToString() + "\t";

			int lModulo = lTimeCost;

			// Time cost is in hundredths of a second: 375050 gives 3750 s, then 62 min 30 s, then
			// 1 h 2 min, printed as "01:02:30".
			int lSeconds = (lTimeCost / 100);
			
			lModulo = lTimeCost % 100;

			int lMinutes = lSeconds / 60;
			lSeconds = lSeconds % 60;

			int lHours = lMinutes / 60;
			lMinutes = lMinutes % 60;

			// Pads to two digits; hours of 100 or more print all their digits.
			if (lHours < 10)
			{
				strData += "0" + lHours.ToString() + ":";
			}
			else
			{
				strData += lHours.ToString() + ":";
			}

			if (lMinutes < 10)
			{
				strData += "0" + lMinutes.ToString() + ":";
			}
			else
			{
				strData += lMinutes.ToString() + ":";
			}

			if (lSeconds < 10)
			{
				strData += "0" + lSeconds.ToString() + "\t";
			}
			else
			{
				strData += lSeconds.ToString() + "\t";
			}

			// Distance in kilometres and time in hours give a speed in km/h rounded half up:
			// 1000000 cm over 60000 hundredths is 10 km in about 0.1667 h, so 60.
			double dDist = (double) lDistanceCost / 100000;	// lDistanceCost en cm
			double dTime = (double) lTimeCost / (100 * 3600);// lTimeCost en centiemes de secondes

			// A zero time leaves the speed column empty; the trailing tab below is still added.
			if (dTime == 0) // division par zéro
			{
			}
			else
			{
				int lSpeed = (int) (dDist / dTime + 0.5);
				strData += lSpeed.ToString();
			}

			strData += "\t";

			m_streamWriter.WriteLine(strData);
		}

		///<summary>
		///Initialisation de la création de la matrice
		///</summary>
		///<returns>résultat de l'initialisation</returns>
		private bool BeginBuild()
		{
			bool bResult = true;
			try
			{
				if (m_matrixParams.m_lEncoding == 0)
				{	//ANSI
					// Code page 0 selects the system default ANSI code page; the false argument
					// overwrites any existing file.
					m_streamWriter = new StreamWriter(m_strOutputFile, false, System.Text.Encoding.GetEncoding(0));
				}
				else if (m_matrixParams.m_lEncoding == 1)
				{	//UNICODE
					m_streamWriter = new StreamWriter(m_strOutputFile, false, System.Text.Encoding.Unicode);
				}
				else if (m_matrixParams.m_lEncoding == 2)
				{	//UTF_8
					m_streamWriter = new StreamWriter(m_strOutputFile, false, System.Text.Encoding.UTF8);
				}
			}
			catch (Exception e)
			{
				Trace.WriteLine(e.Message);
				bResult = false;
			}

			if (bResult) 
			{
				m_coordConverter = new CoordinateConverter(m_geoMap, m_graphProperties.Graph);

				if (m_coordConverter != null) 
				{
					int lCoef;

					// Turns the limit into a straight-line radius in metres. A distance limit is
					// in kilometres; a time limit uses a default speed in km/h, e.g. 30 minutes at
					// 60 km/h gives 30 km, then 30000 m.
					if (m_matrixParams.m_bRestriction)
					{
						if (m_matrixParams.m_bDistanceRestriction)
						{
							m_dMaxDistance = (m_matrixParams.m_ulLimit * 1000.0);
						}
						else
						{
							lCoef = m_gcAddon.GetXgoApi().GetLongParam("SmartIti", "Matrix_Default_Speed", 60);

							m_dMaxDistance = ((double) m_matrixParams.m_ulLimit * (double) lCoef) / 60.0;
							m_dMaxDistance = m_dMaxDistance * 1000;
						}
					}

					m_lstStarts = new ArrayList();
					m_lstArrivals = new ArrayList();

					// A plain speed trip kind is replaced by the named speed profile when one is
					// configured.
					m_itiKind = new ItiMode(GlobalParametersDlg.GetDefaultTripKind(m_geoMap));

					if (m_itiKind.itiMode == (ushort) GlobalParametersDlg.KindOfTrip.SPEED)
					{
						m_itiKind = GetSpeedProfile(m_geoMap, m_graphProperties);
					}

					SessionParameters sp = new SessionParameters();
					sp.itiMode.itiMode = m_itiKind.itiMode;
					sp.sessionFlags = 17u;
					sp.connectDistMaxMeter = GlobalParametersDlg.GetDefaultSnapDistance(m_geoMap);
					sp.refLevel = (byte) GlobalParametersDlg.GetDefaultLogicalLevel(m_geoMap);
					sp.nbMaxLinksAdded = 1;

					// The session must exist before the traffic settings, the cost multiplier and
					// the Results object, which all take it.
					m_session = new Session(m_graphProperties.Graph, sp);
					m_graphProperties.SetTrafficInformations(m_session);
					m_graphProperties.SetLinkCostMultiplier(m_session);

					m_results = new Results(m_session);

					// Needs m_session, so it has to follow the session's creation.
					SetRejectFlags();
				}
			}

			return bResult;
		}

		///<summary>
		///Recherche du profil numérique 
		///</summary>
		///<param name="geoMap"></param>
		///<param name="graphProperties"></param>
		///<returns>profil numérique</returns>
		private ItiMode GetSpeedProfile(GEOMAP geoMap, GraphProperties graphProperties)
		{
			bool bOk = true;
			// Falls back to the generic speed mode when no profile name is stored or no cost table
			// entry matches.
			ItiMode ret = new ItiMode((ushort) GlobalParametersDlg.KindOfTrip.SPEED);
			string strProfileName = m_gcAddon.GetXgoApi().GetStrResource(geoMap, "WAY", "ITI_PROFILE");
			
			if (strProfileName != "")
			{
				CostTable costTable = graphProperties.Graph.GetCostTable();
				CostTable_Description costTableDescription = new CostTable_Description();
				ItiMode itiNumeric = new ItiMode((ushort) GlobalParametersDlg.KindOfTrip.DISTANCE);

				// Walks cost table modes upward from the distance mode until GetDescription fails
				// or a mode above SPEED carries the stored profile name.
				while (bOk)
				{
					bOk = costTable.GetDescription(itiNumeric, costTableDescription);
					if (bOk && itiNumeric.itiMode > (ushort)GlobalParametersDlg.KindOfTrip.SPEED && costTableDescription.descriptionName == strProfileName)
					{
						ret.itiMode = itiNumeric.itiMode;
						bOk = false;
					}
					itiNumeric.itiMode++;
				}
			}
			return ret;
		}

		///<summary>
		///Positionne les conditions de rejet
		///</summary>
		private void SetRejectFlags()
		{
			RejectFlags rejectFlag = new RejectFlags();
			string strProfileName = m_gcAddon.GetXgoApi().GetStrResource(m_geoMap, "WAY", "ITI_PROFILE");

			// recherche des flags du profil
			string strProfileFlags = m_gcAddon.GetXgoApi().GetStrResource(m_geoMap, "WAY", "ITI_PRF_" + strProfileName);
			// Flags are stored as one '@'-separated string; with no stored flags an empty
			// RejectFlags is still applied to the session.
			if (strProfileFlags != "")
			{
				String[] strFlags = strProfileFlags.Split('@');
				foreach (string strFlag in strFlags)
				{
					rejectFlag.AddFlag(strFlag);
				}
			}
			m_session.SetRejectFlags(rejectFlag);
		}

		///<summary>
		///Fin de la création de la matrice
		///</summary>
		private void EndBuild()
		{
			if (m_streamWriter != null) 
			{
				// Closing flushes the buffered rows to the output file.
				m_streamWriter.Close();
			}

			if (m_results != null)
			{
					// Results is disposed before the session it was built on.
					m_results.Dispose();
			}
			m_results = null;

			if (m_session != null)
			{
					m_session.Dispose();
			}
			m_session = null;

			if (m_lstStarts != null)
			{
				m_lstStarts.Clear();
			}
			m_lstStarts = null;
			
			if (m_lstArrivals != null)
			{
				m_lstArrivals.Clear();
			}
			m_lstArrivals = null;
		}

		///<summary>
		///Ajouter un objet à la liste des objets
		///</summary>
		///<param name="lstObjects">Liste des objets</param>
		///<param name="geoObject">Objet</param>
		private void AddObjectToList(ArrayList lstObjects, GEOOBJECT geoObject)
		{
			GEOBIFIELDS geoBuiltFields;
			GEOPOINT geoGeomPoint;
			GEOPOINT3D geoPoint3D = new GEOPOINT3D();

			GEOOBJECTID geoObjectID = m_gcAddon.GetXgoApi().GetObjectID(m_geoMap, geoObject);
			QueuePointItem qPointItem = new QueuePointItem();

			// Line objects are reduced to one point: the barycentre on the surface, or the
			// boundary barycentre when that first point falls outside the geometry.
			if (m_gcAddon.GetXgoApi().GetObjectKind(m_geoMap, geoObject) == (ushort)GEOMETRY_KIND.LINE) 
			{
				GEOGEOMETRY geoGeometry = m_gcAddon.GetXgoApi().Geom_GetFromObject(m_geoMap, geoObject);
				if (geoGeometry.IsValid()) 
				{
					if (m_gcAddon.GetXgoApi().Geom_GetCentroid(geoGeometry, out geoGeomPoint, GEOM_CENTERMODE.BARRYCENTRE_ON_SURFACE)) 
					{
						geoPoint3D.X = (int) geoGeomPoint.X;
						geoPoint3D.Y = (int) geoGeomPoint.Y;
						if (!m_gcAddon.GetXgoApi().Geom_IsPointIncluded(geoGeometry, geoPoint3D)) 
						{
							m_gcAddon.GetXgoApi().Geom_GetCentroid(geoGeometry, out geoGeomPoint, GEOM_CENTERMODE.BARRYCENTRE_ON_BOUNDARY);  //alors barycentre du contour ...
						}

						geoPoint3D.X = (int) geoGeomPoint.X;
						geoPoint3D.Y = (int) geoGeomPoint.Y;
						geoPoint3D.Z = 0;
						
						qPointItem.m_lObjectID = geoObjectID.val;
						m_coordConverter.GCToSiti(geoPoint3D, ref qPointItem.m_crdPoint);
					}
					// Releases the geometry fetched above whether or not a centroid was found.
					m_gcAddon.GetXgoApi().Geom_Destroy(geoGeometry);
				}
			}
			else
			{
				// Other objects use their built-in X and Y as the point.
				m_gcAddon.GetXgoApi().GetBuiltInFields(m_geoMap, geoObject, out geoBuiltFields);

				geoPoint3D.X = geoBuiltFields.biX;
				geoPoint3D.Y = geoBuiltFields.biY;
				geoPoint3D.Z = 0;

				qPointItem.m_lObjectID = geoObjectID.val;
	
				// Converts map coordinates into the graph's coordinate system so the point can be
				// routed.
				m_coordConverter.GCToSiti(geoPoint3D, ref qPointItem.m_crdPoint);
			}
			lstObjects.Add(qPointItem);
		}

		///<summary>
		///Rechercher une listes d'objets
		///</summary>
		///<param name="strMessage">Message de progression</param>
		///<param name="lstObjects">Liste des objets</param>
		///<param name="fltKind">Méthode de récupération</param>
		///<param name="lFilterID">Identifiant filtre (cas de filtre) - sinon 0</param>
		///<param name="geoTSTNode">Information TST (menu "TST")</param>
		///<returns>Rétourne true. Rétourne false si une erreur s'est produite</returns>
		private bool RetrieveObjects(string strMessage, ArrayList lstObjects, FILTER_KIND fltKind, int lFilterID, GEOTSTFNODE geoTSTNode)
		{
			bool bRetCode = true;

			GEOITERATOR geoIter;
			GEOLIST geoList = new GEOLIST();

			GEOOBJECT geoObject;

			m_gcAddon.GetXgoApi().OpenWork(m_geoMap, 0, "", false);
			m_gcAddon.GetXgoApi().DisplayMessage(m_geoMap, strMessage);

			//Create Map Objects List when Iterator Type is not "Normal" !!!
			if (fltKind != FILTER_KIND.NON)
			{
				// With a filter, the matching objects are first gathered into a temporary map
				// list; an empty list is deleted and replaced by an invalid one so later steps
				// treat it as "no list".
				geoList = m_gcAddon.GetXgoApi().CreateNewList(m_geoMap);
				if (geoList.IsValid())
				{
					geoIter = m_gcAddon.GetXgoApi().Iterator_Create(m_geoMap, (ushort) fltKind, lFilterID);
					if (geoIter.IsValid())
					{
						geoObject = m_gcAddon.GetXgoApi().Iterator_GetFirst(geoIter);
						while (geoObject.IsValid()) 
						{
							m_gcAddon.GetXgoApi().AddObjectToList(m_geoMap, geoList, geoObject);
							geoObject = m_gcAddon.GetXgoApi().Iterator_GetNext(geoIter);
						}
						m_gcAddon.GetXgoApi().Iterator_Destroy(geoIter);
					}
					if (m_gcAddon.GetXgoApi().NumberOfObjectsInList(m_geoMap, geoList) == 0)
					{
						m_gcAddon.GetXgoApi().DeleteList(m_geoMap, geoList);
						geoList = new GEOLIST();
					}
				}
			}

			//Search within all necessary objects ...
			if (geoTSTNode.Type == 0 && geoList.IsValid())
			{	//Only List Objects
				uint ulnbObj = m_gcAddon.GetXgoApi().NumberOfObjectsInList(m_geoMap, geoList);
				for(uint ulIndex = 1; ulIndex <= ulnbObj; ulIndex++)
				{
					geoObject = m_gcAddon.GetXgoApi().GetObjectFromList(m_geoMap, geoList, ulIndex);
					if (geoObject.IsValid())
					{
						AddObjectToList(lstObjects, geoObject);
					}
				}
				bRetCode = false;
			}
				
			if (bRetCode)
			{	//List + TST Objects
				// Type and SubType are combined into the single ID expected by the TST iterator.
				uint lFltID = Win32.MakeLong(geoTSTNode.Type, geoTSTNode.SubType);
				geoIter = m_gcAddon.GetXgoApi().Iterator_Create(m_geoMap, (ushort) FILTER_KIND.TST, (int) lFltID);
				if (geoIter.IsValid())
				{
					geoObject = m_gcAddon.GetXgoApi().Iterator_GetFirst(geoIter);
					while (geoObject.IsValid()) 
					{
						// When a filter list exists, TST objects are kept only if they are also in
						// it; otherwise all TST objects are taken.
						if (geoList.IsValid())
						{
							if (m_gcAddon.GetXgoApi().IsObjectInList(m_geoMap, geoList, geoObject) > 0)
							{
								AddObjectToList(lstObjects, geoObject);
							}
						}
						else
						{
							AddObjectToList(lstObjects, geoObject);
						}
						geoObject = m_gcAddon.GetXgoApi().Iterator_GetNext(geoIter);
					}
					m_gcAddon.GetXgoApi().Iterator_Destroy(geoIter);
				}
			}

			//Terminate
			if (geoList.IsValid())
			{
				m_gcAddon.GetXgoApi().DeleteList(m_geoMap, geoList);
			}
			m_gcAddon.GetXgoApi().DisplayMessage(m_geoMap, "");
			m_gcAddon.GetXgoApi().CloseWork(m_geoMap);

			// Success means at least one object was gathered; an empty result stops Build before
			// the header is written.
			return (lstObjects.Count > 0);
		}

		///<summary>
		///Recherche d'objet de départ
		///</summary>
		///<returns>Rétourne true. Rétourne false si une erreur s'est produite</returns>
		private bool RetrieveStartObjects()
		{
			string strMessage = m_gcAddon.ResManager.GetString("IDS_START_OBJECT");

			// Starts use the source filter, TST node and, in WriteToFile, the source name field.
			return RetrieveObjects(strMessage, m_lstStarts, m_matrixParams.m_gcSrcFilterKind, m_matrixParams.m_lSrcFilterID, m_matrixParams.m_gcSrcTSTNode);
		}

		///<summary>
		///Recherche d'objet d'arrivée
		///</summary>
		///<returns>Rétourne true. Rétourne false si une erreur s'est produite</returns>
		private bool RetrieveArrivalObjects()
		{
			string strMessage = m_gcAddon.ResManager.GetString("IDS_ARRIVAL_OBJECT");
			// Arrivals use the destination filter and TST node.
			return RetrieveObjects(strMessage, m_lstArrivals, m_matrixParams.m_gcDstFilterKind, m_matrixParams.m_lDstFilterID, m_matrixParams.m_gcDstTSTNode);
		}
	}
}
