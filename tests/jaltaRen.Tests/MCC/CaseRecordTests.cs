using System;
using System.Collections.Generic;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using Xunit;

namespace jaltaRen.Tests.MCC
{
    // A case's index record is filled from the index's field strings by property name, as the
    // case index controller reads it back, and keeps its own state history.
    public class CaseRecordTests
    {
        [Fact]
        public void FieldStringsAreParsedIntoTheCaseRecord()
        {
            var queueId = Guid.NewGuid();
            var record = new CaseRecord("C-17");
            Assert.Null(record.DateModified);

            record.SetPropertyValues(new Dictionary<CasePropertyName, string>
            {
                { CasePropertyName.State, "InProgress" },
                { CasePropertyName.Subject, "Printer on fire" },
                { CasePropertyName.Likes, "3" },
                { CasePropertyName.Suggestable, "1" },
                { CasePropertyName.LastQueueId, queueId.ToString() },
                { CasePropertyName.NotificationDateTime, "2024-03-05T10:15:30.1234567Z" },
            });

            Assert.Equal("caserecord", record.Type);
            Assert.Equal("InProgress", record.GetPropertyValue(CasePropertyName.State));
            Assert.Equal("Printer on fire", record.Subject);
            Assert.Equal(3, record.Likes);
            Assert.True(record.Suggestable);
            Assert.Equal(queueId, record.LastQueueId);
            Assert.Equal(new DateTime(2024, 3, 5, 10, 15, 30, 123, DateTimeKind.Utc), record.NotificationDateTime);
            Assert.NotNull(record.DateModified);

            // A null field string clears the property.
            record.SetPropertyValues(new Dictionary<CasePropertyName, string> { { CasePropertyName.Likes, null } });
            Assert.Null(record.Likes);
        }

        [Fact]
        public void ClosingACaseStampsItsClosingDateOnlyOnAChange()
        {
            var record = new CaseRecord("C-18") { State = "Pending" };
            Assert.Null(record.DateStateModified);

            record.State = "pending";
            Assert.Null(record.DateStateModified);

            record.State = "Closed";
            Assert.NotNull(record.DateStateModified);
            var closed = record.DateClosed;
            Assert.NotNull(closed);

            // Reopening keeps the earlier closing date.
            record.State = "InProgress";
            Assert.Equal(closed, record.DateClosed);

            Assert.Throws<FormatException>(() => record.SetPropertyValues(
                new Dictionary<CasePropertyName, string> { { CasePropertyName.WasReopened, "yes" } }));
        }
    }
}
