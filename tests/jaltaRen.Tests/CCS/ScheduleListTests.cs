using System;
using jaltaRen.CCS.Data;
using jaltaRen.CCS.Data.BusinessObjects;
using Xunit;

namespace jaltaRen.Tests.CCS
{
    /// <summary>217's ScheduleList, which follows the schedule table the schedule configuration dialog edits.</summary>
    public class ScheduleListTests
    {
        [Fact]
        public void A_deleted_schedule_leaves_the_list_and_its_delete_is_accepted()
        {
            var schedules = new ConfigurationData().tblSchedule;
            schedules.Columns.Add("IsLoaded", typeof(bool));
            var list = new ScheduleList(schedules);
            Guid kept = Guid.NewGuid();
            schedules.AddtblScheduleRow(kept, "Days", true, false, 1, new DateTime(2024, 1, 1), Guid.Empty, Guid.Empty);
            var deleted = schedules.AddtblScheduleRow(Guid.NewGuid(), "Evenings", true, false, 1, new DateTime(2024, 1, 1), Guid.Empty, Guid.Empty);
            schedules.AcceptChanges();
            Assert.Equal(2, list.Count);

            deleted.Delete();
            schedules.AcceptChanges();
            Assert.Equal(kept, Assert.Single(list).ScheduleID);
        }
    }
}
