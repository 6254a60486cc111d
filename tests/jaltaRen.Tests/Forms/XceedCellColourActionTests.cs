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

        [Fact]
        public void Perform_with_a_detached_row_tints_the_live_row_of_its_key()
        {
            using (var grid = new GridControl())
            {
                grid.Columns.Add(new Column("Pkey", typeof(string)));
                grid.Columns.Add(new Column("State", typeof(string)));
                DataRow row = grid.DataRows.AddNew();
                row.Cells["Pkey"].Value = "k";
                row.Cells["State"].Value = "Busy";
                row.EndEdit();

                // A row that belongs to no grid, as after deserialization, replaces the live one.
                var action = new XceedCellColourAction("k", "State", row, Color.White, Color.Red);
                action.Row = new DataRow();
                action.Perform();

                Assert.Equal(Color.Red, row.Cells["State"].BackColor);
            }
        }
    }
}
