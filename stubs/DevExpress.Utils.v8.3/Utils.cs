// Stand-in for DevExpress.Utils (DevExpress WinForms): formats, appearances, look-and-feel and
// menu items shared by the editors and grids.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum DefaultBoolean { True, False, Default }
    public enum WordWrap { Default, Wrap, NoWrap }

    /// <summary>How a value is turned into text: a format type and string.</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";
        public IFormatProvider Format { get; set; }
        public string GetDisplayText(object value)
        {
            if (value == null || value is DBNull) return "";
            if (FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString))
            {
                if (FormatString.Contains("{")) return string.Format(Format, FormatString, value);
                if (value is IFormattable f) return f.ToString(FormatString, Format);
            }
            return Convert.ToString(value, Format ?? System.Globalization.CultureInfo.CurrentCulture);
        }
        public void Assign(FormatInfo other) { FormatType = other.FormatType; FormatString = other.FormatString; Format = other.Format; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
    }

    /// <summary>Colours and font of a painted element.</summary>
    public class AppearanceObject
    {
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color ForeColor { get; set; }
        public Color BorderColor { get; set; }
        public Font Font { get; set; }
        public TextOptions TextOptions { get; } = new TextOptions();
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
        public void Assign(AppearanceObject other) { BackColor = other.BackColor; ForeColor = other.ForeColor; Font = other.Font; }
        public void Reset() { BackColor = ForeColor = BorderColor = Color.Empty; Font = null; }
        /// <summary>A copy of the style as an appearance of its own.</summary>
        public AppearanceObject ToAppearance() { var a = new AppearanceObject(); a.Assign(this); return a; }
        public void DrawString(Drawing.GraphicsCache cache, string text, Rectangle bounds)
            => TextRenderer.DrawText(cache.Graphics, text, Font ?? Control.DefaultFont, bounds, ForeColor.IsEmpty ? SystemColors.ControlText : ForeColor, TextFormatFlags.VerticalCenter);
        public void FillRectangle(Drawing.GraphicsCache cache, Rectangle bounds)
        { using (var b = new SolidBrush(BackColor.IsEmpty ? SystemColors.Window : BackColor)) cache.Graphics.FillRectangle(b, bounds); }
    }
    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
    }
    public class AppearanceObjectEx : AppearanceObject { }

    public class ToolTipController : System.ComponentModel.Component { }
    public class ImageCollection : System.ComponentModel.Component
    {
        public List<Image> Images { get; } = new List<Image>();
        public Size ImageSize { get; set; } = new Size(16, 16);
    }
}

namespace DevExpress.Utils.Drawing
{
    /// <summary>A graphics with cached brushes and pens, as custom draw events hand it out.</summary>
    public class GraphicsCache : IDisposable
    {
        public GraphicsCache(Graphics g) { Graphics = g; }
        public GraphicsCache(PaintEventArgs e) { Graphics = e.Graphics; }
        public Graphics Graphics { get; }
        public Brush GetSolidBrush(Color c) => new SolidBrush(c);
        public Pen GetPen(Color c) => new Pen(c);
        public void FillRectangle(Brush b, Rectangle r) => Graphics.FillRectangle(b, r);
        public void DrawString(string s, Font f, Brush b, Rectangle r, StringFormat sf) => Graphics.DrawString(s, f, b, r, sf);
        public void Dispose() { }
    }
    public enum ObjectState { Normal = 0, Hot = 1, Pressed = 2, Disabled = 4, Selected = 8 }
}

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        public DXMenuItem() { }
        public DXMenuItem(string caption) { Caption = caption; }
        public DXMenuItem(string caption, EventHandler click) { Caption = caption; Click += click; }
        public string Caption { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool BeginGroup { get; set; }
        public object Tag { get; set; }
        public Image Image { get; set; }
        public event EventHandler Click;
        public void PerformClick() => Click?.Invoke(this, EventArgs.Empty);
        internal virtual ToolStripItem ToToolStrip()
        {
            return new ToolStripMenuItem(Caption, Image, (s, e) => PerformClick()) { Enabled = Enabled, Visible = Visible, Tag = this };
        }
    }
    public class DXMenuCheckItem : DXMenuItem
    {
        public DXMenuCheckItem() { }
        public DXMenuCheckItem(string caption) : base(caption) { }
        public DXMenuCheckItem(string caption, bool check) : base(caption) { Checked = check; }
        public DXMenuCheckItem(string caption, bool check, Image image, EventHandler checkedChanged) : base(caption) { Checked = check; Image = image; CheckedChanged += checkedChanged; }
        private bool m_checked;
        public bool Checked { get => m_checked; set { if (m_checked == value) return; m_checked = value; CheckedChanged?.Invoke(this, EventArgs.Empty); } }
        public event EventHandler CheckedChanged;
    }
    public class DXMenuItemCollection : List<DXMenuItem> { }
    public class DXSubMenuItem : DXMenuItem { public DXMenuItemCollection Items { get; } = new DXMenuItemCollection(); public DXSubMenuItem() { } public DXSubMenuItem(string caption) : base(caption) { } }
    public class DXPopupMenu : DXSubMenuItem
    {
        /// <summary>Shows the items as a context menu at a point of a control.</summary>
        public void ShowPopup(Control control, Point point)
        {
            var m = new ContextMenuStrip();
            foreach (var i in Items) m.Items.Add(i.ToToolStrip());
            m.Show(control, point);
        }
    }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        public string SkinName { get; set; } = "Caramel";
        public LookAndFeelStyle Style { get; set; }
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public bool UseWindowsXPTheme { get; set; }
        public string ActiveSkinName => SkinName;
        public void SetSkinStyle(string skinName) { SkinName = skinName; StyleChanged?.Invoke(this, EventArgs.Empty); }
        public event EventHandler StyleChanged;
    }
    public class DefaultLookAndFeel : System.ComponentModel.Component { public UserLookAndFeel LookAndFeel => UserLookAndFeel.Default; }
}

namespace DevExpress.Skins
{
    public class SkinContainer { public string SkinName { get; set; } }
    public class SkinContainerCollection : List<SkinContainer> { }
    /// <summary>The skins there are to choose from (this stand-in draws them all alike).</summary>
    public class SkinManager
    {
        public static SkinManager Default { get; } = new SkinManager();
        public static void EnableFormSkins() { }
        public SkinContainerCollection Skins { get; } = new SkinContainerCollection
        { new SkinContainer { SkinName = "Caramel" }, new SkinContainer { SkinName = "Black" }, new SkinContainer { SkinName = "Blue" }, new SkinContainer { SkinName = "Office 2007 Blue" } };
    }
}
