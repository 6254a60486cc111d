using System;
using System.Data;
using System.Linq;
using Elderix.Routing.Common.WorkflowExtensions.Tracking;
using Xunit;

namespace jaltaRen.Tests.Routing
{
    /// <summary>
    /// The workflow tracking records go to SQL through EntityDataReaderExtensions: ToDataTable and
    /// AsDataReader (which BulkLoad hands to SqlBulkCopy) read one row a record, one column a property.
    /// </summary>
    public class TrackingDataReaderTests
    {
        [Fact]
        public void ToDataTable_HoldsOneRowPerTrackingRecord()
        {
            var id = Guid.NewGuid();
            var records = new[]
            {
                new EventTrackingRecord { WorkflowInstanceId = id, WorkflowRecordNumber = 1, EventType = "WorkflowInstanceRecord", Data = "State:Started" },
                new EventTrackingRecord { WorkflowInstanceId = id, WorkflowRecordNumber = 2, EventType = "ActivityStateRecord", Data = null },
            };

            DataTable table = records.ToDataTable();

            Assert.Equal("EventTrackingRecord", table.TableName);
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal(id, table.Rows[1]["WorkflowInstanceId"]);
            Assert.Equal(2L, table.Rows[1]["WorkflowRecordNumber"]);
            Assert.Equal(DBNull.Value, table.Rows[1]["Data"]);
        }

        [Fact]
        public void AsDataReader_FlattensAnonymousRowsWithoutPrefix()
        {
            var rows = new[] { new { Name = "q1", Inner = new { Count = 3, When = (DateTime?)null } } };

            using (IDataReader reader = rows.AsDataReader())
            {
                Assert.Equal(new[] { "Name", "Count", "When" }, Enumerable.Range(0, reader.FieldCount).Select(reader.GetName));
                Assert.True(reader.Read());
                Assert.Equal(3, reader.GetInt32(reader.GetOrdinal("Count")));
                Assert.True(reader.IsDBNull(2));
                Assert.False(reader.Read());
            }
        }
    }
}
