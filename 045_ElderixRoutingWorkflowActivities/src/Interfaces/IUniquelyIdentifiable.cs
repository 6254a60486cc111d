using System;

namespace Elderix.Routing.Workflow.Activities.Interfaces
{
    /// <summary>
    /// An activity with its own id and a system name unique within its workflow.
    /// </summary>
    public interface IUniquelyIdentifiable
    {
        Guid ID { get; set; }
        string SystemName { get; set; }
        string DisplayName { get; set; }
    }
}
