using System;

namespace jaltaRen.Server.Messaging
{
    /// <summary>
    /// Proxy Subscription Service uses this to check which WorkflowMessageProcessors
    /// are running
    /// </summary>
    [Serializable]
    public class Pong : ServiceBusMessageResponse
    {

        /// <summary>
        /// Name of the WorkflowMessageProcesssors waiting for the response
        /// </summary>

        public string ToServiceName { get; set; }

        /// <summary>
        /// Name of the WorkflowMessageProcessor sending the response
        /// </summary>

        public string FromServiceName { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="correlationId"></param>
        /// <param name="toServiceName"></param>
        /// <param name="fromServiceName"></param>

        public Pong(Guid correlationId, string toServiceName, string fromServiceName)
            : base(correlationId, toServiceName, DateTimeOffset.Now)
        {
            // The target service name doubles as the message ID, mirroring Ping.
            ToServiceName = toServiceName;
            FromServiceName = fromServiceName;
        }
    }
}
