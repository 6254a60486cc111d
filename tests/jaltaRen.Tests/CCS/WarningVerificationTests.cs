using System;
using jaltaRen.CCS.Client.TimebarView;
using jaltaRen.CCS.Data;
using Xunit;

namespace jaltaRen.Tests.CCS
{
    /// <summary>The CCS client's holiday warnings (094 WarningVerification) over the loaded configuration's holidays.</summary>
    public class WarningVerificationTests
    {
        [Fact]
        public void Only_enabled_holidays_are_found_on_their_fixed_date_or_weekday_pattern()
        {
            var holidays = SchedulingData.Instance.ConfigurationData.tblHoliday;
            // Months and the pattern's count are stored from 0: December 25, the fourth Thursday of November, a disabled December 26.
            var christmas = holidays.AddtblHolidayRow(Guid.NewGuid(), "Christmas", true, false, true, false, 0, 11, 25, 0, 0, 0);
            var thanksgiving = holidays.AddtblHolidayRow(Guid.NewGuid(), "Thanksgiving", true, false, false, true, 0, 0, 0, (int)DayOfWeek.Thursday, 10, 3);
            var boxingDay = holidays.AddtblHolidayRow(Guid.NewGuid(), "Boxing Day", false, false, true, false, 0, 11, 26, 0, 0, 0);
            try
            {
                DateTime[] days = { new DateTime(2026, 11, 19), new DateTime(2026, 11, 26), new DateTime(2026, 12, 25), new DateTime(2026, 12, 26) };
                Assert.Equal(new[] { new DateTime(2026, 11, 26), new DateTime(2026, 12, 25) }, WarningVerification.GetHolidays(days));

                Assert.True(WarningVerification.HasHoliday(new[] { new DateTime(2027, 12, 25) }));
                Assert.False(WarningVerification.HasHoliday(new[] { new DateTime(2026, 12, 26), new DateTime(2026, 11, 19) }));
                Assert.True(WarningVerification.IsDateInThisHoliday(thanksgiving.HolidayID, new DateTime(2027, 11, 25)));
                Assert.False(WarningVerification.IsDateInThisHoliday(boxingDay.HolidayID, new DateTime(2026, 12, 26)));
            }
            finally
            {
                foreach (var row in new[] { christmas, thanksgiving, boxingDay }) holidays.RemovetblHolidayRow(row);
            }
        }
    }
}
