using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using Xunit;

namespace jaltaRen.Tests.DataAnalysis
{
    /// <summary>
    /// 137's QueueTotalsData, which splits a queue's answered calls across its four agent groups
    /// for the real-time boards.
    /// </summary>
    public class QueueTotalsDataTests
    {
        [Fact]
        public void CallsAllAnsweredByGroupFourGiveItTheWholeShare()
        {
            var queue = new Queue(Guid.NewGuid(), null, "999", "Test", null);
            var totals = new QueueTotalsData(new DateTime(2026, 1, 5, 10, 0, 0), queue);

            totals.ExternalACDCount = 3;
            totals.Ans4Count = 3;

            Assert.Equal(0, totals.Ans1Percent);
            Assert.Equal(100, totals.Ans4Percent);
        }
    }
}
