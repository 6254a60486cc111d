using System;
using System.ComponentModel;
using System.Workflow.ComponentModel;
using System.Workflow.Runtime;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Workflow.Telephony.Activities;

namespace jaltaRen.Ivr.Workflow.Activities.Telephony.Decisions
{
    /// <summary>
    /// A decision that first waits for the line, as ActivityAsyncTelephony does: Execute opens
    /// its message queue and lets the Handler start the work (its state machine, or PerformTask);
    /// each message goes through the Handler, and once a result other than None completes the
    /// task, the branch of the ReturnCode that the work set runs.
    /// </summary>
    public class ActivityDecisionAsyncReturnCode : ActivityDecisionReturnCode, IActivityAsyncTelephony, IActivityEventListener<QueueEventArgs>
    {
        private int m_timeout;

        [Category("Options")]
        public int Timeout
        {
            get { return m_timeout; }
            set { Set(ref m_timeout, value, "Timeout"); }
        }

        [Browsable(false)]
        public DateTime StartTime { get; set; }

        [Browsable(false)]
        public string MessageQueueName
        {
            get { return ActivityTimeoutService.ActivityMessageQueueName; }
        }

        [Browsable(false)]
        public HandlerActivityAsyncBase Handler { get; set; }

        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            WorkflowQueuingService queuing = executionContext.GetService<WorkflowQueuingService>();
            WorkflowQueue queue = queuing.Exists(MessageQueueName)
                ? queuing.GetWorkflowQueue(MessageQueueName)
                : queuing.CreateWorkflowQueue(MessageQueueName, true);
            queue.RegisterForQueueItemAvailable(this);

            if (Handler == null)
            {
                Handler = new HandlerActivityAsyncTelephony(executionContext);
            }

            if (Handler.PerformTask(this, executionContext))
            {
                return ActivityExecutionStatus.Executing;
            }

            CompleteTask(executionContext, queue);
            return base.Execute(executionContext);
        }

        void IActivityEventListener<QueueEventArgs>.OnEvent(object sender, QueueEventArgs e)
        {
            ActivityExecutionContext context = (ActivityExecutionContext)sender;
            WorkflowQueue queue = context.GetService<WorkflowQueuingService>().GetWorkflowQueue(e.QueueName);
            object eventData = queue.Dequeue();

            if (Handler.ProcessTaskEvent(this, eventData, context) != ActivityExecutionResult.None)
            {
                CompleteTask(context, queue);
                if (base.Execute(context) == ActivityExecutionStatus.Closed)
                {
                    context.CloseActivity();
                }
            }
        }

        public virtual bool PerformTask(ActivityExecutionContext context)
        {
            return false;
        }

        public virtual ActivityExecutionResult ProcessTaskEvent(object eventData, ActivityExecutionContext context)
        {
            return ActivityExecutionResult.None;
        }

        public virtual ActivityExecutionResult HandleTimeout(ActivityExecutionContext context)
        {
            return ActivityExecutionResult.Succeeded;
        }

        /// <summary>
        /// Stops listening, drops the pending timeout and deletes the message queue.
        /// </summary>
        public virtual void CompleteTask(ActivityExecutionContext context, WorkflowQueue queue)
        {
            queue.UnregisterForQueueItemAvailable(this);
            ActivityTimeoutService timeoutService = context.GetService<ActivityTimeoutService>();
            if (timeoutService != null)
            {
                timeoutService.Unregister(context, this);
            }
            context.GetService<WorkflowQueuingService>().DeleteWorkflowQueue(queue.QueueName);
        }
    }
}
