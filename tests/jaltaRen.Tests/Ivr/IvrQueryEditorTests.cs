using System.Collections.Generic;
using System.Data;
using System.Linq;
using Elderix.Routing.Workflow.Activities.Inbound.Arguments;
using Elderix.Routing.Workflow.Common;
using jaltaRen.Ivr.Workflow.Activities.Controls;
using Xunit;

namespace jaltaRen.Tests.Ivr
{
    /// <summary>
    /// The IVR database activity's query editor base (240 DBBaseUserControl) over the query
    /// settings the routing activities share (045 QuerySettings).
    /// </summary>
    public class IvrQueryEditorTests
    {
        [Fact]
        public void Clearing_the_query_empties_the_sql_and_both_variable_lists_of_the_shared_settings()
        {
            var settings = new QuerySettings { TableName = "Customers", SqlStatement = "SELECT Name FROM Customers WHERE Id = @Id" };
            settings.ListVariables.Add(new VariableColumnMapping { ColumnName = "Name" });
            settings.ParameterVariables.Add(new VariableColumnMapping { ColumnName = "@Id" });

            using (var editor = new DBBaseUserControl { QuerySettings = settings })
            {
                editor.ClearQuery();
            }

            Assert.Equal(string.Empty, settings.SqlStatement);
            Assert.Empty(settings.ListVariables);
            Assert.Empty(settings.ParameterVariables);
            Assert.Equal("Customers", settings.TableName);
        }

        [Fact]
        public void Loaded_columns_keep_the_schema_order_and_duplicates()
        {
            var schema = new DataTable();
            schema.Columns.Add(QuerySettings.c_ColumnName);
            var rows = new List<DataRow>();
            foreach (var name in new[] { "Name", "Id", "Name" })
            {
                var row = schema.NewRow();
                row[0] = name;
                rows.Add(row);
            }

            using (var editor = new DBBaseUserControl())
            {
                DataTable columns = editor.LoadColumns(rows);

                Assert.Equal("ColumnName", columns.Columns[0].ColumnName);
                Assert.Equal(new[] { "Name", "Id", "Name" }, columns.Rows.Cast<DataRow>().Select(r => (string)r[0]));
            }
        }
    }
}
