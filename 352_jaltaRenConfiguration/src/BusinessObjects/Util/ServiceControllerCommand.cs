/*
 * Runs a Windows service operation (start, stop, pause or continue) as a CSLA command, with the
 * service name and options carried in a serializable ServiceControllerMessage. DataPortal_Execute
 * opens a ServiceController for the named service and performs the requested operation only when
 * the service's status or capabilities allow it. It can then block until the service reaches the
 * status given in the message.
 */
using System;
using System.ServiceProcess;
using Csla;

namespace jaltaRen.Configuration.BusinessObjects.Util
{
    [Serializable]
    internal class ServiceControllerCommand : CommandBase
    {
        public ServiceControllerMessage ServiceControllerMessage { get; set; }

        public ServiceControllerCommand(ServiceControllerMessage aMessage)
        {
            ServiceControllerMessage = aMessage;
        }

        protected override void DataPortal_Execute()
        {
            // The controller is disposed when the switch ends, including when Start, Stop or
            // WaitForStatus throws.
            using (ServiceController controller = new ServiceController(ServiceControllerMessage.ServiceName))
            switch(ServiceControllerMessage.Operation)
            {
                case ServiceControllerOperation.Start:
                    // Start is skipped only when the status is Running, so a paused or
                    // still-starting service still gets a Start call.
                    if (controller.Status != ServiceControllerStatus.Running)
                    {
                        controller.Start();
                        if (ServiceControllerMessage.WaitForStatus)
                        {
                            // The status to wait for comes from the message rather than the
                            // operation. If it is not reached within the interval, WaitForStatus
                            // throws a TimeoutException.
                            controller.WaitForStatus(ServiceControllerMessage.StatusToWaitFor, ServiceControllerMessage.WaitForStatusInterval);
                        }
                    }
                    break;

                case ServiceControllerOperation.Stop:
                    if (controller.Status != ServiceControllerStatus.Stopped)
                    {
                        controller.Stop();
                        if (ServiceControllerMessage.WaitForStatus)
                        {
                            controller.WaitForStatus(ServiceControllerMessage.StatusToWaitFor, ServiceControllerMessage.WaitForStatusInterval);
                        }
                    }
                    break;

                case ServiceControllerOperation.Pause:
                    // Pause and Continue check only CanPauseAndContinue, not the current status;
                    // for a service that cannot pause, the request is silently ignored.
                    if (controller.CanPauseAndContinue)
                    {
                        controller.Pause();
                        if (ServiceControllerMessage.WaitForStatus)
                        {
                            controller.WaitForStatus(ServiceControllerMessage.StatusToWaitFor, ServiceControllerMessage.WaitForStatusInterval);
                        }
                    }
                    break;

                case ServiceControllerOperation.Continue:
                    if (controller.CanPauseAndContinue)
                    {
                        controller.Continue();
                        if (ServiceControllerMessage.WaitForStatus)
                        {
                            controller.WaitForStatus(ServiceControllerMessage.StatusToWaitFor, ServiceControllerMessage.WaitForStatusInterval);
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// WaitForStatusInterval and StatusToWaitFor matter only when WaitForStatus is true; any
    /// Operation value other than the four handled ones does nothing.
    /// </summary>
    [Serializable]
    public class ServiceControllerMessage
    {
        public string ServiceName { get; set; }
        public ServiceControllerOperation Operation { get; set; }
        public bool WaitForStatus { get; set; }
        public ServiceControllerStatus StatusToWaitFor { get; set; }
        public TimeSpan WaitForStatusInterval { get; set; }
    }
}
