// Stand-in for Syncfusion.Tools.Windows: tab renderers (a tab control draws its tabs through
// DrawItem with DrawTabEventArgs when the code asks to), and the tabbed MDI manager, which shows
// one tab a MDI child of the form it is attached to and activates the child whose tab is chosen.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    public interface ITabControl { }
    public interface ITabPanelRenderer { }

    public class DrawTabEventArgs : EventArgs
    {
        public DrawTabEventArgs(Graphics g, Rectangle bounds, int index, DrawItemState state, Font font, Color backColor, Color foreColor)
        {
            Graphics = g; Bounds = bounds; Index = index; State = state; Font = font; BackColor = backColor; ForeColor = foreColor;
        }
        public Graphics Graphics { get; }
        public Rectangle Bounds { get; }
        public int Index { get; }
        public DrawItemState State { get; }
        public Font Font { get; }
        public Color BackColor { get; }
        public Color ForeColor { get; }

        public void DrawBackground() { using (var b = new SolidBrush(BackColor)) Graphics.FillRectangle(b, Bounds); }
        public void DrawInterior() { }
        public void DrawBorders() { }
    }

    public delegate void DrawTabEventHandler(object sender, DrawTabEventArgs e);

    public static class TabRendererFactory
    {
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        public static void RegisterTabType(string name, Type rendererType, object propertyExtender) { types[name] = rendererType; }
        public static Type GetTabType(string name) { Type t; return types.TryGetValue(name, out t) ? t : null; }
    }

    public partial class TabRendererBase
    {
        public TabRendererBase(ITabControl parent, ITabPanelRenderer panelRenderer) { Parent = parent; PanelRenderer = panelRenderer; }
        public ITabControl Parent { get; }
        public ITabPanelRenderer PanelRenderer { get; }
        public static string TabStyleName => "Default";
        public static object TabPanelPropertyExtender => null;

        protected virtual void DrawBackground(DrawTabEventArgs drawItemInfo) { drawItemInfo.DrawBackground(); }

        protected virtual GraphicsPath GetBorderPathFromBounds(RectangleF r)
        {
            var p = new GraphicsPath();
            p.AddRectangle(r);
            return p;
        }
    }

    public partial class TabRendererOffice2007 : TabRendererBase
    {
        public TabRendererOffice2007(ITabControl parent, ITabPanelRenderer panelRenderer) : base(parent, panelRenderer) { }
        public new static string TabStyleName => "Office2007";
    }

    public partial class TabRendererMetro : TabRendererBase
    {
        public TabRendererMetro(ITabControl parent, ITabPanelRenderer panelRenderer) : base(parent, panelRenderer) { }
        public new static string TabStyleName => "Metro";
    }

    public partial class TabControlAdv : ITabControl
    {
        DrawTabEventHandler drawItem;

        /// <summary>Tabs are drawn by the handlers once one is added.</summary>
        public new event DrawTabEventHandler DrawItem
        {
            add { drawItem += value; DrawMode = TabDrawMode.OwnerDrawFixed; }
            remove { drawItem -= value; }
        }

        public int TabGap { get; set; }
        public Color InactiveTabColor { get; set; }
        public Color TabPanelBackColor { get; set; }
        public Type TabStyle { get; set; }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            if (drawItem == null) return;
            var args = new DrawTabEventArgs(e.Graphics, e.Bounds, e.Index, e.State, e.Font, BackColor, ForeColor);
            drawItem(this, args);
            if (e.Index >= 0 && e.Index < TabPages.Count)
                TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, e.Font, e.Bounds, ForeColor);
        }
    }

    /// <summary>The strip of MDI tabs above the children.</summary>
    public partial class TabHost : Panel
    {
        public TabHost()
        {
            MDITabPanel = new TabControlAdv { Dock = DockStyle.Fill };
            Controls.Add(MDITabPanel);
            Dock = DockStyle.Top;
            Height = 24;
        }
        public TabControlAdv MDITabPanel { get; }
    }

    public class TabbedMDITabControlEventArgs : EventArgs
    {
        public TabbedMDITabControlEventArgs(TabControlAdv tabControl) { TabControl = tabControl; }
        public TabControlAdv TabControl { get; }
    }

    public delegate void TabbedMDITabControlEventHandler(object sender, TabbedMDITabControlEventArgs args);

    public partial class TabbedMDIManager : Component
    {
        Form container;
        TabHost host;
        bool syncing;

        public TabbedMDIManager() { }
        public TabbedMDIManager(IContainer c) { c?.Add(this); }

        public event TabbedMDITabControlEventHandler TabControlAdded;
        public event TabbedMDITabControlEventHandler TabControlRemoved;
        public event DropDownPopupEventHandler BeforeDropDownPopup;

        public Form AttachedTo { get { return container; } set { AttachToMdiContainer(value); } }
        public Type TabStyle { get; set; }
        public bool DropDownButtonVisible { get; set; }
        public bool CloseOnMiddleButtonClick { get; set; }
        public bool ShowCloseButton { get; set; }
        public bool ShowCloseButtonForActiveTabOnly { get; set; }
        public bool UseIconsInTabs { get; set; }
        public Size ImageSize { get; set; }
        public Color CloseButtonBackColor { get; set; }
        public XPMenus.ParentBarItem ContextMenuItem { get; set; } = new XPMenus.ParentBarItem();
        public TabHost[] TabGroupHosts => host == null ? new TabHost[0] : new[] { host };
        public Form[] MdiChildren => container?.MdiChildren ?? new Form[0];

        public void AttachToMdiContainer(Form form)
        {
            if (form == container) return;
            container = form;
            if (form == null) return;
            host = new TabHost();
            host.MDITabPanel.SelectedIndexChanged += (s, e) =>
            {
                if (syncing) return;
                var f = host.MDITabPanel.SelectedTab?.Tag as Form;
                f?.Activate();
            };
            form.Controls.Add(host);
            form.MdiChildActivate += (s, e) => Sync();
            TabControlAdded?.Invoke(this, new TabbedMDITabControlEventArgs(host.MDITabPanel));
        }

        void Sync()
        {
            syncing = true;
            try
            {
                var tabs = host.MDITabPanel.TabPages;
                foreach (var page in tabs.Cast<TabPage>().Where(p => !container.MdiChildren.Contains(p.Tag)).ToList()) tabs.Remove(page);
                foreach (var f in container.MdiChildren)
                {
                    var page = tabs.Cast<TabPage>().FirstOrDefault(p => p.Tag == f);
                    if (page == null) { page = new TabPageAdv(f.Text) { Tag = f }; tabs.Add(page); }
                    else page.Text = f.Text;
                }
                var active = tabs.Cast<TabPage>().FirstOrDefault(p => p.Tag == container.ActiveMdiChild);
                if (active != null) ((TabControl)host.MDITabPanel).SelectedTab = active;
            }
            finally { syncing = false; }
        }

        public void ShowCloseButtonForForm(Form form, bool show) { }
        public void BeginUpdateMDIChild() { }
        public void EndUpdateMDIChildAsync() { }
        /// <summary>Holds the tab strip's updates while the child form is changed.</summary>
        public void BeginUpdateMDIChild(Form child) { host?.SuspendLayout(); }
        /// <summary>Shows the changed child's tab again.</summary>
        public void EndUpdateMDIChildAsync(Form child) { host?.ResumeLayout(); if (container != null) Sync(); }
        public void DetachFromMdiContainer(Form form, bool invalidate) { container = null; }
    }

    [Flags] public enum TreeViewDropPositions { None = 0, AboveNode = 1, BelowNode = 2, OnNode = 4, All = 7 }
    public enum NodePositions { First, Last, Next, Previous, Child }

    public class QueryAllowedPositionsEventArgs : EventArgs
    {
        public QueryAllowedPositionsEventArgs(TreeNodeAdv node) { HighlightNode = node; }
        public TreeNodeAdv HighlightNode { get; }
        public TreeViewDropPositions AllowedPositions { get; set; } = TreeViewDropPositions.All;
        public bool ShowSelectionHighlight { get; set; } = true;
    }
    public delegate void QueryAllowedPositionsEventHandler(object sender, QueryAllowedPositionsEventArgs e);

    public class QueryDragInsertInfoEventArgs : EventArgs
    {
        public QueryDragInsertInfoEventArgs(TreeNodeAdv node, TreeViewDropPositions position) { HighlightNode = node; DropPosition = position; }
        public TreeNodeAdv HighlightNode { get; }
        public TreeViewDropPositions DropPosition { get; }
        public Color DragInsertColor { get; set; } = SystemColors.Highlight;
    }
    public delegate void QueryDragInsertInfoEventHandler(object sender, QueryDragInsertInfoEventArgs e);

    /// <summary>Tracks the node under a drag: where a drop would go (above, on or below it, as the
    /// handlers allow) and marks that place on the tree.</summary>
    public partial class TreeViewAdvDragHighlightTracker
    {
        public TreeViewAdvDragHighlightTracker(TreeViewAdv tree) { Tree = tree; }
        public TreeViewAdv Tree { get; }
        public TreeNodeAdv HighlightNode { get; private set; }
        public TreeViewDropPositions DropPosition { get; private set; }
        /// <summary>How near (pixels) to a node's top or bottom edge a point drops above or below it.</summary>
        public int EdgeSensitivityOnTop { get; set; } = 4;
        public event QueryAllowedPositionsEventHandler QueryAllowedPositionsForNode;
        public event QueryDragInsertInfoEventHandler QueryDragInsertInfo;

        public void SetHighlightNode(TreeNodeAdv node, Point treePoint)
        {
            HighlightNode = node; DropPosition = TreeViewDropPositions.None;
            Tree.Invalidate();
            if (node == null) return;
            var q = new QueryAllowedPositionsEventArgs(node);
            QueryAllowedPositionsForNode?.Invoke(this, q);
            var b = node.Bounds;
            var wanted = treePoint.Y < b.Top + EdgeSensitivityOnTop ? TreeViewDropPositions.AboveNode
                : treePoint.Y >= b.Bottom - EdgeSensitivityOnTop ? TreeViewDropPositions.BelowNode : TreeViewDropPositions.OnNode;
            if ((q.AllowedPositions & wanted) == 0)
                wanted = (q.AllowedPositions & TreeViewDropPositions.OnNode) != 0 ? TreeViewDropPositions.OnNode
                    : treePoint.Y < b.Top + b.Height / 2 && (q.AllowedPositions & TreeViewDropPositions.AboveNode) != 0 ? TreeViewDropPositions.AboveNode
                    : q.AllowedPositions & TreeViewDropPositions.BelowNode;
            DropPosition = wanted;
            if (wanted == TreeViewDropPositions.None) return;
            var info = new QueryDragInsertInfoEventArgs(node, wanted);
            QueryDragInsertInfo?.Invoke(this, info);
            Tree.Update();
            using (var g = Tree.CreateGraphics())
            using (var pen = new Pen(info.DragInsertColor, 2))
            {
                if (wanted == TreeViewDropPositions.OnNode) { if (q.ShowSelectionHighlight) g.DrawRectangle(pen, b); }
                else { int y = wanted == TreeViewDropPositions.AboveNode ? b.Top : b.Bottom; g.DrawLine(pen, b.Left, y, b.Right, y); }
            }
        }

        public void ClearHighlightNode() { HighlightNode = null; DropPosition = TreeViewDropPositions.None; Tree.Invalidate(); }
    }
}
