/*
 * Presence states for an agent group; NotApplicable is zero.
 */
namespace Elderix.DralelioConfig.Models
{
    public enum AgentGroupPresenceState
    {
        NotApplicable = 0, NotPresent, Present, LastKnown,
    }
}
