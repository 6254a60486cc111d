/*
 * Declares a private delegate type nested in MainForm that takes one bool parameter and returns
 * nothing.
 */
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

namespace jaltaRen.Reporting
{
    public partial class MainForm : RibbonForm
    {
        private delegate void HourGlassDelegate(bool parameter);
    }
}
