/*
 * Response reporting that an agent accepted a work item, tied to its request by the correlation ID
 * the caller passes in. The shorter constructor passes an empty media-specific string to the
 * longer one.
 */
using System;

using Newtonsoft.Json;

using jaltaRen.Lookup;
using jaltaRen.Server.Messaging.Common;

namespace jaltaRen.Server.Messaging
{
    [Serializable]
    public class AgentAcceptedWorkItem : ServiceBusMessageResponse
    {
        public AgentAcceptedWorkItem( Guid correlationId, string messageID, Guid agentID, DateTimeOffset eventTime )
            : this( correlationId, messageID, agentID, eventTime, "" )
        {
        }
        public AgentAcceptedWorkItem( Guid correlationId, string messageID, Guid agentID, DateTimeOffset eventTime, string mediaSpecificInfo )
            : base( correlationId, messageID, eventTime )
        {
            AgentID = agentID;
            // Replaces the empty MediaSpecificInfo set by the base constructor with the caller's
            // value.
            MediaSpecificInfo = mediaSpecificInfo;
        }

        public Guid AgentID { get; set; }
    }
}
