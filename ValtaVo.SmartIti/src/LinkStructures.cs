using System;
using System.Runtime.InteropServices;

namespace ValtaVo.SmartIti
{
    /// <summary>
    /// Logical link read from the engine (SmartITILink)
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class LogicalLink
    {
        /// <summary>
        /// road level of the link, 1 to 5
        /// </summary>
        public int level;
    }

    [StructLayout(LayoutKind.Sequential)]
    public class LogicalNode
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public class PhysicalLink
    {
    }

    /// <summary>
    /// Result of a computation at one node (SmartITINodeResult)
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class NodeResult
    {
        /// <summary>
        /// the link by which the best path reaches the node
        /// </summary>
        public LinkID_Logical linkBeforeID;
    }

    /// <summary>
    /// Link closest to a point (SmartITINearestLink)
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class NearestLink
    {
        public LinkID_Logical logicalLinkID;
        /// <summary>
        /// the point projected on the link
        /// </summary>
        public Coordinate3D projectedCoord;
        public double distanceMeter;
    }

    [StructLayout(LayoutKind.Sequential)]
    public class NavigationInfos
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public class LinkRelation
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public class CoordinateSystemInfo
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ReverseGeocoding
    {
    }

    /// <summary>
    /// Point of a route sheet's timeline (TTimelinePoint)
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TimeLinePoint
    {
        public Coordinate3D coordinate;
        /// <summary>
        /// time from the start of the trip
        /// </summary>
        public double timeMinutes;
    }
}
