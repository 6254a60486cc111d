using System.Drawing;
using System.Reflection;
using Syncfusion.Windows.Forms.Grid;
using Xunit;
using YourSiteExplorer.Controls;

namespace jaltaRen.Tests.YourSiteExplorer
{
    // The "select or new" cell: its 20-pixel button always stands at the cell's right edge; the
    // text gives way to it where the cell's ShowButtons mode shows it (always, or only in the
    // current cell or row), and keeps the whole width where buttons are hidden.
    public class FKCellModelSelectNewTests
    {
        static Rectangle Layout(GridCellRendererBase renderer, int row, int col, GridShowButtons mode, Rectangle[] buttons) =>
            (Rectangle)renderer.GetType().GetMethod("OnLayout", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(renderer, new object[] { row, col, new GridStyleInfo { ShowButtons = mode }, new Rectangle(0, 0, 100, 20), buttons });

        [Fact]
        public void TheTextGivesWayToTheButtonWhereItShows()
        {
            using (var grid = new GridControl())
            {
                var renderer = new FKCellModelSelectNew(grid.Model).CreateRenderer(grid);
                grid.CurrentCell.MoveTo(2, 3);
                var buttons = new Rectangle[1];

                Assert.Equal(80, Layout(renderer, 5, 5, GridShowButtons.Show, buttons).Width);
                Assert.Equal(new Rectangle(80, 0, 20, 20), buttons[0]);
                Assert.Equal(100, Layout(renderer, 5, 5, GridShowButtons.Hide, buttons).Width);
                Assert.Equal(80, Layout(renderer, 2, 3, GridShowButtons.ShowCurrentCell, buttons).Width);
                Assert.Equal(100, Layout(renderer, 2, 4, GridShowButtons.ShowCurrentCell, buttons).Width);
                Assert.Equal(80, Layout(renderer, 2, 9, GridShowButtons.ShowCurrentRow, buttons).Width);
                Assert.Equal(100, Layout(renderer, 4, 3, GridShowButtons.ShowCurrentRow, buttons).Width);
            }
        }
    }
}
