using System;
using System.ServiceProcess;

namespace jaltaRen.Framework.Common.ServiceMonitoring
{
    /// <summary>
    /// Interface used to encapsulate the ServiceController class
    /// </summary>
    public interface IServiceController
    {
        /// <summary>
        /// This property returns the ServiceName
        /// </summary>
        string ServiceName { get;}
		
        /// <summary>
        /// This property returns the Display Name
        /// </summary>
        string DisplayName { get;}
		
        /// <summary>
        /// This method returns the startup type of the service
        /// </summary>
        ServiceUtil.StartupType GetStartupType();

        /// <summary>
        /// This method starts the service
        /// </summary>
        void Start();

        /// <summary>
        /// This method starts the service
        /// </summary>
        /// <param name="aTimeout">Maximum amount of time to wait for service to be started.</param>
        void Start(TimeSpan aTimeout);

        /// <summary>
        /// This method stops the service
        /// </summary>
        void Stop();

        /// <summary>
        /// This method stops the service
        /// </summary>
        /// <param name="aTimeout">Maximum amount of time to wait for service to be stopped.</param>
        void Stop(TimeSpan aTimeout);

        /// <summary>
        /// Waits for the service to reach a status. If the process is wrapped in a 
        /// IsPresent() check, then this function will go ahead and Timeout Out if the process isn't
        /// running.
        /// </summary>
        /// <param name="aStatus">Status to wait for</param>
        /// <param name="waitTimeout">Time to wait for the service to reach the requested 
        /// status</param>
        void WaitForStatus(ServiceControllerStatus aStatus, TimeSpan waitTimeout);

        /// <summary>
        /// Refreshes the service properties
        /// </summary>
        void Refresh();

        /// <summary>
        /// This returns a boolean indicating if the service has running
        /// processes
        /// </summary>
        bool HasRunningProcesses();
		
        /// <summary>
        /// This method returns the service status.
        /// </summary>
        ServiceControllerStatus GetStatus();
    }
}
