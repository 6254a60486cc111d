using System;

namespace Elderix.Routing.Workflow.Activities.Interfaces
{
    /// <summary>
    /// An activity that records who created and last changed it, and when.
    /// </summary>
    public interface IAuditable
    {
        string CreatedBy { get; set; }
        DateTime CreatedOn { get; set; }
        string LastModifiedBy { get; set; }
        DateTime LastModifiedOn { get; set; }
    }
}
