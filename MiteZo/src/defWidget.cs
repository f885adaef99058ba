/*
 * Provides a base widget tied to one map and one API handle. It stores a short and a long text and
 * answers text queries with one of them, depending on visibility and the maximized flag, while
 * OnShow switches visibility. Its configuration is a string resource in the "WDG" group keyed by
 * the runtime type name: reads try the full name, then the short name, and writes always use the
 * full name. The parameterless OnEditConfig loads that string, hands it to the overridable
 * overload and saves it only when that overload returns true.
 */
using System;

namespace MiteZo
{
    public class defWidget : IWidget
    {
        private string m_strMinText;
        private string m_strMaxText;
        private GEOMAP m_MapID;
        private IXgoApi m_XgoApi;
        private bool m_bIsVisible;
        private bool m_bIsMaximized;

        public defWidget(GEOMAP mapID, IXgoApi XgoApi)
        {
            m_XgoApi = XgoApi;
            m_MapID = mapID;
        }

        #region IWidget Members

        /// <summary>
        /// A hidden widget yields an empty string. A visible one yields the long text when
        /// maximized and the short text otherwise, which is null if the matching setter was never
        /// called.
        /// </summary>
        public virtual void OnQueryText(out string strText)
        {
            strText = "";
            if (IsVisible)
            {
                if (IsMaximized)
                    strText = m_strMaxText;
                else
                    strText = m_strMinText;
            }
        }

        public virtual void OnClickLink(string strLink)
        {
        }

        public virtual void OnShow(bool bShow)
        {
            m_bIsVisible = bShow;
        }

        public void SetShortText(string strMinText)
        {
            m_strMinText = strMinText;
        }
        public void SetLongText(string strMaxText)
        {
            m_strMaxText = strMaxText;
        }
        #endregion

        public bool IsVisible
        {
            get { return m_bIsVisible; }
        }
        public bool IsMaximized
        {
            get { return m_bIsMaximized; }
            set { m_bIsMaximized = value; }
        }
        public GEOMAP MapID
        {
            get { return m_MapID; }
        }
        public IXgoApi XgoApi
        {
            get { return m_XgoApi; }
        }

        public bool OnEditConfig()
        {
            string strConfigText = Config;
            // The default overload returns false, so a subclass that does not override it never
            // writes the resource.
            if (OnEditConfig(ref strConfigText))
            {
                Config = strConfigText;
                return true;
            }
            return false;
        }

        public virtual bool OnEditConfig(ref string strConfigText)
        {
            return false;
        }

        public string Config
        {
            get
            {
                Type type = this.GetType();
                string str = XgoApi.GetStrResource(MapID, "WDG", type.FullName);
                // For a type MyNs.ClockWidget, the lookups are "MyNs.ClockWidget" and then
                // "ClockWidget". The setter writes only the first key, so a value found under the
                // short name moves to the full name on the next save.
                if (str.Length == 0)
                    str = XgoApi.GetStrResource(MapID, "WDG", type.Name);
                return str;
            }
            set
            {
                Type type = this.GetType();
                string strConfigText = value;
                XgoApi.CreateStrResource(MapID, "WDG", type.FullName, strConfigText);
            }
        }
    }
}
