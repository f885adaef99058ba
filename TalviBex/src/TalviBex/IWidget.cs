namespace TalviBex {
    public interface IWidget {
        // Implementation of widget methods

        void SetShortText(string strMinText);
        void SetLongText(string strMaxText);
        /// <summary>
        /// strText is out, so it must be assigned before returning, even when there is nothing to
        /// show.
        /// </summary>
        void OnQueryText(out string strText);
        // occurs when the widget is shown or hidden
        void OnShow(bool bShow);
       // occurs when you click on a link
        void OnClickLink(string strLink);
        // the user wants to edit the widget
        bool OnEditConfig();

        // Widget info
        GEOMAP MapID { get; }
        bool IsVisible { get; }
        bool IsMaximized { get; set; }
    };
}
