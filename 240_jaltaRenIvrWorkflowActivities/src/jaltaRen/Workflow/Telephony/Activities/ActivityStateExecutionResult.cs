namespace jaltaRen.Workflow.Telephony.Activities
{
    /// <summary>
    /// What a state's Execute reports to its state machine: with ExecutionSuccess the state has
    /// started and stays current until a message moves it on; without it the state is done at once
    /// and the machine goes on to Child, or completes when there is none.
    /// </summary>
    public class ActivityStateExecutionResult
    {
        private ActivityStateExecutionResult(ActivityStateBase state)
        {
            State = state;
            ExecutionSuccess = true;
        }

        public ActivityStateBase State { get; private set; }

        public ActivityStateBase Child { get; set; }

        public bool ExecutionSuccess { get; set; }

        public static ActivityStateExecutionResult CreateInstance(ActivityStateBase state)
        {
            return new ActivityStateExecutionResult(state);
        }
    }
}
