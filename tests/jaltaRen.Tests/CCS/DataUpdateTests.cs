using System;
using jaltaRen.CCS.ClientRemoting.RemotingBusinessObjects;
using jaltaRen.CCS.Common;
using Xunit;

namespace jaltaRen.Tests.CCS
{
    /// <summary>Row operations of one CCS update merging by row (184 DataUpdate.AddDataRowOperation).</summary>
    public class DataUpdateTests
    {
        private static DataRowOperation Op(DataOperationType type, Guid id) =>
            new DataRowOperation(DataSetType.ConfigurationData, "tblJobType", type, new DataRowKey(id), null, null);

        [Fact]
        public void An_update_after_an_insert_is_sent_as_the_insert_and_a_delete_after_an_insert_undoes_both()
        {
            var update = new DataRowUpdate(DataUpdateType.ScheduleConfiguration);
            Guid kept = Guid.NewGuid(), undone = Guid.NewGuid();

            Assert.True(update.AddDataRowOperation(Op(DataOperationType.Add, kept)));
            Assert.True(update.AddDataRowOperation(Op(DataOperationType.Modify, kept)));
            Assert.Equal(DataOperationType.Add, update.GetDataRowOperation(kept).DataOperationType);

            Assert.True(update.AddDataRowOperation(Op(DataOperationType.Add, undone)));
            Assert.False(update.AddDataRowOperation(Op(DataOperationType.Delete, undone)));
            Assert.Null(update.GetDataRowOperation(undone));
            Assert.False(update.AddDataRowOperation(Op(DataOperationType.Add, kept)));
            Assert.Single(update.DataRowOperations);
        }

        [Fact]
        public void A_business_hours_row_deleted_and_inserted_again_is_kept_once_as_an_update()
        {
            var update = new DataRowUpdate(DataUpdateType.ScheduleConfiguration);
            Guid schedule = Guid.NewGuid();
            var key = new DataRowKey(new object[] { schedule, TimeSpan.FromHours(8) });

            Assert.True(update.AddDataRowOperation(new DataRowOperation(DataSetType.ConfigurationData, "tblScheduleBusinessHours", DataOperationType.Delete, key, null, null)));
            Assert.True(update.AddDataRowOperation(new DataRowOperation(DataSetType.ConfigurationData, "tblScheduleBusinessHours", DataOperationType.Add, key, null, null)));
            Assert.Equal(DataOperationType.Modify, Assert.Single(update.DataRowOperations).DataOperationType);
            Assert.True(update.BusinessHoursChanged(schedule));
        }

        [Fact]
        public void A_shift_deleted_and_inserted_again_undoes_both()
        {
            var update = new DataRowUpdate(DataUpdateType.ScheduleConfiguration);
            Guid shift = Guid.NewGuid(), employee = Guid.NewGuid();
            var start = new DateTime(2024, 3, 4, 9, 0, 0);
            PrimaryTimeEventOperation Shift(DataOperationType type) =>
                new PrimaryTimeEventOperation("tblPrimaryTimeEvent", type, shift, employee, Guid.Empty, start, start.AddHours(8), EventType.Shift, false, false);

            Assert.True(update.AddDataRowOperation(Shift(DataOperationType.Delete)));
            Assert.False(update.AddDataRowOperation(Shift(DataOperationType.Add)));
            Assert.Empty(update.DataRowOperations);
        }
    }
}
