using System;
using System.Collections.Generic;
using System.Workflow.ComponentModel;
using System.Workflow.Runtime;
using System.Workflow.Runtime.Hosting;
using jaltaRen.Workflow.Telephony.Activities;

namespace jaltaRen.Workflow.Caching
{
    /// <summary>
    /// Workflow runtime service that keeps one state machine of each type per workflow instance:
    /// GetStateMachine makes it on first use (its tree is built when it starts), RemoveFromCache
    /// drops it. When a workflow completes or terminates its machines go and WorkflowStopped is
    /// raised with the runtime as sender.
    /// </summary>
    public class StateMachineCacheService : WorkflowRuntimeService
    {
        private readonly Dictionary<Guid, Dictionary<Type, ActivityStateMachine>> m_cache = new Dictionary<Guid, Dictionary<Type, ActivityStateMachine>>();

        public event EventHandler WorkflowStopped;

        public T GetStateMachine<T>(ActivityExecutionContext context) where T : ActivityStateMachine, new()
        {
            Guid instanceId = WorkflowEnvironment.WorkflowInstanceId;
            lock (m_cache)
            {
                Dictionary<Type, ActivityStateMachine> machines;
                if (!m_cache.TryGetValue(instanceId, out machines))
                {
                    machines = new Dictionary<Type, ActivityStateMachine>();
                    m_cache[instanceId] = machines;
                }

                ActivityStateMachine machine;
                if (!machines.TryGetValue(typeof(T), out machine))
                {
                    machine = new T();
                    machines[typeof(T)] = machine;
                }
                return (T)machine;
            }
        }

        public void RemoveFromCache<T>() where T : ActivityStateMachine
        {
            lock (m_cache)
            {
                Dictionary<Type, ActivityStateMachine> machines;
                if (m_cache.TryGetValue(WorkflowEnvironment.WorkflowInstanceId, out machines))
                {
                    machines.Remove(typeof(T));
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
            OnWorkflowStopped(e.WorkflowInstance.InstanceId);
        }

        private void OnWorkflowTerminated(object sender, WorkflowTerminatedEventArgs e)
        {
            OnWorkflowStopped(e.WorkflowInstance.InstanceId);
        }

        private void OnWorkflowStopped(Guid instanceId)
        {
            lock (m_cache)
            {
                m_cache.Remove(instanceId);
            }

            EventHandler stopped = WorkflowStopped;
            if (stopped != null)
            {
                stopped(Runtime, EventArgs.Empty);
            }
        }
    }
}
