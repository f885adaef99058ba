/*
 * Hosts a native filter control, held as a raw pointer, in a WinForms control.
 */
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace GCGUIControls
{
	public class GCFilter : System.Windows.Forms.Control
	{
        unsafe protected CFilterCtl *m_pCtrl;
	}
}
