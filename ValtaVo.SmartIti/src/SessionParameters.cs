using System;
using System.Runtime.InteropServices;

namespace ValtaVo.SmartIti
{
    /// <summary>
    /// Parameters of a session (SmartItiSessionParameters)
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class SessionParameters
    {
        public ItiMode itiMode;
        public uint sessionFlags;
        /// <summary>
        /// farthest distance between a start or arrival point and the link it connects to
        /// </summary>
        public double connectDistMaxMeter;
        public byte refLevel;
        /// <summary>
        /// number of links a start or arrival point connects to
        /// </summary>
        public int nbMaxLinksAdded;

        /// <summary>
        /// Called by the Session constructor before the native session is created. These
        /// parameters carry no callback of their own: the session's handlers are installed by
        /// Session.RegisterEventHandlers once the native session exists.
        /// </summary>
        public void RegisterEventHandlers()
        {
        }
    }

    /// <summary>
    /// Progress and cancel control of long computations (SmartItiProcessControl)
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class ProcessControl
    {
    }

    /// <summary>
    /// Parameters of an isochrone (SmartItiIsochroneParameters)
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class IsochroneParameters
    {
        /// <summary>
        /// limit in the unit of the session's cost mode (cm, 1/100 s)
        /// </summary>
        public uint costLimit;
        /// <summary>
        /// side of the grid cells that make up the area
        /// </summary>
        public double resolutionMeter;
        public bool onePolygon;
        public bool generateHoles;
        public bool simplifyFast;
    }

    [StructLayout(LayoutKind.Sequential)]
    public class RouteSheetParameters
    {
    }
}
