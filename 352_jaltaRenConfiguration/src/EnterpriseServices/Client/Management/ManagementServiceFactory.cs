namespace jaltaRen.Configuration.EnterpriseServices.Client.Management
{
    using System.Collections.Generic;
    using jaltaRen.Configuration.EnterpriseServices.Management;

    /// <summary>
    /// Hands out the management service proxies (licensing, maintenance and support, process
    /// control, security), keeping one cached proxy per transport key through the shared proxy
    /// cache helper, as the other area factories do.
    /// </summary>
    public class ManagementServiceFactory
    {
        private static volatile ManagementServiceFactory instance;
        private static object syncObject = new object();
        private static Dictionary<string, LicensingService> mLicensingServiceCache = new Dictionary<string, LicensingService>();
        private static Dictionary<string, MaintenanceSupportService> mMaintenanceSupportServiceCache = new Dictionary<string, MaintenanceSupportService>();
        private static Dictionary<string, ProcessControllerService> mProcessControllerServiceCache = new Dictionary<string, ProcessControllerService>();
        private static Dictionary<string, SecurityService> mSecurityServiceCache = new Dictionary<string, SecurityService>();

        internal static ManagementServiceFactory Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncObject)
                    {
                        if (instance == null)
                            instance = new ManagementServiceFactory();
                    }
                }
                return instance;
            }
        }

        public LicensingService CreateLicensingService() { return CreateLicensingService(ProxyHelper.GetCurrentTransport()); }

        public LicensingService CreateLicensingService(ProxyTransport transport)
        {
            return ProxyHelper.LockGetUpdateProxyCache<ILicenseService, LicensingService>(transport, ref mLicensingServiceCache);
        }

        public MaintenanceSupportService CreateMaintenanceSupportService() { return CreateMaintenanceSupportService(ProxyHelper.GetCurrentTransport()); }

        public MaintenanceSupportService CreateMaintenanceSupportService(ProxyTransport transport)
        {
            return ProxyHelper.LockGetUpdateProxyCache<IMaintenanceSupportService, MaintenanceSupportService>(transport, ref mMaintenanceSupportServiceCache);
        }

        public ProcessControllerService CreateProcessControllerService() { return CreateProcessControllerService(ProxyHelper.GetCurrentTransport()); }

        public ProcessControllerService CreateProcessControllerService(ProxyTransport transport)
        {
            return ProxyHelper.LockGetUpdateProxyCache<IProcessControllerService, ProcessControllerService>(transport, ref mProcessControllerServiceCache);
        }

        public SecurityService CreateSecurityService() { return CreateSecurityService(ProxyHelper.GetCurrentTransport()); }

        public SecurityService CreateSecurityService(ProxyTransport transport)
        {
            return ProxyHelper.LockGetUpdateProxyCache<ISecurityService, SecurityService>(transport, ref mSecurityServiceCache);
        }
    }
}
