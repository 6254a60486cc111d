/*
 * Declares routing a media record to an optional queue id and an awaitable active-conversation
 * check, each with a TimeSpan timeout.
 */
#region Using Directives
using System;
using System.Threading.Tasks;
#endregion

namespace Elderix.Routing.Workflow.Common.Media
{
    public interface IRoutingActions
    {
        void Route(IMediaRecord mediaRecord, Guid? queueId, TimeSpan timeout);

        Task ValidateActiveConversation(IMediaRecord mediaRecord, TimeSpan timeout);
    }
}
