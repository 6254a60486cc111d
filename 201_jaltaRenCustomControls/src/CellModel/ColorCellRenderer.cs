/*
 * Draws a cell holding an int as a colour swatch, reading the int as an ARGB value. It fills a
 * centred box half the cell's width and outlines it in black. Cells holding any other value get
 * nothing drawn here.
 */
using Syncfusion.Windows.Forms.Grid;
using System.Drawing;
using System.Windows.Forms;

namespace jaltaRen.CustomControls.CellModel
{
    public class ColorCellRenderer : GridStaticCellRenderer
    {
        public ColorCellRenderer(GridControlBase grid, GridCellModelBase cellModel) :
            base(grid, cellModel)
        {
        }
        protected override void OnDraw(System.Drawing.Graphics g, Rectangle clientRectangle, int rowIndex, int colIndex, GridStyleInfo style)
        {
            if (Grid.Model[rowIndex, colIndex].CellValue is int)
            {

                int width = clientRectangle.Width / 2;
                int height = clientRectangle.Height - 7;
                // For a 100x20 cell at (0,0) the box is at x=25, y=3, 50 wide and 13 tall, leaving
                // 4 pixels below it.
                Rectangle bottom = new Rectangle(clientRectangle.X + clientRectangle.Width/4, clientRectangle.Y + 3, width, height);

                using (SolidBrush mybrush = new SolidBrush(Color.FromArgb(((int)Grid.Model[rowIndex, colIndex].CellValue))))
                {
                    g.FillRectangle(mybrush, bottom);
                }
                g.DrawRectangle(Pens.Black, bottom);
            }
        }
    }
}
