using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Mi.GridComponent;
using Xunit;

namespace jaltaRen.Tests.Mi
{
    // 262's grid container pages the records the Elasticsearch manager loads: Configure takes the
    // rows, their total and the page size; a page number entered shows that page's rows and keeps
    // the page in the cache until the owner's CleanUp drops it. The container's constructor
    // connects to Elasticsearch, which this machine lacks, so the test takes the form without it
    // and gives it only the grid and the label that Configure uses.
    public class FrmGridContainerTests
    {
        [Fact]
        public void EnteredPageShowsItsRowsAndStaysCachedUntilCleanedUp()
        {
            var table = new DataTable();
            table.Columns.Add("Id");
            for (int i = 0; i < 25; i++)
                table.Rows.Add("record" + i);
            var rows = table.DefaultView.Cast<DataRowView>().AsQueryable();

            var container = (FrmGridContainer)FormatterServices.GetUninitializedObject(typeof(FrmGridContainer));
            var grid = new PowerGridControl();
            var totalPages = new ToolStripLabel();
            typeof(FrmGridContainer).GetField("grid", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(container, grid);
            typeof(FrmGridContainer).GetField("totalPagesLabel", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(container, totalPages);

            container.Configure(rows, () => table.Rows.Count, 10);
            grid.OnPageNumberEntered(3);

            var shown = ((IEnumerable<DataRowView>)grid.DataSource).Select(r => (string)r["Id"]).ToList();
            Assert.Equal(new[] { "record20", "record21", "record22", "record23", "record24" }, shown);
            Assert.Equal("out of 3", totalPages.Text);
            Assert.True(container.PageIsInCache(2));
            Assert.False(container.PageIsInCache(0));

            grid.CleanUp();
            Assert.False(container.PageIsInCache(2));
        }
    }
}
