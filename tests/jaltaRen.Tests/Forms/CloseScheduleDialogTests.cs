using System;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.CCS.Client.CustomControls;
using jaltaRen.CCS.Client.Dialogs;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;
using Xunit;

namespace jaltaRen.Tests.Forms
{
    // The CCS client's "close schedules" dialog (094 CloseScheduleDialog): it lists the loaded
    // schedules, and closing the selected ones drops their shifts, and the employees who belong to
    // no schedule still loaded, from the local data, while the other schedule stays as it was.
    public class CloseScheduleDialogTests
    {
        [Fact]
        public void ClosingOneScheduleKeepsTheOtherAndTheEmployeesStillInIt()
        {
            var data = SchedulingData.Instance;
            var config = data.ConfigurationData;
            var events = data.TimeEventData;
            Guid closed = Guid.NewGuid(), kept = Guid.NewGuid(), onlyClosed = Guid.NewGuid(), inBoth = Guid.NewGuid();
            var day = new DateTime(2027, 2, 1, 8, 0, 0);
            config.tblSchedule.AddtblScheduleRow(closed, "Evenings", true, false, 0, day, Guid.Empty, Guid.Empty);
            config.tblSchedule.AddtblScheduleRow(kept, "Days", true, false, 0, day, Guid.Empty, Guid.Empty);
            config.tblScheduleEmployeeRelation.Rows.Add(closed, onlyClosed);
            config.tblScheduleEmployeeRelation.Rows.Add(closed, inBoth);
            config.tblScheduleEmployeeRelation.Rows.Add(kept, inBoth);
            var closedLoaded = events.tblLoadedSchedule.AddtblLoadedScheduleRow(closed);
            var keptLoaded = events.tblLoadedSchedule.AddtblLoadedScheduleRow(kept);
            Func<Guid, DateTime, EventType, TimeEventData.tblPrimaryTimeEventRow> add = (employee, start, type) =>
                events.tblPrimaryTimeEvent.AddtblPrimaryTimeEventRow(Guid.NewGuid(), employee, start, start.AddHours(8), (byte)type, null, false, null, false);
            events.tblShiftTimeEvent.AddtblShiftTimeEventRow(add(onlyClosed, day, EventType.Shift), closedLoaded, Guid.NewGuid(), 0);
            events.tblShiftTimeEvent.AddtblShiftTimeEventRow(add(inBoth, day, EventType.Shift), closedLoaded, Guid.NewGuid(), 0);
            var keptShift = events.tblShiftTimeEvent.AddtblShiftTimeEventRow(add(inBoth, day.AddDays(1), EventType.Shift), keptLoaded, Guid.NewGuid(), 0);
            events.tblTimeOffTimeEvent.AddtblTimeOffTimeEventRow(add(onlyClosed, day.AddDays(2), EventType.Timeoff), Guid.NewGuid());
            var keptTimeOff = events.tblTimeOffTimeEvent.AddtblTimeOffTimeEventRow(add(inBoth, day.AddDays(2), EventType.Timeoff), Guid.NewGuid());
            events.AcceptChanges();
            data.SynchTimeEventList();

            using (var dialog = new CloseScheduleDialog())
            {
                dialog.Show();
                System.Windows.Forms.Application.DoEvents();
                var grid = (ScheduleGridView)dialog.Controls.Find("scheduleGridView1", true).Single();
                Func<DataGridViewRow, string> name = row => (string)((System.Data.DataRowView)row.DataBoundItem)["DisplayName"];
                Assert.Equal(new[] { "Days", "Evenings" }, grid.Rows.Cast<DataGridViewRow>().Select(name).Where(n => n == "Days" || n == "Evenings"));
                foreach (DataGridViewRow row in grid.Rows)
                    row.Selected = name(row) == "Evenings";

                ((Button)dialog.Controls.Find("buttonClose", true).Single()).PerformClick();

                Assert.Equal(DialogResult.OK, dialog.DialogResult);
            }

            Assert.Null(events.tblLoadedSchedule.FindByScheduleID(closed));
            Assert.NotNull(events.tblLoadedSchedule.FindByScheduleID(kept));
            Assert.Empty(events.tblPrimaryTimeEvent.Where(row => row.EmployeeID == onlyClosed));
            Assert.Equal(new[] { keptShift.TimeEventID, keptTimeOff.TimeEventID }.OrderBy(id => id),
                events.tblPrimaryTimeEvent.Where(row => row.EmployeeID == inBoth).Select(row => row.TimeEventID).OrderBy(id => id));
            var listed = data.PrimaryTimeEventList.Cast<jaltaRen.CCS.Data.BusinessObjects.PrimaryTimeEvent>().ToList();
            Assert.Equal(2, listed.Count(item => item.EmployeeID == inBoth));
            Assert.DoesNotContain(listed, item => item.EmployeeID == onlyClosed);
        }
    }
}
