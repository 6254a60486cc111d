/*
 * Why a work item reached an agent; AgentPicked implicitly takes the value 1.
 */
namespace jaltaRen.Server.Messaging
{
    public enum WorkItemOfferedToAgentReason
    {
        Routed = 0,
        AgentPicked,
        AgentPickedReplica = 2,
        InitialRouting = 3,
        Dispatched = 4,
        OfferedToExternalAgent = 5,
    }
}
