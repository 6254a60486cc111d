/*
 * Static cell type that shows DateTime values in local time. The model only creates the renderer.
 * When the renderer prepares a cell's view style, it converts a DateTime cell value with
 * ToLocalTime. It then sets the tooltip to the style's error if there is one, or otherwise to the
 * converted value.
 */
using System;
using Syncfusion.Windows.Forms.Grid;

namespace jaltaRen.CustomControls.CellModel
{
    public class UtcFromConverterCellModel : GridStaticCellModel
    {
        public UtcFromConverterCellModel(GridModel grid)
            : base(grid)
        {
        }


        public override GridCellRendererBase CreateRenderer(GridControlBase control)
        {
            return new UtcFromConverterCellRenderer(control, this);
        }

        
    }

    public class UtcFromConverterCellRenderer : GridStaticCellRenderer
    {
        #region Constructor

        public UtcFromConverterCellRenderer(GridControlBase grid, GridCellModelBase cellModel)
            : base(grid, cellModel)
        {
        }

        #endregion

        #region Overrided Methods

        public override void OnPrepareViewStyleInfo(GridPrepareViewStyleInfoEventArgs e)
        {
            base.OnPrepareViewStyleInfo(e);

            // Null and non-DateTime values pass through unchanged. ToLocalTime treats Utc and
            // Unspecified kinds as UTC and leaves Local values as they are.
            if (e.Style.CellValue is DateTime)
            {
                e.Style.CellValue = Convert.ToDateTime(e.Style.CellValue).ToLocalTime();
                e.Style.CellTipText = string.IsNullOrEmpty(e.Style.Error) ? e.Style.CellValue.ToString() : e.Style.Error;
            }
        }

        protected override void OnInitialize(int rowIndex, int colIndex)
        {
            base.OnInitialize(rowIndex, colIndex);
        }
        #endregion
    }
}
