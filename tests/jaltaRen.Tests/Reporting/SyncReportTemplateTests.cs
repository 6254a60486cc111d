using System.Data;
using System.Linq;
using System.Web.UI.WebControls;
using Xunit;

namespace jaltaRen.Tests.Reporting
{
    /// <summary>
    /// 009's SyncReportTemplate as the synchronization report page (105 rendersyncreport) uses it: one template
    /// cleaned and filled again for each grid over the same data set.
    /// </summary>
    public class SyncReportTemplateTests
    {
        static DataSet Agents()
        {
            var ds = new DataSet();
            DataTable agents = ds.Tables.Add("Agent");
            agents.Columns.Add("Id", typeof(int));
            agents.Columns.Add("Supervisor", typeof(int));
            agents.Columns.Add("Name", typeof(string));
            agents.Rows.Add(1, 1, "Ann");
            agents.Rows.Add(2, 1, "Bob");
            agents.Rows.Add(3, 1, "Cid");
            return ds;
        }

        static DataView Grid(SyncReportTemplate template, string filter)
        {
            template.cleanTemplate(false);
            template.setTableName("Agent");
            template.setGridID("agents");
            template.addColumn("Name", "Name", Unit.Pixel(100));
            template.setFilter(filter);
            return (DataView)template.generateTable("").DataSource;
        }

        [Fact]
        public void A_grid_without_a_filter_shows_every_row_after_a_filtered_one()
        {
            var template = new SyncReportTemplate(Agents());

            Assert.Equal(1, Grid(template, "Name = 'Bob'").Count);
            Assert.Equal(3, Grid(template, null).Count);
        }

        [Fact]
        public void A_table_related_to_itself_joins_each_row_to_its_parent()
        {
            DataSet ds = Agents();
            DataTable agents = ds.Tables["Agent"];
            ds.Relations.Add("AgentSupervisor", agents.Columns["Id"], agents.Columns["Supervisor"], false);

            DataView grid = Grid(new SyncReportTemplate(ds), null);

            Assert.Equal(new[] { "Ann Ann", "Ann Bob", "Ann Cid" },
                grid.Cast<DataRowView>().Select(r => r["Name"] + " " + r["Name_Alt"]).OrderBy(n => n).ToArray());
        }
    }
}
