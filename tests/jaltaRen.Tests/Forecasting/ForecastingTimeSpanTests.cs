using System;
using jaltaRen.Forecasting;
using Xunit;

namespace jaltaRen.Tests.Forecasting
{
    /// <summary>
    /// The historical days a forecast is built from: a date range on chosen weekdays, every Xth
    /// week, as the history form adds it to its selected dates.
    /// </summary>
    public class ForecastingTimeSpanTests
    {
        [Fact]
        public void Every_second_week_counted_from_the_start_day_keeps_only_the_chosen_weekdays()
        {
            // Wednesday 7 January to Wednesday 28 January 2026, Mondays and Wednesdays, every 2 weeks.
            ForecastingTimeSpan span = new ForecastingTimeSpan(new DateTime(2026, 1, 7), new DateTime(2026, 1, 28),
                true, false, true, false, false, false, false, 2, false);

            Assert.Equal(new[]
            {
                new DateTime(2026, 1, 7), new DateTime(2026, 1, 12),
                new DateTime(2026, 1, 21), new DateTime(2026, 1, 26)
            }, span.GetAllDates());
        }
    }
}
