/*
 * Polls an IMAP mailbox, downloads new messages and publishes each one as a NewMailMessage on the
 * inherited Subject; it also sends outgoing mail over SMTP or EWS. Connect logs in, reads the
 * server's namespace prefix and creates the processed and failed folders. Each Pulse then recycles
 * a stale connection, fetches a bounded range of inbox headers, downloads up to a per-pulse cap of
 * messages not yet pending, and audits the failed folder. A published message's id stays in a
 * pending dictionary until it is moved to the processed folder or removed, so later pulses skip it
 * while it still sits in the inbox. Server calls on the single Imap client are made under one
 * lock, and a one-minute timer turns per-pulse download counts into rate statistics.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reactive.Subjects;
using System.Threading;
using System.Timers;
using System.Text.RegularExpressions;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Logging;
using Rebex.Mail;
using Rebex.Mime.Headers;
using Rebex.Net;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.BaseServices;
using jaltaRen.Framework.Common.Diagnostics;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.MCC;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Helpers;
using jaltaRen.Storage.Common.Models;

namespace Storage.EmailService
{
    public class EmailConnection : PollingConnection<NewMailMessage>, IEmailConnection
    {
        #region Private Vars

        /// <summary>
        /// Starts unsignalled. Disconnect resets it and waits on it, and Pulse sets it when it
        /// finishes in a disconnected state, so a running pulse can finish its current work before
        /// the session is closed.
        /// </summary>
        private readonly ManualResetEvent mResetEvent = new ManualResetEvent(false);
        private readonly Rebex.Net.Imap mImapConnection;
        /// <summary>
        /// Holds the time of the last recycle, or the construction time before any recycle. Connect
        /// does not update it, so DisconnectIfStaleIntervalExpired forces a recycle once per
        /// ConnectionStaleTimeout, counted from the last recycle.
        /// </summary>
        private DateTime mConnectionTimeout = DateTime.Now;
        private readonly IAlarmProvider mAlarmProvider;
        private readonly string mInboxFolder;
        private readonly string mProcessedFolder;
        private readonly string mFailedFolder;
        /// <summary>
        /// Prefix taken from the NAMESPACE response, including its trailing separator. It is
        /// prepended to the processed and failed folder names but not to the inbox name, and it is
        /// empty when no response line matched.
        /// </summary>
        private string mEmailNamespace;
        private readonly string mLoggingPrefix;
        /// <summary>
        /// Starts true and is set false once a targeted purge throws InvalidOperationException.
        /// After that, every later move purges the whole selected folder instead of one message.
        /// </summary>
        private bool UIDPlusSupportedIMAP = true;
        /// <summary>
        /// Raw connection flag. The Connected getter combines it with the live socket state, while
        /// RecycleConnection and the end of Pulse read or clear it directly without querying the
        /// server.
        /// </summary>
        private bool mConnected;
        private readonly SMTPServer mSmtpServer;
        private readonly IConfigProvider mConfigProvider;
        private readonly bool mTlsEnabled;
        /// <summary>
        /// Volatile because Disconnect reads it from another thread to decide whether it must wait
        /// for the pulse.
        /// </summary>
        private volatile bool mPulseInProgress;
        /// <summary>
        /// Guarded by mPulseTimeLock. It is updated only when header retrieval succeeds, not at the
        /// end of every pulse.
        /// </summary>
        private DateTimeOffset mLastSuccessfulPulseTime = DateTimeOffset.Now;
        private readonly Object mPulseTimeLock = new Object();
        private readonly System.Timers.Timer mTimer;
        /// <summary>
        /// Defaults to DateTime.MinValue, so the first ProcessMessageHeaders call always runs the
        /// day-rollover branch.
        /// </summary>
        private DateTime mToday;

        private readonly Object mImapConnectionLock = new Object();
        /// <summary>
        /// Maps an IMAP unique id to a conversation id. ProcessDownloadedMessage adds the entry
        /// with a null value, and AddOrUpdatePendingList fills in the value later. Its count is
        /// subtracted from the inbox total and added to the header fetch range.
        /// </summary>
        private readonly ConcurrentDictionary<string, object> mPendingInboxItems = new ConcurrentDictionary<string, object>();
        /// <summary>
        /// Maps a pulse's timestamp to the number of messages downloaded in that pulse.
        /// PublishStatistics drops entries older than 60 seconds and sums the rest.
        /// </summary>
        private readonly ConcurrentDictionary<DateTime, long> mEmailReceivedByTime = new ConcurrentDictionary<DateTime, long>();
        private readonly CounterHelper<EmailServiceCounter> mEmailCounterHelper;

        #endregion //Private Vars

        #region Constructors

        /// <summary>
        /// Creates the Imap client without connecting it. The statistics timer is created stopped
        /// and starts only after a successful Connect.
        /// </summary>
        public EmailConnection(IEmailServiceConfiguration serviceConfiguration, IAlarmProvider alarmProvider, 
            Guid id, string host, int port, string username, string password, SMTPServer smtpServer, IConfigProvider configProvider, bool tlsEnabled, string inboxFolder = "Inbox", string processedFolder = "Processed", string failedFolder = "Failed") 
            : base(serviceConfiguration, id, host, port, username, password)
        {
            mAlarmProvider = alarmProvider;
            mInboxFolder = inboxFolder;
            mProcessedFolder = processedFolder;
            mFailedFolder = failedFolder;
            mSmtpServer = smtpServer;

            mImapConnection = new Rebex.Net.Imap();
            mConfigProvider = configProvider;
            mTlsEnabled = tlsEnabled;
            // Produces a prefix such as "[EMAIL:mail.example:agent]" for host "mail.example" and
            // user "agent"; most log lines in this class start with it.
            mLoggingPrefix = string.Format("[{0}:{1}:{2}]", "EMAIL", host, username);

            //setting logging for Rebex for IncomingConnection if setting is set as true
            if (mSmtpServer.EnableRebexTestIncomingConnectionLogs)
            {
                var helperCommon = new HelperCommon();
                // Attaches a debug-level Rebex log writer to the IMAP client, with the log file
                // named after the cleaned FromName of the SMTP server settings.
                this.mImapConnection.LogWriter = new RebexCustomLogger(string.Format("StorageService - Imap Incoming Connection - {0}.log", helperCommon.CleanFileName(mSmtpServer.FromName)), Rebex.LogLevel.Debug);
            }

            // Creates a performance counter set per host. Later writes check it for null before
            // use.
            this.mEmailCounterHelper = PerformanceHelper.CreateCounterHelper<EmailServiceCounter>(host);

            // Fires every 60000 ms with AutoReset on. Elapsed runs on a timer thread and can
            // overlap a pulse, so the per-minute store it reads is a ConcurrentDictionary.
            this.mTimer = new System.Timers.Timer(TimeSpan.FromMinutes(1).TotalMilliseconds) { AutoReset = true };
            this.mTimer.Elapsed += PublishStatistics;
        }

        #endregion //Constructors

        #region Public Properties

        /// <summary>
        /// Downloads counted since local midnight; ProcessMessageHeaders resets it when the date
        /// changes.
        /// </summary>
        public long MessagesReceivedToday { get; private set; }
        /// <summary>
        /// Sum of the downloads recorded in the last 60 seconds, recomputed by PublishStatistics
        /// each minute.
        /// </summary>
        public long MessagesReceivedLastMinute { get; private set; }
        /// <summary>
        /// Running maximum of MessagesReceivedLastMinute for the lifetime of this object; it is
        /// never reset.
        /// </summary>
        public long MaxMessagesReceivedPerMinute { get; private set; }

        /// <summary>
        /// Reports true only when the flag is set and Rebex reports a live connection. If the state
        /// check throws, the getter logs a warning and returns false. The setter writes only the
        /// flag and never opens or closes the session.
        /// </summary>
        public override bool Connected
        {
            get
            {
                var connected = false;
                try
                {
                    lock (this.mImapConnectionLock)
                    {
                        connected = this.mConnected && mImapConnection.GetConnectionState().Connection;
                    }
                }
                catch (Exception)
                {
                    Logger.Log(this, Level.Warning, "Connection check threw an exception. Internet connection might be down.");
                }
                return connected;
            }
            set { mConnected = value; }
        }

        public IEmailServiceConfiguration EmailServiceConfiguration => (IEmailServiceConfiguration)this.ServiceConfiguration;

        public string HostName => Host;

        /// <summary>
        /// Exposes the last recycle time used by the stale-connection check.
        /// </summary>
        public DateTime ConnectionTimeout => mConnectionTimeout;

        #endregion //Public Properties

        public override string ToString()
        {
            return String.Format("{0}:{1} ({2})", Host, Port, Username);
        }

        #region Public Methods

        /// <summary>
        /// Tries implicit TLS first and falls back to explicit TLS only if that attempt returns
        /// false. When mTlsEnabled is false, both attempts make a plain connection, so the second
        /// is only a retry.
        /// </summary>
        public override bool Connect()
        {
            return Connect(SslMode.Implicit) || Connect(SslMode.Explicit);
        }

        /// <summary>
        /// Clears the flag before waiting so that the running ProcessMessageHeaders loop, which
        /// stops as soon as Connected is false, ends early. It waits up to 7 seconds only if a
        /// pulse is in progress, then closes the session under the lock. The timer is stopped in
        /// finally, even when disconnecting throws.
        /// </summary>
        public override void Disconnect()
        {
            try
            {
                Logger.Log(this, Level.Warning, "{0} Attempting to disconnect from server...", mLoggingPrefix);
                mResetEvent.Reset();
                Connected = false;

                // The wait ends when Pulse reaches its end, sees Connected false and sets the
                // event. On timeout the session is closed anyway.
                if (mPulseInProgress && !mResetEvent.WaitOne(new TimeSpan(0, 0, 7)))
                {
                    Logger.Log(this, Level.Warning, "{0} Timeout waiting for connection to finish gracefully. Disconnecting anyway.", mLoggingPrefix);
                }

                lock (this.mImapConnectionLock)
                {
                    this.mImapConnection.Disconnect();
                }

                Logger.Log(this, Level.Warning, "{0} Successfully disconnected from server.", mLoggingPrefix);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
            finally
            {
                this.mTimer.Stop();
            }
        }

        /// <summary>
        /// Reconnect always tears down first; Connect's result is not returned to the caller.
        /// </summary>
        public override void Reconnect()
        {
            Disconnect();
            Connect();
        }

        /// <summary>
        /// Resets StopPulse at the start, so a stop request only affects the pulse it was made
        /// during.
        /// </summary>
        public override void Pulse()
        {
            StopPulse = false;

            // Runs before the Connected check. If the stale interval has expired it clears the
            // flag, and this pulse then skips all mailbox work.
            DisconnectIfStaleIntervalExpired();

            if (Connected)
            {
                mPulseInProgress = true;

                ImapMessageCollection messageHeaders;
                //process each message header in the Inbox
                if (GetMessageHeaderList(out messageHeaders))
                {
                    // Runs only after a successful header fetch, and the last-successful-pulse
                    // time is recorded after the downloads finish.
                    ProcessMessageHeaders(messageHeaders);
                    Logger.Log(this, Level.Verbose, "{0} Finished processing message headers and downloading messages.", mLoggingPrefix);

                    lock (mPulseTimeLock)
                    {
                        mLastSuccessfulPulseTime = DateTime.Now;
                    }
                }
                else
                {
                    Logger.Log(this, Level.Warning, "{0} Since we failed to retrieve the headers, we're going to recycle the connection.", mLoggingPrefix);

                    // A failed header fetch only clears the flag and resets the stale timer. The
                    // session stays open until a later Disconnect or Connect.
                    RecycleConnection();
                }

                // Reads the raw flag rather than Connected, so the audit is skipped right after a
                // recycle without another server round trip.
                if (mConnected)
                {
                    AuditFailedFolder();
                }
            }

            // The event is set only when the connection is down, which is the state Disconnect
            // creates before it waits.
            mPulseInProgress = false;
            // If a pulse ends while still connected, the event stays unsignalled, so a Disconnect
            // that started meanwhile waits out its full timeout.
            if(!Connected) mResetEvent.Set();
        }

        public override DateTimeOffset GetLastSuccessfulPulseTime()
        {
            lock (mPulseTimeLock)
            {
                return this.mLastSuccessfulPulseTime;
            }
        }

        public override void Dispose()
        {
            this.mTimer.Stop();
            this.mTimer.Dispose();
            try
            {
                lock (this.mImapConnectionLock)
                {
                    mImapConnection.Dispose();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Checks if a message is in pending list.
        /// </summary>
        public bool IsExistInPendingList(string searchItem)
        {
            // Searches the dictionary values, which are conversation ids, not server ids. Entries
            // added by ProcessDownloadedMessage hold null until AddOrUpdatePendingList fills them
            // in.
            return !mPendingInboxItems.IsEmpty && mPendingInboxItems.Values.Contains(searchItem);
        }

        /// <summary>
        /// Add or Update the New mail messages with conversation Id for sending email replies.
        /// </summary>
        public bool AddOrUpdatePendingList(IMailItem mailItem)
        {
            if (Logger.ShouldLog(Level.Verbose))
            {
                Logger.Log(this, Level.Verbose, "{0} Adding to Pending list ({1})", mLoggingPrefix, mailItem.ConversationId);
            }

            // Without a server id there is no key, so nothing is stored and false is returned.
            if (string.IsNullOrEmpty(mailItem.MailserverId))
            {
                Logger.Log(this, Level.Error, "{0}, Failed to add in PendingList as Key is null", mLoggingPrefix, mailItem.ConversationId);
                return false; //Can not find from Message Object
            }
            // Adds the id or overwrites an existing entry's value, including the null placeholder
            // written when the message was published.
            mPendingInboxItems.AddOrUpdate(mailItem.MailserverId, mailItem.ConversationId, (k, v) => mailItem.ConversationId);
            return true;
        }

        /// <summary>
        /// Remove New mail meesages from pending list after Smtp receive (sending) attempt.
        /// </summary>
        public bool RemoveFromPendingList(IMailItem mailItem)
        {
            Logger.Log(this, Level.Verbose, "{0} Removing message from Pending list ({1})", mLoggingPrefix, mailItem.ConversationId);

            object conversationId;
            // Returns false when the id is not pending. Removing it lets the next pulse fetch the
            // message again if it is still in the inbox.
            return !mPendingInboxItems.IsEmpty && mPendingInboxItems.TryRemove(mailItem.MailserverId, out conversationId);
        }

        public bool MarkAsFailed(IMailItem mailItem)
        {
            Logger.Log(this, Level.Verbose, "{0} Moving message to failed folder", mLoggingPrefix);
            // Any failure to move here raises the same UnableToMoveEmailsToProcesssedFolder alarm
            // that processed-folder moves use.
            return MoveMailToFolder(mailItem, mFailedFolder);
        }

        public bool MarkAsProcessed(IMailItem mailItem)
        {
            Logger.Log(this, Level.Verbose, "{0} Moving message to processed folder ({1})", mLoggingPrefix, mailItem.ConversationId);
            return MoveMailToFolder(mailItem, mProcessedFolder);
        }

        public bool MoveMailToFolder(IMailItem mailItem, string folder)
        {
            // A null conversation id becomes empty, so log lines fall back to the server id.
            return MoveMailToFolder(mailItem.MailserverId, mailItem.ConversationId ?? string.Empty, folder);
        }

        /// <summary>
        /// Moves a message in three steps: copy it to the destination, flag the original as
        /// deleted, then expunge it. A failure at any step is logged and rethrown to the outer
        /// catch, which raises the move alarm and returns false. A full success clears that alarm.
        /// </summary>
        public bool MoveMailToFolder(string mailServerId, string conversationId, string destinationFolder)
        {
            bool mailMoved = false;
            try
            {
                lock (this.mImapConnectionLock)
                {
                    //attempt to copy the message to the target folder
                    try
                    {
                        // The destination is the namespace prefix plus the folder name, for
                        // example "INBOX." + "Processed" gives "INBOX.Processed".
                        mImapConnection.CopyMessage(mailServerId, mEmailNamespace + destinationFolder);
                    }
                    catch
                    {
                        Logger.Log(this, Level.Error, "{0}, Failed to copy message ({1}) to {2} folder", mLoggingPrefix, String.IsNullOrEmpty(conversationId) ? mailServerId : conversationId, mEmailNamespace + destinationFolder);
                        throw;
                    }

                    //flag the current message as deleted
                    try
                    {
                        mImapConnection.DeleteMessage(mailServerId);
                    }
                    catch
                    {
                        Logger.Log(this, Level.Error, "{0}, Failed to flag message ({1}) as deleted", mLoggingPrefix, String.IsNullOrEmpty(conversationId) ? mailServerId : conversationId);
                        throw;
                    }

                    //Attempt to use a more specific purge operation on the specific message ID, for servers that support UIDPLUS
                    try
                    {
                        // A targeted purge expunges only this id. The generic purge expunges every
                        // message flagged as deleted in the selected folder.
                        if (UIDPlusSupportedIMAP)
                        {
                            mImapConnection.Purge(new ImapMessageSet(mailServerId));
                        }
                        else
                        {
                            mImapConnection.Purge();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Only InvalidOperationException switches to the generic purge for all
                        // later moves; other errors leave the targeted purge enabled.
                        if (ex is InvalidOperationException)
                        {
                            Logger.Log(this, Level.Error, "{0} Imap Server does not support newer Purge UID commands, will revert to generic Purge", mLoggingPrefix);
                            UIDPlusSupportedIMAP = false;
                        }
                        Logger.Log(this, Level.Error, "{0}, Imap Server Failed to purge message ({1})", mLoggingPrefix, String.IsNullOrEmpty(conversationId) ? mailServerId : conversationId);

                        //Undo the deleted flag so we can retry on the next pulse
                        try
                        {
                            Logger.Log(this, Level.Error, "{0}, Removing Deleted flag from ({1}) to allow for retry", mLoggingPrefix, String.IsNullOrEmpty(conversationId) ? mailServerId : conversationId);
                            // Clearing the deleted flag makes the message visible again to the
                            // IsDeleted filters used when headers are fetched, so a later pulse
                            // can retry it.
                            mImapConnection.UndeleteMessage(mailServerId);
                        }
                        catch (Exception ex2)
                        {
                            Logger.Log(this, Level.Error, "{0}, Unable to remote Deleted flag from ({1})", mLoggingPrefix, String.IsNullOrEmpty(conversationId) ? mailServerId : conversationId);
                            Logger.Log(this, ex2);
                        }
                        throw;
                    }
                }

                Logger.Log(this, Level.Verbose, "{0} Successfully moved message ({1}) to {2} folder", mLoggingPrefix, String.IsNullOrEmpty(conversationId) ? mailServerId : conversationId, destinationFolder);

                mAlarmProvider.ClearAlarm(AlarmIdentifiers.UnableToMoveEmailsToProcesssedFolder, AlarmUtil.JoinClassifiers(Username, Host));
                mailMoved = true;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "{0}, Failed to move message ({1}) to {2} folder", mLoggingPrefix, String.IsNullOrEmpty(conversationId) ? mailServerId : conversationId, mEmailNamespace + destinationFolder);
                Logger.Log(this, ex);

                this.ConversationLog(Level.Warning, conversationId, "Raising UnableToMoveEmailsToProcesssedFolder alarm for [{0}]", AlarmUtil.JoinClassifiers(Username, Host));
                mAlarmProvider.RaiseAlarm(AlarmIdentifiers.UnableToMoveEmailsToProcesssedFolder, AlarmUtil.JoinClassifiers(Username, Host));
            }
            finally
            {
                // Runs whether the move succeeded or not, and only for the processed folder. The
                // pending entry is dropped even after a failed move, so the message can be fetched
                // again on a later pulse. Moves to the failed folder keep their pending entry.
                if (destinationFolder == mProcessedFolder && !mPendingInboxItems.IsEmpty && mPendingInboxItems.ContainsKey(mailServerId))
                {
                    object conversationIdee;
                    mPendingInboxItems.TryRemove(mailServerId, out conversationIdee);
                }
            }
            return mailMoved;
        }

        /// <summary>
        /// Returns an empty list when not connected. Selecting the folder changes the client's
        /// current folder, which GetMessageHeaderList reads on the next pulse.
        /// </summary>
        internal IList<MailItem> GetMessageHeaders(string folder)
        {
            IList<MailItem> rebuiltMessageHeaders = new List<MailItem>();

            if (Connected)
            {
                ImapMessageCollection rebexMessageHeaders;
                lock (this.mImapConnectionLock)
                {
                    mImapConnection.SelectFolder(folder);
                    rebexMessageHeaders = mImapConnection.GetMessageList(ImapMessageSet.All, ImapListFields.Envelope);
                }

                // Messages flagged as deleted but not yet expunged are left out.
                foreach (var messageHeader in rebexMessageHeaders.Where(m => !m.IsDeleted))
                {
                    MailItem mailItem = new MailItem { MailserverId = messageHeader.UniqueId, Subject = messageHeader.Subject};
                    rebuiltMessageHeaders.Add(mailItem);
                }
            }

            return rebuiltMessageHeaders;
        }

        /// <summary>
        /// Returns a NewMailMessage with no stream when not connected. After Save, the
        /// MemoryStream's position is at its end, so a reader must rewind it first.
        /// </summary>
        internal NewMailMessage GetMessage(string folder, string mailserverId)
        {
            NewMailMessage newMailMessage = new NewMailMessage();

            if (Connected)
            {
                MailMessage msg;
                lock (this.mImapConnectionLock)
                {
                    mImapConnection.SelectFolder(folder);
                    msg = mImapConnection.GetMailMessage(mailserverId);
                }
                var stream = new MemoryStream();
                msg.Save(stream, MailFormat.Mime);
                newMailMessage = new NewMailMessage
                {
                    MailStream = stream,
                    SmtpServerId = Id
                };

            }

            return newMailMessage;
        }

        /// <summary>
        /// Chooses the transport from OutgoingServerProtocol; any value other than SMTP or EWS
        /// sends nothing. Both clients are disposed by using blocks, so each call opens and closes
        /// its own session.
        /// </summary>
        public void Send(MailMessage mailMessage, string conversationId, bool disableRebexSmtpPipliningAndChunking = true)
        {
            Logger.Log(this, Level.Info, "Sending Email {5} using... Server: {0}, Port: {1}, SSL: {2}, SMTPAuth: {3} for User: {4}, Protocol: {6}", mSmtpServer.OutgoingServerName, mSmtpServer.Port, mSmtpServer.EnableSSL, mSmtpServer.IsSMTPAutheticationRequired, mSmtpServer.Username, conversationId, mSmtpServer.OutgoingServerProtocol);

            if (mSmtpServer.OutgoingServerProtocol == OutgoingMailServerProtocol.SMTP)
            {
                // A fresh SMTP client per send means the extension changes below apply only to
                // this message.
                using (var smtp = new Rebex.Net.Smtp())
                {
                    //setting Logging for Rebex if outgoing connection logging option is set as true
                    if (mSmtpServer.EnableRebexTestOutgoingConnectionLogs)
                    {
                        var helperCommon = new HelperCommon();
                        smtp.LogWriter = new RebexCustomLogger(string.Format("StorageService - Smtp Outgoing Connection - {0}", helperCommon.CleanFileName(mSmtpServer.FromName)), Rebex.LogLevel.Debug);
                    }

                    //Rebex has added a few options, that are enabled by default (AUTH LOGIN, Checksum, Pipelining, and Chunking)
                    //However Microsoft Outlook locally hosted might have a bug around pipelining, and chunking, when used with Windows... So we are turning off 2 options by default,
                    //Because it only took off a byte when receiving an email.
                    //Also some MTA's (ex. Right Fax) would not work without the pipelining/chunking disabled, which indicated a Carriage return \r was needed to fix the line on the server.
                    //Additionally, Rebex discovered Validate Checksum would fail, with encrypted ctr codes. AUTH login was not an issue, so they left auth login enabled.
                    if (disableRebexSmtpPipliningAndChunking)
                    {
                        Logger.Log(this, Level.Verbose, "Setting RebexAlternateSendOptions by turning off Pipelining and Chunking during send.");

                        //Pipelining and Chunking, do not have an option to turn off, by us, however we can remove the extension,
                        //which if it were already attempted would result in a system.objectdisposed exception below in .Send()
                        smtp.EnabledExtensions = smtp.EnabledExtensions & ~SmtpExtensions.Pipelining;
                        smtp.EnabledExtensions = smtp.EnabledExtensions & ~SmtpExtensions.Chunking;
                    }

                    // With EnableSSL the connection uses explicit TLS; otherwise it connects
                    // without TLS.
                    if (mSmtpServer.EnableSSL)
                    {
                        smtp.Connect(mSmtpServer.OutgoingServerName, mSmtpServer.Port, SslMode.Explicit);
                    }
                    else
                    {
                        smtp.Connect(mSmtpServer.OutgoingServerName, mSmtpServer.Port);
                    }

                    if (mSmtpServer.IsSMTPAutheticationRequired)
                    {
                        // SmtpAuthentication.Auto lets the client pick an authentication method
                        // the server offers.
                        smtp.Login(mSmtpServer.Username, mSmtpServer.Password, SmtpAuthentication.Auto);
                    }

                    smtp.Send(mailMessage);
                }
            }
            else if (mSmtpServer.OutgoingServerProtocol == OutgoingMailServerProtocol.EWS)
            {
                // The EWS path always uses implicit TLS; EnableSSL is not consulted.
                using (var ews = new Rebex.Net.Ews())
                {
                    //Accept Localhost connections
                    ews.Settings.SslServerCertificateVerifier = new PfVerifier();

                    //Sets the SMATP timeout, the Imap timeout seems to based off the keepalive set on this perhaps...
                    ews.Timeout = mSmtpServer.OutgoingConnectionTimeout * 1000;

                    // The guard checks this connection's own Host and Port. When either is
                    // missing, it logs and returns without sending or throwing.
                    if (string.IsNullOrEmpty(Host) || Port == 0)
                    {
                        Logger.Log(this, Level.Error, "Host ({0}) or Port ({1}) were not supplied for sending connection!", mSmtpServer.OutgoingServerName, mSmtpServer.Port);
                        return;
                    }

                    Logger.Log(this, Level.Info, "Attempting EWS connection for sending to IP: {0}; Port: {1}; Security: {2}", mSmtpServer.OutgoingServerName, mSmtpServer.Port, SslMode.Implicit);
                    ews.Connect(mSmtpServer.OutgoingServerName, mSmtpServer.Port, SslMode.Implicit);

                    if (mSmtpServer.IsSMTPAutheticationRequired)
                    {
                        ews.Login(mSmtpServer.Username, mSmtpServer.Password);
                    }

                    // The explicit Disconnect runs only when SendMessage succeeds; on an
                    // exception, disposal alone ends the session.
                    ews.SendMessage(mailMessage);
                    ews.Disconnect();
                }
            }
        }

        /// <summary>
        /// Rewinds and loads the given stream as the original message. It builds an HTML reply
        /// whose body is the new text, two line breaks, the original subject, two more line breaks
        /// and the original HTML body. The reply goes out through a fixed external SMTP host on
        /// port 587 with explicit TLS, using this connection's IMAP credentials. Errors are only
        /// logged.
        /// </summary>
        internal void SendMailTest(string toAddress, string fromAddress, string subject, string body, Stream replyFromMailStream)
        {
            try
            {
                var msg = new MailMessage();

                replyFromMailStream.Position = 0;
                msg.Load(replyFromMailStream);

                var reply = new MailMessage
                {
                    To = new MailAddressCollection(toAddress),
                    From = new MailAddressCollection(fromAddress),
                    Subject = subject,
                    BodyHtml = body + Environment.NewLine + Environment.NewLine + msg.Subject + Environment.NewLine + Environment.NewLine + msg.BodyHtml
                };
                using (var smtp = new Rebex.Net.Smtp())
                {
                    smtp.Connect("smtp.gmail.com", 587, SslMode.Explicit);
                    smtp.Login(Username, Password);
                    smtp.Send(reply);
                    smtp.Disconnect();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        #endregion //Public Methods

        #region Private Methods

        /// <summary>
        /// Clears the flag first, so any early return or exception leaves the connection reported
        /// as down. The timer starts and the flag is set only after login, namespace discovery,
        /// folder creation and inbox selection have all succeeded.
        /// </summary>
        private bool Connect(SslMode security)
        {
            try
            {
                Connected = false;

                // Load Diffie-Hellman key size from config
                mImapConnection.Settings.SslMinimumDiffieHellmanKeySize = Properties.Settings.Default.SslMinimumDiffieHellmanKeySize;
                // Installs the same PfVerifier certificate checker that the EWS send path uses.
                mImapConnection.Settings.SslServerCertificateVerifier = new PfVerifier();

                // Returns false without touching the server when host, port or username is
                // missing.
                if (string.IsNullOrEmpty(Host) || Port == 0 || string.IsNullOrEmpty(Username))
                {
                    Logger.Log(this, Level.Error, "Host ({0}), Port ({1}) or Username ({2}) were not supplied!", Host, Port, Username);
                    return false;
                }

                Logger.Log(this, Level.Info, "Attempting IMAP connection to IP: {0}; Port: {1}; Security: {2}", Host, Port, security);

                // The timeout, connect, login, NAMESPACE exchange and folder setup run as one unit
                // under the lock, so no pulse or move can use the client halfway through setup.
                lock (this.mImapConnectionLock)
                {
                    //Sets the IMAP timeout
                    mImapConnection.Timeout = mSmtpServer.IncommingConnectionTimeout*1000;

                    // The security mode is passed only when TLS is enabled; otherwise the plain
                    // Connect overload is used.
                    if (mTlsEnabled)
                    {
                        mImapConnection.Connect(Host, Port, security);
                    }
                    else
                    {
                        mImapConnection.Connect(Host, Port);
                    }

                    Logger.Log(this, Level.Info, "Successfully connected to IMAP using IP: {0}; Port: {1}; Security: {2}", Host, Port, security);

                    Logger.Log(this, Level.Info, "Attempting IMAP login using user: {0}", Username);
                    mImapConnection.Login(Username, Password);
                    Logger.Log(this, Level.Info, "Successfully Logged into IMAP using user: {0}", Username);

                    //The entire list has not been sent to us in the rebexinstance mImapConnection.Namespace.
                    Regex rgx = new Regex(@"\* NAMESPACE \(\(""(.*?)""");
                    // Sends a raw NAMESPACE command and reads the reply directly. The pattern
                    // captures the first quoted string in the personal namespace list, such as
                    // INBOX. from a line like * NAMESPACE (("INBOX." ".")) NIL NIL.
                    mImapConnection.SendCommand("NAMESPACE");
                    ImapResponse namespaceResponse = mImapConnection.ReadResponse();
                    string getNamespaceString = "";
                    // If several lines match, the last one wins; if none match, the captured group
                    // is empty and the folders are created at the root.
                    foreach (ImapResponseLine responseLine in namespaceResponse.GetLines())
                    {
                        if (rgx.IsMatch(responseLine.Raw))
                        {
                            getNamespaceString = responseLine.Raw;
                        }
                    }
                    mEmailNamespace = rgx.Match(getNamespaceString).Groups[1].Value; //Group 1 includes trailing dot separator

                    Logger.Log(this, Level.Info, "IMAP Namespace is: '{0}'", mEmailNamespace);

                    //create the specified email folders if they don't already exist
                    if (!mImapConnection.FolderExists(mEmailNamespace + mProcessedFolder))
                    {
                        Logger.Log(this, Level.Info, "{0} Attempting to create processed folder '{1}'", mLoggingPrefix, mEmailNamespace + mProcessedFolder);
                        mImapConnection.CreateFolder(mEmailNamespace + mProcessedFolder);
                        Logger.Log(this, Level.Info, "{0} Successfully created folder '{1}'", mLoggingPrefix, mEmailNamespace + mProcessedFolder);
                    }
                    if (!mImapConnection.FolderExists(mEmailNamespace + mFailedFolder))
                    {
                        Logger.Log(this, Level.Info, "{0} Attempting to create failed folder '{1}'", mLoggingPrefix, mEmailNamespace + mFailedFolder);
                        mImapConnection.CreateFolder(mEmailNamespace + mFailedFolder);
                        Logger.Log(this, Level.Info, "{0} Successfully created folder '{1}'", mLoggingPrefix, mEmailNamespace + mFailedFolder);
                    }

                    //select the specified email folder
                    mImapConnection.SelectFolder(mInboxFolder, false);
                }
                // The timer starts only after a successful connect. Disconnect stops it, but a
                // recycle does not.
                mTimer.Start();
                Connected = true;
            }
            catch (ImapException ex)
            {
                Logger.Log(this, Level.Error, "Error connecting to IMAP server. Status: {0}; Response: {1}; Exception: {2}", ex.Status, ex.Response, ex);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }

            // Re-reads Connected, so the result also requires the live socket state reported by
            // Rebex.
            return Connected;
        }

        /// <summary>
        /// Drops entries older than 60 seconds and sums the rest. For example, pulses recorded at
        /// 10:00:05 with 3 downloads and at 10:00:35 with 2, read at 10:01:10, leave only the
        /// second entry, so the last minute shows 2.
        /// </summary>
        void PublishStatistics(object sender, ElapsedEventArgs e)
        {
            foreach (var kvp in mEmailReceivedByTime.Where(kvp => (DateTime.Now - kvp.Key).TotalSeconds > 60).ToList())
            {
                long val;
                mEmailReceivedByTime.TryRemove(kvp.Key, out val);
            }

            MessagesReceivedLastMinute = mEmailReceivedByTime.Sum(kvp => kvp.Value);
            // Only raises the maximum; a quieter minute never lowers it.
            MaxMessagesReceivedPerMinute = Math.Max(MaxMessagesReceivedPerMinute, MessagesReceivedLastMinute);

            if (mEmailCounterHelper != null)
            {
                mEmailCounterHelper.RawValue(EmailServiceCounter.EmailsProcessedLastMinute, MessagesReceivedLastMinute);
            }

            Logger.Log(Level.Info, $"Messages received with [{Host}] - Last minute:[{MessagesReceivedLastMinute}] Max per minute:[{MaxMessagesReceivedPerMinute}] Today:[{MessagesReceivedToday}]");
        }

        #endregion //Private Methods

        /// <summary>
        /// Raises the EmailsInFailedFolder alarm while the failed folder holds any message and
        /// clears it once the folder is empty. Errors are only logged, so a failed audit leaves the
        /// alarm in its previous state.
        /// </summary>
        private void AuditFailedFolder()
        {
            try
            {
                Logger.Log(this, Level.Verbose, "{0} Auditing Failed Folder", mLoggingPrefix);

                ImapFolder folderStatus;
                lock (this.mImapConnectionLock)
                {
                    folderStatus = mImapConnection.GetFolderInfo(mEmailNamespace + mFailedFolder);
                }

                if (folderStatus.TotalMessageCount == 0)
                {
                    mAlarmProvider.ClearAlarm(AlarmIdentifiers.EmailsInFailedFolder, AlarmUtil.JoinClassifiers(Username, Host));
                }
                else
                {
                    mAlarmProvider.RaiseAlarm(AlarmIdentifiers.EmailsInFailedFolder, AlarmUtil.JoinClassifiers(Username, Host));
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
            finally
            {
                Logger.Log(this, Level.Verbose, "{0} Finished Auditing Failed Folder", mLoggingPrefix);
            }
        }

        /// <summary>
        /// Returns true with an empty collection when there is nothing new to read. It returns
        /// false only on an exception, which makes Pulse recycle the connection.
        /// </summary>
        private bool GetMessageHeaderList(out ImapMessageCollection messageHeaderList)
        {
            messageHeaderList = new ImapMessageCollection();

            try
            {
                lock (mImapConnectionLock)
                {
                    //How often the Imap Server should poll in intervals... This may not work for all servers
                    if (Properties.Settings.Default.EmailService_ImapCheckForUpdatesEnabled)
                    {
                        // Converts the configured TimeSpan to whole milliseconds for
                        // CheckForUpdates.
                        mImapConnection.CheckForUpdates((int)Properties.Settings.Default.EmailService_ImapCheckForUpdatesInterval.TotalMilliseconds);
                    }

                    // Headers are fetched by sequence number from the first message on, so a
                    // message left at a low sequence number is still seen; the ones already
                    // queued and still awaiting a move are skipped by id.
                    int exists = mImapConnection.GetFolderInfo(mImapConnection.CurrentFolder.Name).TotalMessageCount;
                    // When the pending count reaches or exceeds the message count, the fetch is
                    // skipped; for example, 4 messages with 4 pending returns true with no
                    // headers.
                    if (exists - mPendingInboxItems.Count <= 0)
                    {
                        Logger.Log(this, Level.Verbose, "{0} There were no message headers to retrieve in the Inbox", mLoggingPrefix);
                        return true;
                    }


                    // Example: 10 messages exist, 3 pending, MaxHeadersToDownload 5: fetch
                    // sequence numbers 1 to 8, and the pending ones are filtered out by id. With
                    // 12 existing the range is still 1 to 8; with 6 existing it is 1 to 6.
                    int nextToFetch = 1;
                    int toFetch = Math.Min(mPendingInboxItems.Count + EmailServiceConfiguration.MaxHeadersToDownload, exists);
                    var messageRange = new ImapMessageSet();
                    // The range always starts at sequence 1. Messages beyond the window are
                    // reached only after earlier ones leave the inbox.
                    messageRange.AddRange(nextToFetch, toFetch);

                    Logger.Log(this, Level.Verbose, "{0} Retrieving {1} message headers from the Inbox", mLoggingPrefix, (toFetch - nextToFetch) + 1);
                    //Retrieve the message headers
                    messageHeaderList = mImapConnection.GetMessageList(messageRange, ImapListFields.UniqueId | ImapListFields.Flags);
                    // The logged count leaves out deleted and pending messages, so it can be lower
                    // than the requested range.
                    Logger.Log(this, Level.Info, "{0} Retrieved {1} messages headers from the Inbox", mLoggingPrefix, messageHeaderList.Count(m => !m.IsDeleted && !mPendingInboxItems.ContainsKey(m.UniqueId)));
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Warning, "{0} Failed to retrieve messages headers from the Inbox...", mLoggingPrefix);
                Logger.Log(this, ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Filters out deleted and pending messages and stops as soon as the connection drops or
        /// StopPulse is set. The per-pulse cap counts every download attempt, not only the
        /// successful ones. With a cap of 2 and a failed first download, attempt 1 fails, attempt 2
        /// succeeds, and the third header hits the cap, giving one download.
        /// </summary>
        private void ProcessMessageHeaders(IEnumerable<ImapMessageInfo> messageHeaderList)
        {
            try
            {
                int messageCount = 1;
                long downloadedEmailCount = 0;
                //Download/process each message but cap it at our limit
                foreach (ImapMessageInfo messageHeader in messageHeaderList.Where(m => !m.IsDeleted && !mPendingInboxItems.ContainsKey(m.UniqueId)).TakeWhile(messageHeader => Connected).TakeWhile(messageHeader => !StopPulse))
                {
                    // do not process any more messages if max emails to process per pulse have been exceeded
                    if (messageCount > EmailServiceConfiguration.MaxEmailsToProcessPerPulse)
                    {
                        Logger.Log(this, Level.Info, "{0} We have reached the max number of emails to process per pulse ({1}). Waiting for next pulse to continue...", mLoggingPrefix, EmailServiceConfiguration.MaxEmailsToProcessPerPulse);
                        break;
                    }

                    MailMessage mailMessage = DownloadMessage(messageHeader, messageCount);
                    // A null result, whether from an exception or from the server, is skipped
                    // without a move, so the message stays in the inbox and is tried again next
                    // pulse.
                    if (mailMessage != null)
                    {
                        //Setting up this connection to ignore headers that can not be parsed correctly. RFC errors may be present.
                        mailMessage.Settings.IgnoreUnparsableHeaders = true;

                        ProcessDownloadedMessage(messageHeader, mailMessage);
                        downloadedEmailCount++;
                    }
                    messageCount++;
                }

                // Date changed, reset messagesReceived count to keep count for today only
                if (mToday.Date != DateTime.Now.Date)
                {
                    MessagesReceivedToday = 0;
                    mToday = DateTime.Now.Date;
                }

                // A pulse with zero downloads is recorded too. Two pulses with the same timestamp
                // share one key, and the later count overwrites the earlier one.
                mEmailReceivedByTime[DateTime.Now] = downloadedEmailCount;
                MessagesReceivedToday = MessagesReceivedToday + downloadedEmailCount;
                
                if (mEmailCounterHelper != null)
                {
                    mEmailCounterHelper.RawValue(EmailServiceCounter.EmailsProcessedLastPulse, downloadedEmailCount);
                    mEmailCounterHelper.RawValue(EmailServiceCounter.EmailsProcessedToday, MessagesReceivedToday);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Warning, "{0} Failed to process message headers from the Inbox...", mLoggingPrefix);
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Logs use the header's Message-ID, or the IMAP unique id when Message-ID is null. Any
        /// exception is logged and turned into a null return.
        /// </summary>
        private MailMessage DownloadMessage(ImapMessageInfo messageHeader, int messageNumber)
        {
            try
            {
                Logger.Log(this, Level.Verbose, "{0} Retrieving message index {1} (Message Header ID: {2})", mLoggingPrefix, messageNumber, messageHeader.MessageId ?? (MessageId)messageHeader.UniqueId);

                MailMessage mailMessage;
                lock (this.mImapConnectionLock)
                {
                    mailMessage = mImapConnection.GetMailMessage(messageHeader.UniqueId);
                }

                Logger.Log(this, mailMessage == null ? Level.Error : Level.Verbose, "{0} Retrieved message index {1} (Message Header ID: {2}{3})", mLoggingPrefix, messageNumber, messageHeader.MessageId ?? (MessageId)messageHeader.UniqueId, mailMessage == null ? ", Mail message was null!" : ", Mail message ID: " + mailMessage.MessageId);
                return mailMessage;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "{0} Could not retrieve message index {1} (Message Header ID: {2}). {3}", mLoggingPrefix, messageNumber, messageHeader.MessageId ?? (MessageId)messageHeader.UniqueId, ex.Message);
                Logger.Log(this, ex);
            }
            return null;
        }

        /// <summary>
        /// Cleans the message, wraps it in a MailItem keyed by its IMAP unique id, serialises it to
        /// MIME and publishes it. A parse failure moves the message to the failed folder by raw id,
        /// because there is no MailItem yet. A serialisation failure moves it through MarkAsFailed.
        /// In both cases nothing is published and no pending entry is added.
        /// </summary>
        private void ProcessDownloadedMessage(ImapMessageInfo messageHeader, MailMessage mailMessage)
        {
            try
            {
                // Work around TFS 1654747. Some messages start with non-printable chars, which cause problems
                mailMessage.CleanNonPrintableChars();

                // Rebex change for TFS 1923540
                mailMessage.CleanToFields();

                MemoryStream stream = new MemoryStream();

                IMailItem mailItem;
                try
                {
                    //Due to the ignore unparsable headers setting, we will allow an exception to be thrown here, where a few require attempts to rebuild the email, assigned to the mailitem before it reaches the queue.
                    mailItem = new MailItem(mailMessage, messageHeader.UniqueId);
                }
                catch (Exception ex)
                {
                    Logger.Log(this, Level.Error, "Failed to parse message. Moving mail item to Failed Folder.");
                    Logger.Log(this, ex);
                    MoveMailToFolder(messageHeader.UniqueId, string.Empty, mFailedFolder);
                    return;
                }

                try
                {
                    mailMessage.Save(stream, MailFormat.Mime);
                }
                catch (Exception ex)
                {
                    Logger.Log(this, Level.Error, "Failed to save mail message to memory stream. Moving mail item to Failed Folder.");
                    Logger.Log(this, ex);

                    MarkAsFailed(mailItem);
                    return;
                }
                // The pending entry is added before publishing, so a subscriber that finishes the
                // message synchronously can still find and remove it. TryAdd keeps an existing
                // value, so a conversation id already recorded is not overwritten.
                mPendingInboxItems.TryAdd(messageHeader.UniqueId, null);
                // The stream's position is at its end after Save; subscribers must rewind it
                // before reading.
                Subject.OnNext(new NewMailMessage { MailStream = stream, SmtpServerId = Id, MailItem = mailItem });
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Compares the time since the last recycle with the configured limit. With a limit of 5
        /// minutes and a last recycle at 10:00:00, the first pulse after 10:05:00 recycles and
        /// restarts the count from that moment.
        /// </summary>
        private void DisconnectIfStaleIntervalExpired()
        {
            //if enough time has passed, we need to reconnect due to a rebex bug of going stale after awhile (typically 5 mins), we have not found the cause of this.
            if ((DateTime.Now - mConnectionTimeout) > EmailServiceConfiguration.ConnectionStaleTimeout)
            {
                Logger.Log(this, Level.Info, "{0} The stale interval has expired. We are purposely reconnecting to the server in order to prevent an issue with a stale connection.", mLoggingPrefix);
                RecycleConnection();
            }
        }

        /// <summary>
        /// Marks the connection as down and restarts the stale timer without closing the Rebex
        /// session. Connected stays false until a later Connect succeeds.
        /// </summary>
        private void RecycleConnection()
        {
            Logger.Log(this, Level.Info, "{0} Recycling Connection...", mLoggingPrefix);
            mConnectionTimeout = DateTime.Now;
            mConnected = false;
        }
    }
}
