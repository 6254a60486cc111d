using System;

namespace Elderix.DralelioConfig.Models
{
    public class AgentGroupMemberModel : Resource
    {
        /// <summary>
        /// Unlike the alarm models, this id is a Guid and not an int.
        /// </summary>
        public Guid Id { get; set; }

        public string Reporting { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// The skill level has no range check here.
        /// </summary>
        public int SkillLevel { get; set; }

        /// <summary>
        /// Link to employee's voice quality service data in CCMS DB
        /// </summary>
        public Guid? VoiceAgentRefId { get; set; }

        /// <summary>
        /// Default presence state when the agent has been in group by agent application
        /// </summary>
        public AgentGroupPresenceState? VoicePresenceStateDefault { get; set; }

        /// <summary>
        /// Link to employee's email quality service data in CCMS DB
        /// </summary>
        public Guid? EmailAgentRefId { get; set; }

        /// <summary>
        /// Default presence state when the agent has been in group by agent application
        /// </summary>
        public AgentGroupPresenceState? EmailPresenceStateDefault { get; set; }

        /// <summary>
        /// Link to employee's chat quality service data in CCMS DB
        /// </summary>
        public Guid? ChatAgentRefId { get; set; }

        /// <summary>
        /// Default presence state when the agent has been in group by agent application
        /// </summary>
        public AgentGroupPresenceState? ChatPresenceStateDefault { get; set; }

        /// <summary>
        /// Link to employee's sms quality service data in CCMS DB
        /// </summary>
        public Guid? SmsAgentRefId { get; set; }

        /// <summary>
        /// Default presence state when the agent has been in group by agent application
        /// </summary>
        public AgentGroupPresenceState? SmsPresenceStateDefault { get; set; }

        /// <summary>
        /// Link to employee's open media quality service data in CCMS DB
        /// </summary>
        public Guid? OpenMediaAgentRefId { get; set; }

        /// <summary>
        /// Default presence state when the agent has been in group by agent application
        /// </summary>
        public AgentGroupPresenceState? OpenMediaPresenceStateDefault { get; set; }
    }
}
