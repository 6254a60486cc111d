using System.Workflow.ComponentModel;

namespace jaltaRen.Workflow.Telephony.Activities
{
    /// <summary>
    /// The end of every state tree: a state machine that enters it completes.
    /// </summary>
    public sealed class ActivityStateEnd : ActivityStateBase
    {
        private static readonly ActivityStateEnd s_instance = new ActivityStateEnd();

        private ActivityStateEnd()
            : base(null, "End", null)
        {
        }

        public static ActivityStateEnd Instance
        {
            get { return s_instance; }
        }

        public override string StateIdentifier
        {
            get { return "stEnd"; }
        }
    }
}
