using System;

using Newtonsoft.Json;

using jaltaRen.Lookup;
using jaltaRen.Server.Messaging.Common;

namespace jaltaRen.Server.Messaging
{
    /// <summary>
    /// Decline event. The constructor sets the agent, queue and reason, and the remaining fields
    /// are assigned afterwards.
    /// </summary>
    [Serializable]
    // Currently this message indicates that the agent approved the call but the MRG fires the acceptWorkItem command and receives the accepted or declined respose.
    public class AgentDeclinedWorkItem : ServiceBusMessage
    {
        public AgentDeclinedWorkItem( string messageID, Guid agentID, Guid queueId, AgentDeclinedReason reason, DateTimeOffset eventTime)
            : base( messageID, eventTime )
        {
            AgentID = agentID;
            QueueId = queueId;
            Reason = reason;
        }

        public Guid AgentID { get; set; }

        public Guid QueueId { get; set; }
        
        public AgentDeclinedReason Reason { get; set; }

        // Agent based re-seize
        public TimeSpan ReseizeTimer { get; set; }

        /// <summary>
        /// These calling fields are not set by the constructor and stay null unless assigned.
        /// </summary>
        public string CallingAgent { get; set; }
        public string CallingDeviceId { get; set; }
    }
}
