// Stand-in for Syncfusion.Tools.Windows: the group bar (a button a group; the chosen group's client
// control fills the rest, after GroupBarItemSelectionChanging lets it) and the tool strip gallery
// (a strip of image buttons that raises GalleryItemClicked with the item clicked).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Collections;

namespace Syncfusion.Windows.Forms.Tools
{
    public enum TextAlignment { Left, Center, Right }

    public partial class GroupBarItem : Component
    {
        internal Button Header;
        public GroupBarItem() { }
        public string Text { get; set; }
        public Image Image { get; set; }
        public Control Client { get; set; }
        public object Tag { get; set; }
        public bool Visible { get; set; } = true;
    }

    public partial class GroupBarItemSelectionChangingEventArgs : CancelEventArgs
    {
        public GroupBarItemSelectionChangingEventArgs(int oldSelected, int newSelected) { OldSelected = oldSelected; NewSelected = newSelected; }
        public int OldSelected { get; }
        public int NewSelected { get; }
    }

    public partial class GroupBar : Control, ISupportInitialize
    {
        int selected = -1;

        public GroupBar()
        {
            GroupBarItems = new GroupBarItemCollection(this);
            Size = new Size(200, 300);
        }

        public GroupBarItemCollection GroupBarItems { get; }
        public TextAlignment TextAlign { get; set; }
        public event GroupBarItemSelectionChangingEventHandler GroupBarItemSelectionChanging;
        public event EventHandler GroupBarItemSelected;

        public int SelectedItem
        {
            get { return selected; }
            set
            {
                if (value == selected || value < -1 || value >= GroupBarItems.Count) return;
                var e = new GroupBarItemSelectionChangingEventArgs(selected, value);
                GroupBarItemSelectionChanging?.Invoke(this, e);
                if (e.Cancel) return;
                selected = value;
                Arrange();
                GroupBarItemSelected?.Invoke(this, EventArgs.Empty);
            }
        }

        internal void Arrange()
        {
            SuspendLayout();
            Controls.Clear();
            if (selected < 0 && GroupBarItems.Count > 0) selected = 0;
            // headers above and including the selected one dock top, the rest bottom; the client fills
            for (int i = GroupBarItems.Count - 1; i >= 0; i--)
            {
                var item = GroupBarItems[i];
                if (!item.Visible) continue;
                if (item.Header == null)
                {
                    int index = i;
                    item.Header = new Button { Height = 26, FlatStyle = FlatStyle.Flat };
                    item.Header.Click += (s, e) => SelectedItem = GroupBarItems.IndexOf(item);
                }
                item.Header.Text = item.Text;
                item.Header.Image = item.Image;
                item.Header.ImageAlign = ContentAlignment.MiddleLeft;
                item.Header.TextAlign = TextAlign == TextAlignment.Center ? ContentAlignment.MiddleCenter : TextAlign == TextAlignment.Right ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
                item.Header.Dock = i <= selected ? DockStyle.Top : DockStyle.Bottom;
                if (i > selected) Controls.Add(item.Header);
            }
            if (selected >= 0 && GroupBarItems[selected].Client != null)
            {
                GroupBarItems[selected].Client.Dock = DockStyle.Fill;
                Controls.Add(GroupBarItems[selected].Client);
                GroupBarItems[selected].Client.BringToFront();
            }
            for (int i = selected; i >= 0; i--)
                if (GroupBarItems[i].Visible) { Controls.Add(GroupBarItems[i].Header); }
            ResumeLayout(true);
        }

        public void BeginInit() { }
        public void EndInit() { Arrange(); }

        public class GroupBarItemCollection : ItemCollection<GroupBarItem>
        {
            readonly GroupBar bar;
            internal GroupBarItemCollection(GroupBar bar) { this.bar = bar; }
            protected override void InsertItem(int index, GroupBarItem item) { base.InsertItem(index, item); bar.Arrange(); }
            protected override void RemoveItem(int index) { base.RemoveItem(index); bar.Arrange(); }
        }
    }

    public partial class ToolStripGalleryItem : Component
    {
        public ToolStripGalleryItem() { }
        public string Text { get; set; }
        public Image Image { get; set; }
        public object Tag { get; set; }
        public string ToolTipText { get; set; }
    }

    public partial class ToolStripGalleryItemEventArgs : EventArgs
    {
        public ToolStripGalleryItemEventArgs(ToolStripGalleryItem item) { GalleryItem = item; }
        public ToolStripGalleryItem GalleryItem { get; }
    }

    public partial class ToolStripGallery : ToolStripControlHost
    {
        public ToolStripGallery() : base(new FlowLayoutPanel { AutoSize = true, WrapContents = false }) { Items = new GalleryItemCollection(this); }
        public GalleryItemCollection Items { get; }
        public event ToolStripGalleryItemEventHandler GalleryItemClicked;

        internal void Add(ToolStripGalleryItem item)
        {
            var b = new Button { Text = item.Text, Image = item.Image, AutoSize = true, TextImageRelation = TextImageRelation.ImageAboveText };
            b.Click += (s, e) => GalleryItemClicked?.Invoke(this, new ToolStripGalleryItemEventArgs(item));
            Control.Controls.Add(b);
        }

        public partial class GalleryItemCollection : ItemCollection<ToolStripGalleryItem>
        {
            readonly ToolStripGallery gallery;
            internal GalleryItemCollection(ToolStripGallery g) { gallery = g; }
            protected override void InsertItem(int index, ToolStripGalleryItem item) { base.InsertItem(index, item); gallery.Add(item); }
        }
    }
}
