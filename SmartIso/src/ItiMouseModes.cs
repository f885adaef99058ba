using System.Collections;
using TalviBex;

namespace SmartIso
{
    /// <summary>
    /// What a click of the ITI mouse mode places (the marker kinds match GCAddon.ITI_ADDSTART,
    /// ITI_ADDARRIVAL and ITI_ADDSTAGE), and the host's own modes during which it cannot start.
    /// </summary>
    public enum MouseModeType
    {
        Undefined = 0,
        TemporaryStart = 1,
        TemporaryArrival = 2,
        Stage = 3,
        Art = 1000,
        Graph = 1001,
        Measure = 1002
    }

    /// <summary>
    /// The add-on's mouse mode (one ItiMouseMode registered with the host) and what it currently
    /// places: the marker kind, the last one placed, and the host's mode to go back to.
    /// </summary>
    public class ItiMouseModes
    {
        public const uint Undefined = (uint)MouseModeType.Undefined;
        public const uint ID_ITIMOUSEMODE_ADDSTART = (uint)MouseModeType.TemporaryStart;
        public const uint ID_ITIMOUSEMODE_ADDARRIVAL = (uint)MouseModeType.TemporaryArrival;
        public const uint ID_ITIMOUSEMODE_ADDSTAGE = (uint)MouseModeType.Stage;

        private ArrayList m_mouseModeList;
        private ItiMouseMode m_itiMouseMode;
        private IXgoApi m_xgoApi;
        private uint m_currentMouseMode;
        private uint m_previousMouseMode;
        private int m_lastMouseMode;

        public ItiMouseModes(GCAddon gcAddon)
        {
            m_itiMouseMode = new ItiMouseMode(gcAddon);
            m_mouseModeList = new ArrayList();
            m_mouseModeList.Add(m_itiMouseMode);
            m_currentMouseMode = Undefined;
            m_previousMouseMode = Undefined;
            m_lastMouseMode = 0;
        }

        // the marker kind that a click places; the last kind set stays as the previous one
        public uint CurrentMouseMode
        {
            get { return m_currentMouseMode; }
            set
            {
                m_currentMouseMode = value;
                if (value != Undefined)
                    m_previousMouseMode = value;
            }
        }

        public uint PreviousMouseMode
        {
            get { return m_previousMouseMode; }
        }

        // the host's mode that was in use before the ITI mode
        public int LastMouseMode
        {
            get { return m_lastMouseMode; }
            set { m_lastMouseMode = value; }
        }

        public IXgoApi XgoApi
        {
            get { return m_xgoApi; }
            set { m_xgoApi = value; }
        }

        public ArrayList MouseModeList
        {
            get { return m_mouseModeList; }
        }

        // the host's ID of the ITI mode, given when it was registered
        public int GetItiMouseModeID()
        {
            return m_itiMouseMode.MouseModeID;
        }

        // leave the ITI mode for the mode that was in use before it
        public void RestoreOriginalMode()
        {
            if (m_xgoApi != null && GetItiMouseModeID() != 0 && m_xgoApi.GetMouseMode() == GetItiMouseModeID())
                m_xgoApi.SetMouseMode(m_lastMouseMode, 0);
        }
    }
}
