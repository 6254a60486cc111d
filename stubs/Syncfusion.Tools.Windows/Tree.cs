// Stand-in for Syncfusion.Tools.Windows: TreeViewAdv and TreeNodeAdv as the WinForms tree view and
// its nodes; the node collection gives back TreeNodeAdv items. The tree's Root is a node outside the
// view whose children are the top-level nodes (their Parent); label edits and node paints raise the
// tree's validate and paint events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    public partial class TreeNodeAdv : TreeNode
    {
        public TreeNodeAdv() { Nodes = new TreeNodeAdvCollection(base.Nodes, this); }
        public TreeNodeAdv(string text) : this() { Text = text; }
        public TreeNodeAdv(string text, TreeNodeAdv[] children) : this(text) { Nodes.AddRange(children); }

        public new TreeNodeAdvCollection Nodes { get; private set; }
        /// <summary>The parent node; a top-level node's parent is its tree's Root.</summary>
        public new TreeNodeAdv Parent => base.Parent as TreeNodeAdv ?? (base.Parent == null ? (TreeView as TreeViewAdv)?.Root : null);
        public new TreeNodeAdv NextNode => base.NextNode as TreeNodeAdv;
        public new TreeNodeAdv PrevNode => base.PrevNode as TreeNodeAdv;
        public object TagObject { get; set; }
        public bool HasChildren => Nodes.Count > 0;
        public bool Expanded { get { return IsExpanded; } set { if (value) Expand(); else Collapse(); } }
        public bool Optioned { get; set; }
        public bool ShowCheckBox { get; set; }
        public bool ShowOptionButton { get; set; }
        public bool Enabled { get; set; } = true;
        public Font Font { get { return NodeFont; } set { NodeFont = value; } }
        public Color TextColor { get { return ForeColor; } set { ForeColor = value; } }
        public string HelpText { get; set; } = string.Empty;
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

        int openImgIndex = -1, closedImgIndex = -1, noChildrenImgIndex = -1;
        /// <summary>The image (of the tree's image list) shown while the node is expanded.</summary>
        public int OpenImgIndex { get { return openImgIndex; } set { openImgIndex = value; ShowStateImage(); } }
        /// <summary>The image shown while the node, which has children, is collapsed.</summary>
        public int ClosedImgIndex { get { return closedImgIndex; } set { closedImgIndex = value; ShowStateImage(); } }
        /// <summary>The image shown while the node has no children.</summary>
        public int NoChildrenImgIndex { get { return noChildrenImgIndex; } set { noChildrenImgIndex = value; ShowStateImage(); } }

        internal void ShowStateImage()
        {
            int index = !HasChildren ? noChildrenImgIndex : IsExpanded ? openImgIndex : closedImgIndex;
            if (index >= 0) ImageIndex = SelectedImageIndex = index;
        }

        /// <summary>Makes the node the tree's Root: its children become the top-level nodes.</summary>
        internal void BecomeRootOf(TreeViewAdv tree, TreeNodeCollection treeNodes)
        {
            var children = new TreeNode[base.Nodes.Count];
            base.Nodes.CopyTo(children, 0);
            base.Nodes.Clear();
            treeNodes.Clear();
            treeNodes.AddRange(children);
            Nodes = tree.Nodes;
        }

        /// <summary>Moves the node (out of where it stands) to the end of the given nodes.</summary>
        public void Move(TreeNodeAdvCollection destination)
        {
            Detach();
            destination.Add(this);
        }

        /// <summary>Moves the node beside (Previous, Next, First, Last of its siblings) or under (Child) the given node.</summary>
        public void Move(TreeNodeAdv destination, NodePositions position)
        {
            if (position == NodePositions.Child) { Move(destination.Nodes); return; }
            var siblings = destination.Parent?.Nodes;
            if (siblings == null || destination == this) return;
            Detach();
            int index = siblings.IndexOf(destination);
            switch (position)
            {
                case NodePositions.Previous: siblings.Insert(index, this); break;
                case NodePositions.Next: siblings.Insert(index + 1, this); break;
                case NodePositions.First: siblings.Insert(0, this); break;
                default: siblings.Add(this); break;
            }
        }

        void Detach()
        {
            var parent = Parent;
            if (parent != null && parent.Nodes.Contains(this)) parent.Nodes.Remove(this); else Remove();
        }
    }

    /// <summary>A node's (or the tree's) child nodes; made on its own it is a plain list of nodes that stay where they are.</summary>
    public partial class TreeNodeAdvCollection : IEnumerable<TreeNodeAdv>
    {
        readonly TreeNodeCollection inner;
        readonly TreeNodeAdv owner;
        readonly List<TreeNodeAdv> list;
        public TreeNodeAdvCollection() { list = new List<TreeNodeAdv>(); }
        public TreeNodeAdvCollection(TreeNodeCollection inner) : this(inner, null) { }
        internal TreeNodeAdvCollection(TreeNodeCollection inner, TreeNodeAdv owner) { this.inner = inner; this.owner = owner; }

        public int Count => list?.Count ?? inner.Count;
        public TreeNodeAdv this[int i] => list != null ? list[i] : (TreeNodeAdv)inner[i];
        public int Add(TreeNodeAdv n) { if (list != null) { list.Add(n); return list.Count - 1; } int i = inner.Add(n); Changed(); return i; }
        public void AddRange(TreeNodeAdv[] nodes) { if (list != null) list.AddRange(nodes); else { inner.AddRange(nodes); Changed(); } }
        public void AddRange(TreeNodeAdvCollection nodes) { AddRange(nodes.ToArray()); }
        public void Insert(int i, TreeNodeAdv n) { if (list != null) list.Insert(i, n); else { inner.Insert(i, n); Changed(); } }
        public void Remove(TreeNodeAdv n) { if (list != null) list.Remove(n); else { inner.Remove(n); Changed(); } }
        public void RemoveAt(int i) { if (list != null) list.RemoveAt(i); else { inner.RemoveAt(i); Changed(); } }
        public void Clear() { if (list != null) list.Clear(); else { inner.Clear(); Changed(); } }
        void Changed() { owner?.ShowStateImage(); }
        public bool Contains(TreeNodeAdv n) => list?.Contains(n) ?? inner.Contains(n);
        public int IndexOf(TreeNodeAdv n) => list?.IndexOf(n) ?? inner.IndexOf(n);
        public TreeNodeAdv[] ToArray() { var a = new TreeNodeAdv[Count]; for (int i = 0; i < a.Length; i++) a[i] = this[i]; return a; }

        /// <summary>Orders the nodes by their text.</summary>
        public void Sort(SortOrder order)
        {
            var sorted = ToArray();
            Array.Sort(sorted, (a, b) => string.Compare(a.Text, b.Text, StringComparison.CurrentCulture) * (order == SortOrder.Descending ? -1 : 1));
            Clear();
            AddRange(sorted);
        }

        public IEnumerator<TreeNodeAdv> GetEnumerator()
        {
            if (list != null) { foreach (var n in list.ToArray()) yield return n; yield break; }
            foreach (TreeNode n in inner) yield return (TreeNodeAdv)n;
        }
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class TreeViewAdv : TreeView, System.ComponentModel.ISupportInitialize
    {
        public TreeViewAdv() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); Nodes = new TreeNodeAdvCollection(base.Nodes); HideSelection = false; Root = new TreeNodeAdv(); }
        public new TreeNodeAdvCollection Nodes { get; }
        public new TreeNodeAdv SelectedNode { get { return base.SelectedNode as TreeNodeAdv; } set { base.SelectedNode = value; } }

        TreeNodeAdv root;
        /// <summary>The node above the top-level nodes (not shown). Setting it shows the new root's children as the top-level nodes.</summary>
        public TreeNodeAdv Root
        {
            get { return root; }
            set { root = value ?? new TreeNodeAdv(); root.BecomeRootOf(this, base.Nodes); }
        }

        /// <summary>The node whose row holds the point (client coordinates), or null.</summary>
        public TreeNodeAdv GetNodeAtPointEx(Point p)
        {
            var node = base.GetNodeAt(p) as TreeNodeAdv;
            for (var n = TopNode; node == null && n != null; n = n.NextVisibleNode)
                if (p.Y >= n.Bounds.Top && p.Y < n.Bounds.Bottom) node = n as TreeNodeAdv;
            return node;
        }

        /// <summary>Starts editing the selected node's label; NodeEditorValidateString may refuse the new text.</summary>
        public void BeginEdit()
        {
            var node = SelectedNode;
            if (node == null) return;
            editOnly = !LabelEdit;
            LabelEdit = true;
            node.BeginEdit();
        }
        bool editOnly;

        public event TreeNodeAdvCancelableEditEventHandler NodeEditorValidateString;

        protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
        {
            var node = e.Node as TreeNodeAdv;
            if (e.Label != null && node != null)
            {
                var args = new TreeNodeAdvCancelableEditEventArgs(e.Label);
                NodeEditorValidateString?.Invoke(this, args);
                if (args.Cancel) e.CancelEdit = true;
            }
            base.OnAfterLabelEdit(e);
            if (editOnly) { editOnly = false; LabelEdit = false; }
        }

        /// <summary>The nodes dragged, as an array of TreeNodeAdv.</summary>
        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            var node = e.Item as TreeNodeAdv;
            base.OnItemDrag(node != null ? new ItemDragEventArgs(e.Button, new[] { node }) : e);
        }

        bool ownerDrawNodes;
        /// <summary>Nodes are painted through BeforeNodePaint (which may set their text colour) before their text is drawn.</summary>
        public bool OwnerDrawNodes
        {
            get { return ownerDrawNodes; }
            set { ownerDrawNodes = value; DrawMode = value ? TreeViewDrawMode.OwnerDrawText : TreeViewDrawMode.Normal; }
        }

        public event TreeNodeAdvPaintEventHandler BeforeNodePaint;

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            var node = e.Node as TreeNodeAdv;
            e.DrawDefault = true;
            if (ownerDrawNodes && node != null)
            {
                var args = new TreeNodeAdvPaintEventArgs(node, e.Graphics, (e.State & TreeNodeStates.Selected) != 0, Focused);
                BeforeNodePaint?.Invoke(this, args);
                if (args.HandledText) e.DrawDefault = false;
            }
            base.OnDrawNode(e);
        }

        protected override void OnAfterExpand(TreeViewEventArgs e) { (e.Node as TreeNodeAdv)?.ShowStateImage(); base.OnAfterExpand(e); }
        protected override void OnAfterCollapse(TreeViewEventArgs e) { (e.Node as TreeNodeAdv)?.ShowStateImage(); base.OnAfterCollapse(e); }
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

    /// <summary>A label edit of a node: Label is the new text; Cancel keeps the old one.</summary>
    public partial class TreeNodeAdvCancelableEditEventArgs : System.ComponentModel.CancelEventArgs
    {
        public TreeNodeAdvCancelableEditEventArgs(string label) { Label = label; }
        public string Label { get; }
    }

    /// <summary>A node about to be painted.</summary>
    public partial class TreeNodeAdvPaintEventArgs : EventArgs
    {
        public TreeNodeAdvPaintEventArgs(TreeNodeAdv node) { Node = node; }
        public TreeNodeAdvPaintEventArgs(TreeNodeAdv node, Graphics graphics, bool selected, bool active) : this(node)
        {
            Graphics = graphics; Selected = selected; Active = active;
            ForeColor = selected ? SystemColors.HighlightText : node.ForeColor.IsEmpty ? SystemColors.WindowText : node.ForeColor;
        }
        public TreeNodeAdv Node { get; }
        public Graphics Graphics { get; }
        public Color ForeColor { get; set; }
        public bool Selected { get; }
        public bool Active { get; set; }
        /// <summary>Set by a handler that has drawn the node's text itself.</summary>
        public bool HandledText { get; set; }
    }

    /// <summary>The checked nodes of a tree, in the order checked; CollectionChanged tells each change.</summary>
    public partial class CheckedNodesColection : ArrayList, IEnumerable<TreeNodeAdv>
    {
        public event System.ComponentModel.CollectionChangeEventHandler CollectionChanged;

        internal void Set(TreeNodeAdv node, bool isChecked)
        {
            if (isChecked == Contains(node)) return;
            if (isChecked) Add(node); else Remove(node);
            CollectionChanged?.Invoke(this, new System.ComponentModel.CollectionChangeEventArgs(
                isChecked ? System.ComponentModel.CollectionChangeAction.Add : System.ComponentModel.CollectionChangeAction.Remove, node));
        }

        IEnumerator<TreeNodeAdv> IEnumerable<TreeNodeAdv>.GetEnumerator() { foreach (TreeNodeAdv node in this) yield return node; }
    }
}
