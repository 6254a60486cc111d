/*
 * Keeps the proxy's links to its back-end services checked and retried, and records each result as
 * a flag on the IServerConnection resolved from the Ninject kernel. Start marks the service
 * running, seeds a dictionary of per-type audit flags and audits the five connection types one
 * after another. AuditConnection sets a type's flag under a shared semaphore, so only one audit
 * per type runs at a time. Each per-type audit resolves its services from the kernel, polls with a
 * wait that grows by five seconds up to a cap, and clears its flag in a finally block. Stop clears
 * IsRunning and replaces the dictionary, and the retry loops then end at their next condition
 * check, after any delay already in progress.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using JalreNo.Admin.Generated.Model;
using CloudLinkProxy.Models;
using CloudLinkProxy.Properties;
using CloudLinkProxy.Services.Common;
using CloudLinkProxy.Services.CloudlinkServices.Admin;
using CloudLinkProxy.Services.CloudlinkServices.Auth;
using CloudLinkProxy.Services.CloudlinkServices.Config;
using CloudLinkProxy.Services.CloudlinkServices.Notify;
using CloudLinkProxy.Services.ContactCenterServices.DralelioAuth;
using CloudLinkProxy.Services.ContactCenterServices.DralelioConfig;
using CloudLinkProxy.Services.ContactCenterServices.RenvoVik;
using CloudLinkProxy.Services.ContactCenterServices.DralelioRouter;
using Ninject;
using static jaltaRen.Framework.Common.Logging.Logger;

namespace CloudLinkProxy.Services.ProxyServices
{
    public class ConnectionService : IConnectionService
    {
        // Logger.Log(object, ...) is an extension method, which "using static" does not bring in for Log(this, ...).
        private static void Log(object source, jaltaRen.Framework.Common.Logging.Level level, string format, params object[] args) => jaltaRen.Framework.Common.Logging.Logger.Log(source, level, format, args);

        #region Private variables

        /// <summary>
        /// Amount added to the retry wait after each failure. Waits run 5, 10, 15 seconds and so
        /// on. They reach the 30 second cap after six failures or the one minute cap after twelve.
        /// </summary>
        private static readonly TimeSpan mRealTimeDelay = new TimeSpan(0,0,5);

        /// <summary>
        /// Static, so one gate is shared by every ConnectionService instance. It guards only the
        /// check-and-set of a type's audit flag, not the audit itself.
        /// </summary>
        private static SemaphoreSlim semaphoreSlim = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Each audit resolves its services from the kernel when it runs instead of holding them in
        /// fields.
        /// </summary>
        private readonly IKernel mKernel;

        /// <summary>
        /// An entry is true while an audit of that type is in progress.
        /// SetConnectionTypeAuditStatus replaces the whole instance. The Cloudlink and DraleLio
        /// Auth audits keep the instance they started with and compare it with this field to notice
        /// the swap.
        /// </summary>
        private ConcurrentDictionary<ConnectionType, bool> mConnectionTypeAuditStatus;

        #endregion
        #region Constructor

        /// <summary>
        /// Only stores the kernel, so the flag dictionary is null until Start or Stop runs.
        /// AuditConnection is harmless before then because IsRunning is still false and the
        /// dictionary is not read.
        /// </summary>
        public ConnectionService(IKernel kernel)
        {
            mKernel = kernel;
        }
        #endregion
        #region IConnectionService implementation

        public string Name => "ConnectionService";

        public int StopPriority => int.MaxValue;

        public bool IsRunning { get; private set; }

        public async Task Start()
        {
            // A second call while running does nothing. The returned task completes only when all
            // five audits have finished, and each audit may keep retrying until its connection
            // succeeds or the service stops.
            if (!IsRunning)
            {
                IsRunning = true;
                Log(this, jaltaRen.Framework.Common.Logging.Level.Info, "Starting Connection Service");
                // Seeded before auditing so every type starts unflagged and the indexer reads in
                // AuditConnection find their keys.
                SetConnectionTypeAuditStatus();
                await AuditConnections();
            }
        }

        public async Task Stop()
        {
            // Clearing IsRunning and swapping in an all-false dictionary makes the running retry
            // loops end at their next check. Their finally blocks then write false into a
            // dictionary that may be the new one.
            IsRunning = false;
            Log(this, jaltaRen.Framework.Common.Logging.Level.Info, "Stopping Connection Service");
            SetConnectionTypeAuditStatus();
        }

        /// <summary>
        /// Start awaits the whole audit pass, so Restart returns only once the new audits have
        /// ended.
        /// </summary>
        public async Task Restart()
        {
            await Stop();
            await Start();
        }

        /// <summary>
        /// Types are audited strictly in sequence. A DraleLio Auth audit that keeps retrying
        /// therefore holds back the Config, RenvoVik, Router and Cloudlink audits queued behind it.
        /// </summary>
        public async Task AuditConnections()
        {
            if (IsRunning)
            {
                await AuditConnection(ConnectionType.DralelioAuth);

                await AuditConnection(ConnectionType.DralelioConfig);

                await AuditConnection(ConnectionType.RenvoVik);

                await AuditConnection(ConnectionType.DralelioRouter);

                await AuditConnection(ConnectionType.Cloudlink);
            }
        }

        public async Task AuditConnection(ConnectionType connectionType)
        {
            // The wait, the IsRunning check and the flag test-and-set form one critical section,
            // so two callers for the same type cannot both read false.
            await semaphoreSlim.WaitAsync();
            if (IsRunning)
            {
                try
                {
                    // A flag that is already true means an audit of this type is running. This
                    // call then returns at once, and the finally releases the semaphore on the way
                    // out.
                    if (!mConnectionTypeAuditStatus[connectionType])
                    {
                        mConnectionTypeAuditStatus[connectionType] = true;
                    }
                    else
                    {
                        return;
                    }
                }
                finally
                {
                    // Released before the switch, so the long-running audit happens outside the
                    // lock and does not block audits of other types.
                    semaphoreSlim.Release();
                }

                // The chosen audit method clears the type's flag in its own finally, which lets
                // AuditConnection audit that type again.
                switch (connectionType)
                {
                    case ConnectionType.Cloudlink:
                        await AuditCloudlinkConnection();
                        break;
                    case ConnectionType.DralelioAuth:
                        await AuditDralelioAuthConnection();
                        break;
                    case ConnectionType.DralelioConfig:
                        await AuditDralelioConfigConnection();
                        break;
                    case ConnectionType.RenvoVik:
                        await AuditRenvoVikConnection();
                        break;
                    case ConnectionType.DralelioRouter:
                        await AuditDralelioRouterConnection();
                        break;

                    default:
                        throw new ArgumentOutOfRangeException(nameof(ConnectionType));
                }
            }
            else
            {
                // This not-running path has no try/finally, so this release is the only thing that
                // gives the semaphore back.
                semaphoreSlim.Release();
            }
        }

        #endregion
        #region Private methods

        /// <summary>
        /// Builds a new dictionary instead of clearing the old one. Audits that still hold the old
        /// reference keep writing there, and the Cloudlink and DraleLio Auth loops test for the
        /// reference change.
        /// </summary>
        private void SetConnectionTypeAuditStatus()
        {
            mConnectionTypeAuditStatus = new ConcurrentDictionary<ConnectionType, bool>();
            mConnectionTypeAuditStatus.InsertUpdate(ConnectionType.Cloudlink, false);
            mConnectionTypeAuditStatus.InsertUpdate(ConnectionType.DralelioAuth, false);
            mConnectionTypeAuditStatus.InsertUpdate(ConnectionType.DralelioConfig, false);
            mConnectionTypeAuditStatus.InsertUpdate(ConnectionType.RenvoVik, false);
            mConnectionTypeAuditStatus.InsertUpdate(ConnectionType.DralelioRouter, false);
        }

        private async Task AuditCloudlinkConnection()
        {
            // Captured so the finally clears the flag in the dictionary this audit started with,
            // and so the availability loop can see that the dictionary has been swapped.
            var auditStatus = mConnectionTypeAuditStatus;
            try
            {
                if (IsRunning)
                {
                    // Read once per audit, so a changed setting takes effect on the next audit.
                    var recoverConnection = Settings.Default.CloudlinkConnectionRecoveryEnabled;
                    Log(this, jaltaRen.Framework.Common.Logging.Level.Info, "[Cloudlink connection] Checking configuration...");
                    mConnectionTypeAuditStatus[ConnectionType.Cloudlink] = true;
                    var serverConnection = mKernel.Get<IServerConnection>();
                    var applicationSettingsService = mKernel.Get<IApplicationSettingsService>();
                    var waitTime = TimeSpan.Zero;
                    // Written to the shared connection state before branching, so missing
                    // credentials are recorded even though no further checks run.
                    serverConnection.IsCloudlinkConfigured = applicationSettingsService.HasCloudlinkCredentials();
                    if (serverConnection.IsCloudlinkConfigured)
                    {
                        Log(this, jaltaRen.Framework.Common.Logging.Level.Info, "[Cloudlink connection] Cloudlink Configured.");
                        Log(this, jaltaRen.Framework.Common.Logging.Level.Info, "[Cloudlink connection] Using ClientId {0}.",
                                     applicationSettingsService.GetSettings().CloudlinkClientId);
                        var configurationService = mKernel.Get<ICloudlinkConfigurationService>();
                        Log(this, jaltaRen.Framework.Common.Logging.Level.Info, "[Cloudlink connection] Checking authentication...");
                        var authService = mKernel.Get<ICloudlinkAuthService>();
                        // When already authenticated, the retry loop is skipped and the audit goes
                        // straight to the notification checks.
                        if (!authService.IsAuthenticated())
                        {
                            serverConnection.IsCloudlinkAuthenticated = false;
                            CloudlinkAuthService.GetTokenResponse response = null;
                            // Loops while no attempt has been made yet, or while the last attempt
                            // asked for a retry and returned no token. A token ends the loop. A
                            // missing token with Retry false ends it after one warning. If the
                            // service stopped before the first attempt, response stays null.
                            while (IsRunning && (response == null || response.Retry && response.ProxyToken == null))
                            {
                                Log(this, jaltaRen.Framework.Common.Logging.Level.Info,
                                    "[Cloudlink connection] Authenticating.");
                                response = await authService.Authenticate();
                                if (response.ProxyToken == null && !response.Retry)
                                {
                                    Log(this, jaltaRen.Framework.Common.Logging.Level.Warn,
                                        "[Cloudlink connection] Unable to Authenticate with cloudlink using stored credentials.");
                                    serverConnection.IsCloudlinkConnected = false;
                                }
                                else if (response.ProxyToken == null)
                                {
                                    // The wait grows 5, 10, 15 seconds and so on, and stays at 30
                                    // seconds from the sixth failed attempt on.
                                    waitTime = waitTime.Add(mRealTimeDelay);
                                    waitTime = waitTime <= TimeSpan.FromSeconds(30) ? waitTime : TimeSpan.FromSeconds(30);
                                    Log(this, jaltaRen.Framework.Common.Logging.Level.Warn,
                                        "[Cloudlink connection] Authentication failed. Trying again in {0} seconds...",
                                        waitTime.TotalSeconds);
                                    await Task.Delay(waitTime);
                                }
                            }

                            // Covers both a stop before any attempt and a failure that cannot be
                            // retried. Both leave IsCloudlinkAuthenticated false and skip the
                            // connection checks, while the finally still clears the flag.
                            if (response == null || response.ProxyToken == null)
                            {
                                return;
                            }
                        }

                        Log(this, jaltaRen.Framework.Common.Logging.Level.Info, "[Cloudlink connection] Authenticated.");
                        serverConnection.IsCloudlinkAuthenticated = true;
                        Log(this, jaltaRen.Framework.Common.Logging.Level.Info, "[Cloudlink connection] Checking connection...");
                        var notificationService = mKernel.Get<ICloudlinkNotificationsService>();
                        // ConfigureService is called only when the notification service reports
                        // itself unconfigured. The connected flag is reset first, so it stays
                        // false until IsAvailable confirms the connection.
                        if (!notificationService.IsConfigured())
                        {
                            serverConnection.IsCloudlinkConnected = false;
                            notificationService.ConfigureService();
                        } 
                        // Reset so the connection wait starts again at 5 seconds instead of
                        // continuing from the wait left by the authentication loop.
                        waitTime = TimeSpan.Zero;
                        // Runs at least once. It repeats only while recovery is enabled and the
                        // connection is down, and only until this audit is stopped.
                        do
                        {
                            serverConnection.IsCloudlinkConnected = await notificationService.IsAvailable();

                            if (serverConnection.IsCloudlinkConnected)
                            {
                                Log(this, jaltaRen.Framework.Common.Logging.Level.Info,
                                    "[Cloudlink connection] Cloudlink connected.");
                                Log(this, jaltaRen.Framework.Common.Logging.Level.Info,
                                    "[Cloudlink connection] Ready");
                            }
                            else if (recoverConnection)
                            {
                                // Capped at one minute, which is reached after twelve failed
                                // checks.
                                waitTime = waitTime.Add(mRealTimeDelay);
                                waitTime = waitTime <= TimeSpan.FromMinutes(1) ?
                                               waitTime : TimeSpan.FromMinutes(1);
                                Log(this, jaltaRen.Framework.Common.Logging.Level.Warn,
                                    "[Cloudlink connection] Cloudlink connection failed. Trying again in {0} seconds...",
                                    waitTime.TotalSeconds);
                                await Task.Delay(waitTime);
                            }
                            else
                            {
                                Log(this, jaltaRen.Framework.Common.Logging.Level.Warn,
                                    "[Cloudlink connection] Cloudlink connection failed.");
                                Log(this, jaltaRen.Framework.Common.Logging.Level.Warn,
                                    "[Cloudlink connection] 'CloudlinkConnectionRecovery' is disabled.");
                            }
                        } while (recoverConnection && !serverConnection.IsCloudlinkConnected
                                 && IsRunning && auditStatus == mConnectionTypeAuditStatus);
                        // Runs once the availability loop exits, however it exited. That includes
                        // a failed check with recovery disabled and a stop during recovery.
                        var adminService = mKernel.Get<ICloudlinkAdminService>();
                        Account account = await adminService.GetAccount();
                        serverConnection.CloudlinkAccount = account.AccountNumber;
                    }
                    else
                    {
                        Log(this, jaltaRen.Framework.Common.Logging.Level.Warn,
                            "[Cloudlink connection] Cloudlink has not been configured.");
                        serverConnection.IsCloudlinkConnected = false;
                    }
                }
            }
            finally
            {
                // Clears the captured dictionary, which may no longer be the current one, so a
                // Stop during this audit leaves the new dictionary's entry untouched.
                auditStatus[ConnectionType.Cloudlink] = false;
            }
        }

        private async Task AuditDralelioAuthConnection()
        {
            // Captured for the same reasons as in the Cloudlink audit: the loop detects a swapped
            // dictionary, and the finally clears the instance this audit started with.
            var auditStatus = mConnectionTypeAuditStatus;
            try
            {
                Log(this, jaltaRen.Framework.Common.Logging.Level.Info, "[DraleLio Auth connection] Checking Authentication...");
                auditStatus[ConnectionType.DralelioAuth] = true;
                var waitTime = TimeSpan.Zero;
                var dralelioAuthService = mKernel.Get<IDralelioAuthService>();
                var serverConnection = mKernel.Get<IServerConnection>();
                // Checked once before looping. If already authenticated, the loop is skipped
                // entirely and IsCloudlinkAuthentication is not refreshed by this audit.
                serverConnection.IsDralelioAuthenticated = dralelioAuthService.IsAuthenticated();
                // Besides a successful login or a stop, the loop also ends when the dictionary has
                // been swapped or this type's flag has been cleared in the captured dictionary.
                while (!serverConnection.IsDralelioAuthenticated
                       && IsRunning
                       && auditStatus == mConnectionTypeAuditStatus
                       && auditStatus[ConnectionType.DralelioAuth])
                {
                    Log(this, jaltaRen.Framework.Common.Logging.Level.Info,
                        "[DraleLio Auth connection] Authenticating...");
                    await dralelioAuthService.Authenticate();
                    // Awaited on every attempt, after Authenticate and before both results are
                    // read back into the shared connection state.
                    await dralelioAuthService.GetAuthenticationType();
                    serverConnection.IsDralelioAuthenticated = dralelioAuthService.IsAuthenticated();
                    serverConnection.IsCloudlinkAuthentication = dralelioAuthService.IsCloudLinkAuthentication();
                    if (!serverConnection.IsDralelioAuthenticated)
                    {
                        waitTime = waitTime.Add(mRealTimeDelay);
                        // Same 5 second steps as the other retries, held at 30 seconds after six
                        // failures.
                        waitTime = waitTime <= TimeSpan.FromSeconds(30) ? waitTime : TimeSpan.FromSeconds(30);
                        Log(this, jaltaRen.Framework.Common.Logging.Level.Warn,
                            "[DraleLio Auth connection] Authentication failed. Trying again in {0} seconds...", waitTime.TotalSeconds);
                        await Task.Delay(waitTime);
                    }
                    else
                    {
                        Log(this, jaltaRen.Framework.Common.Logging.Level.Info,
                            "[DraleLio Auth connection] Authenticated.");
                    }
                }
            }
            finally
            {
                auditStatus[ConnectionType.DralelioAuth] = false;
            }
        }

        private async Task AuditDralelioConfigConnection()
        {
            try
            {
                Log(this, jaltaRen.Framework.Common.Logging.Level.Info, "[DraleLio Config connection] Checking DraleLio Config connection...");
                // Unlike the Cloudlink and Auth audits, this audit captures no dictionary. The
                // loop condition and the finally both go through the field, so after Stop swaps it
                // they read and write the new instance.
                mConnectionTypeAuditStatus[ConnectionType.DralelioConfig] = true;
                var waitTime = TimeSpan.Zero;
                var serverConnection = mKernel.Get<IServerConnection>();
                var dralelioConfigService = mKernel.Get<IDralelioConfigurationService>();
                // Makes at least one connection check, even if the service stopped in the
                // meantime.
                do
                {
                    serverConnection.IsDralelioConfigConnected = await dralelioConfigService.IsConnected();
                    if (!serverConnection.IsDralelioConfigConnected)
                    {
                        waitTime = waitTime.Add(mRealTimeDelay);
                        // Capped at one minute, which is reached after twelve failed checks.
                        waitTime = waitTime <= TimeSpan.FromMinutes(1) ? waitTime : TimeSpan.FromMinutes(1);
                        Log(this, jaltaRen.Framework.Common.Logging.Level.Warn,
                            "[DraleLio Config connection] DraleLio Config not available. Trying again in {0} seconds...", waitTime.TotalSeconds);
                        await Task.Delay(waitTime);
                    }
                    else
                    {
                        Log(this, jaltaRen.Framework.Common.Logging.Level.Info, "[DraleLio Config connection] DraleLio Config connected.");
                    }
                } while (!serverConnection.IsDralelioConfigConnected
                         && IsRunning
                         && mConnectionTypeAuditStatus[ConnectionType.DralelioConfig]);
            }
            finally
            {
                // Writes through the field, so a Stop during the audit gets this false written
                // into its fresh dictionary.
                mConnectionTypeAuditStatus[ConnectionType.DralelioConfig] = false;
            }
        }

        private async Task AuditRenvoVikConnection()
        {
            try
            {
                Log(this, jaltaRen.Framework.Common.Logging.Level.Info, "[RenvoVik connection] Checking RenvoVik connection...");
                // Follows the same pattern as the DraleLio Config audit. It checks at least once,
                // waits in 5 second steps up to one minute, and ends on success, on a stop or on a
                // false flag in the current dictionary.
                mConnectionTypeAuditStatus[ConnectionType.RenvoVik] = true;
                var waitTime = TimeSpan.Zero;
                var serverConnection = mKernel.Get<IServerConnection>();
                var renvoVikService = mKernel.Get<IRenvoVikService>();
                do
                {
                    serverConnection.IsRenvoVikConnected = await renvoVikService.IsConnected();
                    if (!serverConnection.IsRenvoVikConnected)
                    {
                        waitTime = waitTime.Add(mRealTimeDelay);
                        waitTime = waitTime <= TimeSpan.FromMinutes(1) ? waitTime : TimeSpan.FromMinutes(1);
                        Log(this, jaltaRen.Framework.Common.Logging.Level.Warn,
                            "[RenvoVik connection] RenvoVik not available. Trying again in {0} seconds...", waitTime.TotalSeconds);
                        await Task.Delay(waitTime);
                    }
                    else
                    {
                        Log(this, jaltaRen.Framework.Common.Logging.Level.Info, "[RenvoVik connection] RenvoVik connected.");
                    }
                } while (!serverConnection.IsRenvoVikConnected
                         && IsRunning
                         && mConnectionTypeAuditStatus[ConnectionType.RenvoVik]);
            }
            finally
            {
                // Clears the flag in whichever dictionary the field holds when the audit ends.
                mConnectionTypeAuditStatus[ConnectionType.RenvoVik] = false;
            }
        }
        
        private async Task AuditDralelioRouterConnection()
        {
            try
            {
                Log(this, jaltaRen.Framework.Common.Logging.Level.Info, "[DraleLio Router connection] Checking DraleLio Router ready...");
                var dralelioAuthService = mKernel.Get<IDralelioAuthService>();
                // Awaited on every Router audit before IsMultimediaFeaturesEnabled is read, even
                // when the DraleLio Auth audit has already called it.
                await dralelioAuthService.GetAuthenticationType();
                if (!dralelioAuthService.IsMultimediaFeaturesEnabled())
                {
                    // This return happens before the flag is set, so IsDralelioRouterReady keeps its
                    // earlier value. The finally still clears the flag.
                    Log(this, jaltaRen.Framework.Common.Logging.Level.Info, "[DraleLio Router connection] DraleLio Router connection not required since system is not licensed for Multimedia...");
                    return;
                }

                // The flag is set only once the router is known to be required, after the licence
                // check above.
                mConnectionTypeAuditStatus[ConnectionType.DralelioRouter] = true;
                var waitTime = TimeSpan.Zero;
                var serverConnection = mKernel.Get<IServerConnection>();
                var dralelioRouterService = mKernel.Get<IDralelioRouterService>();
                do
                {
                    // Polls readiness rather than a plain connection check. A false result
                    // triggers the same growing wait as the other audits.
                    serverConnection.IsDralelioRouterReady = await dralelioRouterService.IsReady();
                    if (!serverConnection.IsDralelioRouterReady)
                    {
                        waitTime = waitTime.Add(mRealTimeDelay);
                        // Capped at one minute, which is reached after twelve not-ready results.
                        waitTime = waitTime <= TimeSpan.FromMinutes(1) ? waitTime : TimeSpan.FromMinutes(1);
                        Log(this, jaltaRen.Framework.Common.Logging.Level.Warn,
                            "[DraleLio Router connection] DraleLio Router not ready. Trying again in {0} seconds...", waitTime.TotalSeconds);
                        await Task.Delay(waitTime);
                    }
                    else
                    {
                        Log(this, jaltaRen.Framework.Common.Logging.Level.Info, "[DraleLio Router connection] DraleLio Router ready.");
                    }
                } while (!serverConnection.IsDralelioRouterReady
                         && IsRunning
                         && mConnectionTypeAuditStatus[ConnectionType.DralelioRouter]);
            }
            finally
            {
                // Writes through the field, so it also clears the entry in a dictionary that Stop
                // put in place during the audit.
                mConnectionTypeAuditStatus[ConnectionType.DralelioRouter] = false;
            }
        }

        #endregion
    }
}
