/*
 * Hosts a native class-list control in a WinForms control. Both Init overloads pass false as the
 * third argument of the three-argument Init, and InitSingleTypeSubType fixes the option set.
 */
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace GCGUIControls
{
	public partial class GCClassList : System.Windows.Forms.Control
	{
        /// <summary>
        /// Pointer to the native control object; Module.InitClassList, GetNode, SetNode and
        /// SetClassFilter take pointers of this type.
        /// </summary>
        unsafe protected CTSTFCtl *m_pCtrl;

        public void Init(MiteZo.GEOMAP mapID, MiteZo.TSTF_OPTIONS Options)
        {
            Init(mapID, Options, false);
        }
        public void InitSingleTypeSubType(MiteZo.GEOMAP mapID)
        {
            Init(mapID, MiteZo.TSTF_OPTIONS.TSTF_TREE_FILLED_WO_ROOT | MiteZo.TSTF_OPTIONS.TSTF_STYLE_PULLING_FOR_DEFAULT |
                        MiteZo.TSTF_OPTIONS.TSTF_SHOW_TITLE_NAME, false);
        }
    }
}
