using System;

namespace jaltaRen.Ivr.Common.Performance
{
    /// <summary>
    /// Singleton wrapper to ensure that there can only be only one performance counter per application
    /// </summary>
    public class DriverPerformanceCounterSingleton
    {
        /// <summary>
        /// Created on first read of Instance and kept for the life of the application domain.
        /// </summary>
        private static DriverPerformanceCounter m_instance = null;
        private static readonly Object mSyncObj = new Object();

        /// <summary>
        /// Gets the singleton
        /// </summary>
        public static DriverPerformanceCounter Instance
        {
            // Every read takes the lock, so two threads asking at once still share one counter.
            get
            {
                // Lock the object before it is returned.
                lock (mSyncObj)
                {
                    if (m_instance == null)
                    {
                        m_instance = new DriverPerformanceCounter();
                    }    
                }
                
                // Return the singleton
                return m_instance;
            }
        }
    }
}
