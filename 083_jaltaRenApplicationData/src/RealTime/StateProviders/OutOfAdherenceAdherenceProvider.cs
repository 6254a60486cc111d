namespace jaltaRen.Application.Data.RealTime.StateProviders
{
    using jaltaRen.Realtime;
    using jaltaRen.RTClient;

    using System;

    /// <summary>
    /// Forwards out-of-adherence snapshots and deltas to two separate callbacks, with subscriptions
    /// counted per device by the base class.
    /// </summary>
    internal class OutOfAdherenceAdherenceProvider : StateProviderBase, IDisposable
    {
        /// <summary>
        /// Receives the full out-of-adherence state; it must be non-null.
        /// </summary>
        private readonly Action<OutOfAdherenceSnapShotEventArgs> mSnapshotInvoker;

        /// <summary>
        /// Receives incremental out-of-adherence changes; it must be non-null.
        /// </summary>
        private readonly Action<OutOfAdherenceDeltaEventArgs> mDeltaInvoker;

        /// <summary>
        /// Initializes a new instance of the <see cref="OutOfAdherenceAdherenceProvider"/> class.
        /// </summary>
        /// <param name="realTimeClientWrapper">The real time client wrapper.</param>
        /// <param name="snapshotInvoker">The snapshot invoker.</param>
        /// <param name="deltaInvoker">The delta invoker.</param>
        public OutOfAdherenceAdherenceProvider(RealTimeClientWrapper realTimeClientWrapper,
                                               Action<OutOfAdherenceSnapShotEventArgs> snapshotInvoker,
                                               Action<OutOfAdherenceDeltaEventArgs> deltaInvoker)
            : base(realTimeClientWrapper)
        {
            // The base constructor attached both handlers before these assignments, so early
            // events would find null invokers.
            mSnapshotInvoker = snapshotInvoker;
            mDeltaInvoker = deltaInvoker;
        }

        #region IStateProvider Members

        /// <summary>
        /// Refreshes the monitor.
        /// </summary>
        /// <param name="devicePKey">The device P key.</param>
        public override void RefreshMonitor(Guid devicePKey)
        {
            // Refresh for a device that already has subscribers; false marks it as a repeat
            // request.
            MonitorClient.AddOutOfAdherenceMonitor(devicePKey, false);
        }

        #endregion Interface member implementations

        #region IDisposable Members

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Both handlers are detached; server monitors remain.
            MonitorClient.OutOfAdherenceSnapShot -= OutOfAdherenceSnapShot;
            MonitorClient.OutOfAdherenceDelta -= OutOfAdherenceDelta;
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
            MonitorClient.AddOutOfAdherenceMonitor(devicePKey);
        }

        /// <summary>
        /// Sends the remove monitor request.
        /// </summary>
        /// <param name="devicePKey">The device P key.</param>
        protected override void SendRemoveMonitorRequest(Guid devicePKey)
        {
            // Sent only when the last subscriber leaves.
            MonitorClient.RemoveOutOfAdherenceMonitor(devicePKey);
        }

        /// <summary>
        /// ReInitialize the real-time <see cref="MonitorClient"/>.
        /// </summary>
        protected override void ReInitializeRealTimeClientEvents()
        {
            // Attached from the base constructor and on each reinitialisation; any earlier
            // attachment is removed first, so attachments do not accumulate.
            MonitorClient.OutOfAdherenceSnapShot -= OutOfAdherenceSnapShot;
            MonitorClient.OutOfAdherenceDelta -= OutOfAdherenceDelta;
            MonitorClient.OutOfAdherenceSnapShot += OutOfAdherenceSnapShot;
            MonitorClient.OutOfAdherenceDelta += OutOfAdherenceDelta;
        }

        #endregion Overridden member implementations

        /// <summary>
        /// Called when [out of adherence snapshot event].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="OutOfAdherenceSnapShotEventArgs"/> instance containing the event data.</param>
        private void OutOfAdherenceSnapShot(object sender, OutOfAdherenceSnapShotEventArgs args)
        {
            // Runs on the monitor client's event thread.
            mSnapshotInvoker.Invoke(args);
        }

        /// <summary>
        /// Called when [out of adherence delta event].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="RTClient.OutOfAdherenceDeltaEventArgs"/> instance containing the event data.</param>
        private void OutOfAdherenceDelta(object sender, OutOfAdherenceDeltaEventArgs args)
        {
            // Runs on the monitor client's event thread.
            mDeltaInvoker.Invoke(args);
        }
    }
}
