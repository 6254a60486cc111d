using System.Drawing;
using jaltaRen.WinForms.Monitors;
using Xceed.Grid;
using Xunit;

namespace jaltaRen.Tests.Forms
{
    // A monitor alarm's cell colour action: it tints the cell of its field in the row it acts on
    // and leaves rows without that field as they are.
    public class XceedCellColourActionTests
    {
        [Fact]
        public void Perform_tints_the_field_cell_and_skips_rows_without_the_field()
        {
            using (var grid = new GridControl())
            {
                grid.Columns.Add(new Column("State", typeof(string)));
                DataRow row = grid.DataRows.AddNew();
                row.Cells["State"].Value = "Busy";
                row.EndEdit();

                var action = new XceedCellColourAction("k", "State", row, Color.White, Color.Red);
                action.Perform(row);
                Assert.Equal(Color.Red, row.Cells["State"].BackColor);
                Assert.Equal(Color.White, row.Cells["State"].ForeColor);

                new XceedCellColourAction("k", "Missing", row, Color.Black, Color.Blue).Perform(row);
                Assert.Equal(Color.Red, row.Cells["State"].BackColor);
            }
        }
    }
}
