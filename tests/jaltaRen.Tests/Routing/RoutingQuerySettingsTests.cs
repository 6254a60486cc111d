using System.Data;
using Elderix.Routing.Workflow.Activities.Inbound.Arguments;
using Xunit;

namespace jaltaRen.Tests.Routing
{
    /// <summary>
    /// The database activities' query settings (045 QuerySettings): clearing them drops the cached
    /// column list, so the next LoadColumnNames asks the database again.
    /// </summary>
    public class RoutingQuerySettingsTests
    {
        [Fact]
        public void Clearing_empties_the_cached_columns_when_no_table_list_was_loaded()
        {
            var columns = new DataTable();
            columns.Columns.Add(QuerySettings.c_ColumnName);
            columns.Rows.Add("Name");
            var settings = new QuerySettings();
            settings.SetColumns(columns);

            settings.ClearSettings();

            Assert.Equal(0, settings.Columns.Rows.Count);
        }
    }
}
