/*
 * Form that paints everything itself during WM_PAINT into an off-screen buffer and repaints on
 * resize, so background erasing does not cause flicker.
 */
namespace IXVIRA.Instruments.Common
{
	using System.Windows.Forms;
	
    public class OptimizedDoubleBufferedForm : System.Windows.Forms.Form
    {
		public OptimizedDoubleBufferedForm()
        {
            SetStyle(
                ControlStyles.UserPaint |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.ResizeRedraw |
                ControlStyles.DoubleBuffer, true);

            UpdateStyles();
        }
    }
}
