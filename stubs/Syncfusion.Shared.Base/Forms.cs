// Stand-in for Syncfusion.Shared.Base: the themed forms as plain WinForms forms, and the
// library namespaces that the parts import without using a type from them.
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms
{
    public partial class Office2007Form : Form
    {
    }

    public partial class MetroForm : Form
    {
    }
}

namespace Syncfusion.Shared { internal static class NamespaceHolder { } }
namespace Syncfusion.ComponentModel { internal static class NamespaceHolder { } }
namespace Syncfusion.Diagnostics { internal static class NamespaceHolder { } }
namespace Syncfusion.Runtime.Serialization { internal static class NamespaceHolder { } }
namespace Syncfusion.Reflection { internal static class NamespaceHolder { } }
namespace Syncfusion.Windows.Forms.Collections { internal static class NamespaceHolder { } }
namespace Syncfusion.Windows.Forms.CMenu { internal static class NamespaceHolder { } }
namespace Syncfusion.Windows.Forms.Layout { internal static class NamespaceHolder { } }
namespace Syncfusion.Windows.Forms.Ribbon { internal static class NamespaceHolder { } }
namespace Syncfusion.ShortcutManager { internal static class NamespaceHolder { } }
namespace Syncfusion.Schedule { internal static class NamespaceHolder { } }
namespace Syncfusion.WinForms.Controls { internal static class NamespaceHolder { } }
