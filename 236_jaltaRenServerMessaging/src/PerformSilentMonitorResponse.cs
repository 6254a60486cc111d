using System;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Common;

namespace jaltaRen.Server.Messaging
{
    /// <summary>
    /// Response message for the SilentMonitor request
    /// </summary>
    [Serializable]
    public class PerformSilentMonitorResponse : ServiceBusMessageResponse
    {
        /// <summary>
        /// The ID for the agent that we asked to monitor
        /// </summary>

        public Guid AgentId { get; set; }


        /// <summary>
        /// The dialable/endpoint that we are supposed to send the supervisor
        /// to when they perform silent monitoring.  This can be a phone
        /// number or a device dialable
        /// </summary>

        public string SupervisorDialable { get; set; }


        /// <summary>
        /// The level of silent monitoring that is supported
        /// </summary>

        public SilentMonitorLevel Level { get; set; }


        /// <summary>
        /// The conversation ID of the silent monitor request
        /// </summary>

        public string ConversationId { get; set; }


        /// <summary>
        /// The reason why the SM succeeded or failed
        /// </summary>

        public OriginateResponseReason Reason { get; set; }


        /// <summary>
        /// The send time is taken from the local clock when this response is built, so callers
        /// cannot supply their own event time.
        /// </summary>
        public PerformSilentMonitorResponse(Guid correlationId,
            string messageId, Guid agentId, string supervisorDialable,
            SilentMonitorLevel level, string conversationId, OriginateResponseReason reason)
            : base(correlationId, messageId, DateTimeOffset.Now)
        {
            AgentId = agentId;
            this.SupervisorDialable = supervisorDialable;
            Level = level;
            ConversationId = conversationId;
            Reason = reason;
            // Success is derived from the reason rather than passed in: only Answered counts as
            // success, so every other reason produces a failed response.
            Success = (reason == OriginateResponseReason.Answered);
        }
    }
}
