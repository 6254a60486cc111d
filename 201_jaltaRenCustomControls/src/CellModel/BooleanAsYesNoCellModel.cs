/*
 * Shows bool cell values as localized Yes or No text in a static grid cell. The renderer swaps the
 * value while the display style is being prepared, and the same text becomes the cell tip.
 */
using Syncfusion.Windows.Forms.Grid;

namespace jaltaRen.CustomControls.CellModel
{
    public class BooleanAsYesNoCellModel : GridStaticCellModel
    {

        public BooleanAsYesNoCellModel(GridModel grid)
            : base(grid)
        { }
        public override GridCellRendererBase CreateRenderer(GridControlBase control)
        {
            return new BooleanAsYesNoCellCellRenderer(control, this);
        }
    }

    public class BooleanAsYesNoCellCellRenderer : GridStaticCellRenderer
    {
        public BooleanAsYesNoCellCellRenderer(GridControlBase grid, GridCellModelBase cellModel)
            : base(grid, cellModel)
        { }

        public override void OnPrepareViewStyleInfo(GridPrepareViewStyleInfoEventArgs e)
        {
            // Base preparation runs first, then the value is replaced in the style handed in;
            // values that are not bool are left unchanged.
            base.OnPrepareViewStyleInfo(e);
            if (e.Style.CellValue is bool)
            {
                if ((bool)e.Style.CellValue)
                    e.Style.CellValue = e.Style.CellTipText = Properties.Resources.Yes;
                else
                    e.Style.CellValue = e.Style.CellTipText = Properties.Resources.No;
            }
        }
    }
}
