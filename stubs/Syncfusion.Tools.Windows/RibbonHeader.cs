// Stand-in for Syncfusion.Tools.Windows: the ribbon members that 286's MainForm uses (header with its
// tabs, tab groups, quick-access items, the office menu's system panel, the ribbon form's help button
// and shortcuts), tool tips on tool strip items, the docking manager's style enums. Plain working
// members: the header shows each tab item's panel when the tab is clicked.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Collections;

namespace Syncfusion.Windows.Forms.Tools
{
    /// <summary>The ribbon's header: its tab items (main items) and its quick-access items.</summary>
    public class RibbonHeader
    {
        readonly RibbonControlAdv ribbon;
        internal RibbonHeader(RibbonControlAdv ribbon) { this.ribbon = ribbon; }

        public List<ToolStripTabItem> MainItems { get; } = new List<ToolStripTabItem>();
        public List<ToolStripItem> QuickItems { get; } = new List<ToolStripItem>();

        /// <summary>Adds a tab: its button goes on the ribbon, a click shows its panel.</summary>
        public void AddMainItem(ToolStripTabItem item)
        {
            if (MainItems.Contains(item)) return;
            MainItems.Add(item);
            ribbon.Items.Add(item);
            item.Click += (s, e) => ribbon.SelectedTab = item;
            if (ribbon.SelectedTab == null) ribbon.SelectedTab = item;
        }

        public void AddQuickItem(ToolStripItem item)
        {
            if (!QuickItems.Contains(item)) QuickItems.Add(item);
        }
    }

    /// <summary>The ribbon's tab groups, and which group each tab item belongs to.</summary>
    /// <summary>A list of the ribbon's items.</summary>
    public class ObservableList<T> : ItemCollection<T>
    {
    }

    public class ToolStripTabGroupCollection : ObservableList<ToolStripTabGroup>
    {
        readonly Dictionary<ToolStripTabItem, ToolStripTabGroup> groups = new Dictionary<ToolStripTabItem, ToolStripTabGroup>();

        public void SetTabGroup(ToolStripTabItem item, ToolStripTabGroup group)
        {
            if (group == null) groups.Remove(item); else groups[item] = group;
        }

        public ToolStripTabGroup GetTabGroup(ToolStripTabItem item)
        {
            ToolStripTabGroup g;
            return groups.TryGetValue(item, out g) ? g : null;
        }
    }

    public partial class RibbonControlAdv
    {
        RibbonHeader header;
        ToolStripTabItem selected;
        readonly HashSet<ToolStripItem> quickAccess = new HashSet<ToolStripItem>();

        public RibbonHeader Header => header ?? (header = new RibbonHeader(this));

        /// <summary>The tab whose panel is shown under the ribbon.</summary>
        public ToolStripTabItem SelectedTab
        {
            get { return selected; }
            set
            {
                selected = value;
                foreach (var tab in Header.MainItems)
                {
                    tab.Checked = tab == value;
                    tab.Panel.Visible = tab == value;
                    if (tab == value && tab.Panel.Parent == null && Parent != null)
                    {
                        tab.Panel.Dock = DockStyle.Top;
                        Parent.Controls.Add(tab.Panel);
                    }
                }
            }
        }

        /// <summary>Puts an item in (or takes it out of) the quick-access menu.</summary>
        public void SetUseInQuickAccessMenu(ToolStripItem item, bool use)
        {
            if (use) { quickAccess.Add(item); Header.AddQuickItem(item); }
            else { quickAccess.Remove(item); Header.QuickItems.Remove(item); }
        }

        public bool GetUseInQuickAccessMenu(ToolStripItem item) => quickAccess.Contains(item);
    }

    public partial class OfficeMenuValues
    {
        public MainPanelValues SystemPanel { get; } = new MainPanelValues();
    }

    public partial class RibbonForm
    {
        public enum ColorSchemeType { Silver, Blue, Black, Managed, Metro }

        readonly Dictionary<Keys, ToolStripItem> shortcuts = new Dictionary<Keys, ToolStripItem>();

        public ColorSchemeType ColorScheme { get; set; }
        public Image HelpButtonImage { get; set; }
        public string HelpButtonToolTip { get; set; }

        /// <summary>The key presses that click a tool strip item.</summary>
        public void SetShortcut(ToolStripItem item, Keys keys)
        {
            if (keys == Keys.None) { foreach (var k in shortcuts.Where(p => p.Value == item).Select(p => p.Key).ToList()) shortcuts.Remove(k); return; }
            shortcuts[keys] = item;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            ToolStripItem item;
            if (shortcuts.TryGetValue(keyData, out item) && item.Enabled) { item.PerformClick(); return true; }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }

    public partial class SuperToolTip
    {
        readonly Dictionary<ToolStripItem, ToolTipInfo> itemInfos = new Dictionary<ToolStripItem, ToolTipInfo>();

        /// <summary>A tool strip item shows the tip as its own tool tip text.</summary>
        public void SetToolTip(ToolStripItem item, ToolTipInfo info)
        {
            if (info == null) itemInfos.Remove(item); else itemInfos[item] = info;
            item.ToolTipText = info?.ToString();
        }

        public ToolTipInfo GetToolTip(ToolStripItem item) { ToolTipInfo i; return itemInfos.TryGetValue(item, out i) ? i : null; }
    }

    public partial class StatusStripEx
    {
        public new DockStyleEx Dock
        {
            get { return (DockStyleEx)base.Dock; }
            set { base.Dock = (DockStyle)value; }
        }
    }

    public partial class GroupBarItem
    {
        public Icon Icon { get; set; }
    }

    public partial class ToolStripGallery
    {
        public partial class GalleryItemCollection
        {
            /// <summary>Sorts the items, and lays the gallery's buttons out in the new order.</summary>
            public void Sort(System.Collections.IComparer comparer)
            {
                var sorted = this.OrderBy(i => i, Comparer<ToolStripGalleryItem>.Create((a, b) => comparer.Compare(a, b))).ToList();
                Items.Clear();
                foreach (var i in sorted) Items.Add(i);
                gallery.Control.Controls.Clear();
                foreach (var i in sorted) gallery.Add(i);
            }
        }
    }

    public partial class TabControlAdv
    {
        TabPageAdvCollection pages;

        /// <summary>The tab pages, each read as a TabPageAdv.</summary>
        public new TabPageAdvCollection TabPages => pages ?? (pages = new TabPageAdvCollection(this));
    }

    public class TabPageAdvCollection : TabControl.TabPageCollection
    {
        public TabPageAdvCollection(TabControl owner) : base(owner) { }
        public new TabPageAdv this[int index] => (TabPageAdv)base[index];

        /// <summary>Moves the page at one index to another place in the tab order.</summary>
        public void MoveTabPage(int from, int to)
        {
            var page = base[from];
            Remove(page);
            Insert(Math.Min(to, Count), page);
        }
    }

    public enum DockLabelAlignmentStyle { Default, Left, Right, Top, Bottom }
    public enum DockTabAlignmentStyle { Default, Left, Right, Top, Bottom }
    public enum DragProviderStyle { Default, Transparent, VS2005, VS2008 }
}

