namespace jaltaRen.Application.Data.RealTime.StateProviders
{
    using jaltaRen.Realtime;

    using System;

    using jaltaRen.RTClient;

    /// <summary>
    /// Queue by interval provider
    /// </summary>
    internal class QueueGroupNowStateProvider : StateProviderBase, IDisposable
    {
        /// <summary>
        /// Takes the same argument type as the queue-now provider; callers tell groups apart only
        /// through the arguments.
        /// </summary>
        private readonly Action<QueueNowEventArgs> mEventInvoker;

        /// <summary>
        /// Initializes a new instance of the <see cref="QueueGroupNowStateProvider"/> class.
        /// </summary>
        /// <param name="realTimeClientWrapper">The real time client wrapper.</param>
        /// <param name="eventInvoker">The event invoker.</param>
        public QueueGroupNowStateProvider(RealTimeClientWrapper realTimeClientWrapper,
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
            // Refresh for a queue group that already has subscribers; false marks it as a repeat
            // request.
            MonitorClient.AddQueueGroupNowMonitor(devicePKey, false);
        }

        #endregion IStateProvider Members

        #region IDisposable Members

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Detaches one attachment; server-side monitors remain.
            MonitorClient.QueueGroupNow -= OnQueueGroupNowStateChanged;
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
            MonitorClient.AddQueueGroupNowMonitor(devicePKey);
        }

        /// <summary>
        /// Sends the remove monitor request.
        /// </summary>
        /// <param name="devicePKey">The device P key.</param>
        protected override void SendRemoveMonitorRequest(Guid devicePKey)
        {
            // Sent only when the last subscriber leaves.
            MonitorClient.RemoveQueueGroupNowMonitor(devicePKey);
        }

        /// <summary>
        /// ReInitialize the real-time <see cref="MonitorClient"/>.
        /// </summary>
        protected override void ReInitializeRealTimeClientEvents()
        {
            // Attached from the base constructor and on every reinitialisation, removing any
            // earlier attachment first.
            MonitorClient.QueueGroupNow -= OnQueueGroupNowStateChanged;
            MonitorClient.QueueGroupNow += OnQueueGroupNowStateChanged;
        }

        #endregion Overridden member implementations

        /// <summary>
        /// Called when [queue interval state changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="QueueNowEventArgs"/> instance containing the event data.</param>
        private void OnQueueGroupNowStateChanged(object sender, QueueNowEventArgs args)
        {
            // Runs on the monitor client's event thread.
            mEventInvoker.Invoke(args);
        }
    }
}
