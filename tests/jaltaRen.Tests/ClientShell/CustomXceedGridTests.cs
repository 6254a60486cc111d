using System.Data;
using jaltaRen.WinForms.CustomControls;
using jaltaRen.WinForms.Monitors;
using Xunit;

namespace jaltaRen.Tests.ClientShell
{
    // A card monitor's grid (CustomXceedGrid) shows each row of its card source in the slot its
    // position provider gives, and follows moves and edits.
    public class CustomXceedGridTests
    {
        private static DataTable Agents()
        {
            var t = new DataTable();
            t.Columns.Add("Id", typeof(int));
            t.Columns.Add("Name", typeof(string));
            t.PrimaryKey = new[] { t.Columns["Id"] };
            t.Rows.Add(1, "Sally");
            t.Rows.Add(2, "Bob");
            t.AcceptChanges();
            return t;
        }

        [Fact]
        public void ACardLeavesItsSlotWhenItMovesOffTheGridOrItsRowIsRemoved()
        {
            var agents = Agents();
            var positions = new PositionProvider("Id");
            positions[1] = new Coordinates(0, 0);
            positions[2] = new Coordinates(1, 0);
            using (var grid = new CustomXceedGrid())
            {
                grid.GridLayoutProvider = new GridLayoutProvider(2, 2);
                grid.CardDataSource = agents;
                grid.PositionProvider = positions;
                Assert.Same(agents.Rows.Find(1), grid.DataRows[0].Cells[0].Value);

                positions[1] = new Coordinates(5, 0);
                Assert.Null(grid.DataRows[0].Cells[0].Value);

                agents.Rows.Remove(agents.Rows.Find(2));
                positions[2] = new Coordinates(-1, -1);
                Assert.Null(grid.DataRows[0].Cells[1].Value);
            }
        }

        [Fact]
        public void EditingARowOfADataViewSourceRefreshesItsCard()
        {
            var agents = Agents();
            var positions = new PositionProvider("Id");
            positions[1] = new Coordinates(0, 0);
            using (var grid = new CustomXceedGrid())
            {
                grid.GridLayoutProvider = new GridLayoutProvider(2, 2);
                grid.CardDataSource = new DataView(agents);
                grid.PositionProvider = positions;
                object changed = null;
                grid.CellContentChanged += (key, cell, coord) => changed = key;

                agents.Rows.Find(1)["Name"] = "Sal";
                Assert.Equal(1, changed);
            }
        }
    }
}
