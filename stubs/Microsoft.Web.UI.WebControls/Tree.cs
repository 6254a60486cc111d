// Stand-in for the IE WebControls TreeView, TreeNode, TreeNodeCollection and the selection event: a server control
// that binds its nodes from TreeNodeSrc (XML text or a file, <TREENODES><TreeNode Text=".." NodeData=".."/>…</TREENODES>,
// transformed first by the XSLT file TreeNodeXsltSrc when one is set), renders them as nested lists whose
// labels post back their dotted index ("0.2.1"), and keeps nodes and selection in view state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using System.Xml.Xsl;

namespace Microsoft.Web.UI.WebControls
{
    public delegate void SelectEventHandler(object sender, TreeViewSelectEventArgs e);

    public class TreeViewSelectEventArgs : EventArgs
    {
        public TreeViewSelectEventArgs(string newNode) { NewNode = newNode; }

        /// <summary>The dotted index of the node selected.</summary>
        public string NewNode { get; private set; }
    }

    public class TreeNode
    {
        internal TreeNode parent;
        internal TreeNodeCollection owner;

        public TreeNode() { Nodes = new TreeNodeCollection(this); }

        public string Text { get; set; }
        public string NodeData { get; set; }
        public bool Expanded { get; set; }
        public TreeNodeCollection Nodes { get; private set; }

        /// <summary>The node's dotted path from the top: "0" for the first top node, "0.2" for its third child.</summary>
        public string GetNodeIndex()
        {
            string index = owner.IndexOf(this).ToString();
            return parent == null ? index : parent.GetNodeIndex() + "." + index;
        }
    }

    public class TreeNodeCollection : IEnumerable
    {
        private readonly List<TreeNode> items = new List<TreeNode>();
        private readonly TreeNode parent;

        internal TreeNodeCollection(TreeNode parent) { this.parent = parent; }

        public int Count { get { return items.Count; } }
        public TreeNode this[int index] { get { return items[index]; } }

        internal void Add(TreeNode node)
        {
            node.parent = parent;
            node.owner = this;
            items.Add(node);
        }

        public void Clear() { items.Clear(); }
        internal int IndexOf(TreeNode node) { return items.IndexOf(node); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class TreeView : WebControl, IPostBackEventHandler
    {
        public TreeView() : base(HtmlTextWriterTag.Div) { Nodes = new TreeNodeCollection(null); }

        public event SelectEventHandler SelectedIndexChange;

        public TreeNodeCollection Nodes { get; private set; }

        /// <summary>XML text of the nodes, or the path of a file that holds it.</summary>
        public string TreeNodeSrc { get; set; }

        /// <summary>The path of an XSLT file that turns TreeNodeSrc into TREENODES.</summary>
        public string TreeNodeXsltSrc { get; set; }

        public bool ShowToolTip { get; set; }

        /// <summary>Nodes above this depth show their children, whether or not they are Expanded.</summary>
        public int ExpandLevel
        {
            get { return (int)(ViewState["ExpandLevel"] ?? 0); }
            set { ViewState["ExpandLevel"] = value; }
        }

        public string SelectedNodeIndex
        {
            get { return (string)ViewState["SelectedNodeIndex"] ?? "0"; }
            set { ViewState["SelectedNodeIndex"] = value; }
        }

        public TreeNode GetNodeFromIndex(string index)
        {
            TreeNodeCollection nodes = Nodes;
            TreeNode node = null;
            foreach (string part in index.Split('.'))
            {
                node = nodes[int.Parse(part)];
                nodes = node.Nodes;
            }
            return node;
        }

        protected override void OnDataBinding(EventArgs e)
        {
            base.OnDataBinding(e);
            if (string.IsNullOrEmpty(TreeNodeSrc)) return;
            var source = new XmlDocument();
            if (TreeNodeSrc.TrimStart().StartsWith("<")) source.LoadXml(TreeNodeSrc);
            else source.Load(TreeNodeSrc);
            if (!string.IsNullOrEmpty(TreeNodeXsltSrc))
            {
                var xslt = new XslCompiledTransform();
                xslt.Load(TreeNodeXsltSrc);
                var output = new StringWriter();
                xslt.Transform(source, null, output);
                source = new XmlDocument();
                source.LoadXml(output.ToString());
            }
            Nodes.Clear();
            AddNodes(Nodes, source.DocumentElement);
        }

        private static void AddNodes(TreeNodeCollection nodes, XmlElement element)
        {
            foreach (XmlNode child in element.ChildNodes)
            {
                var e = child as XmlElement;
                if (e == null || !string.Equals(e.LocalName, "TreeNode", StringComparison.OrdinalIgnoreCase)) continue;
                var node = new TreeNode { Text = Attribute(e, "Text"), NodeData = Attribute(e, "NodeData") };
                node.Expanded = string.Equals(Attribute(e, "Expanded"), "true", StringComparison.OrdinalIgnoreCase);
                nodes.Add(node);
                AddNodes(node.Nodes, e);
            }
        }

        private static string Attribute(XmlElement e, string name)
        {
            foreach (XmlAttribute a in e.Attributes)
                if (string.Equals(a.LocalName, name, StringComparison.OrdinalIgnoreCase)) return a.Value;
            return null;
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            SelectedNodeIndex = eventArgument;
            if (SelectedIndexChange != null) SelectedIndexChange(this, new TreeViewSelectEventArgs(eventArgument));
        }

        protected override object SaveViewState()
        {
            return new Pair(base.SaveViewState(), SaveNodes(Nodes));
        }

        protected override void LoadViewState(object savedState)
        {
            var pair = (Pair)savedState;
            base.LoadViewState(pair.First);
            Nodes.Clear();
            LoadNodes(Nodes, (object[])pair.Second);
        }

        private static object[] SaveNodes(TreeNodeCollection nodes)
        {
            var saved = new object[nodes.Count];
            for (int i = 0; i < nodes.Count; i++)
                saved[i] = new Triplet(nodes[i].Text, new Pair(nodes[i].NodeData, nodes[i].Expanded), SaveNodes(nodes[i].Nodes));
            return saved;
        }

        private static void LoadNodes(TreeNodeCollection nodes, object[] saved)
        {
            foreach (Triplet t in saved)
            {
                var data = (Pair)t.Second;
                var node = new TreeNode { Text = (string)t.First, NodeData = (string)data.First, Expanded = (bool)data.Second };
                nodes.Add(node);
                LoadNodes(node.Nodes, (object[])t.Third);
            }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            RenderNodes(writer, Nodes, 0);
        }

        private void RenderNodes(HtmlTextWriter writer, TreeNodeCollection nodes, int depth)
        {
            writer.RenderBeginTag(HtmlTextWriterTag.Ul);
            foreach (TreeNode node in nodes)
            {
                string index = node.GetNodeIndex();
                writer.RenderBeginTag(HtmlTextWriterTag.Li);
                writer.AddAttribute(HtmlTextWriterAttribute.Href, Page.ClientScript.GetPostBackClientHyperlink(this, index));
                if (index == SelectedNodeIndex) writer.AddAttribute(HtmlTextWriterAttribute.Class, "selected");
                if (ShowToolTip) writer.AddAttribute(HtmlTextWriterAttribute.Title, node.Text ?? string.Empty);
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.WriteEncodedText(node.Text ?? string.Empty);
                writer.RenderEndTag();
                if (node.Nodes.Count > 0 && (node.Expanded || depth < ExpandLevel)) RenderNodes(writer, node.Nodes, depth + 1);
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }
    }
}
