/*
 * Counts conversations; the two flags choose whether voice and MCC ones count.
 */
namespace Elderix.Routing.Common.WorkflowExtensions
{
    public interface IConversationRouterDiagnostics
    {
        int ConversationCount(bool includeVoice, bool includeMcc);
    }
}
