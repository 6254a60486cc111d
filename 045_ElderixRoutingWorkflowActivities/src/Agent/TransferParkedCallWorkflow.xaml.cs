namespace Elderix.Routing.Workflow.Activities.Agent
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class TransferParkedCallWorkflow
    {
    }
}
