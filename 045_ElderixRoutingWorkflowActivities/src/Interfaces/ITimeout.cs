using System.Activities;

namespace Elderix.Routing.Workflow.Activities.Interfaces
{
    /// <summary>
    /// An activity that gives up after a timeout (milliseconds).
    /// </summary>
    public interface ITimeout
    {
        InArgument<int> Timeout { get; set; }
    }
}
