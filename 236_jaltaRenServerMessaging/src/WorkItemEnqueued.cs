using System;

using Newtonsoft.Json;

using jaltaRen.CallControl.Events;
using jaltaRen.Lookup;
using jaltaRen.Server.Messaging.Common;

namespace jaltaRen.Server.Messaging
{
    /// <summary>
    /// Raised when a work item enters a queue.
    /// </summary>
    [Serializable]
    public class WorkItemEnqueued : WorkflowMessage
    {
        /// <summary>
        /// Uses Guid.Empty for the workflow instance, no email item and an empty queue call id.
        /// </summary>
        public WorkItemEnqueued( string caseID, string messageID, Guid queueID, InQueueEventCause cause, string fromAddress,
                                 string fromName, string toAddress, string toName, string subject, DateTimeOffset eventTime )
            : this(caseID, messageID, queueID, cause, fromAddress, fromName, toAddress, toName, subject, eventTime, Guid.Empty, false, "")
        {
        }

        /// <summary>
        /// Json.NET uses this constructor. Parameters are matched to JSON properties by name, so
        /// callIdOfQueue has no matching property and may not round-trip.
        /// </summary>
        [JsonConstructor]
        public WorkItemEnqueued( string caseID, string messageID, Guid queueID, InQueueEventCause cause, string fromAddress,
                                 string fromName, string toAddress, string toName, string subject, DateTimeOffset eventTime, Guid workflowInstanceId, bool emailNewItem = false, string callIdOfQueue = "" )
            : base( messageID, eventTime, workflowInstanceId )
        {
            CaseID = caseID;
            QueueID = queueID;
            Cause = cause;
            FromAddress = fromAddress;
            FromName = fromName;
            ToAddress = toAddress;
            ToName = toName;
            Subject = subject;
            EmailNewItem = emailNewItem;
            // The property name is spelled CalIdOfQueue, and that spelling is the JSON field name.
            CalIdOfQueue = callIdOfQueue;
        }

        public string CaseID { get; set; }
        public Guid QueueID { get; set; }

        public InQueueEventCause Cause { get; set; }
        
        public string FromAddress { get; set; }

        /// <summary>
        /// Gets the friendly name associated with the mail "From" address
        /// </summary>
        public string FromName { get; set; }

        /// <summary>
        /// Gets the mail "To" address
        /// </summary>
        public string ToAddress { get; set; }

        /// <summary>
        /// Gets the friendly name associated with the mail "To" address
        /// </summary>
        public string ToName { get; set; }

        public string Subject { get; set; }

        /// <summary>
        /// Neither constructor sets this, so it stays default unless it is assigned afterwards.
        /// </summary>
        public DateTimeOffset TimeInQueue { get; set; }
        public DateTimeOffset TimeInSystem { get; set; }

        /// <summary>
        /// True if a new queue item is created for an email
        /// </summary>
        public bool EmailNewItem { get; set; }        
        
        /// <summary>
        /// Whether the work item is a callback type of call or not
        /// </summary>
        public bool IsCallback { get; set; }

        public string CalIdOfQueue { get; set; }
        public string ScreenPopOnRingingUrl { get; set; }
    }
}
