using System.Linq;
using System.Reflection;
using Csla.Validation;
using jaltaRen.CustomControls;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Xunit;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.ObjectModel.Types;

namespace jaltaRen.Tests.YourSiteExplorer
{
    // The broken-rules dialog a page shows before saving: its grid lists errors first, then
    // warnings, then information, and within a severity the lower priority first.
    public class BrokenRulesDialogTests
    {
        static BrokenRulesInfo Rule(RuleSeverity severity, int priority, string description) =>
            new BrokenRulesInfo { Severity = severity, Priority = priority, Description = description, Source = "Queue 1" };

        [Fact]
        public void ErrorsComeFirstAndThenTheLowerPriority()
        {
            using (var dialog = new BrokenRulesDialog())
            {
                dialog.DataSource = new[]
                {
                    Rule(RuleSeverity.Information, 1, "info"),
                    Rule(RuleSeverity.Error, 5, "error 5"),
                    Rule(RuleSeverity.Warning, 2, "warning"),
                    Rule(RuleSeverity.Error, 1, "error 1"),
                };

                var grid = (BrokenRulesGrid)typeof(BrokenRulesDialog).GetField("mBrokenRulesGrid", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                GridGroupingControl table = grid.Grid.Grid;
                Assert.Equal(new[] { "error 1", "error 5", "warning", "info" },
                    table.Table.Records.Select(r => (string)r.GetValue("Description")));
            }
        }
    }
}
