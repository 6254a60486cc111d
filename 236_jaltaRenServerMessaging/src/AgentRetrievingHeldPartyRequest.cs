/*
 * Carries the same data as AgentRetrievingHeldParty but derives from ServiceBusMessageRequest, so
 * it goes out as a request rather than a plain message. The short constructor chains with an empty
 * media string.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.Server.Messaging
{
    /// <summary>
    /// AgentRetreivingHeldParty as a BusRequest
    /// </summary>
    [Serializable]
    public class AgentRetrievingHeldPartyRequest : ServiceBusMessageRequest
    {
        public AgentRetrievingHeldPartyRequest(string messageID, List<Guid> agentIDs, string heldPartyID, DateTimeOffset eventTime)
            : this(messageID, agentIDs, heldPartyID, eventTime, "")
        {
        }

        public AgentRetrievingHeldPartyRequest(string messageID, List<Guid> agentIDs, string heldPartyID, DateTimeOffset eventTime, string mediaSpecificInfo)
            : base(messageID, eventTime)
        {
            // The list reference is stored without copying or a null check, so the sender must not
            // change it after building the request.
            AgentIDs = agentIDs;
            HeldPartyID = heldPartyID;
            MediaSpecificInfo = mediaSpecificInfo;
        }

        /// <summary>  AgentIDs </summary>
        public List<Guid> AgentIDs { get; set; }

        /// <summary>  HeldPartyID </summary>
        public String HeldPartyID { get; set; }
    }
}
