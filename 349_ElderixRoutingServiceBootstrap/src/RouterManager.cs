/*
 * Coordinates startup and shutdown of a routing service process. It identifies the service from
 * the process name, then authenticates and initializes the provider manager on a background task
 * with retries, and finally connects the service bus and starts the licensed media providers.
 * Start registers a connection handler, launches initialization without waiting for it, and
 * registers with the service monitor. Initialization saves the logout function and the service
 * name in static fields, which Stop later uses to log out and unregister. If no token is obtained
 * within the configured attempts, the service asks the monitor for a restart.
 */
#pragma warning disable S3459
#region Namespaces

using System;
using MassTransit;
using System.Linq;
using System.Reactive.Linq;
using jaltaRen.Framework.Common.Utils;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Application.Data;
using jaltaRen.Application.Data.RealTime;
using Elderix.Routing.Common.SyncFiles;
using Elderix.Routing.Common.Providers;
using jaltaRen.Configuration.BusinessObjects;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Logging;
using jaltaRen.BAL.Settings;
using jaltaRen.Monitoring.Client.ServiceMonitoring;
using jaltaRen.Monitoring.Client.Alarms;
using Elderix.Routing.Elderix.Properties;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Server.Messaging.Helpers;
using jaltaRen.Framework.Common;
using System.Configuration;
using jaltaRen.Monitoring.Client.ServiceMonitoring.Messages;
using Elderix.Routing.Common.Interfaces;
using Elderix.Routing.Workflow.Common.Realtime;
using Elderix.Routing.Diagnostics.Commands;
using Elderix.Routing.ServiceBootstrap.Properties;
using Settings = Elderix.Routing.ServiceBootstrap.Properties.Settings;


#pragma warning restore S1128 // Unused "using" should be removed
#endregion

namespace Elderix.Routing.ServiceBootstrap
{
    /// <summary>
    /// Manages and coordinates starting & stopping all providers
    /// </summary>
    public class RouterManager
    {
        #region Private Member Declarations

        /// <summary>
        /// Never empty, because the constructor rejects an empty collection; this holds every
        /// vendor provider, licensed or not, and each loop checks licensing itself.
        /// </summary>
        private readonly ICollection<IMediaProvider> mVendorProviders;
        private readonly IProviderManager mProviderManager;
        private readonly IClientSyncProvider mClientSyncProvider;
        private readonly IServiceMonitorClient mServiceMonitor;
        private readonly IRealtimeProvider mRealtimeProvider;
        private readonly IAlarmProvider mAlarmProvider;
        private readonly IRenvoVikDiagnostics mRenvoVikDiagnostics;
        /// <summary>
        /// Static, so it is shared across instances. It stays null until an authentication token is
        /// obtained, and Stop skips logout while it is null.
        /// </summary>
        private static Func<Task> mLogoutFunc;
        private readonly RecordingCleanupHelper mRecordingCleanupHelper;
        private readonly IObservableEntityCache mEntityCache;
        private readonly AuthTokenHelper mAuthTokenHelper;

        // Private string constants for service names  
        private const string mRoutingMediaServiceName = "jaltaRen Routing Media Service";
        /// <summary>
        /// Each constant is the value that SetServiceName assigns for a recognised process and that
        /// Start and Stop compare against.
        /// </summary>
        private const string mRoutingInboundServiceName = "jaltaRen Routing Inbound Service";
        private const string mRoutingOutboundServiceName = "jaltaRen Routing Outbound Service";
        private const string mRoutingUPiQServiceName = "jaltaRen Routing UPiQ Service";
        private const string mRoutingHPiQServiceName = "MiContact Center Routing HPiQ Service";

        /// <summary>
        /// Upper bound Stop waits for logout before continuing shutdown.
        /// </summary>
        private static readonly TimeSpan mLogoutTimeout = TimeSpan.FromSeconds(2);
        /// <summary>
        /// Static and empty until SetServiceName recognises the process name. While it is empty, no
        /// diagnostics start and no monitor registration happens, and IsElderixService is true.
        /// </summary>
        private static string mServiceName = string.Empty;
        #endregion

        #region Constructor
        /// <summary>
        /// All dependencies are injected; only the recording cleanup helper and the auth token
        /// helper are created here.
        /// </summary>
        public RouterManager(ICollection<IMediaProvider> vendorProviders, IProviderManager providerManager, IClientSyncProvider clientSyncProvider, IServiceMonitorClient serviceMonitor,
            IRealtimeProvider realtimeProvider, IAlarmProvider alarmProvider, IObservableEntityCache entityCache, IRenvoVikDiagnostics renvoVikDiagnostics)
        {
            // A null collection would fail here on Count rather than with this exception.
            if (vendorProviders.Count == 0) throw new ArgumentException(@"There should be at least one Media Server type here");
            mVendorProviders = vendorProviders;

            mProviderManager = providerManager;
            mClientSyncProvider = clientSyncProvider;
            mServiceMonitor = serviceMonitor;
            mRealtimeProvider = realtimeProvider;
            mAlarmProvider = alarmProvider;
            mEntityCache = entityCache;
            mRenvoVikDiagnostics = renvoVikDiagnostics;

            mRecordingCleanupHelper = new RecordingCleanupHelper();
            mAuthTokenHelper = new AuthTokenHelper();
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Returns once initialization has been launched, without waiting for authentication or bus
        /// setup to finish.
        /// </summary>
        public void Start(IEnumerable<object> componentsToSubscribe, IServiceBus busHolder)
        {
            // Must run first, because the handler, the diagnostics checks and the monitor
            // registration below all depend on mServiceName.
            SetServiceName();
            // Registered before initialization starts, so connection notifications raised while
            // initializing reach this handler.
            mProviderManager.Subscribe<ConnectedEventArgs>(args =>
            {
                mRealtimeProvider.Start();
                if (!string.IsNullOrEmpty(mServiceName))
                {
                    // The UPiQ service is left out here, so only media, inbound, outbound and HPiQ
                    // start diagnostics, matching the set that Stop stops.
                    if (mServiceName == mRoutingMediaServiceName
                        || mServiceName == mRoutingInboundServiceName
                        || mServiceName == mRoutingOutboundServiceName
                        || mServiceName == mRoutingHPiQServiceName)
                    {
                        mRenvoVikDiagnostics.Start();
                    }
                }
            });

            // Runs in the background; exceptions from the returned task are only logged, so a
            // failure here does not stop Start from returning.
            InitializeProviderManager(componentsToSubscribe, busHolder).LogExceptions();

            if (!string.IsNullOrEmpty(mServiceName))
            {
                Logger.Log(this, Level.Verbose, "Service [{0}] Registering with ServiceMonitoringAgent.", mServiceName);
                // Skipped for unrecognised processes, which is why Stop only unregisters when a
                // name is set.
                mServiceMonitor.AutoKeepAlive(mServiceName);
            }
        }

        /// <summary>
        /// Shutdown order: announce the sync going offline, stop diagnostics and unregister, stop
        /// licensed vendors, log out with a bounded wait, stop the token helper, then log the
        /// elapsed milliseconds.
        /// </summary>
        public void Stop()
        {
            var operationTimer = new System.Diagnostics.Stopwatch();
            operationTimer.Start();

            Logger.Log(this, Level.Info, "Stopping service...");

            // Uses the same condition as sync initialization, so the offline status is announced
            // only by processes that took part in the file sync.
            if (IsServiceAllowedToPerformSync()) RemoteEvent.FireAsync("http://www.jaltaren.com/events/filesyncevent.evt", new FileSyncStatusEventArgs { FailureReason = Resource.SyncStatusIvrOffline, State = ProgressState.Offline, Description = Resource.SyncStatusIvrOffline });
            if (!string.IsNullOrEmpty(mServiceName))
            {
                // Media, inbound, outbound and HPiQ stop the diagnostics here, as they start them.
                if (mServiceName == mRoutingMediaServiceName || mServiceName == mRoutingInboundServiceName
                    || mServiceName == mRoutingOutboundServiceName || mServiceName == mRoutingHPiQServiceName)
                {
                    mRenvoVikDiagnostics.Stop();
                }

                Logger.Log(this, Level.Verbose, "Service: [{0}] un-registering from Service Monitoring Agent", mServiceName);
                mServiceMonitor.Unregister(new UnregisterRequest() { ServiceName = mServiceName });
            }

            foreach (var vendor in mVendorProviders.Where(item => item.IsLicensed()))
            {
                Logger.Log(this, Level.Verbose, "Stopping {0} provider", vendor.GetType().Name);
                vendor.Stop();
            }

            try
            {
                // Wait returns false when the timeout elapses; shutdown then carries on without
                // the logout completing. A faulted logout throws from Wait and is caught below.
                if (mLogoutFunc != null && !mLogoutFunc().Wait(mLogoutTimeout))
                {
                    Logger.Log(this, Level.Info, "Failed to logout within {0} seconds.", mLogoutTimeout.TotalSeconds);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }

            Logger.Log(this, Level.Verbose, "Stopping Auth Token Helper thread");
            mAuthTokenHelper.Stop();

            operationTimer.Stop();
            Logger.Log(this, Level.Info, "Stopping service took [{0}]", operationTimer.Elapsed.TotalMilliseconds);
        }

        /// <summary>
        /// Exceptions are logged and swallowed because this is called from the background
        /// initialization task, where a throw would go unnoticed.
        /// </summary>
        public void RequestServiceRestart()
        {
            try
            {
                Logger.Log(this, Level.Status, "Service: [{0}] requested a service restart from Service Monitoring Agent", mServiceName);
                mServiceMonitor.RestartServices(new RestartServicesRequest(mServiceName));
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// True for every process except the media service, including an unrecognised one with an
        /// empty name. This decides whether providers start during each attempt or only after the
        /// service bus is connected.
        /// </summary>
        public bool IsElderixService => mServiceName != mRoutingMediaServiceName;

        /// <summary>
        /// Returns true only if every provider reports it can shut down.
        /// </summary>
        public bool CanShutdown()
        {
            bool canShutdown = true;
            try
            {
                // The non-short-circuit & reads CanShutdown on every provider even after one
                // reports false. For providers reporting true, false and true, the fold gives
                // true, then false, then false.
                canShutdown = mVendorProviders.Aggregate(true, (current, vendor) => current & vendor.CanShutdown);
            }
            catch (Exception ex)
            {
                // If any provider throws, the initial true is returned and shutdown is allowed.
                Logger.Log(this, ex);
            }
            return canShutdown;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// A failure in one provider is logged and does not prevent the next from starting;
        /// unlicensed providers are skipped.
        /// </summary>
        private void StartProviders()
        {
            Logger.Log(this, Level.Verbose, "Starting up providers...");
            foreach (var mediaProvider in mVendorProviders)
            {
                try
                {
                    Logger.Log(this, Level.Verbose, "Starting provider {0}", mediaProvider.ToString());
                    // Start returns a task that is not awaited, so failures after it is launched
                    // are only logged.
                    if (mediaProvider.IsLicensed()) mediaProvider.Start().LogExceptions();
                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.Error, "Unable to start provider! Type: {0}, Exception: {1}", mediaProvider.ToString(), e);
                }
            }
        }

        /// <summary>
        /// Called between retry attempts to undo StartProviders; it uses the same per-provider
        /// isolation and licensing check.
        /// </summary>
        private void StopProviders()
        {
            Logger.Log(this, Level.Verbose, "Stopping providers...");
            foreach (var mediaProvider in mVendorProviders)
            {
                try
                {
                    Logger.Log(this, Level.Verbose, "Stopping provider {0}", mediaProvider.ToString());
                    if (mediaProvider.IsLicensed()) mediaProvider.Stop();
                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.Error, "Unable to stop provider! Type: {0}, Exception: {1}", mediaProvider.ToString(), e);
                }
            }
        }

        private void SetServiceName()
        {
            try
            {
                // Each service is matched under two process names; any other name falls through
                // and leaves mServiceName unchanged.
                switch (ProcessInfoHelper.CurrentProcessName)
                {
                    case "RoutingMediaService":
                    case "RoutingMediaService.vshost":
                    case "RoutingMediaGuiApp":
                    case "RoutingMediaGuiApp.vshost":
                        mServiceName = mRoutingMediaServiceName;
                        break;
                    case "RoutingInboundService":
                    case "RoutingInboundService.vshost":
                        mServiceName = mRoutingInboundServiceName;
                        break;
                    case "RoutingOutboundService":
                    case "RoutingOutboundService.vshost":
                        mServiceName = mRoutingOutboundServiceName;
                        break;
                    case "RoutingUPiQService":
                    case "RoutingUPiQService.vshost":
                        mServiceName = mRoutingUPiQServiceName;
                        break;
                    case "RoutingHPiQService":
                    case "RoutingHPiQService.vshost":
                        mServiceName = mRoutingHPiQServiceName;
                        break;
                }
                Logger.Log(this, Level.Verbose, "Process name is [{0}]", ProcessInfoHelper.CurrentProcessName);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Error setting process name.");
                Logger.Log(this, ex);
            }
        }

        // MMCC-14741 Begin
        private static bool IsServiceAllowedToPerformSync()
        {
            // Sync is allowed only on a non-server machine, for the inbound service or the media
            // service.
            return
                !jaltaRen.BAL.Settings.Common.IsServer
                && (ProcessInfoHelper.CurrentProcessName.Contains("RoutingInboundService") || CurrentProcessHelper.IsRoutingMediaService());
        }
        // MMCC-14741 End

        private static bool IsServiceAllowedToPerformRecordingCleanup()
        {
            // Recording cleanup is allowed only on a non-server machine running the outbound
            // service.
            return
                !jaltaRen.BAL.Settings.Common.IsServer
                && ProcessInfoHelper.CurrentProcessName.Contains("RoutingOutboundService");
        }

        /// <summary>
        /// Resolution order: this computer's name when it is the server, then a cached computer
        /// matched by FindEnterpriseComputer, then the configured enterprise IP resolved to a host
        /// name, and finally the raw IP when resolution throws.
        /// </summary>
        private string GetEnterpriseServerName()
        {
            // if we're the server we use this computer name
            if (jaltaRen.BAL.Settings.Common.IsServer) return jaltaRen.BAL.Settings.Common.ComputerName;

            // Find the enterprise server by app type, otherwise the computer with a matching IP address
            // MMCC-13566
            var enterpriseServer = mEntityCache.GetDevice<Computer>(FindEnterpriseComputer);
            if (enterpriseServer == null)
            {
                var enterpriseServerName = jaltaRen.BAL.Settings.Common.EnterpriseIPAddress;
                try
                {
                    string host;
                    // On success the resolved name is returned directly; the host value is only
                    // logged.
                    enterpriseServerName = Helper.GetHostName(enterpriseServerName, out host);
                    Logger.Log(this, Level.Verbose, "GetEnterpriseServerName [{0}] Domain is [{1}]", enterpriseServerName, host);
                    return enterpriseServerName;
                }
                catch (Exception)
                {
                    Logger.Log(this, Level.Error, "Tried to gethostentry and failed [{0}]", enterpriseServerName);
                }

                // Something didn't go as expected, but fake it and put the enterprise server address in
                Logger.Log(this, Level.Error, "Failed to lookup computer name of the enterprise server, using {0}", enterpriseServerName);

                // The caller still gets a usable address, the configured IP, so the service bus
                // setup can proceed.
                return enterpriseServerName;
            }

            return enterpriseServer.Name;
        }

        private bool FindEnterpriseComputer(Computer cmp)
        {
            // MMCC-11925: We should only find the Enterprise Server here.
            return cmp.IPAddress != "0.0.0.0" // Invalid
                && (cmp.AppTypeValue == AppType.Enterprise
                    || cmp.IPAddress == jaltaRen.BAL.Settings.Common.EnterpriseIPAddress);
        }

        /// <summary>
        /// Runs the retry loop on a thread-pool task. Each attempt starts initialization, sets up
        /// sync and cleanup for qualifying processes, starts providers for non-media services, and
        /// then waits for a token. With the defaults of 5 attempts and 2000 ms, a service that
        /// never authenticates waits about 10 seconds in total before requesting a restart.
        /// </summary>
        private Task InitializeProviderManager(IEnumerable<object> componentsToSubscribe, IServiceBus busHolder)
        {
            // Credentials are read once and reused for every attempt.
            var creds = AuthenticationUtil.GetClientCredentials();

            var task = Task.Run(async () =>
            {
                AuthenticationToken result = null;
                // Kept outside the loop so the LoggedIn handler is attached only once across
                // retries; otherwise every retry would add another handler, and each login would
                // sync repeatedly.
                var syncHandlerAdded = false;
                for (int attempt = 0; attempt < Settings.Default.InitializeProviderManagerMaxRetryAttempts; attempt++)
                {
                    // Tracks whether this attempt started providers, so the exception path stops
                    // them only when they were started.
                    var providersStarted = false;
                    try
                    {
                        // Initialize the Provider Manager and begin listening for notifications.
                        var initializeTask = mProviderManager.InitializeForService(creds.ClientId, creds.ClientSecret, SynchronizationContext.Current);

                        // MMCC-14741
                        if (IsServiceAllowedToPerformSync())
                        {
                            // Refresh folders only when the Authentication is successful
                            if (!syncHandlerAdded)
                            {
                                // Covers a login that happens later, for example one completed by
                                // a subsequent attempt.
                                Authentication.Instance.LoggedIn += (sender, arg) => InitializeClientSyncProvider();
                                syncHandlerAdded = true;
                            }
                            // MMCC-14741

                            // MMCC-8419
                            if (Authentication.Instance.IsLoggedIn)
                            {
                                // Covers the case where the user is already logged in before the
                                // handler could fire.
                                InitializeClientSyncProvider();
                            }
                        }
                        else Logger.Log(this, Level.Verbose, "Not initializing Client Sync Provider since this is the server or the process is not Routing Inbound Service");

                        // Recording Cleanup Helper should only run on Routing Outbound Service.
                        if (IsServiceAllowedToPerformRecordingCleanup())
                        {
                            Logger.Log(this, Level.Verbose, "Initializing Recording Cleanup Helper.");
                            mRecordingCleanupHelper.Initialize();
                        }
                        else Logger.Log(this, Level.Verbose, "Not initializing Recording Cleanup Helper since this is the server or the process is not Routing Outbound Service");

                        // If this is a Elderix supplied service, start media providers.
                        if (IsElderixService) StartProviders();
                        // Only non-media services start providers at this point; the media service
                        // starts them after the bus connects.
                        providersStarted = IsElderixService;

                        // Awaiting the outer task yields the inner token task. A fault in the
                        // inner task is logged instead of being thrown into the catch below.
                        var tokenTask = await initializeTask;
                        if (tokenTask.IsFaulted)
                        {
                            tokenTask.LogTaskExceptions();
                        }
                        else
                        {
                            result = await tokenTask;
                            // A non-null token ends the loop before StopProviders and the retry
                            // delay.
                            if (result != null) break;
                        }

                        // Reached when the token task faulted or produced null; StopProviders
                        // checks licensing itself, so it is harmless when nothing was started.
                        StopProviders();
                    }
                    catch (Exception e)
                    {
                        Logger.Log(e);
                        if (providersStarted) StopProviders();
                    }

                    Logger.Log(this, Level.Status, "Unable to retrieve authentication token on attempt: [{0}]. Will retry shortly...", attempt);
                    // The delay also runs after the last failed attempt, before the restart
                    // request.
                    await Task.Delay(Settings.Default.InitializeProviderManagerDelayBetweenRetryAttempts);
                }

                if (result != null)
                {
                    Logger.Log(this, Level.Verbose, "Starting Auth Token Helper thread");
                    // Only started once a token exists; Stop stops it unconditionally.
                    mAuthTokenHelper.Start();

                    // Saved statically for Stop; it remains null if authentication never succeeds.
                    mLogoutFunc = result.Logout;
                    var enterpriseServerName = GetEnterpriseServerName();

                    // Requires busHolder to be a ServiceBusHolder. Otherwise this cast throws
                    // inside the task, and the failure only reaches the logged exceptions.
                    var serviceBusHolder = (ServiceBusHolder)busHolder;

                    Logger.Log(this, Level.Verbose, "Connecting to MassTransit on [{0}]", enterpriseServerName);
                    ServiceBusResolver.SetupServiceBus(serviceBusHolder, ConfigurationManager.AppSettings["RouterEndpoint"], enterpriseServerName,
                        componentsToSubscribe.ToArray(), success =>
                        {
                            // The bus setup callback raises the connection alarm on failure and
                            // clears it on success, so the alarm reflects the latest connection
                            // result.
                            if (success)
                                mAlarmProvider.ClearAlarm(AlarmIdentifiers.UnableToConnectToMassTransit, string.Empty);
                            else
                                mAlarmProvider.RaiseAlarm(AlarmIdentifiers.UnableToConnectToMassTransit, string.Empty);
                        })
                        .ContinueWith((t) =>
                        {
                            // When bus setup failed, nothing further runs, so the media service
                            // never starts its providers.
                            if (t.Exception != null)
                            {
                                Logger.Log(t.Exception);
                                return;
                            }

                            // Apply only if the service is RoutingMediaService
                            if (!IsElderixService)
                            {
                                // Media service only: diagnostics are attached to the connected
                                // bus before its providers start.
                                ServiceBusDiagnosticRequestController.Initialize(serviceBusHolder.Bus);

                                StartProviders();
                            }
                        })
                    .LogExceptions();
                }
                else
                {
                    Logger.Log(this, Level.Error, "Unable to initialize ProviderManager, requesting service restart!");
                    // Runs after every configured attempt has failed to produce a token.
                    RequestServiceRestart();
                }
            });

            return task;
        }

        /// <summary>
        /// Order matters: the provider is initialized, then the routing type is reported to the
        /// server, then folders are synced. This can run more than once, both directly and from the
        /// LoggedIn handler.
        /// </summary>
        private void InitializeClientSyncProvider()
        {
            Logger.Log(this, Level.Verbose, "Initializing Client Sync Provider and syncing folders...");
            mClientSyncProvider.Initialize();
            mClientSyncProvider.ConfigProvider.UpdateRoutingTypeOnServer(AppType.Routing);
            mClientSyncProvider.SyncFolders();
        }
        #endregion
    }
}
#pragma warning restore S3459
