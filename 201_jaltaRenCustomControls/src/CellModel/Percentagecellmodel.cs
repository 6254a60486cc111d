/*
 * Shows a currency up-down cell's decimal value as a percentage string, using the inherited
 * DecimalPlaces for its precision.
 */
using System;
using Syncfusion.Windows.Forms.Grid;

namespace jaltaRen.CustomControls.CellModel
{
    public class PercentageCellModel
        : CustomCurrencyUpDownCellModel
    {
        #region Constructors
        public PercentageCellModel(GridModel aGrid)
            : base(aGrid)
        {
        }
        #endregion
        #region Overridden MethodS
        public override String GetFormattedText(GridStyleInfo aStyle, object aValue, int aTextInfo)
        {
            // A null value shows as 0, and a non-null value must be a boxed decimal for this
            // unboxing cast. Example: 12.5 with DecimalPlaces 2 gives "12.50%".
            decimal value = (aValue != null ? (decimal)aValue : 0);
            return String.Format("{0}%", value.ToString("F" + this.DecimalPlaces.ToString()));
        }
        #endregion
    }
}
