using System.Diagnostics;

namespace DraleLio.Installer.Core.Utilities.Wrappers
{
    /// <summary>
    /// One read-only performance counter (category, counter name) behind IPerformanceCounterWrapper
    /// (the class went missing; CheckMSMQSizeTask reads the MSMQ total bytes through it).
    /// </summary>
    public class PerformanceCounterWrapper : IPerformanceCounterWrapper
    {
        private readonly PerformanceCounter mCounter;

        public PerformanceCounterWrapper(string categoryName, string counterName)
        {
            mCounter = new PerformanceCounter(categoryName, counterName, true);
        }

        public float GetNextValue()
        {
            return mCounter.NextValue();
        }
    }
}
