/*
 * Shows a text box cell's usual formatted text with the current UI culture's percent symbol
 * appended, and creates CustomPercentageUpDownCellRenderer for drawing and editing.
 */
using System.Globalization;
using Syncfusion.Windows.Forms.Grid;

namespace jaltaRen.CustomControls.CellModel
{
    public class CustomPercentageUpDownCellModel : GridTextBoxCellModel
    {
        public override string GetFormattedText(GridStyleInfo style, object value, int textInfo)
        {
            string baseString = base.GetFormattedText(style, value, textInfo);
            // The value is not multiplied by 100: base text "12.5" under en-US shows as "12.5%".
            return string.Format("{0}{1}", baseString, CultureInfo.CurrentUICulture.NumberFormat.PercentSymbol);
        }

        public CustomPercentageUpDownCellModel(GridModel grid)
            : base(grid)
        {
        }

        public override GridCellRendererBase CreateRenderer(GridControlBase control)
        {
            return new CustomPercentageUpDownCellRenderer(control, this);
        }
    }
}
