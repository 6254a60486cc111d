using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;

namespace jaltaRen.Framework.Common.ServiceMonitoring
{
    /// <summary>
    /// Builds IServiceControllers for the services installed on this machine (the class went
    /// missing here; the installer's service, share, MSDTC and SQL tasks are handed one). Names
    /// are matched exactly; Create throws for an unknown service.
    /// </summary>
    public class ServiceControllerFactory : IServiceControllerFactory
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
            var lController = ServiceController.GetServices().FirstOrDefault(aController => aController.ServiceName == aServiceName);
            aServiceController = lController == null ? null : new ServiceControllerWrapper(lController);

            return lController != null;
        }

        public List<IServiceController> GetServiceControllersForServicesThatContains(string serviceNameSegment)
        {
            return ServiceController.GetServices()
                .Where(aController => aController.ServiceName.IndexOf(serviceNameSegment, StringComparison.OrdinalIgnoreCase) >= 0)
                .Select(aController => (IServiceController)new ServiceControllerWrapper(aController))
                .ToList();
        }

        private class ServiceControllerWrapper : IServiceController
        {
            private readonly ServiceController mController;

            public ServiceControllerWrapper(ServiceController aController)
            {
                mController = aController;
            }

            public string ServiceName => mController.ServiceName;

            public string DisplayName => mController.DisplayName;

            public ServiceUtil.StartupType GetStartupType() => mController.GetStartupType();

            public void Start() => mController.Start();

            public void Start(TimeSpan aTimeout)
            {
                mController.Start();
                mController.WaitForStatus(ServiceControllerStatus.Running, aTimeout);
            }

            public void Stop() => mController.Stop();

            public void Stop(TimeSpan aTimeout)
            {
                mController.Stop();
                mController.WaitForStatus(ServiceControllerStatus.Stopped, aTimeout);
            }

            public void WaitForStatus(ServiceControllerStatus aStatus, TimeSpan waitTimeout) => mController.WaitForStatus(aStatus, waitTimeout);

            public void Refresh() => mController.Refresh();

            public bool HasRunningProcesses() => mController.GetRelatedProcesses().Any();

            public ServiceControllerStatus GetStatus() => mController.Status;
        }
    }
}
