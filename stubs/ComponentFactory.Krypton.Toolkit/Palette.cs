// Stand-in for ComponentFactory.Krypton.Toolkit: the common state of a control's palette. The
// back colour and image, and the short text's font and colour, that the code sets are shown on
// the control (a colour that is not opaque is kept only).
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public partial class StateCommonValues : PaletteTripleRedirect
    {
        readonly Control owner;
        Color color1;

        public StateCommonValues() : this(null) { }

        public StateCommonValues(Control owner)
        {
            this.owner = owner;
            Back = new BackValues(owner);
            ShortText = new ShortTextValues(owner);
            Content = new ContentValues(owner);
        }

        public ShortTextValues ShortText { get; }
        public ContentValues Content { get; }

        public Color Color1
        {
            get { return color1; }
            set { color1 = value; BackValues.Apply(owner, value); }
        }
    }

    public partial class BackValues
    {
        readonly Control owner;
        Color color1;
        Image image;
        PaletteImageStyle imageStyle;

        public BackValues() : this(null) { }
        public BackValues(Control owner) { this.owner = owner; }

        internal static void Apply(Control owner, Color c)
        {
            if (owner != null && c.A == 255) owner.BackColor = c;
        }

        public Color Color1 { get { return color1; } set { color1 = value; Apply(owner, value); } }

        public Image Image
        {
            get { return image; }
            set { image = value; if (owner != null) owner.BackgroundImage = value; }
        }

        public PaletteImageStyle ImageStyle
        {
            get { return imageStyle; }
            set
            {
                imageStyle = value;
                if (owner == null) return;
                owner.BackgroundImageLayout = value == PaletteImageStyle.Stretch ? ImageLayout.Stretch
                    : value == PaletteImageStyle.CenterMiddle ? ImageLayout.Center : ImageLayout.None;
            }
        }
    }

    public partial class ContentValues
    {
        public ContentValues() : this(null) { }
        public ContentValues(Control owner) { ShortText = new ShortTextValues(owner); LongText = new LongTextValues(); }
        public ShortTextValues ShortText { get; }
        public LongTextValues LongText { get; }
    }

    public partial class ShortTextValues
    {
        readonly Control owner;
        Font font;
        Color color1;

        public ShortTextValues() : this(null) { }
        public PaletteRelativeAlign MultiLineH { get; set; }
        public PaletteRelativeAlign TextV { get; set; }
        public ShortTextValues(Control owner) { this.owner = owner; }

        public Font Font
        {
            get { return font; }
            set { font = value; if (owner != null && value != null) owner.Font = value; }
        }

        public Color Color1
        {
            get { return color1; }
            set { color1 = value; if (owner != null && value.A == 255) owner.ForeColor = value; }
        }
    }

    public partial class LongTextValues
    {
        public PaletteRelativeAlign TextH { get; set; }
        public PaletteRelativeAlign TextV { get; set; }
        public PaletteRelativeAlign MultiLineH { get; set; }
    }
}
