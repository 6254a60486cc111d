using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace IXVIRA.Instruments.Common {
}
