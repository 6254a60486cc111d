/*
 * Polls a Gmail mailbox over IMAP using XOAUTH2 service-account tokens, publishes each new message
 * as a NewMailMessage on the base class's Subject, and sends outgoing mail over SMTP with the same
 * token. Connect logs in, reads the IMAP namespace prefix and makes sure the inbox, processed and
 * failed folders exist. Each Pulse then fetches a window of headers, skips any UniqueId already in
 * the pending dictionary, downloads the rest and marks them pending. Downstream code later calls
 * MarkAsProcessed, MarkAsFailed or RemoveFromPendingList to move a message and release its pending
 * entry. One Imap session serves the pulse, folder moves and connection checks, so most calls on
 * it go through mImapConnectionLock.
 */
#region Usings

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Diagnostics;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Storage.Common.Helpers;
using jaltaRen.Storage.Common.Models;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Logging;
using System.Threading;
using System.Timers;
using Rebex.Mail;
using Rebex.Mime.Headers;
using Rebex.Net;
using Timer = System.Timers.Timer;
using jaltaRen.Framework.Common.BaseServices;

#endregion

namespace GmailOAuth
{
	public class EmailGmailOAuthConnection : PollingConnection<NewMailMessage>, IEmailConnection
	{
		#region Members

		/// <summary>
		/// The single IMAP session for this mailbox, shared by the pulse, folder moves, Connected
		/// checks and Dispose; mImapConnectionLock guards most calls on it.
		/// </summary>
		private readonly Imap mImapConnection;

		private readonly IAlarmProvider mAlarmProvider;
		private readonly string mInboxFolder;
		private readonly string mProcessedFolder;
		private readonly string mFailedFolder;
		/// <summary>
		/// Prefix read from the server's NAMESPACE reply in Connect and put in front of folder
		/// names for creation, moves and the failed-folder audit; it is empty until Connect has
		/// read it, or when no NAMESPACE line matched.
		/// </summary>
		private string mEmailNamespace;
		private readonly string mLoggingPrefix;
		/// <summary>
		/// Starts unsignalled; Disconnect resets it and waits on it, and Pulse sets it when it
		/// finishes while Connected is false.
		/// </summary>
		private readonly ManualResetEvent mResetEvent = new ManualResetEvent( false );

		private bool mConnected;
		private readonly bool mTlsEnabled;
		private SMTPServer mMailServer;
		/// <summary>
		/// Bearer token shared by the IMAP and SMTP logins; an empty value makes Connect and Send
		/// request a new one before logging in.
		/// </summary>
		private string mAccessToken = string.Empty;

		private DateTimeOffset mLastSuccessfulPulseTime = DateTimeOffset.Now;
		private readonly object mPulseTimeLock = new object();
		/// <summary>
		/// True for the duration of a connected Pulse, so Disconnect knows whether it must wait on
		/// mResetEvent.
		/// </summary>
		private volatile bool mPulseInProgress;
		/// <summary>
		/// Holds the time of construction or of the last RecycleConnection; the stale interval is
		/// measured from it.
		/// </summary>
		private DateTime mConnectionTimeout = DateTime.Now;
		private readonly object mImapConnectionLock = new object();
		/// <summary>
		/// Maps IMAP UniqueId to conversation id for messages already published but not yet
		/// resolved. A null value means the item was published before AddOrUpdatePendingList set
		/// its conversation id. Each pulse skips pending ids and subtracts their count from the
		/// inbox total.
		/// </summary>
		private readonly ConcurrentDictionary<string, object> mPendingInboxItems = new ConcurrentDictionary<string, object>();

		private readonly Timer mTimer;
		private DateTime mToday;
		/// <summary>
		/// Per-pulse download counts, keyed by the time each pulse finished; PublishStatistics
		/// drops entries older than 60 seconds and sums the rest.
		/// </summary>
		private readonly ConcurrentDictionary<DateTime, long> mEmailReceivedByTime = new ConcurrentDictionary<DateTime, long>();
		private readonly CounterHelper<EmailServiceCounter> mEmailCounterHelper;

		#endregion

		#region Constructor ~ Destructor

		public EmailGmailOAuthConnection(
			IEmailServiceConfiguration serviceConfiguration,
			IAlarmProvider alarmProvider,
			Guid id,
			string OAuthServer,
			int port,
			string OAuthUsername,
			string password,
			SMTPServer smtpServer,
			IConfigProvider configProvider,
			bool tlsEnabled,
			string inboxFolder = "Inbox",
			string processedFolder = "Processed",
			string failedFolder = "Failed" )
			: base( serviceConfiguration, id, OAuthServer, port, OAuthUsername, password )
		{
			mAlarmProvider = alarmProvider;
			mInboxFolder = inboxFolder;
			mProcessedFolder = processedFolder;
			mFailedFolder = failedFolder;
			mImapConnection = new Imap();
			mTlsEnabled = tlsEnabled;
			mMailServer = smtpServer;
			mLoggingPrefix = $"[Gmail OAuth:{OAuthServer}:{OAuthUsername}]";

			// first let's generate the lates access_token
			try
			{
				// The token is fetched at construction; if this fails, it stays empty and Connect
				// or Send requests it again.
				mAccessToken = GmailHelper.RequestAccessToken( mMailServer.OAuthServiceAccountKey, mMailServer.OAuthUsername );
			}
			catch ( OAuthGcpException ex )
			{
				Logger.Log( Level.Error, $"{mLoggingPrefix} - {ex.Message}." );
			}

			if ( mMailServer.EnableRebexTestOutgoingConnectionLogs )
			{
				HelperCommon helper = new HelperCommon();
				mImapConnection.LogWriter = new RebexCustomLogger( $"StorageService - Gmail OAuth Connection - {helper.CleanFileName( mMailServer.FromName )}", Rebex.LogLevel.Debug );
			}

			mEmailCounterHelper = PerformanceHelper.CreateCounterHelper<EmailServiceCounter>( OAuthServer );

			// Fires every 60,000 ms once Connect starts it; Disconnect and Dispose stop it.
			// Elapsed runs on a thread-pool thread, not on the pulse thread.
			mTimer = new Timer( TimeSpan.FromMinutes( 1 ).TotalMilliseconds )
						{
							AutoReset = true
						};
			mTimer.Elapsed += PublishStatistics;
		}

		#endregion

		#region Properties

		/// <summary>
		/// ProcessMessageHeaders adds to this and resets it at the first pulse of each new local
		/// day; PublishStatistics recomputes the two per-minute values below each minute.
		/// </summary>
		public long MessagesReceivedToday { get; private set; }

		public long MessagesReceivedLastMinute { get; private set; }

		public long MaxMessagesReceivedPerMinute { get; private set; }

		public override bool Connected
		{
			get
			{
				bool result = false;

				try
				{
					lock ( mImapConnectionLock )
					{
						// True only if the local flag and the IMAP library both say connected.
						// After RecycleConnection or Disconnect clears mConnected, this reads
						// false even while the socket is still open.
						result = mConnected && mImapConnection.IsConnected;
					}
				}
				catch ( Exception )
				{
					// Any exception from the check is logged and reported as not connected.
					Logger.Log( this, Level.Warning,
								"{0} Connection check threw an exception. Internet connection might be down.",
								mLoggingPrefix );
				}

				return result;
			}
			// The setter only changes the flag; it neither opens nor closes the socket.
			set => mConnected = value;
		}

		public IEmailServiceConfiguration EmailServiceConfiguration => (IEmailServiceConfiguration)ServiceConfiguration;

		public string HostName => Host;

		public DateTime ConnectionTimeout => mConnectionTimeout;

		#endregion

		#region System.Object ~ Overrides

		public override string ToString()
		{
			return $"{Host}:{Port} ({Username})";
		}

		#endregion

		#region Public Methods

		public override bool Connect()
		{
			// Always passes SslMode.Implicit, so the TLS handshake starts as soon as the socket
			// opens rather than after a STARTTLS command.
			return Connect( SslMode.Implicit );
		}

		public override void Disconnect()
		{
			try
			{
				Logger.Log( this, Level.Warning, $"{mLoggingPrefix} Attempting to disconnect from server..." );
				// The event is reset before Connected is cleared. A Pulse that finished between
				// the two steps has then already set it, and the wait below does not miss the
				// signal.
				mResetEvent.Reset();
				Connected = false;

				// Clearing Connected also ends ProcessMessageHeaders' loop before its next
				// message; a running pulse gets up to 7 seconds to finish before the session is
				// cut.
				if ( mPulseInProgress && mResetEvent.WaitOne( new TimeSpan( 0, 0, 7 ) ) == false )
				{
					Logger.Log( this, Level.Warning, $"{mLoggingPrefix} Timeout waiting for connection to finish gracefully. Disconnecting anyway." );
				}

				lock ( mImapConnectionLock )
				{
					mImapConnection.Disconnect();
				}

				Logger.Log( this, Level.Warning, $"{mLoggingPrefix} Successfully disconnected from server." );
			}
			catch ( Exception e )
			{
				Logger.Log( this, e );
			}
			finally
			{
				// The statistics timer is stopped even when disconnecting threw.
				mTimer.Stop();
			}
		}

		public override void Reconnect()
		{
			Disconnect();
			// Connect's result is not checked here; callers see the outcome through Connected.
			Connect();
		}

		public override void Pulse()
		{
			// Cleared at the start of every pulse, so a stop request made before this pulse is
			// discarded; only one set while it runs halts the message loop.
			StopPulse = false;

			// Runs before the Connected check: if the stale interval has passed, the recycle
			// clears Connected and this pulse does no mailbox work.
			DisconnectIfStaleIntervalExpired();

			if ( Connected )
			{
				mPulseInProgress = true;
				// A true result with no new headers also counts as a successful pulse and updates
				// the timestamp below.
				if ( GetMessageHeaderList( out ImapMessageCollection messageHeaderList ) )
				{
					ProcessMessageHeaders( messageHeaderList );

					Logger.Log( this, Level.Debug,
								"{0} Finished processing message headers and downloading messages.",
								mLoggingPrefix );

					lock ( mPulseTimeLock )
					{
						mLastSuccessfulPulseTime = DateTimeOffset.Now;
					}
				}
				else
				{
					Logger.Log( this, Level.Warning,
								"{0} Since we failed to retrieve the headers, we're going to recycle the connection.",
								mLoggingPrefix );
					// RecycleConnection only clears mConnected and restarts the stale clock; the
					// IMAP session stays open until Disconnect or Reconnect runs.
					RecycleConnection();
				}

				// Runs on every pulse that started connected, whether or not header retrieval
				// succeeded.
				AuditFailedFolder();
			}

			mPulseInProgress = false;

			// Wakes a Disconnect that may be waiting; Connected is false here after a recycle or
			// when Disconnect cleared it during the pulse.
			if ( !Connected )
			{
				mResetEvent.Set();
			}
		}

		public override DateTimeOffset GetLastSuccessfulPulseTime()
		{
			// A DateTimeOffset is larger than a machine word, so its reads and writes are not
			// atomic; the lock keeps readers from seeing a half-written value.
			lock ( mPulseTimeLock )
			{
				return mLastSuccessfulPulseTime;
			}
		}

		public override void Dispose()
		{
			try
			{
				mTimer.Stop();
				mTimer.Dispose();
				lock ( mImapConnectionLock )
				{
					mImapConnection.Dispose();
				}
			}
			catch ( Exception e )
			{
				Logger.Log( this, e );
			}
		}

		public bool RemoveFromPendingList( IMailItem mailItem )
		{
			Logger.Log( this, Level.Debug, $"{mLoggingPrefix} Removing message ({mailItem.ConversationId}) from Pending list." );

			// Entries are keyed by MailserverId; IsEmpty is a cheap check before TryRemove.
			// Returns false when the id was not pending.
			return !mPendingInboxItems.IsEmpty && mPendingInboxItems.TryRemove( mailItem.MailserverId, out var _ );
		}

		public bool MarkAsFailed( IMailItem mailItem )
		{
			Logger.Log( this, Level.Debug, $"{mLoggingPrefix} Moving message ({mailItem.ConversationId}) to failed folder." );
			return MoveMailToFolder( mailItem, mFailedFolder );
		}

		public bool MarkAsProcessed( IMailItem mailItem )
		{
			Logger.Log( this, Level.Debug, $"{mLoggingPrefix} Moving message ({mailItem.ConversationId}) to processed folder." );
			return MoveMailToFolder( mailItem, mProcessedFolder );
		}

		public bool MoveMailToFolder( IMailItem mailItem, string folder )
		{
			// A null conversation id becomes empty, so the log messages fall back to the server
			// id.
			return MoveMailToFolder( mailItem.MailserverId, mailItem.ConversationId ?? string.Empty, folder );
		}

		/// <summary>
		/// Moves a message by copying, deleting and purging inside one lock, so no other IMAP call
		/// can run between these steps; the purge permanently removes messages flagged as deleted
		/// in the selected folder.
		/// </summary>
		public bool MoveMailToFolder( string mailServerId, string conversationId, string destinationFolder )
		{
			bool result = false;
			try
			{
				lock ( mImapConnectionLock )
				{
					mImapConnection.CopyMessage( mailServerId, $"{mEmailNamespace}{destinationFolder}" );
					mImapConnection.DeleteMessage( mailServerId );
					mImapConnection.Purge();
				}

				Logger.Log( this, Level.Debug, $"{mLoggingPrefix} Successfully moved message ({( string.IsNullOrEmpty( conversationId ) ? mailServerId : conversationId )}) to {destinationFolder} folder" );

				// The same alarm identifier is cleared on success and raised on failure, whatever
				// the destination folder.
				mAlarmProvider.ClearAlarm(
					AlarmIdentifiers.UnableToMoveEmailsToProcesssedFolder,
					AlarmUtil.JoinClassifiers( Username, Host ) );

				result = true;
			}
			catch ( Exception e )
			{
				Logger.Log( this, Level.Error, $"{mLoggingPrefix}, Failed to move message ({( string.IsNullOrEmpty( conversationId ) ? mailServerId : conversationId )}) to {destinationFolder} folder" );
				Logger.Log( this, e );

				this.ConversationLog( Level.Warning, conversationId,
										"Raising UnableToMoveEmailsToProcesssedFolder alarm for [{0}]",
										AlarmUtil.JoinClassifiers( Username, Host ) );

				mAlarmProvider.RaiseAlarm(
					AlarmIdentifiers.UnableToMoveEmailsToProcesssedFolder,
					AlarmUtil.JoinClassifiers( Username, Host ) );
			}
			finally
			{
				// Only moves to the processed folder release the pending entry here, and they do
				// so even when the move failed. Moves to the failed folder leave the entry for
				// RemoveFromPendingList.
				if ( destinationFolder == mProcessedFolder && !mPendingInboxItems.IsEmpty &&
					 mPendingInboxItems.ContainsKey( mailServerId ) )
				{
					mPendingInboxItems.TryRemove( mailServerId, out var _ );
				}
			}
			return result;
		}

		public void Send( MailMessage mailMessage, string conversationId, bool disableRebexSmtpPipliningAndChunking = true )
		{
			Logger.Log( this, Level.Info, $"{mLoggingPrefix}, Sending Email {conversationId} using Gmail OAuth... Server: {mMailServer.OutgoingServerName} for User: {mMailServer.Username}" );

			// Built before the token check and rebuilt below if the token was empty.
			string initialResponse = GmailHelper.PrepareInitialResponse( mMailServer.OAuthUsername, mAccessToken );

			using ( Smtp client = new Smtp() )
			{
				Logger.Log( this, Level.Debug, "Setting RebexAlternateSendOptions by turning off Pipelining and Chunking during send." );
				// Both extensions are switched off for every send.
				client.EnabledExtensions &= ~SmtpExtensions.Pipelining;
				client.EnabledExtensions &= ~SmtpExtensions.Chunking;

				// The configured timeout is multiplied by 1000 to give milliseconds, so a setting
				// of 30 becomes 30000.
				client.Timeout = mMailServer.OutgoingConnectionTimeout * 1000;
				Logger.Log( this, Level.Info, $"Attempting Outgoing Gmail connection to OAuth Server: {mMailServer.OutgoingServerName}; Security: {SslMode.Implicit}" );
				// The connection opens before any token work, so a failed token request below
				// happens on an open connection, which the using block then disposes.
				client.Connect( mMailServer.OutgoingServerName, SslMode.Implicit );

				try
				{
					if ( CollectionUtil.IsNullOrEmpty( mAccessToken ) )
					{
						mAccessToken = GmailHelper.RequestAccessToken( mMailServer.OAuthServiceAccountKey, mMailServer.OAuthUsername );
						initialResponse = GmailHelper.PrepareInitialResponse( mMailServer.OAuthUsername, mAccessToken );
					}

					client.Login( initialResponse, SmtpAuthentication.Xoauth2 );
				}
				catch ( OAuthGcpException ex )
				{
					Logger.Log( Level.Error, $"{mLoggingPrefix} - {ex.Message}." );
					// Rethrown so the caller sees that the send did not happen.
					throw;
				}
				catch ( Exception ex )
				{
					// On an expired token, the token is refreshed and login is retried once. An
					// exception from that retry propagates.
					if ( EmailHelper.IsInvalidAccessToken( ex ) )
					{
						Logger.Log( this, Level.Info, $"{mLoggingPrefix}, access token has expired, let's get a new access token." );

						// get a new access token and attempt sending again.		
						mAccessToken = GmailHelper.RequestAccessToken( mMailServer.OAuthServiceAccountKey, mMailServer.OAuthUsername );
						initialResponse = GmailHelper.PrepareInitialResponse( mMailServer.OAuthUsername, mAccessToken );
						client.Login( initialResponse, SmtpAuthentication.Xoauth2 );						
					}
					else
					{
						Logger.Log( this, Level.Error, $"{mLoggingPrefix}, Error logging into Gmail OAuth server. Message: {ex.Message}; Exception: {ex}" );
						throw;
					}
				}

				// Send runs only after a successful login. Any resulting exception comes from
				// the SMTP client.
				client.Send( mailMessage );
				client.Disconnect();
			}
		}

		public bool IsExistInPendingList( string searchItem )
		{
			// Searches the stored values, which are conversation ids, not the UniqueId keys. This
			// is a linear scan, and entries added by ProcessDownloadedMessage hold null until
			// AddOrUpdatePendingList fills them.
			return !mPendingInboxItems.IsEmpty && mPendingInboxItems.Values.Contains( searchItem );
		}

		public bool AddOrUpdatePendingList( IMailItem mailItem )
		{
			if ( Logger.ShouldLog( Level.Debug ) )
			{
				Logger.Log( this, Level.Debug, $"{mLoggingPrefix} Adding to Pending list ({mailItem.ConversationId})" );
			}

			if ( string.IsNullOrEmpty( mailItem.MailserverId ) )
			{
				Logger.Log( this, Level.Error, $"{mLoggingPrefix}, Failed to add in PendingList as Key is null", mailItem.ConversationId );
				return false;
			}

			// Adds the entry or, when the id is already pending, replaces its value with the new
			// conversation id.
			mPendingInboxItems.AddOrUpdate( mailItem.MailserverId, mailItem.ConversationId, ( k, v ) =>
																							{
																								return mailItem.ConversationId;
																							} );
			return true;
		}

		#endregion

		#region Private Members

		private bool Connect( SslMode security )
		{
			try
			{
				// Cleared first, so a failure at any later step makes the method return false.
				Connected = false;
				mImapConnection.Settings.SslServerCertificateVerifier = new jaltaRen.Framework.ContactCenterManagement.MCC.PfVerifier();

				if ( CollectionUtil.IsNullOrEmpty( mAccessToken ) )
				{
					mAccessToken = GmailHelper.RequestAccessToken( mMailServer.OAuthServiceAccountKey, mMailServer.OAuthUsername );
				}

				lock ( mImapConnectionLock )
				{
					// Seconds converted to milliseconds for the IMAP client.
					mImapConnection.Timeout = mMailServer.IncommingConnectionTimeout * 1000;
					mImapConnection.Connect( mMailServer.IncommingServerName, security );

					Logger.Log( this, Level.Info, $"{mLoggingPrefix}, Attempting Gmail OAuth login using user: {Username}" );

					string initialResponse = GmailHelper.PrepareInitialResponse( mMailServer.OAuthUsername, mAccessToken );
					mImapConnection.Login( initialResponse, ImapAuthentication.Xoauth2 );

					Logger.Log( this, Level.Info, $"{mLoggingPrefix}, Successfully Logged into Gmail OAuth using user: {Username}" );

					// Captures the first quoted string in the personal namespace list. For the
					// reply * NAMESPACE (("INBOX." ".")) NIL NIL the group is INBOX., so the
					// processed folder becomes INBOX.Processed; for (("" "/")) the group is empty.
					var regex = new Regex( "\\* NAMESPACE \\(\\(\"(.*?)\"" );

					mImapConnection.SendCommand( "NAMESPACE" );
					ImapResponse response = mImapConnection.ReadResponse();
					string responseString = "";
					// Only the response line that matches the regex is kept.
					foreach ( ImapResponseLine line in response.GetLines() )
					{
						if ( regex.IsMatch( line.Raw ) )
						{
							responseString = line.Raw;
						}
					}

					// If no line matched, responseString is empty, the match fails and the group's
					// Value is an empty string, so folder names are used without a prefix.
					mEmailNamespace = regex.Match(responseString).Groups[1].Value;

					Logger.Log( this, Level.Info, $"IMAP Namespace is: '{mEmailNamespace}'" );

					// The inbox folder is checked and created only when a name is configured; the
					// processed and failed folders are always created if missing.
					if ( !string.IsNullOrEmpty( mInboxFolder ) )
					{
						if ( !mImapConnection.FolderExists( $"{mEmailNamespace}{mInboxFolder}" ) )
						{
							Logger.Log( this, Level.Info, $"{mLoggingPrefix}, Attempting to create inbox folder '{mInboxFolder}'" );
							mImapConnection.CreateFolder( $"{mEmailNamespace}{mInboxFolder}" );
							Logger.Log( this, Level.Info, $"{mLoggingPrefix}, Successfully created folder '{mInboxFolder}'" );
						}

						Logger.Log( this, Level.Info, $"{mLoggingPrefix}, Using custom folder named '{mInboxFolder}' as Inbox folder" );
					}

					if ( !mImapConnection.FolderExists( $"{mEmailNamespace}{mProcessedFolder}" ) )
					{
						Logger.Log( this, Level.Info, $"{mLoggingPrefix}, Attempting to create processed folder '{mProcessedFolder}'" );
						mImapConnection.CreateFolder( $"{mEmailNamespace}{mProcessedFolder}" );
						Logger.Log( this, Level.Info, $"{mLoggingPrefix}, Successfully created folder '{mProcessedFolder}'" );
					}

					if ( !mImapConnection.FolderExists( $"{mEmailNamespace}{mFailedFolder}" ) )
					{
						Logger.Log( this, Level.Info, $"{mLoggingPrefix}, Attempting to create failed folder '{mFailedFolder}'" );
						mImapConnection.CreateFolder( $"{mEmailNamespace}{mFailedFolder}" );
						Logger.Log( this, Level.Info, $"{mLoggingPrefix}, Successfully created folder '{mFailedFolder}'" );
					}
				}

				// Selected read-write, without the namespace prefix; moves later delete and purge
				// messages from this folder.
				mImapConnection.SelectFolder( mInboxFolder, false );

				mTimer.Start();

				// Set only after every step has succeeded, just after the statistics timer starts.
				Connected = true;
			}
			catch ( OAuthGcpException ex )
			{
				Logger.Log( Level.Error, $"{mLoggingPrefix} - {ex.Message}." );
			}
			catch ( Exception ex )
			{
				// A rejected token is replaced, but the connection is not retried here. This call
				// returns false and the next Connect uses the new token; an exception from this
				// token request leaves the method.
				if ( EmailHelper.IsInvalidAccessToken( ex ) )
				{
					Logger.Log( this, Level.Info, $"{mLoggingPrefix}, access token has expired, let's get a new access token." );
					// get a new access token and attempt connecting again.		
					mAccessToken = GmailHelper.RequestAccessToken( mMailServer.OAuthServiceAccountKey, mMailServer.OAuthUsername );
				}
				else
				{
					Logger.Log( this, Level.Error, $"{mLoggingPrefix}, Error connecting to Gmail server. Message: {ex.Message}; Exception: {ex}" );
				}
			}
			return Connected;
		}

		private void PublishStatistics( object sender, ElapsedEventArgs e )
		{
			// Expired keys are collected first and then removed. Example: entries 70 s and 30 s
			// old, holding 4 and 2 messages, leave only the second, so the last-minute value
			// becomes 2.
			foreach ( KeyValuePair<DateTime, long> kvp in (from kvp in mEmailReceivedByTime
													let difference = DateTime.Now - kvp.Key
													where difference.TotalSeconds > 60
													select kvp).ToList() )
			{
				mEmailReceivedByTime.TryRemove( kvp.Key, out _ );
			}
			MessagesReceivedLastMinute = mEmailReceivedByTime.Sum( kvp => kvp.Value );
			// The maximum only grows; nothing in this class lowers it.
			MaxMessagesReceivedPerMinute = Math.Max( MaxMessagesReceivedPerMinute, MessagesReceivedLastMinute );
			mEmailCounterHelper?.RawValue( EmailServiceCounter.MessagesReceivedLastMinute, MessagesReceivedLastMinute );
			Logger.Log( Level.Info, $"{mLoggingPrefix}, Messages received with [{Host}] - Last minute:[{MessagesReceivedLastMinute}] Max per minute:[{MaxMessagesReceivedPerMinute}] Today:[{MessagesReceivedToday}]" );
		}

		private void AuditFailedFolder()
		{
			try
			{
				Logger.Log( this, Level.Debug, $"{mLoggingPrefix}, Auditing Failed Folder");

				ImapFolder imapFolder;
				lock ( mImapConnectionLock )
				{
					imapFolder = mImapConnection.GetFolderInfo($"{mEmailNamespace}{mFailedFolder}");
				}

				if ( imapFolder != null )
				{
					// Raises the alarm while any message sits in the failed folder and clears it
					// once the folder is empty.
					if ( imapFolder.TotalMessageCount == 0 )
					{
						mAlarmProvider.ClearAlarm( AlarmIdentifiers.EmailsInFailedFolder, AlarmUtil.JoinClassifiers( Username, Host ) );
					}
					else
					{
						mAlarmProvider.RaiseAlarm( AlarmIdentifiers.EmailsInFailedFolder, AlarmUtil.JoinClassifiers( Username, Host ) );
					}
				}
				else
				{
					// A missing failed folder clears the alarm instead of leaving it raised.
					mAlarmProvider.ClearAlarm( AlarmIdentifiers.EmailsInFailedFolder, AlarmUtil.JoinClassifiers( Username, Host ) );
					Logger.Log(this, Level.Warning, $"{mLoggingPrefix}, Failed folder doesn't exist! Aborting Failed Folder Audit");
				}
			}
			catch ( Exception e )
			{
				Logger.Log( this, e );
			}
			finally
			{
				Logger.Log( this, Level.Debug, $"{mLoggingPrefix}, Finished Auditing Failed Folder" );
			}
		}

		private bool GetMessageHeaderList( out ImapMessageCollection messageHeaderList )
		{
				messageHeaderList = new ImapMessageCollection();
			try
			{
				lock ( mImapConnectionLock )
				{
					// Counts the currently selected folder, which Connect set to the inbox.
					int inboxTotalMessageCount =
						mImapConnection.GetFolderInfo(mImapConnection.CurrentFolder.Name).TotalMessageCount;

					// Pending messages are still in the inbox, so they are subtracted. When every
					// message is pending, nothing is fetched and the pulse still counts as
					// successful.
					if ( inboxTotalMessageCount - mPendingInboxItems.Count <= 0 )
					{
						Logger.Log( this, Level.Debug, $"{mLoggingPrefix}, There were no message headers to retrieve in the Inbox");
						return true;
					}

					// Get the range of message headers to download.
					int indexStart = 1;
					// Example: with 50 messages, 10 pending and MaxHeadersToDownload 20, the range
					// is 1 to 30. ProcessMessageHeaders filters out the pending ones, leaving up
					// to 20 new headers when the pending messages fall inside that range.
					int indexEnd = Math.Min( mPendingInboxItems.Count + EmailServiceConfiguration.MaxHeadersToDownload,
											 inboxTotalMessageCount );
					var sequences = new ImapMessageSet();
					sequences.AddRange( indexStart, indexEnd );

					Logger.Log( this, Level.Debug, $"{mLoggingPrefix}, Retrieving {indexEnd - indexStart + 1} message headers from the Inbox");

					// Retrieve the list of new message headers.
					messageHeaderList = mImapConnection.GetMessageList( sequences, ImapListFields.Envelope );

					// The logged count leaves out pending ids, so it matches what
					// ProcessMessageHeaders will consider.
					Logger.Log( this, Level.Info, $"{mLoggingPrefix}, Retrieved {messageHeaderList.Count(m => !mPendingInboxItems.ContainsKey(m.UniqueId))} messages headers from the Inbox");
				}
			}
			catch ( Exception e )
			{
				Logger.Log( this, Level.Warning, $"{mLoggingPrefix}, Failed to retrieve messages headers from the Inbox..." );
				Logger.Log( this, e );
				// A false result makes Pulse recycle the connection.
				return false;
			}
			return true;
		}

		private void ProcessMessageHeaders( IEnumerable<ImapMessageInfo> messageHeaderList )
		{
			try
			{
				// messageNumber counts every download attempt, including failed ones, so failures
				// still use up the per-pulse limit; downloadedMessageCtr counts only messages
				// passed on to ProcessDownloadedMessage.
				int messageNumber = 1;
				long downloadedMessageCtr = 0;
				// The TakeWhile checks run before each message, so a Disconnect or stop request
				// ends the loop between downloads, never in the middle of one.
				foreach ( ImapMessageInfo messageHeader in messageHeaderList.Where( m => !mPendingInboxItems.ContainsKey( m.UniqueId ) ).TakeWhile( messageHeader => Connected ).TakeWhile( messageHeader => !StopPulse ) )
				{
					// With MaxEmailsToProcessPerPulse at 5, attempts 1 to 5 run and the sixth
					// candidate breaks the loop. The remaining messages are not pending, so later
					// pulses pick them up.
					if ( messageNumber > EmailServiceConfiguration.MaxEmailsToProcessPerPulse )
					{
						Logger.Log(
							this, Level.Info,
							$"{mLoggingPrefix}, We have reached the max number of emails to process per pulse ({EmailServiceConfiguration.MaxEmailsToProcessPerPulse}). Waiting for next pulse to continue...");
						break;
					}

					MailMessage mailMessage = DownloadMessage( messageHeader, messageNumber );
					if ( mailMessage != null )
					{
						// TLS Issue: The email domain verification relies heavily on a proper email header to communicate on the originating source
						// If a message comes through with a malformed header, the Rebex lib may throw an exception
						// which will cause permanent loss of emails due saving to stream fails
						// This config will let the message pass through that may cause error and handle it
						// on the basic email message info head
						mailMessage.Settings.IgnoreUnparsableHeaders = true;
						ProcessDownloadedMessage( messageHeader, mailMessage );
						downloadedMessageCtr++;
					}
					messageNumber++;
				}

				// mToday starts at its default value, so the first pulse always resets the daily
				// count; after that the count resets at the first pulse of each new local day.
				if ( mToday.Date != DateTime.Now.Date )
				{
					MessagesReceivedToday = 0;
					mToday = DateTime.Now.Date;
				}

				// Keyed by the current time; a pulse that downloads nothing still stores a zero
				// entry.
				mEmailReceivedByTime[DateTime.Now] = downloadedMessageCtr;
				MessagesReceivedToday += downloadedMessageCtr;
				// This counter is set to the current pulse's count, not accumulated.
				mEmailCounterHelper?.RawValue( EmailServiceCounter.MessagesReceived, downloadedMessageCtr );
				mEmailCounterHelper?.RawValue( EmailServiceCounter.MessagesReceivedToday, MessagesReceivedToday );
			}
			catch ( Exception e )
			{
				Logger.Log( this, Level.Warning, $"{mLoggingPrefix}, Failed to process message headers from the Inbox..." );
				Logger.Log( this, e );
			}
		}

		private MailMessage DownloadMessage( ImapMessageInfo messageHeader, int messageNumber )
		{
			MailMessage mailMessage;
			try
			{
				Logger.Log( this, Level.Debug, $"{mLoggingPrefix}, Retrieving message index {messageNumber} (Message Header ID: {messageHeader.UniqueId})" );
				lock ( mImapConnectionLock )
				{
					mailMessage = mImapConnection.GetMailMessage( messageHeader.UniqueId );
				}
				// A null message is logged at Error level and returned to the caller as null.
				Logger.Log( this, mailMessage == null ? Level.Error : Level.Debug, $"{mLoggingPrefix}, Retrieved message index {messageNumber} (Message Header ID: {messageHeader.MessageId ?? ( MessageId )messageHeader.UniqueId}{( mailMessage == null ? ", Mail message was null!" : $", Mail message ID: {mailMessage.MessageId}" )})" );
			}
			catch ( Exception e )
			{
				Logger.Log( this, Level.Error, $"{mLoggingPrefix}, Could not retrieve message index {messageNumber} (Message Header ID: {messageHeader.MessageId ?? ( MessageId )messageHeader.UniqueId}). {e.Message}" );
				Logger.Log( this, e );
				// Null tells the caller to skip this message. It stays in the inbox and is not
				// pending, so the next pulse tries it again.
				return null;
			}
			return mailMessage;
		}

		private void ProcessDownloadedMessage( ImapMessageInfo messageHeader, MailMessage mailMessage )
		{
			try
			{
				EmailHelper.CleanNonPrintableChars( mailMessage );
				EmailHelper.CleanToFields( mailMessage );

				MemoryStream stream = new MemoryStream();
				IMailItem mailItem;
				try
				{
					mailItem = new MailItem( mailMessage, messageHeader.UniqueId );
				}
				catch ( Exception ex )
				{
					Logger.Log( this, Level.Error, $"{mLoggingPrefix}, Failed to parse message. Moving mail item to Failed Folder." );
					Logger.Log( this, ex );

					// Without a MailItem there is no conversation id, so the move uses the
					// UniqueId directly with an empty conversation id.
					MoveMailToFolder( messageHeader.UniqueId, string.Empty, mFailedFolder );
					return;
				}

				try
				{
					mailMessage.Save( stream, MailFormat.Mime );
				}
				catch ( Exception ex )
				{
					Logger.Log( this, Level.Error, $"{mLoggingPrefix}, Failed to save mail message to memory stream. Moving mail item to Failed Folder." );
					Logger.Log( this, ex );

					// The item was never added to the pending list, so only the move to the failed
					// folder happens here.
					MarkAsFailed( mailItem );
					return;
				}

				// Added before publishing, so the next pulse skips this UniqueId while subscribers
				// are still handling it; AddOrUpdatePendingList later replaces the null value.
				mPendingInboxItems.TryAdd( messageHeader.UniqueId, null );

				// The stream is not disposed here; it is passed on inside NewMailMessage.
				Subject.OnNext( new NewMailMessage
				{
					MailStream = stream,
					SmtpServerId = Id,
					MailItem = mailItem
				} );
			}
			catch ( Exception e )
			{
				// Any other failure is only logged. If it happens after the UniqueId was marked
				// pending, later pulses keep skipping that message.
				Logger.Log( this, e );
			}
		}

		private void DisconnectIfStaleIntervalExpired()
		{
			// Example: with a 30-minute ConnectionStaleTimeout, the first pulse more than 30
			// minutes after construction or the last recycle triggers a recycle, which restarts
			// that clock.
			if ( ( DateTime.Now - mConnectionTimeout ) > EmailServiceConfiguration.ConnectionStaleTimeout )
			{
				Logger.Log( this, Level.Info, $"{mLoggingPrefix}, The stale interval has expired. We are purposely reconnecting to the server in order to prevent an issue with a stale connection." );
				RecycleConnection();
			}
		}

		private void RecycleConnection()
		{
			// Alert EmailService that this connection is ready to completely disconnect and reconnect fresh.
			Logger.Log( this, Level.Info, $"{mLoggingPrefix}, Recycling Connection..." );
			// Because the clock resets here, a recycle after a failed header fetch also postpones
			// the next stale recycle.
			mConnectionTimeout = DateTime.Now;
			// Writes the field directly, so Connected reads false from here on.
			mConnected = false;
		}

		#endregion Private Members
	}
}
