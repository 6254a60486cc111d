/*
 * Generic wrapper that increments and prints performance counters for any enum type T through a
 * framework CounterHelper. The constructor takes the instance name from the entry assembly and can
 * reset T's counters under that name before the helper is created. The Increment calls do nothing
 * while Helper is null. Printing walks every value of T.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Diagnostics;
using Elderix.Routing.Workflow.Common;

namespace Elderix.Routing.Common.Performance
{
    public class PerformanceCounterHelper<T> : IPerformanceCounterHelper<T>
    {
        public string InstanceName { get; private set; }

        public CounterHelper<T> Helper { get; private set; }

        //Ctor
        public PerformanceCounterHelper(bool resetCounters)
        {
            Initialize(resetCounters);
        }

        public void Increment(T counter)
        {
            if (Helper != null)
            {
                Helper.Increment(counter);
            }
        }

        public void Increment(T counter, Int64 value)
        {
            if (Helper != null)
            {
                Helper.IncrementBy(counter, value);
            }
        }

        public StringBuilder PrintPerformanceCounters()
        {
            var processInfo = ProcessInfoHelper.GetProcessInfo();
            jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Debug, LoggingTokens.Performance, processInfo);
            return PrintCounters();
        }

        public StringBuilder PrintCounters()
        {
            var printString = new StringBuilder();

            printString.AppendLine("Performance Counters");
            // Enum.GetValues yields each value of T, so an enum with members A and B gives the
            // heading plus two lines, [A:x] and [B:y], each value read through NextValue.
            foreach (var item in Enum.GetValues(typeof(T)).Cast<T>())
            {
                printString.AppendLine(string.Format("\t\t\t\t[{0}:{1}]", item.ToString(), Helper.NextValue(item)));
            }

            return printString;
        }

        private void Initialize(bool resetCounters)
        {
            // With no managed entry assembly, the name stays empty and no reset happens even when
            // resetCounters is true. The helper is still created.
            if (Assembly.GetEntryAssembly() != null)
            {
                InstanceName = Assembly.GetEntryAssembly().GetName().Name;

                if (resetCounters)
                {
                    PerformanceHelper.ResetCounters<T>(InstanceName);
                }
            }
            else
            {
                InstanceName = string.Empty;
            }

            Helper = PerformanceHelper.CreateCounterHelper<T>();
        }
    }
}
