// Stand-in for DevExpress XtraNavBar: a navigation bar of groups of item links, shown as a
// list of captions; a click on a link raises the item's LinkClicked.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraNavBar
{
    public class NavBarItem : System.ComponentModel.Component
    {
        public NavBarItem() { }
        public NavBarItem(string caption) { Caption = caption; }
        public string Caption { get; set; } = "";
        public string Name { get; set; } = "";
        public string Hint { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
        public Image SmallImage { get; set; }
        public Image LargeImage { get; set; }
        public int SmallImageIndex { get; set; } = -1;
        public event NavBarLinkEventHandler LinkClicked;
        public event NavBarLinkEventHandler LinkPressed;
        internal void RaiseClicked(NavBarItemLink link) { LinkPressed?.Invoke(this, new NavBarLinkEventArgs(link)); LinkClicked?.Invoke(this, new NavBarLinkEventArgs(link)); }
    }
    public class NavBarItemLink
    {
        public NavBarItemLink(NavBarItem item) { Item = item; }
        public NavBarItem Item { get; }
        public NavBarGroup Group { get; internal set; }
        public string Caption => Item.Caption;
        public bool Visible => Item.Visible;
    }
    public class NavBarLinkEventArgs : EventArgs { public NavBarLinkEventArgs(NavBarItemLink link) { Link = link; } public NavBarItemLink Link { get; } }
    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);
    public class NavLinkCollection : Collection<NavBarItemLink>
    {
        private readonly NavBarGroup m_group;
        internal NavLinkCollection(NavBarGroup group) { m_group = group; }
        public NavBarItemLink Add(NavBarItem item) { var l = new NavBarItemLink(item); Add(l); return l; }
        public void AddRange(NavBarItemLink[] links) { foreach (var l in links) Add(l); }
        protected override void InsertItem(int index, NavBarItemLink item) { item.Group = m_group; base.InsertItem(index, item); }
    }
    public class NavBarGroup : System.ComponentModel.Component
    {
        public NavBarGroup() { ItemLinks = new NavLinkCollection(this); }
        public NavBarGroup(string caption) : this() { Caption = caption; }
        public string Caption { get; set; } = "";
        public string Name { get; set; } = "";
        public bool Expanded { get; set; } = true;
        public bool Visible { get; set; } = true;
        public NavLinkCollection ItemLinks { get; }
        public NavBarGroupStyle GroupStyle { get; set; }
        /// <summary>The index of the first link shown when the group is open (the links above it are scrolled out).</summary>
        public int TopVisibleLinkIndex { get; set; }
    }
    public enum NavBarGroupStyle { Default, SmallIconsText, LargeIconsText, SmallIconsList, LargeIconsList, ControlContainer }
    public class NavGroupCollection : Collection<NavBarGroup> { public void AddRange(NavBarGroup[] g) { foreach (var x in g) Add(x); } }
    public class NavItemCollection : Collection<NavBarItem> { public void AddRange(NavBarItem[] i) { foreach (var x in i) Add(x); } }
    public class NavBarViewInfoRegistrator { }

    /// <summary>Draws each group caption followed by its links' captions; click raises the link's item event, drag starts a NavBarItemLink drag.</summary>
    public class NavBarControl : Control, System.ComponentModel.ISupportInitialize
    {
        public NavBarControl() { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true); BackColor = SystemColors.Window; }
        public NavGroupCollection Groups { get; } = new NavGroupCollection();
        public NavItemCollection Items { get; } = new NavItemCollection();
        public NavBarGroup ActiveGroup { get; set; }
        public NavBarViewInfoRegistrator View { get; set; }
        public bool DragDropFlags { get; set; }
        public int LinkHeight => Font.Height + 6;
        public void BeginInit() { }
        public void EndInit() { }
        private System.Collections.Generic.IEnumerable<(object o, Rectangle r)> Layout()
        {
            int y = 0, h = LinkHeight;
            foreach (var g in Groups.Where(g => g.Visible))
            {
                yield return (g, new Rectangle(0, y, Width, h)); y += h;
                if (!g.Expanded) continue;
                foreach (var l in g.ItemLinks.Where(l => l.Visible).Skip(g.TopVisibleLinkIndex)) { yield return (l, new Rectangle(0, y, Width, h)); y += h; }
            }
        }
        public NavBarItemLink GetLinkAt(Point p) => Layout().Where(x => x.r.Contains(p)).Select(x => x.o).OfType<NavBarItemLink>().FirstOrDefault();
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (var (o, r) in Layout())
            {
                if (o is NavBarGroup g) { e.Graphics.FillRectangle(SystemBrushes.Control, r); TextRenderer.DrawText(e.Graphics, g.Caption, new Font(Font, FontStyle.Bold), r, SystemColors.ControlText, TextFormatFlags.VerticalCenter); }
                else if (o is NavBarItemLink l) TextRenderer.DrawText(e.Graphics, l.Caption, Font, new Rectangle(r.X + 12, r.Y, r.Width - 12, r.Height), l.Item.Enabled ? SystemColors.ControlText : SystemColors.GrayText, TextFormatFlags.VerticalCenter);
            }
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            var hit = Layout().FirstOrDefault(x => x.r.Contains(e.Location)).o;
            if (hit is NavBarGroup g) { g.Expanded = !g.Expanded; Invalidate(); }
            else if (hit is NavBarItemLink l && l.Item.Enabled) { l.Item.RaiseClicked(l); if (AllowDrop || DragDropFlags) DoDragDrop(l, DragDropEffects.Copy); }
        }
    }
}
namespace DevExpress.XtraNavBar.ViewInfo
{
    public class VSToolBoxViewInfoRegistrator : DevExpress.XtraNavBar.NavBarViewInfoRegistrator { }
}
