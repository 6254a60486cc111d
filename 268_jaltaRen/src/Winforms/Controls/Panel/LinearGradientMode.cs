/*
 * Gradient directions plus None at 4. Inside this namespace the name resolves to this enum, not to
 * the imported System.Drawing.Drawing2D one.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.CMenu;
using Syncfusion.Windows.Forms.Tools;

namespace jaltaRen.WinForms.Controls.Panel
{
    public enum LinearGradientMode
    {
        Horizontal = 0,
        Vertical = 1,
        ForwardDiagonal = 2,
        BackwardDiagonal = 3,
        None = 4
    }
}
