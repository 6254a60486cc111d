/*
 * Polls one mailbox over EWS using the Rebex Ews client and an OAuth access token, and publishes
 * each new message as a NewMailMessage on the base class Subject. Pulse first checks whether the
 * connection is stale, then reads a page of inbox headers and skips any whose item id is already
 * in the pending dictionary. It downloads up to a per-pulse limit, records each message as pending
 * and publishes it. Consumers later call MarkAsProcessed or MarkAsFailed, which mark the item read
 * and move it, and a processed move also drops its pending entry. Server calls on the shared Ews
 * session are serialized by mImapConnectionLock, and a one-minute timer turns per-pulse counts
 * into statistics. Send opens a separate Ews session with the same token to send one message.
 */
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.BaseServices;
using jaltaRen.Framework.Common.Diagnostics;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.MCC;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Storage.Common.Helpers;
using jaltaRen.Storage.Common.Models;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Logging;
using Newtonsoft.Json;
using Rebex.Mail;
using Rebex.Mime.Headers;
using Rebex.Net;
using Rebex.Security.Certificates;
using Storage.Properties;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Timers;
using OAuthAzureException = jaltaRen.Configuration.BusinessObjects.Commands.EmailCommand.OAuthAzureException;

namespace Storage.EmailService
{
    /// <summary>
    /// Overrides Connect, Disconnect, Reconnect, Pulse, Dispose and GetLastSuccessfulPulseTime from
    /// PollingConnection, and publishes each downloaded message through the base class's Subject.
    /// </summary>
    public class EmailMicrosoftOAuthConnection : PollingConnection<NewMailMessage>, IDisposable, IEmailConnection
    {
        #region --- Private Variables ---

        /// <summary>
        /// The single EWS session used for polling, folder moves and the failed-folder audit; the
        /// calls that talk to the server are made under mImapConnectionLock. Send never uses it and
        /// builds its own session.
        /// </summary>
        private readonly Ews mMicrosoftOAuthConnection;

        private readonly IAlarmProvider mAlarmProvider;

        /// <summary>
        /// An empty name means the standard Inbox is polled; a non-empty name makes Connect find or
        /// create that folder under the root.
        /// </summary>
        private readonly string mInboxFolder;
        /// <summary>
        /// Starts as the well-known Inbox id and is replaced by Connect when mInboxFolder is set;
        /// GetMessageHeaderList reads from whatever id is stored here.
        /// </summary>
        private EwsFolderId mInboxEwsFolderId;

        private readonly string mProcessedFolder;

        private readonly string mFailedFolder;

        /// <summary>
        /// Disconnect resets this event and Pulse sets it when a pulse ends while not connected, so
        /// Disconnect can wait for a running pulse to finish.
        /// </summary>
        private readonly ManualResetEvent mResetEvent = new ManualResetEvent(false);

        /// <summary>
        /// Time of the last recycle, or of construction. DisconnectIfStaleIntervalExpired measures
        /// elapsed time from here, and Connect does not move it, so a reconnect does not restart
        /// the stale clock.
        /// </summary>
        private DateTime mConnectionTimeout = DateTime.Now;

        private readonly string mLoggingPrefix;

        /// <summary>
        /// Only half of the Connected property: it is set true as the last step of a successful
        /// Connect, and Connected also requires the live Ews session to report a connection.
        /// </summary>
        private bool mConnected;

        private readonly IConfigProvider mConfigProvider;

        private readonly bool mTlsEnabled;

        /// <summary>
        /// Supplies the OAuth server, timeouts, client id, secret and tenant; Connect, Send and
        /// RequestAccessToken dereference it.
        /// </summary>
        private SMTPServer mMailServer;

        /// <summary>
        /// A format pattern with two placeholders: {0} takes the tenant id and {1} takes the
        /// endpoint name, which RequestAccessToken fills with "token".
        /// </summary>
        private string mAzureEndPoint = "https://login.microsoftonline.com/{0}/oauth2/v2.0/{1}";

        /// <summary>
        /// Null until a token request succeeds. Connect and Send request a token only while this is
        /// null, and an unauthorized EwsException makes them request a fresh one.
        /// </summary>
        private string mAccessToken;

        /// <summary>
        /// Changed only by a pulse that read headers successfully, and not by Connect.
        /// </summary>
        private DateTimeOffset mLastSuccessfulPulseTime = DateTimeOffset.Now;

        /// <summary>
        /// DateTimeOffset is a multi-field struct, so this lock keeps a reader on another thread
        /// from seeing a half-written value.
        /// </summary>
        private readonly object mPulseTimeLock = new object();

        /// <summary>
        /// Volatile so that Disconnect, running on another thread, sees the value Pulse wrote.
        /// </summary>
        private volatile bool mPulseInProgress;

        private readonly object mImapConnectionLock = new object();

        /// <summary>
        /// Keys are EWS item ids of messages that have been published and not yet moved to
        /// Processed. Values are conversation ids: null when ProcessDownloadedMessage adds the
        /// entry, then filled in by AddOrUpdatePendingList. The count both widens the header page
        /// and is subtracted from the inbox total.
        /// </summary>
        private readonly ConcurrentDictionary<string, object> mPendingInboxItems = new ConcurrentDictionary<string, object>();

        private readonly System.Timers.Timer mTimer;

        /// <summary>
        /// One entry per ProcessMessageHeaders run, keyed by the time of the run, holding how many
        /// messages that run downloaded; PublishStatistics prunes entries older than 60 seconds.
        /// </summary>
        private readonly ConcurrentDictionary<DateTime, long> mEmailReceivedByTime = new ConcurrentDictionary<DateTime, long>();

        /// <summary>
        /// Starts as DateTime.MinValue, so the first pulse always takes the date-change branch in
        /// ProcessMessageHeaders.
        /// </summary>
        private DateTime mToday;

        private readonly CounterHelper<EmailServiceCounter> mEmailCounterHelper;
        #endregion

        #region --- Public Properties ---

        /// <summary>
        /// Reset to zero by the first pulse on a new date, then increased by each pulse's download
        /// count.
        /// </summary>
        public long MessagesReceivedToday { get; private set; }

        /// <summary>
        /// Recomputed on each timer tick as the sum of the per-pulse counts recorded in the last 60
        /// seconds.
        /// </summary>
        public long MessagesReceivedLastMinute { get; private set; }

        /// <summary>
        /// Only ever raised, to the largest last-minute value seen on any timer tick.
        /// </summary>
        public long MaxMessagesReceivedPerMinute { get; private set; }

        public override bool Connected
        {
            // Any exception from the Ews IsConnected check is logged and reported as not connected
            // instead of reaching the caller.
            get
            {
                var connected = false;
                try
                {
                    lock (mImapConnectionLock)
                    {
                        connected = mConnected && mMicrosoftOAuthConnection.IsConnected;
                    }
                }
                catch (Exception)
                {
                    Logger.Log(this, Level.Warning, "{0} Connection check threw an exception. Internet connection might be down.", mLoggingPrefix);
                }
                return connected;
            }
            // Sets only the flag, without taking the connection lock.
            set { mConnected = value; }
        }

        public IEmailServiceConfiguration EmailServiceConfiguration
        {
            get { return (IEmailServiceConfiguration)ServiceConfiguration; }
        }

        public string HostName
        {
            get { return Host; }
        }

        /// <summary>
        /// Exposes the time of the last recycle, which is the reference point for the stale check.
        /// </summary>
        public DateTime ConnectionTimeout
        {
            get { return mConnectionTimeout; }
        }

        #endregion

        #region --- Constructors ---

        /// <summary>
        /// Sets fields and builds the impersonating Ews session first, then creates the counters
        /// and the timer, and requests a token last. The timer is created here but only started by
        /// a successful Connect. RequestAccessToken logs its own errors except OAuthAzureException,
        /// which is caught here, so a token failure never stops construction.
        /// </summary>
        public EmailMicrosoftOAuthConnection(IEmailServiceConfiguration serviceConfiguration, IAlarmProvider alarmProvider, Guid id,
                                     string OAuthServer, int port, string OAuthUsername, string password, SMTPServer smtpServer, IConfigProvider configProvider,
                                     bool tlsEnabled, string inboxFolder = "", string processedFolder = "Processed", string failedFolder = "Failed")
        : base(serviceConfiguration, id, OAuthServer, port, OAuthUsername, password)
        {
            // Without an OAuth server on the mail server, the default endpoint pattern is kept.
            if (smtpServer != null && !string.IsNullOrEmpty(smtpServer.OAuthServer))
            {
                mAzureEndPoint = EmailGlobalSettings.GetOffice365AzureEndpointURLPatternFromMailServer(smtpServer.OAuthServer, smtpServer.ID);
            }

			mAlarmProvider = alarmProvider;
            mInboxFolder = inboxFolder;
            mProcessedFolder = processedFolder;
            mFailedFolder = failedFolder;
            mMicrosoftOAuthConnection = new Ews();
			// EWS requests are made as the mailbox of OAuthUsername.
			mMicrosoftOAuthConnection.Settings.Impersonation = new EwsImpersonation();
			mMicrosoftOAuthConnection.Settings.Impersonation.SmtpAddress = OAuthUsername; 
            mConfigProvider = configProvider;
            mTlsEnabled = tlsEnabled;
            mInboxEwsFolderId = EwsFolderId.Inbox;
            mMailServer = smtpServer;
            // Produces three colon-separated parts in square brackets: a fixed label, the server
            // and the user; every log line from this instance starts with it.
            mLoggingPrefix = string.Format("[{0}:{1}:{2}]", "Microsoft OAuth", OAuthServer, OAuthUsername);

            // Rebex protocol logging is switched on only when the mail server asks for it.
            if (mMailServer != null && mMailServer.EnableRebexTestOutgoingConnectionLogs)
            {
                var helper = new HelperCommon();
                mMicrosoftOAuthConnection.LogWriter = new RebexCustomLogger($"StorageService - Office365 OAuth Connection - {helper.CleanFileName(mMailServer.FromName)}", Rebex.LogLevel.Info);
            }
            mEmailCounterHelper = PerformanceHelper.CreateCounterHelper<EmailServiceCounter>(OAuthServer);

            // Fires every 60000 ms and repeats because AutoReset is true; each tick runs
            // PublishStatistics.
            mTimer = new System.Timers.Timer(TimeSpan.FromMinutes(1).TotalMilliseconds) { AutoReset = true };
            mTimer.Elapsed += PublishStatistics;
            try
                {
					RequestAccessToken();
				}
				catch (OAuthAzureException e)
				{
					Logger.Log(this, e);
				}
        }

        #endregion

        #region --- Public Methods ---

        public override string ToString()
        {
            return String.Format("{0}:{1} ({2})", Host, Port, Username);
        }

        public override bool Connect()
        {
            // The polling connection always uses implicit SSL.
            return Connect(SslMode.Implicit);
        }

        public override void Disconnect()
        {
            try
            {
                Logger.Log(this, Level.Warning, "{0} Attempting to disconnect from server...", mLoggingPrefix);
                // The event is reset before the flag is cleared, so a pulse that ends after this
                // point sets it and releases the wait below.
                mResetEvent.Reset();

				// Clearing the flag stops a running pulse early, because the TakeWhile on
				// Connected in ProcessMessageHeaders is checked before each message.
				Connected = false;
				
				// Waits only while a pulse is running, for at most 7 seconds, then disconnects
				// whether or not the pulse finished.
				if (mPulseInProgress && !mResetEvent.WaitOne(new TimeSpan(0, 0, 7)))
                {
                    Logger.Log(this, Level.Warning, "{0} Timeout waiting for connection to finish gracefully. Disconnecting anyway.", mLoggingPrefix);
                }

                lock (mImapConnectionLock)
                {
                    mMicrosoftOAuthConnection.Disconnect();
                }

                Logger.Log(this, Level.Warning, "{0} Successfully disconnected from server.", mLoggingPrefix);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }
            finally
            {
                // Runs even when disconnecting throws, so statistics stop for every disconnect
                // attempt.
                mTimer.Stop();
            }
        }

        public override void Reconnect()
        {
            Disconnect();
            Connect();
        }

        public override void Pulse()
        {
            // Cleared at the start of each pulse, so a stop request only affects the pulse during
            // which it was set.
            StopPulse = false;

            // May clear the flag, in which case Connected is false and this pulse skips the
            // mailbox entirely.
            DisconnectIfStaleIntervalExpired();

            if (Connected)
            {
                mPulseInProgress = true;

                EwsMessageCollection messageHeaderList;

                var retrieveHeadersResult = GetMessageHeaderList(out messageHeaderList);
				if (retrieveHeadersResult)
				{
					// The success time is recorded even if processing failed part way, because
					// ProcessMessageHeaders catches its own errors.
					ProcessMessageHeaders(messageHeaderList);

					Logger.Log(this, Level.Debug, "{0} Finished processing message headers and downloading messages.", mLoggingPrefix);

					lock (mPulseTimeLock)
					{
						mLastSuccessfulPulseTime = DateTimeOffset.Now;
					}
				}
				else
				{
					Logger.Log(this, Level.Warning, "{0} Since we failed to retrieve the headers, we're going to recycle the connection.", mLoggingPrefix);
					// Only clears the flag and restarts the stale clock; the Ews session itself is
					// left open here.
					RecycleConnection();
				}

				// Reads the raw flag, so a recycle earlier in this pulse skips the audit.
				if (mConnected)
                {
                    AuditFailedFolder();
                }

            }

            // Cleared before the event is set, so a Disconnect woken by the event sees no pulse in
            // progress.
            mPulseInProgress = false;
            if (!Connected)
            {
                //  something happened that indicates that we might have lost connection, so signal disconnect if waiting
                mResetEvent.Set();
            }
        }

        public override DateTimeOffset GetLastSuccessfulPulseTime()
        {
            lock (mPulseTimeLock)
            {
                return mLastSuccessfulPulseTime;
            }
        }

        /// <summary>
        /// Stops and disposes the timer before disposing the Ews session under the lock, so no
        /// statistics tick runs after the session is gone; any exception is logged and swallowed.
        /// </summary>
        public override void Dispose()
        {
            try
            {
                mTimer.Stop();
                mTimer.Dispose();
                lock (mImapConnectionLock)
                {
                    mMicrosoftOAuthConnection.Dispose();
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }
        }

        /// <summary>
        /// Searches the values, which are conversation ids, not the item-id keys, so each call
        /// scans every entry.
        /// </summary>
        public bool IsExistInPendingList(String searchItem)
        {
            return !mPendingInboxItems.IsEmpty && mPendingInboxItems.Values.Contains(searchItem);
        }

        /// <summary>
        /// Keyed by MailserverId and storing ConversationId; for a message this instance published,
        /// it replaces the null value added at download time.
        /// </summary>
        public bool AddOrUpdatePendingList(IMailItem mailItem)
        {
            if (Logger.ShouldLog(Level.Debug))
            {
                Logger.Log(this, Level.Debug, "{0} Adding to Pending list ({1})", mLoggingPrefix, mailItem.ConversationId);
            }
            // Returns false without touching the dictionary when the item has no server id.
            if (string.IsNullOrEmpty(mailItem.MailserverId))
            {
                Logger.Log(this, Level.Error, "{0}, Failed to add in PendingList as Key is null", mLoggingPrefix, mailItem.ConversationId);
                return false;
            }

            mPendingInboxItems.AddOrUpdate(mailItem.MailserverId, mailItem.ConversationId, (k, v) => mailItem.ConversationId);
            return true;
        }

        public bool RemoveFromPendingList(IMailItem mailItem)
        {
            Logger.Log(this, Level.Debug, "{0} Removing message ({1}) from Pending list.", mLoggingPrefix, mailItem.ConversationId);

            // Returns false when the dictionary is empty or the id is absent. ConcurrentDictionary
            // throws ArgumentNullException for a null key, but only when the dictionary is not
            // empty.
            return !mPendingInboxItems.IsEmpty && mPendingInboxItems.TryRemove(mailItem.MailserverId, out _);
        }

        /// <summary>
        /// Moving to Failed leaves any pending entry in place; only moves to the processed folder
        /// remove it.
        /// </summary>
        public bool MarkAsFailed(IMailItem mailItem)
        {
            Logger.Log(this, Level.Debug, "{0} Moving message ({1}) to failed folder.", mLoggingPrefix, mailItem.ConversationId);
            return MoveMailToFolder(mailItem, mFailedFolder);
        }

        public bool MarkAsProcessed(IMailItem mailItem)
        {
            Logger.Log(this, Level.Debug, "{0} Moving message ({1}) to processed folder.", mLoggingPrefix, mailItem.ConversationId);
            return MoveMailToFolder(mailItem, mProcessedFolder);
        }

        public bool MoveMailToFolder(IMailItem mailItem, string folder)
        {
            // Converts the stored server id string to an EwsItemId. A null conversation id becomes
            // empty, so the log lines fall back to the item id.
            return MoveMailToFolder((EwsItemId)mailItem.MailserverId, mailItem.ConversationId ?? string.Empty, folder);
        }

        /// <summary>
        /// Under the lock it finds the destination folder under the root by name, marks the item
        /// read, then moves it. Success clears the move alarm. An EwsException raises that alarm
        /// unless it is an unauthorized response, and any other exception always raises it. In
        /// every case the result is reported as a bool rather than thrown.
        /// </summary>
        public bool MoveMailToFolder(EwsItemId ewsItemId, string conversationId, string destinationFolder)
        {
            bool isFolderMovingSuccess = false;

            try
            {
                lock (mImapConnectionLock)
                {
                    EwsFolderInfo destinationfolder = null;

					//Find the destination folder that need to move
					destinationfolder = mMicrosoftOAuthConnection.FindFolder(EwsFolderId.Root, destinationFolder);

					//Before moving the mail to the destination folder we need to mark the mail as read
					var metadata = new EwsMessageMetadata { IsRead = true };
					// The read flag is set on the item itself, by its id, before it is moved.
					mMicrosoftOAuthConnection.UpdateItem(ewsItemId, metadata);
					mMicrosoftOAuthConnection.MoveItem(ewsItemId, destinationfolder.Id);
				}

				Logger.Log(this, Level.Debug, "{0} Successfully moved message ({1}) to {2} folder", mLoggingPrefix, string.IsNullOrEmpty(conversationId) ? ewsItemId.Value : conversationId, destinationFolder);
                mAlarmProvider.ClearAlarm(AlarmIdentifiers.UnableToMoveEmailsToProcesssedFolder, AlarmUtil.JoinClassifiers(Username, Host));
                // The assignment makes the returned value true.
                return isFolderMovingSuccess = true;
            }
            catch (EwsException ewsException)
            {
                Logger.Log(this, Level.Warning, "{4}, Failed to move message ({5}) to {6} folder. Status: {0}; Message: {1}; Exception: {2}", ewsException.Status, ewsException.Message, ewsException, mLoggingPrefix, string.IsNullOrEmpty(conversationId) ? ewsItemId.Value : conversationId, destinationFolder);
                // Unauthorized responses return false without raising the alarm.
                if (!EmailHelper.HttpStatusCodeIsUnauthorized(ewsException))
                {
                    this.ConversationLog(Level.Warning, conversationId, "EwsException - Raising UnableToMoveEmailsToProcesssedFolder alarm for [{0}]", AlarmUtil.JoinClassifiers(Username, Host));
                    mAlarmProvider.RaiseAlarm(AlarmIdentifiers.UnableToMoveEmailsToProcesssedFolder, AlarmUtil.JoinClassifiers(Username, Host), null);
                }
                return isFolderMovingSuccess;
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "{0}, Failed to move message ({1}) to {2} folder", mLoggingPrefix, string.IsNullOrEmpty(conversationId) ? ewsItemId.Value : conversationId, destinationFolder);
                Logger.Log(this, e);
                this.ConversationLog(Level.Warning, conversationId, "Raising UnableToMoveEmailsToProcesssedFolder alarm for [{0}]", AlarmUtil.JoinClassifiers(Username, Host));
                mAlarmProvider.RaiseAlarm(AlarmIdentifiers.UnableToMoveEmailsToProcesssedFolder, AlarmUtil.JoinClassifiers(Username, Host), null);
                return isFolderMovingSuccess;
            }
            finally
            {
                // Runs whether or not the move succeeded. A failed move to Processed still drops
                // the entry, so a later pulse can fetch and publish the message again while it is
                // still in the inbox.
                if (destinationFolder == mProcessedFolder && !mPendingInboxItems.IsEmpty && mPendingInboxItems.ContainsKey(ewsItemId.Value))
                {
                    object value;
                    mPendingInboxItems.TryRemove(ewsItemId.Value, out value);
                }
            }
        }

        /// <summary>
        /// Uses its own Ews session, impersonating the mail server's OAuth user and disposed by the
        /// using block. It connects over implicit SSL, logs in with the shared token, sends the
        /// message, then disconnects.
        /// </summary>
        public void Send(MailMessage mailMessage, String conversationId, Boolean disableRebexSmtpPipliningAndChunking = true)
        {
            Logger.Log(this, Level.Info, "{0}, Sending Email {1} using Microsoft OAuth... Server: {2}, SSL: {3}, SMTP Auth: {4} for User: {5}", mLoggingPrefix, conversationId, mMailServer.OAuthServer, mMailServer.EnableSSL, mMailServer.IsSMTPAutheticationRequired, mMailServer.OAuthUsername);
            using (var smtp = new Ews())
            {
                smtp.Settings.Impersonation = new EwsImpersonation();
                smtp.Settings.Impersonation.SmtpAddress = mMailServer.OAuthUsername;
				var certVerifier = new PfVerifier();
                smtp.Settings.SslServerCertificateVerifier = certVerifier;
                // The configured timeout is in seconds and Ews takes milliseconds; for example, 30
                // becomes 30000.
                smtp.Timeout = mMailServer.OutgoingConnectionTimeout * 1000;

                // Checks the polling connection's Host and Port, and returns without sending and
                // without an exception, so the caller gets no signal that nothing was sent.
                if (string.IsNullOrEmpty(Host) || Port == 0)
                {
                    Logger.Log(this, Level.Error, "{0}, Host ({1}) or Port ({2}) were not supplied for sending connection!", mLoggingPrefix, mMailServer.OutgoingServerName, mMailServer.Port);
                    return;
                }

                Logger.Log(this, Level.Info, "{0}, Attempting Microsoft OAuth connection for sending to IP: {1}; Port: {2}; Security: {3}", mLoggingPrefix, mMailServer.OutgoingServerName, mMailServer.Port, SslMode.Implicit);

				// Connects to the OAuth server name, not Host, and sits outside the try, so a
				// connection failure reaches the caller without being logged here.
				smtp.Connect(mMailServer.OAuthServer, SslMode.Implicit);

				try
                {
					//create token
					if (mAccessToken == null)
					{
						RequestAccessToken();
					}

					smtp.Login(mAccessToken, EwsAuthentication.AccessToken);
				}
				catch (EwsException ewsException)
				{
					if (EmailHelper.HttpStatusCodeIsUnauthorized(ewsException))
					{
						//expired access token, so refresh token is using.
						Logger.Log(this, Level.Info, "{0}, access token has expired, let's get a new access token.", mLoggingPrefix);
						// The new token is stored and this send logs in again with it.
						RequestAccessToken();
						// If the refresh fails, RequestAccessToken logs it and the old token is
						// tried again. An exception from this second login is not caught by the
						// catch clause below and goes straight to the caller.
						smtp.Login(mAccessToken, EwsAuthentication.AccessToken);
					}
					else
					{
						Logger.Log(this, Level.Error, "{3}, Error logging into Microsoft OAuth server. Status: {0}; Message: {1}; Exception: {2}", ewsException.Status, ewsException.Message, ewsException, mLoggingPrefix);
						throw;
					}
				}
				catch (Exception e)
				{
					Logger.Log(this, e);
					// Login failures other than an unauthorized EwsException, including an
					// OAuthAzureException from a token request, are logged and then rethrown.
					throw;
				}

				// The send is attempted only after a successful login. An exception thrown by
				// SendMessage is not caught here and reaches the caller.
				smtp.SendMessage(mailMessage);
				smtp.Disconnect();
			}
        }

        #endregion

        #region --- Private Methods ---

        /// <summary>
        /// Clears the flag, then checks Host and Port and gets a token if there is none. Under the
        /// lock it connects to the OAuth server and logs in, resolves the inbox, and makes sure the
        /// Processed and Failed folders exist. Only after all of that does it start the timer and
        /// set the flag. Any exception leaves the flag false, and the result also reflects the live
        /// session through Connected.
        /// </summary>
        private bool Connect(SslMode security)
        {
            try
            {
                Connected = false;
                var certVerifier = new PfVerifier();
                mMicrosoftOAuthConnection.Settings.SslServerCertificateVerifier = certVerifier;

                if (string.IsNullOrEmpty(Host) || Port == 0)
                {
                    Logger.Log(this, Level.Error, "{0}, Host ({1}) or Port ({2}) were not supplied!", mLoggingPrefix, Host, Port);
                    return false;
                }

                Logger.Log(this, Level.Info, "{0}, Attempting Microsoft OAuth connection to IP: {1}; Port: {2}; Security: {3}", mLoggingPrefix, Host, Port, security);

                //create token
                if (mAccessToken == null)
                {
                    RequestAccessToken();
                }

                lock (mImapConnectionLock)
                {
                    // The configured timeout is in seconds, converted to milliseconds.
                    mMicrosoftOAuthConnection.Timeout = mMailServer.IncommingConnectionTimeout * 1000;
                    mMicrosoftOAuthConnection.Connect(mMailServer.OAuthServer, security);

                    Logger.Log(this, Level.Info, "{4}, Successfully connected to Microsoft OAuth using IP: {0}; Port: {1}; Security: {2} Cipher: {3}", Host, Port, security, mMicrosoftOAuthConnection.TlsSocket.Cipher, mLoggingPrefix);
                    Logger.Log(this, Level.Info, "{0}, Attempting Microsoft OAuth login using user: {1}", mLoggingPrefix, Username);

                    mMicrosoftOAuthConnection.Login(mAccessToken, EwsAuthentication.AccessToken);

                    Logger.Log(this, Level.Info, "{0}, Successfully Logged into Microsoft OAuth using user: {1}", mLoggingPrefix, Username);

                    if (!string.IsNullOrEmpty(mInboxFolder))
                    {
                        // Both branches store the folder's id, so the inbox id is refreshed on
                        // every connect.
                        if (!mMicrosoftOAuthConnection.FolderExists(EwsFolderId.Root, mInboxFolder))
                        {
                            Logger.Log(this, Level.Info, "{0}, Attempting to create inbox folder '{1}'", mLoggingPrefix, mInboxFolder);
                            // The custom inbox folder id is stored, and message retrieval reads
                            // it.
                            mInboxEwsFolderId = mMicrosoftOAuthConnection.CreateFolder(EwsFolderId.Root, mInboxFolder);
                            Logger.Log(this, Level.Info, "{0}, Successfully created folder '{1}'", mLoggingPrefix, mInboxFolder);
                        }
                        else
                        {
                            mInboxEwsFolderId = mMicrosoftOAuthConnection.FindFolder(EwsFolderId.Root, mInboxFolder).Id;
                        }

                        Logger.Log(this, Level.Info, "{0}, Using custom folder named '{1}' as Inbox folder", mLoggingPrefix, mInboxFolder);
                    }

                    // Both folders are created directly under the root, and the move and audit
                    // methods look for them there by name.
                    if (!mMicrosoftOAuthConnection.FolderExists(EwsFolderId.Root, mProcessedFolder))
                    {
                        Logger.Log(this, Level.Info, "{0}, Attempting to create processed folder '{1}'", mLoggingPrefix, mProcessedFolder);
                        mMicrosoftOAuthConnection.CreateFolder(EwsFolderId.Root, mProcessedFolder);
                        Logger.Log(this, Level.Info, "{0}, Successfully created folder '{1}'", mLoggingPrefix, mProcessedFolder);
                    }

                    if (!mMicrosoftOAuthConnection.FolderExists(EwsFolderId.Root, mFailedFolder))
                    {
                        Logger.Log(this, Level.Info, "{0}, Attempting to create failed folder '{1}'", mLoggingPrefix, mFailedFolder);
                        mMicrosoftOAuthConnection.CreateFolder(EwsFolderId.Root, mFailedFolder);
                        Logger.Log(this, Level.Info, "{0}, Successfully created folder '{1}'", mLoggingPrefix, mFailedFolder);
                    }
                }

                mTimer.Start();

                Connected = true;
            }
            catch (EwsException ewsException)
            {
                // An unauthorized response refreshes the token for the next attempt; this attempt
                // still returns false.
                if (EmailHelper.HttpStatusCodeIsUnauthorized(ewsException))
                {
                    //expired access token, so refresh token is using.
                    Logger.Log(this, Level.Info, "{0}, access token has expired, let's get a new access token.", mLoggingPrefix);
                    RequestAccessToken();
                }
                else
                {
                    Logger.Log(this, Level.Error, "{3}, Error connecting to EWS server. Status: {0}; Message: {1}; Exception: {2}", ewsException.Status, ewsException.Message, ewsException, mLoggingPrefix);
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }

            return Connected;
        }

        /// <summary>
        /// Runs on a timer thread every minute. It drops per-pulse entries older than 60 seconds
        /// and sums the rest. For example, with entries 90 s, 40 s and 10 s old holding 3, 2 and 5,
        /// the first is removed and the last-minute total is 7. The maximum then becomes 7 if it
        /// was lower.
        /// </summary>
        private void PublishStatistics(object sender, ElapsedEventArgs e)
        {
            // ToList takes a copy of the stale entries before removal starts, so the removals do
            // not run inside the enumeration of the dictionary.
            foreach (var oldEntry in mEmailReceivedByTime.Where(kvp => (DateTime.Now - kvp.Key).TotalSeconds > 60).ToList())
            {
                long removedValue;
                mEmailReceivedByTime.TryRemove(oldEntry.Key, out removedValue);
            }

            MessagesReceivedLastMinute = mEmailReceivedByTime.Sum(kvp => kvp.Value);

            MaxMessagesReceivedPerMinute = Math.Max(MaxMessagesReceivedPerMinute, MessagesReceivedLastMinute);

            if (mEmailCounterHelper != null)
            {
                //update last minute count
                mEmailCounterHelper.RawValue(EmailServiceCounter.LastMinuteHeadersReceived, MessagesReceivedLastMinute);
            }

            Logger.Log(Level.Info, string.Format("{4}, Messages received with [{0}] - Last minute:[{1}] Max per minute:[{2}] Today:[{3}]", Host, MessagesReceivedLastMinute, MaxMessagesReceivedPerMinute, MessagesReceivedToday, mLoggingPrefix));
        }

        /// <summary>
        /// Only the folder lookup is taken under the lock; the alarm calls run outside it. Any
        /// failure is logged and leaves the alarm as it was.
        /// </summary>
        private void AuditFailedFolder()
        {
            try
            {
                Logger.Log(this, Level.Debug, "{0}, Auditing Failed Folder", mLoggingPrefix);
                EwsFolderInfo folderInfo = null;

                lock (mImapConnectionLock)
                {
                    folderInfo = mMicrosoftOAuthConnection.FindFolder(EwsFolderId.Root, mFailedFolder);
                }

                if (folderInfo != null)
                {
                    // Any item left in Failed raises the alarm, and an empty folder clears it.
                    if (folderInfo.ItemsTotal == 0)
                    {
                        mAlarmProvider.ClearAlarm(AlarmIdentifiers.EmailsInFailedFolder, AlarmUtil.JoinClassifiers(Username, Host));
                    }
                    else
                    {
                        mAlarmProvider.RaiseAlarm(AlarmIdentifiers.EmailsInFailedFolder, AlarmUtil.JoinClassifiers(Username, Host), null);
                    }
                }
                else
                {
                    // A missing folder clears the alarm, since nothing can be counted in it.
                    mAlarmProvider.ClearAlarm(AlarmIdentifiers.EmailsInFailedFolder, AlarmUtil.JoinClassifiers(Username, Host));
                    Logger.Log(this, Level.Warning, "{0}, Failed folder doesn't exist! Aborting Failed Folder Audit", mLoggingPrefix);
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }
            finally
            {
                Logger.Log(this, Level.Debug, "{0}, Finished Auditing Failed Folder", mLoggingPrefix);
            }
        }

        private bool GetMessageHeaderList(out EwsMessageCollection messageHeaderList)
        {
            // Starts as an empty collection, so the caller always gets a non-null list, even on
            // failure or when there is nothing to read.
            messageHeaderList = new EwsMessageCollection();
            try
            {
                lock (mImapConnectionLock)
                {
                    var inboxSummary = mMicrosoftOAuthConnection.GetFolderInfo(mInboxEwsFolderId);
                    var inboxSummaryMessageCount = inboxSummary.ItemsTotal;

                    // Example: 12 items in the inbox and 12 pending means every item has already
                    // been published, so this returns true with the empty list.
                    if (inboxSummaryMessageCount - mPendingInboxItems.Count <= 0)
                    {
                        Logger.Log(this, Level.Debug, "{0}, There were no message headers to retrieve in the Inbox", mLoggingPrefix);
                        return true;
                    }

                    // Example: 3 pending, 50 for MaxHeadersToDownload and 10 in the inbox give
                    // indexes 4 to 10, logged as 7 headers.
                    var msgStart = mPendingInboxItems.Count + 1;

                    var msgEnd = Math.Min(mPendingInboxItems.Count + EmailServiceConfiguration.MaxHeadersToDownload, inboxSummaryMessageCount);

                    var messageIndexes = new ImapMessageSet();
                    messageIndexes.AddRange(msgStart, msgEnd);
                    Logger.Log(this, Level.Debug, "{0}, Retrieving {1} message headers from the Inbox", mLoggingPrefix, msgEnd - msgStart + 1);
                    // The page is always read from index 0 and widened by the pending count, using
                    // the size from Settings.Default rather than the configured
                    // MaxHeadersToDownload, so pending items come back again here.
                    // ProcessMessageHeaders filters them out by item id.
                    messageHeaderList = mMicrosoftOAuthConnection.GetMessageList(mInboxEwsFolderId, EwsPageView.CreateIndexed(0, mPendingInboxItems.Count + Settings.Default.EmailService_MaxHeadersToDownload));

                    // The count excludes pending ids, so it matches what ProcessMessageHeaders
                    // will consider.
                    Logger.Log(this, Level.Info, "{0}, Retrieved {1} messages headers from the Inbox", mLoggingPrefix, messageHeaderList.Where(m => !mPendingInboxItems.ContainsKey(m.Id.Value)).Count());
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Warning, "{0}, Failed to retrieve messages headers from the Inbox...", mLoggingPrefix);
                Logger.Log(this, e);
                // Returning false makes Pulse recycle the connection.
                return false;
            }
			return true;
		}

        /// <summary>
        /// Skips pending ids and processes the remaining headers in order. It stops when Connected
        /// turns false or StopPulse is set, both checked before each message. After the loop it
        /// updates the daily and per-minute statistics with the number of messages actually
        /// downloaded.
        /// </summary>
        private void ProcessMessageHeaders(IEnumerable<EwsMessageInfo> messageHeaderList)
        {
            try
            {
                var count = 1;
                long totalreceivedToday = 0;
                foreach (var messageHeader in messageHeaderList.Where(m => !mPendingInboxItems.ContainsKey(m.Id.Value)).TakeWhile(messageHeader => Connected).TakeWhile(messageHeader => !StopPulse))
                {
                    // count starts at 1 and also grows after a failed download. Example: with a
                    // limit of 5, headers 1 to 5 are attempted and the sixth ends the loop, even
                    // if some of those downloads failed.
                    if (count > EmailServiceConfiguration.MaxEmailsToProcessPerPulse)
                    {
                        Logger.Log(this, Level.Info, "{0}, We have reached the max number of emails to process per pulse ({1}). Waiting for next pulse to continue...", mLoggingPrefix, EmailServiceConfiguration.MaxEmailsToProcessPerPulse);
                        break;
                    }

                    var message = DownloadMessage(messageHeader, count);
                    if (message != null)
                    {
                        message.Settings.IgnoreUnparsableHeaders = true;
                        ProcessDownloadedMessage(messageHeader, message);
                        totalreceivedToday++;
                    }

                    count++;
                }

                // The daily total is reset before this pulse's count is added, so after midnight
                // the new day starts with this pulse's messages.
                if (mToday.Date != DateTime.Now.Date)
                {
                    MessagesReceivedToday = 0;
                    mToday = DateTime.Now.Date;
                }

                // A pulse that downloads nothing still records a zero entry; two pulses with the
                // same timestamp share one key, and the later count replaces the earlier.
                mEmailReceivedByTime[DateTime.Now] = totalreceivedToday;

                MessagesReceivedToday += totalreceivedToday;

                if (mEmailCounterHelper != null)
                {
                    //update today counters
                    mEmailCounterHelper.RawValue(EmailServiceCounter.TotalHeadersReceived, totalreceivedToday);
                    mEmailCounterHelper.RawValue(EmailServiceCounter.TodayHeadersReceived, MessagesReceivedToday);
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Warning, "{0}, Failed to process message headers from the Inbox...", mLoggingPrefix);
                Logger.Log(this, e);
            }
        }

        /// <summary>
        /// Fetches the full message by item id under the lock. A null result is logged at Error and
        /// returned, and an exception is logged and becomes null. The caller skips a null message,
        /// but it still uses up one of the pulse's slots.
        /// </summary>
        private MailMessage DownloadMessage(EwsMessageInfo messageHeader, int messageNumber)
        {
            try
            {
                Logger.Log(this, Level.Debug, "{0}, Retrieving message index {1} (Message Header ID: {2})", mLoggingPrefix, messageNumber, messageHeader.Id.Value);
                MailMessage mailMessage;
                lock (mImapConnectionLock)
                {
                    mailMessage = mMicrosoftOAuthConnection.GetMailMessage(messageHeader.Id);
                }
                // The message id in the log comes from the header, falling back to the EWS item id
                // when the header has none.
                Logger.Log(this, mailMessage == null ? Level.Error : Level.Debug, "{0}, Retrieved message index {1} (Message Header ID: {2}{3})", mLoggingPrefix, messageNumber, messageHeader.MessageId ?? (MessageId)messageHeader.Id.Value, mailMessage == null ? ", Mail message was null!" : ", Mail message ID: " + mailMessage.MessageId);
                return mailMessage;
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "{0}, Could not retrieve message index {1} (Message Header ID: {2}). {3}", mLoggingPrefix, messageNumber, messageHeader.MessageId ?? (MessageId)messageHeader.Id.Value, e.Message);
                Logger.Log(this, e);
                return null;
            }
        }

        /// <summary>
        /// Cleans the message, wraps it in a MailItem and saves it as MIME into a memory stream. It
        /// then records the item as pending and publishes it. A parse failure moves the item to
        /// Failed by its header id, and a save failure moves it through MarkAsFailed; neither
        /// publishes anything.
        /// </summary>
        private void ProcessDownloadedMessage(EwsMessageInfo messageHeader, MailMessage mailMessage)
        {
            try
            {
                EmailHelper.CleanNonPrintableChars(mailMessage);
                EmailHelper.CleanToFields(mailMessage);
                // The stream is handed to the published NewMailMessage and is not disposed here.
                var memoryStream = new MemoryStream();
                IMailItem mailItem;
                try
                {
                    mailItem = new MailItem(mailMessage, messageHeader.Id.Value);
                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.Error, "{0}, Failed to parse message. Moving mail item to Failed Folder.", mLoggingPrefix);
                    Logger.Log(this, e);
                    MoveMailToFolder(messageHeader.Id, string.Empty, mFailedFolder);
                    return;
                }

                try
                {
                    mailMessage.Save(memoryStream, MailFormat.Mime);
                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.Error, "{0}, Failed to save mail message to memory stream. Moving mail item to Failed Folder.", mLoggingPrefix);
                    Logger.Log(this, e);
                    MarkAsFailed(mailItem);
                    return;
                }

                // Added before publishing, so the next pulse filters the item out even while
                // subscribers are still handling it. If OnNext throws, the outer catch logs the
                // error and the entry remains.
                mPendingInboxItems.TryAdd(messageHeader.Id.Value, null);
                Subject.OnNext(new NewMailMessage
                {
                    MailStream = memoryStream,
                    SmtpServerId = Id,
                    MailItem = mailItem
                });
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }
        }

        private void DisconnectIfStaleIntervalExpired()
        {
            // Example: with a 20-minute stale timeout and a last recycle at 10:00, a pulse at
            // 10:21 recycles. The recycle moves the reference time to 10:21.
            if ((DateTime.Now - mConnectionTimeout) > EmailServiceConfiguration.ConnectionStaleTimeout)
            {
                Logger.Log(this, Level.Info, "{0}, The stale interval has expired. We are purposely reconnecting to the server in order to prevent an issue with a stale connection.", mLoggingPrefix);
                RecycleConnection();
            }
        }

        private void RecycleConnection()
        {
			Logger.Log(this, Level.Info, "{0}, Recycling Connection...", mLoggingPrefix);
			// Restarting the clock here keeps the next pulse from recycling again straight away.
			mConnectionTimeout = DateTime.Now;
			// Setting only the flag leaves the Ews session and the timer untouched.
			mConnected = false;
        }

        /// <summary>
        /// Builds a form body from the client id, secret and scope, each URL-escaped with null
        /// treated as empty. It posts the body to the tenant's token endpoint and stores the
        /// access_token value from the JSON reply. An OAuthAzureException from HttpPost reaches the
        /// caller. Any other failure is logged and leaves the previous token in place.
        /// </summary>
        private void RequestAccessToken()
        {
            try
            {
                string azureScope = EmailGlobalSettings.GetOffice365OAuthAzureScopeFromMailServer(mMailServer.OAuthServer, mMailServer.ID);
                string requestBody = $"client_id={Uri.EscapeDataString(mMailServer.OAuthClientId ?? string.Empty)}&client_secret={Uri.EscapeDataString(mMailServer.OAuthClientSecret ?? string.Empty)}&scope={Uri.EscapeDataString(azureScope ?? string.Empty)}";

                string uri = string.Format(mAzureEndPoint, mMailServer.OAuthTenantId, "token");

                Logger.Log(Level.Info, "Requesting Access token for mail server id {0} address {1} from address {2} using scope {3} and endpoint {4}", mMailServer.ID, mMailServer.OAuthServer, mMailServer.FromEmailAddress, azureScope, uri);

                var responseBody = HttpPost(uri, requestBody);
                Dictionary<string, object> dictionary = DeserializeJson(responseBody);
                // If the reply has no access_token, this stores null, so the next Connect or Send
                // asks for a token again.
                mAccessToken = GetStringValue(dictionary, "access_token");
            }
            catch (OAuthAzureException)
            {
                throw;
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "{0}, Exception while fetching access token.", mLoggingPrefix);
                Logger.Log(this, e);
            }
        }

        /// <summary>
        /// Posts a UTF-8 form body and returns the response text. An HTTP error status whose body
        /// is JSON becomes an OAuthAzureException, with error_description as its message and error
        /// as its code. Other failures, and error bodies that are not JSON, are rethrown as the
        /// original WebException.
        /// </summary>
        private static string HttpPost(string uri, string requestBody)
        {
            var encoding = System.Text.Encoding.UTF8;
            byte[] requestBytes = encoding.GetBytes(requestBody);

            var request = WebRequest.Create(uri) as HttpWebRequest;
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            request.ContentLength = requestBytes.Length;

            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(requestBytes, 0, requestBytes.Length);

                stream.Close();
            }

            HttpWebResponse response;
            try
            {
                response = request.GetResponse() as HttpWebResponse;
            }
            catch (WebException exception)
            {
                // Only a ProtocolError status means the server answered with an error response;
                // timeouts and name failures have no response to read.
                if (exception.Status != WebExceptionStatus.ProtocolError) { throw; }
                response = exception.Response as HttpWebResponse;

                string mimeType = response.ContentType;
                // The response is closed before rethrowing, because it will not be read.
                if (!mimeType.StartsWith("application/json", StringComparison.Ordinal)) { response.Close(); throw; }

                Dictionary<string, object> dictionary = DeserializeJson(ReadResponseToEnd(response));

                string errorCode = GetStringValue(dictionary, "error");
                string description = GetStringValue(dictionary, "error_description");
                // Example: a body with error "x" and no description produces the message "Error
                // 'x'.".
                if (description == null) { description = "Error '" + errorCode + "'."; }

                throw new OAuthAzureException(description, errorCode);
            }

            return ReadResponseToEnd(response);
        }

        /// <summary>
        /// The finally block closes the response even when reading the stream throws.
        /// </summary>
        private static string ReadResponseToEnd(WebResponse response)
        {
            try
            {
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    return reader.ReadToEnd();
                }
            }
            finally
            {
                response.Close();
            }
        }

        /// <summary>
        /// Returns null for a missing key or a JSON null. Any other value goes through
        /// Convert.ToString, so a numeric value such as 3600 becomes "3600".
        /// </summary>
        private static string GetStringValue(Dictionary<string, object> dictionary, string key)
        {
            object o = null;
            dictionary.TryGetValue(key, out o);
            if (o == null) { return null; }
            return Convert.ToString(o);
        }

        /// <summary>
        /// Newtonsoft maps JSON strings, numbers and booleans to their CLR types, and nested
        /// objects or arrays to JToken values.
        /// </summary>
        private static Dictionary<string, object> DeserializeJson(string json)
        {
            return JsonConvert.DeserializeObject<Dictionary<string, object>>(json);
        }
        #endregion
    }
}
