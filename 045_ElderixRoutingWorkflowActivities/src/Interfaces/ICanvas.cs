namespace Elderix.Routing.Workflow.Activities.Interfaces
{
    /// <summary>
    /// The root canvas of a workflow.
    /// </summary>
    public interface ICanvas
    {
        string DisplayName { get; set; }
        bool EnableValidationRule { get; set; }
    }
}
