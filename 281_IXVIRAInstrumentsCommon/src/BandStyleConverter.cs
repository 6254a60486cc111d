using System.Windows.Forms;

namespace IXVIRA.Instruments.Common {
}
