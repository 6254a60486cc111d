using System.Activities;

namespace Elderix.Routing.Workflow.Activities.Actions
{
    /// <summary>
    /// Sets a Variable with the digits collected from an inbound communication
    /// </summary>
    public partial class CollectDigits : Activity
    {
    }
}
