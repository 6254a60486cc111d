// Stand-in for Syncfusion.Tools.Windows: the tree member that 240's REST output picker uses.
using System;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    public partial class TreeViewAdv
    {
        /// <summary>Raised after another node was selected (an EventHandler, as the tree's callers hand it).</summary>
        public new event EventHandler AfterSelect;

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            AfterSelect?.Invoke(this, EventArgs.Empty);
        }
    }
}
