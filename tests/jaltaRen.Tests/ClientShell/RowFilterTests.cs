using System;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable;
using Xceed.Grid;
using Xunit;

namespace jaltaRen.Tests.ClientShell
{
    // A monitor's row filter on a date column: a date threshold compares the dates (the variable's
    // default date portion), a TimeSpan threshold compares the time of day.
    public class RowFilterTests
    {
        [Fact]
        public void DateColumnComparesDatesAgainstADateAndClockTimeAgainstATimeSpan()
        {
            using (var grid = new GridControl())
            {
                grid.Columns.Add(new Column("LoginTime", typeof(DateTime)));
                DataRow january = grid.DataRows.AddNew();
                january.Cells["LoginTime"].Value = new DateTime(2024, 1, 10, 9, 0, 0);
                january.EndEdit();
                DataRow march = grid.DataRows.AddNew();
                march.Cells["LoginTime"].Value = new DateTime(2024, 3, 10, 8, 0, 0);
                march.EndEdit();

                var filter = new RowFilter(grid)
                {
                    PerformanceVariable = new FilterPerformanceVariable("Login time", "LoginTime", typeof(DateTime)),
                    CompareOperation = CompareOperationType.GreaterThan,
                    CompareValue = new DateTime(2024, 2, 1)
                };
                filter.FilterRows();
                Assert.False(january.Visible);
                Assert.True(march.Visible);

                filter.CompareOperation = CompareOperationType.Equals;
                filter.CompareValue = new DateTime(2024, 1, 10);
                filter.FilterRows();
                Assert.True(january.Visible);
                Assert.False(march.Visible);

                filter.CompareOperation = CompareOperationType.GreaterThan;
                filter.CompareValue = TimeSpan.FromHours(8.5);
                filter.FilterRows();
                Assert.True(january.Visible);
                Assert.False(march.Visible);
            }
        }
    }
}
