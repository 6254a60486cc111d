// Stand-in for XPExplorerBar: a TaskPane (a scrollable WinForms control) stacks Expandos
// top to bottom; an Expando is a control with a title bar that collapses or expands it when
// clicked (raising StateChanged) and lays its Items out below the title. Theme DLLs are not
// read: UseCustomTheme keeps the pane's colours and UseClassicTheme restores the defaults.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace XPExplorerBar
{
    /// <summary>Colours of a task pane.</summary>
    public class TaskPaneInfo
    {
        public Color GradientStartColor { get; set; } = Color.FromArgb(123, 162, 231);
        public Color GradientEndColor { get; set; } = Color.FromArgb(99, 117, 214);
    }

    /// <summary>Colours of an expando.</summary>
    public class ExpandoInfo
    {
        public Color NormalBackColor { get; set; } = Color.FromArgb(214, 223, 247);
        public Color TitleGradientStartColor { get; set; } = Color.White;
        public Color TitleGradientEndColor { get; set; } = Color.FromArgb(199, 211, 247);
        public Color TitleForeColor { get; set; } = Color.FromArgb(33, 93, 198);
    }

    public class ExpandoEventArgs : EventArgs
    {
        public ExpandoEventArgs(Expando expando)
        {
            Expando = expando;
        }

        public Expando Expando { get; private set; }
        public bool Collapsed { get { return Expando != null && Expando.Collapsed; } }
    }

    public delegate void ExpandoEventHandler(object sender, ExpandoEventArgs e);

    /// <summary>A scrollable pane holding expandos one under the other.</summary>
    public class TaskPane : ScrollableControl, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        private const int Gap = 12;
        private readonly ExpandoCollection m_expandos;

        public TaskPane()
        {
            m_expandos = new ExpandoCollection(this);
            CustomSettings = new TaskPaneInfo();
            ExpandoDropIndicatorColor = Color.Red;
            AutoScroll = true;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ExpandoCollection Expandos { get { return m_expandos; } }

        public TaskPaneInfo CustomSettings { get; private set; }
        public Color GradientStartColor { get { return CustomSettings.GradientStartColor; } }
        public Color GradientEndColor { get { return CustomSettings.GradientEndColor; } }
        public bool AllowExpandoDragging { get; set; }
        public Color ExpandoDropIndicatorColor { get; set; }

        /// <summary>The theme DLL is not loaded by this stand-in: the pane keeps its colours.</summary>
        public void UseCustomTheme(string stylePath)
        {
            Invalidate();
        }

        public void UseClassicTheme()
        {
            CustomSettings = new TaskPaneInfo();
            Invalidate();
        }

        /// <summary>Puts the expandos one under the other in collection order.</summary>
        public void DoLayout()
        {
            int top = Gap + AutoScrollPosition.Y;
            int width = Math.Max(0, ClientSize.Width - 2 * Gap);
            foreach (Expando expando in m_expandos)
            {
                if (!expando.Visible)
                    continue;
                expando.Bounds = new Rectangle(Gap, top, width, expando.Height);
                top += expando.Height + Gap;
            }
            AutoScrollMinSize = new Size(0, top - AutoScrollPosition.Y);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            DoLayout();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (ClientRectangle.Width <= 0 || ClientRectangle.Height <= 0)
                return;
            using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, GradientStartColor, GradientEndColor, LinearGradientMode.Vertical))
                e.Graphics.FillRectangle(brush, ClientRectangle);
        }
    }

    /// <summary>The expandos of a task pane, kept in display order.</summary>
    public class ExpandoCollection : IEnumerable
    {
        private readonly TaskPane m_owner;
        private readonly List<Expando> m_list = new List<Expando>();

        internal ExpandoCollection(TaskPane owner)
        {
            m_owner = owner;
        }

        public int Count { get { return m_list.Count; } }
        public Expando this[int index] { get { return m_list[index]; } }

        public void Add(Expando expando)
        {
            if (expando == null || m_list.Contains(expando))
                return;
            m_list.Add(expando);
            expando.TaskPane = m_owner;
            m_owner.Controls.Add(expando);
            m_owner.PerformLayout();
        }

        public void AddRange(Expando[] expandos)
        {
            foreach (Expando expando in expandos)
                Add(expando);
        }

        public void Remove(Expando expando)
        {
            if (expando == null || !m_list.Remove(expando))
                return;
            expando.TaskPane = null;
            m_owner.Controls.Remove(expando);
            m_owner.PerformLayout();
        }

        public bool Contains(Expando expando) { return m_list.Contains(expando); }
        public int IndexOf(Expando expando) { return m_list.IndexOf(expando); }

        public void Move(Expando expando, int index)
        {
            if (!m_list.Remove(expando))
                return;
            m_list.Insert(Math.Max(0, Math.Min(index, m_list.Count)), expando);
            m_owner.PerformLayout();
        }

        public void MoveToTop(Expando expando) { Move(expando, 0); }
        public void MoveToBottom(Expando expando) { Move(expando, m_list.Count); }

        public IEnumerator GetEnumerator() { return m_list.GetEnumerator(); }
    }

    /// <summary>The controls shown inside an expando, in order.</summary>
    public class ItemCollection : IEnumerable
    {
        private readonly Expando m_owner;
        private readonly List<Control> m_list = new List<Control>();

        internal ItemCollection(Expando owner)
        {
            m_owner = owner;
        }

        public int Count { get { return m_list.Count; } }
        public Control this[int index] { get { return m_list[index]; } }

        public void Add(Control item)
        {
            if (item == null || m_list.Contains(item))
                return;
            m_list.Add(item);
            m_owner.Controls.Add(item);
            m_owner.DoLayout();
        }

        public void AddRange(Control[] items)
        {
            foreach (Control item in items)
                Add(item);
        }

        public void Remove(Control item)
        {
            if (m_list.Remove(item))
            {
                m_owner.Controls.Remove(item);
                m_owner.DoLayout();
            }
        }

        public void Clear()
        {
            foreach (Control item in m_list.ToArray())
                m_owner.Controls.Remove(item);
            m_list.Clear();
            m_owner.DoLayout();
        }

        public bool Contains(Control item) { return m_list.Contains(item); }
        public int IndexOf(Control item) { return m_list.IndexOf(item); }
        public IEnumerator GetEnumerator() { return m_list.GetEnumerator(); }
    }

    /// <summary>A collapsible group with a title bar and items below it.</summary>
    public class Expando : Control, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        private const int TitleHeight = 25;
        private const int ItemGap = 4;
        private readonly ItemCollection m_items;
        private bool m_collapsed;
        private int m_expandedHeight = 100;
        private bool m_autoLayout;
        private int m_updating;
        private Image m_titleBackImage;

        public Expando()
        {
            m_items = new ItemCollection(this);
            CustomSettings = new ExpandoInfo();
            CanCollapse = true;
            Padding = new Padding(12, 4, 12, 4);
            Height = m_expandedHeight;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }

        public event ExpandoEventHandler StateChanged;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ItemCollection Items { get { return m_items; } }

        public ExpandoInfo CustomSettings { get; private set; }
        public TaskPane TaskPane { get; internal set; }
        public bool Animate { get; set; }
        public bool CanCollapse { get; set; }

        /// <summary>The image behind the title bar: a blank one of the title's size.</summary>
        public Image TitleBackImage
        {
            get { return m_titleBackImage ?? (m_titleBackImage = new Bitmap(Math.Max(1, Width), TitleHeight)); }
            set { m_titleBackImage = value; Invalidate(); }
        }

        public int HeaderHeight { get { return Math.Max(TitleHeight, m_titleBackImage == null ? 0 : m_titleBackImage.Height); } }

        /// <summary>When set, items are stacked under the title at the expando's width and the
        /// expanded height follows them.</summary>
        public bool AutoLayout
        {
            get { return m_autoLayout; }
            set { m_autoLayout = value; DoLayout(); }
        }

        public int ExpandedHeight
        {
            get { return m_expandedHeight; }
            set
            {
                m_expandedHeight = Math.Max(HeaderHeight, value);
                if (!m_collapsed)
                    Height = m_expandedHeight;
            }
        }

        public bool Collapsed
        {
            get { return m_collapsed; }
            set
            {
                if (m_collapsed == value)
                    return;
                m_collapsed = value;
                foreach (Control item in m_items)
                    item.Visible = !value;
                Height = value ? HeaderHeight : m_expandedHeight;
                Invalidate();
                OnStateChanged(new ExpandoEventArgs(this));
            }
        }

        public void Collapse() { Collapsed = true; }
        public void Expand() { Collapsed = false; }

        public void BeginUpdate() { m_updating++; SuspendLayout(); }

        public void EndUpdate()
        {
            if (m_updating > 0)
                m_updating--;
            ResumeLayout(false);
            if (m_updating == 0)
                DoLayout();
        }

        /// <summary>The area below the title bar.</summary>
        public override Rectangle DisplayRectangle
        {
            get { return new Rectangle(0, HeaderHeight, Width, Math.Max(0, Height - HeaderHeight)); }
        }

        internal void DoLayout()
        {
            if (m_updating > 0 || !m_autoLayout)
                return;
            int top = HeaderHeight + Padding.Top;
            int width = Math.Max(0, Width - Padding.Horizontal);
            foreach (Control item in m_items)
            {
                if (!item.Visible && !m_collapsed)
                    continue;
                item.Bounds = new Rectangle(Padding.Left, top, width, item.Height);
                top += item.Height + ItemGap;
            }
            ExpandedHeight = top + Padding.Bottom;
        }

        protected virtual void OnStateChanged(ExpandoEventArgs e)
        {
            if (TaskPane != null)
                TaskPane.PerformLayout();
            ExpandoEventHandler handler = StateChanged;
            if (handler != null)
                handler(this, e);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (m_autoLayout && m_updating == 0)
            {
                foreach (Control item in m_items)
                    item.Width = Math.Max(0, Width - Padding.Horizontal);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left && CanCollapse && e.Y < HeaderHeight)
                Collapsed = !Collapsed;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle title = new Rectangle(0, 0, Width, HeaderHeight);
            using (SolidBrush back = new SolidBrush(CustomSettings.NormalBackColor))
                e.Graphics.FillRectangle(back, DisplayRectangle);
            if (title.Width > 0)
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(title, CustomSettings.TitleGradientStartColor, CustomSettings.TitleGradientEndColor, LinearGradientMode.Horizontal))
                    e.Graphics.FillRectangle(brush, title);
            }
            TextRenderer.DrawText(e.Graphics, Text, new Font(Font, FontStyle.Bold), new Rectangle(8, 0, Width - 32, HeaderHeight),
                CustomSettings.TitleForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            if (CanCollapse)
            {
                int x = Width - 18, y = HeaderHeight / 2;
                Point[] arrow = m_collapsed
                    ? new[] { new Point(x, y - 2), new Point(x + 8, y - 2), new Point(x + 4, y + 3) }
                    : new[] { new Point(x, y + 2), new Point(x + 8, y + 2), new Point(x + 4, y - 3) };
                using (SolidBrush glyph = new SolidBrush(CustomSettings.TitleForeColor))
                    e.Graphics.FillPolygon(glyph, arrow);
            }
        }
    }
}
