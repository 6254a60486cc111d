using System;
using System.Collections.Generic;
using jaltaRen.CCS.Common;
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

        [Fact]
        public void A_shift_starting_at_midnight_counts_toward_the_maximum_daily_work_time()
        {
            var config = SchedulingData.Instance.ConfigurationData;
            var events = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent;
            // Every warning read for a shift is off but the maximum daily work time.
            Preference[] warnings =
            {
                Preference.Warning_SchedOnCompanyHoliday, Preference.Warning_SchedOutsideBusinessHours, Preference.Warning_ViolatesTimeOffLOSQualification,
                Preference.Warning_ScheduledTimeOffAboveLimit, Preference.Warning_ScheduledTimeOffBelowLimit, Preference.Warning_TimeOffExceedAccruedHours,
                Preference.Warning_AboveShiftMaxHours, Preference.Warning_BelowShiftMinHours, Preference.Warning_OutsideShiftStartTimes,
                Preference.Warning_WithinEmployeeMinimumTimeBetweenShifts, Preference.Warning_ScheduledOutsideEmployeeAvailability,
                Preference.Warning_ExceedsEmployeeMaximumDailyWorkHours, Preference.Warning_BelowEmployeeMinimumDailyWorkHours,
                Preference.Warning_ExceedsEmployeeMaximumWeeklyWorkHours, Preference.Warning_BelowEmployeeMinimumWeeklyWorkHours,
                Preference.Warning_ExceedsEmployeeMaximumYearlyWorkHours, Preference.Warning_BelowEmployeeMinimumYearlyWorkHours, Preference.Warning_ShiftCausesOvertime,
            };
            var saved = new Dictionary<ConfigurationData.tblPreferenceRow, string>();
            foreach (Preference warning in warnings)
            {
                // A row the test adds is saved as null, to be removed afterwards.
                var row = config.tblPreference.FindByPreferenceID((short)warning);
                if (row == null)
                {
                    row = config.tblPreference.AddtblPreferenceRow((short)warning, "");
                    saved[row] = null;
                }
                else
                {
                    saved[row] = row.Value;
                }
                row.Value = (warning == Preference.Warning_ExceedsEmployeeMaximumDailyWorkHours).ToString();
            }
            Guid employee = Guid.NewGuid();
            var shiftType = config.tblShiftType.AddtblShiftTypeRow(Guid.NewGuid(), "Day", 0, false, TimeSpan.Zero, TimeSpan.FromHours(12), TimeSpan.FromHours(8), TimeSpan.Zero, TimeSpan.FromHours(23));
            var profile = config.tblEmployeeSchedulingProfile.NewtblEmployeeSchedulingProfileRow();
            profile.EmployeeID = employee;
            profile.MaximumDailyWorkTime = TimeSpan.FromHours(8);
            config.tblEmployeeSchedulingProfile.AddtblEmployeeSchedulingProfileRow(profile);
            // Four hours from midnight, then five more from 10:00 the same day: nine hours against a maximum of eight.
            var night = events.AddtblPrimaryTimeEventRow(Guid.NewGuid(), employee,
                new DateTime(2026, 3, 2), new DateTime(2026, 3, 2, 4, 0, 0), (byte)EventType.Shift, null, false, null, false);
            try
            {
                string expected = new System.Resources.ResourceManager("jaltaRen.CCS.Client.TimebarView.Strings", typeof(WarningVerification).Assembly).GetString("warnExceedsDailyWorkHours");
                Assert.Equal(Environment.NewLine + expected, WarningVerification.GetWarningsString(employee, EventType.Shift, shiftType.ShiftTypeID,
                    Guid.Empty, Guid.Empty, new DateTime(2026, 3, 2, 10, 0, 0), new DateTime(2026, 3, 2, 15, 0, 0)));
            }
            finally
            {
                events.RemovetblPrimaryTimeEventRow(night);
                config.tblEmployeeSchedulingProfile.RemovetblEmployeeSchedulingProfileRow(profile);
                config.tblShiftType.RemovetblShiftTypeRow(shiftType);
                foreach (var pair in saved)
                {
                    if (pair.Value == null) config.tblPreference.RemovetblPreferenceRow(pair.Key);
                    else pair.Key.Value = pair.Value;
                }
            }
        }
    }
}
