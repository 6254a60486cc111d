/*
 * Describes agents retrieving a held party as a plain ServiceBusMessage. Both constructors end in
 * the five-argument one, and the four-argument form supplies an empty media string.
 */
using System;
using System.Collections.Generic;


namespace jaltaRen.Server.Messaging
{
    /// <summary>
    /// Message which informs that an agent is retrieving held party
    /// </summary>
    [Serializable]
    public class AgentRetrievingHeldParty : ServiceBusMessage
    {
        public AgentRetrievingHeldParty(string messageID, List<Guid> agentIDs, string heldPartyID, DateTimeOffset eventTime)
            : this(messageID, agentIDs, heldPartyID, eventTime, "")
        {
        }

        public AgentRetrievingHeldParty(string messageID, List<Guid> agentIDs, string heldPartyID, DateTimeOffset eventTime, string mediaSpecificInfo)
            :base(messageID, eventTime)
        {
            // The caller's list is kept by reference, not copied, so later edits to it show
            // through this message; a null list is stored as is.
            AgentIDs = agentIDs;
            // The held party is a string ID, unlike the Guid agent IDs.
            HeldPartyID = heldPartyID;
            MediaSpecificInfo = mediaSpecificInfo;
        }

        /// <summary>  AgentIDs </summary>
        public List<Guid> AgentIDs { get; set; }

        /// <summary>  HeldPartyID </summary>
        public String HeldPartyID { get; set; }
    }
}
