/*
 * Tracks readiness flags that other code sets through public setters, and starts and stops the
 * proxy's services in order. StartServices first starts or audits the connection service. Only
 * when Cloudlink is configured, authenticated and connected does it start the core services, plus
 * the multimedia services when that feature is enabled. Each started service is recorded in
 * mLocalServices, so StopServices can stop them by StopPriority and then empty the list.
 * Disconnect, Restart and Dispose all go through StopServices, and the mConnecting flag makes a
 * second ConnectAsync return early while one is in progress.
 */
using CloudLinkProxy.Models;
using CloudLinkProxy.Services;
using CloudLinkProxy.Services.ContactCenterServices.DralelioAuth;
using CloudLinkProxy.Services.ProxyServices;
using Ninject;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using CloudLinkProxy.Services.CloudlinkServices.Notify;

namespace CloudLinkProxy.Services.Common
{
    public class ServerConnection : IServerConnection, IDisposable
    {
        private readonly IKernel mKernel;
        private static readonly TimeSpan mRealTimeDelay = TimeSpan.FromSeconds(5);
        private Timer mPulseTimer;
        private readonly DateTimeOffset mStartTime;
        private DateTimeOffset mLastUpdate;
        private bool mConnecting;
        private readonly List<IService> mLocalServices;
        private readonly IApplicationSettingsService mApplicationSettingsService;
        private readonly IDralelioAuthService dralelioAuthService;

        /// <summary>
        /// GetTickCount64 returns milliseconds since the machine started, so ServerUpTime is
        /// machine uptime. Process uptime is ApplicationUpTime, measured from mStartTime.
        /// </summary>
        [DllImport("kernel32")]
        private static extern UInt64 GetTickCount64();

        /// <summary>
        /// Router readiness is required only when multimedia features are on; for example, with
        /// multimedia off and the router not ready, IsReady can still be true.
        /// </summary>
        public bool IsReady => IsCloudlinkAuthenticated && IsCloudlinkConfigured && IsCloudlinkConnected &&
                               IsDralelioAuthenticated && IsDralelioConfigConnected && IsDralelioConfigConnected &&
                               IsRenvoVikConnected &&
                               (!IsMultimediaFeaturesEnabled || IsDralelioRouterReady);

        public bool IsDralelioAuthenticated { get; set; }

        public bool IsDralelioConfigConnected { get; set; }

        public bool IsRenvoVikConnected { get; set; }

        public bool IsDralelioRouterReady { get; set; }

        public bool IsCloudlinkConfigured { get; set; }

        public bool IsCloudlinkAuthenticated { get; set; }

        public bool IsCloudlinkConnected { get; set; }

        public bool IsCloudlinkAuthentication { get; set; }

        public bool IsMultimediaFeaturesEnabled { get; set; }

        public TimeSpan ServerUpTime => TimeSpan.FromMilliseconds(GetTickCount64());

        public DateTimeOffset ServerTime => DateTimeOffset.Now;

        public string CloudlinkAccount { get; set; }

        public ServerConnection(IKernel kernel)
        {
            mKernel = kernel;
            mStartTime = DateTimeOffset.Now;
            mConnecting = false;
            IsCloudlinkConnected = false;
            IsDralelioConfigConnected = false;
            mLocalServices = new List<IService>();
            mApplicationSettingsService = kernel.Get<IApplicationSettingsService>();
            dralelioAuthService = mKernel.Get<IDralelioAuthService>();
            // Read once at construction; later changes are seen only if something calls the
            // setter.
            IsMultimediaFeaturesEnabled = dralelioAuthService.IsMultimediaFeaturesEnabled();
        }

        /// <summary>
        /// Resetting mConnecting lets the next ConnectAsync run, and clearing the Cloudlink
        /// authentication flag means the core services stay stopped on the next start until that
        /// flag is set again.
        /// </summary>
        public async Task Disconnect()
        {
            if (mPulseTimer != null) mPulseTimer.Dispose();
            await StopServices();
            mConnecting = false;
            IsCloudlinkAuthenticated = false;
        }

        public async Task ConnectAsync(SynchronizationContext context, CancellationToken token)
        {
            // A call made while another is still starting services returns at once without waiting
            // for it to finish.
            if (mConnecting) return;

            mConnecting = true;            

            var sw = new System.Diagnostics.Stopwatch();
            sw.Start();

            await StartServices();

            sw.Stop();

            // StartServices catches its own exceptions, so this reset is reached even when a
            // service fails to start.
            mConnecting = false;
            Logger.Log(this, Level.INFO, "ServerConnection - {0}. Total startup time {1}.", IsReady ? "Ready" : "Not Ready", sw.Elapsed);
        }

        /// <summary>
        /// Goes through the same stop and start path but leaves mConnecting untouched.
        /// </summary>
        public async Task Restart()
        {
            await StopServices();
            await StartServices();
        }

        public ServerStatusModel GetCurrentStatus()
        {
            return new ServerStatusModel
            {
                ServerUpTime = ServerUpTime,
                ServerTime = ServerTime,
                IsCloudlinkAuthenticated = IsCloudlinkAuthenticated,
                IsCloudlinkConfigured = IsCloudlinkConfigured,
                IsCloudlinkConnected = IsCloudlinkConnected,
                IsDralelioAuthenticated = IsDralelioAuthenticated,
                IsDralelioConfigConnected = IsDralelioConfigConnected,
                IsRenvoVikConnected = IsRenvoVikConnected,
                IsDralelioRouterReady = IsDralelioRouterReady,
                IsCloudLinkAuthentication = IsCloudlinkAuthentication,
                IsMultimediaFeaturesEnabled = IsMultimediaFeaturesEnabled,
                IsReady = IsReady,
                ApplicationUpTime = DateTimeOffset.Now - mStartTime,
                CloudlinkAccount = this.CloudlinkAccount,
                CloudlinkCloud = mApplicationSettingsService.GetSettings().CloudlinkCloud
            };
        }

        public void Dispose()
        {
            Logger.Log(this, Level.DEBUG, "Disposing Server Connection.");
            if (mPulseTimer != null) mPulseTimer.Dispose();
            StopServices();
        }

        /// <summary>
        /// Returns the live list, not a copy, so changes made by the caller affect what
        /// StopServices stops.
        /// </summary>
        public List<IService> GetLocalServices()
        {
            return mLocalServices;
        }

        private async Task StartServices()
        {
            try
            {
                var connectionSvc = mKernel.Get<IConnectionService>();
                // Runs before the Cloudlink flag check, so any flag changes made during this step
                // count toward whether core services start.
                if (connectionSvc.IsRunning)
                {
                    await connectionSvc.AuditConnections();
                }
                else
                {
                    await StartService(connectionSvc);
                }

                // All three flags are required; otherwise only the connection service is running
                // after this call.
                if (IsCloudlinkConfigured && IsCloudlinkAuthenticated && IsCloudlinkConnected)
                {
                    var configurationSvc = mKernel.Get<IConfigurationService>();
                    await StartService(configurationSvc);

                    var syncSvc = mKernel.Get<ISyncService>();
                    await StartService(syncSvc);

                    var presenceAuditor = mKernel.Get<IPresenceAuditorService>();
                    await StartService(presenceAuditor);

                    // These services start only when multimedia features are enabled, matching the
                    // router condition in IsReady.
                    if(IsMultimediaFeaturesEnabled)
                    {
                        var chatSvc = mKernel.Get<IChatService>();
                        await StartService(chatSvc);

                        var subscriptionAuditor = mKernel.Get<ISubscriptionAuditorService>();
                        await StartService(subscriptionAuditor);

                        var transcriptDistributor = mKernel.Get<ITranscriptDistributionService>();
                        await StartService(transcriptDistributor);

                        var ephemeralChatTranscriptPurgeMgmt = mKernel.Get<IEphemeralChatTranscriptPurgeService>();
                        await StartService(ephemeralChatTranscriptPurgeMgmt);


                        var interactionDistributor = mKernel.Get<IInteractionDistributionService>();
                        await StartService(interactionDistributor);

                        var interactionAuditor = mKernel.Get<IInteractionAuditorService>();
                        await StartService(interactionAuditor);

                        var interactionDeletionSvc = mKernel.Get<IInteractionDeletionService>();
                        await StartService(interactionDeletionSvc);
                    }
                }
                else
                {
                    //not connected to cloudlink yet
                    var configEx = !IsCloudlinkConfigured ? "configured" : (!IsCloudlinkAuthenticated ? "authenticated" : "connected");
                    // The message names the first missing step in the order configured,
                    // authenticated, connected; for example, configured but not authenticated logs
                    // "authenticated".
                    Logger.Log(this, Level.DEBUG, "Cloudlink has not yet been {0}. Core Services will not be started.", configEx);
                }
            }
            catch (Exception ex)
            {
                // An exception ends the start sequence, and the services started before it stay
                // recorded in mLocalServices.
                Logger.Log(this, Level.ERROR, "An Error occurred starting core services");
                Logger.Log(this, ex);
            }
        }

        private async Task StartService(IService svc)
        {
            Logger.Log(this, Level.INFO, "Starting {0}.", svc.Name);
            await svc.Start();
            // Start is still called on a service that is already listed; the Contains check only
            // keeps the list free of duplicates across restarts.
            if (!mLocalServices.Contains(svc))
            {
                mLocalServices.Add(svc);
            }
        }

        private async Task StopServices()
        {            

            // Services stop in ascending StopPriority; OrderBy is stable, so services with equal
            // priority stop in the order they were started. ToList takes a snapshot before the
            // loop.
            var svcsToStop = mLocalServices.OrderBy(svc => svc.StopPriority).ToList();

            foreach (var svc in svcsToStop)
            {
                await svc.Stop();
            }
            // If any Stop throws, the exception reaches the caller and both this Clear and the
            // notification disconnect are skipped.
            mLocalServices.Clear();

            // The notification connection is closed only after every recorded service has stopped.
            await NotificationsUtility.Disconnect();            
        }
    }
}
