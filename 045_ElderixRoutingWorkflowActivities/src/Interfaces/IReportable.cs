namespace Elderix.Routing.Workflow.Activities.Interfaces
{
    /// <summary>
    /// A branch whose runs are reported.
    /// </summary>
    public interface IReportable
    {
        bool IsReportable { get; set; }
    }
}
