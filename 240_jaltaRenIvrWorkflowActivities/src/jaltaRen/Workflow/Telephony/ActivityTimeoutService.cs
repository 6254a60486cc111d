using System;
using System.Collections.Generic;
using System.Threading;
using System.Workflow.ComponentModel;
using System.Workflow.Runtime;
using System.Workflow.Runtime.Hosting;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.Activities;
using jaltaRen.Workflow.Telephony.Activities;

namespace jaltaRen.Workflow.Telephony
{
    /// <summary>
    /// Workflow runtime service for the telephony activities' and states' waits: Register stamps
    /// the item's StartTime, and when its Timeout (ms) has passed an ActivityTimeoutEventArgs naming
    /// it goes on the item's MessageQueueName queue of the workflow. Registering the same item
    /// again starts its wait over; Unregister drops it.
    /// </summary>
    public class ActivityTimeoutService : WorkflowRuntimeService
    {
        /// <summary>
        /// The queue on which a telephony activity receives the line's answers and its timeouts.
        /// </summary>
        public const string ActivityMessageQueueName = "Activity Message Queue";

        private readonly Dictionary<ITimeoutTrackable, Timer> m_timers = new Dictionary<ITimeoutTrackable, Timer>();

        public void Register(ActivityExecutionContext context, ITimeoutTrackable item)
        {
            Guid instanceId = WorkflowEnvironment.WorkflowInstanceId;
            Timer timer = new Timer(delegate { OnTimeout(instanceId, item); });
            lock (m_timers)
            {
                Unregister(context, item);
                item.StartTime = DateTime.Now;
                m_timers[item] = timer;
            }
            timer.Change(System.Math.Max(0, item.Timeout), Timeout.Infinite);
        }

        public void Unregister(ActivityExecutionContext context, ITimeoutTrackable item)
        {
            lock (m_timers)
            {
                Timer timer;
                if (m_timers.TryGetValue(item, out timer))
                {
                    m_timers.Remove(item);
                    timer.Dispose();
                }
            }
        }

        private void OnTimeout(Guid instanceId, ITimeoutTrackable item)
        {
            lock (m_timers)
            {
                Timer timer;
                if (!m_timers.TryGetValue(item, out timer))
                {
                    return;
                }
                m_timers.Remove(item);
                timer.Dispose();
            }

            try
            {
                Runtime.GetWorkflow(instanceId).EnqueueItem(item.MessageQueueName, new ActivityTimeoutEventArgs(item), null, null);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }
    }
}
