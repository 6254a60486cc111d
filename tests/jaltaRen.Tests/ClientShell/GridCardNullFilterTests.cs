using System;
using System.Data;
using DevExpress.XtraGrid.Filter.Parser;
using jaltaRen.WinForms.CustomControls;
using Xunit;

namespace jaltaRen.Tests.ClientShell
{
    // A card monitor's filter on rows with empty (DBNull) fields, and LIKE patterns, through
    // GridCard.IsFilterFit.
    public class GridCardNullFilterTests
    {
        private static string[] Shown(string filter)
        {
            var t = new DataTable();
            t.Columns.Add("Name", typeof(string));
            t.Columns.Add("Calls", typeof(int));
            t.Rows.Add("Sally", 4);
            t.Rows.Add("Bob", DBNull.Value);
            t.Rows.Add("Ann (temp)", 1);
            var card = new GridCard(null, null);
            var names = new System.Collections.Generic.List<string>();
            foreach (DataRow row in t.Rows)
                if (card.IsFilterFit(row, new Parser(filter))) names.Add((string)row["Name"]);
            return names.ToArray();
        }

        [Fact]
        public void AnEmptyFieldIsNullAndFailsComparisons()
        {
            Assert.Equal(new[] { "Bob" }, Shown("[Calls] IS NULL"));
            Assert.Equal(new[] { "Sally", "Ann (temp)" }, Shown("[Calls] IS NOT NULL"));
            Assert.Equal(new[] { "Sally" }, Shown("[Calls] > '3'"));
        }

        [Fact]
        public void LikeMatchesTheWholeValueWithOnlyStarAsWildcard()
        {
            Assert.Empty(Shown("[Name] LIKE 'Sal'"));
            Assert.Equal(new[] { "Ann (temp)" }, Shown("[Name] LIKE 'Ann (*'"));
        }
    }
}
