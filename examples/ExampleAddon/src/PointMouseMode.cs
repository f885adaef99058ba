/*
 * Reports where the user presses a mouse button: it asks for left-button, right-button and cursor
 * events, and can be activated only on a valid map. It shows a cross cursor, and on MouseDown it
 * displays the mode ID stored by SetID, the button, the view point and the map point. The other
 * mouse handlers and the Start, End and map-change calls do nothing but accept.
 */
using System.Windows.Forms;
using TalviBex;

namespace ExampleAddon
{
	/// <summary>
	/// A mouse mode that tells where the user clicks: the point in the view and on the map.
	/// </summary>
	public class PointMouseMode : IMouseMode
	{
		private IXgoApi m_api;
		/// <summary>
		/// Stays 0 until SetID is called, so MouseDown reports mode 0 before then.
		/// </summary>
		private int m_modeID;

		public PointMouseMode(IXgoApi api)
		{
			m_api = api;
		}

		public MouseAcceptedEvents AcceptedEvents
		{
			get { return MouseAcceptedEvents.WantLButton | MouseAcceptedEvents.WantRButton | MouseAcceptedEvents.WantSetCursor; }
		}

		public bool IsMetaMode
		{
			get { return false; }
		}

		public void SetID(int iMouseID)
		{
			m_modeID = iMouseID;
		}

		public bool Init()
		{
			return true;
		}

		public bool IsActivable(GEOMAP mapInUse, int iFormerMode)
		{
			return mapInUse.IsValid();
		}

		public bool Start(GEOMAP mapInUse, int iFormerMode)
		{
			return true;
		}

		public bool End(GEOMAP mapInUse, int iNewMode)
		{
			return true;
		}

		public bool ActivatedMapChanging(GEOMAP mapConcerned)
		{
			return true;
		}

		public Cursor GetCursor()
		{
			return Cursors.Cross;
		}

		public void MouseDown(MouseModeEventArgs e)
		{
			m_api.DisplayMessage(e.Map, string.Format("Mode {0}: {1} button down at {2},{3} (map point {4},{5})",
				m_modeID, e.Button, e.X, e.Y, e.MapPoint.X, e.MapPoint.Y));
		}

		public void MouseUp(MouseModeEventArgs e)
		{
		}

		public void MouseMove(MouseModeEventArgs e)
		{
		}

		public void MouseDoubleClick(MouseModeEventArgs e)
		{
		}

		public void MouseWheel(MouseModeEventArgs e)
		{
		}
	}
}
