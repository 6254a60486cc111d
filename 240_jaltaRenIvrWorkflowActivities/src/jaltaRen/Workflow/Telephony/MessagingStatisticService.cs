using System.Workflow.Runtime.Hosting;
using jaltaRen.Framework.Common.Diagnostics;
using jaltaRen.Ivr.Common.Performance;

namespace jaltaRen.Workflow.Telephony
{
    /// <summary>
    /// Workflow runtime service through which the transfer state counts completed transfers on
    /// 313's MessagingCounters, opened on the first count and kept.
    /// </summary>
    public class MessagingStatisticService : WorkflowRuntimeService
    {
        private readonly object m_lock = new object();
        private CounterHelper<MessagingCounters> m_counters;

        public void Increment(MessagingCounters counter)
        {
            lock (m_lock)
            {
                if (m_counters == null)
                {
                    m_counters = PerformanceHelper.CreateCounterHelper<MessagingCounters>();
                }

                m_counters.Increment(counter);
            }
        }
    }
}
