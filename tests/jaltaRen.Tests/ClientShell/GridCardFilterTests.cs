using System;
using System.Data;
using DevExpress.XtraGrid.Filter.Parser;
using jaltaRen.WinForms.CustomControls;
using Xunit;

namespace jaltaRen.Tests.ClientShell
{
    // A card monitor's filter (CustomXceedGrid.DataFilterString, parsed as the grid parses it) decides
    // through GridCard.IsFilterFit which cards the grid paints.
    public class GridCardFilterTests
    {
        private static DataTable Agents()
        {
            var t = new DataTable();
            t.Columns.Add("Name", typeof(string));
            t.Columns.Add("State", typeof(string));
            t.Columns.Add("Calls", typeof(int));
            t.Columns.Add("TimeInState", typeof(TimeSpan));
            t.Rows.Add("Sally", "Idle", 1, TimeSpan.FromMinutes(2));
            t.Rows.Add("Bob", "Idle", 5, TimeSpan.FromMinutes(9));
            t.Rows.Add("Ann", "Idle", 2, TimeSpan.FromMinutes(1));
            t.Rows.Add("Salim", "Busy", 7, TimeSpan.FromMinutes(6));
            return t;
        }

        private static string[] Shown(string filter)
        {
            var card = new GridCard(null, null);
            var parser = new Parser(filter);
            var names = new System.Collections.Generic.List<string>();
            foreach (DataRow row in Agents().Rows)
                if (card.IsFilterFit(row, parser)) names.Add((string)row["Name"]);
            return names.ToArray();
        }

        [Fact]
        public void MonitorFilterShowsOnlyTheCardsThatFit()
        {
            Assert.Equal(new[] { "Sally", "Bob" }, Shown("[State] = 'Idle' AND ([Calls] > '3' OR [Name] LIKE 'Sal*')"));
        }

        [Fact]
        public void TimeInStateComparesAsATimeSpanAndAMissingColumnFailsTheCondition()
        {
            Assert.Equal(new[] { "Bob", "Salim" }, Shown("[TimeInState] > '00:05:00'"));
            Assert.Empty(Shown("[Skill] = 'Sales'"));
            Assert.Equal(new[] { "Salim" }, Shown("[Skill] = 'Sales' OR [State] <> 'Idle'"));
        }

        [Fact]
        public void WithoutAFilterEveryCardFits()
        {
            Assert.True(new GridCard(null, null).IsFilterFit(Agents().Rows[0], null));
        }
    }
}
