/*
 * Queries Windows services by name through ServiceController, reporting whether a service is
 * running and whether it exists.
 */
using System;
using System.ServiceProcess;

namespace jaltaRen.Framework.Common.Maintenance
{
    public static class Service
    {
        public static bool IsServiceRunning(string serviceName)
        {
            using (ServiceController controller = new ServiceController(serviceName))
            {
                return controller.Status == ServiceControllerStatus.Running;
            }
        }

        public static bool DoesServiceExist(string serviceName)
        {
            try
            {
                using (ServiceController controller = new ServiceController(serviceName))
                {
                    // Reading Status is what makes the controller look up the service, so an
                    // unknown name throws InvalidOperationException here, and the catch turns that
                    // into false.
                    ServiceControllerStatus serviceStatus = controller.Status;
                    return true;
                }
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }
    }
}
