/*
 * Hosts the configuration back end as a Windows service. On start, a background thread checks that
 * the message queuing service is running, logs in to enterprise services, and builds the WCF hosts
 * and performance counters before opening the hosts. It retries every 30 seconds until that
 * succeeds, then starts entity change processing, restore handlers, license name synchronization
 * and a license file watcher. Failures that cannot be retried in place are handed to the service
 * monitor client, which is asked to restart the service. ConfigureService fills mServicesList and
 * mEntityChangeProcessor, and TearDownService releases them; OnStop and the console host both call
 * TearDownService.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Authentication;
using System.ServiceModel;
using System.ServiceProcess;
using System.Threading;
using System.Timers;
using ConfigService.Properties;
using Csla;
using Csla.Server.Hosts;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CallAccounting.PhoneNumberMatching;
using jaltaRen.Configuration.BusinessObjects.Commands;
using jaltaRen.Configuration.BusinessObjects.Configuration;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer;
using jaltaRen.Configuration.BusinessObjects.MediaSync.SIP;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.EnterpriseServices;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Diagnostics;
using jaltaRen.Configuration.EnterpriseServices.Management;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.FileWatcher;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.WCF;
using jaltaRen.Monitoring.Client.ServiceMonitoring;
using BalSettings = jaltaRen.BAL.Settings;
using Level = jaltaRen.Framework.Common.Logging.Level;

namespace ConfigService
{
    /// <summary>
    /// Is run either by the service control manager through OnStart and OnStop, or directly by the
    /// console host, which calls ConfigureService and TearDownService itself.
    /// </summary>
    public class ConfigurationService : ServiceBase
    {
        /// <summary>
        /// Pause after every failed configuration attempt, including the attempt that ends in a
        /// restart request.
        /// </summary>
        private static readonly TimeSpan mRetryWaitTime = TimeSpan.FromSeconds(30);

        /// <summary>
        /// Created only once the configuration loop has succeeded; TearDownService treats a
        /// non-null value as the sign that hosts and a login exist to be released.
        /// </summary>
        private EntityChangeProcessor mEntityChangeProcessor;
        /// <summary>
        /// Watches the install directory for license files; it is built in the constructor, started
        /// only in server proxy mode and disposed on teardown.
        /// </summary>
        private readonly WatcherEx mLicFileWatcher;
        private readonly ServiceMonitorClient mServiceMonitorClient;

        /// <summary>
        /// Number of failures tolerated before a restart is requested; the request does not end the
        /// loop, the count starts over instead.
        /// </summary>
        private const int mMaxConfigureAttempts = 3;

        private readonly AuthTokenHelper mAuthTokenHelper;
        /// <summary>
        /// Base addresses, all on localhost, for the reliable TCP hosts, the standard TCP hosts,
        /// the named-pipe hosts and the HTTP license information host.
        /// </summary>
        private readonly Uri mTcpReliableBaseAddress = new Uri(@"net.tcp://localhost:7002/");
        private readonly Uri mTcpStandardBaseAddress = new Uri(@"net.tcp://localhost:7003/");
        private readonly Uri mNamedPipesBaseAddress = new Uri(@"net.pipe://localhost/");
        private readonly Uri mLicenseInfoHttpRestBaseAddress = new Uri(@"http://localhost:8090/");
        
        /// <summary>
        /// Hosts opened by OpenServiceHosts and aborted one by one in TearDownService.
        /// </summary>
        private List<ServiceHost> mServicesList = new List<ServiceHost>();

        /// <summary>
        /// One-shot 10-second timer that collapses a burst of license file events into one reload;
        /// it starts disabled and is restarted by OnLicFileChanged.
        /// </summary>
        private readonly System.Timers.Timer mFileWatcherTimer = new System.Timers.Timer
        {
            AutoReset = false,
            Interval = TimeSpan.FromSeconds(10).TotalMilliseconds,
            Enabled = false
        };

        /// <summary>
        /// Disposed together with the service in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = new Container();

        /// <summary>
        /// Only builds objects; nothing is started or contacted until OnStart or ConfigureService
        /// runs.
        /// </summary>
        public ConfigurationService()
        {
            InitializeComponent();
            // Reports creations and size or last-write changes of .dlsc files directly in the
            // install directory, not in subfolders, with a path-monitoring interval of 500 and an
            // 8 KB buffer.
            mLicFileWatcher = new WatcherEx(new WatcherInfo
            {
                ChangesFilters = NotifyFilters.Size | NotifyFilters.LastWrite,
                WatchesFilters = WatcherChangeTypes.Created | WatcherChangeTypes.Changed,
                IncludeSubFolders = false,
                FileFilter = "*.dlsc",
                WatchPath = BalSettings.Server.InstallDir,
                MonitorPathInterval = 500,
                BufferKBytes = 8
            });
            mServiceMonitorClient = new ServiceMonitorClient();
            mAuthTokenHelper = new AuthTokenHelper();
        }

        /// <summary>
        /// Stops the license watcher first so no reload fires during shutdown. Only if
        /// configuration got as far as creating the entity change processor does it abort the
        /// hosts, stop entity processing, shut the Mixml server down and log out; performance
        /// counters are closed in every case.
        /// </summary>
        public void TearDownService()
        {
            Logger.Log(Level.Info, MethodInfo.GetCurrentMethod().Name);

            StopLicenseFileWatcher();

            if (mEntityChangeProcessor != null)
            {
                try
                {
                    foreach (var item in mServicesList)
                    {
                        // Each host is aborted in its own try, so one failing host does not stop
                        // the rest; Abort drops connections at once instead of waiting for calls
                        // to finish.
                        try
                        {
                            item.Abort();
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(
                                this,
                                Level.Error,
                                "Error closing service {0}:  {1}",
                                item.Description.Name,
                                ex);
                        }
                    }

                    // Runs after the hosts are gone, so no new service calls arrive while
                    // processing stops.
                    mEntityChangeProcessor.StopProcessing();
                    MixmlServer.Shutdown();
                    LogoutEs();
                }
                catch (Exception ex)
                {
                    Logger.Log(
                        this,
                        Level.Error,
                        "Error tearing down services:  {0}",
                        ex);
                }
            }

            EnterpriseConfigServicePerformanceCounters.Instance.Close();
            MessagingServicePerformanceCounters.Instance.Close();

            Logger.Log(this, Level.Info, "{0} shutdown finished.", ServiceName);
        }

        /// <summary>
        /// Runs the startup sequence and returns only after the first stage succeeds. On the
        /// service path it runs on its own thread, on the console path on the caller's. Later
        /// stages are not retried: an entity processing failure only asks for a restart and the
        /// remaining steps still run.
        /// </summary>
        public void ConfigureService()
        {
            var tryConfigureServiceCount = 0;

            var configurationSucceeded = false;
            // Worked case: attempts 1 to 3 fail and are logged as "attempt n of 3"; attempt 4
            // fails, 4 exceeds 3, a restart is requested and the count resets to 0, so the next
            // failure is logged as attempt 1 again.
            while (!configurationSucceeded)
            {
                try
                {
                    ++tryConfigureServiceCount;

                    // The queue check and login come first so hosts are built only when these
                    // prerequisites hold; counters are created before the hosts are opened.
                    IsMessageQueueAvailable();
                    LoginToEnterpriseServices();
                    CreateServiceHosts();
                    CreatePerformanceCounters();
                    OpenServiceHosts();

                    configurationSucceeded = true;
                }
                catch (Exception ex)
                {
                    configurationSucceeded = false;

                    if (tryConfigureServiceCount > mMaxConfigureAttempts)
                    {
                        Logger.Log(
                            this,
                            Level.Error,
                            "Requesting ServerMonitoringAgent for a restart because the max configure attemps were reached:  {0}",
                            ex);

                        KillViaWatchDog();
                        tryConfigureServiceCount = 0;
                    }
                    else
                    {
                        Logger.Log(
                            this,
                            Level.Error,
                            "ConfigureService attempt {0} of {1} failed with error:  {2}",
                            tryConfigureServiceCount,
                            mMaxConfigureAttempts,
                            ex);
                    }

                    Thread.Sleep(mRetryWaitTime);
                }
            }

            try
            {
                // Distributed transactions are started before the entity change processor is
                // created.
                Transaction.StartMSDTC();

                mEntityChangeProcessor = new EntityChangeProcessor();
                mEntityChangeProcessor.StartProcessing();
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Error configuring entity change processing:  {0}", ex);
                Logger.Log(this, Level.Error, "Asking SMA to restart service.");
                KillViaWatchDog();
            }

            // These steps run even when entity change processing failed, since the catch above
            // does not return.
            RegisterEntitiesForRestoreEvents();

            // Runs the business rule validation command once through the CSLA data portal.
            DataPortal.Execute(new ValidateBusinessRulesCommand());

            SynchronizeLicenseCompanyNameAndEnterpriseName();
            StartLicenseFileWatcher();

            Logger.Log(this, Level.Info, "Firing license changed remote event on startup to ensure subscribers are notified.");

            // Fired unconditionally at startup; FileWatcherTimerElapsed fires the same event after
            // each debounced license file change.
            RemoteEvent.Fire("http://www.jaltaren.com/events/licensechanged.evt", EventArgs.Empty);

            LocationTree.LoadLocationTreeInBackground();
        }

        /// <summary>
        /// Hands the long, retrying configuration to a named thread so OnStart returns promptly to
        /// the service control manager. Memory monitoring and keep-alive reporting under
        /// ServiceName then start while configuration is still running.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            new Thread(ConfigureService)
            {
                Name = "ServiceThread"
            }.Start();

            MemoryMonitor.StartMonitoringThread();
            mServiceMonitorClient.AutoKeepAlive(ServiceName);
        }

        protected override void OnStop()
        {
            // Unregisters from the service monitor before tearing down.
            mServiceMonitorClient.Unregister(ServiceName);
            TearDownService();
        }

        /// <summary>
        /// Registers alarm rules and the SIP media server for restore events, and runs SIP reload
        /// commands only when the license has IsLicensedForSIPCC set. It then resets the proxy
        /// configuration before this class subscribes to the restore-complete event.
        /// </summary>
        private static void RegisterEntitiesForRestoreEvents()
        {
            AlarmingBusinessRules.RegisterForRestoreEvents();
            SIPMediaServer.RegisterForRestoreEvents();
            if (LicenseTracker.Get().GetLicenseInformation().IsLicensedForSIPCC)
            {
                // A reload failure is logged and swallowed so it does not stop the rest of
                // startup.
                try
                {
                    Logger.Log(Level.Info, "Executing freeswitch reload commands on startup...");
                    SIPAdapterHelper.EnforceReloadCommands();
                }
                catch (Exception e)
                {
                    Logger.Log(Level.Error, "An error occurred executing freeswitch reload command: {0}", e);
                }
            }

            CloudlinkConfigurationHelper.ResetCloudlinkProxyConfiguration("Config Service Startup");
            RegisterForRestoreEvents();
        }

        /// <summary>
        /// Subscribes only when the login registered this process for remote messages; otherwise
        /// restores are not observed here. After a restore, the lookup cache is reset and the proxy
        /// configuration is reapplied.
        /// </summary>
        private static void RegisterForRestoreEvents()
        {
            if (Authentication.Instance.IsRegisteredForRemoteMessages)
            {
                RemoteEvent.SubscribeTo("http://www.jaltaren.com/events/restorecomplete.evt",
                    (sender, args) =>
                    {
                        LookUpManager.Reset();
                        CloudlinkConfigurationHelper.ResetCloudlinkProxyConfiguration("Backup Restore Completed.");
                    });
            }
        }

        /// <summary>
        /// Hooks the watcher events and attaches the timer's handler only in server proxy mode; in
        /// other modes license file changes are not acted on.
        /// </summary>
        private void StartLicenseFileWatcher()
        {
            if (ProxyHelper.GetCurrentProxyMode() == ProxyMode.Server)
            {
                mLicFileWatcher.EventChangedSize += OnLicFileChanged;
                mLicFileWatcher.EventChangedLastWrite += OnLicFileChanged;
                mLicFileWatcher.EventCreated += OnLicFileChanged;
                mLicFileWatcher.Start();
                mFileWatcherTimer.Elapsed += FileWatcherTimerElapsed;
            }
        }

        /// <summary>
        /// Runs on a timer thread 10 seconds after the last license file event. The cached license
        /// is cleared before the event fires, so subscribers that re-read it get the new file; the
        /// company name is synchronized after that.
        /// </summary>
        private void FileWatcherTimerElapsed(object sender, ElapsedEventArgs e)
        {
            Logger.Log(this, Level.Info, "License file change detected.");
            LicenseTracker.Clear();
            RemoteEvent.Fire("http://www.jaltaren.com/events/licensechanged.evt", EventArgs.Empty);

            SynchronizeLicenseCompanyNameAndEnterpriseName();
        }

        private void StopLicenseFileWatcher()
        {
            if (mLicFileWatcher != null)
            {
                mLicFileWatcher.EventChangedSize -= OnLicFileChanged;
                mLicFileWatcher.EventChangedLastWrite -= OnLicFileChanged;
                mLicFileWatcher.EventCreated -= OnLicFileChanged;
                mLicFileWatcher.Stop();
                mLicFileWatcher.Dispose();
            }

            if (mFileWatcherTimer != null)
            {
                mFileWatcherTimer.Stop();
                mFileWatcherTimer.Elapsed -= FileWatcherTimerElapsed;
            }
        }

        /// <summary>
        /// Debounce: Stop then Start resets the one-shot countdown, so changes at 0 s, 3 s and 7 s
        /// produce a single reload at 17 s.
        /// </summary>
        private void OnLicFileChanged(object sender, WatcherExEventArgs e)
        {
            mFileWatcherTimer.Stop();
            mFileWatcherTimer.Start(); // accelerates when multiple changes are fired quickly, and ensures validity.
        }

        /// <summary>
        /// Makes the first enterprise record's name match the license company name, asking the
        /// licensing service for allocation details and a written text file on the way. Nothing
        /// changes if either side is missing, if the company name is empty (which logs a warning),
        /// or if the names are equal under case-sensitive comparison; "North" against "NORTH" is
        /// saved. Exceptions are logged, not rethrown.
        /// </summary>
        private void SynchronizeLicenseCompanyNameAndEnterpriseName()
        {
            try
            {
                Logger.Log(this, Level.Info, "Synchronizing license company name and enterprise name...");

                var licService = ServiceFactory.Management.CreateLicensingService();
                var licResponse = licService.GetLicenseInformation(
                    new GetLicenseInformationRequest
                    {
                        IncludeAllocationInformation = true,
                        WriteLicenseInformationTextFile = true
                    });

                var zenvafenData = new EnterpriseCollection().Load().FirstOrDefault();
                if (zenvafenData != null && licResponse.License != null)
                {
                    if (string.IsNullOrEmpty(licResponse.License.CompanyName))
                    {
                        Logger.Log(this, Level.Warn,
                            "Unable to synchronize license company name and enterprise name because license company name is null or empty. Enterprise name will remain unchanged.");
                    }
                    else if (!zenvafenData.Name.Equals(licResponse.License.CompanyName))
                    {
                        zenvafenData.Name = licResponse.License.CompanyName;
                        zenvafenData.Save();
                        Logger.Log(this, Level.Info, "Completed Synchronizing license company name and enterprise name.");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Error synchronizing license company name and enterprise name in ZENVAFENData {0}", ex);
            }
        }

        /// <summary>
        /// Uses the stored client credentials. Any status other than Success throws, so
        /// ConfigureService counts a failed attempt and retries. The token helper is started only
        /// after a successful login and is stopped in LogoutEs.
        /// </summary>
        private void LoginToEnterpriseServices()
        {
            var credentials = AuthenticationUtil.GetClientCredentials();

            var result = Authentication.Instance.LoginProcess(BalSettings.Common.EnterpriseServicesUrl,
                true, credentials.ClientId, credentials.ClientSecret);

            if (result != LoginStatus.Success)
            {
                throw new AuthenticationException("Login process failed with status " + result);
            }
            else
            {
                Logger.Log(this, Level.Info, "Logged in to Enterprise Services");
                mAuthTokenHelper.Start();
            }
        }

        /// <summary>
        /// Logs out only when logged in, but always stops the token helper.
        /// </summary>
        private void LogoutEs()
        {
            Logger.Log(this, Level.Info, "Logging out of enterprise services.");

            if (Authentication.Instance.IsLoggedIn)
            {
                Authentication.Instance.Logout();
            }

            mAuthTokenHelper.Stop();
        }

        /// <summary>
        /// Opens each host in mServicesList through WcfUtils.OpenHost; the configured binding list
        /// is logged first for diagnosis.
        /// </summary>
        private void OpenServiceHosts()
        {
            Logger.Log(
                this,
                Level.Info,
                "Configuring WCF endpoints using bindings {0}",
                Settings.Default.WCFEndPointBindings);

            // Open our service hosts
            mServicesList.ForEach(WcfUtils.OpenHost);
        }

        /// <summary>
        /// Recreates both counter categories with a label such as "ConfigService.exe PID:4312",
        /// built from the app domain name and process ID. Leftover categories are deleted first,
        /// and a failure there only warns; a setting can also delete them through the counter
        /// singletons. Any error is logged and swallowed, so counters never fail a configuration
        /// attempt.
        /// </summary>
        private void CreatePerformanceCounters()
        {
            try
            {
                var processInfo = string.Format("{0} PID:{1}", AppDomain.CurrentDomain.FriendlyName, Process.GetCurrentProcess().Id);

                try
                {
                    if (PerformanceCounterCategory.Exists("ZENVAFEN.EnterpriseConfigService"))
                    {
                        PerformanceCounterCategory.Delete("ZENVAFEN.EnterpriseConfigService");
                    }

                    if (PerformanceCounterCategory.Exists("ZENVAFEN.EnterpriseMessagingService"))
                    {
                        PerformanceCounterCategory.Delete("ZENVAFEN.EnterpriseMessagingService");
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(Level.Warn, "There were problems trying to remove old performance counters: {0}", e);
                }

                if (Settings.Default.DeleteAllPerformanceCounterCategoriesBeforeCreating)
                {
                    Logger.Log(this, Level.Info, "Deleting all performance counters before creating");
                    EnterpriseConfigServicePerformanceCounters.Instance.DeleteCategory();
                    MessagingServicePerformanceCounters.Instance.DeleteCategory();
                }

                Logger.Log(this, Level.Info, "Creating performance counters...");

                EnterpriseConfigServicePerformanceCounters.Instance.Create(processInfo);
                MessagingServicePerformanceCounters.Instance.Create(processInfo);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Info, "Error creating WCF perfomance counters: {0}", ex);
            }
        }

        /// <summary>
        /// Opens the CSLA data portal host immediately, then creates the reliable TCP hosts, the
        /// standard TCP and named-pipe hosts and the HTTP license information host. These are
        /// collected in mServicesList for OpenServiceHosts.
        /// </summary>
        private void CreateServiceHosts()
        {
            var portalHost = new ServiceHost(typeof(WcfPortal));
            // Applies an int.MaxValue serialization setting before Open, since a WCF host's
            // description cannot change once it is open.
            portalHost.ConfigureServiceSerializationBehavior(int.MaxValue);
            portalHost.Open();
            mServicesList.Add(portalHost);

            try
            {
                Logger.Log(
                    this,
                    Level.Info,
                    "Max connections for this binding: {0}",
                    Configuration.GetBinding<NetTcpBinding>().MaxConnections);

                // For the following services use the http://blogs.msdn.com/b/wenlong/archive/2007/10/26/configure-net-tcp-reliable-sessions-inside-wcf-service.aspx
                // "EnhancedNetTcp" binding which is NetTCP with reliable messaging enabled.
                // Reliable messaging/session is required by WCF duplex callback contracts
                mServicesList = ServiceHostHelper.CreateAllServices(
                    new[] { mTcpReliableBaseAddress },
                    WCFBinding.NetTcpBinding,
                    true);

                // One call creates the standard hosts for both the TCP and named-pipe addresses,
                // using the bindings named in settings.
                mServicesList.AddRange(
                    ServiceHostHelper.CreateAllServices(
                        new[] { mTcpStandardBaseAddress, mNamedPipesBaseAddress },
                        Settings.Default.WCFEndPointBindings));

                var licenseInfoService =
                    ServiceHostHelper.CreateService<ILicenseInfoService, LicenseInfoService>(
                        new[] { mLicenseInfoHttpRestBaseAddress },
                        WCFBinding.BasicHttpBinding);

                var includeExceptionInSoapFaultConfiguration = new CustomBehavior();

                // Added to the description while the host is still unopened, because WCF applies
                // behaviors when the host opens.
                licenseInfoService.Description.Behaviors.Add(includeExceptionInSoapFaultConfiguration);

                mServicesList.Add(licenseInfoService);
            }
            catch (Exception ex)
            {
                // A failure here requests a restart but is not rethrown, so the configuration
                // attempt goes on to counters and opening.
                Logger.Log(this, Level.Info, "Error creating WCF service hosts: {0}", ex);
                KillViaWatchDog();
            }
        }

        /// <summary>
        /// Only asks the service monitor to restart this service by name; the calling thread
        /// continues afterwards.
        /// </summary>
        private void KillViaWatchDog()
        {
            mServiceMonitorClient.RestartService(ServiceName);
        }

        /// <summary>
        /// Throws, ending the configuration attempt, unless the MSMQ Windows service reports
        /// Running; reading Status also throws when that service is not installed.
        /// </summary>
        private void IsMessageQueueAvailable()
        {
            var svc = new ServiceController("MSMQ");
            if (svc != null && svc.Status != ServiceControllerStatus.Running || svc == null)
            {
                throw new Exception("Message Queuing Service is not available");
            }
        }

        /// <summary>
        /// Disposes the component container only on explicit disposal, then lets ServiceBase
        /// dispose itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This name is used for monitor registration, restart requests and log lines, and it
        /// matches the literal that Program uses to stop an installed instance.
        /// </summary>
        private void InitializeComponent()
        {
            ServiceName = "jaltaRen Config Service";
        }
    }
}
