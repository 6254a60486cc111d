/*
 * Extends the workflow stats service with Lync messaging counters. Initialize resets them and
 * builds the Messaging helper that Increment, the hourly reset and the stats printout all use
 * afterward. Increment throws until Initialize has run, and the printout is appended after the
 * base stats.
 */
using System;
using System.Linq;
using System.Text;
using jaltaRen.Framework.Common.Diagnostics;
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Common.Performance;
using Elderix.Routing.Workflow.Common;

namespace Elderix.Routing.Microsoft
{
    public class LyncPerformanceService : WorkflowStatsService
    {
        public CounterHelper<LyncPerformanceCounters> Messaging { get; private set; }

        protected override void Initialize()
        {
            PerformanceHelper.ResetCounters<LyncPerformanceCounters>();
            this.Messaging = PerformanceHelper.CreateCounterHelper<LyncPerformanceCounters>();
            base.Initialize();
        }

        public void Increment(LyncPerformanceCounters counter)
        {
            // A null Messaging means Initialize has not run yet, and this check turns that into a
            // clear error.
            if(Messaging == null) 
                throw new InvalidOperationException("Lync Counter Helper Has not been initialized.");
            Messaging.Increment(counter);
        }

        protected override void ResetHourlyCounters()
        {
            base.ResetHourlyCounters();

            // Walks every enum value and resets only those IsHourlyCounter selects, leaving all
            // other counters at their current values.
            foreach(var item in Enum.GetValues(typeof(LyncPerformanceCounters)).Cast<LyncPerformanceCounters>())
            {
                if (IsHourlyCounter(item))
                    Messaging.Reset(item);
            }
        }

        private bool IsHourlyCounter(LyncPerformanceCounters counter)
        {
            // Only CallsProcessedLastHourCount counts as hourly, so any new per-hour counter must
            // be added here to be reset.
            switch (counter)
            {
                case LyncPerformanceCounters.CallsProcessedLastHourCount:
                    return true;
                default:
                    return false;
            }
        }

        protected override void InternalPrintStats()
        {
            base.InternalPrintStats();

            PrintLyncPerformanceCounters();
        }

        private void PrintLyncPerformanceCounters()
        {

            var sntBuilder = new StringBuilder();

            sntBuilder.AppendLine("Messaging Counters");

            // Each counter becomes one tab-indented "[name:value]" line read through NextValue,
            // and all lines go out as a single Info message.
            foreach(var item in Enum.GetValues(typeof(LyncPerformanceCounters)).Cast<LyncPerformanceCounters>())
                sntBuilder.AppendLine(String.Format("\t\t\t\t[{0}:{1}]", item, Messaging.NextValue(item)));

            Logger.Log(Level.Info, LoggingTokens.Performance, sntBuilder.ToString());
        }
    }
}
