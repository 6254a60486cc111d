using System;
using System.ComponentModel;
using System.Workflow.ComponentModel;
using jaltaRen.Interfaces.Activities;
using jaltaRen.IQInterfaces;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Workflow.Activities.Branch;

namespace jaltaRen.Ivr.Workflow.Activities.Telephony.Decisions
{
    /// <summary>
    /// A decision of a telephony callflow: on Execute it picks one of its branches
    /// (EvaluateConditions) and runs it; it closes when that branch closes, unless the branch
    /// asked to run again (ReExecuteParent), when ReExecuteActivity, or the branches' conditions
    /// anew, choose the next run. Its properties are set through Set, as ActivityTelephony's.
    /// </summary>
    public class ActivityDecisionTelephony : CompositeActivity, IActivityBase, IActivityEventListener<ActivityExecutionStatusChangedEventArgs>
    {
        private Guid m_id = Guid.NewGuid();
        private string m_friendlyName;
        private bool m_isDirty;

        public event PropertyChangedEventHandler PropertyChanged;

        [Browsable(false)]
        public Guid ID
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public string FriendlyName
        {
            get { return m_friendlyName; }
            set { Set(ref m_friendlyName, value, "FriendlyName"); }
        }

        [Browsable(false)]
        public IPort Port
        {
            get
            {
                TelephonyWorkflowBase workflow = ActivityHelper.RootActivity(this) as TelephonyWorkflowBase;
                return workflow == null ? null : workflow.Port;
            }
        }

        [Browsable(false)]
        public IDeviceID DeviceID
        {
            get { return Port == null ? null : Port.DeviceID; }
        }

        [Browsable(false)]
        public virtual bool IsWarnable
        {
            get { return false; }
        }

        /// <summary>
        /// The activity's property descriptors: a designer sets values through them so that the
        /// change reaches the designer host.
        /// </summary>
        [Browsable(false)]
        public PropertyDescriptorCollection PropertyDescriptorCollection
        {
            get { return TypeDescriptor.GetProperties(this); }
        }

        [Browsable(false)]
        public bool IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }

        public void MarkDirty()
        {
            m_isDirty = true;
        }

        public void MarkClean()
        {
            m_isDirty = false;
        }

        public void MarkNew()
        {
            m_isDirty = true;
        }

        /// <summary>
        /// Stores a changed value, marks the decision dirty and raises PropertyChanged; an equal
        /// value changes nothing.
        /// </summary>
        protected void Set<T>(ref T field, T value, string propertyName)
        {
            if (Equals(field, value))
            {
                return;
            }

            field = value;
            MarkDirty();
            PropertyChangedEventHandler changed = PropertyChanged;
            if (changed != null)
            {
                changed(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// The write rules of a decision's properties; a decision adds none of its own, a derived
        /// activity adds its rules after the base's.
        /// </summary>
        protected virtual void AddCanWriteRules()
        {
        }

        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            ActivityBranchBase branch = EvaluateConditions(executionContext);
            if (branch == null)
            {
                return ActivityExecutionStatus.Closed;
            }

            RunBranch(executionContext, branch);
            return ActivityExecutionStatus.Executing;
        }

        /// <summary>
        /// The first enabled branch, other than a fault branch, whose condition holds; else the
        /// first fault branch; null when there is none.
        /// </summary>
        protected virtual ActivityBranchBase EvaluateConditions(ActivityExecutionContext executionContext)
        {
            ActivityBranchBase fault = null;
            foreach (Activity activity in EnabledActivities)
            {
                ActivityBranchBase branch = activity as ActivityBranchBase;
                if (branch is ActivityBranchFaultBase)
                {
                    if (fault == null)
                    {
                        fault = branch;
                    }
                }
                else if (branch != null && branch.Evaluate(executionContext))
                {
                    return branch;
                }
            }
            return fault;
        }

        protected override ActivityExecutionStatus Cancel(ActivityExecutionContext executionContext)
        {
            bool running = false;
            foreach (ActivityExecutionContext branchContext in executionContext.ExecutionContextManager.ExecutionContexts)
            {
                running = true;
                if (branchContext.Activity.ExecutionStatus == ActivityExecutionStatus.Executing)
                {
                    branchContext.CancelActivity(branchContext.Activity);
                }
            }
            return running ? ActivityExecutionStatus.Canceling : ActivityExecutionStatus.Closed;
        }

        /// <summary>
        /// Runs the branch in its own execution context, so that the same branch can run again.
        /// </summary>
        private void RunBranch(ActivityExecutionContext executionContext, Activity branch)
        {
            ActivityExecutionContext branchContext = executionContext.ExecutionContextManager.CreateExecutionContext(branch);
            branchContext.Activity.RegisterForStatusChange(Activity.ClosedEvent, this);
            branchContext.ExecuteActivity(branchContext.Activity);
        }

        void IActivityEventListener<ActivityExecutionStatusChangedEventArgs>.OnEvent(object sender, ActivityExecutionStatusChangedEventArgs e)
        {
            ActivityExecutionContext executionContext = sender as ActivityExecutionContext;
            e.Activity.UnregisterForStatusChange(Activity.ClosedEvent, this);

            ActivityExecutionContextManager manager = executionContext.ExecutionContextManager;
            manager.CompleteExecutionContext(manager.GetExecutionContext(e.Activity));

            ActivityBranchBase closed = e.Activity as ActivityBranchBase;
            if (ExecutionStatus == ActivityExecutionStatus.Executing && closed != null && closed.ReExecuteParent
                && e.ExecutionResult == ActivityExecutionResult.Succeeded)
            {
                Activity target = closed.ReExecuteActivity;
                if (target != null && target.QualifiedName == QualifiedName)
                {
                    // A goto to this decision: it runs again from the start.
                    if (Execute(executionContext) == ActivityExecutionStatus.Closed)
                    {
                        executionContext.CloseActivity();
                    }
                    return;
                }

                if (target != null && !(target is ActivityBranchBase))
                {
                    // A goto to a step outside this decision: the step that holds it goes on.
                    ActivityHelper.SetGotoActivity(this, target);
                    executionContext.CloseActivity();
                    return;
                }

                Activity next = target == null ? null : GetActivityByName(target.QualifiedName, true);
                if (next == null)
                {
                    next = EvaluateConditions(executionContext);
                }
                if (next != null)
                {
                    RunBranch(executionContext, next);
                    return;
                }
            }

            executionContext.CloseActivity();
        }
    }
}
