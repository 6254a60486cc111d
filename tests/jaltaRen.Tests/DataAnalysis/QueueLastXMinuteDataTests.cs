using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using Xunit;

namespace jaltaRen.Tests.DataAnalysis
{
    /// <summary>
    /// 137's QueueLastXMinuteData.RestoreStats, which seeds a queue's rolling window from the
    /// stored real-time figures when the statistics restart.
    /// </summary>
    public class QueueLastXMinuteDataTests
    {
        [Fact]
        public void RestoredAnswerTimeIsTheStoredTotal()
        {
            var queue = new Queue(Guid.NewGuid(), null, "999", "Test", new StatisticMgr());
            var window = new QueueLastXMinuteData(queue, 15);

            // Four calls answered in 125 seconds in all, 31 seconds on average.
            window.RestoreStats(4, TimeSpan.FromSeconds(125), TimeSpan.FromSeconds(31), 100, 100, 4, 0, 0, 0,
                40, 0, 0, TimeSpan.Zero, 4, TimeSpan.FromSeconds(160), 4);

            Assert.Equal(125, window.TotalTTAns);
            Assert.Equal(31, window.ASA);
        }
    }
}
