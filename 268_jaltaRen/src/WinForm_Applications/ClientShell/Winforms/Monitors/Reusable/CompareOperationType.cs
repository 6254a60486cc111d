/*
 * Comparison operators numbered implicitly, from Equals at 0 to LessOrEqual at 4.
 */
using System.Windows.Forms;

using jaltaRen.ApplicationBlockExtensions.UIProcess;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable
{
    public enum CompareOperationType
    {
        Equals,
        GreaterThan,
        LessThan,
        GreaterOrEqual,
        LessOrEqual
    }
}
