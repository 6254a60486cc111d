/*
 * Runs background audits over stored multimedia conversations. A long-running loop started by
 * Start wakes every PulseInterval. On each pulse it publishes a count of failed conversations to a
 * performance counter, raises or clears an outbox alarm per email media server, and calls the
 * index controller's template audit. Two service bus handlers react to incoming messages. One
 * re-rings Outbox emails that never reached a pending list, on a cancellable background task. The
 * other marks chat conversations Handled when their ticket is missing from the active chat list.
 * Each handler uses a lock-guarded running flag so overlapping messages are dropped, not queued.
 */
namespace Storage.Auditors.EmailAuditor
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reactive.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using MassTransit;

    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Framework.Common.BaseServices;
    using jaltaRen.Framework.Common.Collections;
    using jaltaRen.Framework.Common.Diagnostics;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.MCC.Server.Common;
    using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
    using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
    using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
    using jaltaRen.MCC.Server.Common.Models;
    using jaltaRen.Monitoring.Client.Alarms;
    using jaltaRen.Server.Messaging;
    using jaltaRen.Storage.Common.Models;

    using global::Storage.EmailService;

    public class EmailAuditor : IEmailAuditor
    {
        private readonly EmailAuditorConfiguration mEmailerAuditorConfiguration;
        private readonly ISearch mSearch;
        private readonly IEmail mEmail;
        private readonly IConfigProvider mConfigProvider;
        private readonly IServiceBus mServiceBus;
        private readonly IStore mStore;
        private readonly Elderix.Routing.Common.IAlarmProvider mAlarmProvider;

        /// <summary>
        /// Guards mHandleStaleChatsRunning so only one stale-chat pass runs at a time; a bus
        /// message that arrives during a pass returns at once.
        /// </summary>
        private readonly object mHandleStaleChatsSyncLock = new object();

        private readonly IMessageIndexController mMessageIndexController;

        /// <summary>
        /// Guards mAuditConversationsRunning; it covers only the search and filter step of an
        /// audit, not the re-ring task that step starts.
        /// </summary>
        private readonly object mAuditConversationsSyncLock = new object();

        private readonly IEmailService mEmailService;

        /// <summary>
        /// Stays null until InternalStart creates it, so UpdateFailedConversationsPerfCounter
        /// checks for null before writing.
        /// </summary>
        private CounterHelper<FailedStateCounters> mPerformanceCounterHelper;
        private bool mRunning = false;
        private bool mHandleStaleChatsRunning = false;
        private bool mAuditConversationsRunning = false;
        private readonly IObservableCollection<Sites> mSites;
        /// <summary>
        /// Starts at MinValue so the first AllChatConversations message always passes the
        /// CleanupStaleChatsInterval check.
        /// </summary>
        private DateTime mLastHandleStaleChats = DateTime.MinValue;
        /// <summary>
        /// Starts at MinValue so the first pulse with media servers present always runs
        /// CheckForFailedSendItems.
        /// </summary>
        private DateTime mLastCheckForFailedSendItems = DateTime.MinValue;

        public EmailAuditor(EmailAuditorConfiguration emailAuditorConfiguration, ISearch search, IEmail email,
            IConfigProvider configProvider, IServiceBus serviceBus, IStore store, Elderix.Routing.Common.IAlarmProvider alarmProvider,
            IMessageIndexController messageIndexController, IEmailService emailService)
        {
            mEmailerAuditorConfiguration = emailAuditorConfiguration;
            mSearch = search;
            mEmail = email;
            // Set once on the shared mEmail instance, which every later Load in ReRingItem reuses.
            mEmail.MailMessage.Settings.IgnoreUnparsableHeaders = true;
            mConfigProvider = configProvider;
            mServiceBus = serviceBus;
            mStore = store;
            mAlarmProvider = alarmProvider;
            this.mMessageIndexController = messageIndexController;
            this.mEmailService = emailService;

            // Handlers are registered in the constructor, so bus messages can be handled before
            // Start is called or after Stop.
            mServiceBus.SubscribeHandler<AuditEmailConversations>(HandleAuditEmailConversations);
            this.mServiceBus.SubscribeHandler<AllChatConversations>((Action<AllChatConversations>)this.HandleStaleChats);
            // A live observable of sites, queried on each failed-send check so that sites added
            // later are included.
            this.mSites = new SiteCollection().ToLiveObservable(null);
            this.mCts = null;
        }

        /// <summary>
        /// Auto-reset so that Stop wakes the loop in the middle of its wait instead of letting it
        /// sleep out the full PulseInterval.
        /// </summary>
        private readonly AutoResetEvent mResetEvent = new AutoResetEvent(false);

        public void Start()
        {
            // LongRunning gives the endless polling loop its own thread rather than tying up a
            // pool thread.
            Task.Factory.StartNew(InternalStart, TaskCreationOptions.LongRunning);
        }

        public void Stop()
        {
            mRunning = false;
            // Releases the pending WaitOne so the loop rechecks mRunning and exits right away.
            mResetEvent.Set();
        }

        private void InternalStart()
        {
            Logger.Log(this, Level.Normal, "EmailAuditor has started...");
            mRunning = true;

            mPerformanceCounterHelper = PerformanceHelper.CreateCounterHelper<FailedStateCounters>();

            while (mRunning)
            {
                try
                {
                    // Pulse work other than the template audit is skipped when no multimedia media
                    // servers are configured.
                    var hasEmailMediaServers = this.mConfigProvider.MultimediaMediaServers.Query(q => q.Any());

                    if (hasEmailMediaServers)
                    {
                        UpdateFailedConversationsPerfCounter();

                        // Worked example: with a five minute interval and a check done at 10:00,
                        // pulses before 10:05 skip it. The timestamp is set before the call, so a
                        // check that throws still waits a full interval before the next try.
                        if (DateTime.Now > mLastCheckForFailedSendItems.Add(mEmailerAuditorConfiguration.CheckForFailedSendInterval))
                        {
                            mLastCheckForFailedSendItems = DateTime.Now;
                            CheckForFailedSendItems();
                        }
                    }

                    // Runs on every pulse, even when no media servers exist.
                    this.mMessageIndexController.AuditTemplate();
                }
                catch (Exception e)
                {
                    // Logging without rethrowing keeps the loop alive after any failure in a
                    // pulse, including the rethrow from CheckForFailedSendItems.
                    Logger.Log(this, e);
                }

                mResetEvent.WaitOne(mEmailerAuditorConfiguration.PulseInterval);
            }
        }

        /// <summary>
        /// Picks Outbox emails to re-ring and hands them to ReRingEmailItems on a new task. Any
        /// re-ring task still running from an earlier audit is cancelled first.
        /// </summary>
        private void HandleAuditEmailConversations(AuditEmailConversations auditEmailConversations)
        {
            var auditStarted = false;

            try
            {
                var hasEmailMediaServers = mConfigProvider.EmailMediaServers.Query(q => q.Any());

                if (!hasEmailMediaServers)
                {
                    return;
                }

                lock (mAuditConversationsSyncLock)
                {
                    if (mAuditConversationsRunning)
                    {
                        return;
                    }

                    mAuditConversationsRunning = true;
                    // Records that this call owns the flag, so the finally block only clears a
                    // flag this call set. A call that returned early because another audit was
                    // running leaves it untouched.
                    auditStarted = true;
                }

                var searchStr = string.Format("{0}:{1};{2}:{3}", PropertyName.Folder, FolderNames.Outbox, PropertyName.MediaType, MediaType.Email);
                // The number of candidates per audit is capped at MaxEmailsToReRingPerPulse.
                var emailsToReRingResults = mSearch.SearchQuery(searchStr, 0, mEmailerAuditorConfiguration.MaxEmailsToReRingPerPulse, SearchType.UseDefinedRelations, false, 0);

                // Emails whose SMTP connection already holds them in its pending list are being
                // sent, so they are excluded. The rest must have RingAttempts at or below the
                // maximum, and both their received and created times must be older than
                // ReRingMinTimeSinceModified. Their ticket must also be absent from the
                // conversations the message reports as known.
                var emailsToReRingItems = emailsToReRingResults.Where(f =>
                        {
                            if (
                                null == mEmailService.GetEmailConnection(f.SmtpId) ||
                                !this.mEmailService.GetEmailConnection(f.SmtpId).IsExistInPendingList(f.Id))
                            {
                                return f.RingAttempts <= mEmailerAuditorConfiguration.ReRingMaxAttempts
                                       &&
                                       DateTime.UtcNow - f.DateReceived.ToUniversalTime()
                                       > mEmailerAuditorConfiguration.ReRingMinTimeSinceModified
                                       &&
                                       DateTime.UtcNow - f.DateCreatedUtc
                                       > mEmailerAuditorConfiguration.ReRingMinTimeSinceModified
                                       &&
                                       !auditEmailConversations.KnownConversations.Contains(f.Ticket);
                            }

                            return false;
                        })
                    .ToList();

                if (emailsToReRingItems.Any())
                {
                    // Only one re-ring task is meant to run at a time; cancelling the old one
                    // makes its loop stop before its next item.
                    if (mCts != null)
                    {
                        mCts.Cancel();
                    }

                    Logger.Log(this, Level.Verbose, "Found {0} mail items that need to be re-rung.", emailsToReRingItems.Count());

                    // A fresh source is created on each audit that finds items, so a token
                    // cancelled earlier never blocks the new task.
                    mCts = new CancellationTokenSource();
                    var token = mCts.Token;
                    Task.Run(()=>
                    {
                        this.ReRingEmailItems(emailsToReRingItems, token);
                    });
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
            }
            finally
            {
                if (auditStarted)
                {
                    lock (mAuditConversationsSyncLock)
                    {
                        mAuditConversationsRunning = false;
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the stored email for one conversation and posts it as a new ringing request,
        /// then stores RingAttempts as the search value plus one. Example: an item found with 2
        /// attempts is stored with 3.
        /// </summary>
        private void ReRingItem(SearchResultsItem searchResultItem)
        {
            var mageRecord = new MessageConversation(searchResultItem.Id, mMessageIndexController, this.mConfigProvider);
            var ringAttemptsValue = searchResultItem.RingAttempts + 1;

            var path = mageRecord.GetFilePath();

            // A missing file still counts as an attempt, so the item moves toward the maximum and
            // is eventually marked FailedRoute by ReRingEmailItems.
            if (!File.Exists(path))
            {
                mageRecord.UpdateProperty(PropertyName.RingAttempts, ringAttemptsValue.ToString(CultureInfo.InvariantCulture));

                mageRecord.Update();

                Logger.Log(this, Level.Warning, "Re-Ring failed for ConversationId {0} as {1} not found. Attempt count: {2}", mageRecord.ConversationId, path, ringAttemptsValue);

                return;
            }

            // mEmail is one shared instance; CreateMailMessage reads its MailMessage, so it must
            // run after this Load and its clean-up steps.
            mEmail.Load(path, mageRecord.ConversationId);

            mEmail.ConvertEmbeddedToCid(mEmail);
            EmailHelper.CleanToFields(mEmail.MailMessage);
            EmailHelper.CleanNonPrintableChars(mEmail.MailMessage);

            var newMail = CreateMailMessage(searchResultItem);

            // A null result means CreateMailMessage has already moved the record to FailedRoute,
            // so the attempt count is not bumped.
            if (null == newMail)
            {
                return;
            }

            mageRecord.UpdateProperty(PropertyName.RingAttempts, ringAttemptsValue.ToString(CultureInfo.InvariantCulture));

            mageRecord.Update();

            Logger.Log(this, Level.Verbose, "Attempting to re-ring email with ConversationId {0}. Attempt count: {1}", newMail.MailItem.ConversationId, ringAttemptsValue);

            mEmailService.PostRingingRequest(newMail);

            Logger.Log(this, Level.Verbose, "Re-ring request published to the service bus for ConversationId {0}", newMail.MailItem.ConversationId);
        }

        /// <summary>
        /// Builds the ringing request from the loaded email and the search item's routing fields.
        /// When no media server matches the SMTP id, it moves the conversation to FailedRoute and
        /// returns null.
        /// </summary>
        private NewMailMessage CreateMailMessage(SearchResultsItem searchResultItem)
        {
            var newMail = new NewMailMessage
            {
                SmtpServerId = searchResultItem.SmtpId,
                MailItem = new MailItem(mEmail.MailMessage, string.Empty)
                {
                    IsFax = searchResultItem.Media != 0, // Is Fax Flag
                    ConversationId = searchResultItem.Id,
                    CaseId = searchResultItem.CaseId
                },
                LastQueueId = searchResultItem.LastQueueId,
                DuplicateOf = searchResultItem.DuplicateOf
            };

            // A false result means no media provider is linked to the SMTP id.
            if (!global::Storage.EmailService.EmailService.SetMediaServerId(newMail, mConfigProvider))
            {
                Logger.Log(this, Level.Error,
                    "[{0}] Could not find an associated media provider for SmtpServerId [{1}]. The original SMTP server this was downloaded on might no longer exist.",
                    newMail.MailItem.ConversationId, newMail.SmtpServerId);

                //Lets set the conversatino failed route, that way we stop attempting this shizzle
                var mageRecord = new MessageConversation(newMail.MailItem.ConversationId, mMessageIndexController, mConfigProvider);
                // FailedRoute takes the item out of the Outbox search, so later audits stop
                // picking it up.
                mageRecord.UpdateProperty(PropertyName.Folder, FolderNames.FailedRoute.ToString());
                mageRecord.UpdateProperty(PropertyName.FailedRouteReason, jaltaRen.Storage.Common.Models.FailedRouteReason.FailedReConnect.ToString());
                mageRecord.Update();
                return null;
            }

            // Only the case subject prefix is used; the case number parsed from the subject feeds
            // the preferred agent choice.
            mConfigProvider.GetSubjectPrefixes(newMail.MediaType, searchResultItem.SmtpId, out var caseSubjectPrefix, out var ticketStartDelimiter);

            var caseNumber = TicketHelper.ParseCaseNumber(caseSubjectPrefix, newMail.MailItem.Subject);
            mStore.SetPreferredAgent(newMail, caseNumber);

            return newMail;
        }

        /// <summary>
        /// Marks as Handled every chat conversation that has no EndedBy value, is in a folder other
        /// than Handled, FailedRoute, Archive or DeletedEmail, and whose ticket is missing from the
        /// message's active conversations.
        /// </summary>
        private void HandleStaleChats(AllChatConversations allChatConversations)
        {
            try
            {
                var hasChatMediaServers = this.mConfigProvider.ChatMediaServers.Query(q => q.Any());

                if (!hasChatMediaServers)
                {
                    return;
                }

                lock (this.mHandleStaleChatsSyncLock)
                {
                    // Besides blocking overlap, this throttles passes to one per
                    // CleanupStaleChatsInterval, whatever the rate at which AllChatConversations
                    // messages arrive.
                    if (this.mHandleStaleChatsRunning || DateTime.Now - this.mLastHandleStaleChats < mEmailerAuditorConfiguration.CleanupStaleChatsInterval)
                    {
                        return;
                    }

                    this.mHandleStaleChatsRunning = true;
                }

                this.mLastHandleStaleChats = DateTime.Now;

                // The query has a fixed limit of 3500 results, so a larger backlog is worked
                // through over several passes.
                var ticketsResults = this.mSearch.SearchQuery(String.Format("{0}:{1};_missing_:{2};_exists_:{3};-{3}:{4} OR {5} OR {6} OR {7}", 
                    PropertyName.MediaType, MediaType.Chat, PropertyName.EndedBy, PropertyName.Folder, FolderNames.Handled, FolderNames.FailedRoute, FolderNames.Archive, FolderNames.DeletedEmail), 0, 3500, SearchType.UseDefinedRelations, true, 0);

                var staleTicketsSearchItems = ticketsResults
                    .Where(s => s.Ticket != String.Empty && !allChatConversations.ActiveConversations.Contains(s.Ticket))
                    .ToList();

                Logger.Log(this, staleTicketsSearchItems.Any() ? Level.Verbose : Level.Normal,
                    "Processing stale chat list. {0} items in a stale state.", staleTicketsSearchItems.Count());

                foreach (var staleTicket in staleTicketsSearchItems.Select(s => s.Ticket))
                {
                    var conversation = new MessageConversation(staleTicket, mMessageIndexController, mConfigProvider);
                    conversation.UpdateProperty(PropertyName.Folder, FolderNames.Handled.ToString());
                    conversation.Update();

                    Logger.Log(Level.Warning,
                        "EmailAuditor::HandleStaleChats: We have identified conversation [{0}] as being in an unprocessed state because"
                        +
                        "the ticket number does not exist in any active chat conversations. It does not exist in CCMwa therefore we are going to mark it as Handled.",
                        staleTicket);

                    Logger.Log(Level.Verbose, "EmailAuditor::HandleStaleChats: Updating Property Folder [{0}] to [{1}] for conversationId [{2}]", PropertyName.Folder, FolderNames.Handled.ToString(), staleTicket);
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }

            // Cleared after the catch, so a failure during the pass does not leave the flag set
            // and block every later pass.
            this.mHandleStaleChatsRunning = false;
        }

        private void UpdateFailedConversationsPerfCounter()
        {
            // Counts FailedRoute items except those whose reason is Retrieved or ReConnected.
            var failedConversationCount = mSearch.Count(string.Format("{0}:{1};-{2}:{3} OR {4}", PropertyName.Folder, FolderNames.FailedRoute, 
                PropertyName.FailedRouteReason, FailedRouteReason.Retrieved, FailedRouteReason.ReConnected));

            // A negative count is not written to the counter.
            if (failedConversationCount >= 0 && mPerformanceCounterHelper != null)
            {
                mPerformanceCounterHelper.RawValue(FailedStateCounters.MccFailedRouteStateCounter, failedConversationCount);

                Logger.Log(this, failedConversationCount > 0 ? Level.Verbose : Level.Normal,
                    $"Found {failedConversationCount} multimedia items in a failed state.");
            }
        }

        /// <summary>
        /// Refreshes the OutboxEmailsWithExceededRetries alarm for each site's email media server,
        /// based on items in FailedRoute with reason FailedSend. At most 5000 such items are read.
        /// </summary>
        private void CheckForFailedSendItems()
        {
            try
            {
                var results = mSearch.SearchQuery(string.Format("{0}:{1};{2}:{3}", PropertyName.Folder, FolderNames.FailedRoute, PropertyName.FailedRouteReason, 
                    FailedRouteReason.FailedSend), 0, 5000, SearchType.UseDefinedRelations, true, 0);

                Logger.Log(this, results.Any() ? Level.Verbose : Level.Normal, $"Found {results.Count()} failed items with FailedSend reason.");

                foreach (var siteId in mSites.Query(site => site.Select(s => s.ID)))
                {
                    var emediaSvr = mConfigProvider.GetEmailMediaServer(siteId);

                    // Sites without an email media server are skipped.
                    if (emediaSvr == null)
                        continue;

                    //no failed items found, clear OutboxEmailsWithExceededRetries alarm
                    if (!results.Any())
                    {
                        PostOutboxEmailsExceededRetriesAlarm(false, emediaSvr.ID);
                    }
                    else
                    {
                        // The alarm is raised only when a failed item's SmtpId is among this
                        // server's active mail servers. Example: with active servers "3" and "7"
                        // and failed items on SmtpId 5 only, the alarm is cleared.
                        PostOutboxEmailsExceededRetriesAlarm(results.Any(
                                m => emediaSvr.ActiveMailServers.Contains(m.SmtpId.ToString())),
                            emediaSvr.ID);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, e);
                // Rethrown after logging; InternalStart catches it and logs it again.
                throw;
            }
        }

        private void PostOutboxEmailsExceededRetriesAlarm(bool isAlerting, Guid emailMediaServerID)
        {
            // The classifier is built the same way for raise and clear, so a clear always targets
            // the alarm that a raise on the same machine created.
            var classifier = AlarmUtil.JoinClassifiers(Environment.MachineName,
                "OutboxEmailsWithExceededRetries");

            if (isAlerting)
            {
                mAlarmProvider.RaiseMediaServerAlarm(AlarmIdentifiers.OutboxEmailsWithExceededRetries, emailMediaServerID,
                    classifier);
            }
            else
            {
                mAlarmProvider.ClearMediaServerAlarm(AlarmIdentifiers.OutboxEmailsWithExceededRetries,
                    emailMediaServerID, classifier);
            }
        }

        /// <summary>
        /// Holds the cancellation source of the latest re-ring task; HandleAuditEmailConversations
        /// replaces it each time it finds items.
        /// </summary>
        private CancellationTokenSource mCts = null;

        /// <summary>
        /// Processes items one at a time, pausing ReRingPulseInterval after each, including the
        /// last. It checks for cancellation before each item, and a failure on one item is logged
        /// without stopping the rest.
        /// </summary>
        public void ReRingEmailItems(IList<SearchResultsItem> emailsToReRingItems, CancellationToken token)
        {
            foreach (var searchResultItem in emailsToReRingItems)
            {
                if (token.IsCancellationRequested)
                {
                    Logger.Log(this, Level.Verbose, "ReRingEmailItems thread has been cancalled");
                    break;
                }

                if (searchResultItem.Id.IsNullOrEmpty())
                {
                    continue;
                }

                try
                {
                    ReRingItem(searchResultItem);
                }
                catch (Exception e)
                {
                    Logger.Log(this, e);
                }

                // Compares the attempt count from the search, taken before ReRingItem added one.
                // With a maximum of 3, an item found with 3 is re-rung once more and then moved to
                // FailedRoute. An item found with 2 is re-rung and is marked on a later audit.
                if (searchResultItem.RingAttempts >= mEmailerAuditorConfiguration.ReRingMaxAttempts)
                {
                    var mageRecord = new MessageConversation(searchResultItem.Id, mMessageIndexController, mConfigProvider);
                    mageRecord.UpdateProperty(PropertyName.Folder, FolderNames.FailedRoute.ToString());
                    mageRecord.UpdateProperty(PropertyName.FailedRouteReason, FailedRouteReason.MaxReRingAttempts.ToString());
                    mageRecord.Update();
                }

                Thread.Sleep(mEmailerAuditorConfiguration.ReRingPulseInterval);
            }

            // The count covers the whole input list, using the same attempt values as the check
            // inside the loop.
            var itemsWithMaxRingAttempts = emailsToReRingItems.Where(f => f.RingAttempts >= mEmailerAuditorConfiguration.ReRingMaxAttempts)
                .ToList();

            if (itemsWithMaxRingAttempts.Any())
            {
                Logger.Log(this, Level.Normal,
                    "Found {0} mail items that have reached their max ring retry attempts. Marking as FailedRoute.",
                    itemsWithMaxRingAttempts.Count());
            }
        }
    }
}
