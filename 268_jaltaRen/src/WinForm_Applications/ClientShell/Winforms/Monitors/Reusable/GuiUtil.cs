/*
 * Extension method that sets a control's tooltip text only when it differs from the current text,
 * skipping redundant SetToolTip calls.
 */
using System.Windows.Forms;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable
{
    static class GuiUtil
    {
        public static void SetToolTipOn(this ToolTip aToolTip, Control aControl, string aToolTipText)
        {
            if (aToolTip.GetToolTip(aControl) != aToolTipText)
            {
                aToolTip.SetToolTip(aControl, aToolTipText);
            }
        }
    }
}
