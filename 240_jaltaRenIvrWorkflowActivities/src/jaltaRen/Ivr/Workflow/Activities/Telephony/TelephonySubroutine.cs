namespace jaltaRen.Ivr.Workflow.Activities.Telephony
{
    /// <summary>
    /// Root of a subroutine: a call flow that an ActivitySubroutine runs as a child workflow on
    /// the caller's port. A goto in it to the parent call flow ends it, and the calling step
    /// goes on at its own goto target.
    /// </summary>
    public class TelephonySubroutine : TelephonyWorkflowBase
    {
    }
}
