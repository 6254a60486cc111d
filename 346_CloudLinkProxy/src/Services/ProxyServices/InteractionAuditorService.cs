/*
 * Periodically finds cached chat interactions that have gone idle and terminates them. Start reads
 * the first media server's SessionIdleTimeout, in minutes, and uses it both as the timer period
 * and as the idle threshold. On each tick, AuditStaleInteractions gathers the ids from the
 * started, router and premise caches and processes each transcript. It then asks
 * GetInteractionStaleCheck whether the interaction is stale; that check draws on the helper
 * methods for tags, messages, keep-alives, read receipts and offer times. Stale interactions have
 * their transcript purged, get a session-timeout system message and are terminated, and the
 * mIsAuditing flag stops a new pass from starting until every continuation of the current pass has
 * finished.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Ninject;
using JalreNo.Chat.Generated.Model;
using CloudLinkProxy.Models;
using jaltaRen.Framework.Common.Logging;

namespace CloudLinkProxy.Services.ProxyServices
{
    /// <summary>
    /// Timer-driven service whose period and staleness threshold are the same value, so an
    /// interaction counts as stale once it has shown no activity for at least one timer period.
    /// </summary>
    public class InteractionAuditorService : TimerServiceBase, IInteractionAuditorService
    {
        /// <summary>
        /// Millisecond-precision format used for every timestamp this class writes to the log.
        /// </summary>
        private const string dateFormat = "yyyy-MM-dd HH:mm:ss.fff";

        private readonly ICachedInteractionService mCachedInteractionService;
        private readonly IChatService mChatService;
        private readonly IDeviceManagerService mDeviceManagerService;
        /// <summary>
        /// Re-entrancy guard for audit passes. It is set when a pass begins and cleared either by
        /// the last per-interaction continuation or on the early-exit and error paths, so
        /// overlapping timer ticks skip instead of auditing twice.
        /// </summary>
        private bool mIsAuditing;

        /// <summary>
        /// Resolves the cache, chat and device-manager services from the Ninject kernel once, at
        /// construction time, and keeps them for the life of the service.
        /// </summary>
        public InteractionAuditorService(IKernel kernel)
        {
            mCachedInteractionService = kernel.Get<ICachedInteractionService>();
            mChatService = kernel.Get<IChatService>();
            mDeviceManagerService = kernel.Get<IDeviceManagerService>();
        }

        public override String Name
        {
            get { return "InteractionAuditorService"; }
        }

        public override Int32 StopPriority
        {
            get { return Int32.MinValue; }
        }

        /// <summary>
        /// Does nothing if already running. If no media server exists or its idle timeout is zero,
        /// the service stays stopped and only logs a warning, so no interaction is ever abandoned.
        /// </summary>
        public async override Task Start()
        {
            if (!IsRunning)
            {
                // Only the first media server returned is consulted; its SessionIdleTimeout of,
                // say, 30 becomes a 30-minute audit period.
                var mediaServer = mDeviceManagerService.GetMediaServers().FirstOrDefault();

                mFrequency = mediaServer != null ? TimeSpan.FromMinutes(mediaServer.SessionIdleTimeout) : TimeSpan.Zero;

                if (mFrequency != TimeSpan.Zero)
                {
                    // Disposes any timer left from an earlier start so that two timers never fire
                    // audits side by side.
                    if (mTimer != null)
                    {
                        mTimer.Dispose();
                    }

                    Logger.Log(
                        this,
                        Level.Info,
                        "Starting Interaction Auditor Service - Audit Frequency: {0}",
                        mFrequency);

                    // The first tick is delayed by a full period rather than firing immediately,
                    // so nothing is audited until the service has run for one idle timeout.
                    mTimer = new System.Threading.Timer(cb =>
                    {
                        AuditStaleInteractions();
                    },
                            null,
                            mFrequency, // Run First After
                            mFrequency);

                    // IsRunning must be true for the timer callback to do any work, since
                    // AuditStaleInteractions checks it before each pass.
                    IsRunning = true;
                }
                else 
                {
                    IsRunning = false;
                    Logger.Log(
                    this,
                    Level.Warn,
                    "The Interaction Auditor Frequency has been set to 00:00:00. Stale interactions will not be abandoned.");
                }
            }
        }

        /// <summary>
        /// Logs, then leaves timer teardown and the running flag to the base implementation.
        /// </summary>
        public async override Task Stop()
        {
            Logger.Log(
                this,
                Level.Info,
                "Stopping Interaction Auditor Service");

            await base.Stop();
        }

        /// <summary>
        /// Logs, then delegates to the base restart, which presumably re-enters Start and so
        /// re-reads the media server timeout.
        /// </summary>
        public async override Task Restart()
        {
            Logger.Log(
                this,
                Level.Info,
                "Restarting Interaction Auditor Service");

            await base.Restart();
        }

        /// <summary>
        /// Runs on a timer thread. The pass is skipped while the service is stopped or while an
        /// earlier pass still has outstanding continuations.
        /// </summary>
        private void AuditStaleInteractions()
        {
            try
            {
                if (IsRunning && !mIsAuditing)
                {                    
                    // Set before any work so that a tick arriving while this pass's asynchronous
                    // continuations are still pending sees the flag and returns.
                    mIsAuditing = true;

                    // Ids are copied into lists so that the union and the later Contains check
                    // work on a snapshot and are not affected by cache changes during the pass.
                    var startedInteractions = mCachedInteractionService.StartedInteractions.Values.Select(i => i.InteractionId).ToList();
                    var routerInteractions = mCachedInteractionService.RouterInteractions.Values.Select(i => i.InteractionId).ToList();
                    var premiseInteractions = mCachedInteractionService.PremiseInteractions.Values.Select(i => i.InteractionId).ToList();

                    // Union removes duplicates, so an id held in more than one cache is audited
                    // once. For example, caches holding {A,B}, {B,C} and {} give the list {A,B,C}.
                    var interactionsToAudit = startedInteractions.Union(routerInteractions).Union(premiseInteractions).ToList();

                    if (interactionsToAudit.Any())
                    {
                        // Countdown of outstanding per-interaction continuations; with three ids
                        // it goes 3, 2, 1, 0, and only the continuation that brings it to zero
                        // clears mIsAuditing.
                        var numberOfInteractionsToAudit = interactionsToAudit.Count;

                        Logger.Log(
                            this,
                            Level.Debug,
                            "Auditing {0} interactions (Stale check)...",
                            numberOfInteractionsToAudit);

                        // The async lambda passed to ForEach is not awaited by ForEach, so all
                        // interactions are started concurrently and this method returns before any
                        // of them finish.
                        interactionsToAudit.ForEach(async interactionId =>
                        {
                            // ContinueWith without options runs the stale check after
                            // ProcessTranscript completes, whether the transcript processing
                            // succeeded or failed.
                            await mChatService.ProcessTranscript(interactionId).ContinueWith(async task =>
                            {
                                try
                                {
                                // Decides staleness from the ended-by tag or, failing that, from
                                // the newest activity timestamp across several sources.
                                var staleCheck = GetInteractionStaleCheck(interactionId);

                                if (staleCheck.IsStale)
                                {
                                    Logger.Log(this, Level.Info, "InteractionId {0} is stale, terminating it now...", interactionId);

                                    // The purge is awaited first, and Unwrap makes the await cover
                                    // the inner async continuation, so the system message and
                                    // termination finish inside this try block and their errors
                                    // reach the catch below.
                                    await mCachedInteractionService.PurgeChatTranscript(interactionId).ContinueWith(async task2 =>
                                    {
                                        await mChatService.AddSessionTimeoutSystemMessage(interactionId);

                                        // Interactions taken from the started cache are always
                                        // terminated as ended instead of routed; every other
                                        // interaction uses the reason from the stale check, which
                                        // is either Abandoned or Stale.
                                        await mChatService.TerminateInteraction(
                                                interactionId,
                                                startedInteractions.Contains(interactionId) ? TerminationReason.EndedInsteadOfRouted : staleCheck.TerminationReason.Value);
                                    }).Unwrap();
                                }
                                }
                                catch (Exception ex)
                                {
                                    Logger.Log(this, Level.Error, "An Error occurred auditing interactionId {0}", interactionId);
                                    Logger.Log(this, ex);
                                }
                                finally
                                {
                                // Interlocked keeps the countdown correct when continuations
                                // finish on different threads. Because this sits in finally, a
                                // failed interaction still counts toward finishing the pass.
                                if (System.Threading.Interlocked.Decrement(ref numberOfInteractionsToAudit) == 0)
                                {
                                    Logger.Log(
                                    this,
                                    Level.Debug,
                                        "Finished auditing interactions");

                                    mIsAuditing = false;
                                }
                                }
                            });
                        });
                    }
                    else
                    {
                        // With nothing cached, the pass ends at once and the flag is cleared for
                        // the next tick.
                        Logger.Log(
                            this,
                            Level.Verbose,
                            "No interactions to audit, so no stale interactions!");

                        mIsAuditing = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures while gathering ids or starting the per-interaction work;
                // clearing the flag here keeps one failed pass from blocking all later ones.
                Logger.Log(this, Level.Error, "An Error occurred auditing interactions");
                Logger.Log(this, ex);

                mIsAuditing = false;
            }
        }

        /// <summary>
        /// Result of one staleness evaluation: whether it is stale, the timestamp it was judged on,
        /// a text label for that source, and the termination reason to use.
        /// </summary>
        private class InteractionStaleCheck
        {
            public Boolean IsStale { get; set; }
            public DateTime? AuditTime { get; set; }
            public String Reason { get; set; }
            public TerminationReason? TerminationReason { get; set; }
        }

        /// <summary>
        /// An endedBy tag makes the interaction stale immediately, whatever its age. Otherwise the
        /// newest of five activity timestamps is compared against the audit period.
        /// </summary>
        private InteractionStaleCheck GetInteractionStaleCheck(Guid interactionId)
        {
            //Try End By Tag First
            var endedByTag = GetConversationEndedTag(interactionId);

            if (endedByTag != null)
            {
                Logger.Log(this, Level.Info, "Audit Time determined for interactionId {0} using EndedBy tag: {1} - Stale", interactionId, endedByTag.CreatedOn);

                // Ended interactions are reported as Abandoned, with the tag's creation time as
                // the audit time.
                return new InteractionStaleCheck()
                    {
                        IsStale = true,
                        AuditTime = endedByTag.CreatedOn,
                        Reason = String.Format("Ended by {0}", endedByTag.Value),
                        TerminationReason = TerminationReason.Abandoned
                    };
            }

            //If not ended by, try all other reasons for stale
            var staleChecks = new System.Collections.Generic.Dictionary<String, DateTime?>
                {
                    { "Time Offered To System", GetTimeOfferedToSystem(interactionId) },
                    { "Last Tag Change", GetTimeOfLastTagChange(interactionId) },
                    { "Last Customer Message", GetTimeOfLastCustomerMessage(interactionId) },
                    { "Last Customer Keep Alive", GetTimeOfLastCustomerKeepAlive(interactionId) },
                    { "Last Customer Message Read", GetTimeOfLastCustomerMessageRead(interactionId) }
                };

            // With the default nullable comparer a null sorts below any date, so ordering
            // descending puts the most recent non-null timestamp first. If all five are null, the
            // chosen entry's value is null.
            var lastMessageKvp = staleChecks.OrderByDescending(kvp => kvp.Value).FirstOrDefault();

            // A missing or MinValue timestamp is never stale. For example, with a 30-minute
            // period, latest activity at 10:00 and the time now 10:45, the 45-minute gap is at
            // least 30 minutes, so the interaction is stale.
            var isStale = lastMessageKvp.Value.HasValue && lastMessageKvp.Value.Value != DateTime.MinValue &&
                          DateTime.Now - lastMessageKvp.Value.Value >= mFrequency;
            var logLevel = isStale ? Level.Info : Level.Debug;

            Logger.Log(
                this,
                logLevel,
                "Audit Time determined for interactionId {0} using {1}: {2} - {3}Stale",
                interactionId,
                lastMessageKvp.Key,
                lastMessageKvp.Value.HasValue ? lastMessageKvp.Value.Value.ToString(dateFormat) : "<Unspecified>",
                isStale ? String.Empty : "Not ");

            // Every non-endedBy result carries the Stale reason, even when IsStale is false; the
            // caller only reads the reason when IsStale is true.
            return new InteractionStaleCheck()
                {
                    IsStale = isStale,
                    AuditTime = lastMessageKvp.Value,
                    Reason = lastMessageKvp.Key,
                    TerminationReason = TerminationReason.Stale
                };
        }

        /// <summary>
        /// Returns the local time of the latest visible, non-system message, falling back to the
        /// latest of all messages. It returns null if there is no transcript, no messages or no
        /// creation date.
        /// </summary>
        private DateTime? GetTimeOfLastMessage(Guid interactionId)
        {
            DateTime? lastMessageDate = null;

            //Get Date of Most Recent Message
            var transcript = mCachedInteractionService.GetChatTranscript(interactionId);

            if (transcript != null)
            {
                // An empty transcript skips both lookups and leaves the result null.
                if (transcript.ChatMessages.Any())
                {
                    if (transcript.LastNonHiddenNonSystemChatMessage != null)
                    {
                        lastMessageDate = transcript.LastNonHiddenNonSystemChatMessage.Message.CreatedOn;

                        if (lastMessageDate.HasValue)
                        {
                            // Stored dates are converted to local time so they can be compared
                            // against DateTime.Now.
                            lastMessageDate = lastMessageDate.Value.ToLocalTime();
                        }

                        Logger.Log(
                            this,
                            Level.Debug,
                            "Date of the last Non-Hidden/Non-System message for interactionId {0}: {1}",
                            interactionId,
                            lastMessageDate.HasValue ? lastMessageDate.Value.ToString(dateFormat) : "<Unspecified>");
                    }
                    else
                    {
                        Logger.Log(
                            this,
                            Level.Debug,
                            "InteractionId {0} has no Non-Hidden/Non-System messages. Checking all Messages",
                            interactionId);

                        // Fallback ordering over every message, hidden and system ones included,
                        // taking the one with the newest CreatedOn.
                        var lastMessage = transcript.ChatMessages.Values.OrderByDescending(m => m.Message.CreatedOn).FirstOrDefault();

                        if (lastMessage != null)
                        {
                            lastMessageDate = lastMessage.Message.CreatedOn;

                            if (lastMessageDate.HasValue)
                            {
                                lastMessageDate = lastMessageDate.Value.ToLocalTime();
                            }

                            Logger.Log(
                                this,
                                Level.Debug,
                                "Date of the last message for interactionId {0}: {1}",
                                interactionId,
                                lastMessageDate.HasValue ? lastMessageDate.Value.ToString(dateFormat) : "<Unspecified>");
                        }
                        else
                        {
                            Logger.Log(
                                this,
                                Level.Warn,
                                "Could not get most recent message from transcript for interaction {0} from memory.",
                                interactionId);
                        }
                    }
                }
                else
                {
                    Logger.Log(
                        this,
                        Level.Debug,
                        "Transcript for Interaction {0} has no messages.",
                        interactionId);
                }
            }
            else
            {
                Logger.Log(
                    this,
                    Level.Warn,
                    "Could not get transcript for interaction {0} from memory.",
                    interactionId);
            }

            return lastMessageDate;
        }

        /// <summary>
        /// Checks the started, router and premise caches in that order and takes the offer time
        /// from the first cache that holds the id, converted to local time. It returns null when no
        /// cache holds the id.
        /// </summary>
        private DateTime? GetTimeOfferedToSystem(Guid interactionId)
        {
            DateTime? offeredTime = null;

            if (mCachedInteractionService.StartedInteractions.ContainsKey(interactionId))
            {
                CloudlinkInteractionModel model;

                // ContainsKey and TryGetValue are separate calls, so an entry removed between them
                // lands in the else branch and yields null rather than an exception.
                if (mCachedInteractionService.StartedInteractions.TryGetValue(interactionId, out model))
                {
                    offeredTime = model.TimeOfferedToSystem.ToLocalTime();

                    Logger.Log(
                        this,
                        Level.Debug,
                        "Date when new interactionId {0} was created in Cloudlink: {1}",
                        interactionId,
                        FormatDate(offeredTime));
                }
                else
                {
                    Logger.Log(
                        this,
                        Level.Debug,
                        "Could get TimeOfferedToSystem for interactionId {0} from memory",
                        interactionId);
                }
            }
            else if (mCachedInteractionService.RouterInteractions.ContainsKey(interactionId))
            {
                CloudlinkInteractionModel model;

                if (mCachedInteractionService.RouterInteractions.TryGetValue(interactionId, out model))
                {
                    offeredTime = model.TimeOfferedToSystem.ToLocalTime();

                    Logger.Log(
                        this,
                        Level.Debug,
                        "Date when routed interactionId {0} was created in Cloudlink: {1}",
                        interactionId,
                        FormatDate(offeredTime));
                }
                else
                {
                    Logger.Log(
                        this,
                        Level.Debug,
                        "Could get TimeOfferedToSystem for interactionId {0} from memory",
                        interactionId);
                }
            }
            else if (mCachedInteractionService.PremiseInteractions.ContainsKey(interactionId))
            {
                CloudlinkInteractionModel model;

                if (mCachedInteractionService.PremiseInteractions.TryGetValue(interactionId, out model))
                {
                    offeredTime = model.TimeOfferedToSystem.ToLocalTime();

                    Logger.Log(
                        this,
                        Level.Debug,
                        "Date when on premise interactionId {0} was created in Cloudlink: {1}",
                        interactionId,
                        FormatDate(offeredTime));
                }
                else
                {
                    Logger.Log(
                        this,
                        Level.Debug,
                        "Could get TimeOfferedToSystem for interactionId {0} from memory",
                        interactionId);
                }
            }

            return offeredTime;
        }

        /// <summary>
        /// Returns the newest created-or-modified time among the interaction's tags, in local time.
        /// It returns null when there are no tags or the newest tag has no usable date.
        /// </summary>
        private DateTime? GetTimeOfLastTagChange(Guid interactionId)
        {
            DateTime? modifiedDate = null;

            var tags = mCachedInteractionService.GetTags(interactionId);

            if (tags != null)
            {
                // Each tag is ranked by the same rule used below; tags with no usable date rank
                // last.
                var lastTag = tags.OrderByDescending(GetTagCreatedOrUpdated).FirstOrDefault();

                if (lastTag != null)
                {
                    modifiedDate = GetTagCreatedOrUpdated(lastTag);

                    if (modifiedDate.HasValue)
                    {
                        modifiedDate = modifiedDate.Value.ToLocalTime();
                    }
                    else
                    {
                        Logger.Log(
                            this,
                            Level.Debug,
                            "Could not retrieve the date from the most recently created/updated tag for interactionId {0}",
                            interactionId);
                    }
                }
                else
                {
                    Logger.Log(
                        this,
                        Level.Debug,
                        "Could not retrieve the most recently created/updated tag from the routed interactionId {0}",
                        interactionId);
                }

                Logger.Log(
                    this,
                    Level.Debug,
                    "Date when routed interactionId {0} was created/modified in Cloudlink: {1}",
                    interactionId,
                    FormatDate(modifiedDate));
            }
            else
            {
                Logger.Log(
                    this,
                    Level.Verbose,
                    "Could not retrieve tags for interaction {0} from memory.",
                    interactionId);
            }

            return modifiedDate;
        }

        /// <summary>
        /// Prefers ModifiedOn only when both dates exist and ModifiedOn is later. For example,
        /// created at 09:00 and modified at 09:30 gives 09:30. A tag that has ModifiedOn but no
        /// CreatedOn returns null.
        /// </summary>
        private static DateTime? GetTagCreatedOrUpdated(Tag tag)
        {
            if (tag.ModifiedOn.HasValue && tag.CreatedOn.HasValue && tag.ModifiedOn.Value > tag.CreatedOn.Value)
            {
                return tag.ModifiedOn.Value;
            }
            else if (tag.CreatedOn.HasValue)
            {
                return tag.CreatedOn.Value;
            }

            return null;
        }

        /// <summary>
        /// Returns the newest keep-alive time across all participants of the interaction, as stored
        /// and without local-time conversion, or null when none exist.
        /// </summary>
        private DateTime? GetTimeOfLastKeepAlive(Guid interactionId)
        {
            DateTime? lastKeepAlive = null;

            var keepAliveTimes = mCachedInteractionService.GetInteractionKeepAliveTimes(interactionId);

            if (keepAliveTimes != null && keepAliveTimes.Any())
            {
                // Sorting the values descending and taking the first gives their maximum.
                var sortedDateTimes = keepAliveTimes.Values.ToList().OrderByDescending(d => d);

                lastKeepAlive = sortedDateTimes.FirstOrDefault();
            }

            Logger.Log(
                this,
                Level.Debug,
                "Date of the last Keep Alive message for interactionId {0}: {1}",
                interactionId,
                FormatDate(lastKeepAlive));

            return lastKeepAlive;
        }

        /// <summary>
        /// Looks only at the first Guest participant and returns that user's stored keep-alive time
        /// without local-time conversion. It returns null when there are no participants, no guest,
        /// or no keep-alive entry for the guest's UserId.
        /// </summary>
        private DateTime? GetTimeOfLastCustomerKeepAlive(Guid interactionId)
        {
            DateTime? lastKeepAlive = null;

            var participants = mCachedInteractionService.GetAllParticipants(interactionId);

            if (participants != null && participants.Any())
            {
                var customer = participants.FirstOrDefault(p => p.ParticipantType == CloudlinkParticipantType.Guest);

                if (customer != null)
                {
                    var keepAliveTimes = mCachedInteractionService.GetInteractionKeepAliveTimes(interactionId);

                    // Keep-alive entries are keyed by participant UserId, so the guest's own entry
                    // is matched by that key.
                    if (keepAliveTimes != null && keepAliveTimes.Any(k => k.Key == customer.Participant.UserId))
                    {
                        lastKeepAlive = keepAliveTimes.First(k => k.Key == customer.Participant.UserId).Value;
                    }
                }
            }

            Logger.Log(
                this,
                Level.Debug,
                "Date of the last Customer Keep Alive message for interactionId {0}: {1}",
                interactionId,
                FormatDate(lastKeepAlive));

            return lastKeepAlive;
        }

        /// <summary>
        /// Uses the transcript's last guest message and returns its creation time in local time, or
        /// null when the transcript or a guest message is missing.
        /// </summary>
        private DateTime? GetTimeOfLastCustomerMessage(Guid interactionId)
        {
            DateTime? lastMessageDate = null;

            //Get Date of Most Recent Message
            var transcript = mCachedInteractionService.GetChatTranscript(interactionId);

            if (transcript != null)
            { 
                var lastGuestMessage = transcript.LastGuestMessage;

                if (lastGuestMessage != null)
                {
                    lastMessageDate = lastGuestMessage.Message.CreatedOn;

                    if (lastMessageDate.HasValue)
                    {
                        lastMessageDate = lastMessageDate.Value.ToLocalTime();
                    }
                }
                else
                {
                    Logger.Log(
                        this,
                        Level.Debug,
                        "Could not get last customer message from transcript for interaction {0} from memory.",
                        interactionId);
                }
            }
            else
            {
                Logger.Log(
                    this,
                    Level.Debug,
                    "Could not get transcript for interaction {0} from memory.",
                    interactionId);
            }

            Logger.Log(
                    this,
                    Level.Debug,
                    "Date of the last customer message for interactionId {0}: {1}",
                    interactionId,
                    FormatDate(lastMessageDate));

            return lastMessageDate;
        }

        /// <summary>
        /// Returns the tag whose Id is exactly "endedBy", or null when the interaction has no tags
        /// or no such tag.
        /// </summary>
        private Tag GetConversationEndedTag(Guid interactionId)
        {
            var tags = mCachedInteractionService.GetTags(interactionId);

            if (tags == null || !tags.Any(t => t.Id == "endedBy"))
            {
                return null;
            }

            return tags.FirstOrDefault(t => t.Id == "endedBy");
        }

        /// <summary>
        /// Reads LastReadMessageDate from the first Guest participant and converts it to local
        /// time; the result is null when there is no guest or no read date.
        /// </summary>
        private DateTime? GetTimeOfLastCustomerMessageRead(Guid interactionId)
        {
            DateTime? lastMessageRead = null;

            var participants = mCachedInteractionService.GetAllParticipants(interactionId);

            if (participants != null && participants.Any())
            {
                var customer = participants.FirstOrDefault(p => p.ParticipantType == CloudlinkParticipantType.Guest);

                if (customer != null)
                {
                    lastMessageRead = customer.Participant.LastReadMessageDate;

                    if (lastMessageRead.HasValue)
                    {
                        lastMessageRead = lastMessageRead.Value.ToLocalTime();
                    }
                }
            }

            Logger.Log(
                    this,
                    Level.Debug,
                    "Date of the last Customer read message for interactionId {0}: {1}",
                    interactionId,
                    FormatDate(lastMessageRead));

            return lastMessageRead;
        }

        /// <summary>
        /// Formats a timestamp with the class's log format, using a fixed placeholder for a null
        /// value so log lines keep the same shape.
        /// </summary>
        private static string FormatDate(DateTime? date)
        {
            if (!date.HasValue)
            {
                return "<Unspecified>";
            }

            return date.Value.ToString(dateFormat);
        }
    }
}
