#region Using Directives
using System;
#endregion

namespace Elderix.Routing.Workflow.Common.Media
{
    /// <summary>
    /// Defines actions that can be performed on a media server instance.
    /// </summary>
    public interface IElderixActions : IVoiceActions, IInteractiveActions, IRoutingActions
    {
        /// <summary>
        /// Ties the tap to a workflow by reference ID and bounds it with a timeout.
        /// </summary>
        void Tap(IMediaRecord mediaRecord, Guid workflowRefID, int actionTimeout);
    }
}
