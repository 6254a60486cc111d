/*
 * Hands out service objects, creating each one on first access and caching it in an instance
 * field. UseProxy picks the path: on a client machine, ConfigureClient logs in if needed and a
 * ServiceFactory method builds the remote service. On the server, the concrete type is loaded by
 * its assembly-qualified name and instantiated through Activator. ConfigureClient takes the
 * enterprise address from the 32-bit registry view, falls back to the configured services URL, and
 * passes the result to Authentication.Instance.LoginProcess. Each getter caches only a non-null
 * instance, so a failed creation is tried again on the next access.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using jaltaRen.Framework.Common.Reflection;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.EnterpriseServices.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Communications;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Reporting;
using jaltaRen.Configuration.EnterpriseServices.Management;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Settings;

namespace jaltaRen.Configuration.EnterpriseServices.Client
{
  /// <summary>
  /// Provides a simple facade to avoid deal with singleton patter in a multithread environment
  /// </summary>
  public class Facade
  {
    /// <summary>
    /// Cached service instances. Null means not created yet. A getter fills its field once and then
    /// keeps returning the same object for the lifetime of this Facade.
    /// </summary>
    private IEnterpriseConfigService m_IEnterpriseConfigService;
    private IMessagingService m_MessagingService;
    private IWorkItemService m_WorkItemService;
    private IDataService m_dataService;
    private ILicenseService m_licenseService;
    private IMaintenanceSupportService m_maintenanceSupportService;
    private IProcessControllerService m_processControllerService;
    private ISecurityService m_securityService;
    private IEnterpriseReportingService m_reportingService;
    private IMultiMediaService m_multiMediaService;

    /// <summary>
    /// Assembly-qualified type names, computed once when the class is first used. Only the server
    /// branches of the getters read them, through Type.GetType.
    /// </summary>
    private static readonly string cEnterpriseConfigServiceType = 
      TypeUtil.GetAssemblyQualifiedName<EnterpriseConfigService>(false);

    private static readonly string cMessagingService = 
      TypeUtil.GetAssemblyQualifiedName<MessagingService>(false);

    private static readonly string cWorkItemService =
      TypeUtil.GetAssemblyQualifiedName<WorkItemService>(false);

    private static readonly string cLicenseService =
      TypeUtil.GetAssemblyQualifiedName<LicenseService>(false);

    private static readonly string cMaintenanceSupportService =
      TypeUtil.GetAssemblyQualifiedName<MaintenanceSupportService>(false);

    private static readonly string cProcessControllerService =
      TypeUtil.GetAssemblyQualifiedName<ProcessControllerService>(false);

    private static readonly string cSecurityService = 
      TypeUtil.GetAssemblyQualifiedName<SecurityService>(false);

    private static readonly string cDataService = 
      TypeUtil.GetAssemblyQualifiedName<DataService>(false);

    private static readonly string cEnterpriseReportingService = 
      TypeUtil.GetAssemblyQualifiedName<EnterpriseReportingService>(false);
    
    private static readonly string cMultimediaServiceType = 
      TypeUtil.GetAssemblyQualifiedName<MultiMediaService>(false);

    /// <summary>
    /// Registry subkey and value names under HKEY_LOCAL_MACHINE. ConfigureClient reads them to
    /// build the login URL.
    /// </summary>
    private const string cCommonSubkey = @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Common";
    private const string cEnterpriseIpAddress = "EnterpriseIPAddress";
    private const string cSsl = "SSL";

    public bool UseProxy
    {
      // Read again on every access. A cached service is not recreated if this value changes later.
      get { return !jaltaRen.BAL.Settings.Common.IsServer; }
    }

    public IEnterpriseConfigService EnterpriseConfigService
    {
      get
      {
        // The field stays null whenever creation yields nothing, so the whole creation path runs
        // again on the next access.
        if (m_IEnterpriseConfigService == null)
        {
          Logger.Log(Level.Debug, "Create Facade.EnterpriseConfigService. UseProxy = {0}", UseProxy);

          if (UseProxy)
          {
            // Runs before the factory call, so a login against the enterprise host has been
            // attempted before the remote service is built. If already logged in, it does nothing.
            ConfigureClient();
            m_IEnterpriseConfigService = ServiceFactory.Configuration.CreateEnterpriseConfigService();
          }
          else
          {
            // With throwOnError set to false, Type.GetType returns null instead of throwing when
            // the type cannot be loaded. The getter then returns null and caches nothing.
            var enterpriseConfigServiceType = Type.GetType(cEnterpriseConfigServiceType, false);
            if (enterpriseConfigServiceType != null)
              m_IEnterpriseConfigService = Activator.CreateInstance(enterpriseConfigServiceType) as IEnterpriseConfigService;
            else
              return null;
          }
        }

        return m_IEnterpriseConfigService;
      }
    }

    public IMultiMediaService MultiMediaService
    {
      get
      {
        // Same lazy pattern as EnterpriseConfigService, without the debug log line.
        if (m_multiMediaService == null)
        {
          if (UseProxy)
          {
            ConfigureClient();
            m_multiMediaService = ServiceFactory.Configuration.CreateMultiMediaService();
          }
          else
          {
            var multimediaServiceType = Type.GetType(cMultimediaServiceType, false);
            if (multimediaServiceType != null)
              m_multiMediaService = Activator.CreateInstance(multimediaServiceType) as IMultiMediaService;
            else
              return null;
          }
        }

        return m_multiMediaService;
      }
    }

    public IMessagingService MessagingService
    {
      get
      {
        if (m_MessagingService == null)
        {
          if (UseProxy)
          {
            ConfigureClient();
            // The messaging service comes from the Communications factory group, the same group
            // that builds the work item service.
            m_MessagingService = ServiceFactory.Communications.CreateMessagingService();
          }
          else
          {
            // The server branch resolves the type by name. A null result means the type could not
            // be loaded.
            var messagingService = Type.GetType(cMessagingService, false);
            if (messagingService != null)
              m_MessagingService = Activator.CreateInstance(messagingService) as IMessagingService;
            else
              return MessagingService;
          }
        }

        return m_MessagingService;
      }
    }

    public IWorkItemService WorkItemService
    {
      get
      {
        if (m_WorkItemService == null)
        {
          if (UseProxy)
          {
            ConfigureClient();
            // In client mode, the factory result is cached as is, even if a later access would
            // find a different login state.
            m_WorkItemService = ServiceFactory.Communications.CreateWorkItemService();
          }
          else
          {
            var workItemService = Type.GetType(cWorkItemService, false);
            if (workItemService != null)
              m_WorkItemService = Activator.CreateInstance(workItemService) as IWorkItemService;
            else
              return WorkItemService;
          }
        }

        return m_WorkItemService;
      }
    }

    public IDataService DataService
    {
      get
      {
        if (m_dataService == null)
        {
          if (UseProxy)
          {
            ConfigureClient();
            // The data service comes from the Reporting factory group, the same group that builds
            // EnterpriseReportingService.
            m_dataService = ServiceFactory.Reporting.CreateDataService();
          }
          else
          {
            var dataService = Type.GetType(cDataService, false);
            if (dataService != null)
              m_dataService = Activator.CreateInstance(dataService) as IDataService;
            else
              return DataService;
          }
        }

        return m_dataService;
      }
    }

    public IEnterpriseReportingService EnterpriseReportingService
    {
      get
      {
        if (m_reportingService == null)
        {
          if (UseProxy)
          {
            ConfigureClient();
            m_reportingService = ServiceFactory.Reporting.CreateEnterpriseReportingService();
          }
          else
          {
            // If the reporting type cannot be loaded, the getter returns null and the next access
            // tries again.
            var reportingService = Type.GetType(cEnterpriseReportingService, false);
            if (reportingService != null)
              m_reportingService = Activator.CreateInstance(reportingService) as IEnterpriseReportingService;
            else
              return null;
          }
        }

        return m_reportingService;
      }
    }

    public ILicenseService LicenseService
    {
      get
      {
        if (m_licenseService == null)
        {
          if (UseProxy)
          {
            ConfigureClient();
            // The license, maintenance support, process controller and security services all come
            // from the Management factory group.
            m_licenseService = ServiceFactory.Management.CreateLicensingService();
          }
          else
          {
            var licenseService = Type.GetType(cLicenseService, false);
            if (licenseService != null)
              m_licenseService = Activator.CreateInstance(licenseService) as ILicenseService;
            else
              return LicenseService;
          }
        }

        return m_licenseService;
      }
    }

    public IMaintenanceSupportService MaintenanceSupportService
    {
      get
      {
        if (m_maintenanceSupportService == null)
        {
          if (UseProxy)
          {
            ConfigureClient();
            m_maintenanceSupportService = ServiceFactory.Management.CreateMaintenanceSupportService();
          }
          else
          {
            var maintenanceSupportService = Type.GetType(cMaintenanceSupportService, false);
            if (maintenanceSupportService != null)
              m_maintenanceSupportService = Activator.CreateInstance(maintenanceSupportService) as IMaintenanceSupportService;
            else
              return MaintenanceSupportService;
          }
        }

        return m_maintenanceSupportService; 
      }
    }

    public IProcessControllerService ProcessControllerService
    {
      get
      {
        if (m_processControllerService == null)
        {
          if (UseProxy)
          {
            ConfigureClient();
            m_processControllerService = ServiceFactory.Management.CreateProcessControllerService();
          }
          else
          {
            var processControllerService = Type.GetType(cProcessControllerService, false);
            if (processControllerService != null)
              m_processControllerService = Activator.CreateInstance(processControllerService) as IProcessControllerService;
            else
              return ProcessControllerService;
          }
        }

        return m_processControllerService;
      }
    }

    public ISecurityService SecurityService
    {
      get
      {
        if (m_securityService == null)
        {
          if (UseProxy)
          {
            ConfigureClient();
            m_securityService = ServiceFactory.Management.CreateSecurityService();
          }
          else
          {
            // An unresolved type gives a null result, exactly as in EnterpriseConfigService and
            // EnterpriseReportingService.
            var securityService = Type.GetType(cSecurityService, false);
            if (securityService != null)
              m_securityService = Activator.CreateInstance(securityService) as ISecurityService;
            else
              return null;
          }
        }

        return m_securityService;
      }
    }

    /// <summary>
    /// Static, so it shares no state with any Facade instance. Its only effect is the LoginProcess
    /// call, made only while Authentication.Instance reports no login.
    /// </summary>
    private static void ConfigureClient()
    {
      if (!Authentication.Instance.IsLoggedIn)
      {
        // Stays empty unless the registry read succeeds and yields a non-empty address. Any
        // exception inside the try keeps it empty.
        String url = string.Empty;

        try
        {
          string enterpriseIPAddress;
          int uso_ssl;
          // Both values are read from the 32-bit registry view of HKEY_LOCAL_MACHINE. A missing
          // value defaults to an empty address or to an SSL value of 0.
          using (var commonKey = Framework.Common.Registry.RegistryKeyEx.OpenSubKey32Bit(
            Microsoft.Win32.Registry.LocalMachine, cCommonSubkey))
            enterpriseIPAddress = (string)commonKey.GetValue(cEnterpriseIpAddress, string.Empty);
          // The (int) cast throws InvalidCastException if SSL is not stored as a DWORD. The catch
          // below swallows it and the URL stays empty.
          using (var sslKey = Framework.Common.Registry.RegistryKeyEx.OpenSubKey32Bit(
            Microsoft.Win32.Registry.LocalMachine, cCommonSubkey, false))
            uso_ssl = (int)sslKey.GetValue(cSsl, 0);

          System.Text.StringBuilder urlBuilder = new System.Text.StringBuilder();
          urlBuilder.Append("http");

          if (uso_ssl == 1)
            urlBuilder.Append("s");

          urlBuilder.Append("://");
          urlBuilder.Append(enterpriseIPAddress);

          if (!String.IsNullOrEmpty(enterpriseIPAddress))
            url = urlBuilder.ToString();
        }
        catch (Exception)
        {
        }

        // The URL is still empty when building it from the registry threw, for example when the
        // key was missing, or when no enterprise address is stored. In that case the configured
        // services URL is used instead.
        if (String.IsNullOrEmpty(url))
        {
          try
          {
            // Any exception from the settings lookup is swallowed, which can leave the URL empty.
            url = SettingsManager.Instance.GetSettings().StandardServicesURL;
          }
          catch (Exception)
          {
          }
        }

        // Called even when both sources failed, in which case LoginProcess receives an empty
        // string.
        Authentication.Instance.LoginProcess(url);
      }
    }
  }
}
