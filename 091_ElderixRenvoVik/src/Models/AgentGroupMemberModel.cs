/*
 * Describes one agent-group member: its identity and skill level, and for each of voice, email,
 * chat, SMS and open media an optional agent reference and an optional default presence state. The
 * presence type is aliased to the Elderix.DralelioConfig.Models enum, so the imported jaltaRen
 * namespaces cannot supply a type of the same name.
 */
using AgentGroupPresenceState = Elderix.DralelioConfig.Models.AgentGroupPresenceState;
using System;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;

namespace Elderix.RenvoVik.Models
{
    public class AgentGroupMemberModel : Resource
    {
        public Guid Id { get; set; }

        public string Reporting { get; set; }

        public string Name { get; set; }

        public int SkillLevel { get; set; }

        public Guid? VoiceAgentRefId { get; set; }
        public AgentGroupPresenceState? VoicePresenceStateDefault { get; set; }

        public Guid? EmailAgentRefId { get; set; }
        public AgentGroupPresenceState? EmailPresenceStateDefault { get; set; }

        public Guid? ChatAgentRefId { get; set; }
        public AgentGroupPresenceState? ChatPresenceStateDefault { get; set; }

        public Guid? SmsAgentRefId { get; set; }
        public AgentGroupPresenceState? SmsPresenceStateDefault { get; set; }

        public Guid? OpenMediaAgentRefId { get; set; }
        public AgentGroupPresenceState? OpenMediaPresenceStateDefault { get; set; }
    }
}
