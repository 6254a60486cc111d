using System;
using jaltaRen.BAL.DataAnalysis.SuperAuditor;
using Xunit;

namespace jaltaRen.Tests.DataAnalysis
{
    /// <summary>
    /// 197's SAudFileStream, the auditor's replay of one day: a play that fails before its loop
    /// runs leaves the stream ready, and a zero multiplier, which would never move the replay
    /// clock, is refused.
    /// </summary>
    public class SAudFileStreamTests
    {
        [Fact]
        public void PlayBeforeAnyDayIsLoadedLeavesTheStreamReady()
        {
            var stream = new SAudFileStream(null);

            stream.Play(TimeSpan.Zero, TimeSpan.FromHours(1), 1, false);

            Assert.Equal(EXECUTION_STATE.READY, stream.State);
        }

        [Fact]
        public void ZeroMultiplierIsRefused()
        {
            var stream = new SAudFileStream(null);

            Assert.Throws<ArgumentException>(() => { stream.Multiplier = 0; });
        }
    }
}
