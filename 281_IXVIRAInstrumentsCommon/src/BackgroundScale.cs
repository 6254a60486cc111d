using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;

namespace IXVIRA.Instruments.Common {
    /// <summary>
    /// How a background is scaled into the control.
    /// </summary>
    public enum BackgroundScale {
        CenteredSquare,
        LowerLeftDynamic,
        /// <summary>The background is not scaled (the marquee draws its own cells).</summary>
        None,
    }
}
