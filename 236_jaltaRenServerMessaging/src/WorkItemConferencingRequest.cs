/*
 * Request to conference a third party into an agent's call, identified by the device that starts
 * it and the three call-leg IDs. As a ServiceBusMessageRequest it gets a new CorrelationId, which
 * a WorkItemConferencingResponse must echo for a waiting sender to receive it.
 */
using System;

using Newtonsoft.Json;

using jaltaRen.Lookup;
using jaltaRen.Server.Messaging.Common;

namespace jaltaRen.Server.Messaging
{
    [Serializable]
    public class WorkItemConferencingRequest : ServiceBusMessageRequest
    {
        // CTOR
        
        public WorkItemConferencingRequest(string messageID, Guid fromDevice, string agentCallLegId, string otherPartyCallLegId, string addedPartyCallLegId, bool isPending, DateTimeOffset eventTime)
            : base( messageID, eventTime )
        {
            FromDeviceId = fromDevice;
            AgentCallLegId = agentCallLegId;
            OtherPartyCallLegId = otherPartyCallLegId;
            AddedPartyCallLegId = addedPartyCallLegId;
            // Stored as passed; the constructor gives it no default.
            IsPending = isPending;
        }

        // Props

        public bool IsPending { get; set; }

        public Guid FromDeviceId { get; set; }

        public string AgentCallLegId { get; set; }
        public string OtherPartyCallLegId { get; set; }
        public string AddedPartyCallLegId { get; set; }

        
    }
}
