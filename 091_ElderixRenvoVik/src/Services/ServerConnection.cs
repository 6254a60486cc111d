/*
 * Brings a service online by connecting to its back ends in a fixed order, then reports connection
 * status and product version to callers. ConnectAsync logs in to data access with a growing retry
 * delay and waits for the real-time provider manager to connect. It then connects the lazy elastic
 * client, loads the phone-number dataset and licensing, and checks the MassTransit bus with a
 * ping. It also resolves several services from the Ninject kernel before marking itself ready.
 * After startup, a timer and the provider's connect and disconnect events call KeepAlive, which
 * pushes status to every "statusHub" SignalR client and sends an HTTP GET. GetCurrentStatus
 * refreshes the shared readiness flags that KeepAlive and callers read.
 */
using Authentication = jaltaRen.Configuration.EnterpriseServices.Client.Authentication;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using Microsoft.AspNet.SignalR.Infrastructure;
using Elderix.RenvoVik.Models;
using MassTransit;
using Newtonsoft.Json;
using Ninject;
using Nest;
using jaltaRen.Application.Data;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.BusinessObjects.CallAccounting.PhoneNumberMatching;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging;
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reactive.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Magnum.Extensions;
using Elderix.RenvoVik.Properties;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;

namespace Elderix.RenvoVik.Services
{
    /// <summary>
    /// Holds connection state shared by startup, the keep-alive timer and event callbacks; Dispose
    /// releases the timer and both event subscriptions created by ConnectAsync.
    /// </summary>
    public class ServerConnection : IServerConnection, IDisposable
    {
        #region Fields
        /// <summary>
        /// Serves two purposes: the step added to each retry delay after a failed connect, and the
        /// minimum gap between two status pushes in KeepAlive.
        /// </summary>
        private static readonly TimeSpan mRealTimeDelay = TimeSpan.FromSeconds(5d);
        private readonly IProviderManager mProviderManager;
        private readonly IKernel mKernel;
        private readonly IHubContext mHub;
        private readonly IHttpClientService mHttp;
        private bool mConnecting;
        /// <summary>
        /// Kept so the retry delay in ConnectToDataAccessAsync can be cancelled without passing the
        /// token through.
        /// </summary>
        private CancellationToken mConnectToken;
        private bool mIsReady;
        private Timer mPulseTimer;
        private IDisposable mRtConnectionConnected;
        private IDisposable mRtConnectionDisconnected;
        /// <summary>
        /// Starts at default(DateTimeOffset), so the first KeepAlive call passes the 5-second
        /// throttle check.
        /// </summary>
        private DateTimeOffset mLastUpdate;
        /// <summary>
        /// Taken at construction; ApplicationUpTime in GetCurrentStatus is measured from here.
        /// </summary>
        private readonly DateTimeOffset mStartTime;
        #endregion Fields

        #region Properties
        /// <summary>
        /// Set to true at the end of ConnectAsync, then recomputed by each GetCurrentStatus call
        /// from both connection flags.
        /// </summary>
        public bool IsReady => mIsReady;
        
        public bool IsRealtimeConnected => mProviderManager.IsConnected;
        
        /// <summary>
        /// Set true once login succeeds, then overwritten from Authentication.Instance.IsLoggedIn
        /// on every status query.
        /// </summary>
        public bool IsDataAccessConnected { get; private set; }
        
        /// <summary>
        /// Milliseconds since the machine started, not since this process started; process uptime
        /// comes from mStartTime instead.
        /// </summary>
        public TimeSpan ServerUpTime => TimeSpan.FromMilliseconds(GetTickCount64());
        
        public DateTimeOffset ServerTime => DateTimeOffset.Now;
        #endregion Properties

        #region Constructors
        /// <summary>
        /// The hub context is fetched once and reused by every KeepAlive broadcast.
        /// </summary>
        public ServerConnection(IProviderManager providerManager, IKernel kernel, IConnectionManager signalRCnn, IHttpClientService http)
        {
            mProviderManager = providerManager;
            mKernel = kernel;
            mHub = signalRCnn.GetHubContext("statusHub");
            mStartTime = DateTimeOffset.Now;
            mHttp = http;
        }
        #endregion Constructors

        #region Public Methods
        /// <summary>
        /// Runs the startup steps one after another. The data-access step retries until it succeeds
        /// or its wait is cancelled, and only that step resets mConnecting when it throws.
        /// Exceptions from later steps propagate to the caller.
        /// </summary>
        public async Task ConnectAsync(SynchronizationContext context, CancellationToken cancellationToken, string address = "127.0.0.1")
        {
            // mConnecting stays true while a call is connecting, so a second concurrent call does
            // nothing.
            if (!mConnecting)
            {
                mConnecting = true;
                mConnectToken = cancellationToken;
                var sw = new Stopwatch();
                sw.Start();

                try
                {
                    // Returns only after a successful login; a cancelled retry wait surfaces here
                    // as an exception.
                    await ConnectToDataAccessAsync(address);
                }
                catch
                {
                    mConnecting = false;
                    throw;
                }
                // Synchronous: blocks the calling thread until the provider manager reports
                // connected.
                ConnectToRealTime(context, cancellationToken);
                await mKernel.Get<ILazyElasticClient>().ConnectAsync(cancellationToken);
                LoadPhoneNumberDS();
                // Starts a background task and returns at once; startup does not wait for the
                // location tree.
                LoadLocationTree(cancellationToken);
                LoadLicensing();
                // May block for up to 90 seconds while waiting for the ping round trip.
                SetupMassTransit();
                LoadConfigurationService();
                LoadCallbackService();
                // Throws if the statistics service does not resolve within the configured timeout,
                // which ends ConnectAsync before the subscriptions and ready flag are set.
                LoadStatisticService(cancellationToken);
                LoadUserAlarmService();
                
                // The provider manager is also an observable of connection events. Each connect or
                // disconnect triggers KeepAlive so clients learn of the change without waiting for
                // the timer, subject to the 5-second throttle.
                mRtConnectionConnected = ((IObservable<ConnectedEventArgs>)mProviderManager).Subscribe(_ =>
                {
                    KeepAlive();
                });

                mRtConnectionDisconnected = ((IObservable<DisconnectedEventArgs>)mProviderManager).Subscribe(_ =>
                {
                    KeepAlive();
                });

                StartPulseTimer();
                mConnecting = false;
                // Later GetCurrentStatus calls replace this value with the live state of both
                // connections.
                mIsReady = true;
                sw.Stop();
                Logger.Log(this, Level.Info, "{0} - Ready. Total startup time {1}.", nameof(ServerConnection), sw.Elapsed);
            }
        }
        #endregion Public Methods

        #region Private Methods
        /// <summary>
        /// Loops until the login returns Success. Credentials are read again on each attempt. An
        /// exception is logged, and status keeps its previous failing value, so the loop retries.
        /// </summary>
        private async Task ConnectToDataAccessAsync(string address)
        {
            Logger.Log(this, Level.Info, $"{nameof(ServerConnection)} - [DataAccess] Starting connection to {address}...");
            var waitTime = TimeSpan.Zero;

            // A non-Success starting value makes the loop body run at least once.
            var status = jaltaRen.Configuration.EnterpriseServices.Management.Types.LoginStatus.FailedUnknown;
            while (status != jaltaRen.Configuration.EnterpriseServices.Management.Types.LoginStatus.Success)
            {
                try
                {
                    // Read inside the loop, so credentials added to the config between attempts
                    // are picked up on the next try.
                    var clientCredentials = AuthenticationUtil.GetClientCredentials();
                    if (clientCredentials != null)
                        status = await Authentication.Instance.LoginProcessAsync(address, clientCredentials.ClientId, clientCredentials.ClientSecret);
                    else
                    {
                        Logger.Log(this, Level.Warn,
                            $"Client credentials could not be found in the App.config file. Process will attempt to login WITHOUT client credentials, but some operations will fail when logging in without client credentials (for example, CloudLink related operations...)");
                        status = await Authentication.Instance.LoginProcessAsync(address);
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(this, e);
                }

                if (status != jaltaRen.Configuration.EnterpriseServices.Management.Types.LoginStatus.Success)
                {
                    // The back-off grows by 5 seconds per failure and is capped at one minute: 5,
                    // 10, 15 ... 60, 60. The log prints the total seconds of the wait.
                    waitTime = waitTime.Add(mRealTimeDelay);
                    waitTime = waitTime <= TimeSpan.FromMinutes(1) ? waitTime : TimeSpan.FromMinutes(1);
                    Logger.Log(this, Level.Warn, $"{nameof(ServerConnection)} - [DataAccess] Connection failed with result {status}. Trying again in {(int)waitTime.TotalSeconds} seconds...");
                    // Waits without blocking the thread; the connect token stops the wait.
                    await Task.Delay(waitTime, mConnectToken);
                }
            }

            Logger.Log(this, Level.Info, $"{nameof(ServerConnection)} - [DataAccess] Ready");
            // Reached only after a Success login, since the loop exits on no other status.
            IsDataAccessConnected = true;
        }

        /// <summary>
        /// Retries the provider manager's initialisation with the same 5-second-step back-off. The
        /// call blocks on the returned task's Result and then waits on that value with the token,
        /// so each attempt is synchronous.
        /// </summary>
        private void ConnectToRealTime(SynchronizationContext context, CancellationToken token)
        {
            Logger.Log(this, Level.Info, $"{nameof(ServerConnection)} - [ApplicationData] Starting...");

            TimeSpan waitTime = TimeSpan.Zero;
            // Retries until the provider manager reports connected. A cancelled token ends this
            // loop by throwing at the start of the next attempt.
            while (!IsRealtimeConnected)
            {
                token.ThrowIfCancellationRequested();
                try
                {
                    mProviderManager.InitializeForService(context).Result.Wait(token);
                }
                catch (Exception e)
                {
                    // Errors are logged as warnings only; the loop decides from
                    // IsRealtimeConnected whether to retry.
                    Logger.Log(this, Level.Warn, $"{nameof(ServerConnection)} - [ApplicationData] Failed to connect with error: {e}");
                }

                if (!IsRealtimeConnected)
                {
                    // Same back-off as the data-access loop: plus 5 seconds per failure, capped at
                    // one minute.
                    waitTime = waitTime.Add(mRealTimeDelay);
                    waitTime = waitTime <= TimeSpan.FromMinutes(1) ? waitTime : TimeSpan.FromMinutes(1);
                    Logger.Log(this, Level.Warn, $"{nameof(ServerConnection)} - [ApplicationData] Failed to connect. Trying again in {(int)waitTime.TotalSeconds} seconds");
                    Thread.Sleep(waitTime);
                }
            }

            Logger.Log(this, Level.Info, $"{nameof(ServerConnection)} - [ApplicationData] Connected to real-time");
        }

        /// <summary>
        /// Reads the zipped phone-number dataset from the Templates folder under the install
        /// directory, deserializes it from compressed bytes and registers it with
        /// DataProviderManager. Any failure, such as a missing file, is logged and startup
        /// continues.
        /// </summary>
        private void LoadPhoneNumberDS()
        {
            try
            {
                Logger.Log(this, Level.Info, $"" + $"{nameof(ServerConnection)} - [ApplicationData] Starting load of phone number dataset from zip file");

                var dsPhoneNumbersPath = Path.Combine(jaltaRen.BAL.Settings.Common.InstallDir, @"Templates\DSPhoneNumbers.en.zip");
                var dsBytes = File.ReadAllBytes(dsPhoneNumbersPath);
                var phoneDS = jaltaRen.Framework.Common.SerializationServices.Serializer.FromCompressedBytes<DSPhoneNumbers>(dsBytes);
                DataProviderManager.AddDataSet(phoneDS);

                Logger.Log(this, Level.Info, $"{nameof(ServerConnection)} - [ApplicationData] Dataset loaded successfully");
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }
        }

        private void LoadLocationTree(CancellationToken token)
        {
            // The token only stops the task if it is cancelled before the task starts; the task
            // itself is not awaited.
            Task.Factory.StartNew(() => 
            {
                Logger.Log(this, Level.Info, $"" + $"{nameof(ServerConnection)} - [ApplicationData] Getting location tree...");

                // When the tree reports IsTerminating, only an informational message is logged and
                // no further loading happens here.
                if (LocationTree.GetLocationTree().IsTerminating)
                {
                    Logger.Log(Level.Info, "{0} - [ApplicationData] Location tree is empty for the time being. It will be loaded as soon as it's created.", nameof(ServerConnection));
                    return;
                }

                Logger.Log(this, Level.Info, $"" + $"{nameof(ServerConnection)} - [ApplicationData] Location tree loaded");
            }, token);
        }

        private void LoadLicensing()
        {
            Logger.Log(this, Level.Info, $"{nameof(ServerConnection)} - [Licensing] Starting load...");
            // Only the call matters here; its result is discarded and any exception propagates out
            // of ConnectAsync.
            LicenseTracker.Get();
            Logger.Log(this, Level.Info, $"{nameof(ServerConnection)} - [Licensing] Ready");
        }

        /// <summary>
        /// Checks the bus with a round trip. It publishes its own ping, and the Ping handler
        /// matches it by message and correlation id, publishes a pong and signals the event. Setup
        /// continues after the signal or after 90 seconds, whichever comes first.
        /// </summary>
        private void SetupMassTransit()
        {
            Logger.Log(this, Level.Info, $"{nameof(ServerConnection)} - [MassTransit] Starting service bus");

            var bus = mKernel.Get<IServiceBus>();
            var ping = new Ping("renvovik", "renvovik", DateTimeOffset.Now);
            // Reuses the ping's correlation id, so both handlers can filter on it.
            var pong = new Pong(ping.CorrelationId, "renvovik", "renvovik");
            var resetEvent = new AutoResetEvent(false);

            #region Subscribe to handlers
            bus.SubscribeHandler<Ping>(handler =>
            {
                // Filters out pings from other senders so only this instance's own ping releases
                // the wait.
                if (!handler.MessageID.Equals(ping.MessageID) || handler.CorrelationId != ping.CorrelationId) return;
                Logger.Log(this, Level.Info, $"{nameof(ServerConnection)} - [MassTransit] Received ping, publishing pong");
                bus.Publish(pong);
                resetEvent.Set();
            });
            bus.SubscribeHandler<Pong>(response =>
            {
                if (!response.MessageID.Equals(ping.MessageID) || response.CorrelationId != ping.CorrelationId) return;
                Logger.Log(this, Level.Info, $"{nameof(ServerConnection)} - [MassTransit] Received pong");
            });
            #endregion Subscribe to handlers

            Logger.Log(this, Level.Info, $"{nameof(ServerConnection)} - [MassTransit] Publishing ping");
            bus.Publish(ping);
            // The boolean result is not checked, so a timeout is not treated as an error.
            resetEvent.WaitOne(Magnum.Extensions.ExtensionsToTimeSpan.Seconds(90));

            bus.SubscribeHandler<AgentAcceptedWorkItem>(response => { });

            Logger.Log(this, Level.Info, $"{nameof(ServerConnection)} - [MassTransit] Ready");
        }

        private void LoadConfigurationService()
        {
            Logger.Log(this, Level.Info, $"" + $"{nameof(ServerConnection)} - [ConfigurationService] Starting load...");
            // Resolving from the kernel makes Ninject build the service now, during startup; the
            // returned instance is not used.
            var x = mKernel.Get<IConfiguration>();
            Logger.Log(this, Level.Info, $"" + $"{nameof(ServerConnection)} - [ConfigurationService] Ready");
        }

        private void LoadCallbackService()
        {
            Logger.Log(this, Level.Info, $"" + $"{nameof(ServerConnection)} - [CallbackService] Starting load...");
            var x = mKernel.Get<ICallbackRequestService>();
            Logger.Log(this, Level.Info, $"" + $"{nameof(ServerConnection)} - [CallbackService] Ready");
        }

        /// <summary>
        /// Resolves the statistics service on a task and waits up to
        /// Settings.Default.StatisticsServiceTimeout. If the task finishes in time the method
        /// returns. Otherwise it logs an error and throws, and the task keeps running in the
        /// background. A fault inside the task surfaces from Wait as an AggregateException.
        /// </summary>
        private void LoadStatisticService(CancellationToken token)
        {
            var task = Task.Factory.StartNew(() =>
            {
                Logger.Log(this, Level.Info, $"" + $"{nameof(ServerConnection)} - [StatisticsService] Starting load...");
                var x = mKernel.Get<IStatistics>();
                Logger.Log(this, Level.Info, $"" + $"{nameof(ServerConnection)} - [StatisticsService] Ready");
            }, token);

            if (task.Wait(Settings.Default.StatisticsServiceTimeout)) return;

            Logger.Log(this, Level.Error, $"" + $"{nameof(ServerConnection)} - [StatisticsService] Failed to startup in a timely fashion. Restarting the app...");
            throw new ApplicationException($"{nameof(ServerConnection)} - Failing startup due to failed initialization of the {nameof(StatisticsService)}");
        }

        private void LoadUserAlarmService()
        {
            Logger.Log(this, Level.Info, $"" + $"{nameof(ServerConnection)} - [UserAlarmService] Starting load...");
            var x = mKernel.Get<IUserAlarm>();
            Logger.Log(this, Level.Info, $"" + $"{nameof(ServerConnection)} - [UserAlarmService] Ready");
        }

        /// <summary>
        /// Captures uptime, time and the real-time flag first, then re-reads the login state and
        /// recomputes readiness as both flags. For example, real-time connected but not logged in
        /// gives IsReady false.
        /// </summary>
        public ServerStatusModel GetCurrentStatus()
        {
            var serverUpTime = ServerUpTime;
            var serverTime = ServerTime;
            var isRealtimeConnected = IsRealtimeConnected;

            IsDataAccessConnected = jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.IsLoggedIn;
            mIsReady = isRealtimeConnected && IsDataAccessConnected;

            return new ServerStatusModel
            {
                ServerUpTime = serverUpTime,
                ServerTime = serverTime,
                IsReady = IsReady,
                IsRealtimeConnected = isRealtimeConnected,
                IsDataAccessConnected = IsDataAccessConnected,
                ApplicationUpTime = DateTimeOffset.Now - mStartTime
            };
        }

        public ServerVersionModel GetCurrentVersion()
        {
            try
            {
                // Turns the assembly's file URI into a lower-case path and swaps this dll's file
                // name for the framework dll's. Lower-casing is needed so the lower-case file name
                // in the Replace matches. The framework dll's ProductVersion is then read.
                FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().CodeBase.Replace("file:///", "").ToLower().Replace("elderix.renvovik.dll", "jaltaRen.Framework.ContactCenterManagement.dll"));
                return new ServerVersionModel
                {
                    Version = versionInfo.ProductVersion
                };
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, $"{nameof(ServerConnection)} - Error while trying to get the current DraleLio Version: {e.Message}");
                // On any error a fixed version string is returned instead of throwing.
                return new ServerVersionModel
                {
                    Version = "9.2.0.0+"
                };
            }
        }

        public void Dispose()
        {
            // Null-conditional because Dispose may run before ConnectAsync has created these.
            mPulseTimer?.Dispose();
            mRtConnectionConnected?.Dispose();
            mRtConnectionDisconnected?.Dispose();
        }

        private void StartPulseTimer()
        {
            // Disposes any earlier timer so a repeated call leaves only one timer running.
            mPulseTimer?.Dispose();

            // First fires 30 seconds after start, then every 60 seconds, on a thread-pool thread.
            mPulseTimer = new Timer(cb =>
            {
                KeepAlive();
            }, null, TimeSpan.FromSeconds(30), TimeSpan.FromSeconds(60));
        }

        /// <summary>
        /// Called from the timer thread and from the connection event callbacks. It skips the work
        /// when the last push was 5 seconds ago or less. For example, a connect event at 0 s
        /// pushes, a disconnect at 3 s is skipped, and the timer at 30 s pushes again.
        /// </summary>
        private void KeepAlive()
        {
            try
            {
                Logger.Log(this, Level.Trace, $"{nameof(ServerConnection)} - Sending keep alive");

                if (DateTimeOffset.Now - mLastUpdate > mRealTimeDelay)
                {
                    var res = GetCurrentStatus();
                    mHub.Clients.All.onUpdateStatus(res.IsRealtimeConnected);

                    // Updated before the HTTP request, so a failed request still counts toward the
                    // throttle.
                    mLastUpdate = DateTimeOffset.Now;
                    // Blocks on an HTTP GET of "renvovik" relative to the data-access server
                    // address. Its failures are caught below, so keep-alive never throws to the
                    // timer or the subscribers.
                    using (var request = new HttpRequestMessage(HttpMethod.Get, "renvovik"))
                    using (var result = mHttp.SendAsync(request, new Uri(Authentication.Instance.ServerAddress)).Result)
                    {
                        Logger.Log(this, Level.Trace, $"{nameof(ServerConnection)} - Keep alive status code {result.StatusCode}");
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, $"{nameof(ServerConnection)} - Keep alive error: {e}");
            }
        }
        #endregion Private Methods

        #region Observables

        /// <summary>
        /// Each subscription fetches the config provider again and attaches its own handler;
        /// disposing the subscription detaches it.
        /// </summary>
        private IObservable<RestoreCompleteEventArgs> RestoreComplete =>
            Observable.FromEventPattern<RestoreCompleteEventArgs>(h => mProviderManager.GetConfigProvider().RestoreComplete += h,
                h => mProviderManager.GetConfigProvider().RestoreComplete -= h).Select(e => e.EventArgs);
        /// <summary>
        /// Wraps the config provider's data-change event in the same way, yielding only the event
        /// arguments.
        /// </summary>
        private IObservable<jaltaRen.Configuration.EnterpriseServices.Client.Communications.ReceivedEventArgs> ConfigurationDataChanged =>
            Observable.FromEventPattern<jaltaRen.Configuration.EnterpriseServices.Client.Communications.ReceivedEventArgs>(h => mProviderManager.GetConfigProvider().ConfigurationDataChanged += h,
                h => mProviderManager.GetConfigProvider().ConfigurationDataChanged -= h).Select(e => e.EventArgs);
        #endregion Observables

        /// <summary>
        /// Windows tick count as a 64-bit value, which avoids the roughly 49.7-day wrap of the
        /// 32-bit GetTickCount.
        /// </summary>
        [DllImport("kernel32")]
        private static extern ulong GetTickCount64();
    }
}
