/*
 * Event reporting that a conference was formed from an agent's device, naming the call legs of the
 * agent, the other party and the added party. Unlike WorkItemConferencingRequest, which has the
 * same fields plus a pending flag, it carries no correlation ID.
 */
using System;

using Newtonsoft.Json;

using jaltaRen.Lookup;
using jaltaRen.Server.Messaging.Common;

namespace jaltaRen.Server.Messaging
{
    [Serializable]
    public class WorkItemConferenced : ServiceBusMessage
    {
        public WorkItemConferenced( string messageID, Guid fromDevice, string agentCallLegId, string otherPartyCallLegId, string addedPartyCallLegId, DateTimeOffset eventTime )
            : base( messageID, eventTime )
        {
            FromDeviceId = fromDevice;
            AgentCallLegId = agentCallLegId;
            OtherPartyCallLegId = otherPartyCallLegId;
            AddedPartyCallLegId = addedPartyCallLegId;
        }

        // Props
        public Guid FromDeviceId { get; set; }

        public string AgentCallLegId { get; set; }
        public string OtherPartyCallLegId { get; set; }
        public string AddedPartyCallLegId { get; set; }
    }
}
