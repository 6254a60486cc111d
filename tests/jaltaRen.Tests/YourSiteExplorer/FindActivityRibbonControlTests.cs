using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using YourSiteExplorer.Controls.EnterpriseRibbonControls;

namespace jaltaRen.Tests.YourSiteExplorer
{
    // The ribbon's activity search: Next and Previous, enabled from the start, do nothing before a
    // search has given any hits.
    public class FindActivityRibbonControlTests
    {
        [Fact]
        public void NextAndPreviousBeforeAnySearchSelectNothing()
        {
            using (var find = new FindActivityRibbonControl())
            {
                foreach (var name in new[] { "btnFindNext", "btnFindPrevious" })
                {
                    var button = (Control)typeof(FindActivityRibbonControl).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(find);
                    typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, new object[] { EventArgs.Empty });
                }
                Assert.Equal(Guid.Empty, find.Selected);
            }
        }
    }
}
