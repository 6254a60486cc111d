namespace jaltaRen.Application.Data.RealTime.StateProviders
{
    using jaltaRen.Realtime;

    using System;

    using jaltaRen.RTClient;

    /// <summary>
    /// Forwards queue totals updates to a single callback, with subscriptions counted by the base
    /// class.
    /// </summary>
    internal class QueueTotalsStateProvider : StateProviderBase, IDisposable
    {
        /// <summary>
        /// Takes the same argument type as the group totals provider and must be non-null.
        /// </summary>
        private readonly Action<QueueTotalsEventArgs> mEventInvoker;

        /// <summary>
        /// Initializes a new instance of the <see cref="QueueTotalsStateProvider"/> class.
        /// </summary>
        /// <param name="realTimeClientWrapper">The real time client wrapper.</param>
        /// <param name="eventInvoker">The event invoker.</param>
        public QueueTotalsStateProvider(RealTimeClientWrapper realTimeClientWrapper,
                                        Action<QueueTotalsEventArgs> eventInvoker)
            : base(realTimeClientWrapper)
        {
            // The base constructor attached the handler before this assignment.
            mEventInvoker = eventInvoker;
        }

        #region IStateProvider Members

        /// <summary>
        /// Refreshes the monitor.
        /// </summary>
        /// <param name="devicePKey">The device P key.</param>
        public override void RefreshMonitor(Guid devicePKey)
        {
            // Refresh for a queue that already has subscribers; false marks it as a repeat
            // request.
            MonitorClient.AddQueueTotalsMonitor(devicePKey, false);
        }

        #endregion IStateProvider Members

        #region IDisposable Members

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Detaches one attachment only; server monitors remain.
            MonitorClient.QueueTotals -= OnQueueTotalsChanged;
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
            MonitorClient.AddQueueTotalsMonitor(devicePKey);
        }

        /// <summary>
        /// Sends the remove monitor request.
        /// </summary>
        /// <param name="devicePKey">The device P key.</param>
        protected override void SendRemoveMonitorRequest(Guid devicePKey)
        {
            // Sent only when the subscription count reaches zero.
            MonitorClient.RemoveQueueTotalsMonitor(devicePKey);
        }

        /// <summary>
        /// ReInitialize the real-time <see cref="MonitorClient"/>.
        /// </summary>
        protected override void ReInitializeRealTimeClientEvents()
        {
            // Attached from the base constructor and on each reinitialisation, removing any
            // earlier attachment first.
            MonitorClient.QueueTotals -= OnQueueTotalsChanged;
            MonitorClient.QueueTotals += OnQueueTotalsChanged;
        }

        #endregion Overridden member implementations

        /// <summary>
        /// Called when [queue interval state changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="QueueTotalsEventArgs"/> instance containing the event data.</param>
        private void OnQueueTotalsChanged(object sender, QueueTotalsEventArgs args)
        {
            // Runs on the monitor client's event thread.
            mEventInvoker.Invoke(args);
        }
    }
}
