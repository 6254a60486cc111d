/*
 * Takes new mail from one polling connection per configured mail server, stores each message as a
 * searchable conversation record with a file on disk, marks it processed on its server, and asks
 * the routing service over HTTP to ring it. LoadInitialConnections and MonitorConnections keep the
 * connection set in step with configuration through AddMailServer, RemoveMailServer and
 * CreateConnection, with each connection keyed by its server ID. OnNewItemHandler runs each
 * message on a background task in a fixed order: media server lookup, SaveNewMediaItem, bounce
 * handling, MarkAsProcessed, then PostRingingRequest. ShouldPollConnections throttles downloading
 * on the count of active emails through two shared flags, and AuditConnections raises an alarm for
 * connections whose last successful pulse is too old.
 */
namespace Storage.EmailService
{
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.Notifications;
    using jaltaRen.Framework.Common.BaseServices;
    using jaltaRen.Framework.Common.Collections;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.MCC.Server.Common;
    using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
    using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
    using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
    using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
    using jaltaRen.MCC.Server.Common.Models;
    using MassTransit;
    using Elderix.Routing.Common.Routing;
    using jaltaRen.Monitoring.Client.Alarms;
    using Newtonsoft.Json;
    using Rebex.Mime;
    using Elderix.Routing.Common;
    using jaltaRen.Storage.Common.Models;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Reactive.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;
    using System.Collections.Specialized;
    using System.Net;

    /// <summary>
    /// Primary server for interacting with mail servers.
    /// </summary>
    public class EmailService : PollingService<NewMailMessage, SMTPServer>, IEmailService
    {
        private const string PostRingingRequestUri = "api/v1/routing";
        private readonly IStore mStore;
        private readonly IConfigProvider mConfigProvider;
        private readonly IAlarmProvider mAlarmProvider;
        private readonly ISearch mSearch;
        private readonly IMessageIndexController mMessageIndexController;
        private readonly HttpClient mHttpClient;
        /// <summary>
        /// Last throttling decision returned by ShouldPollConnections. It starts true, so polling
        /// is allowed before the first count finishes. A completed count above
        /// MaxNumberOfActiveEmails sets it false, and one at or below sets it true.
        /// </summary>
        private bool mContinueEmailDownload = true;
        /// <summary>
        /// Lets only one active-email count run at a time. ShouldPollConnections clears it before
        /// starting CountAsync, and the continuation sets it back on both the error and the success
        /// path.
        /// </summary>
        private bool mIsPreviousPollingCheckComplete = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="EmailService"/> class.
        /// </summary>
        /// <param name="serviceConfiguration">The service configuration.</param>
        /// <param name="alarmProvider">The alarm provider.</param>
        /// <param name="store">The store.</param>
        /// <param name="configProvider">The configuration provider.</param>
        /// <param name="serviceBus">The service bus.</param>
        /// <param name="entityEntityCache">Entity Cache.</param>
        /// <param name="search">ISearch.</param>
        /// <param name="messageIndexController">IndexController.</param>
        public EmailService(IEmailServiceConfiguration serviceConfiguration, IAlarmProvider alarmProvider, IStore store, IConfigProvider configProvider, IServiceBus serviceBus, IObservableEntityCache entityEntityCache, ISearch search, IMessageIndexController messageIndexController)
            : base(serviceConfiguration)
        {
            this.mConfigProvider = configProvider;
            this.mStore = store;
            this.ServiceBus = serviceBus;
            this.mAlarmProvider = alarmProvider;
            this.mSearch = search;
            this.mMessageIndexController = messageIndexController;

            // One client lives for the whole service and is shared by every PostRingingRequest
            // call; only its base address is set here.
            this.mHttpClient = new HttpClient();

            Enterprise enterprise = entityEntityCache.GetDevice<Enterprise>(e => e != null);
            string ip = enterprise?.ServerIPAddress ?? "localhost";

            this.mHttpClient.BaseAddress = new Uri($"http://{ip}:5029");
        }

        /// <summary>
        /// Gets or sets the audit interval.
        /// </summary>
        /// <value>The audit interval.</value>
        protected override TimeSpan AuditInterval => Storage.Properties.Settings.Default.EmailService_AuditInterval;

        /// <summary>
        /// Gets the service bus.
        /// </summary>
        /// <value>The service bus.</value>
        public IServiceBus ServiceBus { get; private set; }

        /// <summary>
        /// Gets the configuration of the email service.
        /// </summary>
        /// <value>The email service configuration.</value>
        public IEmailServiceConfiguration EmailServiceConfiguration => (IEmailServiceConfiguration)this.ServiceConfiguration;

        /// <summary>
        /// Informs the email service that a message with an ID has been routed by a client.
        /// </summary>
        /// <remarks>
        /// This is used by some non disconnected connections with the service to check this ID after routing
        /// to determine if an email sent from the service has been replied to immediately. If it has, the new
        /// email will be routed to the agent to speed up email service.
        /// </remarks>
        /// <param name="globalId">The global Id of the message.</param>
        /// <returns>Returns true if the message has arrived.</returns>
        public bool MessageRouted(string globalId)
        {
            // Nothing needs to be done with this at this time.
            return true;
        }

        #region Overriden Methods

        /// <summary>
        /// Creates a mail connection.
        /// </summary>
        /// <remarks>
        /// The connection will be initialized and the polling wouldl be established
        /// for the mail server.
        /// </remarks>
        /// <param name="smtpServer">The SMTP server.</param>
        /// <returns>The connection that was created; may be null</returns>
        protected override IPollingConnection<NewMailMessage> CreateConnection(SMTPServer smtpServer)
        {
            // Stays null when smtpServer is null or a connection constructor throws; AddMailServer
            // treats null as a failed add and only logs it.
            IPollingConnection<NewMailMessage> connection = null;

            // Exceptions from the connection constructors are logged and swallowed, so one bad
            // server configuration does not stop the others from being added.
            try
            {
                if (smtpServer != null)
                {

                    // The incoming protocol picks one of four connection types. All of them get
                    // the same configuration, alarm provider, server ID, TLS flag and incoming
                    // folder, plus the fixed folder names "Processed" and "Failed".
                    if(smtpServer.IncommingServerProtocol == IncommingMailServerProtocol.EWS)
                    {
                        connection = new EmailEWSConnection(
                        this.EmailServiceConfiguration,
                        this.mAlarmProvider,
                        smtpServer.ID,
                        smtpServer.IncommingServerName,
                        smtpServer.IncommingPort,
                        smtpServer.IncommingUsername,
                        smtpServer.IncommingPassword,
                        smtpServer,
                        this.mConfigProvider,
                        smtpServer.IncommingEnableTLS,
                        smtpServer.IncommingFolder,
                        "Processed",
                        "Failed");
                    }
                    else if(smtpServer.IncommingServerProtocol == IncommingMailServerProtocol.Microsoft_OAuth)
                    {
                        // The OAuth variants pass OAuthServer and OAuthUsername where the other
                        // types pass IncommingServerName and IncommingUsername; the password still
                        // comes from IncommingPassword.
                        connection = new EmailMicrosoftOAuthConnection(
                        this.EmailServiceConfiguration,
                        this.mAlarmProvider,
                        smtpServer.ID,
                        smtpServer.OAuthServer,
                        smtpServer.IncommingPort,
                        smtpServer.OAuthUsername,
                        smtpServer.IncommingPassword,
                        smtpServer,
                        this.mConfigProvider,
                        smtpServer.IncommingEnableTLS,
                        smtpServer.IncommingFolder,
                        "Processed",
                        "Failed");
                    }
                    else if(smtpServer.IncommingServerProtocol == IncommingMailServerProtocol.Gmail_OAuth)
                    {
                        connection = new GmailOAuth.EmailGmailOAuthConnection(
                        this.EmailServiceConfiguration,
                        this.mAlarmProvider,
                        smtpServer.ID,
                        smtpServer.OAuthServer,
                        smtpServer.IncommingPort,
                        smtpServer.OAuthUsername,
                        smtpServer.IncommingPassword,
                        smtpServer,
                        this.mConfigProvider,
                        smtpServer.IncommingEnableTLS,
                        smtpServer.IncommingFolder,
                        "Processed",
                        "Failed");
                    }else 
                    {
                        // Any protocol value other than EWS, Microsoft_OAuth or Gmail_OAuth gets
                        // the plain EmailConnection.
                        connection = new EmailConnection(
                        this.EmailServiceConfiguration,
                        this.mAlarmProvider,
                        smtpServer.ID,
                        smtpServer.IncommingServerName,
                        smtpServer.IncommingPort,
                        smtpServer.IncommingUsername,
                        smtpServer.IncommingPassword,
                        smtpServer,
                        this.mConfigProvider,
                        smtpServer.IncommingEnableTLS,
                        smtpServer.IncommingFolder,
                        "Processed",
                        "Failed");
                    }
                }
                else
                {
                    Logger.Log(this, Level.Warning, "SMTPServer was null. Can't add a connection!");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }

            return connection;
        }

        /// <summary>
        /// Finds the first email media server whose ActiveMailServers list holds the message's SMTP
        /// server ID in string form and copies that server's ID into MediaServerId. When none
        /// matches, it logs, leaves MediaServerId as it was and returns false. OnNewItemHandler
        /// calls it before SaveNewMediaItem, because both that method and PostRingingRequest look
        /// up the media server by this ID.
        /// </summary>
        public static bool SetMediaServerId(INewMail newItem, IConfigProvider configProvider)
        {
            bool success = false;
            MediaServerBase mediaProvider = configProvider.EmailMediaServers.Query(mediaServers =>
                mediaServers.Cast<EmailMediaServer>().FirstOrDefault(e => e.ActiveMailServers.Contains(newItem.SmtpServerId.ToString())));
            if (mediaProvider == null)
            {
                Logger.Log(Level.Warning, "There was no EmailMediaProvider associated to the SMTP Server with ID: ({0}). Cannot run a workflow.", newItem.SmtpServerId);
            }
            else
            {
                newItem.MediaServerId = mediaProvider.ID;
                success = true;
            }

            return success;
        }


        #region ProcessMonitoring

        /// <summary>
        /// Monitors the mail servers for needed changes.
        /// </summary>
        /// <remarks>
        /// This will add and remove mail server connections in response to
        /// mail server configurations.
        /// </remarks>
        protected override void MonitorConnections()
        {
            // The same collection observable feeds both the add and the remove subscriptions;
            // property edits come through a separate child-property observable below.
            IObservable<NotifyCollectionChangedEventArgs<SMTPServer>> observable = this.mConfigProvider.EmailMediaServerSmtpServers.AsCollectionObservable();

            // Monitor the server config for new servers.
            observable
                .Where(args => args.Action == NotifyCollectionChangedAction.Add)
                .SelectMany(args => args.NewItems)
                .Subscribe(this.AddMailServer);

            // Monitor the server config for removed servers.
            observable
                .Where(args => args.Action == NotifyCollectionChangedAction.Remove)
                .SelectMany(args => args.OldItems)
                .Subscribe(this.RemoveMailServer);

            // Monitor the server config for changed servers.
            this.mConfigProvider.EmailMediaServerSmtpServers
                .AsChildPropertyObservable()
                .Where(
                args =>
                    args.PropertyName == SMTPServer.Properties.IncommingServerName.Name ||
                    args.PropertyName == SMTPServer.Properties.IncommingPort.Name ||
					args.PropertyName == SMTPServer.Properties.IncommingFolder.Name ||
                    args.PropertyName == SMTPServer.Properties.IncommingUsername.Name ||
                    args.PropertyName == SMTPServer.Properties.IncommingPassword.Name ||
                    args.PropertyName == SMTPServer.Properties.IncommingEnableTLS.Name ||
                    args.PropertyName == SMTPServer.Properties.OutgoingServerName.Name ||
                    args.PropertyName == SMTPServer.Properties.Port.Name ||
                    args.PropertyName == SMTPServer.Properties.EnableRebexTestIncomingConnectionLogs.Name ||
                    args.PropertyName == SMTPServer.Properties.EnableRebexTestOutgoingConnectionLogs.Name ||
					args.PropertyName == SMTPServer.Properties.OAuthServer.Name ||
					args.PropertyName == SMTPServer.Properties.OAuthClientId.Name ||
					args.PropertyName == SMTPServer.Properties.OAuthClientSecret.Name ||
					args.PropertyName == SMTPServer.Properties.OAuthTenantId.Name ||
					args.PropertyName == SMTPServer.Properties.OAuthUsername.Name
                    )
                .Select(smtp => smtp.ChildElement)
                .Buffer(this.EmailServiceConfiguration.SmtpServerChangesBufferLength)
                .Where(buffer => buffer.Any())
                .Subscribe(
                    serverList =>
                    {
                        // Changes in one buffer are grouped by server ID, so a server edited
                        // several times within a buffer is rebuilt only once, from the last
                        // instance reported for it.
                        foreach (var servers in serverList.GroupBy(s => s.ID))
                        {
                            SMTPServer server = servers.Last();
                            Logger.Log(
                                this,
                                Level.Verbose,
                                "Detected config change to mail server with ID: [{0}] Reloading connection data...",
                                server.ID);

                            // Removal comes first so that the connection built from the new
                            // settings is the one left under this ID. RemoveMailServer also posts
                            // the not-polling alarm with false for the old connection.
                            this.RemoveMailServer(server);
                            this.AddMailServer(server);

                            Logger.Log(
                                this,
                                Level.Verbose,
                                "Completed reloading connection data for changed mail server with ID: [{0}]",
                                server.ID);
                        }
                    });
        }

        /// <summary>
        /// Audits the mail servers for failures.
        /// </summary>
        /// <remarks>
        /// This will log and apply alarms in response to email connection issues.
        /// </remarks>
        protected override void AuditConnections()
        {
            // Threshold is twice the main timer interval, but never below
            // EmailService_MinimumPollingTimeout. For example, a 30 second interval gives 60
            // seconds; if the minimum setting is larger, the minimum is used instead.
            TimeSpan threshold = TimeSpan.FromTicks(this.ServiceConfiguration.MainTimerInterval.Ticks * 2);
            if (threshold < Storage.Properties.Settings.Default.EmailService_MinimumPollingTimeout)
            {
                threshold = Storage.Properties.Settings.Default.EmailService_MinimumPollingTimeout;
            }

            StringBuilder badEmailConnectionInfo = new StringBuilder();
            bool anyBadConnections = false;
            // A connection counts as broken once the current time is past its last successful
            // pulse plus the threshold.
            foreach (var brokenConnection in this.Connections.Where(connection => DateTimeOffset.Now > (connection.GetLastSuccessfulPulseTime() + threshold)))
            {
                anyBadConnections = true;
                badEmailConnectionInfo.AppendLine(brokenConnection.ToString());

                Logger.Log(this, Level.Warning, "ALM0122 - The Storage Service is not polling emails from Mail Server [{0}] or the polling process is taking a long time to complete.", brokenConnection);
            }

            // Posted on every audit. The active flag is anyBadConnections, so a round with no late
            // connections sends false with empty text; otherwise the text has one line per late
            // connection.
            AsyncAlarmClient.PostGeneralAlarm(AlarmIdentifiers.StorageServiceNotPolling, string.Empty, anyBadConnections, badEmailConnectionInfo.ToString());
        }
        #endregion // ProcessMonitoring

        /// <summary>
        /// Loads the initial connections.
        /// </summary>
        protected override void LoadInitialConnections()
        {
            // ToList() makes a separate list, so ForEach runs over a snapshot of the configured
            // servers while AddMailServer changes the connection set.
            this.mConfigProvider.EmailMediaServerSmtpServers.ToSafeList().ToList().ForEach(this.AddMailServer);
        }

        /// <summary>
        /// Called when [new item handler].
        /// </summary>
        /// <param name="newItem">The new item.</param>
        protected override void OnNewItemHandler(NewMailMessage newItem)
        {
            // Both guards are needed because the background task and both catch blocks read
            // newItem.MailItem.
            if (newItem == null)
            {
                Logger.Log(this, Level.Error, "OnNewItemHandler: NewMailMessage is null, cannot continue...");
                return;
            }

            if (newItem.MailItem == null)
            {
                Logger.Log(this, Level.Error, "OnNewItemHandler: NewMailMessage.MailItem is null, cannot continue...");
                return;
            }

            try
            {
                // The work runs on a task that is never awaited, so the handler returns at once
                // and messages may finish in any order. The outer catch only covers starting the
                // task; failures inside the task are caught by the inner catch.
                Logger.Log(this, Level.Information, "Spawning background thread to process message ID {0}...", newItem.MailItem.MessageId);
                Task.Run(
                    () =>
                    {
                        // Inside the task the steps must keep this order: MediaServerId is set
                        // before saving, the record is saved before bounce tagging and marking,
                        // and marking happens before ringing.
                        try
                        {
                            // gets the email connection that this message arrived on
                            IEmailConnection connection = this.GetEmailConnection(newItem);

                            // Must run before SaveNewMediaItem, which reads MediaServerId to find
                            // the site and the case and ticket prefixes. When no media server
                            // matches, the message is left unmarked and untouched.
                            if (!SetMediaServerId(newItem, this.mConfigProvider))
                            {
                                Logger.Log(this, Level.Error, "Could not find an associated media provider, cannot continue. (message ID {0})", newItem.MailItem.MessageId);
                                return;
                            }

                            // On a failed save the message is not marked processed. The connection
                            // gets StopPulse set and the pending-list entry added during the save
                            // is removed.
                            if (!this.SaveNewMediaItem(newItem))
                            {
                                Logger.Log(this, Level.Error, "Error storing the message in the SearchStorage repository. (message ID{0})", newItem.MailItem.MessageId);
                                if (connection != null)
                                {
                                    connection.StopPulse = true;
                                }

                                this.RemoveFromPendingList(newItem);
                                return;
                            }

                            Logger.Log(this, Level.Information, "Successfully sent message ID {0} to the SearchStorage repository (as conversation ID {1})", newItem.MailItem.MessageId, newItem.MailItem.ConversationId);

                            // Built before bounce handling so the unprocessed branch below can
                            // delete the record that SaveNewMediaItem just stored.
                            var messageConversation = new MessageConversation(newItem.MailItem.ConversationId, this.mMessageIndexController, this.mConfigProvider);

                            // Reads the raw MailStream again, rewinding it first, after
                            // SaveNewMediaItem has already read it.
                            bool isBounceEmail = this.IsBounceEmail(newItem);

                            // set junk flag to true in case of bounce email based on the config setting
                            if (isBounceEmail)
                            {
                                // A bounce whose subject matches the filter file goes to the Junk
                                // folder. Any other bounce is tagged FailedRoute and linked to its
                                // original conversation where one can be found.
                                if (this.ShouldJunkBouncedEmail(newItem))
                                {
                                    this.UpdateConvPropertyWithJunk(newItem);
                                }
                                else
                                {
                                    this.UpdateConvPropertyWithFailedRoute(newItem);
                                }

                                Logger.Log(this, Level.Warning, $"Bounce email detected with conversation ID: {newItem.MailItem.ConversationId}");
                            }

                            // MCC-1163 - prevent duplicate emails
                            bool processed = this.MarkAsProcessed(newItem);
                            // Bounces are still marked processed so they are not downloaded again,
                            // but they never get a ringing request.
                            if (processed && !isBounceEmail)
                            {
                                // let everybody know that we're processsed! And tell the Routing Service ECS that we want it ringing!
                                this.PostRingingRequest(newItem);
                                Logger.Log(this, Level.Verbose, "Published Ringing event for conversation ID {0}", newItem.MailItem.ConversationId);
                            }
                            else if (!processed)
                            {
                                Logger.Log(this, Level.Warning, "We were unable to mark the email as processed for conversation ID {0}! Deleting it now so we don't end up with duplicate emails in the system...", newItem.MailItem.ConversationId);
                                // The mail stays unprocessed on the server and would be downloaded
                                // and saved again, so the stored conversation is deleted here to
                                // avoid two records for the same message.
                                messageConversation.Delete();

                                // Disconnect could get the whole connection in a bad state, further investigation is necessary to determine why this would happen.
                                if (connection != null)
                                {
                                    connection.Disconnect();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // The conversation ID is added to the message only when
                            // SaveNewMediaItem got far enough to assign one.
                            Logger.Log(this, Level.Error, "OnNewMailHandler: Failed to process message ID {0}{1}", newItem.MailItem.MessageId, string.IsNullOrEmpty(newItem.MailItem.ConversationId) ? string.Empty : string.Format(" (conversation ID {0})", newItem.MailItem.ConversationId));
                            Logger.Log(this, ex);
                        }
                    });
            }
            catch (Exception ex)
            {
                // Prefers the conversation ID, but falls back to the message ID because the
                // conversation ID is assigned only later, inside the task.
                string id = !string.IsNullOrEmpty(newItem.MailItem.ConversationId) ? newItem.MailItem.ConversationId : newItem.MailItem.MessageId;
                Logger.Log(this, Level.Error, "OnNewMailHandler: Failed to process new mail message. ({0})", id);
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Determines whether [should poll connections].
        /// </summary>
        /// <returns><c>true</c> if polling should occur.</returns>
        protected override bool ShouldPollConnections()
        {
            // With no email media servers configured, polling is refused and no count is started.
            if (!this.mConfigProvider.EmailMediaServers.Query(q => q.Any()))
            {
                return false;
            }

            // A count is still running, so the last decision is reused rather than starting a
            // second query.
            if (!this.mIsPreviousPollingCheckComplete)
            {
                return this.mContinueEmailDownload;
            }

            // Cleared before the asynchronous count starts; the continuation sets it back whether
            // the count failed or succeeded.
            this.mIsPreviousPollingCheckComplete = false;

            // Counts email records whose folder is Handled, Active or Suspended. SaveNewMediaItem
            // files every new email as Handled, so each saved email adds to this count.
            this.mSearch.CountAsync(
                $"{PropertyName.MediaType}:{MediaType.Email};{PropertyName.Folder}:{FolderNames.Handled} OR {FolderNames.Active} OR {FolderNames.Suspended}")
                .ContinueWith(
                task =>
                {
                    // On a failed count the flag is left unchanged, so the previous decision keeps
                    // applying.
                    if (task.Exception != null)
                    {
                        string continueDownloadEmailMessage = this.mContinueEmailDownload ? "We will continue to download emails if any are present..." : "Email downloading was previously stopped because there were too many active emails already in the system.  We will continue to block the downloading until further notice...";
                        Logger.Log(this, Level.Warning, "An error was encountered when searching for active emails in the system... " + continueDownloadEmailMessage);
                    }
                    else
                    {
                        var numberOfActiveEmails = task.Result;

                        // The comparison is strict. With a maximum of 500, a count of 501 stops
                        // downloading and a count of exactly 500 allows it.
                        if (numberOfActiveEmails > this.EmailServiceConfiguration.MaxNumberOfActiveEmails)
                        {
                            if (this.mContinueEmailDownload)
                            {
                                Logger.Log(
                                    this,
                                    Level.Warning,
                                    "Too many active emails in the system ({0} or more). Downloading emails from server will stop on the next polling cycle and will only resume when the number of active emails falls below {1}",
                                    numberOfActiveEmails,
                                    this.EmailServiceConfiguration.MaxNumberOfActiveEmails);
                            }
                            else
                            {
                                Logger.Log(
                                    this,
                                    Level.Warning,
                                    "Email downloading was previously stopped because there were too many active emails already in the system. There are still too many active emails in the system ({0} or more). Downloading emails from server will remain stopped and will only resume when the number of active emails falls below {1}",
                                    numberOfActiveEmails,
                                    this.EmailServiceConfiguration.MaxNumberOfActiveEmails);
                            }

                            // Takes effect on a later call; the call that started this count has
                            // already returned the old value.
                            this.mContinueEmailDownload = false;
                        }
                        else
                        {
                            if (!this.mContinueEmailDownload)
                            {
                                Logger.Log(
                                    this,
                                    Level.Verbose,
                                    "The number of active emails in the system is {0}, which is now below {1}, so downloading emails from mail server(s) has resumed!",
                                    numberOfActiveEmails,
                                    this.EmailServiceConfiguration.MaxNumberOfActiveEmails);
                            }
                            else
                            {
                                Logger.Log(
                                    this,
                                    Level.Information,
                                    "The number of active emails in the system is {0}, which is below {1}, so downloading emails from mail server(s) is allowed.",
                                    numberOfActiveEmails,
                                    this.EmailServiceConfiguration.MaxNumberOfActiveEmails);
                            }

                            this.mContinueEmailDownload = true;
                        }
                    }

                    this.mIsPreviousPollingCheckComplete = true;
                });

            // Returns the value before the new count finishes. If the first check finds 1000
            // emails over a limit of 500, it still returns true, and only calls made after the
            // continuation runs return false.
            return this.mContinueEmailDownload;
        }
        #endregion  // Overriden Methods

        #region Implemented Methods

        /// <summary>
        /// Builds a RingingRequestModel from the saved mail item and POSTs it as JSON to the
        /// routing API without waiting for the reply. It needs the ConversationId and CaseId that
        /// SaveNewMediaItem wrote back and the MediaServerId set by SetMediaServerId. It throws
        /// when the media server cannot be found; OnNewItemHandler's task catch logs that, after
        /// the message was already saved and marked processed.
        /// </summary>
        public void PostRingingRequest(NewMailMessage newMailMessage)
        {
            var request = new RingingRequestModel
            {
                MediaType = MediaType.Email.ToString(),
                ConversationId = newMailMessage.MailItem.ConversationId,
                From = CommonHelper.GetListAsString(newMailMessage.MailItem.FromAddresses),
                To = CommonHelper.GetListAsString(newMailMessage.MailItem.ToAddresses),
                Subject = newMailMessage.MailItem.Subject,
                CaseId = newMailMessage.MailItem.CaseId,
                IsContinuingCase = newMailMessage.MailItem.IsContinuingCase
            };

            // The request is flagged for queue routing only when the message carries a non-empty
            // LastQueueId.
            if (newMailMessage.LastQueueId != null && newMailMessage.LastQueueId != Guid.Empty)
            {
                request.ForQueueRoute = true;
                request.QueueId = newMailMessage.LastQueueId;
            }

            // Always looks up an email media server, whatever the message's own MediaType is.
            MCCMediaServer mediaServer = this.GetMccMediaServer(MediaType.Email, newMailMessage.MediaServerId);
            if (mediaServer == null)
            {
                string msg = $"Could not find EmailMediaServer for conversation ID {request.ConversationId}! Media Server Id was [{newMailMessage.MediaServerId}]. Cannot process email.";
                Logger.Log(this, Level.Error, msg);

                // Thrown rather than returned, so the caller's catch logs the failure; no request
                // is sent.
                throw new Exception(msg);
            }

            request.SiteId = mediaServer.SiteRefId;

            // Placeholder values sent with the request. <<Name>> is the FromList text with the
            // From address removed, then trimmed and stripped of its outer parentheses. For
            // example, if the list text is "ADDR (NAME)" and From is "ADDR", the steps give
            // "(NAME)" and then "NAME". <<Body>> is always sent empty.
            Dictionary<string, string> variableData = new Dictionary<string, string>
            {
                {"<<Email>>", request.From},
                {"<<SiteId>>", request.SiteId.ToString() },
                {
                    "<<Name>>", CommonHelper
                        .GetListAsString(newMailMessage.MailItem.FromList)
                        .Replace(request.From, "")
                        .Trim()
                        .TrimStart('(')
                        .TrimEnd(')')
                },
                {"<<Body>>", string.Empty},
                {"<<CC>>", CommonHelper.GetListAsString(newMailMessage.MailItem.CcAddresses) },
                {"<<BCC>>", CommonHelper.GetListAsString(newMailMessage.MailItem.BccAddresses) },
                {"<<AttachmentCount>>", newMailMessage.MailItem.AttachmentCount.ToString() },
                {"<<AttachmentNames>>", CommonHelper.GetListAsString(newMailMessage.MailItem.AttachmentNames) },
                {"<<Priority>>", newMailMessage.MailItem.Priority.ToString() },
                {"<<MailServerId>>", newMailMessage.SmtpServerId.ToString() },
                {"<<TicketIdPrefix>>", mediaServer.TicketNumberPrefix },
                {"<<CaseIdPrefix>>", mediaServer.CaseNumberPrefix }
            };

            if (newMailMessage.PreferredAgent != null)
            {
                // Added only when a preferred agent is present. SaveNewMediaItem calls
                // mStore.SetPreferredAgent only for messages that continue an existing case.
                variableData.Add("<<PreferredAgent>>", newMailMessage.PreferredAgent.ToString());
            }

            // The dictionary is copied into a list of key/value pairs, which is the form the
            // model's VariableData takes.
            request.VariableData = new List<KeyValuePair<string, string>>(variableData);

            var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

            // The POST is not awaited and is never retried; a failure only reaches the log, after
            // the message has already been marked processed.
            this.mHttpClient
                .PostAsync(PostRingingRequestUri, content)
                .ContinueWith((responseTask) =>
                {
                    // Result is read only when the task neither faulted nor was cancelled, since
                    // reading Result on a faulted task would rethrow its exception.
                    if (responseTask.IsCanceled || responseTask.IsFaulted)
                    {
                        if(responseTask.Exception != null)
                        {
                            Logger.Log(this, Level.Error, "PostRingingRequest task is cancelled or faulted: exception {0}", responseTask.Exception);
                        }
                        else
                        {
                            Logger.Log(this, Level.Error, "PostRingingRequest PostAsync failed for unknown reason");
                        }
                    }
                    else if (!responseTask.Result.IsSuccessStatusCode)
                    {
                        Logger.Log(this, Level.Error, "PostRingingRequest with requestUri {0} and content {1} failed with status code {2}", PostRingingRequestUri, responseTask.Result.Content, responseTask.Result.StatusCode);
                    }
                });
        }

        /// <summary>
        /// Builds the server description used in log lines. The incoming port is left out for
        /// Microsoft_OAuth servers, and the SMTP port appears only for SMTP outgoing. For example,
        /// a Microsoft_OAuth server with SMTP outgoing shows the SMTP Port and the Client ID but no
        /// Incomming Port.
        /// </summary>
        private string SMTPServerInfoString(SMTPServer smtpServer)
        {
            if (smtpServer != null)
            {
                return $"mail server: Name [{smtpServer.Name}] Incomming Protocol [{Enum.GetName(typeof(IncommingMailServerProtocol), smtpServer.IncommingServerProtocol)}] Outgoing Protocol [{Enum.GetName(typeof(OutgoingMailServerProtocol), smtpServer.OutgoingServerProtocol)}]{(smtpServer.IncommingServerProtocol != IncommingMailServerProtocol.Microsoft_OAuth ? $" Incomming Port [{smtpServer.IncommingPort}] " : "")}{(smtpServer.OutgoingServerProtocol == OutgoingMailServerProtocol.SMTP ? $" SMTP Port [{smtpServer.Port}] " : "")}{(smtpServer.IncommingServerProtocol == IncommingMailServerProtocol.Microsoft_OAuth ? $" Client ID [{smtpServer.OAuthClientId}]" : "")}";
            }
            else
            {
                return "Null Mail server!";
            }
        }

        /// <summary>
        /// Adds the mail server.
        /// </summary>
        /// <param name="smtpServer">The SMTP server.</param>
        private void AddMailServer(SMTPServer smtpServer)
        {
            // A null connection, whether from a null server or a constructor that threw, only
            // produces a warning and nothing is added.
            IPollingConnection<NewMailMessage> connection = this.CreateConnection(smtpServer);
            if (connection != null)
            {
                this.AddConnection(connection);

                Logger.Log(this, Level.Verbose, $"Added mail server connection for {this.SMTPServerInfoString(smtpServer)}");
            }
            else
            {
                Logger.Log(this, Level.Warning, $"Failed to add mail server connection for {this.SMTPServerInfoString(smtpServer)}");
            }
        }

        /// <summary>
        /// Removes the mail server.
        /// </summary>
        /// <param name="smtpServer">The SMTP server.</param>
        private void RemoveMailServer(SMTPServer smtpServer)
        {
            // Connections are matched on Id, which is the SMTP server ID passed to the connection
            // constructor in CreateConnection.
            var currentConnection = this.Connections.FirstOrDefault(c => c.Id == smtpServer.ID);
            if (currentConnection != null)
            {
                // Posts the not-polling alarm with false for this connection, so a removed server
                // does not keep reporting as not polling.
                AsyncAlarmClient.PostGeneralAlarm(
                    AlarmIdentifiers.StorageServiceNotPolling,
                    currentConnection.ToString(),
                    false);
            }
            else
            {
                Logger.Log(this, Level.Warning, $"Removing a Mail Server that does not exist - {this.SMTPServerInfoString(smtpServer)}");
            }

            // Called whether or not a matching connection was found; the warning above is the only
            // extra effect when none was found.
            this.RemoveConnection(smtpServer.ID);

            Logger.Log(this, Level.Verbose, $"Removed mail server connection for {this.SMTPServerInfoString(smtpServer)}");
        }

        /// <summary>
        /// Creates the media object and sends it to the search index.
        /// </summary>
        /// <param name="newMailMessage">The new email to be added to the system.</param>
        internal bool SaveNewMediaItem(NewMailMessage newMailMessage)
        {
            try
            {
                // Missing media server is tolerated here: the site becomes Guid.Empty and both
                // prefixes stay empty.
                MCCMediaServer mediaProvider = this.GetMccMediaServer(newMailMessage.MediaType, newMailMessage.MediaServerId);
                Guid siteId = mediaProvider?.SiteRefId ?? Guid.Empty;

                // Generate the ticket number for this email if required.
                bool autoCaseTicketNumberGeneration = mediaProvider?.AutoCaseTicketNumberGeneration == false;

                // Both prefixes are empty unless autoCaseTicketNumberGeneration is true, so case
                // parsing and code replacement below work with empty prefixes in that case.
                string caseNumberPrefix = autoCaseTicketNumberGeneration ? mediaProvider.CaseNumberPrefix : string.Empty;
                string ticketNumberPrefix = autoCaseTicketNumberGeneration ? mediaProvider.TicketNumberPrefix : string.Empty;

                // Generate the conversation Id for this email
                string conversationId = TicketHelper.GetUniqueCode(6);

                // Assigned before AddOrUpdatePendingList, which receives the MailItem now carrying
                // this ID, and before any failure path, so later logs can name it.
                newMailMessage.MailItem.ConversationId = conversationId;

                var connection = this.GetEmailConnection(newMailMessage);
                if (connection != null)
                {
                    // This pending-list entry is what RemoveFromPendingList takes out again when
                    // OnNewItemHandler sees this method return false.
                    connection.AddOrUpdatePendingList(newMailMessage.MailItem);
                }

                Logger.Log(this, Level.Information, "Saving {0} ...", conversationId);

                // Rewound because the stream may already have been read; IsBounceEmail and
                // ShouldJunkBouncedEmail rewind it again before their own reads.
                newMailMessage.MailStream.Position = 0;
                IEmail email = new RebexEmail(this.mConfigProvider, this.mMessageIndexController);
                email.Load(newMailMessage.MailStream, conversationId);

                if (Storage.Properties.Settings.Default.EmailService_PopulateBccWithDeliveredTo)
                {
                    // The cast holds because email was created as a RebexEmail just above.
                    this.PopulateBccWithDeliveredTo((RebexEmail)email, newMailMessage.MailItem, conversationId);
                }

                // An existing case number in the subject makes this a continuing case. If none is
                // found, a new code is made and IsContinuingCase is set false.
                string caseId = TicketHelper.ParseCaseNumber(caseNumberPrefix, email.Subject);
                bool newCaseIdCreated = false;
                if (string.IsNullOrEmpty(caseId))
                {
                    caseId = TicketHelper.GetUniqueCode(6);
                    newCaseIdCreated = true;
                }

                newMailMessage.IsContinuingCase = !newCaseIdCreated;

                // Always computed, but written back to the email only when
                // autoCaseTicketNumberGeneration is true.
                string subject = TicketHelper.ReplaceCaseAndTicketCodes(email.Subject, caseNumberPrefix, caseId, ticketNumberPrefix, conversationId);

                if (autoCaseTicketNumberGeneration)
                {
                    email.Subject = subject;
                }

                DateTime currentDateTime = DateTime.UtcNow;

                DateTime receivedDate;
                // An unparsable or missing ReceivedDate falls back to the current UTC time.
                if (!DateTime.TryParse(email.ReceivedDate, out receivedDate))
                {
                    receivedDate = currentDateTime;
                }

                // Instantiate the conversation and create a filename for this email based on the Id of the media provider and the receipt date
                MessageConversation messageConversation = new MessageConversation(conversationId, this.mMessageIndexController, this.mConfigProvider);
                // The file path is built from the site and the current UTC time, not from
                // receivedDate.
                string dataPath = messageConversation.GetFilePath(siteId, currentDateTime, string.Empty);

                // Save the email to this file location
                email.Save(dataPath);
                Logger.Log(this, Level.Verbose, "Email saved at {0}", dataPath);

                messageConversation.UpdateEmailProperties(email, receivedDate);

                // Apply the ID of the email to the conversation ID.
                messageConversation.UpdateProperty(PropertyName.Ticket, caseId);
                messageConversation.UpdateProperty(PropertyName.ConversationId, conversationId);
                messageConversation.UpdateProperty(PropertyName.SmtpId, newMailMessage.SmtpServerId.ToString());
                // A new conversation starts with one message and the Handled folder, which makes
                // it count toward ShouldPollConnections' active-email total.
                messageConversation.UpdateProperty(PropertyName.NumMessages, "1");

                messageConversation.UpdateProperty(PropertyName.Folder, FolderNames.Handled.ToString());
                messageConversation.UpdateProperty(PropertyName.SourceFolder, siteId.ToString());

                // DateModified comes from the last write time of the saved file, converted to the
                // Elasticsearch date format.
                if (!string.IsNullOrEmpty(dataPath))
                {
                    string lastModified = File.GetLastWriteTime(dataPath).ToElasticsearchDateFormat();
                    messageConversation.UpdateProperty(PropertyName.DateModified, lastModified);
                }

                try
                {
                    // delayedCommit is false, so a CommitFailureException means the record was
                    // indexed but did not become searchable in the configured time.
                    messageConversation.Insert(email.MailMessage, delayedCommit: false);
                }
                catch (CommitFailureException)
                {
                    Logger.Log(this, Level.Error, $"Record {conversationId} was indexed but could not be searched in the configured amount of time. It will be deleted from the index and the msg file will be deleted from disk. That email will eventually be downloaded and processed again.");
                    // Per the logged message, Delete removes both the index record and the saved
                    // file. Returning false makes OnNewItemHandler leave the mail unmarked on the
                    // server.
                    messageConversation.Delete();
                    return false;
                }
                catch
                {
                    Logger.Log(this, Level.Error, $"Failed to index record {conversationId}. The msg file will be deleted from disk. That email will eventually be downloaded and processed again.");
                    messageConversation.Delete();
                    return false;
                }

                // Clients need a separate way to update attachment content after email is inserted
                messageConversation.UpdateAttachmentsContentAsync(email.MailMessage, default(DateTime?));

                // Written back so PostRingingRequest sends the final case ID and the subject with
                // any codes replaced.
                newMailMessage.MailItem.CaseId = caseId;
                newMailMessage.MailItem.Subject = email.Subject;

                if (!newCaseIdCreated)
                {
                    // Only a continuing case can have a preferred agent from earlier handling, so
                    // new cases skip this lookup.
                    this.mStore.SetPreferredAgent(newMailMessage, caseId);
                }

                return true;
            }
            catch (Exception exception)
            {
                Logger.Log(this, exception);
                // Any exception, including one from loading or saving the file, becomes false for
                // OnNewItemHandler to handle.
                return false;
            }
        }

        /// <summary>
        /// Supports only Email and OpenMedia media types; any other type, no match, or an exception
        /// during the lookup gives null.
        /// </summary>
        private MCCMediaServer GetMccMediaServer(MediaType mediaType, Guid mediaServerId)
        {
            try
            {
                switch (mediaType)
                {
                    case MediaType.Email:
                        return this.mConfigProvider.EmailMediaServers
                            .Query(mediaServers =>
                                mediaServers.Cast<MCCMediaServer>().FirstOrDefault(e => e.ID == mediaServerId));
                    case MediaType.OpenMedia:
                        return this.mConfigProvider.OpenMediaMediaServers
                            .Query(mediaServers =>
                                mediaServers.Cast<MCCMediaServer>().FirstOrDefault(e => e.ID == mediaServerId));
                    default:
                        break;
                }
            }
            catch (Exception exception)
            {
                Logger.Log(this, exception);
            }

            return null;
        }

        /// <summary>
        /// Undoes the AddOrUpdatePendingList made in SaveNewMediaItem. If the connection is gone,
        /// it only logs a warning.
        /// </summary>
        private void RemoveFromPendingList(NewMailMessage newMailMessage)
        {
            // Remove the message from the pending list
            IEmailConnection connection = this.GetEmailConnection(newMailMessage);
            if (connection == null)
            {
                Logger.Log(this, Level.Warning, "The email connection this mail arrived on (EmailMediaServerID: {0}) does not exist anymore! ({1}).", newMailMessage.MediaServerId, newMailMessage.MailItem.ConversationId);
                return;
            }

            if (!connection.RemoveFromPendingList(newMailMessage.MailItem))
            {
                Logger.Log(this, Level.Warning, "Failed to remove message from pending list ({0}).", newMailMessage.MailItem.ConversationId);
            }
        }

        /// <summary>
        /// Finds the conversation that a bounce refers to. It looks for "[&lt;case prefix&gt;:
        /// &lt;case&gt;, &lt;ticket prefix&gt;: &lt;ticket&gt;]" in the body, then in each
        /// attachment name both as-is and URL-decoded, and finally in the subject using the case
        /// only. For example, with prefixes CASE and TKT, a body containing "[CASE: AB12, TKT:
        /// CD34]" gives case AB12 and ticket CD34. Returns null when the
        /// ShowFailedBouncedEmailToAgents setting is off.
        /// </summary>
        private SearchResultsItem GetOriginalEmailForBouncedEmail(NewMailMessage bouncedItem)
        {
            if (!Storage.Properties.Settings.Default.ShowFailedBouncedEmailToAgents)
            {
                return null;
            }

            string caseIdPrefix, ticketIdPrefix;
            this.mConfigProvider.GetSubjectPrefixes(bouncedItem.MediaType, bouncedItem.SmtpServerId, out caseIdPrefix, out ticketIdPrefix);
            var subjectRegex = new Regex($@"\[{caseIdPrefix}: (?<Case>[0-9A-Za-z]*), {ticketIdPrefix}: (?<Ticket>[0-9A-Za-z]*)\]");
            var subjectMatch = subjectRegex.Match(bouncedItem.MailItem.Body);

            // A failed match yields empty group values rather than null, so the emptiness checks
            // below cover the no-match case.
            var caseId = subjectMatch.Groups["Case"].Value;
            var ticketId = subjectMatch.Groups["Ticket"].Value;

            if (caseId.IsNullOrEmpty() || ticketId.IsNullOrEmpty())
            {
                foreach (var attachment in bouncedItem.MailItem.AttachmentNames)
                {
                    var attachmentMatch = subjectRegex.Match(attachment);
                    caseId = attachmentMatch.Groups["Case"].Value;
                    ticketId = attachmentMatch.Groups["Ticket"].Value;

                    if (!caseId.IsNullOrEmpty() && !ticketId.IsNullOrEmpty())
                    {
                        break;
                    }

                    // Decoding lets names with escaped brackets and spaces, such as
                    // "%5BCASE%3A%20AB12...", match the pattern.
                    var encodedAttachment = System.Net.WebUtility.UrlDecode(attachment);
                    if (encodedAttachment == null) { continue; }

                    var encodedAttachmentMatch = subjectRegex.Match(encodedAttachment);
                    caseId = encodedAttachmentMatch.Groups["Case"].Value;
                    ticketId = encodedAttachmentMatch.Groups["Ticket"].Value;

                    if (!caseId.IsNullOrEmpty() && !ticketId.IsNullOrEmpty())
                    {
                        break;
                    }
                }
            }

            // The subject is the last place checked, and only the case group is used from it.
            if (caseId.IsNullOrEmpty() || ticketId.IsNullOrEmpty())
            {
                // couldn't find case and ticket id from body, attachment and/or url encoded attachment. Trying to look at the subject
                caseId = subjectRegex.Match(bouncedItem.MailItem.Subject).Groups["Case"].Value;

                // Takes the most recently modified of up to 50 results for the case, skipping any
                // whose subject equals the bounce's subject.
                if (!caseId.IsNullOrEmpty())
                {
                    return this.mSearch
                        .SearchQuery($"{PropertyName.Ticket}:{caseId}", 0, 50)
                        .OrderByDescending(x => x.DateModified)
                        .FirstOrDefault(searchResultsItem => !searchResultsItem.Subject.Equals(bouncedItem.MailItem.Subject));
                }

                Logger.Log(this, Level.Warning, "Failed to find original case id and ticket id from bounced email. conversation ID: {0}. Hence can't update handling employee ID", bouncedItem.MailItem.ConversationId);
                return null;
            }

            // The search uses the case ID only, and picks the most recently modified result that
            // has an owner.
            return this.mSearch
                .SearchQuery($"{PropertyName.Ticket}:{caseId}", 0, 50)
                .OrderByDescending(x => x.DateModified)
                .FirstOrDefault(x => x.OwnerId != Guid.Empty);
        }

        /// <summary>
        /// Moves the bounce's conversation into the Junk folder; Update persists the changed
        /// property.
        /// </summary>
        private void UpdateConvPropertyWithJunk(NewMailMessage newItem)
        {
            var messageConversation = new MessageConversation(newItem.MailItem.ConversationId, this.mMessageIndexController, this.mConfigProvider);

            // Set FolderId property in MsgRecord to Junk
            messageConversation.UpdateProperty(PropertyName.Folder, FolderNames.Junk.ToString());
            messageConversation.Update();
            Logger.Log(this, Level.Warning, $"Bounce email detected with conversation ID: {newItem.MailItem.ConversationId}. Conversation property tagged as Junk");
        }

        /// <summary>
        /// Copies the case, the owner and the last queue from the original conversation when one is
        /// found. It always files the bounce as FailedRoute with reason NoAgentsSkilled.
        /// </summary>
        private void UpdateConvPropertyWithFailedRoute(NewMailMessage newItem)
        {
            var searchResultsItem = this.GetOriginalEmailForBouncedEmail(newItem);
            var messageConversation = new MessageConversation(newItem.MailItem.ConversationId, this.mMessageIndexController, this.mConfigProvider);
            if (searchResultsItem != null)
            {
                messageConversation.UpdateProperty(PropertyName.Ticket, searchResultsItem.CaseId);

                if (searchResultsItem.OwnerId != Guid.Empty)
                {
                    messageConversation.UpdateProperty(PropertyName.HandlingEmployeeId, searchResultsItem.OwnerId.ToString());
                }

                if (searchResultsItem.LastQueueId != Guid.Empty)
                {
                    messageConversation.UpdateProperty(PropertyName.LastQueueId, searchResultsItem.LastQueueId.ToString());
                    messageConversation.UpdateProperty(PropertyName.LastQueueName, searchResultsItem.LastQueueName);
                    messageConversation.UpdateProperty(PropertyName.LastQueueReporting, searchResultsItem.LastQueueReporting);
                }
            }

            messageConversation.UpdateProperty(PropertyName.Folder, FolderNames.FailedRoute.ToString());
            messageConversation.UpdateProperty(PropertyName.FailedRouteReason, FailedRouteReason.NoAgentsSkilled.ToString());
            messageConversation.Update();
            Logger.Log(this, Level.Warning, $"Bounce email detected with conversation ID: {newItem.MailItem.ConversationId}. Conversation property tagged as Failed Route");
        }

        /// <summary>
        /// Returns true only when JunkBouncedEmails is on and FilterEmailSubject.txt exists beside
        /// the executing assembly. The check is case-insensitive: a file line "Undeliverable"
        /// matches the subject "Undeliverable: Hello". A missing file means the bounce is not
        /// junked.
        /// </summary>
        private bool ShouldJunkBouncedEmail(NewMailMessage newItem)
        {
            bool junkBounceEmail = false;

            if (this.EmailServiceConfiguration.JunkBouncedEmails)
            {
                // Get default file path
                Uri fileLocation = new Uri(Assembly.GetExecutingAssembly().CodeBase);
                // CodeBase is a file URI, so LocalPath turns it into a file-system path before the
                // directory is taken.
                string fileLocationPath = Path.GetDirectoryName(fileLocation.LocalPath);

                if (fileLocationPath != null)
                {
                    string filterListFilePath = Path.Combine(fileLocationPath, "FilterEmailSubject.txt");

                    if (File.Exists(filterListFilePath))
                    {
                        newItem.MailStream.Position = 0;
                        string subject = new ComponentPro.Net.Mail.MailMessage(newItem.MailStream).Subject.ToLower();
                        var filterList = File.ReadAllLines(filterListFilePath).Select(s => s.ToLower()).ToList();

                        junkBounceEmail = filterList.Any(subject.Contains);
                    }
                }
            }

            return junkBounceEmail;
        }

        /// <summary>
        /// Mark this email as seen so we don't pick it up again
        /// </summary>
        /// <param name="newMailMessage">The email to be marked as seen.</param>
        private bool MarkAsProcessed(NewMailMessage newMailMessage)
        {
            // Returns true only when the connection still exists and reports the mark as
            // successful. OnNewItemHandler deletes the saved conversation when this returns false.
            var success = false;
            IEmailConnection connection = this.GetEmailConnection(newMailMessage);

            if (connection == null)
            {
                Logger.Log(this, Level.Warning, "The email connection this mail arrived on (EmailMediaServerID: {0}) does not exist anymore! ({1}).", newMailMessage.MediaServerId, newMailMessage.MailItem.ConversationId);
            }
            else if (!connection.MarkAsProcessed(newMailMessage.MailItem))
            {
                Logger.Log(this, Level.Warning, "Failed to mark message as processed on email server ({0}).", newMailMessage.MailItem.ConversationId);
            }
            else
            {
                success = true;
            }

            return success;
        }

        /// <summary>
        /// Returns the email connection associated with the provided mail message.
        /// </summary>
        /// <param name="mailMessage">The new mail message.</param>
        /// <returns>The email connection; may be null.</returns>
        private IEmailConnection GetEmailConnection(NewMailMessage mailMessage)
        {
            // Matches on the SMTP server ID. A connection that is not an IEmailConnection also
            // gives null through the as cast.
            return this.Connections.FirstOrDefault(e => e.Id == mailMessage.SmtpServerId) as IEmailConnection;
        }

        /// <summary>
        /// Returns the email connection associated with the provided id.
        /// </summary>
        /// <param name="id">The new mail message ID.</param>
        /// <returns>The email connection; may be null.</returns>
        public IEmailConnection GetEmailConnection(Guid id)
        {
            return this.Connections.FirstOrDefault(e => e.Id == id) as IEmailConnection;
        }

        /// <summary>
        /// Checks if an email message is a bounce email
        /// </summary>
        /// <param name="newItem">The NewMailMessage.</param>
        private bool IsBounceEmail(NewMailMessage newItem)
        {
            // Returns false when bounce detection is off or the message cannot be parsed, so such
            // mail is processed as normal.
            var bounceEmail = false;

            try
            {
                if (this.EmailServiceConfiguration.BounceDetectionEnabled)
                {
                    newItem.MailStream.Position = 0;
                    ComponentPro.Net.Mail.MailMessage mailMessage = new ComponentPro.Net.Mail.MailMessage(newItem.MailStream);

                    // Both headers are read from a fresh parse of the raw stream, not from
                    // MailItem.
                    string[] returnPathHeaders = mailMessage.Headers.GetAllHeaderValuesRaw("Return-Path");
                    string autoSubmittedHeader = mailMessage.Headers.GetRaw("Auto-Submitted");

                    // RFC 3834 defines this correctly
                    if (autoSubmittedHeader != null && autoSubmittedHeader.ToLower().Contains("auto-replied"))
                    {
                        bounceEmail = true;

                        Logger.Log(this, Level.Warning, "Auto Reply email detected from Auto-Submitted header {0}", autoSubmittedHeader);
                    }

                    // A single '<>' return path header indicates an auto-reply or a delivery failure.
                    // RFC 3834 says to NOT use the Return-Path header however. Keeping it in just in case
                    // there are still return path headers for auto-replies in the system. It shouldn't 
                    // cause any issues if the Auto-Submitted header parses correctly
                    else if (returnPathHeaders != null)
                    {
                        // Only a Return-Path value that is exactly "<>" counts; this branch is
                        // checked only when the Auto-Submitted test did not already match.
                        if (returnPathHeaders.Any(h => h.Equals("<>")))
                        {
                            bounceEmail = true;

                            Logger.Log(this, Level.Warning, "Auto Reply email detected from Return Path header {0}", returnPathHeaders);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Warning, "Failed to load email for bounce detection. We are letting the email through. The following error will give more information.");
                Logger.Log(this, ex);
            }

            return bounceEmail;
        }

        /// <summary>
        /// Adds DeliveredTo as a Bcc recipient when it is in none of To, Cc or Bcc. It updates the
        /// RebexEmail being saved as well as the mail item's BccAddresses and BccList, where the
        /// entry takes the "address (name)" form with an empty name.
        /// </summary>
        private void PopulateBccWithDeliveredTo(RebexEmail email, IMailItem mailItem, string conversationId)
        {
            if (mailItem != null && email.To.All(m => m.Key.ToLower() != mailItem.DeliveredTo) &&
                email.Cc.All(m => m.Key.ToLower() != mailItem.DeliveredTo) &&
                email.Bcc.All(m => m.Key.ToLower() != mailItem.DeliveredTo))
            {
                Logger.Log(
                    this,
                    Level.Verbose,
                    "[{0}] Populating the Bcc field with the DeliveredTo value [{1}] because this value was not in the To or Cc fields. This option (PopulateBccWithDeliveredTo) should ONLY be turned on if aliasing is not being used.",
                    conversationId,
                    mailItem.DeliveredTo);

                email.SetBcc(mailItem.DeliveredTo);
                mailItem.BccAddresses.Add(mailItem.DeliveredTo);
                mailItem.BccList.Add($"{mailItem.DeliveredTo} ()");
            }
        }
        #endregion  // Implemented Methods
    }
}
