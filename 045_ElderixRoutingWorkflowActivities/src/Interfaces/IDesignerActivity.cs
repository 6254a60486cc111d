namespace Elderix.Routing.Workflow.Activities.Interfaces
{
    /// <summary>
    /// Marks an activity that the workflow designer places on a canvas.
    /// </summary>
    public interface IDesignerActivity
    {
    }
}
