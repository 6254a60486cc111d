using System.Workflow.Runtime.Hosting;
using jaltaRen.Framework.Common.Diagnostics;
using jaltaRen.Ivr.Common.Performance;

namespace jaltaRen.Workflow.Telephony
{
    /// <summary>
    /// Workflow runtime service through which the make-call, callback and conference states count
    /// their outcomes on 313's CallbackCounters, opened on the first count and kept.
    /// </summary>
    public class CallbackStatisticService : WorkflowRuntimeService
    {
        private readonly object m_lock = new object();
        private CounterHelper<CallbackCounters> m_counters;

        public void Increment(CallbackCounters counter)
        {
            lock (m_lock)
            {
                if (m_counters == null)
                {
                    m_counters = PerformanceHelper.CreateCounterHelper<CallbackCounters>();
                }

                m_counters.Increment(counter);
            }
        }
    }
}
