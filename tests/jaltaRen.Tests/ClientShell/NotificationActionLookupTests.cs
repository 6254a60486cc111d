using System;
using System.Data;
using System.Reflection;
using jaltaRen.WinForms.Monitors;
using Xceed.Grid;
using Xunit;

namespace jaltaRen.Tests.ClientShell
{
    // A monitor's notification alarm shows one popup per row it fires on: the row it acts on is
    // known by a lookup built from the row's key (NotificationAction.GetTriggeredLookup).
    public class NotificationActionLookupTests
    {
        private static readonly MethodInfo sLookup = typeof(NotificationAction).GetMethod("GetTriggeredLookup", BindingFlags.NonPublic | BindingFlags.Static);

        [Fact]
        public void RowsWithSwappedKeyValuesAreTwoRowsAndATextCellIsNone()
        {
            var table = new System.Data.DataTable();
            table.Columns.Add("Pkey", typeof(Guid));
            table.Columns.Add("First", typeof(int));
            table.Columns.Add("Second", typeof(int));
            table.PrimaryKey = new[] { table.Columns[0], table.Columns[1], table.Columns[2] };
            Guid queue = Guid.NewGuid();
            System.Data.DataRow one = table.Rows.Add(queue, 1, 2);
            System.Data.DataRow other = table.Rows.Add(queue, 2, 1);

            Assert.NotEqual(sLookup.Invoke(null, new object[] { one }), sLookup.Invoke(null, new object[] { other }));
            Assert.Equal(sLookup.Invoke(null, new object[] { one }), sLookup.Invoke(null, new object[] { one }));

            using (var grid = new GridControl())
            {
                grid.Columns.Add(new Column("State", typeof(string)));
                Xceed.Grid.DataRow row = grid.DataRows.AddNew();
                row.Cells["State"].Value = "Busy";
                row.EndEdit();
                Assert.Null(sLookup.Invoke(null, new object[] { row.Cells["State"] }));
            }
        }
    }
}
