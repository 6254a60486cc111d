using System;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;
using jaltaRen.CCS.Data.BusinessObjects;
using Xunit;

namespace jaltaRen.Tests.CCS
{
    /// <summary>A shift and its break, and a time off, over the CCS time event data (217 ShiftTimeEvent, BreakTimeEvent, TimeOffTimeEvent).</summary>
    public class ShiftTimeEventTests
    {
        [Fact]
        public void An_unpaid_break_is_taken_off_the_paid_time_and_the_budget_and_moves_within_its_shift()
        {
            var data = new TimeEventData();
            var config = SchedulingData.Instance.ConfigurationData;
            Guid employee = Guid.NewGuid(), schedule = Guid.NewGuid(), breakType = Guid.NewGuid();
            config.tblBreakType.AddtblBreakTypeRow(breakType, "Lunch", 0, TimeSpan.FromMinutes(30), false, false,
                TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero);
            config.tblEmployeePayroll.AddtblEmployeePayrollRow(employee, 20.0, true);

            var primary = data.tblPrimaryTimeEvent.AddtblPrimaryTimeEventRow(Guid.NewGuid(), employee,
                new DateTime(2024, 3, 4, 8, 0, 0), new DateTime(2024, 3, 4, 16, 0, 0), (byte)EventType.Shift, null, false, null, false);
            var shiftRow = data.tblShiftTimeEvent.AddtblShiftTimeEventRow(primary, data.tblLoadedSchedule.AddtblLoadedScheduleRow(schedule), Guid.NewGuid(), 0);
            var breakRow = data.tblEmbeddedTimeEvent.AddtblEmbeddedTimeEventRow(Guid.NewGuid(), shiftRow,
                TimeSpan.FromHours(3), TimeSpan.FromMinutes(30), (byte)EventType.Break, breakType, null);

            var shift = new ShiftTimeEvent(primary, shiftRow);
            var lunch = new BreakTimeEvent(breakRow, shift);
            shift.EmbeddedTimeEvents.Add(lunch);

            Assert.Equal(schedule, shift.ScheduleID);
            Assert.Equal(new DateTime(2024, 3, 4, 11, 0, 0), lunch.StartDateTime);
            Assert.Equal(TimeSpan.FromHours(7.5), shift.PaidDuration);
            Assert.Equal(150.0, shift.Budget);

            lunch.EndDateTime = new DateTime(2024, 3, 4, 12, 30, 0);
            Assert.Equal(TimeSpan.FromHours(4), breakRow.StartDelta);
            Assert.Equal(TimeSpan.FromMinutes(30), lunch.Duration);
            Assert.Same(shiftRow, breakRow.tblShiftTimeEventRow);

            Assert.Throws<ArgumentNullException>(() => new ShiftTimeEvent(primary, null));
        }

        [Fact]
        public void A_time_off_or_a_break_whose_type_is_not_configured_shows_an_empty_type_name()
        {
            var data = new TimeEventData();
            Guid employee = Guid.NewGuid();
            var timeOffPrimary = data.tblPrimaryTimeEvent.AddtblPrimaryTimeEventRow(Guid.NewGuid(), employee,
                new DateTime(2024, 3, 5, 8, 0, 0), new DateTime(2024, 3, 5, 16, 0, 0), (byte)EventType.Timeoff, null, false, null, false);
            var timeOff = new TimeOffTimeEvent(timeOffPrimary, data.tblTimeOffTimeEvent.AddtblTimeOffTimeEventRow(timeOffPrimary, Guid.NewGuid()));
            Assert.Equal(string.Empty, timeOff.EventTypeName);

            var shiftPrimary = data.tblPrimaryTimeEvent.AddtblPrimaryTimeEventRow(Guid.NewGuid(), employee,
                new DateTime(2024, 3, 6, 8, 0, 0), new DateTime(2024, 3, 6, 16, 0, 0), (byte)EventType.Shift, null, false, null, false);
            var shiftRow = data.tblShiftTimeEvent.AddtblShiftTimeEventRow(shiftPrimary, data.tblLoadedSchedule.AddtblLoadedScheduleRow(Guid.NewGuid()), Guid.NewGuid(), 0);
            var breakRow = data.tblEmbeddedTimeEvent.AddtblEmbeddedTimeEventRow(Guid.NewGuid(), shiftRow,
                TimeSpan.FromHours(2), TimeSpan.FromMinutes(15), (byte)EventType.Break, Guid.NewGuid(), null);
            Assert.Equal(string.Empty, new BreakTimeEvent(breakRow, new ShiftTimeEvent(shiftPrimary, shiftRow)).EventTypeName);
        }
    }
}
