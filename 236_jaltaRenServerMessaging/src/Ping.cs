using System;

namespace jaltaRen.Server.Messaging
{
    /// <summary>
    /// Proxy Subscription Service uses this to check which WorkflowMessageProcessors
    /// are running
    /// </summary>
    [Serializable]
    public class Ping : ServiceBusMessageRequest
    {

        /// <summary>
        /// Name of the WorkflowMessageProcessors you're trying to ping
        /// </summary>

        public string ToServiceName { get; set; }

        /// <summary>
        /// Name of the requesting service
        /// </summary>

        public string FromServiceName { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>

        public Ping(string toServiceName, string fromServiceName, DateTimeOffset eventTime)
            : base(toServiceName, eventTime)
        {
            // The target service name doubles as the message ID.
            ToServiceName = toServiceName;
            FromServiceName = fromServiceName;
        }
    }
}
