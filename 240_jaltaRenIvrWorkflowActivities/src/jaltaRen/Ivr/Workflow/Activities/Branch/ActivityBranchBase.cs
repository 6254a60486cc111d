using System;
using System.ComponentModel;
using System.Workflow.Activities;
using System.Workflow.ComponentModel;

namespace jaltaRen.Ivr.Workflow.Activities.Branch
{
    /// <summary>
    /// A branch of a decision: its Condition, evaluated against the branch, picks it, and its
    /// children then run in sequence. A branch that sets ReExecuteParent while it runs asks its
    /// decision to run again with ReExecuteActivity (a loop over rows, a repeated menu).
    /// </summary>
    public class ActivityBranchBase : SequenceActivity, IActivityEventListener<ActivityExecutionStatusChangedEventArgs>
    {
        private Guid m_id = Guid.NewGuid();
        private string m_friendlyName;
        private string m_branchType;
        private ActivityCondition m_condition;
        private bool m_reExecuteParent;
        private Activity m_reExecuteActivity;

        public ActivityBranchBase()
            : this(string.Empty, string.Empty, string.Empty)
        {
        }

        public ActivityBranchBase(string type, string name, string description)
        {
            m_branchType = type;
            m_friendlyName = name;
            Description = description;
        }

        [Browsable(false)]
        public Guid ID
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public string FriendlyName
        {
            get { return m_friendlyName; }
            set { m_friendlyName = value; }
        }

        public string Type
        {
            get { return m_branchType; }
            set { m_branchType = value; }
        }

        /// <summary>
        /// Chooses this branch when it holds; a branch without a condition is chosen when its turn
        /// comes.
        /// </summary>
        public ActivityCondition Condition
        {
            get { return m_condition; }
            set { m_condition = value; }
        }

        /// <summary>
        /// The branch's property descriptors: a designer sets values through them so that the
        /// change reaches the designer host.
        /// </summary>
        [Browsable(false)]
        public PropertyDescriptorCollection PropertyDescriptorCollection
        {
            get { return TypeDescriptor.GetProperties(this); }
        }

        [Browsable(false)]
        public virtual bool IsWarnable
        {
            get { return false; }
        }

        [Browsable(false)]
        public bool ReExecuteParent
        {
            get { return m_reExecuteParent; }
            set { m_reExecuteParent = value; }
        }

        [Browsable(false)]
        public Activity ReExecuteActivity
        {
            get { return m_reExecuteActivity; }
            set { m_reExecuteActivity = value; }
        }

        /// <summary>
        /// True when the condition holds for this branch or there is none.
        /// </summary>
        public virtual bool Evaluate(ActivityExecutionContext executionContext)
        {
            return m_condition == null || m_condition.Evaluate(this, executionContext);
        }

        /// <summary>
        /// Runs the branch's steps one after another, as the sequence does, but stops after the
        /// step that asked for a goto (ReExecuteParent), so the decision that holds the branch
        /// goes on at the goto's step.
        /// </summary>
        void IActivityEventListener<ActivityExecutionStatusChangedEventArgs>.OnEvent(object sender, ActivityExecutionStatusChangedEventArgs e)
        {
            ActivityExecutionContext executionContext = (ActivityExecutionContext)sender;
            e.Activity.UnregisterForStatusChange(Activity.ClosedEvent, this);

            if (ExecutionStatus == ActivityExecutionStatus.Executing)
            {
                int next = EnabledActivities.IndexOf(e.Activity) + 1;
                if (!m_reExecuteParent && next > 0 && next < EnabledActivities.Count)
                {
                    EnabledActivities[next].RegisterForStatusChange(Activity.ClosedEvent, this);
                    executionContext.ExecuteActivity(EnabledActivities[next]);
                    return;
                }
                OnSequenceComplete(executionContext);
            }
            executionContext.CloseActivity();
        }
    }
}
