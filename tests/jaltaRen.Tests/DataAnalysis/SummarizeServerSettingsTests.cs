using jaltaRen.BAL.DataAnalysis.SummarizeServer;
using Xunit;

namespace jaltaRen.Tests.DataAnalysis
{
    /// <summary>
    /// The summarize server's settings (300) as the service loads them: a key the application
    /// configuration lacks (the tests' App.config has none of them) keeps its default.
    /// </summary>
    public class SummarizeServerSettingsTests
    {
        [Fact]
        public void Load_keeps_the_default_of_each_absent_key()
        {
            SummarizeServerSettings.Load();

            Assert.Equal(1000 * 120, SummarizeServerSettings.ServiceTimeout);
            Assert.Equal(10 * 1000, SummarizeServerSettings.ThreadTick);
            Assert.Equal(-1, SummarizeServerSettings.DaysBeforeFlush);
            Assert.Equal(10 * 1000, SummarizeServerSettings.StatusUpdateInterval);
            Assert.Equal(5, SummarizeServerSettings.ThreadPoolMax);
        }
    }
}
