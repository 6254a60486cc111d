using System.Collections.Generic;
using System.Workflow.ComponentModel;
using jaltaRen.Ivr.Workflow;
using jaltaRen.Ivr.Workflow.Activities;

namespace jaltaRen.Workflow.Telephony.Activities
{
    /// <summary>
    /// One state of an activity's state machine. Its children are keyed by return code
    /// (SetChild/GetChild); Execute starts the state and ProcessMessage returns the next state,
    /// or null to stay.
    /// </summary>
    public abstract class ActivityStateBase
    {
        private readonly Dictionary<eActivityReturns, ActivityStateBase> m_children = new Dictionary<eActivityReturns, ActivityStateBase>();

        protected ActivityStateBase(ActivityExecutionContext context, string name, ActivityStateMachine stateMachine)
        {
            Name = name;
            StateMachine = stateMachine;
            Initialize();
        }

        public string Name { get; private set; }

        public ActivityStateMachine StateMachine { get; private set; }

        /// <summary>
        /// How long (ms) the state waits before its timeout child; 0 for no wait.
        /// </summary>
        public int Timeout { get; set; }

        public abstract string StateIdentifier { get; }

        /// <summary>
        /// Called by the constructor; a state wires its default children here.
        /// </summary>
        public virtual void Initialize()
        {
        }

        public virtual ActivityStateExecutionResult Execute(ActivityExecutionContext executionContext)
        {
            return ActivityStateExecutionResult.CreateInstance(this);
        }

        public virtual ActivityStateBase ProcessMessage(ActivityExecutionContext executionContext, object response)
        {
            return null;
        }

        /// <summary>
        /// Makes child the next state for each of the return codes; a later call replaces an
        /// earlier child of the same code.
        /// </summary>
        public void SetChild(ActivityStateBase child, params eActivityReturns[] returnCodes)
        {
            foreach (eActivityReturns returnCode in returnCodes)
            {
                m_children[returnCode] = child;
            }
        }

        public ActivityStateBase GetChild(eActivityReturns returnCode)
        {
            ActivityStateBase child;
            return m_children.TryGetValue(returnCode, out child) ? child : null;
        }

        /// <summary>
        /// Whether a child is kept under the return code.
        /// </summary>
        protected bool IsChildProgrammed(eActivityReturns returnCode)
        {
            return m_children.ContainsKey(returnCode);
        }

        /// <summary>
        /// The child kept for the keyed digit; null when none is.
        /// </summary>
        protected ActivityStateBase GetDigitChild(jaltaRen.Ivr.Common.eDigit digit)
        {
            return GetChild(EnumsActivities.ConvertDigitToReturnCode(digit));
        }

        /// <summary>
        /// Makes child the next state for every keyed digit.
        /// </summary>
        public void SetAllDigitChild(ActivityStateBase child)
        {
            SetChild(child, EnumsActivities.DigitReturnCodes);
        }

        public ActivityStateBase GetFailureChild()
        {
            return GetChild(eActivityReturns.Failure);
        }

        public ActivityStateMachine GetStateMachine()
        {
            return StateMachine;
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(Name) ? StateIdentifier : string.Format("{0} [{1}]", StateIdentifier, Name);
        }
    }
}
