using jaltaRen.Configuration.BusinessObjects;
using Xunit;
using YourSiteExplorer.Controls;

namespace jaltaRen.Tests.YourSiteExplorer
{
    // The sync progress panel: laying the media server tree out again for the next sync keeps the
    // tree and the overall bar at the width the servers need, not wider on each sync.
    public class SyncProgressPanelTests
    {
        [Fact]
        public void TheNextSyncLaysTheTreeOutAtTheSameWidth()
        {
            using (var panel = new SyncProgressPanel())
            {
                panel.InitializeMediaServerSubPhaseTreeView(new MediaServerCollection());
                int width = panel.TreeView.Width;
                panel.InitializeMediaServerSubPhaseTreeView(new MediaServerCollection());
                Assert.Equal(width, panel.TreeView.Width);
                Assert.Equal(width, panel.OverallPhaseProgressBar.Width);
            }
        }
    }
}
