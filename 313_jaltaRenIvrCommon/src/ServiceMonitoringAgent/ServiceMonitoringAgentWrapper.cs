/*
 * Wraps ServiceMonitorClient in one process-wide instance that registers this service for
 * automatic keep-alives, unregisters it and asks the monitor to restart it. The instance holds the
 * client and the service name. Register must run first, because UnRegister and RestartService
 * reuse the name it stores. Each call catches and logs its exceptions, so a monitoring failure
 * never reaches the caller.
 */
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Monitoring.Client.ServiceMonitoring;

namespace jaltaRen.Ivr.Common.ServiceMonitoringAgent
{
    public class ServiceMonitoringAgentWrapper
    {
        private static readonly object _lock = new object();
        private static ServiceMonitoringAgentWrapper mInstance;
        private ServiceMonitorClient mServiceMonitor;
        private string mServiceName;

        public static ServiceMonitoringAgentWrapper getInstance
        {
            get
            {
                // Double-checked creation under _lock, so concurrent first calls build only one
                // instance.
                if (mInstance == null) lock (_lock) if (mInstance == null) mInstance = new ServiceMonitoringAgentWrapper();

                return mInstance;
            }            
        }

        public void Register(string ServiceName)
        {
            try
            {
                // The name is stored before AutoKeepAlive, so it is kept even if that call throws.
                mServiceName = ServiceName;
                mServiceMonitor.AutoKeepAlive(ServiceName);
            }
            catch (System.Exception LESMExc)
            {
                Logger.Log(Level.Warning, "Failed to setup service monitoring. Probablly the server monitoring agent is down. We will continue without it:  {0}", LESMExc);
            }            
        }

        public void UnRegister()
        {
            try
            {
                mServiceMonitor.Unregister(mServiceName);
            }
            catch (System.Exception e)
            {
                Logger.Log(this, Level.Error, string.Format("OnStop: Exception {0}", e.Message));
            }
        }

        /// <summary>
        /// Force service monitoring agent to restart the service
        /// </summary>
        /// <remarks>MUST call Register before this method can be used</remarks>
        public void RestartService()
        {
            try
            {
                mServiceMonitor.RestartService(mServiceName);
            }
            catch (System.Exception LESMExc)
            {
                Logger.Log(this, Level.Error, "Error occurred trying to invoke self service restart:  {0}", LESMExc);
            }
        }

        /// <summary>
        /// The constructor is private, so getInstance is the only way to get the wrapper; the
        /// client is created once here.
        /// </summary>
        private ServiceMonitoringAgentWrapper()
        {
            mServiceMonitor = new ServiceMonitorClient();
        }

    }
}
