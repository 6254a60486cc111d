/*
 * Polls an Exchange mailbox over EWS with the Rebex client, downloads new messages and publishes
 * each one as a NewMailMessage through the base class subject, and also sends outgoing mail over
 * EWS or SMTP. Each pulse checks the stale interval, lists inbox headers, skips ids already in the
 * pending dictionary, then downloads and cleans messages up to a per-pulse limit. Each message is
 * added to pending and then published, and the pulse ends by auditing the failed folder for
 * alarms. Consumers later call MarkAsProcessed or MarkAsFailed to move the item on the server, and
 * a move to the processed folder drops it from pending. Every call on the shared Ews client runs
 * under one lock, and a one-minute timer started by Connect turns the receive counts into
 * per-minute statistics.
 */
#region

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Timers;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Logging;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Diagnostics;
using jaltaRen.Framework.Common.BaseServices;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.MCC;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Storage.Common.Helpers;
using jaltaRen.Storage.Common.Models;
using Rebex;
using Rebex.Mail;
using Rebex.Net;
using Storage.Properties;
using Timer = System.Timers.Timer;

#endregion

namespace Storage.EmailService
{
    /// <summary>
    /// Holds one long-lived Ews session for reading, separate from the short-lived sessions that
    /// Send opens. Connection state is the pair of the mConnected flag and the client's own
    /// IsConnected, and every use of mEwsConnection is serialized by mImapConnectionLock.
    /// </summary>
    public class EmailEWSConnection : PollingConnection<NewMailMessage>, IEmailConnection
    {
        private readonly Ews mEwsConnection;
        private readonly IAlarmProvider mAlarmProvider;
        private readonly string mInboxFolder;
        /// <summary>
        /// Starts as the well-known Inbox; Connect replaces it with the id of the custom folder
        /// when mInboxFolder is not empty, and header queries in a pulse read from it.
        /// </summary>
        private EwsFolderId mInboxEwsFolderId;
        private readonly string mProcessedFolder;
        private readonly string mFailedFolder;
        private readonly string mLoggingPrefix;
        /// <summary>
        /// Guards every call on mEwsConnection, because pulses, moves requested by consumers,
        /// Connected checks and Disconnect can run on different threads.
        /// </summary>
        private readonly object mImapConnectionLock = new object();
        /// <summary>
        /// Reset by Disconnect and set at the end of a pulse that finds the connection down, so
        /// Disconnect can wait for a running pulse to finish.
        /// </summary>
        private readonly ManualResetEvent mResetEvent = new ManualResetEvent(false);
        /// <summary>
        /// Keys are EWS item ids of messages already published and not yet moved to the processed
        /// folder. Values are null when ProcessDownloadedMessage adds an item, or the conversation
        /// id once AddOrUpdatePendingList has run. The key set stops a message from being published
        /// twice across pulses.
        /// </summary>
        private readonly ConcurrentDictionary<string, object> mPendingInboxItems = new ConcurrentDictionary<string, object>();
        /// <summary>
        /// One entry per pulse, keyed by the time the pulse finished, holding how many messages
        /// that pulse downloaded. PublishStatistics drops entries older than 60 seconds and sums
        /// the rest.
        /// </summary>
        private readonly ConcurrentDictionary<DateTime, long> mEmailReceivedByTime = new ConcurrentDictionary<DateTime, long>();
        private bool mConnected;
        private readonly IConfigProvider mConfigProvider;
        private readonly bool mTlsEnabled;
        private SMTPServer mMailServer;
        /// <summary>
        /// Volatile because Disconnect reads it from another thread to decide whether to wait for
        /// the pulse.
        /// </summary>
        private volatile bool mPulseInProgress;
        /// <summary>
        /// Holds the time of construction or of the last RecycleConnection.
        /// DisconnectIfStaleIntervalExpired measures the stale interval from it.
        /// </summary>
        private DateTime mConnectionTimeout = DateTime.Now;
        private readonly Timer mTimer;
        /// <summary>
        /// Starts at DateTime.MinValue, so the first ProcessMessageHeaders call sees a different
        /// date and resets MessagesReceivedToday.
        /// </summary>
        private DateTime mToday;
        private DateTimeOffset mLastSuccessfulPulseTime = DateTimeOffset.Now;
        private readonly object mPulseTimeLock = new object();
        private readonly CounterHelper<EmailServiceCounter> mEmailCounterHelper;
        private long mMessagesReceivedTotal;

        /// <summary>
        /// Stores the settings and builds the Ews client but does not connect; Connect must run
        /// before polling. When inboxFolder is empty, polling reads the mailbox's own Inbox.
        /// </summary>
        public EmailEWSConnection(IEmailServiceConfiguration serviceConfiguration, IAlarmProvider alarmProvider, Guid id, string host, int port, string username, string password, SMTPServer smtpServer, IConfigProvider configProvider, bool tlsEnabled, string inboxFolder = "", string processedFolder = "Processed", string failedFolder = "Failed")
            : base(serviceConfiguration, id, host, port, username, password)
        {
            mAlarmProvider = alarmProvider;
            mInboxFolder = inboxFolder;
            mProcessedFolder = processedFolder;
            mFailedFolder = failedFolder;
            mEwsConnection = new Ews();
            mConfigProvider = configProvider;
            mTlsEnabled = tlsEnabled;
            mInboxEwsFolderId = EwsFolderId.Inbox;
            mMailServer = smtpServer;
            // The prefix has the form [EMAIL id:host:username] and is put at the start of most log
            // lines, so several mailboxes can be told apart in one log.
            mLoggingPrefix = String.Format("[{0}:{1}:{2}]", AlarmIdentifiers.EMAIL, host, username);

            // The Rebex protocol log for the reading session is only attached when the server
            // settings ask for it. The log name is built from the sender display name after
            // HelperCommon has cleaned it.
            if (mMailServer.EnableRebexTestIncomingConnectionLogs)
            {
                var hc = new HelperCommon();
                mEwsConnection.LogWriter = new RebexCustomLogger(String.Format("StorageService - Ews Incoming Connection - {0}", hc.CleanFileName(mMailServer.FromName)));
            }

            mEmailCounterHelper = PerformanceHelper.CreateCounterHelper<EmailServiceCounter>(host);

            // Fires every minute on a thread-pool thread once started. Connect starts it, and
            // Disconnect and Dispose stop it.
            mTimer = new Timer(TimeSpan.FromMinutes(1).TotalMilliseconds) { AutoReset = true };
            mTimer.Elapsed += PublishStatistics;
        }

        /// <summary>
        /// Set back to zero by ProcessMessageHeaders on the first pulse of each new calendar day.
        /// </summary>
        public long MessagesReceivedToday { get; private set; }
        public long MessagesReceivedLastMinute { get; private set; }
        /// <summary>
        /// A high-water mark of MessagesReceivedLastMinute. It only grows, for as long as this
        /// object lives.
        /// </summary>
        public long MaxMessagesReceivedPerMinute { get; private set; }

        /// <summary>
        /// True only when the local flag is set and the Rebex client also reports a live
        /// connection. An exception from the client is logged and read as disconnected. The setter
        /// changes only the flag and never touches the socket.
        /// </summary>
        public override bool Connected
        {
            get
            {
                var isConnected = false;

                try
                {
                    lock (mImapConnectionLock)
                    {
                        isConnected = mConnected && mEwsConnection.IsConnected;
                    }
                }
                catch (Exception)
                {
                    Logger.Log(this, Level.Warn, "Connection check threw an exception. Internet connection might be down.");
                }

                return isConnected;
            }
            set { mConnected = value; }
        }

        public IEmailServiceConfiguration EmailServiceConfiguration => (IEmailServiceConfiguration) ServiceConfiguration;

        public string HostName => Host;

        public DateTime ConnectionTimeout => mConnectionTimeout;

        public override string ToString()
        {
            return string.Format("{0}:{1} ({2})", Host, Port, Username);
        }

        /// <summary>
        /// Always asks for implicit TLS. The private overload falls back to no TLS when TLS is
        /// disabled for this connection.
        /// </summary>
        public override bool Connect()
        {
            return Connect(SslMode.Implicit);
        }

        /// <summary>
        /// Clearing the flag first makes a running pulse stop at its next TakeWhile check.
        /// Disconnect then waits up to 7 seconds for that pulse to signal mResetEvent, and
        /// disconnects the socket either way. Exceptions are logged, not thrown, and the statistics
        /// timer is always stopped.
        /// </summary>
        public override void Disconnect()
        {
            try
            {
                Logger.Log(this, Level.Warn, "{0} Attempting to disconnect from server...", mLoggingPrefix);

                mResetEvent.Reset();
                Connected = false;

                if (mPulseInProgress && !mResetEvent.WaitOne(new TimeSpan(0, 0, 7)))
                {
                    Logger.Log(this, Level.Warn, "{0} Timeout waiting for connection to finish gracefully. Disconnecting anyway.", mLoggingPrefix);
                }

                lock (mImapConnectionLock)
                {
                    mEwsConnection.Disconnect();
                }

                Logger.Log(this, Level.Warn, "{0} Successfully disconnected from server.", mLoggingPrefix);
            }
            catch (Exception exception)
            {
                Logger.Log(this, exception);
            }
            finally
            {
                mTimer.Stop();
            }
        }

        /// <summary>
        /// Runs the full Disconnect, including the wait of up to 7 seconds, and then connects again
        /// with implicit TLS.
        /// </summary>
        public override void Reconnect()
        {
            Disconnect();
            Connect();
        }

        /// <summary>
        /// A pulse that finds the connection down does no mailbox work and only signals
        /// mResetEvent. When headers are fetched, the last successful pulse time moves forward even
        /// if some messages fail later. When fetching fails, the connection is recycled, which
        /// clears mConnected, so the failed folder audit is skipped on that pulse.
        /// </summary>
        public override void Pulse()
        {
            StopPulse = false;
            DisconnectIfStaleIntervalExpired();

            if (Connected)
            {
                // Set before any mailbox work so a Disconnect arriving now knows it has to wait.
                mPulseInProgress = true;

                if (GetMessageHeaderList(out EwsMessageCollection messageHeaderList))
                {
                    ProcessMessageHeaders(messageHeaderList);
                    Logger.Log(this, Level.Debug, "{0} Finished processing message headers and downloading messages.", mLoggingPrefix);

                    lock (mPulseTimeLock)
                    {
                        mLastSuccessfulPulseTime = DateTime.Now;
                    }
                }
                else
                {
                    Logger.Log(this, Level.Warn, "{0} Since we failed to retrieve the headers, we're going to recycle the connection.", mLoggingPrefix);
                    RecycleConnection();
                }

                // Checks the raw flag, so a recycle earlier in this pulse or a Disconnect running
                // at the same time skips the audit.
                if (mConnected)
                {
                    AuditFailedFolder();
                }
            }

            mPulseInProgress = false;

            // Disconnect clears Connected before it waits, so this check releases it. While still
            // connected, the event is left unset.
            if (!Connected)
            {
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
        /// Stops and disposes the timer and disposes the Ews client under the lock without calling
        /// Disconnect first. Exceptions are logged and not rethrown.
        /// </summary>
        public override void Dispose()
        {
            try
            {
                mTimer.Stop();
                mTimer.Dispose();
                lock (mImapConnectionLock)
                {
                    mEwsConnection.Dispose();
                }
            }
            catch (Exception exception)
            {
                Logger.Log(this, exception);
            }
        }

        /// <summary>
        /// Searches the dictionary values, not the keys. It can only match a conversation id stored
        /// by AddOrUpdatePendingList, never an item id, and it scans every entry.
        /// </summary>
        public bool IsExistInPendingList(string searchItem)
        {
            return !mPendingInboxItems.IsEmpty && mPendingInboxItems.Values.Contains(searchItem);
        }

        /// <summary>
        /// Keyed by MailserverId, and an existing entry has its value overwritten with the
        /// conversation id. An empty or null id is refused with false, so nothing is stored without
        /// a key.
        /// </summary>
        public bool AddOrUpdatePendingList(IMailItem mailItem)
        {
            if (Logger.ShouldLog(Level.Debug))
            {
                Logger.Log(this, Level.Debug, "{0} Adding to Pending list ({1})", mLoggingPrefix, mailItem.ConversationId);
            }

            if (string.IsNullOrEmpty(mailItem.MailserverId))
            {
                Logger.Log(this, Level.Error, "{0}, Failed to add in PendingList as Key is null", mLoggingPrefix, mailItem.ConversationId);
                return false;
            }

            mPendingInboxItems.AddOrUpdate(mailItem.MailserverId, mailItem.ConversationId, (k, v) => mailItem.ConversationId);
            return true;
        }

        /// <summary>
        /// Returns false when the list is empty or the id is not present. On a non-empty list a
        /// null MailserverId makes ConcurrentDictionary.TryRemove throw ArgumentNullException.
        /// </summary>
        public bool RemoveFromPendingList(IMailItem mailItem)
        {
            Logger.Log(this, Level.Debug, "{0} Removing message from Pending list ({1})", mLoggingPrefix, mailItem.ConversationId);
            return !mPendingInboxItems.IsEmpty && mPendingInboxItems.TryRemove(mailItem.MailserverId, out var _);
        }

        /// <summary>
        /// Does not remove the item from pending; only a move to the processed folder does that, so
        /// the id stays out of later pulses.
        /// </summary>
        public bool MarkAsFailed(IMailItem mailItem)
        {
            Logger.Log(this, Level.Debug, "{0} Moving message to failed folder", mLoggingPrefix);
            return MoveMailToFolder(mailItem, mFailedFolder);
        }

        public bool MarkAsProcessed(IMailItem mailItem)
        {
            Logger.Log(this, Level.Debug, "{0} Moving message to processed folder ({1})", mLoggingPrefix, mailItem.ConversationId);
            return MoveMailToFolder(mailItem, mProcessedFolder);
        }

        /// <summary>
        /// The stored string id is cast to an EwsItemId, and a null conversation id becomes empty
        /// so that logs fall back to the item id.
        /// </summary>
        public bool MoveMailToFolder(IMailItem mailItem, string folder)
        {
            return MoveMailToFolder((EwsItemId)mailItem.MailserverId, mailItem.ConversationId ?? string.Empty, folder);
        }

        /// <summary>
        /// Looks up the destination by name under the mailbox root, moves the item there, and marks
        /// the moved copy read. Success clears the UnableToMoveEmailsToProcesssedFolder alarm for
        /// this user and host, and any exception raises it, whether the target is the processed
        /// folder or the failed one. If the lookup yields null, reading Id throws, which also ends
        /// in the catch.
        /// </summary>
        public bool MoveMailToFolder(EwsItemId ewsItemId, string conversationId, string destinationFolder)
        {
            var isSuccessful = false;

            try
            {
                lock (mImapConnectionLock)
                {
                    var folder = mEwsConnection.FindFolder(EwsFolderId.Root, destinationFolder);

                    var movedItemId = mEwsConnection.MoveItem(ewsItemId, folder.Id);
                    // The message just moved is marked read using the id returned by the move. A
                    // failure lands in the catch and raises the move alarm.
                    mEwsConnection.UpdateItem(movedItemId, new EwsMessageMetadata { IsRead = true });
                }

                Logger.Log(this, Level.Debug, "{0} Successfully moved message ({1}) to {2} folder", mLoggingPrefix, string.IsNullOrEmpty(conversationId) ? ewsItemId.Value : conversationId, destinationFolder);
                mAlarmProvider.ClearAlarm(AlarmIdentifiers.UnableToMoveEmailsToProcesssedFolder, AlarmUtil.JoinClassifiers(Username, Host));
                isSuccessful = true;
            }
            catch (Exception exception)
            {
                Logger.Log(this, Level.Error, "{0}, Failed to move message ({1}) to {2} folder", mLoggingPrefix, string.IsNullOrEmpty(conversationId) ? ewsItemId.Value : conversationId, destinationFolder);
                Logger.Log(this, exception);

                this.ConversationLog(Level.Warn, conversationId, "Raising UnableToMoveEmailsToProcesssedFolder alarm for [{0}]", AlarmUtil.JoinClassifiers(Username, Host));
                mAlarmProvider.RaiseAlarm(AlarmIdentifiers.UnableToMoveEmailsToProcesssedFolder, AlarmUtil.JoinClassifiers(Username, Host));
            }
            finally
            {
                // when mail has been moved to processed folder by agent we need to remove it from pendinglist.
                if (destinationFolder == mProcessedFolder)
                {
                    if (!mPendingInboxItems.IsEmpty)
                    {
                        if (mPendingInboxItems.ContainsKey(ewsItemId.Value))
                            mPendingInboxItems.TryRemove(ewsItemId.Value, out var _);
                    }
                }
            }

            return isSuccessful;
        }

        /// <summary>
        /// Reads the well-known Inbox, not mInboxEwsFolderId, from index 0 up to
        /// EmailService_MaxHeadersToDownload items. It maps each header to only its id and subject,
        /// and returns an empty list when not connected.
        /// </summary>
        internal IList<MailItem> GetMessageHeaders(string folder)
        {
            IList<MailItem> messageList = new List<MailItem>();

            if (Connected)
            {
                EwsMessageCollection messageHeaderList;

                lock (mImapConnectionLock)
                {
                    var inboxFolderId = mEwsConnection.GetFolderInfo(EwsFolderId.Inbox).Id;
                    messageHeaderList = mEwsConnection.GetMessageList(inboxFolderId, EwsPageView.CreateIndexed(0, Settings.Default.EmailService_MaxHeadersToDownload));
                }

                foreach (var m in messageHeaderList)
                {
                    messageList.Add(new MailItem
                    {
                        MailserverId = (string)m.Id,
                        Subject = m.Subject
                    });
                }
            }

            return messageList;
        }

        /// <summary>
        /// Fetches one message by its string id under the lock and serializes it as MIME into a new
        /// MemoryStream tagged with this connection's id. When not connected it returns an empty
        /// NewMailMessage with no stream.
        /// </summary>
        internal NewMailMessage GetMessage(string folder, string mailserverId)
        {
            var newMailMessage = new NewMailMessage();

            if (Connected)
            {
                MailMessage mailMessage;

                lock (mImapConnectionLock)
                {
                    mailMessage = mEwsConnection.GetMailMessage((EwsItemId)mailserverId);
                }

                var mailStream = new MemoryStream();
                mailMessage.Save(mailStream, MailFormat.Mime);

                newMailMessage = new NewMailMessage
                {
                    MailStream = mailStream,
                    SmtpServerId = Id
                };
            }

            return newMailMessage;
        }

        /// <summary>
        /// Opens a new connection for every call, so it does not take the reading lock. The
        /// protocol setting picks the EWS or SMTP branch, and any other value sends nothing.
        /// Exceptions from connecting, logging in or sending are not caught here and reach the
        /// caller.
        /// </summary>
        public void Send(MailMessage mailMessage, string conversationId, bool disableRebexSmtpPipliningAndChunking = true)
        {
            Logger.Log(this, Level.Info, "Sending Email {5} using EWS... Server: {0}, Port: {1}, SSL: {2}, SMTP Auth: {3} for User: {4}, Protocol: {6}",
                mMailServer.OutgoingServerName, mMailServer.Port, mMailServer.EmailAliases,
                mMailServer.IsSMTPAutheticationRequired, mMailServer.Username, conversationId, mMailServer.OutgoingServerProtocol);

            if (mMailServer.OutgoingServerProtocol == OutgoingMailServerProtocol.EWS)
            {
                using (var sendConnection = new Ews())
                {
                    if (mMailServer.EnableRebexTestOutgoingConnectionLogs)
                    {
                        var hc = new HelperCommon();
                        sendConnection.LogWriter = new RebexCustomLogger(String.Format("StorageService - Ews Outgoing Connection - {0}", hc.CleanFileName(mMailServer.FromName)));
                    }

                    sendConnection.Settings.SslServerCertificateVerifier = new PfVerifier();
                    // The timeout setting is in seconds and Rebex takes milliseconds, so a setting
                    // of 30 gives 30000.
                    sendConnection.Timeout = mMailServer.OutgoingConnectionTimeout * 1000;

                    // This checks the outgoing server settings used by the connection below.
                    if (string.IsNullOrEmpty(mMailServer.OutgoingServerName) || mMailServer.Port == 0)
                    {
                        Logger.Log(this, Level.Error, "Host ({0}) or Port ({1}) were not supplied for sending connection!", mMailServer.OutgoingServerName, mMailServer.Port);
                        // Leaves the using block, so the new client is disposed without ever
                        // connecting, and the caller gets no error.
                        return;
                    }

                    Logger.Log(this, Level.Info, "Attempting EWS connection for sending to IP: {0}; Port: {1}; Security: {2}", mMailServer.OutgoingServerName, mMailServer.Port, SslMode.Implicit);
                    // The EWS branch always uses implicit TLS, whatever EnableSSL says.
                    sendConnection.Connect(mMailServer.OutgoingServerName, mMailServer.Port, SslMode.Implicit);

                    if (mMailServer.IsSMTPAutheticationRequired)
                    {
                        sendConnection.Login(mMailServer.Username, mMailServer.Password);
                    }

                    sendConnection.SendMessage(mailMessage);
                    sendConnection.Disconnect();
                }
            }
            else if (mMailServer.OutgoingServerProtocol == OutgoingMailServerProtocol.SMTP)
            {
                using (var sendConnection = new Smtp())
                {
                    if (mMailServer.EnableRebexTestOutgoingConnectionLogs)
                    {
                        var hc = new HelperCommon();
                        sendConnection.LogWriter = new RebexCustomLogger(String.Format("StorageService - Smtp Outgoing Connection - {0}", hc.CleanFileName(mMailServer.FromName)));
                    }

                    // Clearing each flag with &= ~ leaves the other enabled extensions unchanged.
                    if (disableRebexSmtpPipliningAndChunking)
                    {
                        Logger.Log(this, Level.Debug, "Setting RebexAlternateSendOptions by turning off Pipelining and Chunking during send." );

                        // Disable Pipelining
                        sendConnection.EnabledExtensions &= ~SmtpExtensions.Pipelining;

                        // Disable Chunking
                        sendConnection.EnabledExtensions &= ~SmtpExtensions.Chunking;
                    }

                    // With SSL on, the SMTP session connects in the clear and upgrades with
                    // explicit TLS, which is STARTTLS. With SSL off it stays in plain text.
                    if (mMailServer.EnableSSL)
                        sendConnection.Connect(mMailServer.OutgoingServerName, mMailServer.Port, SslMode.Explicit);
                    else
                        sendConnection.Connect(mMailServer.OutgoingServerName, mMailServer.Port);

                    if (mMailServer.IsSMTPAutheticationRequired)
                    {
                        // Auto lets Rebex pick among the authentication methods the server
                        // advertises.
                        sendConnection.Login(mMailServer.Username, mMailServer.Password, SmtpAuthentication.Auto);
                    }

                    sendConnection.Send(mailMessage);
                }
            }
        }

        /// <summary>
        /// Rewinds the reply stream to position 0 before loading it, because a stream just written
        /// by Save would otherwise be read from its end. The new HTML body is the given body, two
        /// line breaks, the original subject, two line breaks, then the original HTML body.
        /// </summary>
        internal void SendMailTest(string toAddress, string fromAddress, string subject, string body, Stream replyFromMailStream)
        {
            try
            {
                var replyFromMailMessage = new MailMessage();
                replyFromMailStream.Position = 0;
                replyFromMailMessage.Load(replyFromMailStream);

                var mailMessage = new MailMessage
                {
                    To = new Rebex.Mime.Headers.MailAddressCollection(toAddress),
                    From = new Rebex.Mime.Headers.MailAddressCollection(fromAddress),
                    Subject = subject,
                    BodyHtml = body + Environment.NewLine + Environment.NewLine + replyFromMailMessage.Subject + Environment.NewLine + Environment.NewLine + replyFromMailMessage.BodyHtml
                };


                // Sends over a fixed public SMTP host on port 587 with explicit TLS, logging in
                // with this connection's reading credentials. Any failure is only logged.
                using (var smtp = new Smtp())
                {
                    smtp.Connect("smtp.gmail.com", 587, SslMode.Explicit);
                    smtp.Login(Username, Password);
                    smtp.Send(mailMessage);
                    smtp.Disconnect();
                }
            }
            catch (Exception exception)
            {
                Logger.Log(this, exception);
            }
        }

        /// <summary>
        /// Clears the flag first, so any early return or exception leaves the connection reported
        /// as down. The flag goes back to true only after connecting, logging in and the folder
        /// checks all succeed, and then the statistics timer is started. ImapException gets a log
        /// line with status and response, and every other exception is logged plainly.
        /// </summary>
        bool Connect(SslMode security)
        {
            try
            {
                Connected = false;
                mEwsConnection.Settings.SslServerCertificateVerifier = new PfVerifier();

                if (string.IsNullOrEmpty(Host) || Port == 0)
                {
                    Logger.Log(this, Level.Error, "Host ({0}) or Port ({1}) were not supplied!", Host, Port);
                    return false;
                }

                Logger.Log(this, Level.Info, "Attempting EWS connection to IP: {0}; Port: {1}; Security: {2}", Host, Port, security);

                lock (mImapConnectionLock)
                {
                    // The incoming timeout setting is in seconds, so a setting of 60 gives 60000
                    // ms.
                    mEwsConnection.Timeout = mMailServer.IncommingConnectionTimeout * 1000;

                    // With TLS disabled for this connection, the requested security mode is
                    // ignored and the session connects with no TLS.
                    if (mTlsEnabled)
                    {
                        mEwsConnection.Connect(Host, Port, security);
                    }
                    else
                    {
                        mEwsConnection.Connect(Host, Port, SslMode.None);
                    }
                      

                    Logger.Log(this, Level.Info, "Successfully connected to EWS using IP: {0}; Port: {1}; Security: {2} Cipher: {3}", Host, Port, security, mEwsConnection.TlsSocket?.Cipher);
                    Logger.Log(this, Level.Info, "Attempting EWS login using user: {0}", Username);

                    mEwsConnection.Login(Username, Password);

                    Logger.Log(this, Level.Info, "Successfully Logged into EWS using user: {0}", Username);

                    // A custom inbox name is created under the mailbox root when missing or looked
                    // up when present. Either way its id replaces the default Inbox for later
                    // pulses.
                    if (!string.IsNullOrEmpty(mInboxFolder))
                    {
                        if (!mEwsConnection.FolderExists(EwsFolderId.Root, mInboxFolder))
                        {
                            Logger.Log(this, Level.Info, "{0} Attempting to create inbox folder '{1}'", mLoggingPrefix, mInboxFolder);
                            // The id of the custom folder is kept for the header queries.
                            mInboxEwsFolderId = mEwsConnection.CreateFolder(EwsFolderId.Root, mInboxFolder);
                            Logger.Log(this, Level.Info, "{0} Successfully created folder '{1}'", mLoggingPrefix, mInboxFolder);
                        }
                        else
                        {
                            mInboxEwsFolderId = mEwsConnection.FindFolder(EwsFolderId.Root, mInboxFolder).Id;
                        }

                        Logger.Log(this, Level.Info, "{0} Using custom folder named '{1}' as Inbox folder", mLoggingPrefix, mInboxFolder);
                    }

                    // The processed and failed folders are looked up by name under the root in
                    // MoveMailToFolder and AuditFailedFolder, so they must exist there before the
                    // first pulse.
                    if (!mEwsConnection.FolderExists(EwsFolderId.Root, mProcessedFolder))
                    {
                        Logger.Log(this, Level.Info, "{0} Attempting to create processed folder '{1}'", mLoggingPrefix, mProcessedFolder);
                        mEwsConnection.CreateFolder(EwsFolderId.Root, mProcessedFolder);
                        Logger.Log(this, Level.Info, "{0} Successfully created folder '{1}'", mLoggingPrefix, mProcessedFolder);
                    }

                    if (!mEwsConnection.FolderExists(EwsFolderId.Root, mFailedFolder))
                    {
                        Logger.Log(this, Level.Info, "{0} Attempting to create failed folder '{1}'", mLoggingPrefix, mFailedFolder);
                        mEwsConnection.CreateFolder(EwsFolderId.Root, mFailedFolder);
                        Logger.Log(this, Level.Info, "{0} Successfully created folder '{1}'", mLoggingPrefix, mFailedFolder);
                    }
                }

                mTimer.Start();
                Connected = true;
            }
            catch (ImapException e)
            {
                Logger.Log(this, Level.Error, "Error connecting to EWS server. Status: {0}; Response: {1}; Exception: {2}", e.Status, e.Response, e);
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }

            return Connected;
        }

        /// <summary>
        /// Runs on each timer tick. For example, entries of 3 from 10 seconds ago, 2 from 40
        /// seconds ago and 5 from 70 seconds ago leave 3 and 2 after the prune, so last minute
        /// becomes 5 and the maximum rises to 5 if it was lower.
        /// </summary>
        void PublishStatistics(object sender, ElapsedEventArgs e)
        {
            // The matches are copied with ToList before removing, so the dictionary is not changed
            // while the query is still reading it.
            foreach (var kvp in mEmailReceivedByTime.Where(kvp => (DateTime.Now - kvp.Key).TotalSeconds > 60).ToList())
            {
                mEmailReceivedByTime.TryRemove(kvp.Key, out _);
            }

            MessagesReceivedLastMinute = mEmailReceivedByTime.Sum(kvp => kvp.Value);
            MaxMessagesReceivedPerMinute = Math.Max(MaxMessagesReceivedPerMinute, MessagesReceivedLastMinute);

            if (mEmailCounterHelper != null) { mEmailCounterHelper.RawValue(EmailServiceCounter.MessagesReceivedLastMinute, MessagesReceivedLastMinute); }

            Logger.Log(Level.Info, $"Messages received with [{Host}] - Last minute:[{MessagesReceivedLastMinute}] Max per minute:[{MaxMessagesReceivedPerMinute}] Today:[{MessagesReceivedToday}]");
        }

        /// <summary>
        /// Raises the EmailsInFailedFolder alarm for this user and host while the failed folder
        /// holds any items, and clears it when the folder is empty or missing. Exceptions are
        /// logged and leave the alarm as it was.
        /// </summary>
        void AuditFailedFolder()
        {
            try
            {
                Logger.Log(this, Level.Debug, "{0} Auditing Failed Folder", mLoggingPrefix);
                EwsFolderInfo failedFolder;

                lock (mImapConnectionLock)
                {
                    failedFolder = mEwsConnection.FindFolder(EwsFolderId.Root, mFailedFolder);
                }

                if (failedFolder != null)
                {
                    if (failedFolder.ItemsTotal == 0)
                    {
                        mAlarmProvider.ClearAlarm(AlarmIdentifiers.EmailsInFailedFolder, AlarmUtil.JoinClassifiers(Username, Host));
                    }
                    else
                    {
                        mAlarmProvider.RaiseAlarm(AlarmIdentifiers.EmailsInFailedFolder, AlarmUtil.JoinClassifiers(Username, Host));
                    }
                }
                else
                {
                    mAlarmProvider.ClearAlarm(AlarmIdentifiers.EmailsInFailedFolder, AlarmUtil.JoinClassifiers(Username, Host));
                    Logger.Log(this, Level.Warn, "Failed folder {0} doesn't exist! Aborting Failed Folder Audit", mLoggingPrefix);
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }
            finally
            {
                Logger.Log(this, Level.Debug, "{0} Finished Auditing Failed Folder", mLoggingPrefix);
            }
        }

        /// <summary>
        /// Returns true with an empty list when the inbox holds no more items than are already
        /// pending. For example, with 4 pending and 10 in the folder and a limit of 50, it logs 6
        /// headers, from range 5 to 10. It returns false only on an exception, which makes Pulse
        /// recycle the connection.
        /// </summary>
        bool GetMessageHeaderList(out EwsMessageCollection messageHeaderList)
        {
            messageHeaderList = new EwsMessageCollection();

            try
            {
                lock (mImapConnectionLock)
                {
                    var inboxFolderNumberOfMessages = mEwsConnection.GetFolderInfo(mInboxEwsFolderId).ItemsTotal;

                    // Return if all message headers from the Inbox have already been downloaded
                    if (inboxFolderNumberOfMessages - mPendingInboxItems.Count <= 0)
                    {
                        Logger.Log(this, Level.Debug, "{0} There were no message headers to retrieve in the Inbox", mLoggingPrefix);
                        return true;
                    }

                    var lowEndIndex = mPendingInboxItems.Count + 1;
                    // Caps the logged range at the folder size. With 4 pending and a limit of 3 in
                    // a folder of 10, highEndIndex is 7 and the log reports 3 headers.
                    var highEndIndex = Math.Min(mPendingInboxItems.Count + EmailServiceConfiguration.MaxHeadersToDownload, inboxFolderNumberOfMessages);
                    var imapMessageRange = new ImapMessageSet();
                    imapMessageRange.AddRange(lowEndIndex, highEndIndex); // not used right now

                    Logger.Log(this, Level.Debug, "{0} Retrieving {1} message headers from the Inbox", mLoggingPrefix, highEndIndex - lowEndIndex + 1);
                    // The request always fetches from index 0, sized by the Settings value rather
                    // than the range above and widened by the pending count, so it returns items
                    // already pending. Those are filtered out by id in the count below and in
                    // ProcessMessageHeaders.
                    messageHeaderList = mEwsConnection.GetMessageList(mInboxEwsFolderId, EwsPageView.CreateIndexed(0, mPendingInboxItems.Count + Settings.Default.EmailService_MaxHeadersToDownload));
                    Logger.Log(this, Level.Info, "{0} Retrieved {1} messages headers from the Inbox", mLoggingPrefix, messageHeaderList.Count(m => !mPendingInboxItems.ContainsKey(m.Id.Value)));
                }
            }
            catch (Exception exception)
            {
                Logger.Log(this, Level.Warn, "{0} Failed to retrieve messages headers from the Inbox...", mLoggingPrefix);
                Logger.Log(this, exception);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Downloads only headers not already pending, and stops as soon as the connection drops,
        /// StopPulse is set, or the per-pulse limit is reached. For example, with a limit of 3 the
        /// fourth header finds messageNum at 4 and breaks. Downloads that return null still use up
        /// a slot. Statistics are updated even when nothing was downloaded, so every pulse adds an
        /// entry.
        /// </summary>
        void ProcessMessageHeaders(IEnumerable<EwsMessageInfo> messageHeaderList)
        {
            try
            {
                var messageNum = 1;
                long emailsDownloaded = 0; //used for perfmon counters

                // The TakeWhile predicates are checked before each element, so a Disconnect or a
                // stop request takes effect between messages and never during one.
                foreach (EwsMessageInfo messageHeader in messageHeaderList.Where(m => !mPendingInboxItems.ContainsKey(m.Id.Value)).TakeWhile(messageHeader => Connected).TakeWhile(messageHeader => !StopPulse))
                {
                    if (messageNum > EmailServiceConfiguration.MaxEmailsToProcessPerPulse)
                    {
                        Logger.Log(this, Level.Info, "{0} We have reached the max number of emails to process per pulse ({1}). Waiting for next pulse to continue...", mLoggingPrefix, EmailServiceConfiguration.MaxEmailsToProcessPerPulse);
                        break;
                    }

                    var mailMessage = DownloadMessage(messageHeader, messageNum);

                    if (mailMessage != null)
                    {
                        // Disable exceptions being thrown for invalid headers
                        mailMessage.Settings.IgnoreUnparsableHeaders = true;
                        // Counted as downloaded even if ProcessDownloadedMessage then sends the
                        // item to the failed folder.
                        ProcessDownloadedMessage(messageHeader, mailMessage);
                        emailsDownloaded++;
                    }

                    messageNum++;
                }


                //publish statistics
                if (mToday.Date != DateTime.Now.Date)
                {
                    MessagesReceivedToday = 0;
                    mToday = DateTime.Now.Date;
                }

                // Pulses that finish at the same DateTime.Now value share one key, and the later
                // count replaces the earlier one.
                mEmailReceivedByTime[DateTime.Now] = emailsDownloaded;
                MessagesReceivedToday += emailsDownloaded;
                // The running total is counted in this object only, and starts at zero for each
                // new instance.
                mMessagesReceivedTotal += emailsDownloaded;

                if (mEmailCounterHelper != null)
                {
                    // The "total" counter is given the running sum of downloads.
                    mEmailCounterHelper.RawValue(EmailServiceCounter.MessagesReceivedTotal, mMessagesReceivedTotal);
                    mEmailCounterHelper.RawValue(EmailServiceCounter.MessagesReceivedToday, MessagesReceivedToday);
                }
            }
            catch (Exception exception)
            {
                Logger.Log(this, Level.Warn, "{0} Failed to process message headers from the Inbox...", mLoggingPrefix);
                Logger.Log(this, exception);
            }
        }

        /// <summary>
        /// Fetches the full message under the lock. It returns null on any exception, and the
        /// caller then skips the message without moving it, so it is tried again on a later pulse.
        /// When the header has no Message-ID, the log falls back to the EWS item id.
        /// </summary>
        MailMessage DownloadMessage(EwsMessageInfo messageHeader, int messageNumber)
        {
            try
            {
                Logger.Log(this, Level.Debug, "{0} Retrieving message index {1} (Message Header ID: {2})", mLoggingPrefix, messageNumber, messageHeader.Id.Value);
                MailMessage mailMessage;

                lock (mImapConnectionLock)
                {
                    mailMessage = mEwsConnection.GetMailMessage(messageHeader.Id);
                }

                Logger.Log(this, mailMessage == null ? Level.Error : Level.Debug, "{0} Retrieved message index {1} (Message Header ID: {2}{3})", 
                    mLoggingPrefix, messageNumber, messageHeader.MessageId ?? (Rebex.Mime.Headers.MessageId)messageHeader.Id.Value, 
                    (mailMessage == null) ? ", Mail message was null!" : ", Mail message ID: " + mailMessage.MessageId?.ToString());

                return mailMessage;
            }
            catch (Exception exception)
            {
                Logger.Log(this, Level.Error, "{0} Could not retrieve message index {1} (Message Header ID: {2}). {3}", 
                    mLoggingPrefix, messageNumber, messageHeader.MessageId ?? (Rebex.Mime.Headers.MessageId)messageHeader.Id.Value, exception.Message);

                Logger.Log(this, exception);

                return null;
            }
        }

        /// <summary>
        /// Cleans non-printable characters and the To fields, builds the MailItem and serializes
        /// the message as MIME. If the MailItem cannot be built, the item is moved to the failed
        /// folder by its raw id; if saving fails, it goes through MarkAsFailed. Either way it is
        /// never added to pending or published.
        /// </summary>
        void ProcessDownloadedMessage(EwsMessageInfo messageHeader, MailMessage mailMessage)
        {
            try
            {
                EmailHelper.CleanNonPrintableChars(mailMessage);
                EmailHelper.CleanToFields(mailMessage);

                var mailStream = new MemoryStream();
                IMailItem mailItem;

                try
                {
                    mailItem = new MailItem(mailMessage, messageHeader.Id.Value);
                }
                catch (Exception exception)
                {
                    Logger.Log(this, Level.Error, "Failed to parse message. Moving mail item to Failed Folder.");
                    Logger.Log(this, exception);
                    MoveMailToFolder(messageHeader.Id, string.Empty, mFailedFolder);
                    return;
                }

                try
                {
                    mailMessage.Save(mailStream, MailFormat.Mime);
                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.Error, "Failed to save mail message to memory stream. Moving mail item to Failed Folder.");
                    Logger.Log(this, e);
                    MarkAsFailed(mailItem);
                    return;
                }

                // The id is added to pending before publishing, so the next pulse skips it even
                // while subscribers are still working on it, until a move to processed removes it.
                mPendingInboxItems.TryAdd(messageHeader.Id.Value, null);

                Subject.OnNext(new NewMailMessage
                {
                    MailStream = mailStream,
                    SmtpServerId = Id,
                    MailItem = mailItem
                });
            }
            catch (Exception exception)
            {
                Logger.Log(this, exception);
            }
        }

        /// <summary>
        /// For example, with a stale timeout of 30 minutes and the last recycle 31 minutes ago, the
        /// connection is recycled. Since the recycle resets mConnectionTimeout, the next one comes
        /// 30 minutes after that.
        /// </summary>
        void DisconnectIfStaleIntervalExpired()
        {
            if (DateTime.Now - mConnectionTimeout > EmailServiceConfiguration.ConnectionStaleTimeout)
            {
                Logger.Log(this, Level.Info, "{0} The stale interval has expired. We are purposely reconnecting to the server in order to prevent an issue with a stale connection.", mLoggingPrefix);
                RecycleConnection();
            }
        }

        /// <summary>
        /// Only clears the flag and restarts the stale clock. It neither closes the socket nor
        /// reconnects, so the remaining steps of the current pulse see Connected as false.
        /// </summary>
        void RecycleConnection()
        {
            Logger.Log(this, Level.Info, "{0} Recycling Connection...", mLoggingPrefix);
            mConnectionTimeout = DateTime.Now;
            mConnected = false;
        }
    }
}
