using System;
using jaltaRen.QueueControlLib;
using Xunit;

namespace jaltaRen.Tests.EnterpriseServer
{
    /// <summary>
    /// The default 24/7 queue control schedule must end each day at midnight, not reach into the
    /// next day.
    /// </summary>
    public class QueueControlScheduleTests
    {
        [Fact]
        public void DefaultScheduleEndsAtMidnight()
        {
            var schedule = new QueueControlSchedule();

            Assert.Equal(TimeSpan.FromHours(24), schedule.GetEndTimeForDay(DayOfWeek.Monday));
        }
    }
}
