/*
 * Runs a background loop that asks the cached interaction service to purge stale ephemeral chat
 * transcripts about once a minute. Start launches the loop on the thread pool with a fresh
 * cancellation token source. Stop clears IsRunning and cancels that source, and the loop checks
 * both before each round, so either one ends it.
 */
using jaltaRen.Framework.Common.Logging;
using System;
using System.Threading;
using System.Threading.Tasks;

using Ninject;
using CloudLinkProxy.Services.Common;
using CloudLinkProxy.Services.CloudlinkServices.Auth;
namespace CloudLinkProxy.Services.ProxyServices
{
    public class EphemeralChatTranscriptPurgeService : IEphemeralChatTranscriptPurgeService, CloudLinkProxy.Services.Common.IService
    {
        private readonly ICachedInteractionService mCachedInteractionService;
        public EphemeralChatTranscriptPurgeService(IKernel kernel)
        {
            mCachedInteractionService = kernel.Get<ICachedInteractionService>();
            // A source is also created here so that Stop called before any Start still has one to
            // cancel.
            mCancellationTokenSource = new CancellationTokenSource();
        }

        public string Name => nameof(EphemeralChatTranscriptPurgeService);

        public int StopPriority => int.MaxValue;

        public bool IsRunning { get; internal set; }

        private CancellationTokenSource mCancellationTokenSource;

        public async Task Start()
        {
            if (!IsRunning)
            {
                // Setting IsRunning first makes the loop's first condition check pass and makes a
                // later Start call do nothing until Stop runs.
                IsRunning = true;
                Logger.Log(this, Level.Info, "Starting Ephemeral Chat Transcript Purge Service");
                // Each Start gets a new source because a cancelled source cannot be reset. This
                // replaces the one cancelled by the previous Stop.
                mCancellationTokenSource = new CancellationTokenSource();
                // The task is not awaited, so Start returns as soon as the loop has been queued.
                var thread = Task.Run(async () => await PurgeStaleEphemeralChatTranscripts(mCancellationTokenSource.Token), mCancellationTokenSource.Token);
            }
        }

        public async Task Stop()
        {
            Logger.Log(this, Level.Info, "Stopping Ephemeral Chat Transcript Purge Service");
            IsRunning = false;
            // Cancelling ends the loop's one-minute delay at once instead of waiting for it to run
            // out.
            mCancellationTokenSource.Cancel();
        }

        public async Task Restart()
        {
            Logger.Log(this, Level.Info, "Restarting Ephemeral Chat Transcript Purge Service");
            await Stop();
            // Because Stop clears IsRunning, this Start passes its check and launches a new loop
            // with a new token, while the old loop ends on its cancelled token.
            await Start();
        }

        private async Task PurgeStaleEphemeralChatTranscripts(CancellationToken cancellationToken)
        {
            // Used only in the cancellation log line below.
            DateTime startDate = DateTime.Now;
            Logger.Log(this, Level.Info, $"Starting new Transcript Purge task.");

            while (IsRunning && !cancellationToken.IsCancellationRequested)
            {
                try
                {
                    mCachedInteractionService.PurgeStaleEphemeralChatTranscripts();
                    // The checks before and after the delay let a cancellation that arrives during
                    // the purge end the round without waiting out the minute.
                    cancellationToken.ThrowIfCancellationRequested();
                    await Task.Delay(TimeSpan.FromMinutes(1), cancellationToken);
                    cancellationToken.ThrowIfCancellationRequested();
                }
                catch (Exception ex)
                {
                    // Cancellation is the normal way to stop the loop and is not logged. Any other
                    // error is logged and the loop carries on into the next round after the usual delay.
                    if (!(ex is OperationCanceledException))
                    {
                        Logger.Log(this, Level.Error, "An Error occurred distributing transcripts");
                        Logger.Log(this, ex);
                        try
                        {
                            // Cancellation during this wait is swallowed, so the while condition
                            // ends the loop instead of an exception.
                            await Task.Delay(TimeSpan.FromMinutes(1), cancellationToken);
                        }
                        catch (OperationCanceledException)
                        {
                        }
                    }
                }
            }
            // The loop can also end because IsRunning became false without a cancel, and that exit
            // is not logged.
            if (cancellationToken.IsCancellationRequested)
            {
                Logger.Log(this, Level.Info, $"Cancelling current Purge task started {startDate.ToString("yyyy-MM-dd HH:mm:ss")}.");
            }
        }
    }
}
