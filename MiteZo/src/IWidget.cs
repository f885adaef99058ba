/*
 * Declares a map-bound widget contract: short and long text, callbacks for text, showing, link
 * clicks and config editing, plus visibility state.
 */
namespace MiteZo
{
    public interface IWidget
    {
        GEOMAP MapID { get; }
        void SetShortText(string strMinText);
        void SetLongText(string strMaxText);
        void OnQueryText(out string strText);
        void OnShow(bool bShow);
        void OnClickLink(string strLink);
        bool OnEditConfig();
        bool IsVisible { get; }
        bool IsMaximized { get; set; }
    }
}
