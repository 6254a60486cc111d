/*
 * Tears down the proxy's Cloudlink client setup and exposes each step's progress as flags that
 * callers read through GetCurrentStatus. RemoveClientAsync first tries to get a Cloudlink client
 * token from the stored id and secret. Only when that succeeds does it close contact center
 * queues, end cached interactions, wait for their transcripts to drain and delete notification
 * subscriptions. Connected or not, it then disconnects the server connection, purges devices,
 * blanks the stored client secret, clears alarms and tokens, and restarts the connection. The
 * Processing flag from ClientServiceBase keeps runs from overlapping, and the finally block sets
 * ProcessComplete and one of the two result messages.
 */
using CloudLinkProxy.Models;
using CloudLinkProxy.Services.CloudlinkServices.Admin;
using CloudLinkProxy.Services.CloudlinkServices.Auth;
using CloudLinkProxy.Services.CloudlinkServices.Notify;
using CloudLinkProxy.Services.CloudlinkServices.Presence;
using CloudLinkProxy.Services.Common;
using CloudLinkProxy.Services.ContactCenterServices.DralelioAuth;
using CloudLinkProxy.Services.ContactCenterServices.DralelioRouter;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Ninject;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http.Headers;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;

namespace CloudLinkProxy.Services.ProxyServices
{
    /// <summary>
    /// Adds its own services to those resolved by ClientServiceBase. Its public flags are plain
    /// auto-properties that are read and written without a lock.
    /// </summary>
    public class ClientRemovalService : ClientServiceBase, IClientRemovalService
    {
        //ProxyServices
        private readonly IAlarmManagerService mAlarmManagerService;
        private readonly ITokenService mTokenService;
        private readonly IDeviceManagerService mDeviceManagerService;
        private readonly ISubscriptionService mSubscriptionService;
        private readonly ICachedInteractionService mCachedInteractionService;

        //CloudLinkServices
        private readonly ICloudlinkNotificationsService mCloudlinkNotificationsService;


        //ContactCenterServices
        private readonly IPresenceAuditorService mPresenceAuditorService;
        private readonly IChatService mChatService;
        private readonly IInteractionDeletionService mInteractionDeletionService;
        private readonly ISubscriptionAuditorService mSubscriptionAuditorService;


        /// <summary>
        /// Set only when a client token is obtained. It is reset at the start of each run, so a
        /// later run without stored credentials does not keep the value from an earlier run.
        /// </summary>
        private bool mConnectedToCloudlink = false;

        /// <summary>
        /// The base constructor runs first and resolves the shared services, then each dependency
        /// below is taken from the Ninject kernel once.
        /// </summary>
        public ClientRemovalService(IKernel kernel) : base(kernel)
        {
            //ProxyServices
            mAlarmManagerService = kernel.Get<IAlarmManagerService>();
            mTokenService = kernel.Get<ITokenService>();
            mDeviceManagerService = kernel.Get<IDeviceManagerService>();
            mSubscriptionService = kernel.Get<ISubscriptionService>();
            mCachedInteractionService = kernel.Get<ICachedInteractionService>();

            //CloudLinkServices
            mCloudlinkNotificationsService = kernel.Get<ICloudlinkNotificationsService>();

            //ContactCenterServices
            mPresenceAuditorService = kernel.Get<IPresenceAuditorService>();
            mChatService = kernel.Get<IChatService>();
            mInteractionDeletionService = kernel.Get<IInteractionDeletionService>();
            mSubscriptionAuditorService = kernel.Get<ISubscriptionAuditorService>();
        }
        /// <summary>
        /// Each progress flag is set to true right after its step finishes, and ResetFields clears
        /// them all when a run starts. A status read during a run therefore shows how far the
        /// current run has got.
        /// </summary>
        public bool QueuesClosed { get; set; }
        public bool ServicesStopped { get; set; }
        public bool ChatsEnded { get; set; }
        public bool SubscriptionsDeleted { get; set; }
        public bool ClientSecretDeleted { get; set; }
        public bool AlarmsStopped { get; set; }
        public bool ProcessComplete { get; set; }
        /// <summary>
        /// Only the catch block sets ProcessFailed, and the finally block reads it to choose
        /// between SuccessMessage and ErrorMessage.
        /// </summary>
        public bool ProcessFailed { get; set; }
        public string ErrorMessage { get; set; }
        public string SuccessMessage { get; set; }

        /// <summary>
        /// Copies the flags into a new ClientRemovalStatus. Each property is read separately while
        /// a run may still be changing them, so a status taken mid-run can mix values from before
        /// and after one step.
        /// </summary>
        public ClientRemovalStatus GetCurrentStatus()
        {
            return new ClientRemovalStatus
            {
                QueuesClosed = QueuesClosed,
                ServicesStopped = ServicesStopped,
                ChatsEnded = ChatsEnded,
                SubscriptionsDeleted = SubscriptionsDeleted,
                ClientSecretDeleted = ClientSecretDeleted,
                AlarmsStopped = AlarmsStopped,
                ProcessComplete = ProcessComplete,
                ProcessFailed = ProcessFailed,
                ErrorMessage = ErrorMessage,
                SuccessMessage = SuccessMessage,
            };
        }

        /// <summary>
        /// The username is used only for logging. Exceptions are not rethrown: a failure in any
        /// step is caught, sets ProcessFailed and skips all later steps.
        /// </summary>
        public async Task RemoveClientAsync(string username)
        {
            // A second call made while a removal is running returns at once without doing
            // anything. The check and the set are made under one lock, so only one call can pass.
            bool startRun = false;
            lock (processLock)
            {
                if (!Processing)
                {
                    Processing = true;
                    startRun = true;
                }
            }
            if (startRun)
            {
                // Measures the whole run for the final elapsed-time log line.
                Stopwatch sw = new Stopwatch();
                try
                {
                    Processing = true;
                    // Clears the earlier run's flags and messages before any step, so
                    // GetCurrentStatus does not report the earlier run's completion as the current
                    // one.
                    ResetFields();

                    Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Info, "Starting Cloudlink Proxy Client Removal Process");
                    Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Info, "Process initiated by DraleLio User {0}", username);
                   

                    sw.Start();

                    var applicationSettings = mApplicationSettingsService.GetSettings();
                    mConnectedToCloudlink = false;
                    // A token is requested only when both the id and the secret are non-empty. If
                    // either is missing, the Cloudlink steps are skipped without a network call.
                    if (!String.IsNullOrEmpty(applicationSettings.CloudlinkClientId) && !String.IsNullOrEmpty(applicationSettings.CloudlinkClientSecret))
                    {
                        var token = await mCloudlinkAuthorizationService.GetClientToken(applicationSettings.CloudlinkClientId, applicationSettings.CloudlinkClientSecret);
                        // A null token counts as not connected. An exception from GetClientToken
                        // goes to the catch block instead and fails the whole run.
                        mConnectedToCloudlink = token != null;
                    }
                    if (mConnectedToCloudlink)
                    {              
                        Logger.Log(this, Level.Info, "Closing Contact Center Queues");
                        // Stopping the presence auditor is the step reported as QueuesClosed.
                        await mPresenceAuditorService.Stop();
                        QueuesClosed = true;

                        Logger.Log(this, Level.Info, "Ending Interactions");
                        // The ids are read once here, so interactions cached after this point are
                        // not ended by this run.
                        List<Guid> interactionIds = mCachedInteractionService.GetInteractionIds();
                        if (interactionIds.Count > 0)
                        {
                            // Each interaction gets its own task, which purges its cached
                            // transcript, adds a system-unavailable message and terminates it with
                            // InvalidDestination. The three calls for one interaction run in
                            // order, while different interactions run concurrently.
                            var endInteractionTasks = interactionIds.Select(async interactionId => {
                                Logger.Log(this, Level.Verbose, $"InteractionId {interactionId} is ended because Cloudlink is no longer configured. Terminating it now.");
                                await mCachedInteractionService.PurgeChatTranscript(interactionId);
                                await mChatService.AddSystemUnavailableSystemMessage(interactionId);
                                await mChatService.TerminateInteraction(interactionId, TerminationReason.InvalidDestination);
                            });
                            // If any interaction's task throws, awaiting WhenAll rethrows the
                            // exception and the run fails.
                            await Task.WhenAll(endInteractionTasks);
                            Logger.Log(this, Level.Verbose, "All interactions were ended, waiting 2 seconds so transcripts can be sent to the Dralelio router (and interactions can be terminated by the DraleLio router) before we stop the Transcript Distribution service.");

                            // Waits at least 2 seconds, then keeps checking every 2 seconds until
                            // the transcript distribution queue is empty. For example, if the
                            // queue empties after 5 seconds, the checks at 2 and 4 seconds find it
                            // non-empty and the check at 6 seconds ends the loop. The loop has no
                            // time limit.
                            do
                            {
                                await Task.Delay(TimeSpan.FromSeconds(2));
                                if (mCachedInteractionService.TranscriptDistributionRequests.IsEmpty == false)
                                {
                                    Logger.Log(this, Level.Verbose, "Waiting 2 more seconds so transcripts can be sent to the Dralelio router.");
                                }
                            } while (mCachedInteractionService.TranscriptDistributionRequests.IsEmpty == false);
                            Logger.Log(this, Level.Verbose, "Transcripts were sent to the Dralelio router, waiting 2 seconds so conversations can be deleted from the cloud.");

                            // DrainQueue runs only when there were interactions to end, but the
                            // deletion service is stopped in both cases.
                            await mInteractionDeletionService.DrainQueue();
                        }
                        await mInteractionDeletionService.Stop();

                        ChatsEnded = true;

                        Logger.Log(this, Level.Info, "Deleting subscriptions.");

                        // ToList takes a fixed copy of the subscriptions before the Cloudlink
                        // deletions start. Each subscription is then deleted in its own concurrent
                        // task.
                        var subscriptions = mSubscriptionService.GetSubscriptions().ToList();
                        var deleteSubscriptionTasks = subscriptions.Select(async subscription => {
                            await mCloudlinkNotificationsService.DeleteSubscription(subscription.Subscription.SubscriptionId);
                        });
                        await Task.WhenAll(deleteSubscriptionTasks);
                        // The local subscription records are cleared only after every remote
                        // delete has succeeded. If one throws, WhenAll rethrows and this line is
                        // not reached.
                        mSubscriptionService.DeleteSubscriptions();

                        SubscriptionsDeleted = true;
                    }
                    else
                    {
                        Logger.Log(this, Level.Info, "The Cloudlink Proxy was unable to authenticate with Cloudlink.");
                        Logger.Log(this, Level.Info, "Skipping Closing Contact Center Queues.");
                        Logger.Log(this, Level.Info, "Skipping Ending Interactions.");
                        Logger.Log(this, Level.Info, "Skipping Deleting subscriptions.");
                    }
                    Logger.Log(this, Level.Info, "Stopping Services");
                    // The steps from here on run whether or not a Cloudlink token was obtained.
                    await mServerConnection.Disconnect();
                    ServicesStopped = true;

                    Logger.Log(this, Level.Info, "Purging Device Caches.");
                    mDeviceManagerService.DeleteDevices();


                    Logger.Log(this, Level.Info, "Deleting Cloudlink Client details from registry.");
                    // Saves a settings object whose only value set is an empty secret. The
                    // settings are then read back, and ClientSecretDeleted is set only if the
                    // stored secret is now exactly an empty string.
                    mApplicationSettingsService.SaveSettings(new ApplicationSettings { CloudlinkClientSecret = String.Empty });
                    applicationSettings = mApplicationSettingsService.GetSettings();
                    if (applicationSettings.CloudlinkClientSecret == String.Empty)
                    {
                        ClientSecretDeleted = true;
                    }


                    Logger.Log(this, Level.Info, "Clearing alarms.");
                    mAlarmManagerService.ClearAlarms();

                    Logger.Log(this, Level.Info, "Deleting Tokens.");
                    mTokenService.DeleteTokens();

                    // The router's alarm monitor is updated only when multimedia features are
                    // enabled, but AlarmsStopped is set in either case.
                    if (mDralelioAuthService.IsMultimediaFeaturesEnabled())
                    {
                        Logger.Log(this, Level.Info, "Stopping Alarm Monitoring.");
                        await mDralelioRouterService.UpdateAlarmMonitor(false);
                    }

                    AlarmsStopped = true;

                    // The server connection is restarted only after the secret, devices, alarms
                    // and tokens have been cleared. Disconnecting notifications is the last step.
                    await mServerConnection.Restart();

                    await NotificationsUtility.Disconnect();
                }
                catch (Exception ex)
                {
                    ProcessFailed = true;
                    Logger.Log(this, Level.Error, $"An error occurred during the Client Removal Process.");
                    Logger.Log(this, ex);
                }
                finally
                {
                    // Runs after success and after failure, so every run that gets this far
                    // produces exactly one result message.
                    sw.Stop();
                    if (!ProcessFailed)
                    {
                        var builder = new StringBuilder("The Client Removal process completed successfully.");
                        // The skipped-steps note is added whenever no token was obtained, which
                        // includes a run with no stored credentials.
                        if (!mConnectedToCloudlink)
                        {
                            // The messages use <br /> markup for line breaks, and AppendLine adds
                            // a newline after each part as well.
                            builder.AppendLine("<br />We were unable to connect to Cloudlink so some processes have been skipped.");
                        }
                        builder.AppendLine("<br />Please close the window to return to YourSite Explorer.");

                        SuccessMessage = builder.ToString();
                    }
                    else
                    {
                        ErrorMessage = "An error occurred during the Client Removal process. <br />Please review the Cloudlink Proxy logs on your DraleLio enterprise server for further details.";
                    }
                    // Releasing Processing lets a later call start a new run. ProcessComplete
                    // stays true until that run's ResetFields clears it.
                    Processing = false;
                    ProcessComplete = true;
                    Logger.Log(this, Level.Info, $"Cloudlink Proxy Client Removed. Total elapsed time {sw.Elapsed}.");

                }
            }
        }
        /// <summary>
        /// Sets every flag to false and both messages to empty strings rather than null.
        /// </summary>
        private void ResetFields()
        {
            QueuesClosed = false;
            ServicesStopped = false;
            ChatsEnded = false;
            SubscriptionsDeleted = false;
            ClientSecretDeleted = false;
            AlarmsStopped = false;
            ProcessComplete = false;
            ProcessFailed = false;
            ErrorMessage = String.Empty;
            SuccessMessage = String.Empty;
        }
    }
}
