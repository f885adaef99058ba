/*
 * Lets the user place itinerary nodes (a temporary start, a temporary arrival or a numbered stage)
 * on a map by clicking, with the kind chosen by the addon's current mouse mode. Start picks the
 * cursor for that mode, End disposes it and clears the mode, and MouseDown creates the map object
 * at the clicked point. Each created object goes into a temporary list and a node list kept in the
 * map's graph properties, and gets a text label in field 2. The mode cannot be activated while the
 * host is in its Art, Graph or Measure mode.
 */
using System.Text;
using TalteVel;
using System.Windows.Forms;
using TalviBex;

namespace SmartIso
{
    public class ItiMouseMode : IMouseMode
    {
        /// <summary>
        /// Shared addon object that supplies the mouse mode state, localized strings, the map API
        /// and the per-map graph properties.
        /// </summary>
        private GCAddon gcAddon;
        /// <summary>
        /// Zero until the host assigns an ID through SetID; exposed read-only by MouseModeID.
        /// </summary>
        private int mouseModeID;
        /// <summary>
        /// Null until Start loads a cursor for a recognised mode, and null again after End, so
        /// GetCursor may return null.
        /// </summary>
        private Cursor mouseModeCursor;

        public ItiMouseMode(GCAddon addon)
        {
            gcAddon = addon;
            mouseModeID = 0;
            
        }

        #region IMouseMode Members
        /// <summary>
        /// MouseDown is the only handler here with a body; the other accepted events do nothing.
        /// </summary>
        MouseAcceptedEvents IMouseMode.AcceptedEvents
        {
            get { return MouseAcceptedEvents.WantLButton | MouseAcceptedEvents.WantMButton
                    | MouseAcceptedEvents.WantRButton | MouseAcceptedEvents.WantMouseMove
                    | MouseAcceptedEvents.WantSetCursor | MouseAcceptedEvents.WantMouseWheel; }
        }

        bool IMouseMode.IsMetaMode
        {
            get { return false; }
        }

        void IMouseMode.SetID(int iMouseID)
        {
            mouseModeID = iMouseID;
        }

        bool IMouseMode.Init()
        {
            return true;
        }

        bool IMouseMode.ActivatedMapChanging(GEOMAP mapConcerned)
        {
            return true;
        }

        /// <summary>
        /// The map and the former mode are ignored; the answer depends only on the host's current
        /// mouse mode.
        /// </summary>
        bool IMouseMode.IsActivable(GEOMAP mapInUse, int iFormerMode)
        {

            return this.IsModeActivable();
        }

        bool IMouseMode.Start(GEOMAP mapInUse, int iFormerMode)
        {
            bool ret = false;
            bool loadcurs = true;

            if (this.IsModeActivable())
            {
                // CurrentMouseMode must be set on the addon before Start runs, because it decides
                // which cursor is loaded.
                uint modeToLoad = gcAddon.MouseModes.CurrentMouseMode;

                if (modeToLoad == 0)
                {
                    //The case where the user escapes the current MM via the drop-down list, we must update the
                    //appropriate properties in the gcaddon class
                    modeToLoad = gcAddon.MouseModes.PreviousMouseMode;
                    // The previous mode is restored only when it is non-zero; otherwise modeToLoad
                    // stays 0 and no cursor is loaded.
                    if (modeToLoad != 0)
                    {
                        gcAddon.MouseModes.CurrentMouseMode = modeToLoad;
                    }

                }
                // Builds an embedded resource name, for example the Stage mode gives
                // "SmartIso.Resources.Stop.cur".
                string name = "SmartIso.Resources.";

                if (modeToLoad == (uint)MouseModeType.TemporaryStart)
                {
                    name += "Departure.cur";
                }
                else if (modeToLoad == (uint)MouseModeType.Stage)
                {
                    name += "Stop.cur";
                }
                else if (modeToLoad == (uint)MouseModeType.TemporaryArrival)
                {
                    name += "Arrival.cur";
                }
                else
                {
                    // An unrecognised mode loads no cursor, but Start still reports success.
                    loadcurs = false;
                }

                if (loadcurs)
                {
                    mouseModeCursor = new Cursor(this.GetType().Assembly.GetManifestResourceStream(name));
                }
                ret = true;
            }


            // False only when IsModeActivable refuses activation.
            return ret;
        }

        bool IMouseMode.End(GEOMAP mapInUse, int iNewMode)
        {
            if (mouseModeCursor != null)
            {
                mouseModeCursor.Dispose();
                mouseModeCursor = null;
            }

            // Clearing the mode to 0 makes the next Start fall back to PreviousMouseMode.
            gcAddon.MouseModes.CurrentMouseMode = 0;

            return true;
        }

        Cursor IMouseMode.GetCursor()
        {
            return mouseModeCursor;
        }

        void IMouseMode.MouseDoubleClick(MouseModeEventArgs e)
        {
        }

        void IMouseMode.MouseDown(MouseModeEventArgs e)
        {

            // The itinerary type is looked up by its localized name and resolved to a type number
            // for each map separately.
            string type = gcAddon.ResManager.GetString("IDS_ITI_TYPE");
            string subtype;
            string text;

            uint typeID = gcAddon.GetXgoApi().GetTypeNumber(e.Map, type);
            uint subtypeID;

            GEOOBJECT obj;
            GEOHFIELD fields;

            // Per-map properties holding the node lists and the stage counter updated below.
            GraphProperties properties = gcAddon.GetGraphManager.GetGraphFromMap(e.Map);

            // The mouse button is not checked; the node kind comes only from CurrentMouseMode.
            if (gcAddon.MouseModes.CurrentMouseMode == (uint)MouseModeType.TemporaryStart)
            {
                subtype = gcAddon.ResManager.GetString("IDS_ITI_STARTSUBTYPE");
                subtypeID = gcAddon.GetXgoApi().GetSubTypeNumber(e.Map, type, subtype);
                obj = gcAddon.GetXgoApi().CreateObject(e.Map, typeID, subtypeID, e.MapPoint.X, e.MapPoint.Y);

                if (obj.IsValid())
                {
                    // The object is listed before its fields are read, so it stays listed even if
                    // labelling fails.
                    gcAddon.GetXgoApi().AddObjectToList(e.Map, properties.TempStartList, obj);

                    fields = gcAddon.GetXgoApi().Fields_Get(e.Map, obj);

                    if (fields.IsValid())
                    {
                        text = gcAddon.ResManager.GetString("IDS_TEMP_START");
                        // On success the fields are saved; when the text cannot be set they are
                        // freed instead.
                        if (gcAddon.GetXgoApi().Fields_SetTextValue(e.Map, fields, 2, text))
                        {
                            gcAddon.GetXgoApi().Fields_Save(e.Map, fields);
                        }
                        else
                        {
                            gcAddon.GetXgoApi().Fields_Free(e.Map, fields);
                        }

                    }

                    // Added to the start node list whether or not the label was written.
                    gcAddon.GetXgoApi().AddObjectToList(e.Map, properties.StartNodesList, obj);

                }
            }
            else if (gcAddon.MouseModes.CurrentMouseMode == (uint)MouseModeType.TemporaryArrival)
            {
                subtype = gcAddon.ResManager.GetString("IDS_ITI_ARRIVALSUBTYPE");
                subtypeID = gcAddon.GetXgoApi().GetSubTypeNumber(e.Map, type, subtype);
                obj = gcAddon.GetXgoApi().CreateObject(e.Map, typeID, subtypeID, e.MapPoint.X, e.MapPoint.Y);

                if (obj.IsValid())
                {
                    gcAddon.GetXgoApi().AddObjectToList(e.Map, properties.TempArrivalList, obj);

                    fields = gcAddon.GetXgoApi().Fields_Get(e.Map, obj);
                    if (fields.IsValid())
                    {
                        text = gcAddon.ResManager.GetString("IDS_TEMP_END");
                        if (gcAddon.GetXgoApi().Fields_SetTextValue(e.Map, fields, 2, text))
                        {
                            gcAddon.GetXgoApi().Fields_Save(e.Map, fields);
                        }
                        else
                        {
                            gcAddon.GetXgoApi().Fields_Free(e.Map, fields);
                        }

                    }

                    // Added to the arrival node list whether or not the label was written.
                    gcAddon.GetXgoApi().AddObjectToList(e.Map, properties.ArrivalNodesList, obj);

                }
            }
            else if (gcAddon.MouseModes.CurrentMouseMode == (uint)MouseModeType.Stage)
            {
                subtype = gcAddon.ResManager.GetString("IDS_ITI_STAGESUBTYPE");
                subtypeID = gcAddon.GetXgoApi().GetSubTypeNumber(e.Map, type, subtype);
                obj = gcAddon.GetXgoApi().CreateObject(e.Map, typeID, subtypeID, e.MapPoint.X, e.MapPoint.Y);

                if (obj.IsValid())
                {
                    gcAddon.GetXgoApi().AddObjectToList(e.Map, properties.TempStageList, obj);

                    fields = gcAddon.GetXgoApi().Fields_Get(e.Map, obj);

                    if (fields.IsValid())
                    {
                        // The counter rises only when the fields are valid, before the text is
                        // set, so a failed SetTextValue still consumes a number. For example, the
                        // third labelled stage gets the stage text followed by ": 3".
                        properties.NumberOfStages += 1;
                        text = gcAddon.ResManager.GetString("IDS_TEMP_STAGE");
                        text = text + ": " + properties.NumberOfStages.ToString();
                        if (gcAddon.GetXgoApi().Fields_SetTextValue(e.Map, fields, 2, text))
                        {
                            gcAddon.GetXgoApi().Fields_Save(e.Map, fields);
                        }
                        else
                        {
                            gcAddon.GetXgoApi().Fields_Free(e.Map, fields);
                        }

                    }

                    // Added to the stage node list whether or not the label was written.
                    gcAddon.GetXgoApi().AddObjectToList(e.Map, properties.StageNodesList, obj);

                }
            }

            // When the current mode matches none of the three kinds, nothing is created.
            return;
        }

        void IMouseMode.MouseMove(MouseModeEventArgs e)
        {
        }

        void IMouseMode.MouseUp(MouseModeEventArgs e)
        {
        }

        void IMouseMode.MouseWheel(MouseModeEventArgs e)
        {
        }

        #endregion

        /// <summary>
        /// Reads the host's active mouse mode; every value other than Art, Graph or Measure allows
        /// activation.
        /// </summary>
        private bool IsModeActivable()
        {
            bool ret = true;

            switch (gcAddon.GetXgoApi().GetMouseMode())
            {
                case (int)MouseModeType.Art:
                case (int)MouseModeType.Graph:
                case (int)MouseModeType.Measure:
                    ret = false;
                    break;

                default:
                    break;
            }

            return ret;
        }

        /// <summary>
        /// The ID the host assigned through SetID, or 0 if none was given.
        /// </summary>
        public int MouseModeID
        {
            get { return mouseModeID; }
        }


    }
}
