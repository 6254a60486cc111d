using AgentControlExtension.ViewModels;
using Xunit;

namespace jaltaRen.Tests.Wpf
{
    // The agent control sidebar shows each chosen shift statistic by its short label, and by its
    // long label when the row is checked (374's SideBarStatViewModel over AgentShiftStats).
    public class SideBarStatTitleTests
    {
        [Fact]
        public void ARowShowsTheShortLabelAndTheLongOneWhenChecked()
        {
            var row = new SideBarStatViewModel(null, "DoNotDisturbDurationToday");
            Assert.Equal("DND Duration", row.LongTitle);

            row.SetTitle(false);
            Assert.Equal("DND", row.Title);

            row.SetTitle(true);
            Assert.Equal("DND Duration", row.Title);
        }
    }
}
