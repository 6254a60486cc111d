using System;
using System.ComponentModel;
using System.Workflow.Activities;
using System.Workflow.ComponentModel;
using jaltaRen.Ivr.Common;
using jaltaRen.Workflow.Telephony;

namespace jaltaRen.Ivr.Workflow.Activities.Telephony
{
    /// <summary>
    /// Root of a telephony callflow: the host hands in the port the call runs on (a workflow
    /// parameter named Port) and the id of the first workflow instance of the call. Its steps
    /// run one after another, each in its own execution context, so that a goto can run a step
    /// at the top of the call flow again.
    /// </summary>
    public class TelephonyWorkflowBase : SequentialWorkflowActivity, IActivityEventListener<ActivityExecutionStatusChangedEventArgs>
    {
        private IPort m_port;

        public IPort Port
        {
            get { return m_port; }
            set
            {
                m_port = value;
                TelephonyServiceManagerSingleton.Instance.RegisterPort(value);
            }
        }

        public Guid WorkflowInstanceBaseId { get; set; }

        /// <summary>
        /// The kind of callflow this is (as its workflow entity is stored); the rules dialog lists
        /// the rules of this type.
        /// </summary>
        public jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowType Type { get; set; }

        /// <summary>
        /// The step at the top of the call flow that a goto asked for; the call flow goes on
        /// there once the running step has closed.
        /// </summary>
        [Browsable(false)]
        public Activity GotoActivity { get; set; }

        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            RaiseEvent(InitializedEvent, this, EventArgs.Empty);
            GotoActivity = null;
            if (EnabledActivities.Count == 0)
            {
                OnSequenceComplete(executionContext);
                return ActivityExecutionStatus.Closed;
            }

            RunStep(executionContext, EnabledActivities[0]);
            return ActivityExecutionStatus.Executing;
        }

        protected override ActivityExecutionStatus Cancel(ActivityExecutionContext executionContext)
        {
            bool running = false;
            foreach (ActivityExecutionContext stepContext in executionContext.ExecutionContextManager.ExecutionContexts)
            {
                running = true;
                if (stepContext.Activity.ExecutionStatus == ActivityExecutionStatus.Executing)
                {
                    stepContext.CancelActivity(stepContext.Activity);
                }
            }
            return running ? ActivityExecutionStatus.Canceling : ActivityExecutionStatus.Closed;
        }

        private void RunStep(ActivityExecutionContext executionContext, Activity step)
        {
            ActivityExecutionContext stepContext = executionContext.ExecutionContextManager.CreateExecutionContext(step);
            stepContext.Activity.RegisterForStatusChange(Activity.ClosedEvent, this);
            stepContext.ExecuteActivity(stepContext.Activity);
        }

        private int IndexOfStep(string qualifiedName)
        {
            for (int i = 0; i < EnabledActivities.Count; i++)
            {
                if (EnabledActivities[i].QualifiedName == qualifiedName)
                {
                    return i;
                }
            }
            return -1;
        }

        void IActivityEventListener<ActivityExecutionStatusChangedEventArgs>.OnEvent(object sender, ActivityExecutionStatusChangedEventArgs e)
        {
            ActivityExecutionContext executionContext = (ActivityExecutionContext)sender;
            e.Activity.UnregisterForStatusChange(Activity.ClosedEvent, this);

            ActivityExecutionContextManager manager = executionContext.ExecutionContextManager;
            manager.CompleteExecutionContext(manager.GetExecutionContext(e.Activity));

            if (ExecutionStatus == ActivityExecutionStatus.Executing)
            {
                // A goto to a step at the top goes on there; a goto to any other step, or none,
                // goes on with the next step.
                int next = GotoActivity == null ? -1 : IndexOfStep(GotoActivity.QualifiedName);
                GotoActivity = null;
                if (next < 0)
                {
                    next = IndexOfStep(e.Activity.QualifiedName) + 1;
                }

                if (next < EnabledActivities.Count)
                {
                    RunStep(executionContext, EnabledActivities[next]);
                    return;
                }
                OnSequenceComplete(executionContext);
            }
            executionContext.CloseActivity();
        }
    }
}
