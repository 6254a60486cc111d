using System;
using System.Collections.Generic;

using MassTransit;

using Newtonsoft.Json;

using jaltaRen.CallControl.Events;
using jaltaRen.Lookup;
using jaltaRen.Server.Messaging.Common;

namespace jaltaRen.Server.Messaging
{
    /// <summary>
    /// Offer event. CorrelationId is the transaction id, which matches it with the OfferToAgentAck
    /// or OfferToAgentNack.
    /// </summary>
    [Serializable]
    public class WorkItemOfferedToAgent : WorkflowMessage, CorrelatedBy<Guid>
    {
        /// <summary>
        /// Uses Guid.Empty as the workflow instance.
        /// </summary>
        public WorkItemOfferedToAgent( Guid transactionId, string messageID, Guid agentID, WorkItemOfferedToAgentReason reason,
            DateTimeOffset eventTime, TimeSpan requeueTime)
            : this(transactionId, messageID, agentID, reason, eventTime, Guid.Empty, requeueTime)
        {
        }

        public WorkItemOfferedToAgent( Guid transactionId, string messageID, Guid agentID, WorkItemOfferedToAgentReason reason, 
            DateTimeOffset eventTime, Guid workflowInstanceId, TimeSpan requeueTime )
            : base( messageID, eventTime, workflowInstanceId )
        {
            AgentID = agentID;
            CorrelationId = transactionId;
            RequeueTime = requeueTime;
            Reason = reason;
        }

        public Guid AgentID { get; set; }
        /// <summary>
        /// Holds the transactionId passed in, not a newly generated id.
        /// </summary>
        public Guid CorrelationId { get; set; }
        public TimeSpan RequeueTime { get; set; }

        public WorkItemOfferedToAgentReason Reason { get; set; }
        
        /// <summary>
        /// Gets the AnswerBy Count to see if the agent group offer needs to be islated. The count is specified in the workflow.
        /// </summary>
        public int AnswerBy { get; set; }

        /// <summary>
        /// No constructor sets this, so it is null unless assigned.
        /// </summary>
        public List<KeyValuePair<int, string>> OfferedAgentGroups { get; set; }
        /// <summary>
        ///  Gets the source agent group which answered the call
        /// </summary>
        public KeyValuePair<int, string> AnsweringAgentGroup { get; set; }

        // Agent based re-seize
        public TimeSpan ReseizeTimer { get; set; }

        // Will be used for internal locked call offer
        public string CallingDevice { get; set; }
        public string ScreenPopOnRingingUrl { get; set; }
    }
}
