// Stand-in for Syncfusion.Tools.Windows: the tree, tab, split container and progress bar members that
// 286's pages and controls use (selection, label edit, node look, tab order), on the WinForms controls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Drawing;

namespace Syncfusion.Windows.Forms.Tools
{
    public partial class TreeViewAdv
    {
        /// <summary>The selected nodes: the WinForms tree selects one node, so this holds it (or nothing).</summary>
        public TreeNodeAdvCollection SelectedNodes
        {
            get
            {
                var nodes = new TreeNodeAdvCollection();
                if (SelectedNode != null) nodes.Add(SelectedNode);
                return nodes;
            }
        }

        /// <summary>The node a multiple selection started from: here the selected node.</summary>
        public TreeNodeAdv SelectionBaseNode => SelectedNode;

        /// <summary>The node last pressed with the right mouse button.</summary>
        public TreeNodeAdv RMouseDownNode { get; private set; }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right) RMouseDownNode = GetNodeAtPointEx(e.Location);
            base.OnMouseDown(e);
        }

        /// <summary>Whether a node's label is being edited.</summary>
        public bool IsEditing { get { for (var n = SelectedNode; n != null;) return n.IsEditing; return false; } }

        /// <summary>Ends the label edit: cancel keeps the old text.</summary>
        public void EndEdit(bool cancel) { SelectedNode?.EndEdit(cancel); }
        public void EndEdit() { EndEdit(false); }

        /// <summary>The node at the point; with onlyLabel false the whole row counts.</summary>
        public TreeNodeAdv GetNodeAtPoint(Point p, bool onlyLabel) => onlyLabel ? GetNodeAt(p) : GetNodeAtPointEx(p);
        public TreeNodeAdv GetNodeAtPoint(Point p, bool onlyLabel, bool includeExpander) => GetNodeAtPoint(p, onlyLabel);

        /// <summary>The height of the rows from the first to the last index given (a row's height where they are the same).</summary>
        public int GetHeightOfRows(int from, int to) => ItemHeight * (Math.Abs(to - from) + 1);

        public bool ShowCheckBoxes { get { return CheckBoxes; } set { CheckBoxes = value; } }
        public bool AllowKeyboardSearch { get; set; }
        public bool EnsureVisibleSelectedNode { get; set; }

        /// <summary>The look every node starts from: the tree's font and text colour.</summary>
        public TreeNodeAdvStyleInfo StandardStyle => standardStyle ?? (standardStyle = new TreeNodeAdvStyleInfo(this));
        TreeNodeAdvStyleInfo standardStyle;
    }

    public partial class TreeNodeAdvStyleInfo
    {
        readonly Control owner;
        readonly TreeNodeAdv node;
        internal TreeNodeAdvStyleInfo(Control owner) { this.owner = owner; }
        internal TreeNodeAdvStyleInfo(TreeNodeAdv node) { this.node = node; }
        public Font Font => node != null ? node.NodeFont ?? node.TreeView?.Font ?? Control.DefaultFont : owner.Font;
        public Color TextColor => node != null ? node.ForeColor : owner.ForeColor;
    }

    public partial class TreeNodeAdv
    {
        public TreeNodeAdvStyleInfo NodeStyle => new TreeNodeAdvStyleInfo(this);
        /// <summary>The images shown right of the text (indices into the tree's RightImageList).</summary>
        public int[] RightImageIndices { get; set; } = new int[0];
        /// <summary>A control shown in the node's row (a progress bar of the sync panel).</summary>
        public Control CustomControl { get; set; }
        /// <summary>The row's background brush (kept; the row is drawn in the tree's colours).</summary>
        public BrushInfo Background { get; set; }
        public void BringIntoView() { EnsureVisible(); }
        public new TreeNodeAdv Clone() => (TreeNodeAdv)base.Clone();
    }

    public partial class TreeNodeAdvEditEventArgs
    {
        public TreeNodeAdvEditEventArgs(TreeNodeAdv node, string label) { Node = node; Label = label; }
        public TreeNodeAdv Node { get; }
        public string Label { get; set; }
    }

    public partial class ProgressBarValueChangedEventArgs
    {
        /// <summary>The text a handler gives the bar; Handled keeps the bar from drawing its own.</summary>
        public string Text { get; set; }
        public bool Handled { get; set; }
    }

    public partial class SplitContainerAdv
    {
        /// <summary>The side that keeps its size when the container is resized.</summary>
        public new Enums.FixedPanel FixedPanel
        {
            get { return base.FixedPanel == System.Windows.Forms.FixedPanel.Panel2 ? Enums.FixedPanel.Panel2 : Enums.FixedPanel.Panel1; }
            set { base.FixedPanel = value == Enums.FixedPanel.Panel2 ? System.Windows.Forms.FixedPanel.Panel2 : System.Windows.Forms.FixedPanel.Panel1; }
        }
    }

    public partial class TabControlAdv
    {
        public new TabPageAdv SelectedTab { get { return base.SelectedTab as TabPageAdv; } set { base.SelectedTab = value; } }
    }
}
