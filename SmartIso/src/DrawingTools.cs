using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace SmartIso
{
	/// <summary>
	/// Summary description for DrawingTools.
	/// </summary>
	internal class DrawingTools
	{

		/// <summary>
		/// Draw the alt aspect of the CheckBox depending on the state of the control.
		/// </summary>
		/// <param name="ckBox">the CheckBox to paint.</param>
		/// <param name="e">the PaintEventArgs.</param>
		public static void PaintCheckBox(CheckBox ckBox, PaintEventArgs e)
		{
			// Each color channel is darkened by this amount, with a floor of 1, to draw the
			// disabled frame.
			const byte diff = 70;
			if (ckBox.Checked)
			{
				Color color;
				Graphics g = e.Graphics;

				Rectangle of;
				of = ckBox.ClientRectangle;
				// Shrinking the rectangle by 3 pixels on each side keeps the 2-pixel pen inside
				// the client area.
				of.Inflate(-3, -3);
				if (ckBox.Enabled)
				{
					color = Color.CornflowerBlue;
				}
				else
				{
					color = Color.FromArgb(ckBox.BackColor.R>diff?ckBox.BackColor.R - diff:1, ckBox.BackColor.G>diff?ckBox.BackColor.G - diff:1, ckBox.BackColor.B > diff?ckBox.BackColor.B - diff:1);
				}
				Pen pen = new Pen(color, 2.0f);
				g.DrawRectangle(pen, of);
			}
		}
	}
}
