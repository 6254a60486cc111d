// Stand-in for Syncfusion.Tools.Windows: the ribbon, as a tool strip host; its context menu
// event can be cancelled by the handlers.
using System.ComponentModel;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    public partial class ContextMenuEventArgs : CancelEventArgs
    {
    }

    public partial class RibbonControlAdv : MenuStrip, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        public delegate void OnRightClick(object sender, ContextMenuEventArgs e);
        public event OnRightClick BeforeContextMenuOpen;

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Right) return;
            // The ribbon's own items come first (disable the header, a separator, quick access
            // above the ribbon); handlers may remove them before the menu opens.
            var args = new ContextMenuEventArgs();
            args.ContextMenuItems.Add(new ToolStripMenuItem("Disable Ribbon Header"));
            args.ContextMenuItems.Add(new ToolStripSeparator());
            args.ContextMenuItems.Add(new ToolStripMenuItem("Show Quick Access Toolbar Above the Ribbon", null, (s, a) => ShowQuickPanelBelowRibbon = false));
            args.ContextMenuItems.Add(new ToolStripMenuItem("Minimize the Ribbon", null, (s, a) => MinimizePanel = !MinimizePanel));
            BeforeContextMenuOpen?.Invoke(this, args);
            if (args.Cancel) return;
            var menu = new ContextMenuStrip();
            menu.Items.AddRange(args.ContextMenuItems.ToArray());
            if (ContextMenuStrip != null) foreach (ToolStripItem item in ContextMenuStrip.Items) menu.Items.Add(item.Text, item.Image, (s, a) => item.PerformClick());
            menu.Show(this, e.Location);
        }
    }
}

namespace Syncfusion.Windows.Forms.Tools
{
    /// <summary>A panel of the ribbon that hosts controls; ParentForm is the form the ribbon is on.</summary>
    public class RibbonPanel : Panel
    {
        public Form ParentForm => FindForm();
    }
}
