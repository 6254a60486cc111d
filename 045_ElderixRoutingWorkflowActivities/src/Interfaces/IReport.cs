using System.Collections.Generic;

namespace Elderix.Routing.Workflow.Activities.Interfaces
{
    /// <summary>
    /// An activity whose reportable children are switched on or off together.
    /// </summary>
    public interface IReport
    {
        bool? ChildReportingEnabled { get; set; }
        IEnumerable<IReportable> GetReportableChildren();
    }
}
