using System;
using System.Workflow.ComponentModel;

namespace jaltaRen.Workflow.Telephony.Activities
{
    /// <summary>
    /// Runs an activity's tree of states: BuildStateTree gives the root, Start executes it, and each
    /// message is handed to the current state, whose answer is the next state to execute. Entering
    /// ActivityStateEnd, or a state done at once with no child, completes the machine.
    /// </summary>
    public abstract class ActivityStateMachine
    {
        private readonly object m_syncLock = new object();

        protected ActivityStateMachine()
        {
        }

        /// <summary>
        /// Reads the activity's properties and builds the state tree at once.
        /// </summary>
        protected ActivityStateMachine(ActivityExecutionContext context)
        {
            SetProperties(context);
            RootState = BuildStateTree(context);
            CurrentState = RootState;
        }

        /// <summary>
        /// Raised once when the machine completes.
        /// </summary>
        public event EventHandler<StateMachineCompletedEventArgs> Completed;

        public object SyncLock
        {
            get { return m_syncLock; }
        }

        public ActivityStateBase RootState { get; private set; }

        public ActivityStateBase CurrentState { get; private set; }

        public bool IsComplete { get; private set; }

        public virtual void SetProperties(ActivityExecutionContext executionContext)
        {
        }

        protected abstract ActivityStateBase BuildStateTree(ActivityExecutionContext context);

        /// <summary>
        /// Executes the root state; a machine made without a context reads its properties and builds
        /// its tree first.
        /// </summary>
        public void Start(ActivityExecutionContext executionContext)
        {
            if (RootState == null)
            {
                SetProperties(executionContext);
                RootState = BuildStateTree(executionContext);
            }
            IsComplete = false;
            EnterState(executionContext, RootState);
        }

        /// <summary>
        /// Hands the message to the current state and enters the state it answers with; false when
        /// the machine has completed or has no current state.
        /// </summary>
        public virtual bool ProcessMessage(ActivityExecutionContext executionContext, object response)
        {
            ActivityStateBase state = CurrentState;
            if (IsComplete || state == null)
            {
                return false;
            }

            ActivityStateBase nextState = state.ProcessMessage(executionContext, response);
            if (nextState != null)
            {
                EnterState(executionContext, nextState);
            }
            return true;
        }

        /// <summary>
        /// Back to the root state, not yet complete; nothing is executed.
        /// </summary>
        public virtual void Reset(ActivityExecutionContext context)
        {
            CurrentState = RootState;
            IsComplete = false;
        }

        public void FireCompletedEvent(StateMachineCompletedEventArgs eventArgs, ActivityExecutionContext executionContext)
        {
            if (IsComplete)
            {
                return;
            }
            IsComplete = true;
            eventArgs.ExecutionContext = executionContext;

            EventHandler<StateMachineCompletedEventArgs> completed = Completed;
            if (completed != null)
            {
                completed(this, eventArgs);
            }
        }

        /// <summary>
        /// Called each time a state becomes current, before it executes.
        /// </summary>
        protected virtual void OnCurrentStateExecuting(object sender, EventArgs eventArgs)
        {
        }

        private void EnterState(ActivityExecutionContext executionContext, ActivityStateBase state)
        {
            while (state != null && !(state is ActivityStateEnd))
            {
                CurrentState = state;
                OnCurrentStateExecuting(this, EventArgs.Empty);

                ActivityStateExecutionResult result = state.Execute(executionContext);
                if (IsComplete || result.ExecutionSuccess)
                {
                    return;
                }
                state = result.Child;
            }

            if (state != null)
            {
                CurrentState = state;
            }
            FireCompletedEvent(new StateMachineCompletedEventArgs(), executionContext);
        }
    }
}
