// Stand-in for ComponentFactory.Krypton.Toolkit: the Krypton controls as their nearest WinForms
// controls. Values.Text/Heading show as the control's text, check sets keep one button checked,
// headers paint their heading and description. Palettes and styles are stored, not drawn.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>The text and images of a Krypton control; Text and Heading are the owner's text.</summary>
    public partial class KryptonValues : HeaderValuesBase
    {
        readonly Control owner;
        string description, extraText;
        Image image;

        public KryptonValues(Control owner) { this.owner = owner; }

        public string Text { get { return owner.Text; } set { owner.Text = value; } }
        public override string Heading { get { return owner.Text; } set { owner.Text = value; } }
        public override string Description { get { return description; } set { description = value; owner.Invalidate(); } }
        public string ExtraText { get { return extraText; } set { extraText = value; owner.Invalidate(); } }

        public Image Image
        {
            get { return image; }
            set
            {
                image = value;
                var b = owner as ButtonBase;
                if (b != null) b.Image = value;
                var l = owner as Label;
                if (l != null) l.Image = value;
                owner.Invalidate();
            }
        }

        public Color ImageTransparentColor { get; set; }
        public ImageStatesValues ImageStates { get; } = new ImageStatesValues();
    }

    public partial class ImageStatesValues
    {
    }

    public partial class KryptonButton : Button, ISupportInitialize
    {
        public KryptonButton() { Values = new KryptonValues(this); StateCommon = new StateCommonValues(this); }
        public KryptonValues Values { get; }
        public StateCommonValues StateCommon { get; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A button that stays pressed: a check box drawn as a button.</summary>
    public partial class KryptonCheckButton : CheckBox
    {
        public KryptonCheckButton()
        {
            Appearance = Appearance.Button;
            TextAlign = ContentAlignment.MiddleCenter;
            Values = new KryptonValues(this);
            StateCommon = new StateCommonValues(this);
        }

        public KryptonValues Values { get; }
        public StateCommonValues StateCommon { get; }

        /// <summary>Clicks the button as the user would: it toggles and raises Click.</summary>
        public void PerformClick() { if (CanSelect) OnClick(EventArgs.Empty); }
    }

    public partial class KryptonDropButton : Button
    {
        public KryptonDropButton() { Values = new KryptonValues(this); }
        public KryptonValues Values { get; }
        public KryptonContextMenu KryptonContextMenu { get; set; }
        public event EventHandler<ContextPositionMenuArgs> DropDown;

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            var args = new ContextPositionMenuArgs(KryptonContextMenu);
            DropDown?.Invoke(this, args);
            if (!args.Cancel && KryptonContextMenu != null)
                KryptonContextMenu.Show(this, new Point(0, Height));
        }
    }

    public class ContextPositionMenuArgs : CancelEventArgs
    {
        public ContextPositionMenuArgs(KryptonContextMenu menu) { KryptonContextMenu = menu; }
        public KryptonContextMenu KryptonContextMenu { get; }
    }

    public partial class KryptonLabel : Label, ISupportInitialize
    {
        public KryptonLabel() { AutoSize = true; Values = new KryptonValues(this); StateCommon = new StateCommonValues(this); }
        public KryptonValues Values { get; }
        public StateCommonValues StateCommon { get; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public partial class KryptonRadioButton : RadioButton
    {
        public KryptonRadioButton() { Values = new KryptonValues(this); StateCommon = new StateCommonValues(this); }
        public KryptonValues Values { get; }
        public StateCommonValues StateCommon { get; }
    }

    public partial class KryptonCheckBox : CheckBox
    {
        public KryptonCheckBox() { Values = new KryptonValues(this); StateCommon = new StateCommonValues(this); }
        public KryptonValues Values { get; }
        public StateCommonValues StateCommon { get; }
    }

    public partial class KryptonPanel : Panel, ISupportInitialize
    {
        public KryptonPanel() { StateCommon = new StateCommonValues(this); }
        public StateCommonValues StateCommon { get; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public partial class KryptonGroupPanel : Panel, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A heading bar: paints its image, heading and description.</summary>
    public partial class KryptonHeader : Control, ISupportInitialize
    {
        public KryptonHeader()
        {
            Values = new KryptonValues(this);
            StateCommon = new StateCommonValues(this);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            Size = new Size(200, 31);
        }

        public KryptonValues Values { get; }
        public StateCommonValues StateCommon { get; }
        public HeaderStyle HeaderStyle { get; set; }
        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            KryptonPaint.Header(e.Graphics, ClientRectangle, Font, ForeColor, Values);
        }
    }

    internal static class KryptonPaint
    {
        public static void Header(Graphics g, Rectangle r, Font font, Color fore, KryptonValues v)
        {
            int x = r.X + 4;
            if (v.Image != null)
            {
                g.DrawImage(v.Image, x, r.Y + Math.Max(0, (r.Height - v.Image.Height) / 2));
                x += v.Image.Width + 4;
            }
            using (var bold = new Font(font, FontStyle.Bold))
            {
                var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis;
                var hs = TextRenderer.MeasureText(g, v.Heading ?? "", bold);
                TextRenderer.DrawText(g, v.Heading ?? "", bold, new Rectangle(x, r.Y, Math.Max(0, r.Right - x), r.Height), fore, flags);
                if (!string.IsNullOrEmpty(v.Description))
                    TextRenderer.DrawText(g, v.Description, font, new Rectangle(x + hs.Width + 8, r.Y, Math.Max(0, r.Right - x - hs.Width - 8), r.Height), fore, flags);
            }
        }
    }

    /// <summary>The base of the Krypton controls that draw through a palette: the palette and its mode are kept.</summary>
    public class VisualControl : Control
    {
        public KryptonPalette Palette { get; set; }
        public PaletteMode PaletteMode { get; set; }
    }

    /// <summary>A group with a heading bar above its Panel, which holds the child controls.</summary>
    public partial class KryptonHeaderGroup : VisualControl, ISupportInitialize
    {
        readonly KryptonHeader primary = new KryptonHeader { Dock = DockStyle.Top };
        readonly KryptonHeader secondary = new KryptonHeader { Dock = DockStyle.Bottom, Visible = false };

        public KryptonHeaderGroup()
        {
            Panel = new KryptonGroupPanel { Dock = DockStyle.Fill };
            Controls.Add(Panel);
            Controls.Add(primary);
            Controls.Add(secondary);
            Size = new Size(200, 100);
        }

        public KryptonGroupPanel Panel { get; }
        public KryptonValues ValuesPrimary => primary.Values;
        public KryptonValues ValuesSecondary => secondary.Values;
        public bool HeaderVisiblePrimary { get { return primary.Visible; } set { primary.Visible = value; } }
        public bool HeaderVisibleSecondary { get { return secondary.Visible; } set { secondary.Visible = value; } }
        public ItemCollection<ButtonSpecHeaderGroup> ButtonSpecs { get; } = new ItemCollection<ButtonSpecHeaderGroup>();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public partial class KryptonGroup : VisualControl, ISupportInitialize
    {
        public KryptonGroup()
        {
            Panel = new KryptonGroupPanel { Dock = DockStyle.Fill };
            Controls.Add(Panel);
        }

        public KryptonGroupPanel Panel { get; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public partial class KryptonBorderEdge : Control
    {
    }

    public partial class KryptonForm : Form
    {
    }

    /// <summary>A button on a header group's bar.</summary>
    public partial class ButtonSpecHeaderGroup : Component
    {
        public string Text { get; set; }
        public string ToolTipTitle { get; set; }
        public PaletteButtonStyle Style { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
        public event EventHandler Click;
        public void PerformClick() { Click?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>Keeps one of its check buttons checked and tells when that one changes.</summary>
    public partial class KryptonCheckSet : Component, ISupportInitialize
    {
        KryptonCheckButton checkedButton;

        public KryptonCheckSet() { CheckButtons = new CheckButtonCollection(this); }
        public KryptonCheckSet(IContainer container) : this() { container?.Add(this); }

        public CheckButtonCollection CheckButtons { get; }
        public event EventHandler CheckedButtonChanged;

        public KryptonCheckButton CheckedButton
        {
            get { return checkedButton; }
            set
            {
                if (checkedButton == value) return;
                checkedButton = value;
                foreach (var b in CheckButtons) b.Checked = b == value;
                CheckedButtonChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal void OnButtonChecked(KryptonCheckButton b)
        {
            if (b.Checked) CheckedButton = b;
            else if (b == checkedButton && AllowUncheck) CheckedButton = null;
            else if (b == checkedButton) b.Checked = true;
        }

        public bool AllowUncheck { get; set; }
        public void BeginInit() { }
        public void EndInit() { }

        public class CheckButtonCollection : ItemCollection<KryptonCheckButton>
        {
            readonly KryptonCheckSet set;
            internal CheckButtonCollection(KryptonCheckSet set) { this.set = set; }

            protected override void InsertItem(int index, KryptonCheckButton item)
            {
                base.InsertItem(index, item);
                item.CheckedChanged += Changed;
                if (item.Checked) set.CheckedButton = item;
            }

            protected override void RemoveItem(int index)
            {
                this[index].CheckedChanged -= Changed;
                base.RemoveItem(index);
            }

            void Changed(object sender, EventArgs e) { set.OnButtonChecked((KryptonCheckButton)sender); }
        }
    }

    public partial class KryptonPalette : Component
    {
        public KryptonPalette() { }
        public KryptonPalette(IContainer container) { container?.Add(this); }
    }

    public partial class KryptonManager : Component
    {
        public KryptonManager() { }
        public KryptonManager(IContainer container) { container?.Add(this); }
        public static IPalette CurrentGlobalPalette { get; } = new PaletteDefault();
    }

    public interface IPalette
    {
        Color GetBackColor1(PaletteBackStyle style, PaletteState state);
        Color GetContentShortTextColor1(PaletteContentStyle style, PaletteState state);
        Font GetContentShortTextFont(PaletteContentStyle style, PaletteState state);
    }

    /// <summary>The system colours and fonts, for every style and state.</summary>
    public class PaletteDefault : IPalette
    {
        public Color GetBackColor1(PaletteBackStyle style, PaletteState state) => SystemColors.Control;
        public Color GetContentShortTextColor1(PaletteContentStyle style, PaletteState state) =>
            state == PaletteState.Disabled ? SystemColors.GrayText : SystemColors.ControlText;
        public Font GetContentShortTextFont(PaletteContentStyle style, PaletteState state) => SystemFonts.DefaultFont;
    }

    public enum PaletteState { Disabled, Normal, Tracking, Pressed, CheckedNormal, CheckedTracking, CheckedPressed }
    public enum PaletteContentStyle { HeaderPrimary, HeaderSecondary, ButtonStandalone, LabelNormalControl }

    /// <summary>A context menu of Krypton items, shown as a WinForms context menu.</summary>
    public class KryptonContextMenu : Component
    {
        public ItemCollection<KryptonContextMenuItemBase> Items { get; } = new ItemCollection<KryptonContextMenuItemBase>();

        public void Show(Control control, Point at)
        {
            var strip = new ContextMenuStrip();
            foreach (var i in Items) i.AddTo(strip.Items);
            strip.Show(control, at);
        }
    }

    public abstract class KryptonContextMenuItemBase : Component
    {
        public object Tag { get; set; }
        internal abstract void AddTo(ToolStripItemCollection items);
    }

    public class KryptonContextMenuItems : KryptonContextMenuItemBase
    {
        public KryptonContextMenuItems() { }
        public KryptonContextMenuItems(KryptonContextMenuItemBase[] items) { Items.AddRange(items); }
        public ItemCollection<KryptonContextMenuItemBase> Items { get; } = new ItemCollection<KryptonContextMenuItemBase>();

        internal override void AddTo(ToolStripItemCollection items)
        {
            if (items.Count > 0) items.Add(new ToolStripSeparator());
            foreach (var i in Items) i.AddTo(items);
        }
    }

    public class KryptonContextMenuHeading : KryptonContextMenuItemBase
    {
        public KryptonContextMenuHeading() { }
        public KryptonContextMenuHeading(string text) { Text = text; }
        public string Text { get; set; }
        public string ExtraText { get; set; }
        internal override void AddTo(ToolStripItemCollection items) { items.Add(new ToolStripLabel(Text) { Font = new Font(SystemFonts.MenuFont, FontStyle.Bold) }); }
    }

    public class KryptonContextMenuItem : KryptonContextMenuItemBase
    {
        public KryptonContextMenuItem() { }
        public KryptonContextMenuItem(string text) { Text = text; }
        public string Text { get; set; }
        public Image Image { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Checked { get; set; }
        public ItemCollection<KryptonContextMenuItemBase> Items { get; } = new ItemCollection<KryptonContextMenuItemBase>();
        public event EventHandler Click;

        public void PerformClick() { Click?.Invoke(this, EventArgs.Empty); }

        internal override void AddTo(ToolStripItemCollection items)
        {
            var mi = new ToolStripMenuItem(Text, Image) { Enabled = Enabled, Checked = Checked };
            mi.Click += (s, e) => PerformClick();
            foreach (var i in Items) i.AddTo(mi.DropDownItems);
            items.Add(mi);
        }
    }
}
