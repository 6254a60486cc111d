using System;
using System.Web;

namespace Elderix.DralelioConfig.Models
{
    /// <summary>
    /// Adds a display name and the time of the last case assignment to an agent.
    /// </summary>
    public class ExtendedAgentModel : AgentModel
    {
        public string Name { get; set; }
        /// <summary>
        /// Non-nullable, so an agent never assigned reads as DateTimeOffset.MinValue rather than
        /// null.
        /// </summary>
        public DateTimeOffset LastAssignedToCaseOn { get; set; }
    }
}
