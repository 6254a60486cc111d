/*
 * Carries the execution result that RESTOutputControl raises through ResultsApplied.
 */
using Elderix.Routing.Workflow.Activities.Execution;
using System;

namespace YourSiteExplorer.Dialogs.Ivr
{
    public class RESTResultEventArgs : EventArgs
    {
        public ExecutionResult Result { get; set; }
    }
}
