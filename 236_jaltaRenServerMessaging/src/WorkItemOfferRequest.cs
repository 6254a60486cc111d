/*
 * Request to offer a work item to an agent at a destination, with a new CorrelationId from the
 * base. The four-argument constructor passes an empty destination name to the five-argument one.
 */
using System;

using Newtonsoft.Json;

using jaltaRen.CallControl.Events;
using jaltaRen.Lookup;
using jaltaRen.Server.Messaging.Common;

namespace jaltaRen.Server.Messaging
{
    [Serializable]
    public class WorkItemOfferRequest : ServiceBusMessageRequest
    {
        public Guid AgentId { get; set; }

        public string DestinationId { get; set; }
        public string DestinationName { get; set; }

        /// <summary>
        /// Neither constructor sets this.
        /// </summary>
        public string OriginalCallId { get; set; }

        public WorkItemOfferRequestReason Reason { get; set; }

        public WorkItemOfferRequest( string messageID, Guid agentId, string calledid, DateTimeOffset eventTime )
            : this( messageID, agentId, calledid, string.Empty, eventTime )
        {
        }

        public WorkItemOfferRequest( string messageID, Guid agentId, string calledid, string calledName, DateTimeOffset eventTime )
            : base( messageID, eventTime )
        {
            AgentId = agentId;
            DestinationId = calledid;
            DestinationName = calledName;
            // Each constructed offer starts with the NewCall reason; a sender that needs another
            // reason sets it afterwards.
            Reason = WorkItemOfferRequestReason.NewCall;
        }

    }
}
