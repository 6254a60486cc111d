// Stand-in for Syncfusion.Tools.Windows: tab controls as WinForms tab controls, the super tooltip
// (shows a ToolTipInfo's header and body through a WinForms ToolTip), the month calendar's selected
// dates, and a grid-bag layout that places a container's controls in cells by their constraints.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    public partial class TabControlAdv : TabControl, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public partial class TabPageAdv : TabPage
    {
        public TabPageAdv() { }
        public TabPageAdv(string text) : base(text) { }
        public Image Image { get; set; }
    }

    public partial class ToolTipInfo
    {
        public ToolTipInfo() { }
        public ToolTipText Header { get; } = new ToolTipText();
        public ToolTipText Body { get; } = new ToolTipText();
        public ToolTipText Footer { get; } = new ToolTipText();

        public override string ToString()
        {
            return string.Join(Environment.NewLine, new[] { Header.Text, Body.Text, Footer.Text }.Where(t => !string.IsNullOrEmpty(t)));
        }
    }

    public partial class ToolTipText
    {
        public string Text { get; set; }
        public Size Size { get; set; }
        public Image Image { get; set; }
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public bool Hidden { get; set; }
    }

    /// <summary>Shows a ToolTipInfo over each control it was given for.</summary>
    public partial class SuperToolTip : Component
    {
        readonly ToolTip tip = new ToolTip();
        readonly Dictionary<Control, ToolTipInfo> infos = new Dictionary<Control, ToolTipInfo>();

        public SuperToolTip() { }
        public SuperToolTip(Control owner) { }

        public void SetToolTip(Control control, ToolTipInfo info)
        {
            if (info == null) { infos.Remove(control); tip.SetToolTip(control, null); return; }
            infos[control] = info;
            tip.ToolTipTitle = "";
            tip.SetToolTip(control, info.ToString());
        }

        public ToolTipInfo GetToolTip(Control control) { ToolTipInfo i; return infos.TryGetValue(control, out i) ? i : null; }
        public void Hide() { foreach (var c in infos.Keys) tip.Hide(c); }
        protected override void Dispose(bool disposing) { if (disposing) tip.Dispose(); base.Dispose(disposing); }
    }

    public partial class MonthCalendarAdv : MonthCalendar, ISupportInitialize
    {
        public DateTime[] SelectedDates
        {
            get
            {
                var l = new List<DateTime>();
                for (var d = SelectionStart.Date; d <= SelectionEnd.Date; d = d.AddDays(1)) l.Add(d);
                return l.ToArray();
            }
            set
            {
                if (value == null || value.Length == 0) return;
                SetSelectionRange(value.Min(), value.Max());
            }
        }

        // the selected date: the start of the selection
        public DateTime Value
        {
            get { return SelectionStart; }
            set { SetDate(value); }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public enum AnchorTypes { Center, CenterRight, North, NorthEast, East, SouthEast, South, SouthWest, West, NorthWest, Left, Right, Top, Bottom, None }
    public enum FillType { None, Horizontal, Vertical, Both }

    public partial class Insets
    {
        public Insets() { }
        public Insets(int top, int left, int bottom, int right) { Top = top; Left = left; Bottom = bottom; Right = right; }
        public int Top { get; set; }
        public int Left { get; set; }
        public int Bottom { get; set; }
        public int Right { get; set; }
    }

    /// <summary>Where a control goes in a grid-bag layout.</summary>
    public partial class GridBagConstraints
    {
        public GridBagConstraints() { }

        public GridBagConstraints(int gridX, int gridY, int cellSpanX, int cellSpanY, double weightX, double weightY,
            AnchorTypes anchor, FillType fill)
            : this(gridX, gridY, cellSpanX, cellSpanY, weightX, weightY, anchor, fill, null, 0, 0, false) { }

        public GridBagConstraints(int gridX, int gridY, int cellSpanX, int cellSpanY, double weightX, double weightY,
            AnchorTypes anchor, FillType fill, Insets insets)
            : this(gridX, gridY, cellSpanX, cellSpanY, weightX, weightY, anchor, fill, insets, 0, 0, false) { }

        public GridBagConstraints(int gridX, int gridY, int cellSpanX, int cellSpanY, double weightX, double weightY,
            AnchorTypes anchor, FillType fill, Insets insets, int ipadX, int ipadY)
            : this(gridX, gridY, cellSpanX, cellSpanY, weightX, weightY, anchor, fill, insets, ipadX, ipadY, false) { }

        public GridBagConstraints(int gridX, int gridY, int cellSpanX, int cellSpanY, double weightX, double weightY,
            AnchorTypes anchor, FillType fill, Insets insets, int ipadX, int ipadY, bool isExcluded)
        {
            GridPosX = gridX; GridPosY = gridY; CellSpanX = cellSpanX; CellSpanY = cellSpanY; WeightX = weightX; WeightY = weightY;
            Anchor = anchor; Fill = fill; Insets = insets ?? new Insets(); IPadX = ipadX; IPadY = ipadY; IsExcluded = isExcluded;
        }

        public int GridPosX { get; set; }
        public int GridPosY { get; set; }
        public int CellSpanX { get; set; } = 1;
        public int CellSpanY { get; set; } = 1;
        public double WeightX { get; set; }
        public double WeightY { get; set; }
        public AnchorTypes Anchor { get; set; } = AnchorTypes.Center;
        public FillType Fill { get; set; }
        public Insets Insets { get; set; } = new Insets();
        public int IPadX { get; set; }
        public int IPadY { get; set; }
        public bool IsExcluded { get; set; }
    }

    /// <summary>Lays out a container's controls in rows and columns: each column and row as wide
    /// as its widest control, the room left shared by weight, each control filled or anchored in its cell.</summary>
    /// <summary>Base of the layout managers: lays out the controls of its container control.</summary>
    public abstract class LayoutManager : Component
    {
        public abstract Control ContainerControl { get; set; }
    }

    public partial class GridBagLayout : LayoutManager, ISupportInitialize
    {
        readonly Dictionary<Control, GridBagConstraints> constraints = new Dictionary<Control, GridBagConstraints>();
        readonly Dictionary<Control, Size> minimum = new Dictionary<Control, Size>();
        readonly Dictionary<Control, Size> preferred = new Dictionary<Control, Size>();
        Control container;

        public GridBagLayout() { }
        public GridBagLayout(IContainer components) { components?.Add(this); }
        public GridBagLayout(Control container) { ContainerControl = container; }

        public override Control ContainerControl
        {
            get { return container; }
            set
            {
                if (container != null) container.Layout -= OnLayout;
                container = value;
                if (container != null) container.Layout += OnLayout;
            }
        }

        public bool AutoLayout { get; set; } = true;

        void OnLayout(object sender, LayoutEventArgs e) { if (AutoLayout) DoLayout(); }

        public void SetConstraints(Control c, GridBagConstraints gbc) { constraints[c] = gbc; container?.PerformLayout(); }
        public GridBagConstraints GetConstraints(Control c) { GridBagConstraints g; return constraints.TryGetValue(c, out g) ? g : null; }

        public GridBagConstraints GetConstraintsRef(Control c)
        {
            GridBagConstraints g;
            if (!constraints.TryGetValue(c, out g)) constraints[c] = g = new GridBagConstraints();
            return g;
        }

        public void AddLayoutComponent(Control c, GridBagConstraints gbc) { SetConstraints(c, gbc); }
        public void RemoveLayoutComponent(Control c) { constraints.Remove(c); }
        public void SetMinimumSize(Control c, Size s) { minimum[c] = s; }
        public void SetPreferredSize(Control c, Size s) { preferred[c] = s; }

        Size Pref(Control c)
        {
            Size s;
            if (preferred.TryGetValue(c, out s)) return s;
            if (minimum.TryGetValue(c, out s)) return s;
            return c.Size;
        }

        IEnumerable<KeyValuePair<Control, GridBagConstraints>> Items() =>
            constraints.Where(kv => !kv.Value.IsExcluded && kv.Key.Visible && (container == null || kv.Key.Parent == container));

        void Measure(out int[] widths, out int[] heights, out double[] wx, out double[] wy)
        {
            var items = Items().ToList();
            int cols = items.Count == 0 ? 0 : items.Max(kv => kv.Value.GridPosX + Math.Max(1, kv.Value.CellSpanX));
            int rows = items.Count == 0 ? 0 : items.Max(kv => kv.Value.GridPosY + Math.Max(1, kv.Value.CellSpanY));
            widths = new int[cols]; heights = new int[rows]; wx = new double[cols]; wy = new double[rows];
            foreach (var kv in items)
            {
                var g = kv.Value; var s = Pref(kv.Key);
                int sx = Math.Max(1, g.CellSpanX), sy = Math.Max(1, g.CellSpanY);
                int w = (s.Width + g.IPadX + g.Insets.Left + g.Insets.Right) / sx;
                int h = (s.Height + g.IPadY + g.Insets.Top + g.Insets.Bottom) / sy;
                for (int i = 0; i < sx; i++) { widths[g.GridPosX + i] = Math.Max(widths[g.GridPosX + i], w); wx[g.GridPosX + i] = Math.Max(wx[g.GridPosX + i], g.WeightX / sx); }
                for (int i = 0; i < sy; i++) { heights[g.GridPosY + i] = Math.Max(heights[g.GridPosY + i], h); wy[g.GridPosY + i] = Math.Max(wy[g.GridPosY + i], g.WeightY / sy); }
            }
        }

        public Size PreferredLayoutSize(Control parent)
        {
            int[] w, h; double[] wx, wy;
            Measure(out w, out h, out wx, out wy);
            return new Size(w.Sum(), h.Sum());
        }

        public Size MinimumLayoutSize(Control parent) => PreferredLayoutSize(parent);
        /// <summary>The size the controls need, laid out in the layout's own container.</summary>
        public Size PreferredLayoutSize() => PreferredLayoutSize(container);

        static void Share(int[] sizes, double[] weights, int room)
        {
            double total = weights.Sum();
            if (room <= 0 || total <= 0) return;
            for (int i = 0; i < sizes.Length; i++) sizes[i] += (int)(room * weights[i] / total);
        }

        /// <summary>The controls the layout places (those given constraints).</summary>
        public IList<Control> LayoutControls => constraints.Keys.ToList();

        /// <summary>Lays the controls out in the container now.</summary>
        public void LayoutContainer() { DoLayout(); }

        void DoLayout()
        {
            if (container == null) return;
            int[] w, h; double[] wx, wy;
            Measure(out w, out h, out wx, out wy);
            var area = container.DisplayRectangle;
            Share(w, wx, area.Width - w.Sum());
            Share(h, wy, area.Height - h.Sum());
            foreach (var kv in Items().ToList())
            {
                var g = kv.Value;
                int x = area.X + w.Take(g.GridPosX).Sum(), y = area.Y + h.Take(g.GridPosY).Sum();
                int cw = w.Skip(g.GridPosX).Take(Math.Max(1, g.CellSpanX)).Sum() - g.Insets.Left - g.Insets.Right;
                int ch = h.Skip(g.GridPosY).Take(Math.Max(1, g.CellSpanY)).Sum() - g.Insets.Top - g.Insets.Bottom;
                x += g.Insets.Left; y += g.Insets.Top;
                var s = Pref(kv.Key);
                int pw = g.Fill == FillType.Horizontal || g.Fill == FillType.Both ? cw : Math.Min(cw, s.Width + g.IPadX);
                int ph = g.Fill == FillType.Vertical || g.Fill == FillType.Both ? ch : Math.Min(ch, s.Height + g.IPadY);
                int dx = cw - pw, dy = ch - ph;
                switch (g.Anchor)
                {
                    case AnchorTypes.West: case AnchorTypes.Left: case AnchorTypes.NorthWest: case AnchorTypes.SouthWest: dx = 0; break;
                    case AnchorTypes.East: case AnchorTypes.Right: case AnchorTypes.NorthEast: case AnchorTypes.SouthEast: break;
                    default: dx /= 2; break;
                }
                switch (g.Anchor)
                {
                    case AnchorTypes.North: case AnchorTypes.Top: case AnchorTypes.NorthWest: case AnchorTypes.NorthEast: dy = 0; break;
                    case AnchorTypes.South: case AnchorTypes.Bottom: case AnchorTypes.SouthWest: case AnchorTypes.SouthEast: break;
                    default: dy /= 2; break;
                }
                kv.Key.SetBounds(x + dx, y + dy, Math.Max(0, pw), Math.Max(0, ph));
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
