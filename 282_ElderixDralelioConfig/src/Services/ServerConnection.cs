/*
 * Keeps this app connected to the server and reports that connection's status. ConnectAsync
 * retries the login until it succeeds, then configures the client context, loads licensing and the
 * configuration service, starts the pulse timer and marks the connection ready. The timer calls
 * KeepAlive, which rechecks connectivity through GetCurrentStatus, sends the status to every
 * client of the SignalR status hub and issues an HTTP heartbeat. The connect path and the status
 * check both write mIsReady and IsDataAccessConnected, so the latest caller decides what later
 * readers see. Dispose stops the timer.
 */
namespace Elderix.DralelioConfig.Services
{
    using Microsoft.AspNet.SignalR;
    using Microsoft.AspNet.SignalR.Infrastructure;
    using Ninject;
    using jaltaRen.BAL.Settings;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.DataProviders;
    using jaltaRen.Configuration.BusinessObjects.Licensing;
    using jaltaRen.Configuration.EnterpriseServices.Client;
    using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
    using jaltaRen.Configuration.EnterpriseServices.Management.Types;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Framework.Common.SerializationServices;
    using System;
    using System.IO;
    using System.Net.Http;
    using System.Net.Sockets;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Helper class that serves as a facade for DralelioConfig connections to the server
    /// </summary>
    public class ServerConnection : IServerConnection, IDisposable
    {
        /// <summary>
        /// Serves two purposes: it is the step added to the login retry wait after each failure,
        /// and it is the minimum time between two status broadcasts in KeepAlive.
        /// </summary>
        private static readonly TimeSpan mRealTimeDelay = TimeSpan.FromSeconds(5);
        private readonly IKernel mKernel;
        private readonly IHubContext mHub;
        private readonly IHttpClientService mHttp;

        /// <summary>
        /// Set while a connect is running so that a second ConnectAsync call does nothing. It is
        /// cleared on failure so that a later call can try again.
        /// </summary>
        private bool mConnecting;
        /// <summary>
        /// Stored so that the retry delay in ConnectToDataAccessAsync can be cancelled by the token
        /// passed to ConnectAsync.
        /// </summary>
        private CancellationToken mConnectToken;
        private bool mIsReady;
        private Timer mPulseTimer;

        /// <summary>
        /// Starts at the default value, so the gap check in KeepAlive passes on the first tick.
        /// </summary>
        private DateTimeOffset mLastUpdate;
        /// <summary>
        /// Set in the constructor and used for ApplicationUpTime. It measures the life of this
        /// object, not of the machine.
        /// </summary>
        private readonly DateTimeOffset mStartTime;

        /// <summary>
        /// Returns milliseconds since the system started, so ServerUpTime is the uptime of the host
        /// machine, not of this application.
        /// </summary>
        [DllImport("kernel32")]
        private static extern ulong GetTickCount64();

        public bool IsReady => this.mIsReady;

        /// <summary>
        /// Returns true of the app is connected to real-time
        /// </summary>
        public bool IsRealtimeConnected => true;

        /// <summary>
        /// Returns true of the app is connected to data access layer
        /// </summary>
        public bool IsDataAccessConnected { get; private set; }

        public TimeSpan ServerUpTime => TimeSpan.FromMilliseconds(GetTickCount64());

        public DateTimeOffset ServerTime => DateTimeOffset.Now;

        /// <summary>
        /// The hub context is looked up by the name "statusHub", and KeepAlive broadcasts status
        /// updates through it.
        /// </summary>
        public ServerConnection(IKernel kernel, IConnectionManager signalRCnn, IHttpClientService http)
        {
            this.mKernel = kernel;
            this.mHub = signalRCnn.GetHubContext("statusHub");
            this.mStartTime = DateTimeOffset.Now;
            this.mHttp = http;
        }

        /// <summary>
        /// Performs basic connection of the client
        /// </summary>
        /// <param name="context">The sync context of the app</param>
        /// <param name="token">Cancellation token</param>
        /// <param name="address">The server's address</param>
        public async Task ConnectAsync(SynchronizationContext context, CancellationToken token, string address = "127.0.0.1")
        {
            // Runs only when no connect is in progress. A call that overlaps another returns at
            // once, without waiting for the first call to finish.
            if (!this.mConnecting == true)
            {
                this.mConnecting = true;
                this.mConnectToken = token;
                var sw = new System.Diagnostics.Stopwatch();
                sw.Start();

                // Connect to data access
                try
                {
                    // Completes only after a successful login. Cancelling the token makes the
                    // retry delay throw, and that exception passes through here.
                    await this.ConnectToDataAccessAsync(address);
                }
                catch
                {
                    // Clears the in-progress flag before rethrowing, so that the failure does not
                    // block every later ConnectAsync call.
                    this.mConnecting = false;
                    throw;
                }

                // Configure the client context
                ClientContext.Configure(address, null);

                // Load all client-side features
                this.LoadLicensing();
                // Resolves the configuration service through the Ninject kernel during startup, so
                // that it is created before the app reports ready.
                this.LoadConfigurationService();

                // Start the ping timer
                this.StartPulseTimer();

                // We're done connecting
                this.mConnecting = false;

                // We're ready to connect
                this.mIsReady = true;

                // Allow writeback
                if (ClientContext.AuthorizedForEnterpriseWriteback == false)
                {
                    // Turns on enterprise writeback once the connection is ready. It is logged
                    // only when the flag actually changes.
                    ClientContext.AuthorizedForEnterpriseWriteback = true;
                    Logger.Log(this, Level.Info, "ServerConnection - Writeback allowed.");
                }

                //Calculate total startup time
                sw.Stop();

                Logger.Log(this, Level.Info, "ServerConnection - Ready. Total startup time {0}.", sw.Elapsed);
            }
        }

        /// <summary>
        /// Attempts to connect the database
        /// </summary>
        private async Task ConnectToDataAccessAsync(string address)
        {
            Logger.Log(this, Level.Info, "ServerConnection - [DataAccess] Starting connection to {0}...", address);

            // The wait grows by 5 seconds after each failure: 5, 10, 15 and so on up to 60. From
            // the twelfth failure on, every wait is 60 seconds.
            var waitTime = TimeSpan.Zero;
            var result = LoginStatus.FailedUnknown;

            // Loops until the login succeeds. The only other ways out are an exception from the
            // login call or a cancellation thrown by Task.Delay.
            while (result != LoginStatus.Success)
            {
                result = await Authentication.Instance.LoginProcessAsync(address, null, null);

                if (result != LoginStatus.Success)
                {
                    waitTime = waitTime.Add(ServerConnection.mRealTimeDelay);
                    waitTime = (waitTime <= TimeSpan.FromMinutes(1)) ? waitTime : TimeSpan.FromMinutes(1);

                    Logger.Log(this, Level.Warning, "ServerConnection - [DataAccess] Connection failed with result {0}. Trying again in {1} seconds...", result, (int)waitTime.TotalSeconds);

                    // Waits for the whole pause without blocking the thread; the connect token stops the wait.
                    await Task.Delay(waitTime, this.mConnectToken);
                }
            }

            Logger.Log(this, Level.Info, "ServerConnection - [DataAccess] Ready");
            // Set only after a successful login. GetCurrentStatus may later set it back to false.
            this.IsDataAccessConnected = true;
        }

        /// <summary>
        /// Attempts to connect to real-time
        /// </summary>
        private void ConnectToRealTime(SynchronizationContext context, CancellationToken token)
        {
            Logger.Log(this, Level.Info, "ServerConnection - [ApplicationData] Starting...");

            Logger.Log(this, Level.Info, "ServerConnection - [ApplicationData] Connected to real-time");
        }

        /// <summary>
        /// Loads the phone number dataset from encrypted file on disk
        /// </summary> 
        private void LoadPhoneNumberDS()
        {
            try
            {
                Logger.Log(this, Level.Info, "ServerConnection - [ApplicationData] Starting load of phone number dataset from zip file");
                // Reads the compressed template file under the install directory, deserializes it
                // and registers it with DataProviderManager. On any error, such as a missing or
                // corrupt file, the error is logged and the dataset is simply not added.
                var ds = Serializer.FromCompressedBytes<DSPhoneNumbers>(File.ReadAllBytes(Path.Combine(Common.InstallDir, @"Templates\DSPhoneNumbers.en.zip")));
                DataProviderManager.AddDataSet(ds);
                Logger.Log(this, Level.Info, "ServerConnection - [ApplicationData] Dataset loaded successfully");
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        private void LoadLicensing()
        {
            Logger.Log(this, Level.Info, "ServerConnection - [Licensing] Starting load...");
            // Logs Ready after LicenseTracker.Get returns. If Get throws, ConnectAsync stops
            // there.
            LicenseTracker.Get();
            Logger.Log(this, Level.Info, "ServerConnection - [Licensing] Ready");
        }

        private void LoadConfigurationService()
        {
            Logger.Log(this, Level.Info, "ServerConnection - [ConfigurationService] Starting load...");

            var service = this.mKernel.Get<IConfiguration>();

            Logger.Log(this, Level.Info, "ServerConnection - [ConfigurationService] Ready");
        }

        /// <summary>
        /// Returns the current status of the server and client. This method should not be placed under a timer.
        /// </summary>
        public Models.ServerStatusModel GetCurrentStatus()
        {
            // --- Step 1: Check for DB connectivity (primary function of this class) ---
            using (var client = new TcpClient())
            {
                try
                {
                    // Probes port 7003 on the enterprise address with a blocking TCP connect. If
                    // the connect succeeds, the data-access flag follows the current login state.
                    // If it throws, the flag is cleared, so an open port with no login still
                    // reports false.
                    client.Connect(Common.EnterpriseIPAddress, 7003);
                    this.IsDataAccessConnected = Authentication.Instance.IsLoggedIn;
                }
                catch (Exception)
                {
                    Logger.Log(this, Level.Info, "GetCurrentStatus - [ConfigurationService] Not ready");
                    this.IsDataAccessConnected = false;
                }
            }

            // Update the server status property
            this.mIsReady = this.IsDataAccessConnected;

            // Builds the snapshot after mIsReady has been refreshed, so IsReady always matches
            // IsDataAccessConnected in the returned model. IsRealtimeConnected is always true.
            return new Models.ServerStatusModel()
            {
                ApplicationUpTime = DateTimeOffset.Now - this.mStartTime,
                ServerUpTime = this.ServerUpTime,
                ServerTime = this.ServerTime,
                IsReady = this.IsReady,
                IsRealtimeConnected = this.IsRealtimeConnected,
                IsDataAccessConnected = this.IsDataAccessConnected
            };
        }

        #region Pulse

        public void Dispose()
        {
            this.mPulseTimer?.Dispose();
        }

        private void StartPulseTimer()
        {
            // Disposes any earlier timer, so repeated successful connects do not leave several
            // timers firing KeepAlive.
            this.mPulseTimer?.Dispose();

            // create a new timer
            this.mPulseTimer = new Timer((cb) =>
            {
                // The first tick comes 30 seconds after start, then one every 60 seconds. Each
                // tick runs KeepAlive on a thread-pool thread.
                this.KeepAlive();
            }, null, TimeSpan.FromSeconds(30), TimeSpan.FromSeconds(60));
        }

        /// <summary>
        /// Perform the ping
        /// </summary>
        private void KeepAlive()
        {
            try
            {
                Logger.Log(this, Level.Verbose, "ServerConnection - Sending keep alive");

                // Skips the whole update when the last one was less than 5 seconds ago. With a
                // 60-second period this check normally passes.
                if (DateTimeOffset.Now - this.mLastUpdate > ServerConnection.mRealTimeDelay)
                {
                    // Ensure current state is up to date
                    var status = this.GetCurrentStatus();

                    // Update clients
                    this.mHub.Clients.All.onUpdateStatus(status.IsRealtimeConnected);

                    // Update the last update timestamp
                    this.mLastUpdate = DateTimeOffset.Now;

                    // Perform heartbeat
                    using (var request = new HttpRequestMessage(HttpMethod.Get, "DralelioConfig"))
                    using (var result = this.mHttp.SendAsync(request, new Uri(jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.ServerAddress)).Result)
                    {
                        // The heartbeat is a GET to the relative path DralelioConfig, resolved
                        // against the authentication server address. Waiting on Result blocks this
                        // timer thread until the response arrives.
                        Logger.Log(this, Level.Verbose, "ServerConnection - Keep alive status code {0}", result.StatusCode);
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches every failure, whether from the status probe, the broadcast or the
                // heartbeat, so the timer keeps firing on later ticks.
                Logger.Log(this, Level.Error, "ServerConnection - Keep alive error: {0}", ex);
            }
        }

        #endregion

    }
}
