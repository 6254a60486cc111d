#region Using Directives
#endregion

namespace Elderix.Routing.Workflow.Common.Media
{
    /// <summary>
    /// The routing actions of open-media conversations (OpenMediaWorkflowHandler), asked for by
    /// the ACD router, the global media provider and the routing controller.
    /// </summary>
    public interface IOpenMediaActions : IRoutingActions
    {
    }
}
