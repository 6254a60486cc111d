/*
 * Pairs an id with a media type and an agent-group presence state, both aliased to
 * Elderix.DralelioConfig.Models enums.
 */
using AgentGroupPresenceState = Elderix.DralelioConfig.Models.AgentGroupPresenceState;
using MediaType = Elderix.DralelioConfig.Models.MediaType;
using System;
using jaltaRen.Configuration.BusinessObjects;

namespace Elderix.RenvoVik.Models
{
    public class EmployeeAgentGroupStatus
    {
        public Guid Id { get; set; }
        public MediaType Type { get; set; }
        public AgentGroupPresenceState Status { get; set; }
    }
}
