/*
 * Flat row for one tracked event: the conversation and workflow instance it belongs to, when it
 * happened, its type and source, and a free-text data string, keyed by Id.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Elderix.Routing.Common.WorkflowExtensions.Tracking
{
    public class EventTrackingRecord
    {
        #region Properties

        [Key]
        public int Id { get; set; }

        public string ConversationId { get; set; }
        public Guid WorkflowInstanceId { get; set; }
        public long WorkflowRecordNumber { get; set; }
        public Int16 WorkflowType { get; set; }
        public DateTime EventTime { get; set; }
        public string EventType { get; set; }
        public string Source { get; set; }
        public string Data { get; set; }

        #endregion
    }
}
