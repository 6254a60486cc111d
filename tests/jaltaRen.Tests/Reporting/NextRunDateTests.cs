using System;
using DalvoRia;
using jaltaRen.Lookup;
using Xunit;

namespace jaltaRen.Tests.Reporting
{
    /// <summary>
    /// A schedule's next run, as the schedule page asks 249's ScheduledReportsControllerVB for it
    /// (through 310's ReportHelper.CalculateNextRunDate): intervals are quarter hours from midnight.
    /// </summary>
    public class NextRunDateTests
    {
        [Fact]
        public void A_weekly_schedule_runs_on_its_day_at_its_quarter_hour_within_a_week()
        {
            var next = new ScheduledReportsControllerVB().CalculateRunNextDate(RunTimes.EveryWednesday, 34);

            Assert.Equal(DayOfWeek.Wednesday, next.DayOfWeek);
            Assert.Equal(new TimeSpan(8, 30, 0), next.TimeOfDay);
            Assert.True(next > DateTime.Now);
            Assert.True(next <= DateTime.Today.AddDays(7).AddMinutes(34 * 15));
        }

        [Fact]
        public void A_daily_slot_already_passed_today_moves_to_tomorrow()
        {
            var next = new ScheduledReportsControllerVB().CalculateRunNextDate(RunTimes.EveryDay, 0);

            Assert.Equal(DateTime.Today.AddDays(1), next);
        }

        [Fact]
        public void A_weekday_schedule_never_lands_on_a_weekend()
        {
            var next = new ScheduledReportsControllerVB().CalculateRunNextDate(RunTimes.EveryWeekDay, 0);

            Assert.NotEqual(DayOfWeek.Saturday, next.DayOfWeek);
            Assert.NotEqual(DayOfWeek.Sunday, next.DayOfWeek);
            Assert.True(next > DateTime.Now && next <= DateTime.Today.AddDays(3));
        }
    }
}
