/*
 * Runs one configured outbound workflow over and over on a set number of parallel loops until
 * stopped. Start creates the cancellation source and launches the loops, and each loop builds a
 * fresh media record and runs the workflow through the provider on every pass. Stop cancels that
 * shared source, which ends every loop at its next delay or check. Each pass waits the outbound
 * delay after a run, and waits a fixed 3000 ms while the realtime provider is not started or the
 * workflow has no file path.
 */
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Threading;
using System.Threading.Tasks;
using Elderix.Routing.Common.Providers;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Realtime;

namespace Elderix.Routing.Multimedia.MediaProviders
{
    public class OutboundRunner
    {
        /// <summary>
        /// Milliseconds to wait before checking again when the realtime provider is not started or
        /// the workflow has no file path.
        /// </summary>
        const int NullXamlFileDelay = 3000;
        readonly IWorkflowEntity mWorkflow;
        readonly IWorkflowProvider mWorkflowProvider;
        readonly IRoutingActions mRoutingActions;
        readonly IRealtimeProvider mRealtimeProvider;
        readonly int mOutboundThreads;
        readonly TimeSpan mOutboundDelay;
        readonly Func<IMediaRecord> mCreateMediaRecordCallback;

        /// <summary>
        /// Non-null only between Start and Stop, so it marks whether the loops are running. Every
        /// loop started by one Start call shares its token.
        /// </summary>
        CancellationTokenSource mCancellationTokenSource;

        /// <summary>
        /// The workflow, workflow provider, routing actions and record callback are required. A
        /// zero or negative thread count makes Start launch no loops.
        /// </summary>
        public OutboundRunner(IWorkflowEntity workflow, IWorkflowProvider workflowProvider, IRealtimeProvider realtimeProvider, IRoutingActions workflowHandler, int outboundThreads, TimeSpan outboundDelay, Func<IMediaRecord> createMediaRecordCallback)
        {
            if (workflow == null) throw new ArgumentNullException("workflow");
            if (workflowProvider == null) throw new ArgumentNullException("workflowProvider");
            if (workflowHandler == null) throw new ArgumentNullException("workflowHandler");
            if (createMediaRecordCallback == null) throw new ArgumentNullException("createMediaRecordCallback");

            mWorkflow = workflow;
            mWorkflowProvider = workflowProvider;
            mRealtimeProvider = realtimeProvider;
            mRoutingActions = workflowHandler;
            mOutboundThreads = outboundThreads;
            mOutboundDelay = outboundDelay;
            mCreateMediaRecordCallback = createMediaRecordCallback;
        }

        public IWorkflowEntity Workflow
        {
            get { return mWorkflow; }
        }

        /// <summary>
        /// Throws when called a second time without a Stop in between. Each loop is handed to the
        /// task factory and not awaited, so Start returns at once.
        /// </summary>
        public void Start()
        {
            if (mCancellationTokenSource != null)
                throw new InvalidOperationException("OutboundRunner has already started.");

            mCancellationTokenSource = new CancellationTokenSource();
            var token = mCancellationTokenSource.Token;

            for (var i = 0; i < mOutboundThreads; i++)
                Task.Factory.StartNew(() => OutboundLoopAsync(token));
        }

        /// <summary>
        /// Does nothing if the runner is not started. Clearing the source afterwards lets a later
        /// Start begin a new set of loops.
        /// </summary>
        public void Stop()
        {
            if (mCancellationTokenSource == null)
                return;

            mCancellationTokenSource.Cancel();
            mCancellationTokenSource.Dispose();
            mCancellationTokenSource = null;
        }

        async Task OutboundLoopAsync(CancellationToken token)
        {
            var workflow = mWorkflow;
            // Set when a pass throws, so the next pass first waits the outbound delay instead of
            // running again at once.
            var failed = false;

            while (!token.IsCancellationRequested)
            {
                try
                {
                    if (failed)
                    {
                        failed = false;
                        await Task.Delay(mOutboundDelay, token);
                    }

                    if (!mRealtimeProvider.Started)
                    {
                        Logger.Log(this, Level.Alert, "RealtimeProvider has not started. Waiting {0} before re- running outbound workflow ...", mOutboundDelay);
                        await Task.Delay(NullXamlFileDelay, token);
                        continue;
                    }

                    // Built fresh on every pass, so the file path is read again each time. A
                    // workflow that gains a path later is picked up without a restart.
                    var executingEntity = new ExecutingWorkflow(workflow);

                    if (string.IsNullOrEmpty(executingEntity.FilePath))
                    {
                        await Task.Delay(NullXamlFileDelay, token);
                        continue;
                    }

                    // Each run gets its own media record from the callback, so no data carries
                    // over between runs.
                    var mediaRecord = mCreateMediaRecordCallback();
                    await mWorkflowProvider.RunWorkflow(mediaRecord, executingEntity, mRoutingActions);

                    // Skipped when the workflow throws; the next pass then waits the configured
                    // delay before running it again.
                    await Task.Delay(mOutboundDelay, token);
                }
                catch (TaskCanceledException)
                {

                }
                catch (Exception exception)
                {
                    Logger.Log(this, Level.Fault, "Error running Outbound workflow [{0}]: {1}", workflow.Name, exception);
                    failed = true;
                }
            }
        }
    }
}
