/*
 * Message reporting that a workflow failed to run on a media server, with a reason string. The
 * server ID and reason have private setters and are fixed by the constructor; the workflow
 * reference and the exception are set afterwards.
 */
using System;

using jaltaRen.CallControl.Events;
using jaltaRen.Lookup;

namespace jaltaRen.Server.Messaging
{
    [Serializable]
    public class WorkflowFailedToExecute : ServiceBusMessage
    {
        // CTOR
        public WorkflowFailedToExecute(string messageId, DateTimeOffset eventTime, string mediaServerId, string reason)
            : base(messageId, eventTime)
        {
            MediaServerId = mediaServerId;
            Reason = reason;
        }

        // PROPS
        public string MediaServerId { get; private set; }
        public string Reason { get; private set; }
        public Guid InboundRoutingWorkflowRefID { get; set; }
        public Exception Exception { get; set; }
    }
}
