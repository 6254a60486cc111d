using System.Drawing.Design;
using System.Windows.Forms;

namespace IXVIRA.Instruments.Common {
}
