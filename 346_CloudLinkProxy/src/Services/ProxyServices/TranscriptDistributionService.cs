/*
 * Runs a background loop that drains the pending transcript distribution requests held by
 * mCachedInteractionService. For each request it waits until the router service reports ready,
 * sends the chat transcript to the router, then deletes the interaction through mChatService and
 * ends it in the router with a mapped completion reason. Start launches DistributeTranscripts on a
 * thread-pool task tied to a fresh cancellation token; Stop clears IsRunning, cancels that token
 * and empties the pending queues, so requests queued before a Stop are dropped rather than sent
 * later. Repeated idle and waiting messages are throttled by per-category countdowns in
 * mTraceLogCountdown.
 */
using CloudLinkProxy.Models;
using CloudLinkProxy.Services.Common;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace CloudLinkProxy.Services.ProxyServices
{
	/// <summary>
	/// Lifetime is driven through Start, Stop and Restart; all distribution work happens on the
	/// single task that Start launches.
	/// </summary>
	public class TranscriptDistributionService : RouterDistributionServiceBase, ITranscriptDistributionService, IService
	{
		/// <summary>
		/// Replaced on every Start, because a token source cannot be reused once it has been
		/// cancelled; Stop cancels whichever one the current loop was started with.
		/// </summary>
		CancellationTokenSource mCancellationTokenSource;

		/// <summary>
		/// Creating a source here keeps the field non-null before the first Start.
		/// </summary>
		public TranscriptDistributionService(Ninject.IKernel kernel) : base(kernel) 
		{
			mCancellationTokenSource = new CancellationTokenSource();
		}

 		public string Name => "TranscriptDistributionService";

		public int StopPriority => 0;

		public bool IsRunning
		{
			get;
			// Only Start and Stop change this from inside the class; the loop reads it on every
			// pass as its second exit condition besides the token.
			internal set;
		}

		/// <summary>
		/// The method never awaits, so it completes as soon as the loop task is queued; a second
		/// call while running does nothing.
		/// </summary>
		public async Task Start()
		{
			if (!IsRunning)
            {
                // Both counters start at 0, so the first not-ready or empty pass after a start
                // logs at once: 0 is decremented to -1, which is <= 0.
                mTraceLogCountdown = new Dictionary<Enum, int>
                {
                    [Log.RouterReady] = 0,
                    [Log.TranscriptDistribution] = 0
                };
                IsRunning = true;
                Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Information, "Starting Transcript Distribution Service");
				mCancellationTokenSource = new CancellationTokenSource();
                // The task is discarded on purpose: the loop catches its own exceptions, and Stop
                // ends it through the token rather than by awaiting it.
                _ = Task.Run(async () => await DistributeTranscripts(mCancellationTokenSource.Token), mCancellationTokenSource.Token);
            }
        }

        public async Task Stop()
		{
			if (IsRunning)
			{
				// IsRunning is cleared before cancelling so that ProcessQueue's per-item check
				// also stops the loop, even between delays that the token would interrupt.
				IsRunning = false;
                Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Information, "Stopping Transcript Distribution Service");
                mCancellationTokenSource.Cancel();
				// Pending requests are discarded, not handed over, so a Restart begins with empty
				// queues.
				ClearQueue();
			}
		}

		public async Task Restart()
		{
            Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Information, "Restarting Transcript Distribution Service");
            await Stop();
            await Start();
		}

		/// <summary>
		/// Empties the main request map, then drains the startup queue one item at a time and drops
		/// each dequeued request's id from the startup id map, keeping that map in step with the
		/// queue.
		/// </summary>
		void ClearQueue()
        {
            mCachedInteractionService.TranscriptDistributionRequests.Clear();
            while (!mCachedInteractionService.TranscriptDistributionRequestsSubmittedDuringStartup.IsEmpty)
            {
                mCachedInteractionService.TranscriptDistributionRequestsSubmittedDuringStartup.TryDequeue(out TranscriptDistributionRequest request);
                if (mCachedInteractionService.TranscriptDistributionRequestIdsSubmittedDuringStartup.ContainsKey(request.InteractionId))
                {
                    mCachedInteractionService.TranscriptDistributionRequestIdsSubmittedDuringStartup.TryRemove(request.InteractionId, out DateTime date);
                }
            }
        }

		/// <summary>
		/// Each pass either waits a second because the router is not ready, waits a second because
		/// nothing is queued, or processes the whole queue once.
		/// </summary>
		async Task DistributeTranscripts(CancellationToken cancellationToken)
		{
            DateTime startDate = DateTime.Now;
            Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Information, "Starting new Transcript Distribution task.");
            while (IsRunning && !cancellationToken.IsCancellationRequested)
			{
				try
				{
					mRouterIsReady = await mDralelioRouterService.IsReady();
					if (!mRouterIsReady)
					{
						// Worked example: after a reset to 29, the next 29 not-ready passes count
						// down 28, 27, ... 0, and the one that reaches 0 logs again, so with
						// one-second delays the warning repeats about every 30 seconds.
						if (--mTraceLogCountdown[Log.RouterReady] <= 0)
                        {
                            mTraceLogCountdown[Log.RouterReady] = 29;
                            Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Warning, "Dralelio Router is not ready. Waiting to distribute transcripts. Will check again every second and will report in 30 seconds if the situation hasn't changed.");
                        }
                        // Passing the token makes the delay throw on cancellation, which ends the
                        // wait at once instead of after the full second.
                        await Task.Delay(TimeSpan.FromSeconds(1), cancellationToken);
						continue;
					}
					if (mCachedInteractionService.TranscriptDistributionRequests.IsEmpty)
					{
                        if (--mTraceLogCountdown[Log.TranscriptDistribution] <= 0)
                        {
                            // The same countdown scheme with 59 gives one idle message about every
                            // 60 passes, or roughly a minute.
                            mTraceLogCountdown[Log.TranscriptDistribution] = 59;
                            Logger.Log(jaltaRen.Framework.Common.Logging.Level.Debug, Models.LoggingTokens.Debug, "No transcripts to distribute to the Router. Will check again every second and will report in 1 minute if the situation hasn't changed.");
                        }
                        await Task.Delay(TimeSpan.FromSeconds(1), cancellationToken);
						continue;
					}
					await ProcessQueue(cancellationToken);
                    // Resetting after real work means the idle message waits a full minute instead
                    // of firing on the very next empty pass.
                    mTraceLogCountdown[Log.TranscriptDistribution] = 59;
                    Logger.Log(jaltaRen.Framework.Common.Logging.Level.Debug, Models.LoggingTokens.Debug, "Transcript(s) distributed to the Router! Will check for new transcripts to distribute every second and will report in 1 minute if there are none to distribute.");
                }
                catch (Exception ex)
				{
                    // Cancellation exceptions from the token-aware delays are swallowed silently,
                    // and the while condition then ends the loop; any other exception is logged
                    // and the loop carries on with its next pass.
                    if (ex as OperationCanceledException is null)
                    {
                        Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Error, "An Error occurred distributing transcripts");
                        Logger.Log(this, ex);
                    }
                }
			}
			// This is logged only when the exit came from the token, not when IsRunning alone was
			// cleared.
			if (cancellationToken.IsCancellationRequested)
				Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Information, "Cancelling current Transcript Distribution task started {0}.", startDate.ToString("yyyy-MM-dd HH:mm:ss"));
        }

		/// <summary>
		/// Walks the request keys once and handles each request not already flagged as in progress,
		/// stopping early if the router stops being ready, the service stops, or cancellation is
		/// requested.
		/// </summary>
		async Task ProcessQueue(CancellationToken cancellationToken)
		{
			if (cancellationToken.IsCancellationRequested)
				return;
			foreach (Guid interactionId in mCachedInteractionService.TranscriptDistributionRequests.Keys)
			{
				if (!mRouterIsReady || !IsRunning || cancellationToken.IsCancellationRequested) break;

				// Readiness is re-checked before every item; on a failure the shared flag is
				// cleared and the outer loop goes back to its one-second readiness wait.
				if (!(await mDralelioRouterService.IsReady()))
				{
					mRouterIsReady = false;
					return;
				}
				// TryGetValue re-reads the entry because it may have been removed after the key
				// list was read, and the IsBeingProcessed flag stops a request from being handled
				// twice.
				if (mCachedInteractionService.TranscriptDistributionRequests.TryGetValue(interactionId, out TranscriptDistributionRequest transcriptDistributionRequest) && !transcriptDistributionRequest.IsBeingProcessed)
				{
					transcriptDistributionRequest.IsBeingProcessed = true;
                    // For these two reasons the interaction may never have reached the router, so
                    // it is registered there first (index only) when it is still among the started
                    // interactions.
                    if (transcriptDistributionRequest.TerminationReason == TerminationReason.EndedByGoogleBot || transcriptDistributionRequest.TerminationReason == TerminationReason.AbandonedInCloudlink)
                    {
                        if (mCachedInteractionService.StartedInteractions.ContainsKey(transcriptDistributionRequest.InteractionId))
                        {
                            //The Chat ended and we haven't even had the time to send the interaction to the Router. This must be an abandoned interaction that we need to create in the Router...
                            if (!mCachedInteractionService.StartedInteractions.TryGetValue(transcriptDistributionRequest.InteractionId, out CloudlinkInteractionModel interaction))
                            {
                                Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Warning, "Interaction {0} was in our cache but couldn't be retrieved, so it can't be processed now (will try again later)...", transcriptDistributionRequest.InteractionId);
                                continue;
                            }
                            Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Trace, "Sending new Cloudlink interaction {0} to Dralelio Router (where it will be indexed only)", interaction.InteractionId);
                            interaction.IndexOnly = true;
                            // The interaction is only registered here, not closed, and the request
                            // keeps IsBeingProcessed set to true, so later passes skip it; if
                            // routing fails, the flag is cleared so a later pass retries it.
                            try
                            {
                                RouteInteractionRequest routeInteractionRequest = await BuildRouteInteractionRequest(interaction);
                                await mDralelioRouterService.RouteInteraction(routeInteractionRequest);
                            }
                            catch
                            {
                                transcriptDistributionRequest.IsBeingProcessed = false;
                                throw;
                            }
                            // After this delay, control falls through to the queue wait and the
                            // transcript step below in the same pass.
                            await Task.Delay(TimeSpan.FromSeconds(1), cancellationToken);
                        }
                        else
                        {
                            // With no cached interaction to register, the request is closed only
                            // on the chat side and removed; no transcript is sent and the router
                            // end call is skipped.
                            Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Warning, "Interaction {0} is no longer in our cache so it can't be processed... Terminating it in Cloudlink now", transcriptDistributionRequest.InteractionId);
                            await mChatService.DeleteInteraction(transcriptDistributionRequest.InteractionId);
                            if (mCachedInteractionService.TranscriptDistributionRequests.TryRemove(transcriptDistributionRequest.InteractionId, out _))
                            {
                                Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Debug, "Successfully removed InteractionId {0} from the TranscriptDistributionRequests cache!", transcriptDistributionRequest.InteractionId);
                            }
                            continue;
                        }
                    }
					// Polls once a second for as long as the interaction is still queued for
					// routing in the router, so its transcript is never sent ahead of the
					// interaction itself.
					while (mCachedInteractionService.DraleLioRouterQueueInteractionIds.ContainsKey(transcriptDistributionRequest.InteractionId))
					{
						Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Trace, "Waiting for the distribution of interaction Id {0} before processing its transcript", transcriptDistributionRequest.InteractionId);
						await Task.Delay(TimeSpan.FromSeconds(1), cancellationToken);
					}
					ChatTranscript transcript = mCachedInteractionService.GetChatTranscript(transcriptDistributionRequest.InteractionId);
					// A missing transcript, or one with only hidden messages, is not sent, but the
					// interaction is still finished and removed.
					if (transcript == null || !transcript.HasNonHiddenMessages)
					{
						Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Trace, "Not sending Transcript for InteractionId {0} because {1}", transcriptDistributionRequest.InteractionId,
							transcript == null ? "the transcript retrieved from Cloudlink was null" : "the transcript retrieved from Cloudlink had no visible messages");
						transcriptDistributionRequest.IsBeingProcessed = await FinishProcessingTranscript(transcriptDistributionRequest);
					}
					else
					{
						Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Information, "Sending Transcript for InteractionId {0}", transcriptDistributionRequest.InteractionId);
						RouteTranscriptRequest chatTranscript = new RouteTranscriptRequest
						{
							MediaType = "chat",
							InteractionId = transcript.InteractionId,
							HtmlTranscript = transcript.ToHtml(),
							TextTranscript = transcript.ToString()
						};
						// A reason is attached to the transcript only for InvalidDestination; for
						// every other reason the property is left unset.
						if (transcriptDistributionRequest.TerminationReason == TerminationReason.InvalidDestination)
						{
							chatTranscript.Reason = transcriptDistributionRequest.TerminationReason.ToString();
						}
						try
						{
							// A failed PUT is logged and not rethrown, so the interaction is still
							// terminated and removed from the queue below.
							await mDralelioRouterService.RoutePutRequest(chatTranscript);
						}
						catch (Exception enpe)
						{
							Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Error, "An error occurred in PUT transcript request: {0}", enpe);
						}
						// A true result means the entry was already removed from the map; false
						// leaves it in the map with the flag cleared, so a later pass retries the
						// whole request.
						transcriptDistributionRequest.IsBeingProcessed = await FinishProcessingTranscript(transcriptDistributionRequest);
					}
				}
			}
		}

		/// <summary>
		/// The steps run in order: delete on the chat side, map the reason, end in the router, then
		/// remove the request. An exception at any step skips the rest and returns false, as does a
		/// removal that finds no entry.
		/// </summary>
		async Task<bool> FinishProcessingTranscript(TranscriptDistributionRequest transcriptDistributionRequest)
		{
			try
			{
                Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Information, "Terminating InteractionId {0} in Cloudlink. Reason: {1}", transcriptDistributionRequest.InteractionId, transcriptDistributionRequest.TerminationReason.ToString());
                await mChatService.DeleteInteraction(transcriptDistributionRequest.InteractionId);
                string workItemCompleteReason = GetWorkItemCompleteCompatibleReason(transcriptDistributionRequest.TerminationReason);
                Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Information, "Terminating InteractionId {0} in DraleLio Router. WorkItemCompleteReason: {1}", transcriptDistributionRequest.InteractionId, workItemCompleteReason);
                await mDralelioRouterService.EndInteraction(transcriptDistributionRequest.InteractionId, workItemCompleteReason);
				Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Trace, "Removing InteractionId {0} from the TranscriptDistributionRequests cache.", transcriptDistributionRequest.InteractionId);
                if (mCachedInteractionService.TranscriptDistributionRequests.TryRemove(transcriptDistributionRequest.InteractionId, out _))
                {
                    Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Debug, "Successfully removed InteractionId {0} from the TranscriptDistributionRequests cache!", transcriptDistributionRequest.InteractionId);
                    return true;
                }
            }
			catch (Exception ex)
			{
				Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Error, "An error occurred while finishing to process the transcript for interactionId {0}: {1}", transcriptDistributionRequest.InteractionId, ex);
			}
			return false;
		}

		/// <summary>
		/// Worked example: AbandonedInCloudlink returns "Abandoned", EndedByAgent returns
		/// "CallCleared", and InvalidDestination returns "Stale".
		/// </summary>
		static string GetWorkItemCompleteCompatibleReason(TerminationReason terminationReason)
        {
			switch(terminationReason)
            {
				case TerminationReason.Abandoned:
				case TerminationReason.AbandonedInCloudlink:
					return nameof(TerminationReason.Abandoned);
				case TerminationReason.EndedByGoogleBot:
				case TerminationReason.EndedByBot:
				case TerminationReason.EndedByCustomer:
					return "Responded";
				case TerminationReason.EndedByAgent:
					return "CallCleared";
				case TerminationReason.InvalidDestination:
					return "Stale";
				default:
					// Any reason without a case is passed through as its enum name.
					return terminationReason.ToString();
            }
        }
	}
}
