using TalviBex;
using ValtaVo.SmartIti;

namespace SmartIso
{
	///<summary>
	/// Classe Utilitaire pour la génération des graphes
	///</summary>
	internal class GraphGenerator
	{
		private GCAddon m_gcAddon;

		///<summary>
		///Constructeur de la classe
		///</summary>
		///<param name="gcAddon">Interface Addon</param>
		public GraphGenerator(GCAddon gcAddon)
		{
			m_gcAddon = gcAddon;
		}

		/// <summary>
		///  Création du fichier Graph à partir du XML
		/// </summary>
		/// <param name="gcMapID">Instance de la carte</param>
		/// <param name="strXmlFileName">Nom du fichier XML</param>
		/// <param name="strGraphFileName">Nom du fichier Graph</param>
		/// <returns>True si la création s'est terminée avec succès sinon false</returns>
		public bool CreateGraph(GEOMAP gcMapID, string strXmlFileName, string strGraphFileName)
		{
			bool bResult = false;

			try
			{		
				GraphBuilder graphBuilder = new GraphBuilder();
				// Any exception from the graph build is swallowed, and false is returned.
				if (graphBuilder.CreateFromXML(gcMapID.val, strXmlFileName, strGraphFileName))
				{
					bResult = true;

					//Update Iti FileName
					m_gcAddon.GetXgoApi().CreateStrResource(gcMapID, "WAY", "ITI_FILE", strGraphFileName);

					//notify the GraphProperties ...
					((defObserver)m_gcAddon).OnObjectsLoaded(gcMapID);
				}
			}
			catch
			{
			}
			return bResult;
		}
	}
}
