/*
 * Runs a background loop that takes interactions from a shared cached queue and sends them one at
 * a time to the DraleLio router, but only while the router reports ready and below capacity. Start
 * makes a new cancellation source and runs DistributeInteractions on the thread pool. Stop cancels
 * it, waits for it to end, then empties the queue and its id map. Each readiness or capacity check
 * also stores the result and asks the presence auditor to close or open the contact center.
 * Per-topic countdowns keep repeated log messages to one every 30 or 60 checks.
 */
using CloudLinkProxy.Models;
using CloudLinkProxy.Services.Common;
using Ninject;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace CloudLinkProxy.Services.ProxyServices
{
    public class InteractionDistributionService : RouterDistributionServiceBase, IInteractionDistributionService
    {
        private readonly IPresenceAuditorService mPresenceService;
        /// <summary>
        /// Replaced on every Start, so the token given to a new loop is never one that an earlier
        /// Stop has already cancelled.
        /// </summary>
        private CancellationTokenSource mCancellationTokenSource;
        private Task mDistributionTask;

        public InteractionDistributionService(IKernel kernel) : base(kernel)
        {
            mPresenceService = kernel.Get<IPresenceAuditorService>();
            mCancellationTokenSource = new CancellationTokenSource();
        }

        public string Name => nameof(InteractionDistributionService);

        public int StopPriority => int.MaxValue;

        public bool IsRunning { get; internal set; }

        public async Task Start()
        {
            if (!IsRunning)
            {
                // Each countdown starts at 0, so its first decrement gives -1 and the first
                // message logs at once. After that it is reset to 59 or 29, so the message logs
                // again after about 60 or 30 one-second checks.
                mTraceLogCountdown = new Dictionary<Enum, int>() { { Log.RouterReady, 0 }, { Log.RouterCapacity, 0 }, { Log.InteractionDistribution, 0 } };
                IsRunning = true;
                Logger.Log(this, Level.Information, "Starting Interaction Distribution Service");
                mCancellationTokenSource = new CancellationTokenSource();
                // If the token is already cancelled, Task.Run never starts the loop and the task
                // ends as cancelled. Stop handles that case.
                mDistributionTask = Task.Run(async () => await DistributeInteractions(mCancellationTokenSource.Token), mCancellationTokenSource.Token);
            }
        }

        public async Task Stop()
        {
            if (IsRunning)
            {
                // Cleared before cancelling so that the loop and ProcessQueue both see it and stop
                // after their current step.
                IsRunning = false;
                Logger.Log(this, Level.Information, "Stopping Interaction Distribution Service");
                mCancellationTokenSource.Cancel();
                // Wait for the distribution task to end before the queue is cleared.
                if (mDistributionTask != null)
                {
                    try
                    {
                        await mDistributionTask;
                    }
                    catch (OperationCanceledException)
                    {
                    }
                }
                // Runs only after the loop has ended, so ProcessQueue cannot dequeue at the same
                // time as this drain.
                ClearQueue();

            }
        }

        public async Task Restart()
        {
            Logger.Log(this, Level.Information, "Restarting Interaction Distribution Service");
            await Stop();
            await Start();
        }


        /// <summary>
        /// Dequeues until the queue is empty and removes each dequeued interaction's id from the
        /// companion id map. Interactions are dropped here, not routed.
        /// </summary>
        private void ClearQueue()
        {
            while (!mCachedInteractionService.DraleLioRouterQueue.IsEmpty)
            {
                if (mCachedInteractionService.DraleLioRouterQueue.TryDequeue(out CloudlinkInteractionModel interaction)
                    && mCachedInteractionService.DraleLioRouterQueueInteractionIds.ContainsKey(interaction.InteractionId))
                {
                    mCachedInteractionService.DraleLioRouterQueueInteractionIds.TryRemove(interaction.InteractionId, out DateTime _);
                }
            }

        }

        private async Task DistributeInteractions(CancellationToken cancellationToken)
        {
            // Recorded so the cancellation message can say which run of the loop ended.
            DateTime startDate = DateTime.Now;
            Logger.Log(this, Level.Information, "Starting new Interaction Distribution task.");
            while (IsRunning && !cancellationToken.IsCancellationRequested)
            {
                try
                {
                    // A short-circuit. When the router is not ready, capacity is not checked, so
                    // the stored capacity flag keeps its last value.
                    if (!await CheckRouterReady() || await CheckRouterAtCapacity())
                    {
                        // If cancellation happens during this wait, it throws
                        // OperationCanceledException. The catch below ignores it, and the loop
                        // condition then exits.
                        await Task.Delay(TimeSpan.FromSeconds(1d), cancellationToken);
                        continue;
                    }

                    if (mCachedInteractionService.DraleLioRouterQueue.IsEmpty)
                    {
                        // Counts idle passes. With one-second waits, the "nothing to distribute"
                        // message appears about once a minute.
                        if (--mTraceLogCountdown[Log.InteractionDistribution] <= 0)
                        {
                            mTraceLogCountdown[Log.InteractionDistribution] = 59;
                            Logger.Log(Level.Debug, LoggingTokens.Debug, "No interactions to distribute to the Router. Will check again every second and will report in 1 minute if the situation hasn't changed.");
                        }

                        await Task.Delay(TimeSpan.FromSeconds(1d), cancellationToken);
                        continue;
                    }
                    else
                    {
                        await ProcessQueue(cancellationToken);

                        // Reset after a batch, so the idle message waits another 59 passes. No
                        // delay follows, and the loop re-checks the router at once.
                        mTraceLogCountdown[Log.InteractionDistribution] = 59;
                        Logger.Log(Level.Debug, LoggingTokens.Debug, "Interaction(s) distributed to the Router! Will check for new interactions to distribute every second and will report in 1 minute if there are none to distribute.");
                    }
                }
                catch (Exception x)
                {
                    // Cancellation is expected during Stop, so only other errors are logged. A
                    // routing failure leaves the interaction at the head of the queue, and the
                    // next pass tries it again.
                    if (!(x is OperationCanceledException))
                    {
                        Logger.Log(this, Level.Error, "An Error occurred distributing interaction to the DraleLio Router");
                        Logger.Log(this, x);
                    }
                }
            }
            if (cancellationToken.IsCancellationRequested)
            {
                Logger.Log(this, Level.Information, "Cancelling current Distribution task started {0}.", startDate.ToString("yyyy-MM-dd HH:mm:ss"));
            }
        }

        private async Task ProcessQueue(CancellationToken cancellationToken)
        {
            // Peeks before routing and dequeues only after RouteInteraction returns. An
            // interaction therefore leaves the queue only once it has been sent. The loop ends
            // when the stored router flags change, the queue empties, or the service stops.
            do
            {
                if (mCachedInteractionService.DraleLioRouterQueue.TryPeek(out CloudlinkInteractionModel nextInteraction))
                {
                    // Re-checked for each item, because routing one interaction can bring the
                    // router to capacity.
                    if (await CheckRouterReady() && !await CheckRouterAtCapacity() && !cancellationToken.IsCancellationRequested)
                    {
                        await RouteInteraction(nextInteraction, cancellationToken);
                        mCachedInteractionService.DraleLioRouterQueue.TryDequeue(out nextInteraction);
                        // TryDequeue overwrites nextInteraction with the item it actually removed,
                        // and that item's id is cleared from the id map.
                        if (mCachedInteractionService.DraleLioRouterQueueInteractionIds.ContainsKey(nextInteraction.InteractionId))
                        {
                            mCachedInteractionService.DraleLioRouterQueueInteractionIds.TryRemove(nextInteraction.InteractionId, out DateTime _);
                        }
                    }
                }
            } while (IsRunning && mRouterIsReady && !mRouterIsAtCapacity && !mCachedInteractionService.DraleLioRouterQueue.IsEmpty && !cancellationToken.IsCancellationRequested);
        }

        private async Task RouteInteraction(CloudlinkInteractionModel interaction, CancellationToken cancellationToken)
        {
            Logger.Log(this, Level.Information, "Sending interaction {0} to Dralelio Router - IndexOnly-{1} - PeekFirst-{2}", interaction.InteractionId, interaction.IndexOnly ?? false, interaction.PeekFirst ?? false);
            var routeInteractionRequest = await BuildRouteInteractionRequest(interaction);
            // Checked after the possibly slow request build, so a cancelled run never sends the
            // request. The exception carries up to DistributeInteractions, and the interaction
            // stays queued.
            cancellationToken.ThrowIfCancellationRequested();
            await mDralelioRouterService.RouteInteraction(routeInteractionRequest);
            // When the built request is marked Dequeue, the chat service dequeues the interaction.
            // The interaction then moves from the router cache into the premise cache.
            if (routeInteractionRequest.Dequeue != null && routeInteractionRequest.Dequeue.Value)
            {
                await mChatService.DequeueInteraction(interaction.InteractionId);
                mCachedInteractionService.RouterInteractions.TryRemove(interaction.InteractionId, out _);
                mCachedInteractionService.PremiseInteractions.InsertUpdate(interaction.InteractionId, interaction);
            }
        }

        private async Task<bool> CheckRouterReady()
        {
            // Stores the result in a shared flag. ProcessQueue's loop condition and
            // GetCurrentState read that flag.
            mRouterIsReady = await mDralelioRouterService.IsReady();
            if (!mRouterIsReady)
            {
                RouterNotReady();
            }
            return mRouterIsReady;
        }

        private async Task<bool> CheckRouterAtCapacity()
        {
            mRouterIsAtCapacity = await mDralelioRouterService.IsAtCapacity();
            if (mRouterIsAtCapacity)
            {
                RouterAtCapacity();
            }
            else
            {
                // Runs on every check that finds spare capacity. That includes each item routed in
                // ProcessQueue, so the open request repeats often while work flows.
                RouterNotAtCapacity();
            }
            return mRouterIsAtCapacity;
        }

        private void RouterNotReady()
        {
            if (--mTraceLogCountdown[Log.RouterReady] <= 0)
            {
                mTraceLogCountdown[Log.RouterReady] = 29;

                Logger.Log(this, Level.Warning, "Dralelio Router is not ready. Waiting to distribute interactions. Will check again every second and will report in 30 seconds if the situation hasn't changed.");
            }
            // Closes the contact center only when the auditor's state differs from this service's
            // state. Repeated not-ready checks therefore do not close it again and again.
            if (mPresenceService.IsRunning && !GetCurrentState().Equals(mPresenceService.GetCurrentState()))
            {
                mPresenceService.CloseContactCenter(GetCurrentState(), Name, $"DraleLio Router is not ready to accept incoming interactions.");
            }
        }

        private void RouterAtCapacity()
        {
            if (--mTraceLogCountdown[Log.RouterCapacity] <= 0)
            {
                mTraceLogCountdown[Log.RouterCapacity] = 29;
                Logger.Log(this, Level.Warning, "Dralelio Router is at capacity. Waiting to distribute queued interactions. Will check again every second and will report in 30 seconds if the situation hasn't changed.");
            }
            // Uses the same state comparison as RouterNotReady, so a close is sent only when the
            // readiness or capacity state changes.
            if (mPresenceService.IsRunning && !GetCurrentState().Equals(mPresenceService.GetCurrentState()))
            {
                mPresenceService.CloseContactCenter(GetCurrentState(), Name, $"DraleLio Router has reached it's capacity to handle interactions.");
            }
        }

        private void RouterNotAtCapacity()
        {
            if (mPresenceService.IsRunning)
            {
                mPresenceService.OpenContactCenter(Name, $"DraleLio Router is within it's capacity to handle interactions.");
            }
        }

        /// <summary>
        /// Builds a snapshot from the last stored readiness and capacity results. The capacity
        /// value may be stale when the last check found the router not ready.
        /// </summary>
        private ContactCenterState GetCurrentState()
        {
            return new ContactCenterState()
            {
                AtCapacity = mRouterIsAtCapacity,
                Ready = mRouterIsReady
            };
        }

    }
}
