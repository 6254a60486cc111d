using System.Drawing.Drawing2D;

namespace IXVIRA.Instruments.Common {
}
