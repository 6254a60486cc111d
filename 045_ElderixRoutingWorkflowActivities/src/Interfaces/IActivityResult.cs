using System.Activities;

namespace Elderix.Routing.Workflow.Activities.Interfaces
{
    /// <summary>
    /// The result of an activity of type T, handed to its branch conditions.
    /// </summary>
    public interface IActivityResult<T> where T : Activity
    {
    }
}
