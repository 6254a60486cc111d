/*
 * Holds the workflow counter helper for the process and logs its values at debug level. The
 * constructor calls the virtual Initialize. Initialize names the instance after the entry
 * assembly, or after the executing assembly when there is none, then resets the WorkflowCounters
 * under that name and creates the helper. Both Increment overloads throw InvalidOperationException
 * while Workflow is null instead of skipping the update.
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
    public class WorkflowStatsService
    {
        public string InstanceName { get; private set; }

        public CounterHelper<WorkflowCounters> Workflow { get; private set; }

        public void Increment(WorkflowCounters counter)
        {
            if (Workflow == null)
            {
                throw new InvalidOperationException("Workflow performance counters are not initialized");
            }
            Workflow.Increment(counter);
        }

        public void Increment(WorkflowCounters counter, Int64 value)
        {
            if (Workflow == null)
            {
                throw new InvalidOperationException("Workflow performance counters are not initialized");
            }
            Workflow.IncrementBy(counter, value);
        }

        /// <summary>
        /// Initialize is virtual and runs from this constructor, so an override executes before any
        /// derived constructor body has run.
        /// </summary>
        public WorkflowStatsService()
        {
            Initialize();
        }

        protected virtual void Initialize()
        {
            InstanceName = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Name;
            PerformanceHelper.ResetCounters<WorkflowCounters>(InstanceName);
            Workflow = PerformanceHelper.CreateCounterHelper<WorkflowCounters>();
        }

        protected virtual void ResetHourlyCounters()
        {

        }

        /// <summary>
        /// Logs the process information first, then the workflow counter block as a second debug
        /// entry.
        /// </summary>
        protected virtual void InternalPrintStats()
        {
            var processInfo = ProcessInfoHelper.GetProcessInfo();
            jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Debug, LoggingTokens.Performance, processInfo);

            PrintWorkflowCounters();
        }

        private void PrintWorkflowCounters()
        {
            var loggingString = new StringBuilder();
            loggingString.AppendLine("Workflow Counters");

            foreach (var item in Enum.GetValues(typeof(WorkflowCounters)).Cast<WorkflowCounters>())
            {
                // NextValue is read once per enum value, and all lines go out together as one log
                // entry under a single heading.
                loggingString.AppendLine(string.Format("\t\t\t\t[{0}:{1}]", item.ToString(), this.Workflow.NextValue(item)));
            }

            jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Debug, LoggingTokens.Performance, loggingString.ToString());
        }
    }
}
