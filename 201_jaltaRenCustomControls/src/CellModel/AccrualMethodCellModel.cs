/*
 * Shows a byte accrual code in a static grid cell as localized text. The model only hands each
 * grid control a renderer. The renderer reads the raw cell value from the grid model and draws the
 * Weekly, BiWeekly or Monthly resource text for 0, 1 and 2.
 */
using Syncfusion.Windows.Forms.Grid;
using System.Drawing;

namespace jaltaRen.CustomControls.CellModel
{
    public class AccrualMethodCellModel : GridStaticCellModel
    {
        public AccrualMethodCellModel(GridModel grid)
            : base(grid)
        { }
        public override GridCellRendererBase CreateRenderer(GridControlBase control)
        {
            return new AccrualMethodCellRenderer(control, this);
        }
    }
    public class AccrualMethodCellRenderer : GridStaticCellRenderer
    {
        public AccrualMethodCellRenderer(GridControlBase grid, GridCellModelBase cellModel)
            : base(grid, cellModel)
        { }

        /// <summary>
        /// Cell values that are not bytes, and codes other than 0, 1 and 2, draw nothing.
        /// </summary>
        protected override void OnDraw(System.Drawing.Graphics g, Rectangle clientRectangle, int rowIndex, int colIndex, GridStyleInfo style)
        {
            // The value is read from the grid model's cell rather than from the style passed in.
            object raw = Grid.Model[rowIndex, colIndex].CellValue;
            if (!(raw is byte))
            {
                return;
            }
            var val = (byte)raw;
            // The shared generic format starts the text at the top-left corner of the client
            // rectangle; being a shared instance, it is not disposed here.
            StringFormat format = StringFormat.GenericDefault;
            if (val == 0)
            {
                g.DrawString(Properties.Resources.Weekly, style.GdipFont, Brushes.Black, clientRectangle, format);
            }
            else if (val == 1)
            {
                g.DrawString(Properties.Resources.BiWeekly, style.GdipFont, Brushes.Black, clientRectangle, format);
            }
            else if (val == 2)
            {
                g.DrawString(Properties.Resources.Monthly, style.GdipFont, Brushes.Black, clientRectangle, format);
            }

        }
    }
}
