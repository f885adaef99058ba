using System.Windows.Forms;
using System.Drawing;

namespace TalviBex
{
	/// <summary>
	/// This class represents a mouse event inside a ValtaVo's managed MFC mouse try. It replaces COGMouseMode2Args MFC structure
	/// by adding managed types instead of native types
	/// </summary>
	public class MouseModeEventArgs : MouseEventArgs
	{
		//Modifier keys list
		private Keys m_modifierKeys;

		private System.Drawing.Graphics m_graphics;
		private GEOMAP m_map; 
		private GEOPOINT m_xgoPt;

		/// <summary>
		/// Constructor: Create the MouseModeEventArgs object imitating the .NET mouse object from native OG arguments
		/// </summary>
		/// <param name="buttons">The state of the mouse buttons</param>
		/// <param name="iClicks">the number of times the mouse had been clicked</param>
		/// <param name="x">the x coordinate of the mous position in the map view</param>
		/// <param name="y">the y coordinate of the mous position in the map view</param>
		/// <param name="delta">The wheel clicks </param>
		/// <param name="modifierKeys">A combination of shortcut modifier keys precised during the mouse event</param>
		/// <param name="map">The GEOMAP instance of the associated document</param>
		/// <param name="xgoPt">The point in native GEOPOINT format</param>
		/// <param name="drawingContext">The System.Drawing.Graphics object (in windows kind) that can be used to draw on a managed mous try</param>
		public MouseModeEventArgs(MouseButtons buttons ,int iClicks,int x,int y,int delta,Keys modifierKeys ,GEOMAP map, GEOPOINT xgoPt,System.Drawing.Graphics drawingContext): base(buttons, iClicks, x, y, delta)
		{
			m_modifierKeys	= modifierKeys;
			m_map	= map; 
			m_xgoPt = xgoPt;
			m_graphics = drawingContext;
		}
	
		/// <summary>
		/// Returns the keys combination when the mouse event was issued.
		/// For example, if the user is pressing the Ctrl and shift keys when the mouse is pressed, the result
		/// will integrate Keys.Control and Keys.Shift
		/// </summary>
		public Keys ModifierKeys
		{
			get{  return m_modifierKeys; }
		}
	
		/// <summary>
		/// Returns the ValtaVo's GEOMAP instance associated to this event
		/// </summary>
		public GEOMAP Map
		{
			get { return m_map; }
		}
	
		/// <summary>
		/// Returns the mouse position in the map view as a GEOPOINT structure
		/// </summary>
		public GEOPOINT MapPoint
		{
			get { return m_xgoPt; }
		}
	
		/// <summary>
		/// GDI+ object associated to the sender of the event (i.e. the mouse try) and which can
		/// be used to draw very quickly wihtout having to activate a whole drawing context 
		/// </summary>
		public System.Drawing.Graphics DrawingContext
		{
			get{ return m_graphics; }
		}
	}
}
