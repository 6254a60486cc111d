/*
 * A context item with no data of its own, found in an editing context solely by the type its
 * ItemType returns.
 */
using System;

using System.Activities.Presentation;

namespace Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems
{
    public class WorkflowDisposing
        : ContextItem
    {
        public WorkflowDisposing()
            : base() { }

        public override Type ItemType { get { return typeof(WorkflowDisposing); } }
    }
}
