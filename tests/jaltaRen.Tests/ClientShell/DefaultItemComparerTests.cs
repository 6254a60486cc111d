using System;
using System.Data;
using System.Linq;
using jaltaRen.WinForms.CustomControls;
using Xunit;

namespace jaltaRen.Tests.ClientShell
{
    // A sort string names columns in order, each with an optional DESC; a bracketed group is one
    // item whose columns are tried in turn.
    public class DefaultItemComparerTests
    {
        private static DataTable People()
        {
            var table = new DataTable();
            table.Columns.Add("Site", typeof(string));
            table.Columns.Add("First", typeof(string));
            table.Columns.Add("Last", typeof(string));
            table.Columns.Add("Score", typeof(int));
            table.Rows.Add("North", "Ann", "Lee", 5);
            table.Rows.Add("North", "Bob", "Kim", DBNull.Value);
            table.Rows.Add("East", "Cy", "Ng", 7);
            return table;
        }

        private static string[] Sorted(string sortString)
        {
            var rows = People().Rows.Cast<DataRow>().ToArray();
            Array.Sort(rows, new DefaultItemComparer(sortString));
            return rows.Select(r => (string)r["First"]).ToArray();
        }

        [Fact]
        public void ABracketedGroupSortsDescendingAlsoAfterAPlainItem()
        {
            Assert.Equal(new[] { "Cy", "Bob", "Ann" }, Sorted("[First, Last] DESC"));
            Assert.Equal(new[] { "Cy", "Bob", "Ann" }, Sorted("Site, [First, Last] DESC"));
        }

        [Fact]
        public void ARowWithANullValueComparesEqualOnThatColumn()
        {
            var rows = People().Rows;
            Assert.Equal(0, new DefaultItemComparer("Score").Compare(rows[1], rows[0]));
        }
    }
}
