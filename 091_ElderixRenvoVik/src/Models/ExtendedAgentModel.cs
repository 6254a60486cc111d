/*
 * Extends AgentModel with a name and a last-assigned timestamp.
 */
using System;

namespace Elderix.RenvoVik.Models
{
    public class ExtendedAgentModel : AgentModel
    {
        public string Name { get; set; }

        public DateTimeOffset LastAssignedToCaseOn { get; set; }
    }
}
