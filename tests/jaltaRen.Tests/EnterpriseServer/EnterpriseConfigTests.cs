using jaltaRen.Services.EnterpriseServer;
using Xunit;

namespace jaltaRen.Tests.EnterpriseServer
{
    /// <summary>
    /// The enterprise server's start (Init) first loads its settings: with none of them in the
    /// host's configuration, Load falls back instead of failing, clamping the main timer to its
    /// 100 ms floor and the real-time client buffer to its 20 KB default.
    /// </summary>
    public class EnterpriseConfigTests
    {
        [Fact]
        public void StartWithoutSettingsFallsBackToSafeTimings()
        {
            ELRARIOEnterpriseConfig.Load();

            Assert.Equal(100, ELRARIOEnterpriseConfig.MainTimerInterval);
            Assert.Equal(20480, ELRARIOEnterpriseConfig.RTClientBufferSize);
        }
    }
}
