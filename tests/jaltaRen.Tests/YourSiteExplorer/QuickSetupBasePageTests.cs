using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Pages;

namespace jaltaRen.Tests.YourSiteExplorer
{
    using App = global::YourSiteExplorer.ObjectModel.App;

    // Quick setup pages: Run stays off while Start is above End, whichever box the user edits.
    public class QuickSetupBasePageTests
    {
        [Fact]
        public void EditingAnotherBoxKeepsRunOffWhileStartIsAboveEnd()
        {
            if (App.Options == null)
                App.Options = new Options();
            using (var page = new QuickSetupBasePage())
            {
                Get<Control>(page, "txtStart").Text = "10";
                Get<Control>(page, "txtEnd").Text = "5";
                var run = Get<Control>(page, "btnRun");
                run.Enabled = true;

                // The user then edits a prefix box, which passes its own check.
                typeof(QuickSetupBasePage).GetMethod("UpdateValidationStatus", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(page, new object[] { new TextBox { Tag = "Dialable", Text = "9" } });

                Assert.False(run.Enabled);
            }
        }

        private static T Get<T>(QuickSetupBasePage page, string field) =>
            (T)typeof(QuickSetupBasePage).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
    }
}
