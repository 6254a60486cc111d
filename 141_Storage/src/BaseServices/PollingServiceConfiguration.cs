using System;

namespace jaltaRen.Framework.Common.BaseServices
{
    /// <summary>
    /// The polling service's timings as plain settable values; a service's own configuration
    /// overrides the ones it reads from its settings.
    /// </summary>
    public class PollingServiceConfiguration : IPollingServiceConfiguration
    {
        public virtual TimeSpan ExecutionCycleWarningThreshold { get; set; }
        public virtual TimeSpan MainTimerInterval { get; set; }
        public virtual TimeSpan MinimumTimerInterval { get; set; }
        public virtual TimeSpan RetryConnectionInterval { get; set; }
        public virtual TimeSpan ConnectTimeout { get; set; }
        public virtual TimeSpan RetryUnroutedMailInterval { get; set; }
        /// <summary>
        /// Zero runs until stopped; any other count stops the loop after that many cycles.
        /// </summary>
        public virtual int NumberOfCyclesToRun { get; set; }
    }
}
