namespace jaltaRen.Application.Data.RealTime.StateProviders
{
    using jaltaRen.Realtime;
    using jaltaRen.RTClient;

    using System;

    /// <summary>
    /// Forwards visual queue snapshots and deltas to two separate callbacks, with subscriptions
    /// counted per device by the base class.
    /// </summary>
    internal class VisualQueueProvider : StateProviderBase, IDisposable
    {
        /// <summary>
        /// Receives full visual queue state; it must be non-null.
        /// </summary>
        private readonly Action<VisualQueueSnapshotEventArgs> mSnapshotInvoker;

        /// <summary>
        /// Receives visual queue changes; it must be non-null.
        /// </summary>
        private readonly Action<VisualQueueDeltaEventArgs> mDeltahotInvoker;

        /// <summary>
        /// Initializes a new instance of the <see cref="VisualQueueProvider"/> class.
        /// </summary>
        /// <param name="realTimeClientWrapper">The real time client wrapper.</param>
        /// <param name="snapshotInvoker">The snapshot invoker.</param>
        /// <param name="deltahotInvoker">The deltahot invoker.</param>
        public VisualQueueProvider(RealTimeClientWrapper realTimeClientWrapper,
                                   Action<VisualQueueSnapshotEventArgs> snapshotInvoker,
                                   Action<VisualQueueDeltaEventArgs> deltahotInvoker)
            : base(realTimeClientWrapper)
        {
            // The base constructor attached both handlers before these assignments, so early
            // events would find null invokers.
            mSnapshotInvoker = snapshotInvoker;
            mDeltahotInvoker = deltahotInvoker;
        }

        #region Overriden interface Implimentations

        /// <summary>
        /// Refreshes the monitor.
        /// </summary>
        /// <param name="devicePKey">The device P key.</param>
        public override void RefreshMonitor(Guid devicePKey)
        {
            // Refresh for a queue that already has subscribers; false marks it as a repeat
            // request.
            MonitorClient.AddVisualQueueMonitor(devicePKey, false);
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Detaches both handlers; server monitors remain.
            MonitorClient.VisualQueueDelta -= OnVisualQueueDelta;
            MonitorClient.VisualQueueSnapshot -= OnVisualQueueSnapshot;
        }

        #endregion IDisposable Members

        #region Overridden member implementations

        /// <summary>
        /// Send the add monitor request
        /// </summary>
        /// <param name="devicePKey">The device's private key</param>
        protected override void SendAddMonitorRequest(Guid devicePKey)
        {
            // Sent for the first subscriber, and for every key on reinitialisation.
            MonitorClient.AddVisualQueueMonitor(devicePKey);
        }

        /// <summary>
        /// Sends the remove monitor request.
        /// </summary>
        /// <param name="devicePKey">The device P key.</param>
        protected override void SendRemoveMonitorRequest(Guid devicePKey)
        {
            // Sent only when the last subscriber leaves.
            MonitorClient.RemoveVisualQueueMonitor(devicePKey);
        }

        /// <summary>
        /// ReInitialize the real-time <see cref="MonitorClient"/>.
        /// </summary>
        protected override void ReInitializeRealTimeClientEvents()
        {
            // Attached from the base constructor and on each reinitialisation, removing any
            // earlier attachment first.
            MonitorClient.VisualQueueDelta -= OnVisualQueueDelta;
            MonitorClient.VisualQueueDelta += OnVisualQueueDelta;
            MonitorClient.VisualQueueSnapshot -= OnVisualQueueSnapshot;
            MonitorClient.VisualQueueSnapshot += OnVisualQueueSnapshot;
        }

        #endregion Overridden member implementations

        /// <summary>
        /// Handles the <see cref="E:VisualQueueSnapshot" /> event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="VisualQueueSnapshotEventArgs"/> instance containing the event data.</param>
        private void OnVisualQueueSnapshot(object sender, VisualQueueSnapshotEventArgs args)
        {
            // Runs on the monitor client's event thread.
            mSnapshotInvoker.Invoke(args);
        }

        /// <summary>
        /// Handles the <see cref="E:VisualQueueDelta" /> event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="VisualQueueDeltaEventArgs"/> instance containing the event data.</param>
        private void OnVisualQueueDelta(object sender, VisualQueueDeltaEventArgs args)
        {
            // Runs on the monitor client's event thread.
            mDeltahotInvoker.Invoke(args);
        }
    }
}
