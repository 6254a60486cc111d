using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Ninject;
using jaltaRen.Framework.Common.Logging;
using CloudLinkProxy.Services.Common;
using System.Threading;
using System.Threading.Tasks;
using CloudLinkProxy.Services.CloudlinkServices.Admin;
using jaltaRen.Framework.Common.Threading;
using CloudLinkProxy.Models;
using CloudLinkProxy.Services.CloudlinkServices.Chat;

namespace CloudLinkProxy.Services.ProxyServices
{
    /// <summary>
    /// Adds Restart and DrainQueue to the common service contract so callers can reload the time to
    /// live or flush pending deletions.
    /// </summary>
    public interface IInteractionDeletionService : IService
    {
        Task Restart();
        Task DrainQueue();
    }

    /// <summary>
    /// This Service is responsible for monitoring the interaction deletion queue.
    /// Once an interaction / conversation has ended and the queued time to live has passed,
    /// it will be deleted from cloudlink.
    /// </summary>
    public class InteractionDeletionService : IInteractionDeletionService
    {
        /// <summary>
        /// Used for log output only, so changing it affects only how timestamps appear in the logs.
        /// </summary>
        private const string dateFormat = "yyyy-MM-dd HH:mm:ss";

        private readonly ICachedInteractionService mCachedInteractionService;
        private readonly ICloudlinkChatService mCloudlinkChatService;
        private readonly ICloudlinkAdminService mCloudlinkAdminService;
        private readonly IApplicationSettingsService mSettingsService;

        private CancellationTokenSource mCancellationTokenSource;
        private readonly object mDequeueLock = new object();
        private TimeSpan mDeletedConversationTimeToLive;
        private TimeSpan mInteractionForTranscriptProcessingLifetime;

        #region Constructor(s)
        public InteractionDeletionService(IKernel kernel)
        {
            mSettingsService = kernel.Get<IApplicationSettingsService>();
            mCachedInteractionService = kernel.Get<ICachedInteractionService>();
            mCloudlinkChatService = kernel.Get<ICloudlinkChatService>();
            mCloudlinkAdminService = kernel.Get<ICloudlinkAdminService>();
        }
        #endregion

        #region IService Interface Implementation

        public string Name
        {
            get { return "Interaction Deletion Service"; }
        }

        public int StopPriority
        {
            // The lowest possible priority value, so this service sorts at one end of any ordering
            // by stop priority.
            get { return int.MinValue; }
        }

        public bool IsRunning
        {
            get;
            private set;
        }

        public async Task Start()
        {
            if (!IsRunning)
            {
                IsRunning = true;
                Logger.Log(this, Level.Info, "Starting Interaction Deletion Service");
                var settings = mSettingsService.GetSettings();
                // The time to live is read from settings on every start, so a Restart picks up new
                // values and also undoes the zero set by DrainQueue.
                SetDeletedConversationTimeToLive(settings.DeletedConversationTimeToLive);
                mInteractionForTranscriptProcessingLifetime = settings.InteractionForTranscriptProcessingLifetime;
                StartTask();
            }
        }

        public async Task Stop()
        {
            if (IsRunning)
            {
                IsRunning = false;
                Logger.Log(this, Level.Info, "Stopping Interaction Deletion Service");
                // Cancelling the token interrupts any pending Task.Delay in the worker, so it
                // exits without waiting out the current time to live.
                mCancellationTokenSource.Cancel();
            }
        }

        public async Task Restart()
        {
            Logger.Log(this, Level.Info, "Restarting Interaction Deletion Service");
            await Stop();
            await Start();
        }

        /// <summary>
        /// Drains the queue.
        /// Drops the time to live to zero so that every queued
        /// interaction is deleted straight away, and waits until the queue is empty.
        /// </summary>
        public async Task DrainQueue()
        {
            Logger.Log(this, Level.Info, "Draining Interaction Deletion Queue");

            // Only drain the queue if its not empty.
            if (!mCachedInteractionService.InteractionsDeletionQueue.IsEmpty)
            {
                // With a zero time to live every queued request is already due, so the worker
                // deletes them back to back without waiting.
                SetDeletedConversationTimeToLive(TimeSpan.Zero);
                // A new task replaces the running one, because that one may be parked in a long
                // delay computed from the old time to live.
                StartTask();

                // Wait for queue to empty
                while (IsRunning && !mCachedInteractionService.InteractionsDeletionQueue.IsEmpty)
                {
                    // Polls once a second. If IsRunning is false the worker loop exits at once, so
                    // this wait ends as well.
                    await Task.Delay(TimeSpan.FromSeconds(1));
                }

                Logger.Log(this, Level.Info, "Drained Interaction Deletion Queue");
            }
            else
            {
                Logger.Log(this, Level.Info, "Interaction Deletion Queue is already empty. Skipping.");
            }
        }

        #endregion

        #region Private Methods

        private void SetDeletedConversationTimeToLive(TimeSpan timeToLive)
        {
            Logger.Log(this, Level.Info, "Setting Deleted Conversation Time To Live to : {0}s", timeToLive.TotalSeconds);
            mDeletedConversationTimeToLive = timeToLive;
        }

        /// <summary>
        /// Cancels any earlier worker before starting another, so only one worker holds the live
        /// token and dequeues from the queue.
        /// </summary>
        private void StartTask()
        {
            if (mCancellationTokenSource != null)
            {
                mCancellationTokenSource.Cancel();
            }
            mCancellationTokenSource = new CancellationTokenSource();
            // The token is captured before the task is queued, so a later StartTask call cannot
            // hand this worker the newer token.
            var token = mCancellationTokenSource.Token;
            Task.Run(async () => { await DeleteInteractions(token); }, token);
        }

        private async Task DeleteInteractions(CancellationToken cancellationToken)
        {
            // Kept only so the cancellation log can say which worker instance stopped.
            var startDate = DateTime.Now;
            Logger.Log(this, Level.Info, "Starting new Delete Interactions task.");

            // Each pass handles at most one queued request and then runs the transcript-tracking
            // sweep.
            while (IsRunning && !cancellationToken.IsCancellationRequested)
            {
                try
                {
                    if (!mCachedInteractionService.InteractionsDeletionQueue.IsEmpty)
                    {
                        DeleteInteractionRequest request;

                        //  Peek now, dequeue later. This ensures we don't remove it from the queue if 
                        //  we don't need to yet.
                        if (mCachedInteractionService.InteractionsDeletionQueue.TryPeek(out request))
                        {

                            DateTime timestampPlaceholder;

                            // If the conversation has ended, but has not passed the cached storage lifetime...
                            if (request.ConversationEnded.Add(mDeletedConversationTimeToLive) > DateTime.Now)
                            {
                                // calculate time left before TTL has expired
                                var timeToWait = request.ConversationEnded.Add(mDeletedConversationTimeToLive) - DateTime.Now;

                                Logger.Log(this, Level.Trace,
                                    "Conversation {0} has been queued for deletion but has not exceeded the time to live. Waiting {1}s",
                                    request.InteractionId,
                                    timeToWait.TotalSeconds);

                                //  wait till TTL has expired
                                await Task.Delay(timeToWait, cancellationToken);
                            }



                            // TTL has expired, lets go for it....
                            // Delete interaction and remove from queue. A failed delete moves the
                            // request to the back of the queue, so it does not hold up the
                            // deletions behind it.
                            try
                            {
                                await DeleteInteraction(request);
                            }
                            catch
                            {
                                lock (mDequeueLock)
                                {
                                    DeleteInteractionRequest head;
                                    if (mCachedInteractionService.InteractionsDeletionQueue.TryPeek(out head) && Equals(head, request)
                                        && mCachedInteractionService.InteractionsDeletionQueue.TryDequeue(out head))
                                    {
                                        mCachedInteractionService.InteractionsDeletionQueue.Enqueue(head);
                                    }
                                }
                                throw;
                            }

                            // Dequeues only after a successful delete, and only if the head is
                            // still the peeked request, so another worker cannot cause a different
                            // request to be removed.
                            lock (mDequeueLock)
                            {
                                DeleteInteractionRequest head;
                                if (mCachedInteractionService.InteractionsDeletionQueue.TryPeek(out head) && Equals(head, request))
                                {
                                    mCachedInteractionService.InteractionsDeletionQueue.TryDequeue(out head);
                                }
                            }

                            // if cached cleanup is in progress, remove if it exists
                            mCachedInteractionService.InteractionsForDeletion.TryRemove(request.InteractionId, out timestampPlaceholder);
                        }

                    }
                    else
                    {
                        // Wait for new interactions to be added
                        var timeToWait = mDeletedConversationTimeToLive.TotalSeconds;
                        // Sets a one-second floor so a zero time to live (during a drain) does not
                        // busy-loop on an empty queue.
                        if (timeToWait < 1)
                        {
                            timeToWait = 1;
                        }
                        Logger.Log(this, Level.Trace,
                            "No conversations have been queued for deletion. Waiting {0}s before checking again.", timeToWait);

                        // New requests added during this wait are not picked up until it ends,
                        // which can be up to the full time to live.
                        await Task.Delay(TimeSpan.FromSeconds(timeToWait), cancellationToken);

                    }

                    // This sweep runs after every pass, including after a wait, so stale tracking
                    // entries are cleared on the same cadence as deletions.
                    if (mCachedInteractionService.InteractionsForTranscriptProcessing.Count > 0)
                    {
                        // Keys are gathered first and removed afterwards so the dictionary is not
                        // changed while it is being enumerated.
                        var timedOutKeys = new List<Guid>();

                        foreach (var cachedInteraction in mCachedInteractionService.InteractionsForTranscriptProcessing)
                        {
                            // Entries with a null timestamp never time out in this sweep.
                            if (cachedInteraction.Value.HasValue)
                            {
                                if (cachedInteraction.Value.Value.Add(mInteractionForTranscriptProcessingLifetime) <= DateTime.Now)
                                {
                                    timedOutKeys.Add(cachedInteraction.Key);
                                }
                            }
                        }
                        //  Once that time has passed, no reason to still track these.
                        foreach (var timedOutKey in timedOutKeys)
                        {
                            DateTime? timestampPlaceholder = null;
                            if (mCachedInteractionService.InteractionsForTranscriptProcessing.TryRemove(timedOutKey, out timestampPlaceholder))
                            {
                                Logger.Log(this, Level.Info, "DeleteInteractions - Successfully removed InteractionID from InteractionsForTranscriptProcessing tracking list. InteractionID: {0}", timedOutKey);
                            }

                            if (mCachedInteractionService.InteractionsForDeletionPreProcess.TryRemove(timedOutKey, out timestampPlaceholder))
                            {
                                Logger.Log(this, Level.Info, "DeleteInteractions - Successfully removed InteractionID from InteractionsForDeletionPreProcess tracking list. InteractionID: {0}", timedOutKey);
                            }
                        }

                    }


                }
                catch (Exception ex)
                {
                    // Cancellation is expected during Stop, Restart and a drain, so it is not
                    // logged as an error.
                    if (!(ex is TaskCanceledException))
                    {
                        Logger.Log(this, Level.Error, "An error occurred deleting interactions");
                        Logger.Log(this, ex);
                        // Pause before the next pass so a persistent error does not spin the loop.
                        await Task.Delay(TimeSpan.FromSeconds(1), cancellationToken).ContinueWith(t => { });
                    }
                }


            }

            if (cancellationToken.IsCancellationRequested)
            {
                Logger.Log(this, Level.Info, "Cancelling current Delete Interactions task started {0}.", startDate.ToString(dateFormat));
            }



        }

        /// <summary>
        /// The guest contact, the conversation, its cached copy and any linked assistant
        /// conversation are deleted, in that order.
        /// </summary>
        private async Task DeleteInteraction(DeleteInteractionRequest request)
        {
            Logger.Log(this, Level.Info, "Deleting guest customer contact created for interaction {0}.", request.InteractionId);

            var participants = mCachedInteractionService.GetAllParticipants(request.InteractionId);

            if (participants != null && participants.Any())
            {
                var customer = participants.Find(c => c.ParticipantType == CloudlinkParticipantType.Guest);

                if (customer != null && customer.Participant != null && customer.Participant.UserId != null)
                {
                    // Runs without being awaited, so a failed contact deletion is only traced and
                    // does not stop the conversation from being deleted.
                    mCloudlinkAdminService.DeleteContact(customer.Participant.UserId).TraceErrors();
                }
            }

            Logger.Log(this, Level.Info, "Deleting Conversation {0} Ended At {1}.", request.InteractionId, request.ConversationEnded.ToString(dateFormat));

            JalreNo.Chat.Generated.Model.Tag tag = null;
            
            try
            {
                // A 403 means the tag cannot be read. Deletion then goes ahead without the linked
                // conversation. Any other API error aborts the whole deletion.
                tag = await mCloudlinkChatService.GetTag(request.InteractionId, "suggestionsConversationId");
            }
            catch (JalreNo.ApiException ex) when (ex.ErrorCode == 403)
            {
                Logger.Log(this, Level.Warning,
                            "DeleteInteraction() - Failed to get tagID for interaction [{0}]. HttpStatuseCode: [{1}]",
                            request.InteractionId,
                            ex.ErrorCode);
            }

            // The cached interaction is removed only after the remote delete succeeds, so a failed
            // delete leaves both in place for the retry.
            await mCloudlinkChatService.DeleteConversation(request.InteractionId);
            mCachedInteractionService.DeleteInteraction(request.InteractionId);

            if (tag != null)
            {
                Logger.Log(this, Level.Info, "Deleting agent assist conversation {0}.", tag.Value);
                // A tag value that is not a GUID is logged and skipped, since the main conversation
                // is already deleted.
                Guid linkedConversationId;
                if (Guid.TryParse(tag.Value, out linkedConversationId))
                {
                    await mCloudlinkChatService.DeleteConversation(linkedConversationId);
                }
                else
                {
                    Logger.Log(this, Level.Warning,
                                "DeleteInteraction() - Linked conversation id [{0}] for interaction [{1}] is not valid.",
                                tag.Value,
                                request.InteractionId);
                }
            }

        }
 
        #endregion



    }
}
