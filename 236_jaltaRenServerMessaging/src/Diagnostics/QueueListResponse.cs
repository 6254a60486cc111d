/*
 * Reply carrying a list of queues; Queues stays null until the responder assigns it.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.Server.Messaging.Diagnostics
{
    [Serializable]
    public class QueueListResponse : ResponseMessage
    {
        public QueueListResponse(Guid correlationId) : base(correlationId)
        {
        }

        public List<Queue> Queues { get; set; }
    }
}
