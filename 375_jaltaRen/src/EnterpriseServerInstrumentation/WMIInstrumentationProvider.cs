using System;

namespace jaltaRen.EnterpriseServerInstrumentation
{
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Interfaces.Instrumentation;

    /// <summary>
    ///	This class serves as a central repository for getting instruments
	///	that conform to the WMI API.
    /// </summary>
    public class WMIInstrumentationProvider
    {
        /// <summary>
        /// get the server status monitor that conforms to the WMI API
        /// </summary>
        /// <returns>an instance of the IRTServerStatusMonitor object</returns>
        public static IRTServerStatusMonitor BuildRTServerStatsMonitor()
        {
            // Stays null when construction fails, so callers must check for null before using the
            // monitor.
            IRTServerStatusMonitor monitor = null;

            try
            {
                // Construction publishes the instance to WMI, which is where failure is expected;
                // the error is logged and not rethrown.
                monitor = new WMIRealtimeServerStatusMonitor();
            }
            catch (Exception e)
            {
                Logger.Log(Level.ERROR, "Enterprise Server WMI Instrumentation {0}", e);
                monitor = null;
            }

            return monitor;
        }
    }
}
