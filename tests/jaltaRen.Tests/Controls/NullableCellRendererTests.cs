using System.Drawing;
using jaltaRen.CustomControls.CellModel;
using Syncfusion.Windows.Forms.Grid;
using Xunit;

namespace jaltaRen.Tests.Controls
{
    // The grids' nullable number cells, as the holiday and time-off category pages use them: a cell
    // that holds no value yet is drawn like any other.
    public class NullableCellRendererTests
    {
        [Fact]
        public void AnEmptyCellIsDrawn()
        {
            using (var grid = new GridControl { Size = new Size(200, 60) })
            {
                grid.Model.RowCount = 1;
                grid.Model.ColCount = 1;
                grid.Model.CellModels.Add("NullableByte", new NullableCellModel<byte>(grid.Model, 255));
                grid.Model[1, 1].CellType = "NullableByte";

                using (var bitmap = new Bitmap(grid.Width, grid.Height))
                {
                    var error = Record.Exception(() => grid.DrawToBitmap(bitmap, new Rectangle(Point.Empty, grid.Size)));
                    Assert.Null(error);
                }
            }
        }
    }
}
