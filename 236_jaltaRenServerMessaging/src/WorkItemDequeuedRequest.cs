/*
 * Correlated request form of the dequeue event, with the same queue, cause and target fields. It
 * gets a new CorrelationId and, unlike WorkItemDequeued, has no workflow instance.
 */
using System;

using MassTransit;

using Newtonsoft.Json;

using jaltaRen.CallControl.Events;
using jaltaRen.Lookup;
using jaltaRen.Server.Messaging.Common;

namespace jaltaRen.Server.Messaging
{
    [Serializable]
    public class WorkItemDequeuedRequest : ServiceBusMessageRequest
    {
        public WorkItemDequeuedRequest( string messageID, Guid queueID, OutQueueEventCause cause, DateTimeOffset eventTime )
            : base( messageID, eventTime )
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
