using System;
using System.Runtime.InteropServices;

namespace ValtaVo.SmartIti
{
    /// <summary>
    /// Engine coordinate (SIC3DCoord): metres in a projected system, or degrees in a geographic one.
    /// It travels by reference, so the engine reads three doubles in a row.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Coordinate3D
    {
        public double xMeterOrLongDeg;
        public double yMeterOrLatDeg;
        public double zMeter;

        public Coordinate3D(double xMeterOrLongDeg, double yMeterOrLatDeg, double zMeter)
        {
            this.xMeterOrLongDeg = xMeterOrLongDeg;
            this.yMeterOrLatDeg = yMeterOrLatDeg;
            this.zMeter = zMeter;
        }
    }

    /// <summary>
    /// Point handed to the engine as a pointer (SIPoint3D)
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class Point3D
    {
        public Coordinate3D coordinate;

        public Point3D(Coordinate3D coordinate)
        {
            this.coordinate = coordinate;
        }
    }

    /// <summary>
    /// Logical link: one way of travel along a physical link. The engine hands its ids out as
    /// pointer-sized values, so only the low 32 bits carry the id.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct LinkID_Logical
    {
        public int logicalLinkID;
    }

    /// <summary>
    /// Physical link (one object of the network); 64 bits, returned by value as uint64_t
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct LinkID_Physical
    {
        public UInt64 physicalLinkID;
    }

    /// <summary>
    /// Logical node: a node of the graph, or a start or arrival point added to a session
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct NodeID_Logical
    {
        public uint logicalNodeID;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct NodeID_Physical
    {
        public uint physicalNodeID;
    }

    /// <summary>
    /// Cost mode of a computation: 1 distance (cost in cm), 2 time at the links' speeds (cost in
    /// 1/100 s), 3 and above the named profiles of the graph's cost table
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ItiMode
    {
        public enum e_ItiMode
        {
            ITI_COMPUTATIONSHORTEST = 1,
            ITI_COMPUTATIONPROFILE = 2
        }

        public ushort itiMode;

        public ItiMode(ushort itiMode)
        {
            this.itiMode = itiMode;
        }
    }
}
