/*
 * A context item with no fields; it only reports its own type as ItemType, so an editing context
 * can store and look it up by that type.
 */
using System;

using System.Activities.Presentation;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;

using Elderix.Routing.Workflow.Activities.Base;
using System.Activities.Presentation.Model;
using System.Activities;

namespace Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems
{
    public class WorkflowSearchResults
        : ContextItem
    {
        public WorkflowSearchResults()
            : base() { }

        public override Type ItemType { get { return typeof(WorkflowSearchResults); } }
    }
}
