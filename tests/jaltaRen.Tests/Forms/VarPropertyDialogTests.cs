using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.WinForms.SoftPhone;
using Xunit;

namespace jaltaRen.Tests.Forms
{
    // The softphone's variable dialog: one grid row a parameter, the value typed beside it comes
    // back through Values (run under Xvfb).
    public class VarPropertyDialogTests
    {
        [Fact]
        public void Dialog_lists_each_parameter_in_its_grid_and_returns_the_values_entered()
        {
            using (var dialog = new VarPropertyDialog(new List<string> { "Queue", "Agent" }))
            {
                dialog.Show();
                System.Windows.Forms.Application.DoEvents();
                var grid = dialog.Controls.OfType<Xceed.Grid.GridControl>().Single();
                Assert.True(grid.Visible);
                Assert.Equal(new[] { "Queue", "Agent" }, grid.DataRows.Select(r => (string)r.Cells["Parameter"].Value));

                grid.DataRows[1].Cells["Value"].Value = "42";

                Assert.Equal(new Dictionary<string, string> { { "Queue", "" }, { "Agent", "42" } }, dialog.Values);
            }
        }

        [Fact]
        public void Repeated_parameter_names_make_values_throw()
        {
            using (var dialog = new VarPropertyDialog(new List<string> { "Queue", "Queue" }))
                Assert.Throws<System.ArgumentException>(() => dialog.Values);
        }
    }
}
