using System.Linq;
using System.Diagnostics;

namespace jaltaRen.Configuration.EnterpriseServices.Diagnostics
{
    /// <summary>
    /// Helper class for performance counter operations - static
    /// </summary>
    public static class PerformanceCountersHelper
    {
        /// <summary>
        /// Helper method for creating the performance counter data
        /// </summary>
        /// <param name="name">name of the counter</param>
        /// <param name="counterHelp">help for the counter - generally describes what the counter does</param>
        /// <param name="type">type enumerator for the counter type</param>
        /// <returns>CounterCreationData</returns>
        public static CounterCreationData CreatePerfCounterData(string name, string counterHelp, PerformanceCounterType type)
        {
            // Builds the definition used only when a category is first registered; the counter
            // type fixes how readers interpret the raw value.
            return new CounterCreationData
            {
                CounterName = name,
                CounterHelp = counterHelp,
                CounterType = type
            };
        }

        /// <summary>
        /// Create a performance counter from several provided datums
        /// </summary>
        /// <param name="counterName">the name of the performance counter</param>
        /// <param name="categoryName">performance counter category object</param>
        /// <param name="instanceName">name of the service posting the performance counter - should be unique across all services instantiating this class and process</param>
        /// <returns>performance counter</returns>
        public static PerformanceCounter CreatePerformanceCounter(string counterName, string categoryName, string instanceName)
        {
            // Machine name "." means the local computer, and a writable counter can only be
            // updated on the local machine.
            return new PerformanceCounter
            {
                CategoryName = categoryName,
                CounterName = counterName,
                InstanceName = instanceName,
                MachineName = ".",
                ReadOnly = false,
                RawValue = 0
            };
        }

    }
}
