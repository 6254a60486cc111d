using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using System.Windows.Forms;

namespace YourSiteExplorer.NestedDesignerHost.Base
{
    partial class NDHostBase
    {
    }
}
