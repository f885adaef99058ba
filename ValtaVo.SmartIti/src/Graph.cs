using System;
using System.Runtime.InteropServices;

namespace ValtaVo.SmartIti
{
    /// <summary>
    /// class Graph
    /// The routing network (links and nodes) in which sessions compute
    /// </summary>
    public class Graph : IDisposable
    {
        /// <summary>
        /// Zero means no native graph; IsValid and Dispose both test for it.
        /// </summary>
        private IntPtr m_ptrGraph = (IntPtr)0;

        /// <summary>
        /// Constructor: the graph stays empty until LoadFromFile
        /// </summary>
        public Graph()
        {
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~Graph()
        {
            this.Dispose();
        }

        public IntPtr GraphPtr
        {
            get
            {
                return this.m_ptrGraph;
            }
        }

        public bool IsValid()
        {
            return (this.m_ptrGraph != (IntPtr)0);
        }

        /// <summary>
        /// Load the graph from a graph file
        /// </summary>
        /// <param name="strFileName">name of the graph file</param>
        /// <param name="bKeepInMemory">load the whole graph in memory</param>
        /// <returns>return TRUE if the graph is loaded</returns>
        public bool LoadFromFile(string strFileName, bool bKeepInMemory)
        {
            // Any graph already loaded is freed first.
            this.Dispose();
            this.m_ptrGraph = SmartItiWrapper.SmartIti_GetGraphFromFile(strFileName, bKeepInMemory, false, (IntPtr)0, (IntPtr)0, (IntPtr)0, 13);
            return this.IsValid();
        }

        /// <summary>
        /// Return the SmartIti unit of the graph coordinates
        /// </summary>
        public IntPtr GetUnit()
        {
            if (this.IsValid())
                return SmartItiWrapper.SmartIti_GetGraphUnit(this.m_ptrGraph);
            else
                return (IntPtr)0;
        }

        public CostTable GetCostTable()
        {
            return new CostTable(this);
        }

        public void Dispose()
        {
            if (this.IsValid())
            {
                SmartItiWrapper.SmartIti_FreeGraph(this.m_ptrGraph);
                this.m_ptrGraph = (IntPtr)0;
            }
        }
    }

    /// <summary>
    /// class CostTable
    /// The cost modes of a graph (distance, time, named profiles) and their descriptions
    /// </summary>
    public class CostTable
    {
        private Graph m_graph;

        internal CostTable(Graph graph)
        {
            this.m_graph = graph;
        }

        /// <summary>
        /// Read the description of a cost mode
        /// </summary>
        /// <returns>return FALSE past the last mode of the table</returns>
        public bool GetDescription(ItiMode itiMode, CostTable_Description description)
        {
            return (SmartItiWrapper.SmartIti_CostTable_GetDescription(this.m_graph.GraphPtr, itiMode, description) != 0);
        }

        public bool SetDescription(ItiMode itiMode, CostTable_Description description)
        {
            return (SmartItiWrapper.SmartIti_CostTable_SetDescription(this.m_graph.GraphPtr, itiMode, description) != 0);
        }
    }

    /// <summary>
    /// Description of a cost mode (CostTableDescription)
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public class CostTable_Description
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string descriptionName = "";
        /// <summary>
        /// cost of one centimetre of the connection between a point and the network
        /// </summary>
        public double connectCost1cm;
    }

    [StructLayout(LayoutKind.Sequential)]
    public class GraphHeader
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public class ProjectionInformations
    {
    }

    /// <summary>
    /// Parameters of GraphBuilder.BeginBuild
    /// </summary>
    public class GraphBuilderParameters
    {
        public ProjectionInformations projectionInformations;
        public string baseDirectory;
        public double precisionNodeMeter;
        public int numberOfReservedLinks;
        public int numberOfReservedNodes;
    }

    /// <summary>
    /// class RejectFlags
    /// The names of the link flags a session must not use, sent to the engine as one string
    /// separated by '@'
    /// </summary>
    public class RejectFlags
    {
        private string m_strFlags = "";
        private bool m_bRejectConnections = false;

        public void AddFlag(string strFlag)
        {
            if (m_strFlags.Length > 0)
                m_strFlags += "@";
            m_strFlags += strFlag;
        }

        public string Flags
        {
            get { return m_strFlags; }
        }

        /// <summary>
        /// TRUE if start and arrival points must not connect to a rejected link either
        /// </summary>
        public bool RejectConnections
        {
            get { return m_bRejectConnections; }
            set { m_bRejectConnections = value; }
        }
    }
}
