namespace Elderix.Routing.Workflow.Activities.Agent
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class TransferParkedCallWorkflow : System.Activities.Activity
    {
        // the x:Members of TransferParkedCallWorkflow.xaml, whose body is empty
        public System.Activities.InArgument<global::Elderix.Routing.Workflow.Common.Media.IMediaRecord> MediaRecord { get; set; }
    }
}
