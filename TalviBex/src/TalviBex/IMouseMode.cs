/*
 * Declares what a mouse mode implements: an ID, the events it accepts, activation checks with
 * start and end against a map, a cursor, and five mouse handlers taking MouseModeEventArgs.
 */
using System.Windows.Forms;
using TalviBex;
using GeoAccel = TalviBex.GEOACCEL;

namespace TalviBex {
    public interface IMouseMode {
        MouseAcceptedEvents AcceptedEvents { get;}
        bool IsMetaMode { get; }
        void SetID(int iMouseID);

        bool Init();

        bool IsActivable(GEOMAP mapInUse, int iFormerMode);
        bool Start(GEOMAP mapInUse, int iFormerMode);
        bool End(GEOMAP mapInUse, int iNewMode);

        bool ActivatedMapChanging(GEOMAP mapConcerned);

        Cursor GetCursor();

        // mouse events
        void MouseDown(MouseModeEventArgs e);
        void MouseUp(MouseModeEventArgs e);
        void MouseMove(MouseModeEventArgs e);
        void MouseDoubleClick(MouseModeEventArgs e);
        void MouseWheel(MouseModeEventArgs e);
    };
}
