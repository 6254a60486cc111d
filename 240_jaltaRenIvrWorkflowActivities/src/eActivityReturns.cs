namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// Return codes of the IVR activities and of their states: a state's children are keyed by
    /// them, and an activity's ReturnCode picks the branch that follows it.
    /// </summary>
    public enum eActivityReturns
    {
        // ActivityStateMachineMenu tests "(int)ReturnCode == -1" for a code not yet set
        NotSet = -1,
        Success,
        Failure,
        Timeout,
        Done,
        Exit,
        VoiceHeard,
        NoVoiceHeard,
        WorkflowError
    }
}
