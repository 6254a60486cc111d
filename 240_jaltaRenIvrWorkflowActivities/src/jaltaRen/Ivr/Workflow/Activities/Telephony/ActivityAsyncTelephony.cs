using System;
using System.ComponentModel;
using System.Workflow.ComponentModel;
using System.Workflow.Runtime;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Workflow.Telephony.Activities;

namespace jaltaRen.Ivr.Workflow.Activities.Telephony
{
    /// <summary>
    /// A telephony activity that waits for the line: Execute opens its message queue and lets the
    /// Handler start the work (the activity's PerformTask, or its state machine); each message on
    /// the queue goes through the Handler, and a result other than None completes the task and
    /// closes the activity.
    /// </summary>
    public class ActivityAsyncTelephony : ActivityTelephony, IActivityAsyncTelephony, IActivityEventListener<QueueEventArgs>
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
            return ActivityExecutionStatus.Closed;
        }

        void IActivityEventListener<QueueEventArgs>.OnEvent(object sender, QueueEventArgs e)
        {
            ActivityExecutionContext context = (ActivityExecutionContext)sender;
            WorkflowQueue queue = context.GetService<WorkflowQueuingService>().GetWorkflowQueue(e.QueueName);
            object eventData = queue.Dequeue();

            if (Handler.ProcessTaskEvent(this, eventData, context) != ActivityExecutionResult.None)
            {
                CompleteTask(context, queue);
                context.CloseActivity();
            }
        }

        /// <summary>
        /// Starts the work; false when there is nothing to wait for and the activity closes at once.
        /// </summary>
        public virtual bool PerformTask(ActivityExecutionContext context)
        {
            return false;
        }

        public virtual ActivityExecutionResult ProcessTaskEvent(object eventData, ActivityExecutionContext context)
        {
            return ActivityExecutionResult.None;
        }

        /// <summary>
        /// The activity's Timeout has passed: it completes unless an override keeps it waiting.
        /// </summary>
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
