/*
 * The categories of agent statistics that a status display can show.
 */
namespace AgentControlExtension.ViewModels
{
    public enum AgentStatusType
    {
        AverageTimes,
        ActiveCounts,
        TotalACDHandled,
        TotalNonACDHandled,
        TotalUnavailable
    }
}
