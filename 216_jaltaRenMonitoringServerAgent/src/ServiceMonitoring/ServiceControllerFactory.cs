/*
 * Looks up an installed Windows service by exact name and returns it wrapped as an
 * IServiceController; Create throws when the service does not exist, while TryCreate reports that
 * case through its return value.
 */
using System;
using System.Linq;
using System.ServiceProcess;

namespace jaltaRen.Monitoring.ServerAgent.ServiceMonitoring
{
    public class ServiceControllerFactory: IServiceControllerFactory
    {
        public IServiceController Create(string aServiceName)
        {
            IServiceController lServiceController;
            if (TryCreate(aServiceName, out lServiceController))
            {
                return lServiceController;
            }

            throw new ArgumentException(string.Format("Service {0} does not exist", aServiceName)); 
        }

        public bool TryCreate(string aServiceName, out IServiceController aServiceController)
        {
            // Enumerates every installed service on each call and matches ServiceName with a
            // case-sensitive ==.
            var lController = ServiceController.GetServices().FirstOrDefault(aController => aController.ServiceName == aServiceName);
            aServiceController = lController == null ? null : new ServiceControllerWrapper(lController);
                
            return lController != null;
        }
    }
}
