// Stand-in for Syncfusion.Tools.Windows: TreeViewAdv and TreeNodeAdv as the WinForms tree view and
// its nodes; the node collection gives back TreeNodeAdv items.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    public partial class TreeNodeAdv : TreeNode
    {
        public TreeNodeAdv() { Nodes = new TreeNodeAdvCollection(base.Nodes); }
        public TreeNodeAdv(string text) : this() { Text = text; }
        public TreeNodeAdv(string text, TreeNodeAdv[] children) : this(text) { Nodes.AddRange(children); }

        public new TreeNodeAdvCollection Nodes { get; }
        public new TreeNodeAdv Parent => base.Parent as TreeNodeAdv;
        public new TreeNodeAdv NextNode => base.NextNode as TreeNodeAdv;
        public new TreeNodeAdv PrevNode => base.PrevNode as TreeNodeAdv;
        public object TagObject { get; set; }
        public bool HasChildren => base.Nodes.Count > 0;
        public bool Expanded { get { return IsExpanded; } set { if (value) Expand(); else Collapse(); } }
        public bool Optioned { get; set; }
        public bool ShowCheckBox { get; set; }
        public bool ShowOptionButton { get; set; }
        public bool Enabled { get; set; } = true;
        public Font Font { get { return NodeFont; } set { NodeFont = value; } }
        public Color TextColor { get { return ForeColor; } set { ForeColor = value; } }
        public string HelpText { get; set; }
        public int LeftImageIndices_ { get; set; }
        /// <summary>The images left of the text (from the tree's LeftImageList); the node shows the first.</summary>
        public int[] LeftImageIndices
        {
            get { return ImageIndex < 0 ? new int[0] : new[] { ImageIndex }; }
            set { ImageIndex = SelectedImageIndex = value != null && value.Length > 0 ? value[0] : -1; }
        }
        /// <summary>Whether a click on the node's check box ticks it (the tree's InteractiveCheckBoxes shows the boxes).</summary>
        public bool InteractiveCheckBox { get; set; }
        public Rectangle TextBounds => Bounds;
        public int Height => Bounds.Height;
        public CheckState CheckState { get { return Checked ? CheckState.Checked : CheckState.Unchecked; } set { Checked = value != CheckState.Unchecked; } }
    }

    public partial class TreeNodeAdvCollection : IEnumerable<TreeNodeAdv>
    {
        readonly TreeNodeCollection inner;
        public TreeNodeAdvCollection(TreeNodeCollection inner) { this.inner = inner; }

        public int Count => inner.Count;
        public TreeNodeAdv this[int i] => (TreeNodeAdv)inner[i];
        public int Add(TreeNodeAdv n) => inner.Add(n);
        public void AddRange(TreeNodeAdv[] nodes) { inner.AddRange(nodes); }
        public void Insert(int i, TreeNodeAdv n) { inner.Insert(i, n); }
        public void Remove(TreeNodeAdv n) { inner.Remove(n); }
        public void RemoveAt(int i) { inner.RemoveAt(i); }
        public void Clear() { inner.Clear(); }
        public bool Contains(TreeNodeAdv n) => inner.Contains(n);
        public int IndexOf(TreeNodeAdv n) => inner.IndexOf(n);
        public IEnumerator<TreeNodeAdv> GetEnumerator() { foreach (TreeNode n in inner) yield return (TreeNodeAdv)n; }
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class TreeViewAdv : TreeView, System.ComponentModel.ISupportInitialize
    {
        public TreeViewAdv() { Nodes = new TreeNodeAdvCollection(base.Nodes); HideSelection = false; }
        public new TreeNodeAdvCollection Nodes { get; }
        public new TreeNodeAdv SelectedNode { get { return base.SelectedNode as TreeNodeAdv; } set { base.SelectedNode = value; } }
        public TreeNodeAdv Root => null;
        /// <summary>The images the nodes' LeftImageIndices name.</summary>
        public ImageList LeftImageList { get { return ImageList; } set { ImageList = value; } }
        /// <summary>Check boxes shown on the nodes, ticked by a click.</summary>
        public bool InteractiveCheckBoxes { get { return CheckBoxes; } set { CheckBoxes = value; } }
        public new TreeNodeAdv GetNodeAt(Point p) => base.GetNodeAt(p) as TreeNodeAdv;
        public new TreeNodeAdv GetNodeAt(int x, int y) => base.GetNodeAt(x, y) as TreeNodeAdv;
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>The nodes whose check box is ticked, kept as they are checked and unchecked.</summary>
        public CheckedNodesColection CheckedNodes { get; } = new CheckedNodesColection();

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            var node = e.Node as TreeNodeAdv;
            if (node != null) CheckedNodes.Set(node, node.Checked);
        }
    }

    /// <summary>The checked nodes of a tree, in the order checked; CollectionChanged tells each change.</summary>
    public partial class CheckedNodesColection : IEnumerable<TreeNodeAdv>
    {
        readonly List<TreeNodeAdv> nodes = new List<TreeNodeAdv>();
        public event System.ComponentModel.CollectionChangeEventHandler CollectionChanged;
        public int Count => nodes.Count;

        internal void Set(TreeNodeAdv node, bool isChecked)
        {
            if (isChecked == nodes.Contains(node)) return;
            if (isChecked) nodes.Add(node); else nodes.Remove(node);
            CollectionChanged?.Invoke(this, new System.ComponentModel.CollectionChangeEventArgs(
                isChecked ? System.ComponentModel.CollectionChangeAction.Add : System.ComponentModel.CollectionChangeAction.Remove, node));
        }

        public IEnumerator<TreeNodeAdv> GetEnumerator() => nodes.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
