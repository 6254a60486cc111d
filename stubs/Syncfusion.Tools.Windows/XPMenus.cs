// Stand-in for Syncfusion.Tools.Windows (XP menus): bar items with a Click event, parent items
// holding items, and the popup menu, shown as a WinForms context menu whose entries click the
// bar items.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Collections;

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
    public partial class BarItem : Component
    {
        public BarItem() { }
        public BarItem(string text) { Text = text; }
        public BarItem(string text, EventHandler click) : this(text) { Click += click; }
        public string Text { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool Checked { get; set; }
        public object Tag { get; set; }
        public Image Image { get; set; }
        public event EventHandler Click;
        public void PerformClick() { Click?.Invoke(this, EventArgs.Empty); }

        internal virtual ToolStripItem ToMenuItem()
        {
            var mi = new ToolStripMenuItem(Text, Image) { Enabled = Enabled, Visible = Visible, Checked = Checked, Tag = this };
            mi.Click += (s, e) => PerformClick();
            return mi;
        }
    }

    /// <summary>A bar item holding bar items; Items is a snapshot list of them.</summary>
    public interface IBarItemContainer
    {
        System.Collections.IList Items { get; }
    }

    public partial class ParentBarItem : BarItem, IBarItemContainer
    {
        System.Collections.IList IBarItemContainer.Items => new System.Collections.ArrayList(Items);
        public ParentBarItem() { }
        public ParentBarItem(string text) : base(text) { }
        public BarItems Items { get; } = new BarItems();
        public VisualStyle Style { get; set; }
        public event EventHandler Popup;
        public event EventHandler BeforePopup;

        internal void OnPopup() { BeforePopup?.Invoke(this, EventArgs.Empty); Popup?.Invoke(this, EventArgs.Empty); }

        internal void Fill(ToolStripItemCollection target)
        {
            foreach (var item in Items) target.Add(item.ToMenuItem());
        }

        internal override ToolStripItem ToMenuItem()
        {
            var mi = (ToolStripMenuItem)base.ToMenuItem();
            mi.DropDownOpening += (s, e) => OnPopup();
            Fill(mi.DropDownItems);
            return mi;
        }
    }

    /// <summary>The bar items of a parent item; FindItem looks one up by its text.</summary>
    public class BarItems : ItemCollection<BarItem>
    {
        /// <summary>The first item from <paramref name="start"/> on (-1: from the first) whose text is <paramref name="text"/>, else null.</summary>
        public BarItem FindItem(string text, int start)
        {
            for (int i = Math.Max(start, 0); i < Count; i++)
                if (this[i].Text == text) return this[i];
            return null;
        }
    }

    public partial class PopupMenu : Component
    {
        ContextMenuStrip strip;

        public PopupMenu() { }
        public PopupMenu(IContainer container) { container?.Add(this); }
        /// <summary>Whether the popup is shown synchronously (kept; Show returns once the menu is up).</summary>
        public bool SynchronousPopup { get; set; } = true;
        public ParentBarItem ParentBarItem { get; set; } = new ParentBarItem();
        public event CancelMouseEventHandler BeforePopup;
        bool Cancelled(Point p)
        {
            var e = new CancelMouseEventArgs(new MouseEventArgs(MouseButtons.Right, 1, p.X, p.Y, 0));
            BeforePopup?.Invoke(this, e);
            return e.Cancel;
        }

        public void Show(Control control, Point location)
        {
            if (Cancelled(location)) return;
            ParentBarItem.OnPopup();
            strip?.Dispose();
            strip = new ContextMenuStrip();
            ParentBarItem.Fill(strip.Items);
            strip.Show(control, location);
        }

        public void Show(Point screenLocation)
        {
            if (Cancelled(screenLocation)) return;
            ParentBarItem.OnPopup();
            strip?.Dispose();
            strip = new ContextMenuStrip();
            ParentBarItem.Fill(strip.Items);
            strip.Show(screenLocation);
        }
    }

    public partial class PopupMenusManager
    {
        /// <summary>Shows the popup menu where the control is right-clicked (null: none).</summary>
        public void SetXPContextMenu(Control control, PopupMenu menu)
        {
            control.MouseUp -= ShowContextMenu;
            if (menu == null) menus.Remove(control); else { menus[control] = menu; control.MouseUp += ShowContextMenu; }
        }

        readonly System.Collections.Generic.Dictionary<Control, PopupMenu> menus = new System.Collections.Generic.Dictionary<Control, PopupMenu>();

        void ShowContextMenu(object sender, MouseEventArgs e)
        {
            PopupMenu menu;
            if (e.Button == MouseButtons.Right && menus.TryGetValue((Control)sender, out menu)) menu.Show((Control)sender, e.Location);
        }
    }
}
