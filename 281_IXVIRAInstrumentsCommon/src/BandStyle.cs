/*
 * Lists the shapes a band can take, including a user-defined one.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace IXVIRA.Instruments.Common {
    public enum BandStyle {
        Rectangle, 
        Ellipse, 
        UserDefined
    }
}
