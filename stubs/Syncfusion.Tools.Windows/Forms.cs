// Stand-in for Syncfusion.Tools.Windows: the ribbon form as a plain form, and the tools namespaces
// that the parts import without using a type from them.
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    public partial class RibbonForm : Form
    {
    }
}

namespace Syncfusion.Windows.Forms.Tools.TaskDialog { internal static class NamespaceHolder { } }
namespace Syncfusion.Windows.Forms.Tools.GridBar { internal static class NamespaceHolder { } }
namespace Syncfusion.Windows.Forms.Tools.CheckBoxGroup { internal static class NamespaceHolder { } }
