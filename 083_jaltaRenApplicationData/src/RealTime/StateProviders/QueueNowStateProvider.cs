namespace jaltaRen.Application.Data.RealTime.StateProviders
{
    using jaltaRen.Realtime;

    using System;

    using jaltaRen.RTClient;

    /// <summary>
    /// Queue by interval provider
    /// </summary>
    internal class QueueNowStateProvider : StateProviderBase, IDisposable
    {
        /// <summary>
        /// Receives every queue-now update; it must be non-null.
        /// </summary>
        private readonly Action<QueueNowEventArgs> mEventInvoker;

        /// <summary>
        /// Initializes a new instance of the <see cref="QueueNowStateProvider"/> class.
        /// </summary>
        /// <param name="realTimeClientWrapper">The real time client wrapper.</param>
        /// <param name="eventInvoker">The event invoker.</param>
        public QueueNowStateProvider(RealTimeClientWrapper realTimeClientWrapper,
                                     Action<QueueNowEventArgs> eventInvoker)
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
            MonitorClient.AddQueueNowMonitor(devicePKey, false);
        }

        #endregion IStateProvider Members

        #region IDisposable Members

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Detaches one attachment only.
            MonitorClient.QueueNow -= OnQueueNowChanged;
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
            MonitorClient.AddQueueNowMonitor(devicePKey);
        }

        /// <summary>
        /// Sends the remove monitor request.
        /// </summary>
        /// <param name="devicePKey">The device P key.</param>
        protected override void SendRemoveMonitorRequest(Guid devicePKey)
        {
            // Sent only when the last subscriber leaves.
            MonitorClient.RemoveQueueNowMonitor(devicePKey);
        }

        /// <summary>
        /// ReInitialize the real-time <see cref="MonitorClient"/>.
        /// </summary>
        protected override void ReInitializeRealTimeClientEvents()
        {
            // Attached from the base constructor and on each reinitialisation, removing any
            // earlier attachment first.
            MonitorClient.QueueNow -= OnQueueNowChanged;
            MonitorClient.QueueNow += OnQueueNowChanged;
        }

        #endregion Overridden member implementations

        /// <summary>
        /// Called when [queue interval state changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="QueueNowEventArgs"/> instance containing the event data.</param>
        private void OnQueueNowChanged(object sender, QueueNowEventArgs args)
        {
            // Runs on the monitor client's event thread.
            mEventInvoker.Invoke(args);
        }
    }
}
