/*
 * Selects how Marquee.StaticUpdate sizes the grid: fixed cell size derives rows and columns, fixed
 * count derives cell size.
 */
using IXVIRA.Instruments.Common;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;

namespace IXVIRA.Instruments.Marquee
{
    public enum CellMode
    {
        FixedSize = 0,
        FixedCount = 1,
    }
}
