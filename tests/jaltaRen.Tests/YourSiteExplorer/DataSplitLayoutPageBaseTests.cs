using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Pages;

namespace jaltaRen.Tests.YourSiteExplorer
{
    using App = global::YourSiteExplorer.ObjectModel.App;

    // The split page (list beside editor): loading it raises its Load event, and a selection pass
    // that a tab refresh paused runs once the application has refreshed.
    public class DataSplitLayoutPageBaseTests
    {
        static void Call(DataSplitLayoutPageBase page, Type type, string name, params object[] args) =>
            type.GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, args);

        static DataSplitLayoutPageBase NewPage()
        {
            // Disposing the page unhooks from the options.
            if (App.Options == null)
                App.Options = new Options();
            return new DataSplitLayoutPageBase();
        }

        [Fact]
        public void LoadingThePageRaisesLoad()
        {
            using (var page = NewPage())
            {
                bool loaded = false;
                page.Load += (sender, e) => loaded = true;

                Call(page, typeof(UserControl), "OnLoad", EventArgs.Empty);

                Assert.True(loaded);
            }
        }

        [Fact]
        public void SelectionPausedByTabRefreshResumesAfterAppRefresh()
        {
            using (var page = NewPage())
            {
                var timer = (System.Timers.Timer)typeof(DataSplitLayoutPageBase).GetField("m_selectionTimer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
                timer.Interval = 60000;
                timer.Start();

                Call(page, typeof(DataSplitLayoutPageBase), "OnRefreshTabs", null, EventArgs.Empty);
                Assert.False(timer.Enabled);
                Call(page, typeof(DataSplitLayoutPageBase), "OnAppRefreshed", null, EventArgs.Empty);

                Assert.True(timer.Enabled);
                timer.Stop();
            }
        }
    }
}
