/*
 * Base for messages tied to a workflow instance. The ID is set once by the constructor and has a
 * private setter; WorkItemDequeued's shorter constructor passes Guid.Empty for it.
 */
using System;

using Newtonsoft.Json;

using jaltaRen.Lookup;
using jaltaRen.Server.Messaging.Common;

namespace jaltaRen.Server.Messaging
{
    [Serializable]
    public abstract class WorkflowMessage : ServiceBusMessage
    {
        public Guid WorkflowInstanceId { get; private set; }

        protected WorkflowMessage( string messageId, DateTimeOffset eventTime, Guid workflowInstanceId )
            : base( messageId, eventTime )
        {
            WorkflowInstanceId = workflowInstanceId;
        }
    }
}
