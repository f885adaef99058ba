using System;
using System.Collections.Generic;

using TalviBex;

namespace ValtaVo.ValtaVo.Resources
{
    #region VisibilityTabs

    public class VisibilityTabs : MapDependent,
        ISignedNumericKeyCollectionR<VisibilityTab>, IStringKeyCollectionR<VisibilityTab>,
        IEnumerable<VisibilityTab>
    {
        #region enum

        /// <summary>
        /// this flags enable to sort the tabs returned using the enumeration of them
        /// if they are hidden ( Hidden flag ), or not ( Normal flag )
        /// default is Normal
        /// you can use both filters :
        /// Hidden | Normal means :
        /// hidden and normal tabs are returned in the enumeration
        /// such as :
        /// TabsFilter filter = TabsFilter.Hidden | TabsFilter.Normal;
        /// this is also true for indexing : both type are returned
        /// 
        /// Interoperability :
        /// this objects wrap the map tabs in consequence, any operation updates the map tabs
        /// this is transparent for you
        /// You have two implementations of the same concept
        /// And you must be conscious that each time a modification occurs, you have to record the map
        /// </summary>
        [Flags]
        public enum TabsFilter
        {
            /// <summary>
            /// Values are bit flags and are cast straight to TAB_FLAGS when enumerating, so they
            /// must keep matching TAB_NORMAL and TAB_HIDDEN.
            /// </summary>
            Normal = 1,
            Hidden = 2
        };

        #endregion

        #region attributes

        /// <summary>
        /// stocke les flags de recherche / visibilité activés
        /// </summary>
        private TabsFilter m_seekingFlags = TabsFilter.Normal;

        #endregion

        #region construction / destruction

        /// <summary>
        /// Starts with the Normal filter, so hidden tabs are skipped until Filter is widened.
        /// </summary>
        public VisibilityTabs(IXgoApi xgoApi, GEOMAP mapID)
            : base(xgoApi, mapID)
        {

        }

        #endregion

        #region public interface methods

        /// <summary>
        /// gets or sets the filter applied on tabs when enumerating and indexing
        /// </summary>
        public TabsFilter Filter
        {
            get { return m_seekingFlags; }
            set { m_seekingFlags = value; }
        }

        /// <summary>
        /// create a new tab with specified visibility
        /// </summary>
        /// <param name="strTabName"></param>
        /// <param name="bVisible"></param>
        public void Add(string strTabName, bool bVisible)
        {
            // Null and empty names are rejected with an exception before reaching the map; other
            // names go through unchecked.
            if (strTabName != null && strTabName != "")
                Api.Tabs_Create(MapID, strTabName, (bVisible ? TAB_FLAGS.NORMAL : TAB_FLAGS.HIDDEN));
            else
                throw new EmptyOrNullNameException(System.Reflection.MethodBase.GetCurrentMethod());
        }

        /// <summary>
        /// removes the tab identified by tabID
        /// </summary>
        /// <param name="tabID"></param>
        /// <returns>true on success</returns>
        public bool Remove(GEOTABID tabID)
        {
            // An invalid identifier returns false without calling the map.
            bool bResult = false;
            if (tabID.IsValid())
                bResult = Api.Tabs_Delete(MapID, tabID);

            return bResult;
        }

        /// <summary>
        /// removes the tab called strTabName
        /// </summary>
        /// <param name="strTabName"></param>
        /// <returns>true on success</returns>
        public bool Remove(string strTabName)
        {
            // An unknown name gives an invalid identifier, which makes Remove return false.
            GEOTABID tabID = Api.Tabs_GetID(MapID, strTabName);
            return Remove(tabID);
        }

        /// <summary>
        /// updates user interface (as if user had switched from one tabs tab to another
        /// </summary>
        public void RefreshUI()
        {
            Api.Tabs_Refresh(MapID);
        }

        #endregion

        #region ISignedNumericKeyCollection<VisibilityTab> Membres

        /// <summary>
        /// returns the tab which id is iTabID
        /// </summary>
        public VisibilityTab this[int iTabID]
        {
            get
            {
                // Returns null both when no tab has this identifier and when the tab exists but
                // fails the filter.
                VisibilityTab tab = null;

                GEOTABID id;
                id.val = iTabID;

                string strTabName = "";
                // A nonzero result from Tabs_GetName is taken as proof that the identifier exists;
                // the name itself is discarded.
                if (Api.Tabs_GetName(MapID, id, out strTabName) != 0)
                    tab = this.CreateVisibilityTabIfFilterOK(id);

                return tab;
            }
        }

        /// <summary>
        /// returns true if a tab which id equals iTabID is present
        /// </summary>
        public bool Contains(int iTabID)
        {
            // Unlike the indexer, this ignores Filter, so Contains can be true while this[iTabID]
            // returns null.
            string strTabName;
            GEOTABID id;
            id.val = iTabID;

            return (Api.Tabs_GetName(MapID, id, out strTabName) != 0);
        }

        #endregion

        #region IStringKeyCollection<VisibilityTab> Membres

        public VisibilityTab this[string strTabName]
        {
            get
            {
                VisibilityTab tab = null;

                // Returns null for an unknown name or for a tab that fails the filter.
                GEOTABID id = Api.Tabs_GetID(MapID, strTabName);
                if (id.IsValid())
                    tab = this.CreateVisibilityTabIfFilterOK(id);

                return tab;
            }
        }

        public bool Contains(string strTabName)
        {
            // Ignores Filter, like Contains(int).
            return Api.Tabs_GetID(MapID, strTabName).IsValid();
        }

        #endregion

        #region IEnumerable<VisibilityTab> Membres

        IEnumerator<VisibilityTab> IEnumerable<VisibilityTab>.GetEnumerator()
        {
            return new IntlVisibilityTabsEnumerator(this);
        }

        #endregion

        #region IEnumerable Membres

        System.Collections.IEnumerator
            System.Collections.IEnumerable.GetEnumerator()
        {
            return new IntlVisibilityTabsEnumerator(this);
        }

        #endregion

        /// <summary>
        /// Walks tabs through the map's first/next calls, holding only the current identifier, so
        /// tabs added or removed during the walk affect what follows.
        /// </summary>
        private class IntlVisibilityTabsEnumerator : IEnumerator<VisibilityTab>
        {
            #region construction / destruction

            internal IntlVisibilityTabsEnumerator(VisibilityTabs tabs)
            {
                m_tabs = tabs;
                ((System.Collections.IEnumerator)this).Reset();
            }

            #endregion

            #region IEnumerator<VisibilityTab> Membres

            VisibilityTab IEnumerator<VisibilityTab>.Current
            {
                get
                {
                    // Returns null before the first MoveNext, after the end, and after Dispose.
                    VisibilityTab tab = null;

                    if (m_currentTabID.IsValid())
                        tab = new VisibilityTab(m_tabs.Api, m_tabs.MapID, m_currentTabID);

                    return tab;
                }
            }

            #endregion

            #region IDisposable Membres

            void System.IDisposable.Dispose()
            {
                // Zeroing the identifier makes later MoveNext calls return false until Reset.
                m_currentTabID.val = 0;
            }

            #endregion

            #region IEnumerator Membres

            object System.Collections.IEnumerator.Current
            {
                get { return ((IEnumerator<VisibilityTab>)this).Current; }
            }

            bool System.Collections.IEnumerator.MoveNext()
            {
                bool bResult = false;

                // int.MaxValue marks "not started"; any other value is a real or invalid tab
                // identifier.
                if (m_currentTabID.val == int.MaxValue)
                {
                    // The filter is read at each step, so changing Filter mid-walk changes which
                    // tabs come next.
                    m_currentTabID = m_tabs.Api.Tabs_GetFirst(m_tabs.MapID, (TAB_FLAGS)m_tabs.m_seekingFlags);
                    bResult = m_currentTabID.IsValid();
                }
                else
                    if (m_currentTabID.IsValid())
                {
                    // Once the identifier is invalid the walk stays ended; only Reset restarts it.
                    m_currentTabID = m_tabs.Api.Tabs_GetNext(m_tabs.MapID, m_currentTabID, (TAB_FLAGS)m_tabs.m_seekingFlags);
                    bResult = m_currentTabID.IsValid();
                }

                return bResult;
            }

            void System.Collections.IEnumerator.Reset()
            {
                // int.MaxValue is the sentinel MoveNext checks for, so it must never be a real tab
                // identifier.
                m_currentTabID.val = int.MaxValue;
            }


            #endregion

            #region attributes

            // the tabs object
            private VisibilityTabs m_tabs;

            // stocke le tabID courant
            private TalviBex.GEOTABID m_currentTabID = new TalviBex.GEOTABID();

            #endregion
        }

        /// <summary>
        /// indique si le TabFlag indiqué ( normal ou hidden ) correspond au filtre de visibilité
        /// </summary>
        /// <param name="tabFlags"></param>
        private bool IsSearchFlagMatchVisibilityFlag(TabsFilter tabFlags)
        {
            // on teste si les bits du tabFlag sont bien positionnés
            // dans le filtre
            // on crée un tabFlags dans lequel on applique
            // un ET logique entre m_seekingFlags et tabFlags
            // la présence de 0 signifie que le flag sélectionné n'est pas positionné
            // dans le filtre
            return ((int)(m_seekingFlags & tabFlags) != 0);
        }

        /// <summary>
        /// Builds a wrapper only when the tab passes the current filter; otherwise returns null.
        /// </summary>
        private VisibilityTab CreateVisibilityTabIfFilterOK(GEOTABID tabID)
        {
            VisibilityTab tab = null;

            if (tabID.IsValid())
            {
                // With both Normal and Hidden in the filter no visibility check is needed, so any
                // tab found by id or name is returned.
                if (m_seekingFlags == (TabsFilter.Normal | TabsFilter.Hidden))
                    tab = new VisibilityTab(Api, MapID, tabID);
                else
                {
                    bool bVisible = Api.Tabs_IsVisible(MapID, tabID);

                    // Example: with Filter Hidden, a visible tab maps to Normal, and Hidden &
                    // Normal is 0, so null is returned.
                    if (this.IsSearchFlagMatchVisibilityFlag(bVisible ? TabsFilter.Normal : TabsFilter.Hidden))
                        tab = new VisibilityTab(Api, MapID, tabID);
                }
            }

            return tab;
        }

    }

    #endregion

    #region VisibilityTab

    /// <summary>
    /// Wraps one tab by identifier; the identifier is fixed except that a successful Remove zeroes
    /// it.
    /// </summary>
    public class VisibilityTab : MapDependent
    {
        #region attributes

        GEOTABID m_TabID;

        #endregion

        #region construction / destruction

        public VisibilityTab(IXgoApi xgoApi, GEOMAP mapID, GEOTABID TabID)
            : base(xgoApi, mapID)
        {
            m_TabID = TabID;
        }

        #endregion

        #region public methods

        public void Remove()
        {
            // Zeroing only after a successful delete keeps the identifier on failure so the call
            // can be retried.
            if (this.Api.Tabs_Delete(MapID, ID))
                m_TabID.val = 0;
        }

        public void Record()
        {
            // Changes to the tab must be recorded this way to persist in the map.
            Api.Tabs_Record(MapID, ID);
        }

        #endregion

        #region public properties

        public GEOTABID ID
        {
            get { return m_TabID; }
        }

        public string Name
        {
            get
            {
                // If the tab is unknown the name comes from the out argument as the map leaves it.
                string strName = "";
                Api.Tabs_GetName(MapID, m_TabID, out strName);
                return strName;
            }
            set { Api.Tabs_SetName(MapID, m_TabID, value); }
        }

        #endregion

        public bool IsVisible()
        {
            return Api.Tabs_IsVisible(MapID, m_TabID);
        }

        public void Activate()
        {
            Api.Tabs_SetCurrent(MapID, m_TabID);
        }
    }

    #endregion
}
