using System;
using System.Runtime.InteropServices;

using System.Text;

namespace ValtaVo.SmartIti
{
    internal class SmartItiWrapper
    {

        /// <summary>
        /// Name of the native library that every SmartIti and SIGeometry declaration here binds to.
        /// The loader resolves it through the normal DLL search path when a method is first called,
        /// so it has to be deployed where the process can find it, matching the process bitness.
        /// XgoSmartIti_GraphFromXML_Create is the only entry point here bound to a separate library
        /// named inline. Renaming this constant changes the binding of every declaration that uses
        /// it.
        /// </summary>
        public const string SITI_DLL = "SmartRouting.dll";


        /// APIs GRAPH
        //SMARTROUTING_API int         SmartIti_FreeGraph( TGraph * pGraph );//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static int SmartIti_FreeGraph(System.IntPtr graph);//DLL

        //SMARTROUTING_API TGraph    * SmartIti_GetGraphFromFile(const char * strFileName, bool bFull, bool bKeepIsolatedGeom, void * pGeomCallBack, void * pLinkCallBack, void * extraInfo, BYTE cPageSizeLog );//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static System.IntPtr SmartIti_GetGraphFromFile(System.String strFileName, [MarshalAs(UnmanagedType.Bool)] bool bFull, [MarshalAs(UnmanagedType.Bool)] bool bKeepIsolatedGeom, IntPtr pGeomCallBack, IntPtr pLinkCallBack, IntPtr pExtraInfo, byte cPageSizeLog);

        //SMARTROUTING_API TGraph    * SmartIti_NewGraphExt( void * pGeomCallBack, void * pLinkCallBack, void * extraInfo, BYTE pageSize = 13 );//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static System.IntPtr SmartIti_NewGraphExt(IntPtr pGeomCallBack, IntPtr pLinkCallBack, IntPtr extraInfo, Byte pageSize);

        //SMARTROUTING_API int         SmartIti_GraphSaveToFile(const TGraph * graph, const char * graphFileName, int graphVersion, int isCompressed );//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static int SmartIti_GraphSaveToFile(System.IntPtr graph, [MarshalAs(UnmanagedType.LPStr)] System.String graphFileName, System.Int32 graphVersion, System.Int32 isCompressed);

        //SMARTROUTING_API SMARTGEOMETRY_API SIGeomUnit * SmartIti_GetGraphUnit( const TGraph * graph );//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static System.IntPtr SmartIti_GetGraphUnit(IntPtr graph);

        //SMARTROUTING_API uint64_t    SmartIti_GetGraphMemoryUsage(const TGraph * graph, const TSessionRouting * session, const TRoadResults *results);
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static ulong SmartIti_GetGraphMemoryUsage(IntPtr graph, IntPtr session, IntPtr results);

        //SMARTROUTING_API int64_t     SmartIti_CompactGraphMemoryUsage(TGraph * graph);
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static int SmartIti_CompactGraphMemoryUsage(IntPtr graph);

        //SMARTROUTING_API int         SmartIti_GetGraphHeader( const TGraph * graph, SmartItiHeader * graphHeader, int * graphVersion );//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static System.Int32 SmartIti_GetGraphHeader(System.IntPtr graph, [In, Out, MarshalAs(UnmanagedType.LPStruct)] GraphHeader graphHeader, ref System.Int32 graphVersion);

        //SMARTROUTING_API uint64_t    SmartIti_ExternLinkID64ToPhysLinkId(const TGraph * graph, uint64_t externID, int lXcm, int lYcm );
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static LinkID_Physical SmartIti_ExternLinkID64ToPhysLinkId(System.IntPtr graph, System.UInt64 externID, System.Int32 lXcm, System.Int32 lYcm);

        //SMARTROUTING_API uint64_t    SmartIti_KeyToExternID64(const TGraph * graph, uint32_t internalID );//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static System.UInt64 SmartIti_KeyToExternID64(System.IntPtr graph, System.UInt32  internalID);

        /// Reject flags

        //SMARTROUTING_API int         SmartIti_GetNbRejectFlags(const TGraph * graph );//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static int SmartIti_GetNbRejectFlags(IntPtr graph);//DLL

        //SMARTROUTING_API int         SmartIti_GetRejectFlagName(const TGraph * graph, int flagIndex, char * flagName, int maxNameSize );//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static System.Int32 SmartIti_GetRejectFlagName(System.IntPtr graph, System.Int32 flagIndex, [Out] System.Text.StringBuilder flagName, System.Int32 maxNameSize);
        //SMARTROUTING_API int         SmartIti_GetRejectFlagLinkCount(const TGraph * graph, int flagIndex );//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static System.Int32 SmartIti_GetRejectFlagLinkCount(System.IntPtr graph, System.Int32 flagIndex);

        //SMARTROUTING_API int         SmartIti_GetRejectFlagNumber(const TGraph * graph, const char * flagName );//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static System.Int32 SmartIti_GetRejectFlagNumber(System.IntPtr graph, [MarshalAs(UnmanagedType.LPStr)] System.String flagName);

        /// Capacities
        //SMARTROUTING_API int         SmartIti_GetNbCapacities(const TGraph * graph );//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static System.Int32 SmartIti_GetNbCapacities(System.IntPtr graph);

        //SMARTROUTING_API int         SmartIti_GetCapacityName(const TGraph * graph, int capacityIndex, char * capacityName, int maxNameSize );//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static System.Int32 SmartIti_GetCapacityName(System.IntPtr graph, System.Int32 capacityIndex, [Out] System.Text.StringBuilder capacityName, System.Int32 maxNameSize);

        //SMARTROUTING_API int         SmartIti_GetCapacityLinkCount(const TGraph * graph, int flagIndex );//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static System.Int32 SmartIti_GetCapacityLinkCount(System.IntPtr graph, System.Int32 flagIndex);

        //SMARTROUTING_API int         SmartIti_GetCapacityNumber(const TGraph * graph, const char * flagName );//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static System.Int32 SmartIti_GetCapacityNumber(System.IntPtr graph, [MarshalAs(UnmanagedType.LPStr)] System.String flagName);

        /// APIs GRAPH
        //SMARTROUTING_API int         SmartIti_GraphGetNbLinks(const TGraph * graph );//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static int SmartIti_GraphGetNbLinks(System.IntPtr graph);

        //SMARTROUTING_API int         SmartItiGraph_GetLink(const TGraph * graph, LinkID_Logical * linkID, SmartITILink * destLink );//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static int SmartItiGraph_GetLink(System.IntPtr graph, LinkID_Logical linkID, [In, Out, MarshalAs(UnmanagedType.LPStruct)] LogicalLink link);

        //SMARTROUTING_API int         SmartIti_GraphGetPhysicalLink(const TGraph * graph, LinkID_Physical * linkI, SmartITIPhysicalLink * link );//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static int SmartIti_GraphGetPhysicalLink(System.IntPtr graph, LinkID_Physical linkID, [In, Out, MarshalAs(UnmanagedType.LPStruct)] PhysicalLink link);

        //SMARTROUTING_API SILogicalLinkId *SmartIti_GraphGetFirstLogicalLinkID(const TGraph * pGraph, LinkID_Physical * PhysLinkId );//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static System.IntPtr SmartIti_GraphGetFirstLogicalLinkID(System.IntPtr graph, LinkID_Physical linkID);

        //SMARTROUTING_API SILogicalLinkId *SmartIti_GraphGetNextLogicalLinkID(const TGraph * pGraph, LinkID_Physical * PhysLinkId, LinkID_Logical * PredLinkId );//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static System.IntPtr SmartIti_GraphGetNextLogicalLinkID(System.IntPtr graph, LinkID_Physical linkID, LinkID_Logical previousLinkID);

        //SMARTROUTING_API int         SmartItiGraph_GetNode(const TGraph * graph, NodeID_Logical * nodeID, SmartITILogicalNode * destNode );//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static int SmartItiGraph_GetNode(System.IntPtr graph, NodeID_Logical nodeID, [In, Out, MarshalAs(UnmanagedType.LPStruct)] LogicalNode logicalNode);

        //SMARTROUTING_API SINodeId  * SmartIti_GraphGetFirstLogicalNodeID(const TGraph * pGraph, NodeID_Physical * PhysNodeId );//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static System.IntPtr SmartIti_GraphGetFirstLogicalNodeID(System.IntPtr graph, NodeID_Physical nodeID);

        //SMARTROUTING_API SINodeId  * SmartIti_GraphGetNextLogicalNodeID(const TGraph * pGraph, NodeID_Physical * PhysNodeId, NodeID_Logical * PredNodeId );//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static System.IntPtr SmartIti_GraphGetNextLogicalNodeID(System.IntPtr graph, NodeID_Physical nodeID, NodeID_Logical previousNodeID);

        //SMARTROUTING_API int         SmartItiGraphR_GetLinkGeometry(const TGraph * graph, LinkID_Logical * linkID, SIGeometry * linkGeometry );//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static int SmartItiGraphR_GetLinkGeometry(System.IntPtr graph, LinkID_Logical linkID, System.IntPtr linkGeometry);

        //SMARTROUTING_API int         SmartItiGraphR_GetObjectGeometry(const TGraph * graph, LinkID_Physical * linkID, SIGeometry * linkGeometry );//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static int SmartItiGraphR_GetObjectGeometry(System.IntPtr graph, LinkID_Physical linkID, System.IntPtr linkGeometry);

        //SMARTROUTING_API int         SmartItiGraph_GetLinkCost(const TGraph * graph, LinkID_Logical * linkID, SmartItiMode_ * itiMode );//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static int SmartItiGraph_GetLinkCost(System.IntPtr graph, LinkID_Logical linkID, [In, MarshalAs(UnmanagedType.Struct)] ItiMode itiMode);

        //SMARTROUTING_API int         SmartIti_GetLinkNavigationInfo(const TGraph * graph, LinkID_Physical * linkID, SmartItiNavigationInfos * startInfos, SmartItiNavigationInfos * endInfos );//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static int SmartIti_GetLinkNavigationInfo(System.IntPtr graph, LinkID_Physical linkID, [In, Out, MarshalAs(UnmanagedType.LPStruct)] NavigationInfos startInfos, [In, Out, MarshalAs(UnmanagedType.LPStruct)] NavigationInfos endInfos);

        //SMARTROUTING_API int         SmartIti_Patterns_GetNbDays(const TGraph * graph, SmartItiDays_Flags * pDaysFlags );//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static int SmartIti_Patterns_GetNbDays(System.IntPtr graph, System.IntPtr pDaysFlags);

        /// Gestion de la construction du graphe
        /// APIs GRAPH constructor
        //SMARTROUTING_API int         SmartIti_StartBuildGraph(TGraph * graph, SmartItiProjectionInformations * projectionInformations,
        //                                                          const char * baseDirectory, double precisionNodeMeter,
        //                                                          int numberOfReservedLinks, int numberOfReservedNodes);//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_StartBuildGraph(System.IntPtr graph, [In, MarshalAs(UnmanagedType.LPStruct)] ProjectionInformations projectionInformations,
                                                      [MarshalAs(UnmanagedType.LPStr)] System.String baseDirectory, Double precisionNodeMeter,
                                                      Int32 numberOfReservedLinks, Int32 numberOfReservedNodes);
        //SMARTROUTING_API int         SmartIti_EndBuildGraph(TGraph * graph);//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_EndBuildGraph(System.IntPtr graph);//DLL

        //XGO_LIB_DLL_API int XGO_LIB_CALL XgoSmartIti_GraphFromXML_Create(int lMapID, const char * strXMFFile, const char * strGraphFile);
        [DllImport("XgoSmartRouting.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 XgoSmartIti_GraphFromXML_Create(Int32 lMapID, [MarshalAs(UnmanagedType.LPStr)] System.String strXMFFile, [MarshalAs(UnmanagedType.LPStr)] System.String strGraphFile);

        /// Session
        //SMARTROUTING_API TSessionRouting * SmartIti_CreateSession( TGraph * graph, SmartItiSessionParameters * sessionParameters );//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static IntPtr SmartIti_CreateSession(IntPtr graph, [In, MarshalAs(UnmanagedType.LPStruct)] SessionParameters sessionParameters);

        //SMARTROUTING_API int         SmartIti_ResetSession(TSessionRouting * session, SmartItiSessionParameters * sessionParameters );//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_ResetSession(IntPtr session, [In, MarshalAs(UnmanagedType.LPStruct)] SessionParameters sessionParameters);

        //SMARTROUTING_API int         SmartIti_ResetStartsAndArrivals(TSessionRouting * session, SmartItiProcessControl * pControl );//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_ResetStartsAndArrivals(IntPtr session, [In, Out, MarshalAs(UnmanagedType.LPStruct)] ProcessControl pControl);

        //SMARTROUTING_API int         SmartIti_FreeSession(TSessionRouting * );//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_FreeSession(IntPtr session);


        /// Gestion des points de depart, de passage et d'arrivee du trajet, si on veut dans un ordre quelconque
        /// Ordre inverse ou pas. (Si false, de l'origine a destination).
        //SMARTROUTING_API int         SmartItiR_AddStartOrEnd(TSessionRouting * session, SIC3DCoord pStartOrArrivalsCoord[3],
        //                                                int isStartPoint, SmartItiProcessControl * pControl);
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartItiR_AddStartOrEnd(IntPtr session, [In] ref Coordinate3D coordinate, Int32 isStartPoint, [In, Out, MarshalAs(UnmanagedType.LPStruct)] ProcessControl pControl);
        //SMARTROUTING_API SINodeId  * SmartItiR_GetNodeId(TSessionRouting * session, SIC3DCoord pStartOrArrivalsCoord[3], bool bStart);//dll
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static System.IntPtr SmartItiR_GetNodeId(IntPtr session, [In] ref Coordinate3D nodeCoord, Int32 bStart);

        /// Gestion des points de depart, de passage et d'arrivee du trajet. en mode "manuel"
        //SMARTROUTING_API int         SmartIti_FinishAddNodes(TSessionRouting * session, SmartItiProcessControl * pControl );//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_FinishAddNodes(IntPtr session, [In, Out, MarshalAs(UnmanagedType.LPStruct)] ProcessControl pControl);

        //SMARTROUTING_API void        SmartIti_Session_SetReferencePointer(TSessionRouting * session, uintptr_t pointer );
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_Session_SetReferencePointer(System.IntPtr session, System.UIntPtr pointer);

        //XGO_LIB_DLL_API int XGO_LIB_CALL SmartIti_GetLinkAndCost(const TSessionRouting * session, const SILogicalLinkId * linkID, SmartITILink * destLink, int32_t * destCost);
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_GetLinkAndCost(IntPtr session, LinkID_Logical linkID, [In, Out, MarshalAs(UnmanagedType.LPStruct)] LogicalLink link, ref Int32 cost);

        //SMARTROUTING_API int         SmartIti_GetLink(const TSessionRouting * session, const SILogicalLinkId * linkID, SmartITILink * destLink );//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_GetLink(IntPtr session, LinkID_Logical linkID, [In, Out, MarshalAs(UnmanagedType.LPStruct)] LogicalLink link);

        //SMARTROUTING_API int         SmartIti_GetLinkCost(const TSessionRouting * session, const SILogicalLinkId * linkID, SmartItiMode_ * itiMode );//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_GetLinkCost(IntPtr session, LinkID_Logical linkID, [In, MarshalAs(UnmanagedType.Struct)] ItiMode itiMode);

        //SMARTROUTING_API int         SmartIti_GetLinkRelation(const TSessionRouting * session, const SILogicalLinkId * firstLinkID, const SILogicalLinkId * secondLinkID, SmartITILinkRelation * linkRelation);
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_GetLinkRelation(IntPtr session, LinkID_Logical firstLinkID, LinkID_Logical secondLinkID, [In, Out, MarshalAs(UnmanagedType.LPStruct)] LinkRelation linkRelation);

        //SMARTROUTING_API int         SmartItiR_GetLinkGeometry(const TSessionRouting * session, const SILogicalLinkId * linkID, SIGeometry * geometry );//dll
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartItiR_GetLinkGeometry(IntPtr session, LinkID_Logical linkID, System.IntPtr geometry);

        /// Gestion des ensembles d'arcs interdits
        //SMARTROUTING_API int         SmartIti_SessionSetRejectFlags(TSessionRouting * session, const char * rejectFlagNames, bool rejectConnect );//DLL

        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_SessionSetRejectFlags(System.IntPtr session, [MarshalAs(UnmanagedType.LPStr)] System.String rejectFlagNames, [MarshalAs(UnmanagedType.Bool)] System.Boolean rejectConnect);

        /// Gestion du noeud sélectionné ?
        //SMARTROUTING_API int         SmartIti_GetNode(TSessionRouting * session, SINodeId * nodeID, SmartITILogicalNode * destNode );//DLL

        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static System.Int32 SmartIti_GetNode(IntPtr session, NodeID_Logical nodeID, [In, Out, MarshalAs(UnmanagedType.LPStruct)] LogicalNode node );

        //SMARTROUTING_API int         SmartIti_AddExcludeLink(TSessionRouting * session, SILinkId6 * linkID, int excludeDirect, int excludeReverse, SmartItiProcessControl * pControl );//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_AddExcludeLink(System.IntPtr session, LinkID_Physical linkID, [MarshalAs(UnmanagedType.Bool)] System.Boolean excludeDirect, [MarshalAs(UnmanagedType.Bool)] System.Boolean excludeReverse, [In, Out, MarshalAs(UnmanagedType.LPStruct)] ProcessControl pControl);

        //SMARTROUTING_API int         SmartIti_EndAddExcludeLinks(TSessionRouting * session, SmartItiProcessControl * pControl );//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_EndAddExcludeLinks(System.IntPtr session, [In, Out, MarshalAs(UnmanagedType.LPStruct)] ProcessControl pControl);

        /// a priori inutilisée
        //SMARTROUTING_API int         SmartIti_GetNearestLink(TSessionRouting * session, SISegmentCoord * pointCoord, int startPoint, SmartITINearestLink * link );//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_GetNearestLink(IntPtr session, [In, MarshalAs(UnmanagedType.LPStruct)] Point3D pointCoord, Int32 startPoint, [In, Out, MarshalAs(UnmanagedType.LPStruct)] NearestLink link);

        /// Reverse Geocoding
        //SMARTROUTING_API int         SmartItiR_ReverseGeocoding(TSessionRouting * session, SIC3DCoord * pOriginCoord, double dMaxDeltaMeter, int lNbMaxConnections, SITIReverseGeocoding pProjections[]);//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartItiR_ReverseGeocoding(System.IntPtr session, [In] ref Coordinate3D originCoord, double dMaxDeltaMeter, Int32 lNbMaxConnections, [In, Out] ReverseGeocoding[] pProjections);

        //SMARTROUTING_API int SmartIti_Patterns_AddDay(TSessionRouting * session, int lDayNumber, const char * strDayName, int lDayIndex );
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_Patterns_AddDay(IntPtr session, Int32 lDayNumber, String strDayName, Int32 lDayIndex);

        //SMARTROUTING_API int SmartIti_Patterns_SetReferenceTime(TSessionRouting * session, double dTimeFromMidnight );
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_Patterns_SetReferenceTime(IntPtr session, Double dTimeFromMidnight);

        //SMARTROUTING_API int SmartIti_Patterns_ResetDayAndTime(TSessionRouting * session );
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_Patterns_ResetDayAndTime(IntPtr session);

        /// routing results

        //SMARTROUTING_API TRoadResults * SmartIti_NewResults( TSessionRouting * session );//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static System.IntPtr SmartIti_NewResults(System.IntPtr session);

        //SMARTROUTING_API int         SmartIti_FreeResults(TSessionRouting * session, TRoadResults * results );//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_FreeResults(IntPtr session, IntPtr results);

        /// Routing
        //SMARTROUTING_API int         SmartItiR_Compute( TSessionRouting * session, TRoadResults * results, SIC3DCoord * startCoord, int bDirect, SmartItiProcessControl * pControl );//dll
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartItiR_Compute(IntPtr session, IntPtr results, [In] ref Coordinate3D startCoord, Int32 bDirect, [In, Out, MarshalAs(UnmanagedType.LPStruct)] ProcessControl pControl);

        //SMARTROUTING_API int         SmartIti_GetNodeCost(TSessionRouting * session, TRoadResults * results, SINodeId * nodeID, SmartItiMode_ * itiMode );//dll
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_GetNodeCost(IntPtr session, IntPtr results, NodeID_Logical nodeID, [In, MarshalAs(UnmanagedType.Struct)] ItiMode itiMode);

        //SMARTROUTING_API int         SmartIti_ResetResults(TSessionRouting * session, TRoadResults * results );//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_ResetResults(IntPtr session, IntPtr results);

        //SMARTROUTING_API int         SmartIti_GetNodeResult(TSessionRouting * session, TRoadResults * results, SINodeId * nodeID, SmartITINodeResult * nodeResult );//dll
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_GetNodeResult(IntPtr session, IntPtr results, NodeID_Logical nodeID, [In, Out, MarshalAs(UnmanagedType.LPStruct)] NodeResult nodeResult );

        //SMARTROUTING_API SILogicalLinkId * SmartIti_GetLastLink(const TSessionRouting * session, const TRoadResults * results, const SIPoint3D* nodeCoord, bool isStartNode );//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static System.IntPtr SmartIti_GetLastLink(IntPtr session, IntPtr results, [In, MarshalAs(UnmanagedType.LPStruct)] Point3D nodeCoord, [MarshalAs(UnmanagedType.Bool)] Boolean isStartNode);

        //SMARTROUTING_API SILogicalLinkId * SmartIti_GetPrevLink(const TSessionRouting * session, TRoadResults * results, const SILogicalLinkId* linkID ); //DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static System.IntPtr SmartIti_GetPrevLink(IntPtr session, IntPtr results, LinkID_Logical linkID);

        //SMARTROUTING_API int SmartItiR_ComputeIsochrone(TSessionRouting* session, TRoadResults * results, SIC3DCoord * startCoord, int direct, SmartItiIsochroneParameters * parameters, SIGeometry * geometry, SmartItiProcessControl * processControl);
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartItiR_ComputeIsochrone(IntPtr session, IntPtr results, [In] ref Coordinate3D startCoord,
            Int32 direct, [In, MarshalAs(UnmanagedType.LPStruct)] IsochroneParameters parameters, 
            IntPtr geometry, [In, Out, MarshalAs(UnmanagedType.LPStruct)] ProcessControl processControl);
        //SMARTROUTING_API int SmartItiR_ComputeMulti(TSessionRouting * session, TRoadResults * results, SIC3DCoord * startCoord, int numberOfNodes, int direct, SmartItiProcessControl * processControl);
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartItiR_ComputeMulti(IntPtr session, IntPtr results, Coordinate3D[] startCoord,
            Int32 numberOfNodes, Int32 direct, [In, Out, MarshalAs(UnmanagedType.LPStruct)] ProcessControl processControl);

        //SMARTROUTING_API TRoadRoute * SmartIti_Route_Create(TSessionRouting*session);
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static System.IntPtr SmartIti_Route_Create(System.IntPtr session);
        //SMARTROUTING_API int          SmartIti_Route_Free(TRoadRoute * route);
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_Route_Free(System.IntPtr route);
        //SMARTROUTING_API int          SmartIti_GetRoute(TSessionRouting * session, TRoadResults * results, SINodeId * dstNode, TRoadRoute * routeResults, int bExplode);
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_GetRoute(IntPtr session, IntPtr results, NodeID_Logical dstNode, IntPtr routeResults, Int32 bExplode);
        //SMARTROUTING_API int          SmartIti_Route_GetGeometry(TRoadRoute * route, SIGeometry * geometry, int bAdd);
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_Route_GetGeometry(IntPtr route, IntPtr geometry, Int32 bAdd);
        //SMARTROUTING_API int          SmartIti_Route_NbLinks(TRoadRoute * route);
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_Route_NbLinks(IntPtr route);
        //SMARTROUTING_API SILogicalLinkId * SmartIti_Route_GetLink(TRoadRoute * route, int index);
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static System.IntPtr SmartIti_Route_GetLink(IntPtr route, Int32 index);

        // APIs géométries
        //SMARTGEOMETRY_API SIGeometry* SIGeometry_CreateGeometry( const SIGeomUnit * geomUnit );//dll
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static System.IntPtr SIGeometry_CreateGeometry(IntPtr geomUnit);
        //SMARTGEOMETRY_API int  SIGeometry_FreeGeometry(SIGeometry * geometry);//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static System.Int32 SIGeometry_FreeGeometry(System.IntPtr geometry);

        //SMARTGEOMETRY_API int  SIGeometry_GetNbSubGeoms(const SIGeometry * geometry);//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SIGeometry_GetNbSubGeoms(System.IntPtr geometry);
        //SMARTGEOMETRY_API int  SIGeometry_SetNbSubGeoms(SIGeometry * geometry, int numberOfParts);//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static System.Int32 SIGeometry_SetNbSubGeoms(System.IntPtr geometry, System.Int32 numberOfParts);
        //SMARTGEOMETRY_API int  SIGeometry_ClearSubGeom(SIGeometry * geometry, int indexPart);//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static System.Int32 SIGeometry_ClearSubGeom(System.IntPtr geometry, System.Int32 indexPart);
        //SMARTGEOMETRY_API int  SIGeometry_NbPointInSubGeom(const SIGeometry * geometry, int indexSubGeometry);//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static System.Int32 SIGeometry_NbPointInSubGeom(System.IntPtr geometry, Int32 indexSubGeometry);

        //SMARTGEOMETRY_API int  SIGeometry_GetPoint(const SIGeometry * geometry, int indexPart, int indexPoint, SIC3DCoord * coordinate);//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SIGeometry_GetPoint(System.IntPtr geometry, Int32 indexPart, Int32 indexPoint, [In, Out] ref Coordinate3D coordinate);

        //SMARTGEOMETRY_API int SIGeometry_SetPoint(SIGeometry * geometry, int indexPart, int indexPoint, const SIC3DCoord * coordonnee);//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SIGeometry_SetPoint(System.IntPtr geometry, System.Int32 indexPart, Int32 indexPoint, [In] ref Coordinate3D coordinate);
        //SMARTGEOMETRY_API int SIGeometry_AddPoint(SIGeometry * geometry, int indexPart, const SIC3DCoord * coordonnee);//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SIGeometry_AddPoint(System.IntPtr geometry, System.Int32 indexPart, [In] ref Coordinate3D coordinate);
        //SMARTGEOMETRY_API int SIGeometry_InsertPoint(SIGeometry * geometry, int indexPart, int indexPoint, const SIC3DCoord * coordonnee);//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SIGeometry_InsertPoint(System.IntPtr geometry, System.Int32 indexPart, Int32 indexPoint, [In] ref Coordinate3D coordinate);
        //SMARTGEOMETRY_API int SIGeometry_RemovePoint(SIGeometry * geometry, int indexPart, int indexPoint);//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SIGeometry_RemovePoint(System.IntPtr geometry, System.Int32 indexPart, Int32 indexPoint);

        //SMARTGEOMETRY_API int SIGeometry_IsEuclydian(const SIGeometry * geometry);//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SIGeometry_IsEuclydian(System.IntPtr geometry);

        //SMARTGEOMETRY_API SIGeomUnit * SIGeometry_GetUnit(const SIGeometry * geometry);//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static System.IntPtr SIGeometry_GetUnit(IntPtr geometry);
        //SMARTGEOMETRY_API double SIGeometry_GetUnitPrecision(const SIGeomUnit * unit);//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Double SIGeometry_GetUnitPrecision(IntPtr unit);
        //SMARTGEOMETRY_API SIGeomUnitSystem * SIGeometry_GetUnitSystem(const SIGeomUnit * unit);//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static System.IntPtr SIGeometry_GetUnitSystem(IntPtr unit);

        //SMARTGEOMETRY_API int SIGeometry_GetSystemInfo(const SIGeomUnitSystem * sysCoord, SIGeometryCoordinateSystemInfo * sysCoordInfo);//DLL
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SIGeometry_GetSystemInfo(IntPtr sysCoord, [In, Out, MarshalAs(UnmanagedType.LPStruct)] CoordinateSystemInfo sysCoordInfo);

        /// Cost table management
        //SMART_ITI_API int SmartIti_CostTable_GetDescription(const TGraph * graph, const SmartItiMode_ * itiMode, CostTableDescription * costTableDescription);
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_CostTable_GetDescription(IntPtr graph, [In, MarshalAs(UnmanagedType.Struct)] ItiMode itiMode, [In, Out, MarshalAs(UnmanagedType.LPStruct)] CostTable_Description costTableDescription);

        //SMART_ITI_API int SmartIti_CostTable_SetDescription(TGraph * graph, const SmartItiMode_ * itiMode, const CostTableDescription * costTableDescription);
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_CostTable_SetDescription(IntPtr graph, [In, MarshalAs(UnmanagedType.Struct)] ItiMode itiMode, [In, MarshalAs(UnmanagedType.LPStruct)] CostTable_Description costTableDescription);

        //SMART_ITI_API int SmartIti_CostTable_SetLogicalTempLinkCost(TGraph * graph, const SmartItiMode_ * itiMode, const LinkID_Logical *linkID, int linkCost);
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_CostTable_SetLogicalTempLinkCost(IntPtr graph, [In, MarshalAs(UnmanagedType.Struct)] ItiMode itiMode, LinkID_Logical linkID, Int32 linkCost);
        //SMART_ITI_API int SmartIti_CostTable_SetTempLinkCost(TGraph * graph, const SmartItiMode_ * itiMode, const LinkID_Physical *linkID, int linkCost, bool directCost, bool reverseCost);
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_CostTable_SetTempLinkCost(IntPtr graph, [In, MarshalAs(UnmanagedType.Struct)] ItiMode itiMode, LinkID_Physical linkID, Int32 linkCost, [MarshalAs(UnmanagedType.Bool)] Boolean directCost, [MarshalAs(UnmanagedType.Bool)] Boolean reverseCost);
        //SMART_ITI_API int SmartIti_CostTable_ResetLogicalLinkCost(TGraph * graph, const SmartItiMode_ * itiMode, const LinkID_Logical *linkID);
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_CostTable_ResetLogicalLinkCost(IntPtr graph, [In, MarshalAs(UnmanagedType.Struct)] ItiMode itiMode, LinkID_Logical linkID);
        //SMART_ITI_API int SmartIti_CostTable_ResetLinkCost(TGraph * graph, const SmartItiMode_ * itiMode, const LinkID_Physical *linkID, bool directCost, bool reverseCost);
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_CostTable_ResetLinkCost(IntPtr graph, [In, MarshalAs(UnmanagedType.Struct)] ItiMode itiMode, LinkID_Physical linkID, [MarshalAs(UnmanagedType.Bool)] Boolean directCost, [MarshalAs(UnmanagedType.Bool)] Boolean reverseCost);

        //SMART_ITI_API int SmartIti_CostTable_SetLogicalTempNodeCost(TGraph * graph, const SmartItiMode_ * itiMode, const NodeID_Logical *nodeID, int linkCost);
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_CostTable_SetLogicalTempNodeCost(IntPtr graph, [In, MarshalAs(UnmanagedType.Struct)] ItiMode itiMode, NodeID_Logical nodeID, Int32 linkCost);
        //SMART_ITI_API int SmartIti_CostTable_SetTempNodeCost(TGraph * graph, const SmartItiMode_ * itiMode, const NodeID_Physical *nodeID, int linkCost);
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_CostTable_SetTempNodeCost(IntPtr graph, [In, MarshalAs(UnmanagedType.Struct)] ItiMode itiMode, NodeID_Physical nodeID, Int32 linkCost);
        //SMART_ITI_API int SmartIti_CostTable_ResetLogicalNodeCost(TGraph * graph, const SmartItiMode_ * itiMode, const NodeID_Logical *nodeID);
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_CostTable_ResetLogicalNodeCost(IntPtr graph, [In, MarshalAs(UnmanagedType.Struct)] ItiMode itiMode, NodeID_Logical nodeID);
        //SMART_ITI_API int SmartIti_CostTable_ResetNodeCost(TGraph * graph, const SmartItiMode_ * itiMode, const NodeID_Physical *nodeID);
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_CostTable_ResetNodeCost(IntPtr graph, [In, MarshalAs(UnmanagedType.Struct)] ItiMode itiMode, NodeID_Physical nodeID);

        /// Attributes dernier chantier !
        //SMART_ITI_API SmartItiAttributeForReading* SmartIti_AttributeForReading_Create(TGraph * graph);
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static IntPtr SmartIti_AttributeForReading_Create(IntPtr graph);

        //SMART_ITI_API int SmartIti_AttributeForReading_Release(SmartItiAttributeForReading* attributes);
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_AttributeForReading_Release(IntPtr attributes);

        //SMART_ITI_API int SmartIti_AttributeForReading_Reset(SmartItiAttributeForReading* attributes);
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_AttributeForReading_Reset(IntPtr attributes);

        //SMART_ITI_API int SmartIti_AttributeForReading_GetFromLink(SmartItiAttributeForReading* attributes, const LinkID_Physical *physicalLinkID, bool fillDefaultsValues);
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_AttributeForReading_GetFromLink(IntPtr attributes, LinkID_Physical physicalLinkID, Boolean fillDefaultsValues);

        //SMART_ITI_API const wchar_t* SmartIti_AttributeForReading_GetName(SmartItiAttributeForReading* attributes);
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public extern static IntPtr SmartIti_AttributeForReading_GetName(IntPtr attributes);
        //SMART_ITI_API const wchar_t* SmartIti_AttributeForReading_GetType(SmartItiAttributeForReading* attributes);
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public extern static IntPtr SmartIti_AttributeForReading_GetType(IntPtr attributes);
        //SMART_ITI_API uint32_t SmartIti_AttributeForReading_GetNbFields(SmartItiAttributeForReading* attributes);
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static uint SmartIti_AttributeForReading_GetNbFields(IntPtr attributes);
        //SMART_ITI_API const wchar_t* SmartIti_AttributeForReading_GetFieldName(SmartItiAttributeForReading* attributes, uint32_t fieldIndex);
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public extern static IntPtr SmartIti_AttributeForReading_GetFieldName(IntPtr attributes, uint fieldIndex);
        //SMART_ITI_API const wchar_t* SmartIti_AttributeForReading_GetFieldValByPos(SmartItiAttributeForReading* attributes, uint32_t fieldIndex);
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public extern static IntPtr SmartIti_AttributeForReading_GetFieldValByPos(IntPtr attributes, uint fieldIndex);
        //SMART_ITI_API const wchar_t* SmartIti_AttributeForReading_GetFieldValue(SmartItiAttributeForReading* attributes, const char* fieldName);
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public extern static IntPtr SmartIti_AttributeForReading_GetFieldValue(IntPtr attributes, [MarshalAs(UnmanagedType.LPStr)] String fieldName);

        /// Gestion des traces
        //SMART_ITI_API void SmartIti_LogProcess_SetFileAppender(const char *fileName);
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static void SmartIti_LogProcess_SetFileAppender(String fileName);
        //SMART_ITI_API void SmartIti_LogProcess_Info(const char *infoMsg);
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static void SmartIti_LogProcess_Info(string infoMsg);
        /// Version
        //SMART_ITI_API int SmartIti_GetVersionInfo(char * strVersion, int lMaxSize, int lShortInfos);
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static int SmartIti_GetVersionInfo(System.Text.StringBuilder strVersion, int lMaxSize, int lShortInfos);


        /// Memory Managment
        //SMART_ITI_API int SmartIti_SetMemoryManagment(const char * strRootFileName, DWORD64 ullMaxMemSize);
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_SetMemoryManagment(String strRootFileName, UInt64 ullMaxMemSize);

        /// RoadSheet
        /// Sheet management
        //SMART_ITI_API TRoadSheetRoute * SmartIti_RouteSheet_Create( TGraph * pGraph );
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static IntPtr SmartIti_RouteSheet_Create(IntPtr pGraph );
        //SMART_ITI_API int SmartIti_RouteSheet_Free(TRoadSheetRoute * pRoute );
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_RouteSheet_Free(IntPtr pRoute );
        //SMART_ITI_API int SmartIti_RouteSheet_SetExtParameter(TRoadSheetRoute * pRoute, const wchar_t * strName, const wchar_t * strValue );
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public extern static Int32 SmartIti_RouteSheet_SetExtParameter(IntPtr pRoute, string strName, string strValue);
        //SMART_ITI_API int SmartIti_RouteSheet_SetStartPoint(TRoadSheetRoute * pRoute, SIC3DCoord coordStart, const wchar_t * strStartName, double dDurationInMinutes);
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public extern static Int32 SmartIti_RouteSheet_SetStartPoint(IntPtr pRoute, [In] ref Coordinate3D coordStart, string strStartName, double dDurationInMinutes);
        //SMART_ITI_API int SmartIti_RouteSheet_AddSubRoute(TRoadSheetRoute * pRoute, TGraph* pGraph, TSessionRouting * pSession, TRoadResults * pRouteResults, SIC3DCoord coordDest, const wchar_t * strDestName , double dDurationInMinutes);
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public extern static Int32 SmartIti_RouteSheet_AddSubRoute(IntPtr pRoute, IntPtr pGraph, IntPtr pSession, IntPtr pRouteResults, [In] ref Coordinate3D coordDest, string strDestName, double dDurationInMinutes);

        //SMART_ITI_API int SmartIti_RouteSheet_Treatments(TRoadSheetRoute * pRoute, TGraph* pGraph, SmRouteSheetParameters * parameters, uint32_t ulFlags );
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_RouteSheet_Treatments(IntPtr pRoute, IntPtr pGraph, [In, MarshalAs(UnmanagedType.LPStruct)] RouteSheetParameters parameters, uint ulFlags);

        //SMART_ITI_API const string SmartIti_RouteSheet_GetOuptputString(const TRoadSheetRoute * pRoute, eSmOutPut ulOutputKind );
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static IntPtr SmartIti_RouteSheet_GetOuptputString(IntPtr pRoute, uint ulOutputKind );
        //SMART_ITI_API int SmartIti_RouteSheet_GetNbPoints(const TRoadSheetRoute * pRoute );
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_RouteSheet_GetNbPoints(IntPtr pRoute );
        //SMART_ITI_API int SmartIti_RouteSheet_GetPoint(const TRoadSheetRoute * pRoute, int lIndex, TTimelinePoint * coordPoint );
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_RouteSheet_GetPoint(IntPtr pRoute, Int32 lIndex, [In, Out] ref TimeLinePoint coordPoint );
        //SMART_ITI_API int SmartIti_RouteSheet_GetPointAtTime(const TRoadSheetRoute * pRoute, double dTimeMinutes, TTimelinePoint * coordPoint );
        [DllImport(SITI_DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public extern static Int32 SmartIti_RouteSheet_GetPointAtTime(IntPtr pRoute, double dTimeMinutes, [In, Out] ref TimeLinePoint coordPoint);


    }
}
