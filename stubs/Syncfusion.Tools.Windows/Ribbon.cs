// Stand-in for Syncfusion.Tools.Windows: the ribbon, as a tool strip host; its context menu
// event can be cancelled by the handlers.
using System.ComponentModel;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    public class ContextMenuEventArgs : CancelEventArgs
    {
    }

    public partial class RibbonControlAdv : MenuStrip
    {
        public delegate void OnRightClick(object sender, ContextMenuEventArgs e);
        public event OnRightClick BeforeContextMenuOpen;

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Right) return;
            var args = new ContextMenuEventArgs();
            BeforeContextMenuOpen?.Invoke(this, args);
            if (!args.Cancel && ContextMenuStrip != null) ContextMenuStrip.Show(this, e.Location);
        }
    }
}

namespace Syncfusion.Windows.Forms.Tools
{
    /// <summary>A panel of the ribbon that hosts controls; ParentForm is the form the ribbon is on.</summary>
    public class RibbonPanel : Panel
    {
    }
}
