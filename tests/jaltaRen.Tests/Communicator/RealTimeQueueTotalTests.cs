using System;
using jaltaRen.Framework.Oranda.Communications.RealTime;
using Xunit;

namespace jaltaRen.Tests.Communicator
{
    /// <summary>
    /// A queue's totals event derives its offered count and its service levels from the counts
    /// that it is handed, and writes them on the wire in place of what the caller passed.
    /// </summary>
    public class RealTimeQueueTotalTests
    {
        [Fact]
        public void Offered_and_service_levels_are_derived_from_the_counts_and_written()
        {
            var args = new RTQueueTotalEventArgs(Guid.NewGuid(), 8, 1, 1, 0,
                TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero, 99, 99, TimeSpan.Zero, 0, 0,
                10, TimeSpan.Zero, 0, 0, 8, 0, 0, 0,
                4, 3, 0, 0, 0, 0, 0, 90);

            Assert.Equal(10, args.Offered);
            Assert.Equal(80, args.LastHourServiceLevelPercentage);
            Assert.Equal(75, args.Last15MinutesServiceLevelPercentage);
            Assert.Equal(TimeSpan.FromSeconds(90), args.LastHourAverageHandled);

            string[] fields = args.Serialize().Split('|');
            Assert.Equal("QueueTotal", fields[0]);
            Assert.Equal("10", fields[2]);
            Assert.Equal("80", fields[23]);

            // Nothing offered gives 0, not a division by zero; no talk time gives zero.
            var empty = new RTQueueTotalEventArgs(Guid.NewGuid(), 0, 0, 0, 0,
                TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero, 0, 0, TimeSpan.Zero, 0, 0,
                0, TimeSpan.Zero, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, -5);
            Assert.Equal(0, empty.LastHourServiceLevelPercentage);
            Assert.Equal(TimeSpan.Zero, empty.LastHourAverageHandled);
        }
    }
}
