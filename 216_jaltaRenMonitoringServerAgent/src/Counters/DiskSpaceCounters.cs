/*
 * Declares a performance counter category with three 32-bit counters, each giving the percentage
 * of space still available on the drive where one component is installed.
 */
using System.Diagnostics;
using jaltaRen.Framework.Common.Diagnostics;

namespace jaltaRen.Monitoring.ServerAgent.Counters
{
    /// <summary>
    /// Single-instance, so each counter holds one machine-wide value instead of one value per named
    /// instance.
    /// </summary>
    [PerformanceCounterCategory("ZENVAFEN Disk Space", PerformanceCounterCategoryType.SingleInstance, "Counters to track disk space usage")]
    public enum DiskSpaceCounters
    {
        [PerformanceCounter("ZENVAFEN Installed Drive % Available", "ZENVAFEN Installed Drive % Available", PerformanceCounterType.NumberOfItems32)]
        ZENVAFENAvailableSpace,

        [PerformanceCounter("OS Installed Drive % Available", "OS Installed Drive % Available", PerformanceCounterType.NumberOfItems32)]
        OSAvailableSpace,

        [PerformanceCounter("SQL Installed Drive % Available", "SQL Installed Drive % Available", PerformanceCounterType.NumberOfItems32)]
        SQLAvailableSpace
    }

}
