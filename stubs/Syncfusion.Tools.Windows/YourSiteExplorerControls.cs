// Stand-in for Syncfusion.Tools.Windows: the look of the currency and percent text boxes and of the
// spin control under them, as 286's NumericUpDownCurrencyControl, NumericUpDownPercentControl and
// their pages set it. Stored only; the boxes draw as plain text boxes.
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    public partial class CurrencyTextBox
    {
        public string AlternateNullString { get; set; }
        public Color BackGroundColor { get; set; }
        public Border3DStyle Border3DStyle { get; set; }
        public Border3DSide BorderSides { get; set; }
        public Color BorderColor { get; set; }
        public Color Metrocolor { get; set; }
        public SpecialCultureValues SpecialCultureValue { get; set; }
        public bool ThemesEnabled { get; set; }
    }

    public partial class NumericUpDownExt
    {
        public Syncfusion.Windows.Forms.VisualStyle VisualStyle { get; set; }
    }

    public partial class PercentTextBox
    {
        public Color BackGroundColor { get; set; }
        public Border3DStyle Border3DStyle { get; set; }
        public Border3DSide BorderSides { get; set; }
        public Color Metrocolor { get; set; }
        public SpecialCultureValues SpecialCultureValue { get; set; }
        public bool ThemesEnabled { get; set; }
    }
}
