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
    }
}
