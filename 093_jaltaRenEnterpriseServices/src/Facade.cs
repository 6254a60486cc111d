/*
 * Hands out each enterprise service interface, creating it on first request and keeping it in a
 * field for later calls. When UseProxy is true, configureClient runs first to make sure a login
 * exists, and then the client-side ServiceFactory builds a proxy. Otherwise the concrete type is
 * loaded from an assembly-qualified name and created directly. If that type can't be loaded,
 * UseProxy is switched on for the whole instance and the getter calls itself once, which then
 * takes the proxy branch. Services created after that switch are proxies as well, even on a
 * server.
 */
using System;
using System.Linq;
using System.Text;

using jaltaRen.Framework.Common.Registry;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.EnterpriseServices
{
    public class Facade
    {
        /// <summary>
        /// Assembly-qualified type names for the server-side classes; Type.GetType is called with
        /// throwOnError false, so a name that does not resolve gives null instead of an exception.
        /// </summary>
        private const string c_ENTERPRISECONFIGSERVICETYPE = "jaltaRen.EnterpriseServices.Configuration.EnterpriseConfigService, jaltaRen.EnterpriseServices";
        private const string c_MESSAGINGSERVICE = "jaltaRen.EnterpriseServices.Communications.MessagingService, jaltaRen.EnterpriseServices";
        private const string c_WORKITEMSERVICE = "jaltaRen.EnterpriseServices.Communications.WorkItemService, jaltaRen.EnterpriseServices";
        private const string c_LICENSESERVICE = "jaltaRen.EnterpriseServices.Management.LicenseService, jaltaRen.EnterpriseServices";
        private const string c_MAINTENANCESUPPORTSERVICE = "jaltaRen.EnterpriseServices.Management.MaintenanceSupportService, jaltaRen.EnterpriseServices";
        private const string c_PROCESSCONTROLLERSERVICE = "jaltaRen.EnterpriseServices.Management.ProcessControllerService, jaltaRen.EnterpriseServices";
        private const string c_SECURITYSERVICE = "jaltaRen.EnterpriseServices.Management.SecurityService, jaltaRen.EnterpriseServices";
        private const string c_DATASERVICE = "jaltaRen.EnterpriseServices.Reporting.Data.DataService, jaltaRen.EnterpriseServices";
        private const string c_ENTERPRISEREPORTINGSERVICE = "jaltaRen.EnterpriseServices.Reporting.EnterpriseReportingService, jaltaRen.EnterpriseServices";
        private const string c_MULTIMEDIASERVICETYPE = "jaltaRen.EnterpriseServices.Configuration.MultiMediaService, jaltaRen.EnterpriseServices";

        //registry values
        private const string c_VERSION5_COMMON_SUBKEY = @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Common";
        /// <summary>
        /// Value names read under the common subkey when building the server address.
        /// </summary>
        private const string c_ENTERPRISEIPADDRESS = "EnterpriseIPAddress";
        private const string c_SSL = "SSL";

        /// <summary>
        /// Each cached service stays null until its property is first read, and is never reset
        /// afterwards.
        /// </summary>
        jaltaRen.EnterpriseServices.Configuration.IEnterpriseConfigService m_IEnterpriseConfigService;
        jaltaRen.EnterpriseServices.Communications.IMessagingService m_MessagingService;
        jaltaRen.EnterpriseServices.Communications.IWorkItemService m_WorkItemService;
        jaltaRen.EnterpriseServices.Reporting.Data.IDataService m_dataService;
        jaltaRen.EnterpriseServices.Management.ILicenseService m_licenseService;
        jaltaRen.EnterpriseServices.Management.IMaintenanceSupportService m_maintenanceSupportService;
        jaltaRen.EnterpriseServices.Management.IProcessControllerService m_processControllerService;
        jaltaRen.EnterpriseServices.Management.ISecurityService m_securityService;
        jaltaRen.EnterpriseServices.Reporting.IEnterpriseReportingService m_reportingService;
        jaltaRen.EnterpriseServices.Configuration.IMultiMediaService m_multiMediaService;

        /// <summary>
        /// Only holds an explicit request for proxies; the UseProxy getter also returns true
        /// whenever the process is not a server.
        /// </summary>
        bool m_UseProxy;

        public Facade()
        {
        }

        public bool UseProxy
        {
            get
            {
                // Example: on a client where IsServer is false, this returns true even if the
                // setter was never called.
                return m_UseProxy || ! jaltaRen.BAL.Settings.Common.IsServer;
            }
            // The setter is also used by the fallback branches, so one missing server-side type
            // switches every later getter on this instance to proxies.
            set { m_UseProxy = value; }
        }

        public jaltaRen.EnterpriseServices.Configuration.IEnterpriseConfigService EnterpriseConfigService
        {
            get
            {
                if ( m_IEnterpriseConfigService == null )
                {
                    if ( UseProxy == true )
                    {
                        // client side, so create proxy.
                        configureClient();
                        // The proxy is created only after configureClient, so that a login exists
                        // before it is built.
                        m_IEnterpriseConfigService = Client.ServiceFactory.Configuration.CreateEnterpriseConfigService();
                    }
                    else
                    {
                        // server side, so create direct object. Unless there are none hosted, then 
                        // use the default Proxy
                        Type objType = Type.GetType( c_ENTERPRISECONFIGSERVICETYPE, false );

                        if ( objType != null )
                        {
                            // The 'as' cast gives null if the created object does not implement
                            // the interface, and the property then returns null.
                            m_IEnterpriseConfigService = Activator.CreateInstance( objType ) as Configuration.IEnterpriseConfigService;
                        }
                        else
                        {
                            // force use proxy.
                            UseProxy = true;
                            // After UseProxy has been set, this call takes the proxy branch, so
                            // the recursion goes only one level deep.
                            return this.EnterpriseConfigService;
                        }
                    }
                }

                return m_IEnterpriseConfigService;
            }
        }

        public jaltaRen.EnterpriseServices.Configuration.IMultiMediaService MultiMediaService
        {
            get
            {
                if ( m_multiMediaService == null )
                {
                    if ( UseProxy == true )
                    {
                        // configureClient runs every time a proxy is created, but it does nothing
                        // once Authentication reports a logged-in user.
                        configureClient();
                        m_multiMediaService = Client.ServiceFactory.Configuration.CreateMultiMediaService();
                    }
                    else
                    {
                        Type objType = Type.GetType( c_MULTIMEDIASERVICETYPE, false );

                        if ( objType != null )
                        {
                            // Activator.CreateInstance needs a public parameterless constructor on
                            // the loaded type.
                            m_multiMediaService = Activator.CreateInstance( objType ) as Configuration.IMultiMediaService;
                        }
                        else
                        {
                            UseProxy = true;
                            // Same fallback as the other getters: the proxy from
                            // ServiceFactory.Configuration is used instead.
                            return this.MultiMediaService;
                        }
                    }
                }
                return m_multiMediaService;
            }
        }

        public jaltaRen.EnterpriseServices.Communications.IMessagingService MessagingService
        {
            get
            {
                if ( m_MessagingService == null )
                {
                    if ( UseProxy == true )
                    {
                        // client side, so create proxy.
                        configureClient();
                        // Messaging proxies come from the Communications group of ServiceFactory.
                        m_MessagingService = Client.ServiceFactory.Communications.CreateMessagingService();
                    }
                    else
                    {
                        // server side, so create direct object. Unless there are none hosted, then 
                        // use the default Proxy
                        Type objType = Type.GetType( c_MESSAGINGSERVICE, false );

                        if ( objType != null )
                        {
                            m_MessagingService = Activator.CreateInstance( objType ) as Communications.IMessagingService ;
                        }
                        else
                        {
                            // force use proxy.
                            UseProxy = true;
                            // From here on, later getters also create proxies, because the flag is
                            // shared by the whole instance.
                            return this.MessagingService;
                        }
                    }
                }

                return m_MessagingService;
            }
        }

        public jaltaRen.EnterpriseServices.Communications.IWorkItemService WorkItemService
        {
            get
            {
                if ( m_WorkItemService == null)
                {
                    if (UseProxy == true)
                    {
                        configureClient();
                        // WorkItem and Messaging proxies are both built by
                        // ServiceFactory.Communications.
                        m_WorkItemService = Client.ServiceFactory.Communications.CreateWorkItemService();
                    }
                    else
                    {
                        Type objType = Type.GetType( c_WORKITEMSERVICE, false);

                        if (objType != null)
                        {
                            m_WorkItemService = Activator.CreateInstance(objType) as Communications.IWorkItemService;
                        }
                        else
                        {
                            UseProxy = true;
                            // One level of recursion; the second call creates the WorkItem proxy.
                            return this.WorkItemService;
                        }
                    }
                }

                return m_WorkItemService;
            }
        }

        public jaltaRen.EnterpriseServices.Reporting.Data.IDataService DataService
        {
            get
            {
                if (m_dataService == null)
                {
                    if (UseProxy == true)
                    {
                        configureClient();
                        // Data and reporting proxies come from ServiceFactory.Reporting.
                        m_dataService = Client.ServiceFactory.Reporting.CreateDataService();
                    }
                    else
                    {
                        Type objType = Type.GetType( c_DATASERVICE, false );

                        if ( objType != null )
                        {
                            m_dataService = Activator.CreateInstance( objType ) as jaltaRen.EnterpriseServices.Reporting.Data.IDataService;
                        }
                        else
                        {
                            UseProxy = true;
                            // A missing DataService type switches the whole instance to proxy mode
                            // before the proxy is created.
                            return this.DataService;
                        }
                    }
                }

                return m_dataService;
            }
        }

        public jaltaRen.EnterpriseServices.Reporting.IEnterpriseReportingService EnterpriseReportingService
        {
            get
            {
                if (m_reportingService == null)
                {
                    if (UseProxy == true)
                    {
                        configureClient();
                        // Created lazily, like the others; the cached field is returned on later
                        // calls.
                        m_reportingService = Client.ServiceFactory.Reporting.CreateEnterpriseReportingService();
                    }
                    else
                    {
                        Type objType = Type.GetType(c_ENTERPRISEREPORTINGSERVICE, false);

                        if (objType != null )
                        {
                            m_reportingService = Activator.CreateInstance(objType) as Reporting.IEnterpriseReportingService;
                        }
                        else
                        {
                            UseProxy = true;
                            // Fallback to the reporting proxy once the flag is set.
                            return this.EnterpriseReportingService;
                        }
                    }
                }

                return m_reportingService;
            }
        }

        public jaltaRen.EnterpriseServices.Management.ILicenseService LicenseService
        {
            get
            {
                if ( m_licenseService == null )
                {
                    if ( UseProxy == true )
                    {
                        configureClient();
                        // The license proxy is built by ServiceFactory.Management, like the
                        // maintenance, process controller and security proxies.
                        m_licenseService = Client.ServiceFactory.Management.CreateLicensingService();
                    }
                    else
                    {
                        Type objType = Type.GetType( c_LICENSESERVICE, false );
                        if ( objType != null )
                        {
                            m_licenseService = Activator.CreateInstance( objType ) as Management.ILicenseService;
                        }
                        else
                        {
                            UseProxy = true;
                            // Fallback to the Management factory's license proxy.
                            return this.LicenseService;
                        }
                    }
                }

                return m_licenseService;
            }
        }

        public jaltaRen.EnterpriseServices.Management.IMaintenanceSupportService MaintenanceSupportService
        {
            get
            {
                if (m_maintenanceSupportService == null)
                {
                    if (UseProxy == true)
                     {
                         configureClient();
                        // The proxy is cached in the field, so configureClient is not run again
                        // for this service.
                        m_maintenanceSupportService = Client.ServiceFactory.Management.CreateMaintenanceSupportService();
                    }
                    else
                    {
                        Type objType = Type.GetType(c_MAINTENANCESUPPORTSERVICE, false);
                        if (objType != null)
                        {
                            m_maintenanceSupportService = Activator.CreateInstance(objType) as Management.IMaintenanceSupportService;
                        }
                        else
                         {
                             UseProxy = true;
                             // One level of recursion; the second call takes the proxy branch.
                             return this.MaintenanceSupportService;
                         }
                    }

                }

                return m_maintenanceSupportService;
            }
        }

        public jaltaRen.EnterpriseServices.Management.IProcessControllerService ProcessControllerService
        {
            get
            {
                if (m_processControllerService == null) 
                {
                    if (UseProxy == true)
                    {
                         configureClient();
                         // Built only when the field is null, after configureClient has run.
                         m_processControllerService = Client.ServiceFactory.Management.CreateProcessControllerService();
                    }
                    else
                    {
                        Type objType = Type.GetType(c_PROCESSCONTROLLERSERVICE, false);
                        if (objType != null)
                        {
                            m_processControllerService = Activator.CreateInstance(objType) as Management.IProcessControllerService;
                        }
                        else
                        {
                            UseProxy = true;
                            // Fallback to the process controller proxy.
                            return this.ProcessControllerService;
                        }
                    }
                }
                return m_processControllerService;
            }
        }

        public jaltaRen.EnterpriseServices.Management.ISecurityService SecurityService
        {
            get
            {
                if (m_securityService == null) 
                {
                    if (UseProxy == true)
                    {
                        configureClient();
                        // The security proxy likewise needs the login that configureClient sets
                        // up.
                        m_securityService = Client.ServiceFactory.Management.CreateSecurityService();
                    }
                    else
                    {
                        Type objType = Type.GetType(c_SECURITYSERVICE, false);
                        if (objType != null)
                        {
                            m_securityService = Activator.CreateInstance(objType) as Management.ISecurityService;
                        }
                        else
                        {
                            UseProxy = true;
                            // Fallback to the security proxy once UseProxy has been set.
                            return this.SecurityService;
                        }
                    }
                }
                return m_securityService;
            }
        }

        /// <summary>
        /// Makes sure a client login exists before any proxy is built. The server address is taken
        /// first from the registry, then from the service settings, and the login is started with
        /// whatever address was found.
        /// </summary>
        private void configureClient()
        {
            if (!Client.Authentication.Instance.IsLoggedIn)
            {
                // Stays empty if neither source gives an address, and LoginProcess then receives
                // the empty string.
                string serverAddress = string.Empty;
                
                // try to get the server ip address/host name from the v5 reg key. This will be the default server on the
                // client side
                try
                {
                    // Both keys are opened on the same 32-bit view of the common subkey; the
                    // address is read through the first and the SSL flag through the second.
                    using (var commonKey = RegistryKeyEx.OpenSubKey32Bit(Microsoft.Win32.Registry.LocalMachine, c_VERSION5_COMMON_SUBKEY))
                    using (var sslKey = RegistryKeyEx.OpenSubKey32Bit(Microsoft.Win32.Registry.LocalMachine, c_VERSION5_COMMON_SUBKEY, false))
                    {
                    string REG_EnterpriseIPAddress = (string)commonKey.GetValue( c_ENTERPRISEIPADDRESS, string.Empty );
                    // The cast expects a DWORD; a value of any other type throws here and is
                    // swallowed by the catch below, leaving the address empty.
                    int ssl = (int)sslKey.GetValue( c_SSL, 0 );

                    // The address is built only when the registry gives a non-empty value.
                    if (!string.IsNullOrEmpty(REG_EnterpriseIPAddress))
                    {
                    System.Text.StringBuilder temp = new System.Text.StringBuilder();
                    temp.Append( "http" );
                    // Only an SSL value of exactly 1 selects https; 0, a missing value or any
                    // other number gives http.
                    if( ssl == 1 )
                    {
                        temp.Append( "s" );
                    }

                    temp.Append( "://" );
                    temp.Append(REG_EnterpriseIPAddress);
                    serverAddress = temp.ToString();
                    }
                    }
                }
                catch (Exception)
                {
                }

                // if we couldnt find it v5 settings, use the configured ones
                if (string.IsNullOrEmpty(serverAddress))
                {
                    try
                    {
                        // Reached only when the registry step threw or found no address before
                        // serverAddress was assigned.
                        serverAddress = jaltaRen.EnterpriseServices.Settings.SettingsManager.Instance.GetSettings().StandardServicesURL;
                    }
                    catch (Exception)
                    {
                    }
                }

                // Called even when both lookups failed.
                Client.Authentication.Instance.LoginProcess(serverAddress);
            }
        }
    }
}
