/*
 * Timing settings for a polling service: timer intervals, retry and connect timeouts, a slow-cycle
 * warning threshold and how many cycles to run.
 */
using System;

namespace jaltaRen.Framework.Common.BaseServices
{
    public interface IPollingServiceConfiguration
    {
        TimeSpan ExecutionCycleWarningThreshold { get; set; }
        TimeSpan MainTimerInterval { get; set; }
        TimeSpan MinimumTimerInterval { get; set; }
        TimeSpan RetryConnectionInterval { get; set; }
        TimeSpan ConnectTimeout { get; set; }
        TimeSpan RetryUnroutedMailInterval { get; set; }
        int NumberOfCyclesToRun { get; set; }                
    }    
}
