using System.Workflow.ComponentModel.Design;

namespace jaltaRen.Ivr.Workflow.Activities.Telephony
{
    /// <summary>
    /// Root designer of a telephony call flow (OutgoingCallback): its steps stand one under
    /// another, as in a sequential workflow.
    /// </summary>
    public class TelephonyWorkflowDesigner : SequentialWorkflowRootDesigner
    {
    }
}
