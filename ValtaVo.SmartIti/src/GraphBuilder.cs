using System;

namespace ValtaVo.SmartIti
{
    //SmartItiBuilder
    public class GraphBuilder : IDisposable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public GraphBuilder()
        {
            this.m_graph = null;
            this.m_bGraphBuilt = false;
            this.m_bInternalBuild = false;
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~GraphBuilder()
        {
            this.Dispose();
        }

        /// <summary>
        /// Building the necessary files for the itinerary from the XML files
        /// </summary>
        /// <param name="lMapID">id of the map used (need to be >= 0)</param>
        /// <param name="strXMLFile">name of the xml file</param>
        /// <param name="strGraphFile">name of the graph file</param>
        /// <returns></returns>
        public bool CreateFromXML(Int32 lMapID, string strXMLFile, string strGraphFile)
        {
            // This does not touch m_graph or the build flags, so EndBuild after it does nothing.
            return (SmartItiWrapper.XgoSmartIti_GraphFromXML_Create(lMapID, strXMLFile, strGraphFile) != 0);
        }

        /// <summary>
        /// Begin Building the necessary files for the itinerary from the Net parameters files
        /// </summary>
        /// <param name="graph">the graph to build</param>
        /// <param name="graphBuilderParams">the building parameters</param>
        /// <returns></returns>
        public bool BeginBuild(Graph graph, GraphBuilderParameters graphBuilderParams)
        {
            this.m_graph = graph;
            this.m_bGraphBuilt = false;
            // Marks the build as started here so that EndBuild, and through it Dispose, will
            // finish it.
            this.m_bInternalBuild = true;
            return (SmartItiWrapper.SmartIti_StartBuildGraph(this.m_graph.GraphPtr, graphBuilderParams.projectionInformations, graphBuilderParams.baseDirectory,
                    graphBuilderParams.precisionNodeMeter, graphBuilderParams.numberOfReservedLinks, graphBuilderParams.numberOfReservedNodes) != 0);
        }

        public bool EndBuild()
        {
            // Finishes only a build started with BeginBuild, and only once. After a success, later
            // calls return true without a native call; after a failure, the flag stays false, so a
            // later call, such as the one from Dispose, tries again.
            if (this.m_bGraphBuilt == false && this.m_bInternalBuild == true)
                this.m_bGraphBuilt = (SmartItiWrapper.SmartIti_EndBuildGraph(this.m_graph.GraphPtr) != 0);

            return this.m_bGraphBuilt;
        }

        public void Dispose()
        {
            // A build begun and not ended is ended here, including from the finalizer.
            this.EndBuild();
        }

        // Attributes
        private Graph m_graph;
        private bool m_bGraphBuilt, m_bInternalBuild;		// Net wrapper is in internal build if own graph was been built with BeginBuild Method
															// else the graph is built by another way and its constructor/destructor are responible to free and unload graph files
    }

}
