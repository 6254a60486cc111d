/*
 * Adapts a ServiceController to IServiceController. Stop first tries a normal stop and waits for
 * it, then kills the service's process if the service is still not Stopped. Start and Stop wait up
 * to the configured ServiceCommandWaitInterval for the target status. Each status check calls
 * Refresh, because ServiceController caches its status.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.ServiceProcess;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Monitoring.ServerAgent.Properties;

namespace jaltaRen.Monitoring.ServerAgent.ServiceMonitoring
{
    class ServiceControllerWrapper : IServiceController
    {
        private readonly ServiceController mController;

        public ServiceControllerWrapper(ServiceController aController)
        {
            mController = aController;
        }

        public string ServiceName
        {
            get { return mController.ServiceName; }
        }

        public string DisplayName
        {
            get { return mController.DisplayName; }
        }

        public ServiceUtil.StartupType GetStartupType()
        {
            return ServiceUtil.GetStartupType(mController);
        }

        public bool HasRunningProcesses()
        {
            return ServiceUtil.GetRelatedProcesses(mController).Any();
        }

        public void Stop()
        {
            // The graceful stop is skipped when the service is already Stopped.
            if (!IsStopped())
            {
                Logger.Log(this, Level.Info, "Stopping service {0}", ServiceName);
                
                try
                {
                    mController.Stop();
                    WaitForStatus(ServiceControllerStatus.Stopped);
                }
                catch (Exception e)
                {
                    // Failures are logged rather than thrown, so the kill fallback below still
                    // runs.
                    Logger.Log(this, Level.Warn, "Error occurred during the controlled stop of service {0}:  {1}", mController.ServiceName, e);
                }
            }

            // Checked again because the stop may have failed or timed out; killing the process is
            // the last resort.
            if (!IsStopped())
            {
                ServiceUtil.KillProcess(mController);
            }
        }

        public void Start()
        {
            Logger.Log(this, Level.Info, "Starting service {0}", ServiceName);

            // Refreshes first so Start acts on the current state. Exceptions from Start are not
            // caught and reach the caller.
            mController.Refresh();
            mController.Start();
            WaitForStatus(ServiceControllerStatus.Running);
        }

        private bool IsStopped()
        {
            return GetStatus() == ServiceControllerStatus.Stopped;
        }

        private ServiceControllerStatus GetStatus()
        {
            mController.Refresh();
            return mController.Status;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "if this fails, pretty much nothing we can do, log it and move on")]
        private void WaitForStatus(ServiceControllerStatus aStatus)
        {
            try
            {
                mController.WaitForStatus(aStatus, Settings.Default.ServiceCommandWaitInterval);
            }
            catch (System.ServiceProcess.TimeoutException)
            {
            }
        }
    }
}
