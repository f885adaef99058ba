/*
 * Plugs a routing tool into a host map application: it builds the menus, answers the host's
 * callbacks, and sends user commands to graph creation, route, isochron, matrix, nearest-object
 * and field-filling work. All per-map state lives in a GraphProperties record that m_graphManager
 * returns for a map id. That record holds the start, stage and arrival point lists, their
 * temporary counterparts and the loaded graph. Initialize must run before anything else, because
 * it creates the graph manager, the resource manager and the mouse-mode helper that every other
 * member uses, and it builds the menus last. After that, OnOpenMap registers a map,
 * OnObjectsLoaded loads its graph file, and OnCloseMap removes the map's temporary objects before
 * unregistering it, while OnInitMenu enables each command only when the map's lists and graph
 * allow it.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using ValtaVo.SmartIti;
using TalviBex;

namespace SmartIso
{
    // main addon class
    public class GCAddon : TalteVel.defAddon
    {
        // definitions
        public const uint ITI_ADDSTART      = 1;
        /// <summary>
        /// VerifyTypeSubType treats ITI_ADDSTART as the start subtype and any other value, this one
        /// included, as the arrival subtype.
        /// </summary>
        public const uint ITI_ADDARRIVAL    = 2;
        public const uint ITI_ADDSTAGE      = 3;

        /// <summary>
        /// Both values are tested as bit masks against the host's version kind in InitMenus. Each
        /// is a single bit, so an edition may report either flag, both, or neither.
        /// </summary>
        private const int Version_Vision    = 1024;
        private const int Version_Standard  = 512;

        public const ushort ITI_COST_DISTANCE  = 1;
        public const ushort ITI_COST_TIME      = 2;

        // identifiers of Iti menu items
        private enum ItiMenus
        {
            /// <summary>
            /// These values double as the host's menu command ids. InitMenus registers each one,
            /// and OnInitMenu and OnSelectMenu cast the id they receive back to this enum, so
            /// renumbering a value changes which handler a menu item reaches.
            /// </summary>
            Iti_Main_Menu               = 1,
            Iti_Create_Graph            = 2,
            Iti_Create_Graph_FromXML    = 3,
            /// <summary>
            /// The three Select entries are the popup parents of the start, stop and end submenus.
            /// OnInitMenu grays them unless the selection is non-empty and every selected object is
            /// a point.
            /// </summary>
            Iti_Select_Start            = 4,
            Iti_Create_Start_BySel      = 5,
            Iti_Create_Start_ByMouse    = 6,
            Iti_Reset_Start             = 7,
            Iti_Select_Stop             = 8,
            Iti_Create_Stop_BySel       = 9,
            Iti_Create_Stop_ByMouse     = 10,
            Iti_Reset_Stop              = 11,
            Iti_Select_End              = 12,
            Iti_Create_End_BySel        = 13,
            Iti_Create_End_ByMouse      = 14,
            Iti_Reset_End               = 15,
            Iti_Calculate               = 16,
            Iti_Isochron                = 17,
            Iti_FillField               = 18,
            Iti_FillWithNearest         = 19,
            Iti_FindNearest             = 20,
            Iti_RouteSheet              = 21,
            Iti_Parameters              = 22,
            Iti_Matrix                  = 23
        };

        // member variables
        private GraphManager                m_graphManager;
        /// <summary>
        /// Supplies every user-visible string, as well as the names of the type and subtypes that
        /// mark endpoint and route objects. It is created in Initialize and can be replaced through
        /// ResManager.
        /// </summary>
        private System.Resources.ResourceManager
                                            m_resManager;
        /// <summary>
        /// Tracks which custom mouse mode is active and which host mode to restore afterwards. The
        /// ByClick methods toggle it, and OnInitMenu reads it to put a check mark on the matching
        /// item.
        /// </summary>
        private ItiMouseModes               m_mouseModes;
        /// <summary>
        /// Set in InitMenus from the host version info. When true, the by-mouse commands are never
        /// inserted, and OnInitMenu grays them.
        /// </summary>
        private bool m_bVisionVersion;
        /// <summary>
        /// Either this flag or the vision flag hides the isochron command and makes IsRestricted
        /// return true.
        /// </summary>
        private bool m_bStandardVersion;
        /// <summary>
        /// Static reference stored from GetXgoApi() in Initialize. Several members call through it
        /// instead of calling GetXgoApi() again.
        /// </summary>
        private static IXgoApi m_xgoApi;
        /// <summary>
        /// Holds the open nearest-object results window, or null. Redraws repaint its results, and
        /// closing a map or starting a new search closes it.
        /// </summary>
        private FindNearestResult m_fnResults;


        //constructor
        public GCAddon() {}

        // add start nodes by selection
        public void AddStartNodesBySelection()
        {
            // Any pending click mode is ended first, so a selection command never leaves the map
            // in point-placement mode.
            m_mouseModes.RestoreOriginalMode();
            GEOMAP geoMap = GetXgoApi().GetCurrentMapID();
            if (geoMap.IsValid())
            {
                GraphProperties graphProperties = m_graphManager.GetGraphFromMap(geoMap);
                // FilterSelection drops every non-point object from the selection and returns
                // false when nothing remains, so only point objects can reach the start list from
                // here.
                if (FilterSelection(geoMap))
                {
                    // Passing ITI_ADDARRIVAL makes VerifyTypeSubType refuse the selection when any
                    // selected object already has the arrival subtype. VerifyTypeSubType shows the
                    // error message itself.
                    if (VerifyTypeSubType(geoMap, GCAddon.ITI_ADDARRIVAL))
                    {
                        // Temporary start objects that are in the current selection are taken out
                        // of the temporary list and deleted from the map before the selection is
                        // copied.
                        DeleteUnselectedObjects(geoMap, graphProperties.TempStartList);
                        // The old start list is deleted and replaced by a fresh copy of the
                        // selection. Earlier start nodes are therefore dropped, not merged with
                        // the new ones.
                        if (graphProperties.StartNodesList.IsValid())
                            GetXgoApi().DeleteList(geoMap, graphProperties.StartNodesList);

                        graphProperties.StartNodesList = GetXgoApi().DuplicateSelection(geoMap);
                    }
                }
            }
        }

        // deifne a start node by clicking on a point
        public void AddStartNodesByClick()
        {
            // first stop?
            if (m_mouseModes.CurrentMouseMode == ItiMouseModes.ID_ITIMOUSEMODE_ADDSTART)
            {
                // Choosing the command while its own mode is active works as a toggle: the mode
                // becomes Undefined and the host mode saved by EnterItiMode is restored.
                m_mouseModes.CurrentMouseMode = ItiMouseModes.Undefined;
                m_mouseModes.RestoreOriginalMode();
            }
            else
            {
                GEOMAP geoMap = GetXgoApi().GetCurrentMapID();
                if (geoMap.IsValid())
                {
                    GraphProperties graphProperties = m_graphManager.GetGraphFromMap(geoMap);

                    // The endpoint type and its three point subtypes are created on demand,
                    // because objects placed by clicking need them to exist in the map.
                    if (!VerifyTypeSubTypes(geoMap))
                        AddTypeSubTypes(geoMap);

                    // An existing start list is emptied in place, so GraphProperties keeps the
                    // same list handle. When no list exists, a new empty one is created instead.
                    if (graphProperties.StartNodesList.IsValid())
                    {
                        GetXgoApi().ClearSelection(geoMap);
                        DeleteUnselectedObjects(geoMap, graphProperties.TempStartList);
                        GetXgoApi().ClearList(geoMap, graphProperties.StartNodesList);
                    }
                    else
                        graphProperties.StartNodesList = GetXgoApi().CreateNewList(geoMap);

                    // The mode is recorded before EnterItiMode switches the host into the custom
                    // mouse mode. OnInitMenu uses this value to check the by-mouse start item, and
                    // the next choice of the same command leaves the mode.
                    m_mouseModes.CurrentMouseMode = ItiMouseModes.ID_ITIMOUSEMODE_ADDSTART;
                    GetXgoApi().DisplayMessage(geoMap, m_resManager.GetString("IDS_FINDSTARTPOINT"));
                    EnterItiMode();
                }
            }
        }

        // add stage nodes by selection
        public void AddStageNodesBySelection()
        {
            // Like the start command, this ends any click mode before it looks at the selection.
            m_mouseModes.RestoreOriginalMode();
            GEOMAP geoMap = GetXgoApi().GetCurrentMapID();
            if (geoMap.IsValid())
            {
                GraphProperties graphProperties = m_graphManager.GetGraphFromMap(geoMap);
                if (FilterSelection(geoMap))
                {
                    // Passing ITI_ADDSTART refuses the selection when any selected object already
                    // carries the start subtype.
                    if (VerifyTypeSubType(geoMap, GCAddon.ITI_ADDSTART))
                    {
                        DeleteUnselectedObjects(geoMap, graphProperties.TempStageList);
                        // When stages already exist, AdviseSelection decides what happens. Replace
                        // deletes the old list and copies the selection. Keep appends to the
                        // existing list the list returned by List_GetList(geoMap, -1). Cancel
                        // leaves the stage list as it was, although the temporary stage objects
                        // above have already been removed.
                        if (graphProperties.StageNodesList.IsValid())
                        {
                            AdviseSelection adviseSel = new AdviseSelection();
                            if (adviseSel.ShowDialog() == DialogResult.OK)
                            {
                                if (adviseSel.UsePrevious() == false)
                                {
                                    GetXgoApi().DeleteList(geoMap, graphProperties.StageNodesList);
                                    graphProperties.StageNodesList = GetXgoApi().DuplicateSelection(geoMap);
                                }
                                else
                                    GetXgoApi().AddListToList(geoMap, graphProperties.StageNodesList, GetXgoApi().List_GetList(geoMap, -1));
                            }
                        }
                        else
                            graphProperties.StageNodesList = GetXgoApi().DuplicateSelection(geoMap);
                    }
                }
            }
        }

        // define a stage node by clicking on a point
        public void AddStageNodesByClick()
        {
            // first stop?
            if (m_mouseModes.CurrentMouseMode == ItiMouseModes.ID_ITIMOUSEMODE_ADDSTAGE)
            {
                // The same toggle as the start command, here for the stage mode.
                m_mouseModes.CurrentMouseMode = ItiMouseModes.Undefined;
                m_mouseModes.RestoreOriginalMode();
            }
            else
            {
                GEOMAP geoMap = GetXgoApi().GetCurrentMapID();
                if (geoMap.IsValid())
                {
                    GraphProperties graphProperties = m_graphManager.GetGraphFromMap(geoMap);

                    // Missing endpoint type or subtypes are added before any stage point can be
                    // placed.
                    if (!VerifyTypeSubTypes(geoMap))
                        AddTypeSubTypes(geoMap);

                    // With existing stages, the dialog decides. Replace clears the selection,
                    // resets the stage count and empties the list. Keep or Cancel leaves all
                    // three, so clicked stages join the old ones. The stage mode is entered in
                    // every case.
                    if (graphProperties.StageNodesList.IsValid())
                    {
                        AdviseSelection adviseSel = new AdviseSelection();
                        if (adviseSel.ShowDialog() == DialogResult.OK)
                        {
                            if (adviseSel.UsePrevious() == false)
                            {
                                GetXgoApi().ClearSelection(geoMap);
                                // The stage count restarts at zero together with the emptied list.
                                graphProperties.NumberOfStages = 0;
                                DeleteUnselectedObjects(geoMap, graphProperties.TempStageList);
                                GetXgoApi().ClearList(geoMap, graphProperties.StageNodesList);
                            }
                        }
                    }
                    else
                        graphProperties.StageNodesList = GetXgoApi().CreateNewList(geoMap);

                    // Recording the stage mode lets OnInitMenu check the by-mouse stop item and
                    // lets the next choice of the command end the mode.
                    m_mouseModes.CurrentMouseMode = ItiMouseModes.ID_ITIMOUSEMODE_ADDSTAGE;
                    GetXgoApi().DisplayMessage(geoMap, m_resManager.GetString("IDS_FINDARRIVALPOINT"));
                    EnterItiMode();
                }
            }
        }

        // add arrival nodes by selection
        public void AddArrivalNodesBySelection()
        {
            // Ends any click mode, as the other selection commands do.
            m_mouseModes.RestoreOriginalMode();
            GEOMAP geoMap = GetXgoApi().GetCurrentMapID();
            if (geoMap.IsValid())
            {
                GraphProperties graphProperties = m_graphManager.GetGraphFromMap(geoMap);
                if (FilterSelection(geoMap))
                {
                    // ITI_ADDSTART here means the selection is refused when it contains any object
                    // of the start subtype.
                    if (VerifyTypeSubType(geoMap, GCAddon.ITI_ADDSTART))
                    {
                        DeleteUnselectedObjects(geoMap, graphProperties.TempArrivalList);
                        // As with starts, the old arrival list is replaced outright by a copy of
                        // the filtered selection.
                        if (graphProperties.ArrivalNodesList.IsValid())
                            GetXgoApi().DeleteList(geoMap, graphProperties.ArrivalNodesList);

                        graphProperties.ArrivalNodesList = GetXgoApi().DuplicateSelection(geoMap);
                    }
                }
            }
        }

        // define an arrival node by clicking on a point
        public void AddArrivalNodesByClick()
        {
            // first stop?
            if (m_mouseModes.CurrentMouseMode == ItiMouseModes.ID_ITIMOUSEMODE_ADDARRIVAL)
            {
                // The same toggle as the other by-mouse commands, here for arrival placement.
                m_mouseModes.CurrentMouseMode = ItiMouseModes.Undefined;
                m_mouseModes.RestoreOriginalMode();
            }
            else
            {
                GEOMAP geoMap = GetXgoApi().GetCurrentMapID();
                if (geoMap.IsValid())
                {
                    GraphProperties graphProperties = m_graphManager.GetGraphFromMap(geoMap);

                    if (!VerifyTypeSubTypes(geoMap))
                        AddTypeSubTypes(geoMap);

                    // An existing arrival list is emptied in place; otherwise a new one is
                    // created, so the list is always valid and empty when the mode starts.
                    if (graphProperties.ArrivalNodesList.IsValid())
                    {
                        GetXgoApi().ClearSelection(geoMap);
                        DeleteUnselectedObjects(geoMap, graphProperties.TempArrivalList);
                        GetXgoApi().ClearList(geoMap, graphProperties.ArrivalNodesList);
                    }
                    else
                        graphProperties.ArrivalNodesList = GetXgoApi().CreateNewList(geoMap);

                    // OnInitMenu checks the by-mouse end item while this mode is current.
                    m_mouseModes.CurrentMouseMode = ItiMouseModes.ID_ITIMOUSEMODE_ADDARRIVAL;
                    GetXgoApi().DisplayMessage(geoMap, m_resManager.GetString("IDS_FINDARRIVALPOINT"));
                    EnterItiMode();
                }
            }
        }

        // start nodes reset
        public void ResetStarts()
        {
            GEOMAP geoMap = GetXgoApi().GetCurrentMapID();
            if (geoMap.IsValid())
            {
                GraphProperties graphProperties = m_graphManager.GetGraphFromMap(geoMap);
                // The list is only emptied, not deleted, so its handle stays valid. OnInitMenu
                // then grays the reset item, because the list count is zero.
                if (graphProperties.StartNodesList.IsValid())
                {
                    GetXgoApi().ClearList(geoMap, graphProperties.StartNodesList);
                }
            }
        }

        // stage nodes reset
        public void ResetStops()
        {
            GEOMAP geoMap = GetXgoApi().GetCurrentMapID();
            if (geoMap.IsValid())
            {
                GraphProperties graphProperties = m_graphManager.GetGraphFromMap(geoMap);
                // Empties the stage list the same way. The stage count in GraphProperties is not
                // touched here.
                if (graphProperties.StageNodesList.IsValid())
                {
                    GetXgoApi().ClearList(geoMap, graphProperties.StageNodesList);
                }
            }
        }

        // arrival nodes reset
        public void ResetArrivals()
        {
            GEOMAP geoMap = GetXgoApi().GetCurrentMapID();
            if (geoMap.IsValid())
            {
                GraphProperties graphProperties = m_graphManager.GetGraphFromMap(geoMap);
                // Empties the arrival list and leaves it valid, which grays both the end reset
                // item and the calculate command in OnInitMenu.
                if (graphProperties.ArrivalNodesList.IsValid())
                {
                    GetXgoApi().ClearList(geoMap, graphProperties.ArrivalNodesList);
                }
            }
        }


        // filter the map selection in order to keep points only
        private bool FilterSelection(GEOMAP geoMap)
        {
            // Returns true only when at least one object is still selected after the non-points
            // are removed.
            bool bRes = false;

            int nbSelection = GetXgoApi().NumberOfSelectedObjects(geoMap);
            // Selection indices start at 1. After a removal, both the index and the count step
            // back, so the same slot is read again; this relies on later objects moving down a
            // slot. Example: with [point, line, line, point], i=2 removes the first line and the
            // count drops to 3. The second line, now at slot 2, is removed next. The loop ends
            // with two points.
            for (int i = 1; ((i <= nbSelection) && (nbSelection > 0)); i++)
            {
                GEOOBJECT geoObj = GetXgoApi().GetSelectedObject(geoMap, i);
                if ( (geoObj.IsValid()) &&
                     (GetXgoApi().GetObjectKind(geoMap, geoObj) != (uint)GEOMETRY_KIND.GEOM_POINT)
                   )
                {
                    GetXgoApi().RemoveObjectFromSelection(geoMap, geoObj);
                    --i;
                    --nbSelection;
                }
            }

            // The result comes from a fresh count rather than from nbSelection, so it reflects
            // what the host reports after the removals. An empty selection gives false.
            if (GetXgoApi().NumberOfSelectedObjects(geoMap) > 0)
                bRes = true;

            return bRes;
        }

        // delete the list of the selected objects
        private void DeleteUnselectedObjects(GEOMAP geoMap, GEOLIST geoList)
        {
            // An invalid map or list handle makes this a no-op, which covers temporary lists that
            // were never created.
            if ( !geoMap.IsValid() || !geoList.IsValid() ) return;
            uint nbObjects = GetXgoApi().NumberOfObjectsInList(geoMap, geoList);
            // The loop walks from the last index down to 1, so removals cannot shift positions
            // that are still to be visited. An empty list skips the loop, because 0 >= 1 is false
            // for the unsigned counter. Each listed object that is currently selected is removed
            // from the list and deleted from the map; unselected ones stay.
            for (uint it = nbObjects; (it >= 1); --it)
            {
                GEOOBJECT geoOb = GetXgoApi().GetObjectFromList(geoMap, geoList, it);

                if (geoOb.IsValid() &&
                    GetXgoApi().IsObjectIncludeInSelection(geoMap, geoOb))
                {
                    GetXgoApi().RemoveObjectFromList(geoMap, geoList, geoOb);
                    GetXgoApi().DeleteObject(geoMap, geoOb);
                }
            }
        }

        // verify the types and the sub-types in the map
        private bool VerifyTypeSubTypes(GEOMAP geoMap)
        {
            // Returns true only when the endpoint type and all three point subtypes exist; the
            // route subtype is not checked. The ByClick methods call AddTypeSubTypes when this
            // returns false. OnCloseMap uses the result to choose between deleting temporary
            // objects and just emptying their lists.
            bool bTypeOk = false;
            string strType = m_resManager.GetString("IDS_ITI_TYPE");

            // start
            if ((GetXgoApi().GetTypeNumber(geoMap, strType) != 0) &&
                (GetXgoApi().GetSubTypeNumber(geoMap, strType, m_resManager.GetString("IDS_ITI_STARTSUBTYPE")) != 0) &&
                (GetXgoApi().GetSubTypeNumber(geoMap, strType, m_resManager.GetString("IDS_ITI_STAGESUBTYPE")) != 0) &&
                (GetXgoApi().GetSubTypeNumber(geoMap, strType, m_resManager.GetString("IDS_ITI_ARRIVALSUBTYPE")) != 0)
                )
            {
                bTypeOk = true;
            }

            return bTypeOk;
        }

        // create the types and the sub-types in the map
        public void AddTypeSubTypes(GEOMAP geoMap)
        {
            // Records whether the route subtype is missing before anything is added. Default route
            // settings and line appearances are installed below only in that case, so an existing
            // route style is left alone.
            bool bNewRouteSubType = false;
            // start
            string strType = m_resManager.GetString("IDS_ITI_TYPE");
            string strRouteSubType = m_resManager.GetString("IDS_ITI_ROUTESUBTYPE");
            if (GetXgoApi().GetTypeNumber(geoMap, strType) == 0)
                bNewRouteSubType = true;
            else if (GetXgoApi().GetSubTypeNumber(geoMap, strType, strRouteSubType) == 0)
                bNewRouteSubType = true;


            // The first call that finds the type missing creates it along with its first subtype,
            // and the later calls see the type and add subtypes. For a map without the type, the
            // start call creates it, then stage, arrival and route are added as subtypes. For a
            // map that has the type, all four go through AddSubType, including subtypes that
            // already exist.
            if (GetXgoApi().GetTypeNumber(geoMap, strType) == 0)
                GetXgoApi().AddType(geoMap, strType, m_resManager.GetString("IDS_ITI_STARTSUBTYPE"), GEOMETRY_KIND.GEOM_POINT);
            else
                GetXgoApi().AddSubType(geoMap, strType, m_resManager.GetString("IDS_ITI_STARTSUBTYPE"), GEOMETRY_KIND.GEOM_POINT);

            if (GetXgoApi().GetTypeNumber(geoMap, strType) == 0)
                GetXgoApi().AddType(geoMap, strType, m_resManager.GetString("IDS_ITI_STAGESUBTYPE"), GEOMETRY_KIND.GEOM_POINT);
            else
                GetXgoApi().AddSubType(geoMap, strType, m_resManager.GetString("IDS_ITI_STAGESUBTYPE"), GEOMETRY_KIND.GEOM_POINT);

            if (GetXgoApi().GetTypeNumber(geoMap, strType) == 0)
                GetXgoApi().AddType(geoMap, strType, m_resManager.GetString("IDS_ITI_ARRIVALSUBTYPE"), GEOMETRY_KIND.GEOM_POINT);
            else
                GetXgoApi().AddSubType(geoMap, strType, m_resManager.GetString("IDS_ITI_ARRIVALSUBTYPE"), GEOMETRY_KIND.GEOM_POINT);

            // The route subtype is a line subtype, unlike the three point subtypes above.
            if (GetXgoApi().GetTypeNumber(geoMap, strType) == 0)
                GetXgoApi().AddType(geoMap, strType, m_resManager.GetString("IDS_ITI_ROUTESUBTYPE"), GEOMETRY_KIND.GEOM_LINE);
            else
                GetXgoApi().AddSubType(geoMap, strType, m_resManager.GetString("IDS_ITI_ROUTESUBTYPE"), GEOMETRY_KIND.GEOM_LINE);

            if (bNewRouteSubType)
            {
                // The type and subtype ids are read back after creation. If either is zero, the
                // default route settings and appearances are skipped entirely.
                uint uiTSType = GetXgoApi().GetTypeNumber(geoMap, strType);
                uint uiRouteSubTypeID = GetXgoApi().GetSubTypeNumber(geoMap, strType, strRouteSubType);
                if ((uiTSType != 0) && (uiRouteSubTypeID != 0))
                {
                    GlobalParametersDlg.SetDefaultRouteTST(geoMap, uiTSType, uiRouteSubTypeID);

                    // One line appearance object is reused for every category. Its colour is set
                    // once, its secondary width is changed per category before it is applied to
                    // the route subtype, and it is destroyed at the end.
                    GEOAPP geoAppl = GetXgoApi().App_CreateStandard((ushort)APP_KIND.Line);
                    if (geoAppl.IsValid())
                    {
                        TalviBex.Tools.Color colorMap;
                        colorMap = new TalviBex.Tools.Color();
                        // FromArgb takes alpha first, so this colour has alpha 128, which makes it
                        // half-transparent.
                        colorMap.Set(System.Drawing.Color.FromArgb(128, 128, 0, 255));
                        GetXgoApi().App_SetPrimaryColor(geoAppl, colorMap.uiColor);
                        // Category codes run from 1 to the maximum route code. A code with no case
                        // keeps the width set for the previous code, so the order of the codes
                        // matters for those. For example, motorway gets 10, primary road 8,
                        // secondary road 7, and roundabout, residential, track and service each
                        // get 2.
                        for (uint routeUTN = 1; (routeUTN <= (uint)XG_ITIROUTES.XG_ITIROUTEUTN_MAX); routeUTN++)
                        {
                            switch (routeUTN)
                            {
                                case (uint)XG_ITIROUTES.XG_ITIROUTEUTN_MOTORWAY: GetXgoApi().App_SetSecondaryWidth(geoAppl, (ushort)10); break;
                                case (uint)XG_ITIROUTES.XG_ITIROUTEUTN_PRIMARYROAD: GetXgoApi().App_SetSecondaryWidth(geoAppl, (ushort)8); break;
                                case (uint)XG_ITIROUTES.XG_ITIROUTEUTN_SECONDARYROAD: GetXgoApi().App_SetSecondaryWidth(geoAppl, (ushort)7); break;
                                case (uint)XG_ITIROUTES.XG_ITIROUTEUTN_LOCALROAD: GetXgoApi().App_SetSecondaryWidth(geoAppl, (ushort)6); break;
                                case (uint)XG_ITIROUTES.XG_ITIROUTEUTN_TRUNK: GetXgoApi().App_SetSecondaryWidth(geoAppl, (ushort)5); break;
                                case (uint)XG_ITIROUTES.XG_ITIROUTEUTN_PRIMARYLINK: GetXgoApi().App_SetSecondaryWidth(geoAppl, (ushort)4); break;
                                case (uint)XG_ITIROUTES.XG_ITIROUTEUTN_TRUNKLINK:
                                case (uint)XG_ITIROUTES.XG_ITIROUTEUTN_MOTORWAYLINK: GetXgoApi().App_SetSecondaryWidth(geoAppl, (ushort)3); break;
                                case (uint)XG_ITIROUTES.XG_ITIROUTEUTN_ROUNDABOUT:
                                case (uint)XG_ITIROUTES.XG_ITIROUTEUTN_RESIDENTIAL:
                                case (uint)XG_ITIROUTES.XG_ITIROUTEUTN_TRACK:
                                case (uint)XG_ITIROUTES.XG_ITIROUTEUTN_SERVICE: GetXgoApi().App_SetSecondaryWidth(geoAppl, (ushort)2); break;
                            }
                            // The appearance is attached per category code, so each road category
                            // of the route subtype gets its own width and the shared colour.
                            GetXgoApi().App_SetToSubType(geoMap, geoAppl, uiTSType, uiRouteSubTypeID, routeUTN);
                        }

                        GetXgoApi().App_Destroy(geoAppl);
                    }
                }
            }
        }

        // verify start and stop nodes
        private bool VerifyTypeSubType(GEOMAP geoMap, uint subTypeID)
        {
            // Starts as true, so a map that lacks the type or the chosen subtype passes without
            // the selection being examined.
            bool bVerify = true;
            // get the ITI type number
            uint typeNumber = GetXgoApi().GetTypeNumber(geoMap, m_resManager.GetString("IDS_ITI_TYPE"));
            uint subTypeNumber;
            string strSubType;
            // Only ITI_ADDSTART selects the start subtype; every other value checks against the
            // arrival subtype.
            if (subTypeID == ITI_ADDSTART)
                strSubType = m_resManager.GetString("IDS_ITI_STARTSUBTYPE");
            else
                strSubType = m_resManager.GetString("IDS_ITI_ARRIVALSUBTYPE");

            subTypeNumber = GetXgoApi().GetSubTypeNumber(geoMap, m_resManager.GetString("IDS_ITI_TYPE"),
                strSubType);

            if ( (typeNumber != 0) && ( subTypeNumber != 0) )
            {
                int nbSelection = GetXgoApi().NumberOfSelectedObjects(geoMap);
                // The loop stops at the first valid selected object whose type and subtype both
                // match, which makes the result false.
                for (int i = 1; ( (i <= nbSelection) && (bVerify != false) ); i++)
                {
                    GEOOBJECT geoObj = GetXgoApi().GetSelectedObject(geoMap, i);
                    if ( (geoObj.IsValid()) &&
                         (GetXgoApi().GetObjectType(geoMap, geoObj) == typeNumber) &&
                         (GetXgoApi().GetObjectSubType(geoMap, geoObj) == subTypeNumber)
                       )
                    {
                        bVerify = false;
                    }
                }
            }

            if (!bVerify)
            {
                // The error text is the first resource string, then the subtype's display name,
                // then the second resource string. It is shown in a box before false is returned.
                string strError = m_resManager.GetString("IDS_CANTDEFINEOBJECT1");
                strError += strSubType;
                strError += m_resManager.GetString("IDS_CANTDEFINEOBJECT2");
                GetXgoApi().DisplayMessageInBox(geoMap, strError);
            }

            return bVerify;
        }

        private void EnterItiMode()
        {
            // The host's current mode is saved only when switching into the custom mode. Saving it
            // while already in the custom mode would overwrite the remembered mode with the custom
            // one, and RestoreOriginalMode could no longer return to the user's tool.
            if (GetXgoApi().GetMouseMode() != m_mouseModes.GetItiMouseModeID())
            {
                m_mouseModes.LastMouseMode = GetXgoApi().GetMouseMode();
                GetXgoApi().SetMouseMode(m_mouseModes.GetItiMouseModeID(), 0 /* bContextDependent */);
            }
        }

        // create all the submenus of the addon
        private void InitMenus()
        {
            // update version informations
            GEOVERSIONINFO vi;
            // The version flags must be set before any item is inserted, because they decide which
            // items exist.
            vi = new GEOVERSIONINFO();
            GetXgoApi().GetVersionInfos(ref vi);
            // Both tests can succeed at once; IsRestricted and the isochron check treat either
            // flag alone as enough.
            if (((vi.viVerKind & GCAddon.Version_Vision) == GCAddon.Version_Vision))
            {
                m_bVisionVersion      = true;
            }
            if ((vi.viVerKind & GCAddon.Version_Standard) == GCAddon.Version_Standard)
            {
                m_bStandardVersion     = true;
            }

            // create the menu of addon
            int nIdMenu0 = Menu_InsertItem(m_resManager.GetString("IDS_MAIN_MENU"), 99, (ushort)ItiMenus.Iti_Main_Menu,
                (MENU_ITEM_STYLE)2 | MENU_ITEM_STYLE.MENU_ITEM_POPUP);

            // Each insertion returns an id that is passed as the placement argument of a later
            // call. nIdMenu0 follows the popups and nIdMenu1 follows the last item inside the
            // current group, so reordering or dropping a call changes where the following items
            // land.
            int nIdMenu1 = Menu_InsertItem(m_resManager.GetString("IDS_SITI_CREATE"), nIdMenu0,
                (ushort)ItiMenus.Iti_Create_Graph, MENU_ITEM_STYLE.MENU_ITEM_STRING | MENU_ITEM_STYLE.MENU_ITEM_BREAK);

            nIdMenu1 = Menu_InsertItem(m_resManager.GetString("IDS_SITI_CREATE_FROMXML"), nIdMenu1,
                (ushort)ItiMenus.Iti_Create_Graph_FromXML);
            // An empty label with the line style adds a separator. Its command id of 0 matches no
            // ItiMenus value, so neither menu callback acts on it.
            nIdMenu1 = Menu_InsertItem("", nIdMenu1,
                0, MENU_ITEM_STYLE.MENU_ITEM_STRING | MENU_ITEM_STYLE.MENU_ITEM_LINE);

            nIdMenu0 = Menu_InsertItem(m_resManager.GetString("IDS_SITI_START"), nIdMenu1,
                (ushort)ItiMenus.Iti_Select_Start, MENU_ITEM_STYLE.MENU_ITEM_STRING | MENU_ITEM_STYLE.MENU_ITEM_POPUP);

            nIdMenu1 = Menu_InsertItem(m_resManager.GetString("IDS_SITI_BYSEL"), nIdMenu0,
                (ushort)ItiMenus.Iti_Create_Start_BySel, MENU_ITEM_STYLE.MENU_ITEM_BREAK);
            // Placement by mouse is left out entirely in the vision edition. In that case the
            // reset item chains from the by-selection item instead.
            if (!m_bVisionVersion)
                nIdMenu1 = Menu_InsertItem(m_resManager.GetString("IDS_SITI_BYMOUSE"), nIdMenu1,
                    (ushort)ItiMenus.Iti_Create_Start_ByMouse);

            nIdMenu1 = Menu_InsertItem(m_resManager.GetString("IDS_SITI_RESET"), nIdMenu1,
                (ushort)ItiMenus.Iti_Reset_Start);

            // The stop popup is placed relative to the start popup through nIdMenu0, not after the
            // start group's last item.
            nIdMenu0 = Menu_InsertItem(m_resManager.GetString("IDS_SITI_STOP"), nIdMenu0,
                (ushort)ItiMenus.Iti_Select_Stop, MENU_ITEM_STYLE.MENU_ITEM_STRING | MENU_ITEM_STYLE.MENU_ITEM_POPUP);

            nIdMenu1 = Menu_InsertItem(m_resManager.GetString("IDS_SITI_BYSEL"), nIdMenu0,
                (ushort)ItiMenus.Iti_Create_Stop_BySel, MENU_ITEM_STYLE.MENU_ITEM_BREAK);
            if (!m_bVisionVersion)
                nIdMenu1 = Menu_InsertItem(m_resManager.GetString("IDS_SITI_BYMOUSE"), nIdMenu1,
                    (ushort)ItiMenus.Iti_Create_Stop_ByMouse);

            nIdMenu1 = Menu_InsertItem(m_resManager.GetString("IDS_SITI_RESET"), nIdMenu1,
                (ushort)ItiMenus.Iti_Reset_Stop);

            nIdMenu0 = Menu_InsertItem(m_resManager.GetString("IDS_SITI_END"), nIdMenu0,
                (ushort)ItiMenus.Iti_Select_End, MENU_ITEM_STYLE.MENU_ITEM_STRING | MENU_ITEM_STYLE.MENU_ITEM_POPUP);

            nIdMenu1 = Menu_InsertItem(m_resManager.GetString("IDS_SITI_BYSEL"), nIdMenu0,
                (ushort)ItiMenus.Iti_Create_End_BySel, MENU_ITEM_STYLE.MENU_ITEM_BREAK);
            if (!m_bVisionVersion)
                nIdMenu1 = Menu_InsertItem(m_resManager.GetString("IDS_SITI_BYMOUSE"), nIdMenu1,
                    (ushort)ItiMenus.Iti_Create_End_ByMouse);

            nIdMenu1 = Menu_InsertItem(m_resManager.GetString("IDS_SITI_RESET"), nIdMenu1,
                (ushort)ItiMenus.Iti_Reset_End);

            // This separator after the end popup is anchored on nIdMenu0, and the command items
            // below then chain from it.
            nIdMenu1 = Menu_InsertItem("", nIdMenu0,
                (ushort)0, MENU_ITEM_STYLE.MENU_ITEM_STRING | MENU_ITEM_STYLE.MENU_ITEM_LINE);

            nIdMenu1 = Menu_InsertItem(m_resManager.GetString("IDS_SITI_CALCULATE"), nIdMenu1,
                (ushort)ItiMenus.Iti_Calculate);

            nIdMenu1 = Menu_InsertItem(m_resManager.GetString("IDS_SITI_ROUTESHEET"), nIdMenu1,
                (ushort)ItiMenus.Iti_RouteSheet);
            nIdMenu1 = Menu_InsertItem("", nIdMenu1,
                (ushort)0, MENU_ITEM_STYLE.MENU_ITEM_STRING | MENU_ITEM_STYLE.MENU_ITEM_LINE);

            // The isochron command exists only when neither edition flag is set.
            if (!m_bVisionVersion && !m_bStandardVersion)
                nIdMenu1 = Menu_InsertItem(m_resManager.GetString("IDS_SITI_ISOCHRON"), nIdMenu1,
                    (ushort)ItiMenus.Iti_Isochron);

            nIdMenu1 = Menu_InsertItem(m_resManager.GetString("IDS_SITI_MATRIX"), nIdMenu1,
                (ushort)ItiMenus.Iti_Matrix);

            nIdMenu1 = Menu_InsertItem(m_resManager.GetString("IDS_SITI_FILLFIELD"), nIdMenu1,
                (ushort)ItiMenus.Iti_FillField);

            nIdMenu1 = Menu_InsertItem(m_resManager.GetString("IDS_SITI_FILLWITHNEAREST"), nIdMenu1,
                (ushort)ItiMenus.Iti_FillWithNearest);

            nIdMenu1 = Menu_InsertItem(m_resManager.GetString("IDS_SITI_FINDNEAREST"), nIdMenu1,
                (ushort)ItiMenus.Iti_FindNearest);

            

            nIdMenu1 = Menu_InsertItem("", nIdMenu1,
                (ushort)0, MENU_ITEM_STYLE.MENU_ITEM_STRING | MENU_ITEM_STYLE.MENU_ITEM_LINE);

            nIdMenu1 = Menu_InsertItem(m_resManager.GetString("IDS_SITI_PARAMETERS"), nIdMenu1,
                (ushort)ItiMenus.Iti_Parameters);
        }

        // the ValtaVo kernel invokes this callback when intializing the Addon's menu
        public override MENU_STATUS OnInitMenu(ushort lMenuID)
        {
            // Starts at MENU_NONE, which is what every item gets when no valid map is current.
            MENU_STATUS status = MENU_STATUS.MENU_NONE;
            GEOMAP geoMap = GetXgoApi().GetCurrentMapID();

            if (geoMap.IsValid())
            {
                GraphProperties graphProperties = m_graphManager.GetGraphFromMap(geoMap);
                
                // A loaded graph is required for the routing commands. Without one, the else
                // branch below grays everything except the two graph creation commands and
                // parameters.
                if (graphProperties != null && graphProperties.Graph.IsValid())
                {
                    bool routeShown = graphProperties.IsRoadMapShown();

                    // While the route sheet is shown, every item defaults to grayed. The cases
                    // below override this default. Items without a case, such as matrix, isochron
                    // or fill with nearest, keep it, so they are enabled exactly when no route is
                    // shown.
                    if (routeShown)
                    {
                        status = MENU_STATUS.MENU_GRAYED;
                    }

                    switch ((ItiMenus)lMenuID)
                    {
                        // Enabled only outside the vision edition and while no route is shown. The
                        // item is checked while its mouse mode is current, which mirrors the
                        // toggle in AddStartNodesByClick.
                        case ItiMenus.Iti_Create_Start_ByMouse:
                            if (!m_bVisionVersion && (!routeShown))
                            {
                                if (m_mouseModes.CurrentMouseMode == ItiMouseModes.ID_ITIMOUSEMODE_ADDSTART)
                                    status = MENU_STATUS.MENU_CHECKED;
                                else
                                    status = MENU_STATUS.MENU_NONE;
                            }
                            else
                                status = MENU_STATUS.MENU_GRAYED;
                            break;

                        // Same rule for arrival placement by mouse, checked while the arrival mode
                        // is active.
                        case ItiMenus.Iti_Create_End_ByMouse:
                            if (!m_bVisionVersion && (!routeShown))
                            {
                                if (m_mouseModes.CurrentMouseMode == ItiMouseModes.ID_ITIMOUSEMODE_ADDARRIVAL)
                                    status = MENU_STATUS.MENU_CHECKED;
                                else
                                    status = MENU_STATUS.MENU_NONE;
                            }
                            else
                                status = MENU_STATUS.MENU_GRAYED;
                            break;

                        // Reset items are enabled when their list exists and holds at least one
                        // object, whether or not a route is shown.
                        case ItiMenus.Iti_Reset_Start:
                            GEOLIST rsGeoList = graphProperties.StartNodesList;
                            if (rsGeoList.IsValid() && GetXgoApi().NumberOfObjectsInList(geoMap, graphProperties.StartNodesList) > 0)
                                status = MENU_STATUS.MENU_NONE;
                            else
                                status = MENU_STATUS.MENU_GRAYED;
                            break;

                        case ItiMenus.Iti_Reset_Stop:
                            GEOLIST geoList = graphProperties.StageNodesList;
                            if (geoList.IsValid() && GetXgoApi().NumberOfObjectsInList(geoMap, graphProperties.StageNodesList) > 0)
                                status = MENU_STATUS.MENU_NONE;
                            else
                                status = MENU_STATUS.MENU_GRAYED;
                            break;

                        case ItiMenus.Iti_Reset_End:
                            GEOLIST resGeoList = graphProperties.ArrivalNodesList;
                            if (resGeoList.IsValid() && GetXgoApi().NumberOfObjectsInList(geoMap, graphProperties.ArrivalNodesList) > 0)
                                status = MENU_STATUS.MENU_NONE;
                            else
                                status = MENU_STATUS.MENU_GRAYED;
                            break;

                        // Same rule for stage placement by mouse, checked while the stage mode is
                        // active.
                        case ItiMenus.Iti_Create_Stop_ByMouse:
                            if (!m_bVisionVersion && (!routeShown))
                            {
                                if (m_mouseModes.CurrentMouseMode == ItiMouseModes.ID_ITIMOUSEMODE_ADDSTAGE)
                                    status = MENU_STATUS.MENU_CHECKED;
                                else
                                    status = MENU_STATUS.MENU_NONE;
                            }
                            else
                                status = MENU_STATUS.MENU_GRAYED;
                            break;

                        case ItiMenus.Iti_Select_Start:
                        case ItiMenus.Iti_Select_Stop:
                        case ItiMenus.Iti_Select_End:
                            // bSingleSelection is set when any selected object is not a point, and
                            // the item then stays grayed. An empty selection or a shown route also
                            // leaves it grayed, so the item is enabled only for a non-empty,
                            // all-point selection.
                            bool bSingleSelection;
                            bSingleSelection = false;
                            status = MENU_STATUS.MENU_GRAYED;
                            int size = GetXgoApi().NumberOfSelectedObjects(geoMap);
                            if ((routeShown == true) || (size <= 0))
                                break;
                            for (int i = 1; (i <= size) && (bSingleSelection == false); i++)
                            {
                                GEOOBJECT geoObj = GetXgoApi().GetSelectedObject(geoMap, i);
                                if (geoObj.IsValid() &&
                                    GetXgoApi().GetObjectKind(geoMap, geoObj) != (uint)GEOMETRY_KIND.GEOM_POINT)
                                {
                                    bSingleSelection = true;
                                }
                            }
                            if (bSingleSelection)
                                break;
                            status = MENU_STATUS.MENU_NONE;
                            break;

                        case ItiMenus.Iti_Calculate:

                            // Calculation needs no route on display, a non-empty start list and a
                            // non-empty arrival list; stages are optional here.
                            if (routeShown == false)
                            {
                                GEOLIST geoStartList = graphProperties.StartNodesList;
                                if (geoStartList.IsValid() && GetXgoApi().NumberOfObjectsInList(geoMap, graphProperties.StartNodesList) > 0)
                                {
                                    GEOLIST geoArrivalList = graphProperties.ArrivalNodesList;
                                    if (geoArrivalList.IsValid() && GetXgoApi().NumberOfObjectsInList(geoMap, graphProperties.ArrivalNodesList) > 0)
                                        status = MENU_STATUS.MENU_NONE;
                                    else
                                        status = MENU_STATUS.MENU_GRAYED;
                                }
                                else
                                    status = MENU_STATUS.MENU_GRAYED;
                            }
                            else
                                status = MENU_STATUS.MENU_GRAYED;
                            break;

                        case GCAddon.ItiMenus.Iti_RouteSheet:
                            // Once a valid route exists, the route sheet item acts as a show/hide
                            // toggle and is checked while the road map is shown. Without a valid
                            // route it is grayed.
                            if (graphProperties.IsRouteValid())
                            {
                                if (routeShown)
                                    status = MENU_STATUS.MENU_CHECKED;
                                else
                                    status = MENU_STATUS.MENU_NONE;
                            }
                            else
                                status = MENU_STATUS.MENU_GRAYED;
                            break;

                        case ItiMenus.Iti_FillField:
                            // Fill field needs exactly one start node and at least one selected
                            // object. Unlike most cases, it ignores whether a route is shown.
                            if (graphProperties.StartNodesList.IsValid() && 
                                m_xgoApi.NumberOfObjectsInList(geoMap, graphProperties.StartNodesList) == 1 &&
                                m_xgoApi.NumberOfSelectedObjects(geoMap) > 0 )
                            {
                                status = MENU_STATUS.MENU_NONE;
                            }
                            else
                                status = MENU_STATUS.MENU_GRAYED;
                            break;

                        case ItiMenus.Iti_FindNearest:
                            {
                               // Find nearest requires exactly one selected object of any kind,
                               // whatever the route state.
                               if (m_xgoApi.NumberOfSelectedObjects(geoMap) == 1)
                                   status = MENU_STATUS.MENU_NONE;
                               else
                                   status = MENU_STATUS.MENU_GRAYED;
                               break;
                            }
                    }
                }
                else if (lMenuID != (ushort)ItiMenus.Iti_Create_Graph &&
                    lMenuID != (ushort)ItiMenus.Iti_Create_Graph_FromXML &&
                    lMenuID != (ushort)ItiMenus.Iti_Parameters)
                {
                    // No GraphProperties record or no valid graph: only the commands that create a
                    // graph or edit parameters stay usable.
                    status = MENU_STATUS.MENU_GRAYED;
                }
            }
            return status;
        }

        // the ValtaVo kernel invokes this callback when the user has selected one of the menu's item
        public override bool OnSelectMenu(ushort lMenuID)
        {
            // Returns true only for the two graph creation commands; every other command returns
            // false.
            bool bRes = false;		// choose a message loop over and over
            GlobalParametersDlg globalParamDlg;

            switch ((ItiMenus)lMenuID)
            {
                // Creation without XML runs the wizard, and creation from XML asks for an existing
                // configuration file; both end in CreateGraph.
                case ItiMenus.Iti_Create_Graph:        // Creates the graph
                    CreateGraph(false);
                    bRes = true;
                    break;

                case ItiMenus.Iti_Create_Graph_FromXML:
                    CreateGraph(true);
                    bRes = true;    // choose a message loop over and over
                    break;

                case ItiMenus.Iti_Create_Start_BySel:     // Select / Unselect all objects in selection (Starts)
                    AddStartNodesBySelection();
                    break;

                case ItiMenus.Iti_Create_Start_ByMouse:
                    AddStartNodesByClick();
                    break;

                case ItiMenus.Iti_Reset_Start:
                    ResetStarts();
                    break;

                case ItiMenus.Iti_Create_Stop_BySel:      // Select / Unselect all objects in selection (Stops)
                    AddStageNodesBySelection();
                    break;

                case ItiMenus.Iti_Create_Stop_ByMouse:
                    AddStageNodesByClick();
                    break;

                case ItiMenus.Iti_Reset_Stop:
                    ResetStops();
                    break;

                case ItiMenus.Iti_Create_End_BySel:       // Select / Unselect all objects in selection (End)
                    AddArrivalNodesBySelection();
                    break;

                case ItiMenus.Iti_Create_End_ByMouse:
                    AddArrivalNodesByClick();
                    break;

                case ItiMenus.Iti_Reset_End:
                    ResetArrivals();
                    break;

                case ItiMenus.Iti_RouteSheet:
                    DisplayRoute();
                    break;

                case ItiMenus.Iti_Calculate:
                    CalculateRoute();
                    break;

                case ItiMenus.Iti_Isochron:
                    CalculateIsochron();
                    break;

                case ItiMenus.Iti_Matrix:
                    ComputeMatrix();
                    break;

                case ItiMenus.Iti_FindNearest:
                    FindNearest();
                    break;

                case ItiMenus.Iti_FillField:
                    FillField();
                    break;

                case ItiMenus.Iti_FillWithNearest:
                    FillWithNearest();
                    break;

                case ItiMenus.Iti_Parameters:
                    // The parameters dialog receives the current map id and runs modally, and its
                    // result is not examined here.
                    globalParamDlg = new GlobalParametersDlg(GetXgoApi().GetCurrentMapID());
                    globalParamDlg.ShowDialog();
                    break;
            }

            return bRes;
        }

        // the ValtaVo kernel invokes this callback when loading the DLL
        public override int Initialize()
        {
            // The swap defaults are read and the size and keep-in-memory flag are written back.
            // The path is read but not passed on.
            string strSwapPath = "";
            int nSwapSize = 0;
            bool bKeepInMemory = false;

            // The flags are cleared here, and InitMenus then sets them from the version info.
            m_bVisionVersion = false;
            m_bStandardVersion = false;
            m_fnResults = null;
            
            // create the graph manager
            m_graphManager = new GraphManager(this);

            // open string resources
            m_resManager = new System.Resources.ResourceManager("SmartIso.Resources.SmartIso",
                Assembly.GetExecutingAssembly());

            // mouse modes
            m_mouseModes = new ItiMouseModes(this);
            // The mouse-mode helper receives the API reference before any mode can be entered.
            m_mouseModes.XgoApi = GetXgoApi();

            m_xgoApi = GetXgoApi();
            
            // GlobalParametersDlg is given this addon before its static swap helpers are called.
            GlobalParametersDlg.AttachAddon(this);
            GlobalParametersDlg.GetDefaultSwap(ref strSwapPath, ref nSwapSize, ref bKeepInMemory);
            GlobalParametersDlg.SetDefaultSwap(nSwapSize, bKeepInMemory);
            
            // create menus
            InitMenus();

            return 1;
        }
 
        // the ValtaVo kernel invokes this callback when opening a map
        public override void OnOpenMap(GEOMAP gcMapID)
        {
            // add the map to the GraphManager
            m_graphManager.AddMap(gcMapID);
            // Any custom mode is ended, and the host mode active now becomes the remembered one.
            m_mouseModes.RestoreOriginalMode();
            m_mouseModes.LastMouseMode = GetXgoApi().GetMouseMode();
        }

        // the ValtaVo kernel invokes this callback when the map is activated
        public override void OnActivateMap(GEOMAP gcMapID)
        {
            // The returned GraphProperties is used without a null check, so the map must already
            // be known to m_graphManager when this runs.
            GraphProperties graphProperties = m_graphManager.GetGraphFromMap(gcMapID);
            graphProperties.InitTempLists();
        }

        // the ValtaVo kernel invokes this callback when closing a map
        public override void OnCloseMap(GEOMAP gcMapID)
        {
            // Every later step needs this map's GraphProperties, so the map is removed from
            // m_graphManager only at the very end.
            GraphProperties graphProperties = m_graphManager.GetGraphFromMap(gcMapID);
            GetXgoApi().ClearSelection(gcMapID);
            if (graphProperties != null)
                graphProperties.HideRoadMap();

            // Any open nearest-object window is closed and released, whichever map it was opened
            // for, so later redraws no longer paint it.
            if (m_fnResults != null)
                m_fnResults.Close();
            m_fnResults = null;

            m_mouseModes.RestoreOriginalMode();

            // When the endpoint type and subtypes still exist, temporary objects that are in the
            // selection are deleted from the map. Otherwise the three temporary lists are only
            // emptied.
            if ((graphProperties != null) && VerifyTypeSubTypes(gcMapID))
            {
                DeleteUnselectedObjects(gcMapID, graphProperties.TempStartList);
                DeleteUnselectedObjects(gcMapID, graphProperties.TempStageList);
                DeleteUnselectedObjects(gcMapID, graphProperties.TempArrivalList);
            }
            else if (graphProperties != null)
            {
                GetXgoApi().ClearList(gcMapID, graphProperties.TempStartList);
                GetXgoApi().ClearList(gcMapID, graphProperties.TempStageList);
                GetXgoApi().ClearList(gcMapID, graphProperties.TempArrivalList);
            }

            // remove the map to the GraphManager
            m_graphManager.RemoveMap(gcMapID);
        }

        // the ValtaVo kernel invokes this callback when the event xem_ObjectDelete is registered
        public override OBJECT_LISTEN_OPTION GetObjectControl()
        {
            // Asks only for object deletion events, which OnObjectDelete handles.
            return OBJECT_LISTEN_OPTION.DELETE;
        }
        
        // the ValtaVo kernel invokes this callback when a object has been deleted
        public override bool OnObjectDelete(GEOOBJECTINFO objInfos)
        {
            // Only point objects are looked at. A deleted point is taken out of all six endpoint
            // lists, so no list keeps an entry for an object that is gone.
            GEOOBJECT geoObject = objInfos.objectRef;
            if ( geoObject.IsValid() &&
                 (GetXgoApi().GetObjectKind(objInfos.map, geoObject) == (uint)GEOMETRY_KIND.GEOM_POINT) )
            {
                GraphProperties graphProperties = m_graphManager.GetGraphFromMap(objInfos.map);

                // check if this object belongs to the start point list
                GEOLIST geoSurfList = graphProperties.StartNodesList;
                // Each list is checked for validity and a non-zero count before the removal call.
                // The object is then removed without first testing whether that list actually
                // contains it.
                if (geoSurfList.IsValid() && (m_xgoApi.NumberOfObjectsInList(objInfos.map, graphProperties.StartNodesList) > 0))
                {
                    // this object is part of the start point list
                    GetXgoApi().RemoveObjectFromList(objInfos.map, graphProperties.StartNodesList, geoObject);
                }

                // check if this object belongs to the stop point list
                GEOLIST geoLineList = graphProperties.StageNodesList;
                if (geoLineList.IsValid() && (m_xgoApi.NumberOfObjectsInList(objInfos.map, graphProperties.StageNodesList) > 0))
                {
                    // this object is part of the stop point list
                    GetXgoApi().RemoveObjectFromList(objInfos.map, graphProperties.StageNodesList, geoObject);
                }

                // check if this object belongs to the end point list
                GEOLIST geoPointList = graphProperties.ArrivalNodesList;
                if (geoPointList.IsValid() && (m_xgoApi.NumberOfObjectsInList(objInfos.map, graphProperties.ArrivalNodesList) > 0))
                {
                    // this object is part of the end point list
                    GetXgoApi().RemoveObjectFromList(objInfos.map, graphProperties.ArrivalNodesList, geoObject);
                }


                // TEMP LIST
                // check if this object belongs to the temp start point list
                GEOLIST geoTempStartList = graphProperties.TempStartList;
                if (geoTempStartList.IsValid() && (m_xgoApi.NumberOfObjectsInList(objInfos.map, graphProperties.TempStartList) > 0))
                {
                    // this object is part of the temp start point list
                    GetXgoApi().RemoveObjectFromList(objInfos.map, graphProperties.TempStartList, geoObject);
                }

                // check if this object belongs to the temp stop point list
                GEOLIST geoTempStageList = graphProperties.TempStageList;
                if (geoTempStageList.IsValid() && (m_xgoApi.NumberOfObjectsInList(objInfos.map, graphProperties.TempStageList) > 0))
                {
                    // this object is part of the temp stop point list
                    GetXgoApi().RemoveObjectFromList(objInfos.map, graphProperties.TempStageList, geoObject);
                }

                // check if this object belongs to the temp end point list
                GEOLIST geoTempPointList = graphProperties.TempArrivalList;
                if (geoTempPointList.IsValid() && (m_xgoApi.NumberOfObjectsInList(objInfos.map, graphProperties.TempArrivalList) > 0))
                {
                    // this object is part of the temp end point list
                    GetXgoApi().RemoveObjectFromList(objInfos.map, graphProperties.TempArrivalList, geoObject);
                }
            }

            // Returns true for every deleted object, whether or not it was a point.
            return true;
        }

        // it enables to attach the ITI graph to the map
        public override void OnObjectsLoaded(GEOMAP gcMapID)
        {
            string strItiFileName;
            string strSwapPath = "";
            int nSwapSize = 0;
            bool bKeepInMemory = false;

            // A map whose id value is 0 is ignored.
            if (gcMapID.val != 0)
            {
                GraphProperties graphProperties = m_graphManager.GetGraphFromMap(gcMapID);
                // The existing graph is disposed before the file lookup. The same Graph object is
                // then loaded from the file that GetItiGraphFileName finds.
                Graph itiGraph = graphProperties.Graph;
                if (itiGraph.IsValid())
                    itiGraph.Dispose();

                if (GetItiGraphFileName(gcMapID, out strItiFileName))
                {
                    // load the ITI graph
                    GetXgoApi().DisplayMessage(gcMapID, m_resManager.GetString("IDS_LOADING_GRAPH"));

                    // Of the swap defaults, only the keep-in-memory flag is used when loading.
                    GlobalParametersDlg.GetDefaultSwap(ref strSwapPath, ref nSwapSize, ref bKeepInMemory);
                    itiGraph.LoadFromFile(strItiFileName, bKeepInMemory);
                    // ResetSnapSpeed runs after every load, on the GraphProperties fetched again
                    // from the manager.
                    m_graphManager.GetGraphFromMap(gcMapID).ResetSnapSpeed();

                    GetXgoApi().DisplayMessage(gcMapID, m_resManager.GetString(""));
                }
            }
        }

        // the ValtaVo kernel invokes this callback when managing the mouse modes
        public override ArrayList GetMouseModes()
        {
            // The host reads the addon's custom mouse modes from this list.
            return m_mouseModes.MouseModeList;
        }

        // the ValtaVo kernel invokes this callback when the graphics are redrawn
        public override void OnEndRedrawMap(GEOMAP gcMapID)
        {
            // The results are repainted after every redraw, but only while a results window exists
            // and is visible.
            if (m_fnResults != null)
            {
                if (m_fnResults.Visible)
                    m_fnResults.DrawResults(gcMapID);
            }
        }



        // Get an ITI graph file name for download from a given map
        public bool GetItiGraphFileName(GEOMAP gcMapID, out string strItiFileName)
        {
            // The search tries the map's ITI_FILE string resource first, then the map file with
            // its extension changed to siti. For a map at roads.map with no resource, the
            // candidate is roads.siti, and the result reports whether that file exists.
            bool bRes = false;
            string mapFileName = "";
            
            // look for "ITI_FILE" resource
            strItiFileName = GetXgoApi().GetStrResource(gcMapID, "WAY", "ITI_FILE");
            // An empty string means the map has no ITI_FILE resource.
            if (strItiFileName == "")
            {
                // no resource
                // get the map file name
                if ( GetXgoApi().GetMapFileName(gcMapID, out mapFileName) )
                {
                    // replace the map file name extension by "siti"
                    strItiFileName = System.IO.Path.ChangeExtension(mapFileName, "siti");
                    bRes = System.IO.File.Exists(strItiFileName);
                }
            }
            else
            {
                bRes = System.IO.File.Exists(strItiFileName);
                // A resource that names a missing file falls back to the siti file beside the map.
                // The out value still holds the last path tried even when the result is false.
                if (!bRes)
                {
                    // look in map.siti file
                    // get the map file name
                    if (GetXgoApi().GetMapFileName(gcMapID, out mapFileName))
                    {
                        // replace the map file name extension by "siti"
                        strItiFileName = System.IO.Path.ChangeExtension(mapFileName, "siti");
                        bRes = System.IO.File.Exists(strItiFileName);
                    }
                }
            }

            
            return bRes;
        }

        // create the graph
        private void CreateGraph(bool bFromXML)
        {
            string xmlFileName = "";
            string mapFileName = "";
            // first off, reset the mouse mode
            m_mouseModes.RestoreOriginalMode();

            GEOMAP geoMap = GetXgoApi().GetCurrentMapID();
            if (geoMap.IsValid())
            {
                // The XML branch pre-fills the file dialog from the map's ITI_XML resource and
                // stores the chosen path back into it. Cancelling leaves xmlFileName empty, so no
                // graph is generated.
                if (bFromXML)
                {
                    // look for "ITI_XML" resource
                    xmlFileName = GetXgoApi().GetStrResource(geoMap, "WAY", "ITI_XML");

                    OpenFileDialog openFileDlg = new OpenFileDialog();
                    openFileDlg.Filter = m_resManager.GetString("IDS_XML_FILTER");
                    openFileDlg.Title = m_resManager.GetString("IDS_XML_TITLE");
                    openFileDlg.RestoreDirectory = true;
                    openFileDlg.FileName = xmlFileName;
                    if (openFileDlg.ShowDialog() == DialogResult.OK)	// select the config xml file
                    {
                        xmlFileName = openFileDlg.FileName;
                        GetXgoApi().CreateStrResource(geoMap, "WAY", "ITI_XML", xmlFileName);
                    }
                    else
                        xmlFileName = "";
                }
                else
                {
                    // The wizard branch takes the XML path produced by CreationWizardDlg. A
                    // cancelled wizard leaves the path empty.
                    CreationWizardDlg creationDlg = new CreationWizardDlg(this, geoMap);
                    if (creationDlg.ShowDialog() == DialogResult.OK)
                    {
                        xmlFileName = creationDlg.XMLFileName;
                    }
                }

                // Generation needs a configuration file and a map file name, because the suggested
                // output is the map path with a siti extension.
                if (xmlFileName != "" &&
                    GetXgoApi().GetMapFileName(geoMap, out mapFileName))
                {
                    string strItiFileName = System.IO.Path.ChangeExtension(mapFileName, "siti");

                    SaveFileDialog saveFileDlg = new SaveFileDialog();
                    saveFileDlg.Filter = m_resManager.GetString("IDS_SITI_FILTER");
                    saveFileDlg.Title = m_resManager.GetString("IDS_SITI_TITLE");
                    saveFileDlg.RestoreDirectory = true;
                    saveFileDlg.FileName = strItiFileName;
                    if (saveFileDlg.ShowDialog() == DialogResult.OK)	// define the output graph file
                    {
                        strItiFileName = saveFileDlg.FileName;

                        // Copy the XML config file to the SISI graph folder
                        if (!bFromXML)
                        {
                             // ChangeExtension replaces only the last extension, so out.siti
                             // becomes out.config.xml beside the graph file. The copy is skipped
                             // when the wizard file already has that name. An existing target is
                             // deleted first, because File.Copy without overwrite throws when the
                             // destination exists.
                             string strNewFileName = System.IO.Path.ChangeExtension(strItiFileName, "config.xml");
                             if (xmlFileName!=strNewFileName)
                             {
                                if (System.IO.File.Exists(strNewFileName))
                                    System.IO.File.Delete(strNewFileName);
                                System.IO.File.Copy(xmlFileName, strNewFileName);
                                xmlFileName = strNewFileName;
                             }
                             // The resource then points at the copied file, so a later rebuild
                             // from XML starts from the file beside the graph.
                             GetXgoApi().CreateStrResource(geoMap, "WAY", "ITI_XML", xmlFileName);
                        }

                        // The log sits next to the graph, for example out.siti.log. Any old log is
                        // deleted first, and a failed deletion is ignored so it cannot stop
                        // generation.
                        string strLogFileName = strItiFileName + ".log";
                        
                        try
                        {
                            System.IO.File.Delete(strLogFileName);
                        }
                        catch (Exception)
                        {
                        }

                        // The logger is pointed at the new log file before the generator is
                        // created.
                        ValtaVo.SmartIti.Logger.SetFileAppender(strLogFileName);

                        GraphGenerator generator = new GraphGenerator(this);
                        // The generator's boolean result only decides which message box the user
                        // sees.
                        if (generator.CreateGraph(geoMap, xmlFileName, strItiFileName))
                        {
                            GetXgoApi().DisplayMessageInBox(geoMap, m_resManager.GetString("IDS_GRAPH_CREATED"));
                        }
                        else
                        {
                            GetXgoApi().DisplayMessageInBox(geoMap, m_resManager.GetString("IDS_GRAPH_CREATION_FAILED"));
                        }
                    }
                }
            }
        }

        // get the ITI Mode for trip computation
        private ItiMode GetTripKind(GEOMAP geoMap, GraphProperties graphProperties, ushort usDefaultMode)
        {
	        bool        bSearch = true;
	        ItiMode        itiMode = new ItiMode(usDefaultMode);
            
	        // Only the profile mode is resolved further; any other default mode is returned
	        // unchanged.
	        if (itiMode.itiMode == (ushort)ItiMode.e_ItiMode.ITI_COMPUTATIONPROFILE)
	        {
		        // When the map has no ITI_PROFILE resource, the profile mode itself is returned.
		        string strItiProfileName = GetXgoApi().GetStrResource(geoMap, "WAY", "ITI_PROFILE");
		        if (strItiProfileName != "")
		        {
			        CostTable costTable = graphProperties.Graph.GetCostTable();
			        CostTable_Description	description = new CostTable_Description();

			        ItiMode itiModeTmp = new ItiMode((ushort)ItiMode.e_ItiMode.ITI_COMPUTATIONSHORTEST);
			        // The loop walks mode values upward from the shortest-route mode and asks the
			        // cost table for each description until GetDescription returns false. The
			        // first mode above the profile value whose description name equals the
			        // resource becomes the result and ends the loop. Modes at or below the profile
			        // value never match, even when their name is the same.
			        while(bSearch)
			        {
				        bSearch = costTable.GetDescription(itiModeTmp, description);
				        {
					        if(bSearch == true)
					        {
						        if ( (itiModeTmp.itiMode > (ushort)ItiMode.e_ItiMode.ITI_COMPUTATIONPROFILE) &&
							         (description.descriptionName == strItiProfileName)
						           )
						        {
							        itiMode.itiMode = itiModeTmp.itiMode;
							        bSearch = false;
						        }
					        }
				        }

				        itiModeTmp.itiMode = (ushort)(itiModeTmp.itiMode + 1);
			        }
		        }
	        }

	        return itiMode;
        }


        // calculate the route
        private bool CalculateRoute()
        {
	        bool bRes = false;

	        GEOMAP geoMap = GetXgoApi().GetCurrentMapID();
	        if (geoMap.IsValid())
	        {
		        GraphProperties graphProperties = m_graphManager.GetGraphFromMap(geoMap);

		        ComputationParametersDlg dlg = new ComputationParametersDlg(this, graphProperties);
		        // Only OK in the parameters dialog leads to computation. Its TripMode is the
		        // default that GetTripKind may turn into a named profile mode.
		        if ( dlg.ShowDialog() == DialogResult.OK )
		        {
			        // get the trip mode chosen by the user
                    ItiMode itiMode = GetTripKind(geoMap, graphProperties, dlg.TripMode);
			        bRes = graphProperties.ComputeRoute(itiMode);

			        // On success, each leg in TripResults draws its route on the map, and then the
			        // road map is shown. While it is shown, OnInitMenu grays most commands until
			        // the route sheet toggle hides it again.
			        if (bRes == true)
                    {
                        foreach (SessionProperties leg in graphProperties.TripResults)
                            leg.DrawRoute(this, geoMap);
                        graphProperties.ShowRoadMap();
                    }
		        }
	        }

	        return bRes;
        }


        // calculate the isochron
        private void CalculateIsochron()
        {
	        GEOMAP geoMap = GetXgoApi().GetCurrentMapID();
	        if (geoMap.IsValid())
	        {
		        GraphProperties graphProperties = m_graphManager.GetGraphFromMap(geoMap);
                Isochron isoWindow = new Isochron(this, graphProperties);
		        // The builder receives the dialog's parameters and limit unit along with the map's
		        // graph record. Cancelling does nothing.
		        if ( isoWindow.ShowDialog() == DialogResult.OK)
		        {
                    IsochroneBuilder isoBuilder = new IsochroneBuilder(this, isoWindow.IsochronParameters, graphProperties, isoWindow.LimitUnit);
                    isoBuilder.Build();
                    	 		
		        }
	        }
        }


        // display the route
        private void DisplayRoute()
        {
	        GEOMAP geoMap = GetXgoApi().GetCurrentMapID();
	        if (geoMap.IsValid())
	        {
		        GraphProperties graphProperties = m_graphManager.GetGraphFromMap(geoMap);
                // Toggles the road map. OnInitMenu shows the route sheet item as checked while the
                // road map is visible.
                if (graphProperties.IsRoadMapShown())
                    graphProperties.HideRoadMap();
                else
                    graphProperties.ShowRoadMap();		        
	        }
        }

        // compute the matrix
        private void ComputeMatrix()
        {
            GEOMAP geoMap = GetXgoApi().GetCurrentMapID();
            if (geoMap.IsValid())
            {
                GraphProperties graphProperties = m_graphManager.GetGraphFromMap(geoMap);
                Matrix window = new Matrix(this, graphProperties);
                if ( window.ShowDialog() == DialogResult.OK)
                {
                    // The output file name chosen in the dialog goes straight to the builder
                    // together with the matrix parameters.
                    MatrixBuilder builder = new MatrixBuilder(this, window.MatrixParameters, graphProperties, window.OutputFileName);
                    builder.Build();
                    	 		
                }
            }
        }

        // find the nearest objects
        private void FindNearest()
        {
            // Any earlier results window is closed first, so at most one exists and OnEndRedrawMap
            // paints only the latest search.
            if (m_fnResults != null)
                m_fnResults.Close();
            m_fnResults = null;


            GEOMAP geoMap = GetXgoApi().GetCurrentMapID();
            if (geoMap.IsValid())
            {
                GraphProperties graphProperties = m_graphManager.GetGraphFromMap(geoMap);
                FindNearest findWindow = new FindNearest(this, graphProperties);
                if ( findWindow.ShowDialog() == DialogResult.OK)
                {
                    FindNearestBuilder engine = new FindNearestBuilder(this, findWindow.FindNearestParams, graphProperties);
                    if ( engine.Find())
                    {
                        // The results are kept in m_fnResults and shown without blocking the host.
                        // The control found for the host window handle is passed as owner, and the
                        // map stays usable while the list is open.
                        m_fnResults = new FindNearestResult(this, geoMap, graphProperties.Graph, engine.NearestObjects, findWindow.FindNearestParams);
                        m_fnResults.Show(Control.FromHandle((IntPtr)m_xgoApi.GetValtaVoWindow()));
                    }
                    else
                    {
                        // A search with no hits shows a message and leaves m_fnResults null, so
                        // nothing is painted on redraw.
                        m_xgoApi.DisplayMessageInBox(geoMap, m_resManager.GetString("IDS_NONEARESTOBJECTS"));
                    }
                }
            }
        }

        // Fill field with nearest start objects
        private void FillField()
        {
            GEOMAP geoMap = GetXgoApi().GetCurrentMapID();
            if (geoMap.IsValid())
            {
                GraphProperties graphProperties = m_graphManager.GetGraphFromMap(geoMap);
                FillField dlgChoices = new FillField(this, graphProperties);
                if ( dlgChoices.ShowDialog() == DialogResult.OK)
                {
                    // Runs only after OK. OnInitMenu enables this command only with exactly one
                    // start node and a non-empty selection.
                    FillFieldBuilder builder = new FillFieldBuilder(this, dlgChoices.FillFieldParams, graphProperties);
                    builder.Build();
                }
            }
        }

        // Fill field with nearest start objects
        private void FillWithNearest()
        {
            GEOMAP geoMap = GetXgoApi().GetCurrentMapID();
            if (geoMap.IsValid())
            {
                GraphProperties graphProperties = m_graphManager.GetGraphFromMap(geoMap);
                FillFieldWithNearest dlgChoices = new FillFieldWithNearest(this, graphProperties);
                if ( dlgChoices.ShowDialog() == DialogResult.OK)
                {
                    // Built from the dialog's parameters and run through Fill after OK; cancelling
                    // does nothing.
                    FillFieldWithNearestBuilder builder = new FillFieldWithNearestBuilder(this, dlgChoices.FillFieldWithNearestParams, graphProperties);
                    builder.Fill();
                }
            }
        }

		// check if Vision or standard version
		public bool IsRestricted()
		{
			// True for the vision or the standard edition, as set in InitMenus. Both flags are
			// false until InitMenus runs.
			return (m_bStandardVersion || m_bVisionVersion);
		}


        // compute the centroid of the object in coordinates of the graph
        public bool GetObjectCentroid(GEOMAP geoMap, GEOOBJECT geoObject, CoordinateConverter coordConverter, ref Coordinate3D coordCentroid)
        {
	        // Returns false when no point could be found or converted. coordCentroid is written
	        // only by the converter.
	        bool bRes = false;
	        
	        GEOBIFIELDS biFields;
	        GEOPOINT gcPt;
	        GEOPOINT3D gcPt3D = new GEOPOINT3D();

            // if object is a surface, use the centroid of the shape
            if (m_xgoApi.GetObjectKind(geoMap, geoObject) == (uint)GEOMETRY_KIND.GEOM_SURFACE)
            {
                // get the geometry of the object
                GEOGEOMETRY geoGeometry = m_xgoApi.Geom_GetFromObject(geoMap, geoObject);
                // Surfaces use their geometry. The centroid nearest the centre of mass is tried
                // first; if that point lies outside the shape, as it can for a ring or crescent,
                // the visible centre is used instead.
                if (geoGeometry.IsValid())
                { 
                    // get the centroid of the geometry
                    if (m_xgoApi.Geom_GetCentroid(geoGeometry, out gcPt, GEOM_CENTERMODE.GEOM_CM_NEARESTCENTERMASS))
                    {
                        // X and Y are copied here for the inclusion test and again below, because
                        // the fallback call may replace gcPt.
                        gcPt3D.X = gcPt.X;
                        gcPt3D.Y = gcPt.Y;


                        if (!m_xgoApi.Geom_IsPointIncluded(geoGeometry, gcPt3D))
                        {
                            // the geometric center is outside the shape
                            // use the visual center instead
                            m_xgoApi.Geom_GetCentroid(geoGeometry, out gcPt, GEOM_CENTERMODE.GEOM_CM_VISIBLECENTER);
                        }
                        gcPt3D.X = gcPt.X;
                        gcPt3D.Y = gcPt.Y;
                        // Z is set to 0 before conversion, since only planar coordinates come from
                        // the host.
                        gcPt3D.Z = 0;
                        bRes = coordConverter.GCToSiti(gcPt3D, ref coordCentroid);
                    }
                    // The geometry is destroyed whenever it was valid, whether or not a centroid
                    // was found.
                    m_xgoApi.Geom_Destroy(geoGeometry);
                }
            }
            else
            {
	            // Get the built-in fields
	            m_xgoApi.GetBuiltInFields(geoMap, geoObject, out biFields);
	            
	            // Any other kind uses the object's built-in X and Y fields as its location.
	            gcPt3D.X = biFields.biX;
	            gcPt3D.Y = biFields.biY;
	            gcPt3D.Z = 0;
	            
	            bRes = coordConverter.GCToSiti(gcPt3D, ref coordCentroid);
            }

	        return bRes;
        }

        // convert coordinates from meter to ValtaVo units
        public static bool MeterCoordToGCCoord(GEOMAP geoMap, Graph graph, Coordinate3D coordMeter, ref GEOPOINT3D gcPt3D)
        {
            // Static, so it builds a new converter for the given map and graph on every call
            // instead of using any addon state.
            bool bRes = false;
            CoordinateConverter coordConverter = new CoordinateConverter(geoMap, graph);

            if (null != coordConverter)
                bRes = coordConverter.SitiToGC(coordMeter, ref gcPt3D);

            return bRes;
        }

        // get the graph manager
        public GraphManager GetGraphManager
        {
            get
            {
                return m_graphManager;
            }
        }
        
        /// <summary>
        /// Exposes the same resource manager to other classes. The setter replaces it for every
        /// later string lookup in this class, including the type and subtype names.
        /// </summary>
        public System.Resources.ResourceManager ResManager
        {
            set
            {
                m_resManager = value;
            }
            get
            {
                return m_resManager;
            }
        }

        public ItiMouseModes MouseModes
        {
            get
            {
                return m_mouseModes;
            }
        }

    }
}
