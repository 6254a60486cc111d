/*
 * Registers a router callback for an offer-to-agent-group activity under a workflow bookmark name,
 * passing an interval and the conversation's media record.
 */
namespace Elderix.Routing.Common.WorkflowExtensions
{
    using global::System;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using global::Elderix.Routing.Workflow.Common.Media;

    public interface IOfferToAgentGroupExtension
    {
        void AddAcdRouterCallback(string activityId, IConversationRouterExtension conversationRouterExtension, string bookmarkName, TimeSpan interval, IMediaRecord mediaRecord);
    }
}
