using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using Xunit;

namespace jaltaRen.Tests.DataAnalysis
{
    /// <summary>
    /// 137's QueueByPeriodData.ResetStats, which starts a new interval from zero: the callback and
    /// interflow totals of the interval just filed do not carry into the next one.
    /// </summary>
    public class QueueByPeriodDataTests
    {
        [Fact]
        public void ResetStatsClearsCallbackAndInterflowTotals()
        {
            var queue = new Queue(Guid.NewGuid(), null, "999", "Test", null);
            var interval = new VoiceQueueByPeriodData(queue, new DateTime(2026, 1, 5, 10, 0, 0));
            interval.CallbackHandled = 2;
            interval.CallbackNew = 3;
            interval.InterflowDuration = 40;

            interval.ResetStats();

            Assert.Equal(0, interval.CallbackHandled);
            Assert.Equal(0, interval.CallbackNew);
            Assert.Equal(0, interval.InterflowDuration);
        }
    }
}
