/*
 * Declares application-level contracts: closing, a life-cycle observer, an empty print observer
 * and menu handling by ushort ID.
 */
namespace TalviBex {
    public interface IAppConnector {
        void AppClose();
    };

    public interface IAppObserver {
        int Initialize();
        int Close();
        bool CanCloseGC();
        int OnNotify(ushort iMessage, int LPARAM);
        void CloseStatus(APP_CLOSE_STATUS closeStatus);
        void OnReady();
        void OnAllReady();
        bool AskForTimer();
        /// <summary>
        /// With both overloads, a constant such as Timer(5) binds to the ushort one, because ushort
        /// converts implicitly to uint; an int variable needs a cast.
        /// </summary>
        void Timer(ushort dwTime);
        void Timer(uint dwTime);
        void OnOpenToolBoxes(bool bOpen);
        int GetRegistered();
    };

    public interface IPrintObserver {
    };

    public interface ICommandHandler {
        bool OnSelectMenu(ushort lMenuID);
        MENU_STATUS OnInitMenu(ushort lMenuID);
    };
}
