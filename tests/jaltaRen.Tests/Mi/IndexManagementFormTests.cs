using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Mi.ElasticsearchManager;
using Xunit;

namespace jaltaRen.Tests.Mi
{
    // 068's index management dialog lists the cluster's indices with a check box each; an action
    // button raises its event, and the manager's handler reads the checked indices back. A refresh
    // of the list keeps the checks of the indices still there.
    public class IndexManagementFormTests
    {
        private static string[] Row(string name) => new[] { name, "open", "green", "10", "1kb" };

        [Fact]
        public void DeleteButtonHandsTheCheckedIndicesToItsHandlerAfterARefresh()
        {
            using (var form = new FormIndexManagement())
            {
                form.ShowIndices(new[] { Row("message_2024_2"), Row("elderix_case_2024_1"), Row("message_2024_1") });
                var list = form.Controls.OfType<ListView>().Single();
                Assert.Equal(new[] { "elderix_case_2024_1", "message_2024_1", "message_2024_2" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));

                list.Items[1].Checked = true;
                list.Items[2].Checked = true;
                // The refresh drops message_2024_1; message_2024_2 stays checked.
                form.ShowIndices(new[] { Row("message_2024_2"), Row("elderix_case_2024_1"), Row("message_2024_3") });

                List<string> handed = null;
                form.OnDeleteIndicesButtonPressed += (sender, e) => handed = form.GetSelectedIndices();
                var delete = form.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == "Delete");
                // The form is not shown (showing it lists the server's indices), so the click is raised directly.
                typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(delete, new object[] { EventArgs.Empty });

                Assert.Equal(new[] { "message_2024_2" }, handed);
                form.UncheckAllCheckboxes();
                Assert.Empty(form.GetSelectedIndices());
            }
        }
    }
}
