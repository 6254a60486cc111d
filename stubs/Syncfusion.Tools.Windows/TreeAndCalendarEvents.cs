// Stand-in for Syncfusion.Tools.Windows, third set for 286's trees: AfterSelect as a plain
// EventHandler and BeforeExpand with the node's cancelable arguments (as the trees' handlers take
// them), label edit of a given node, the checked nodes as a list; the calendar's DateSelected as
// a plain EventHandler; the docking manager's target managers and hooks; GradientLabel.BorderSides.
using System;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    public partial class TreeViewAdv
    {
        /// <summary>Raised after the selected node changes.</summary>
        public new event EventHandler AfterSelect;

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            AfterSelect?.Invoke(this, e);
        }

        /// <summary>Raised before a node expands; Cancel keeps it collapsed.</summary>
        public new event TreeViewAdvCancelableNodeEventHandler BeforeExpand;

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            base.OnBeforeExpand(e);
            var args = new TreeViewAdvCancelableNodeEventArgs(e.Node as TreeNodeAdv);
            BeforeExpand?.Invoke(this, args);
            if (args.Cancel) e.Cancel = true;
        }

        /// <summary>Selects the node and starts editing its label.</summary>
        public void BeginEdit(TreeNodeAdv node)
        {
            SelectedNode = node;
            BeginEdit();
        }
    }

    public partial class TreeViewAdvCancelableNodeEventArgs
    {
        public TreeViewAdvCancelableNodeEventArgs(TreeNodeAdv node) { Node = node; }
        public TreeNodeAdv Node { get; }
    }

    public partial class MonthCalendarAdv
    {
        /// <summary>Raised when the user picks a date.</summary>
        public new event EventHandler DateSelected;

        protected override void OnDateSelected(DateRangeEventArgs drevent)
        {
            base.OnDateSelected(drevent);
            DateSelected?.Invoke(this, drevent);
        }
    }

    public partial class GradientLabel
    {
        /// <summary>The sides the border is drawn on (kept as set).</summary>
        public Border3DSide BorderSides { get; set; } = Border3DSide.All;
    }

    public partial class DockingManager
    {
        // the other managers whose hosts this manager's windows may be docked into
        readonly System.Collections.Generic.List<DockingManager> targetManagers = new System.Collections.Generic.List<DockingManager>();
        readonly System.Collections.Generic.List<DockingStyle> restrictedAutoHideBorders = new System.Collections.Generic.List<DockingStyle>();
        int hooksSuspended;

        public void AddToTargetManagersList(DockingManager manager)
        {
            if (manager != null && manager != this && !targetManagers.Contains(manager)) targetManagers.Add(manager);
        }

        public void RemoveFromTargetManagersList(DockingManager manager) { targetManagers.Remove(manager); }

        /// <summary>Keeps a dock-fill window's auto-hide tab off that border.</summary>
        public void RestrictDockFillAutoHideBorder(DockingStyle style)
        {
            if (!restrictedAutoHideBorders.Contains(style)) restrictedAutoHideBorders.Add(style);
        }

        /// <summary>Stops the manager from following the host's messages (drag and activation) until ResumeHooks.</summary>
        public void SuspendHooks() { hooksSuspended++; }
        public void ResumeHooks() { if (hooksSuspended > 0) hooksSuspended--; }
    }
}
