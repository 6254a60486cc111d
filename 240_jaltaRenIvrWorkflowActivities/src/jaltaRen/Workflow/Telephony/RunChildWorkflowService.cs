using System;
using System.Collections.Generic;
using System.Workflow.Runtime;
using System.Workflow.Runtime.Hosting;

namespace jaltaRen.Workflow.Telephony
{
    /// <summary>
    /// Runs a workflow (a subroutine) as the child of another: starts it, and when it completes
    /// or is terminated puts that event on the queue of the parent's step that waits for it.
    /// </summary>
    public class RunChildWorkflowService : WorkflowRuntimeService
    {
        private class ChildWorkflow
        {
            public Guid ParentInstanceId;
            public string QueueName;
            public string Name;
        }

        private readonly Dictionary<Guid, ChildWorkflow> m_children = new Dictionary<Guid, ChildWorkflow>();

        public void RunWorkflow(Guid childInstanceId, Guid parentInstanceId, string queueName, string name)
        {
            lock (m_children)
            {
                m_children[childInstanceId] = new ChildWorkflow { ParentInstanceId = parentInstanceId, QueueName = queueName, Name = name };
            }
            Runtime.GetWorkflow(childInstanceId).Start();
        }

        /// <summary>
        /// Forgets the child; with terminate, a child still running is ended.
        /// </summary>
        public void CleanupWorkflow(Guid childInstanceId, bool terminate)
        {
            ChildWorkflow child;
            lock (m_children)
            {
                if (!m_children.TryGetValue(childInstanceId, out child))
                {
                    return;
                }
                m_children.Remove(childInstanceId);
            }

            if (terminate)
            {
                try
                {
                    Runtime.GetWorkflow(childInstanceId).Terminate(string.Format("Child workflow {0} cleaned up", child.Name));
                }
                catch (InvalidOperationException)
                {
                    // It has ended already.
                }
            }
        }

        protected override void OnStarted()
        {
            base.OnStarted();
            Runtime.WorkflowCompleted += OnWorkflowCompleted;
            Runtime.WorkflowTerminated += OnWorkflowTerminated;
        }

        protected override void OnStopped()
        {
            Runtime.WorkflowCompleted -= OnWorkflowCompleted;
            Runtime.WorkflowTerminated -= OnWorkflowTerminated;
            base.OnStopped();
        }

        private void OnWorkflowCompleted(object sender, WorkflowCompletedEventArgs e)
        {
            OnChildStopped(e.WorkflowInstance.InstanceId, e);
        }

        private void OnWorkflowTerminated(object sender, WorkflowTerminatedEventArgs e)
        {
            OnChildStopped(e.WorkflowInstance.InstanceId, e);
        }

        private void OnChildStopped(Guid childInstanceId, EventArgs stopped)
        {
            ChildWorkflow child;
            lock (m_children)
            {
                if (!m_children.TryGetValue(childInstanceId, out child))
                {
                    return;
                }
            }
            Runtime.GetWorkflow(child.ParentInstanceId).EnqueueItem(child.QueueName, stopped, null, null);
        }
    }
}
