using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Design;
using System.Drawing.Drawing2D;


namespace IXVIRA.Instruments.Common {
}
