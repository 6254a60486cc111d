/*
 * Workflow event reporting that a work item left a queue, with the cause. The shorter constructor
 * passes Guid.Empty as the workflow instance. Neither constructor sets TargetDevice or
 * TargetDeviceType, so they keep their defaults unless assigned.
 */
using System;

using Newtonsoft.Json;

using jaltaRen.CallControl.Events;
using jaltaRen.Lookup;
using jaltaRen.Server.Messaging.Common;

namespace jaltaRen.Server.Messaging
{
    [Serializable]
    public class WorkItemDequeued : WorkflowMessage
    {
        public WorkItemDequeued( string messageID, Guid queueID, OutQueueEventCause cause, DateTimeOffset eventTime )
            : this( messageID, queueID, cause, eventTime, Guid.Empty )
        {
        }

        public WorkItemDequeued( string messageID, Guid queueID, OutQueueEventCause cause, DateTimeOffset eventTime, Guid workflowInstanceId )
            : base( messageID, eventTime, workflowInstanceId )
        {
            QueueID = queueID;
            Cause = cause;
        }

        public Guid QueueID { get; set; }

        public OutQueueEventCause Cause { get; set; }

        public Guid TargetDevice { get; set; }

        public DeviceTypes TargetDeviceType { get; set; }

    }
}
