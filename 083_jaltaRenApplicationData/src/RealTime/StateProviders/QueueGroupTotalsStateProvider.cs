namespace jaltaRen.Application.Data.RealTime.StateProviders
{
    using jaltaRen.Realtime;

    using System;

    using jaltaRen.RTClient;

    /// <summary>
    /// Forwards queue group totals updates to a single callback, with subscriptions counted by the
    /// base class.
    /// </summary>
    internal class QueueGroupTotalsStateProvider : StateProviderBase,
                                                    IDisposable
    {
        /// <summary>
        /// Takes the same argument type as QueueTotalsStateProvider and is invoked without a null
        /// check.
        /// </summary>
        private readonly Action<QueueTotalsEventArgs> mEventInvoker;

        /// <summary>
        /// Initializes a new instance of the <see cref="QueueGroupTotalsStateProvider"/> class.
        /// </summary>
        /// <param name="realTimeClientWrapper">The real time client wrapper.</param>
        /// <param name="eventInvoker">The event invoker.</param>
        public QueueGroupTotalsStateProvider(RealTimeClientWrapper realTimeClientWrapper,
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
            // Refresh for a queue group that already has subscribers; false marks it as a repeat
            // request.
            MonitorClient.AddQueueGroupTotalsMonitor(devicePKey, false);
        }

        #endregion IStateProvider Members

        #region IDisposable Members

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Detaches one attachment; monitors stay on the server.
            MonitorClient.QueueGroupTotals -= OnQueueGroupTotalsStateChanged;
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
            MonitorClient.AddQueueGroupTotalsMonitor(devicePKey);
        }

        /// <summary>
        /// Sends the remove monitor request.
        /// </summary>
        /// <param name="devicePKey">The device P key.</param>
        protected override void SendRemoveMonitorRequest(Guid devicePKey)
        {
            // Sent only when the subscription count reaches zero.
            MonitorClient.RemoveQueueGroupTotalsMonitor(devicePKey);
        }

        /// <summary>
        /// ReInitialize the real-time <see cref="MonitorClient"/>.
        /// </summary>
        protected override void ReInitializeRealTimeClientEvents()
        {
            // Attached from the base constructor and on each reinitialisation, removing any
            // earlier attachment first.
            MonitorClient.QueueGroupTotals -= OnQueueGroupTotalsStateChanged;
            MonitorClient.QueueGroupTotals += OnQueueGroupTotalsStateChanged;
        }

        #endregion Overridden member implementations

        /// <summary>
        /// Called when [queue interval state changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="QueueTotalsEventArgs"/> instance containing the event data.</param>
        private void OnQueueGroupTotalsStateChanged(object sender, QueueTotalsEventArgs args)
        {
            // Runs on the monitor client's event thread.
            mEventInvoker.Invoke(args);
        }
    }
}
