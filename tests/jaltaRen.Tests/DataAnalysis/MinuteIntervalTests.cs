using System;
using jaltaRen.BAL.DataAnalysis.Statistics;
using Xunit;

namespace jaltaRen.Tests.DataAnalysis
{
    /// <summary>
    /// A minute-interval manager keys each time to the start of the window slot it falls in.
    /// </summary>
    public class MinuteIntervalTests
    {
        [Fact]
        public void ATimePastTheHourInAFortyMinuteSlotIsKeyedToTheSlotStart()
        {
            // 40-minute slots start at 00:00, 00:40, 01:20, ...; 01:25 lies in the 01:20 slot.
            var manager = new MinuteIntervalManager<int>(40);

            MinuteInterval<int> interval = manager.GetCreateInterval(new DateTime(2020, 3, 2, 1, 25, 0));

            Assert.Equal(new DateTime(2020, 3, 2, 1, 20, 0), interval.Start);
        }
    }
}
