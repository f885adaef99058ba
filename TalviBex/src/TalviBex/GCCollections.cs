using System;
using System.Drawing;

namespace TalviBex
{
    #region GCViews

    /// <summary>
    /// Enumerates a map's views in the GetFirst/GetNext/Release style; it holds one current view at
    /// a time.
    /// </summary>
    [Obsolete]
    public class GCViews : wGCEntitiesEnum
    {
        #region attributes

        GCView m_currentView;

        #endregion

        #region construction/destruction

        public GCViews(IXgoApi xgoApi, GEOMAP mapID)
            : base(xgoApi, mapID)
        {
            m_currentView = null;
        }

        #endregion

        #region IGCEntitiesEnum interface

        // propriété indiquant si on peut travailler

        public override bool Ready
        {
            // False before GetFirst, after a failed GetFirst, and after Release.
            get { return m_currentView != null; }
        }

        /// <summary>
        /// obtient la première vue
        /// </summary>
        /// <returns></returns>
        public override bool GetFirst()
        {
            bool OK = false;

            int viewID = Api.MapView_GetFirst(MapID);
            // A view identifier of 0 means no view, so a map without views leaves Ready false.
            if (viewID != 0)
            {
                m_currentView = new GCView(Api, MapID, viewID);
                OK = true;
            }

            return OK;
        }

        /// <summary>
        /// obtient la vue suivante
        /// </summary>
        /// <returns></returns>
        public override bool GetNext()
        {
            bool OK = false;

            // GetNext before a successful GetFirst returns false without calling the map.
            if (Ready)
            {
                int viewID = Api.MapView_GetNext(MapID, m_currentView.ID);
                // At the end the last view is kept as current, so Ready stays true until Release.
                if (viewID != 0)
                {
                    m_currentView = new GCView(Api, MapID, viewID);
                    OK = true;
                }
            }
            return OK;
        }

        /// <summary>
        /// libère les ressources
        /// il est indispensable d'appeler Release après avoir obtenu le dernier élément à partir de l'énumérateur
        /// </summary>
        public override void Release()
        {
            // Dropping the current view ends the walk; GetNext then returns false.
            m_currentView = null;
        }

        #endregion

        #region wGCEntitiesEnum members

        public override object GetCurrentObject()
        {
            return m_currentView;
        }

        #endregion

        #region public interface

        /// <summary>
        /// Walks all views on each read, independent of the enumerator's own position; cost grows
        /// with the number of views.
        /// </summary>
        public virtual uint Count
        {
            get
            {
                uint count = 0;
                for (int viewID = Api.MapView_GetFirst(MapID); viewID != 0; viewID = Api.MapView_GetNext(MapID, viewID))
                    ++count;

                return count;
            }
        }

        /// <summary>
        /// gets the active view
        /// </summary>
        public GCView Active
        {
            get
            {
                // The returned identifier is wrapped without a check, so a map with no active view
                // still yields a GCView.
                int iViewID =  Api.MapView_GetActive(MapID);
                return new GCView(Api, MapID, iViewID);
            }
        }

        #endregion

    }

    /// <summary>
    /// Wraps one view by its integer identifier; nothing here checks that the view exists.
    /// </summary>
    [Obsolete]
    public class GCView : wGCBase
    {
        #region attributes

        int m_ViewID;

        #endregion

        #region construction/destruction

        public GCView(IXgoApi xgoApi, GEOMAP mapID, int viewID)
            : base(xgoApi, mapID)
        {
            m_ViewID = viewID;
        }

        #endregion

        #region public interface

        /// <summary>
        /// close the view
        /// </summary>
        public void Close()
        {
            Api.MapView_Close(MapID, ID);
        }

        /// <summary>
        /// obtient le contexte associé à la vue
        /// à chaque vue est associé un contexte, le même ou non que pour d'autres vues
        /// </summary>
        public GCContext Context
        {
            get
            {
                // A new context wrapper is built on each read; several views may share the same
                // context.
                GEOCONTEXTID contextID = Api.Context_GetID(MapID, ID);
                return new GCContext(Api, MapID, contextID);
            }
        }

        /// <summary>
        /// accède à l'index de la vue
        /// </summary>
        public int ID
        {
            get { return m_ViewID; }
        }

        /// <summary>
        /// accède à l'identifiant de l'onglet affiché dans la vue
        /// </summary>
        public GEOTABID CurrentTab
        {
            // Asks the map on each read, so the result follows tab changes in the view.
            get { return Api.MapView_GetTab(MapID, ID); }
        }
        #endregion
    }

    #endregion

    //// GCLegend //////////////////////////////////////////////////////////////////////////////
    /// GCLegend //////////////////////////////////////////////////////////////////////////////

    #region GCLegends

    /// <summary>
    /// cette classe implémente le design pattern enumeration sur les légendes d'une carte
    /// l'utilisation typique de l'énumérateur est la suivante :
    /// 
    /// bool bOK = legendsenum.GetFirst();	// obtient le premier élément
    /// while (bOK)
    /// {
    ///     GCLegend legend = (GCLegend)legendsenum.GetCurrentObject();
    ///
    ///     bOK = legendsenum.GetNext();
    /// }
    /// legendsenum.Release();
    /// </summary>
    [Obsolete("Use ValtaVo.ValtaVo.GCLegends instead")]
    public class GCLegends : wGCEntitiesEnum
    {
        #region attributes

        /// <summary>
        /// Current legend of the walk, null until GetFirst succeeds and after Release.
        /// </summary>
        GCLegend m_currentLegend;

        #endregion

        #region construction/destruction

        public GCLegends(IXgoApi xgoApi, GEOMAP mapID)
            : base(xgoApi, mapID)
        {
            m_currentLegend = null;
        }

        #endregion

        #region IGCEntitiesEnum interface

        // propriété indiquant si on peut travailler

        public override bool Ready
        {
            get { return m_currentLegend != null; }
        }

        /// <summary>
        /// obtient la première légende
        /// </summary>
        /// <returns></returns>
        public override bool GetFirst()
        {
            bool bOK = false;

            GEOLEGENDID legendID = Api.Legend_GetFirst(MapID);
            // An invalid first identifier means the map has no legends and leaves Ready false.
            if (legendID.IsValid())
            {
                m_currentLegend = new GCLegend(Api, MapID, legendID);
                bOK = true;
            }

            return bOK;
        }

        /// <summary>
        /// obtient la légende suivante
        /// </summary>
        /// <returns></returns>
        public override bool GetNext()
        {
            bool bOK = false;

            // GetNext before a successful GetFirst returns false without calling the map.
            if (Ready)
            {
                GEOLEGENDID legendID = Api.Legend_GetNext(MapID, m_currentLegend.ID);
                // At the end the current legend is cleared, so Ready turns false.
                if (legendID.IsValid())
                {
                    m_currentLegend = new GCLegend(Api, MapID, legendID);
                    bOK = true;
                }
                else
                    m_currentLegend = null;
            }
            return bOK;
        }

        /// <summary>
        /// libère les ressources
        /// il est indispensable d'appeler Release après avoir obtenu le dernier élément à partir de l'énumérateur
        /// </summary>
        public override void Release()
        {
            m_currentLegend = null;
        }

        #endregion

        #region wGCEntitiesEnum members

        public override object GetCurrentObject()
        {
            return m_currentLegend;
        }

        #endregion

        #region public interface

        /// <summary>
        /// Counts by a separate walk on each read, so it does not disturb GetFirst/GetNext.
        /// </summary>
        public virtual uint Count
        {
            get
            {
                uint count = 0;

                for (GEOLEGENDID legendID = Api.Legend_GetFirst(MapID);
                    legendID.IsValid();
                    legendID = Api.Legend_GetNext(MapID, legendID))
                    ++count;

                return count;
            }
        }

        #endregion

    }

    /// <summary>
    /// Wraps one legend by identifier; drawing and data calls pass it straight to the map.
    /// </summary>
    [Obsolete("Use ValtaVo.ValtaVo.GCLegend instead")]
    public class GCLegend : wGCBase
    {
        #region attributes

        GEOLEGENDID m_legendID;

        #endregion

        #region construction/destruction

        /// <summary>
        /// constructeur
        /// </summary>
        /// <param name="xgoApi"></param>
        /// <param name="mapID"></param>
        /// <param name="legendID"></param>
        public GCLegend(IXgoApi xgoApi, GEOMAP mapID, GEOLEGENDID legendID)
            : base(xgoApi, mapID)
        {
            m_legendID = legendID;
        }

        #endregion

        #region public interface

        // dessine la légende dans un contexte graphique GDI standard .Net (System.Drawing.Graphics)
        // graphics : graphic context
        // rectangle : display zone for the legend
        // xRatio, yRatio : horizontal and vertical ratios and offset for mouse coordinates calculation
        // flags : see legend drawing related documentation : ISO Philosophy, Wysiwyg.
        public void DrawInGraphics(ref System.Drawing.Graphics graphics, System.Drawing.Rectangle rectangle, double xRatio, double yRatio, int flags)
        {
            Api.Legend_DrawInGraphics(MapID, m_legendID, ref graphics, rectangle, xRatio, yRatio, flags);
        }

        // dessine la légende dans un contexte graphique RemoteGraphics passé en paramètre
        // graphics : graphic context
        // rectangle : display zone for the legend
        // xRatio, yRatio : horizontal and vertical ratios and offset for mouse coordinates calculation
        // flags : see legend drawing related documentation : ISO Philosophy, Wysiwyg.
        public void DrawInGraphics(ref GEORemoteGraphics graphics, System.Drawing.Rectangle rectangle, double xRatio, double yRatio, int flags)
        {
            Api.Legend_DrawInGraphics(MapID, m_legendID, ref graphics, rectangle, xRatio, yRatio, flags);
        }

        // wrapping pour accepter les couleurs .Net
        public void DrawInGraphics(ref GEORemoteGraphics graphics, System.Drawing.Rectangle rectangle, double xRatio, double yRatio, System.Drawing.Color crBckColor)
        {
            // Converts the .Net color to a Win32 color value and passes it where the other
            // overloads take the flags argument.
            int winColor = System.Drawing.ColorTranslator.ToWin32(crBckColor);
            Api.Legend_DrawInGraphics(MapID, m_legendID, ref graphics, rectangle, xRatio, yRatio, winColor);
        }

        public GEOLEGENDID ID
        {
            get { return m_legendID; }
        }

        public string Name
        {
            get { 
                // The name is whatever Legend_GetName puts in the out argument; no check is made
                // on its result.
                string name;
                Api.Legend_GetName(MapID, m_legendID, out name);
                return name;
            }
        }

        public ushort Kind
        {
            get { return Api.Legend_GetKind(MapID, m_legendID); }
        }

        /// <summary>
        /// obtient/définit les données de la légende ( Copyright ou Notes )
        /// </summary>
        public GEOVALUE Data
        {
            get { 
                // The value starts as text kind before the map fills it, so a legend holding no
                // data comes back as that initial text value.
                GEOVALUE retValue = new GEOVALUE(VALUE_KIND.TEXT);
                Api.Legend_GetData(MapID, m_legendID, ref retValue); 
                return retValue; }
            set { Api.Legend_SetData(MapID, m_legendID, value); }
        }

        #endregion
    }

    #endregion

    // wGC ////////////////////////////////////////////////////////////////////////////////////////////
    // wGC ////////////////////////////////////////////////////////////////////////////////////////////
    // wGC ////////////////////////////////////////////////////////////////////////////////////////////

    #region wGCBase

    [Obsolete]
    public class wGCBase
    {
        #region construction/destruction

        /// <summary>
        /// Holds the handle and map for the deprecated wrappers; the map identifier can later be
        /// cleared with ClearMapID.
        /// </summary>
        public wGCBase(IXgoApi xgoApi, GEOMAP mapID)
        {
            m_XgoApi = xgoApi;
            m_MapID = mapID;
        }

        public wGCBase(IXgoApi xgoApi)
        {
            m_XgoApi = xgoApi;
            // A zero map identifier marks the wrapper as having no map, which makes Document
            // return null.
            m_MapID.val = 0;
        }

        #endregion

        #region public interface

        public IXgoApi Api
        {
            get { return m_XgoApi; }
        }

        public GEOMAP MapID
        {
            get { return m_MapID; }
        }

        internal void ClearMapID()
        {
            // Clearing the map identifier makes Document return null from then on.
            m_MapID.val = 0;
        }

        /// <summary>
        /// accède au document associé à la carte, null si l'identificateur de la carte n'est pas valide
        /// </summary>
        public GCDocument Document
        {
            get
            {
                if (MapID.IsValid())
                    return new GCDocument(Api, MapID);
                else
                    return null;
            }
        }

        public GCApplication Application
        {
            get { return new GCApplication(Api); }
        }

        #endregion

        #region attributes

        IXgoApi m_XgoApi;
        GEOMAP m_MapID;

        #endregion
    }
    #endregion

}
