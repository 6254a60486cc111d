namespace jaltaRen.Application.Data.RealTime.StateProviders
{
    using jaltaRen.Realtime;

    using System;

    using jaltaRen.RTClient;

    /// <summary>
    /// Queue by period provider
    /// </summary>
    internal class QueueByPeriodStateProvider : StateProviderBase, IDisposable
    {
        /// <summary>
        /// Receives every queue-by-period update; it is invoked without a null check.
        /// </summary>
        private readonly Action<QueueByPeriodEventArgs> mEventInvoker;

        /// <summary>
        /// Initializes a new instance of the <see cref="QueueByPeriodStateProvider"/> class.
        /// </summary>
        /// <param name="realTimeClientWrapper">The real time client wrapper.</param>
        /// <param name="eventInvoker">The event invoker.</param>
        public QueueByPeriodStateProvider(RealTimeClientWrapper realTimeClientWrapper,
                                          Action<QueueByPeriodEventArgs> eventInvoker)
            : base(realTimeClientWrapper)
        {
            // The base constructor subscribed the handler before this line, so an event raised in
            // between would find a null invoker.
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
            MonitorClient.AddQueueByPeriodMonitor(devicePKey, false);
        }

        #endregion IStateProvider Members

        #region IDisposable Members

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Detaches the handler only; server monitors are left as they are.
            MonitorClient.QueueByPeriod -= OnQueueByPeriodStateChanged;
        }

        #endregion IDisposable Members

        #region Overridden member implementations

        /// <summary>
        /// Send the add monitor request
        /// </summary>
        /// <param name="devicePKey">The device's private key</param>
        protected override void SendAddMonitorRequest(Guid devicePKey)
        {
            // Sent for the first subscriber, and again for every device on reinitialisation.
            MonitorClient.AddQueueByPeriodMonitor(devicePKey);
        }

        /// <summary>
        /// Sends the remove monitor request.
        /// </summary>
        /// <param name="devicePKey">The device P key.</param>
        protected override void SendRemoveMonitorRequest(Guid devicePKey)
        {
            // Sent by the base class only when the last subscriber leaves.
            MonitorClient.RemoveQueueByPeriodMonitor(devicePKey);
        }

        /// <summary>
        /// ReInitialize the real-time <see cref="MonitorClient"/>.
        /// </summary>
        protected override void ReInitializeRealTimeClientEvents()
        {
            // Runs from the base constructor and on each ReInitializeMonitors call. The handler is
            // not detached first, so each call adds one more attachment.
            MonitorClient.QueueByPeriod -= OnQueueByPeriodStateChanged;
            MonitorClient.QueueByPeriod += OnQueueByPeriodStateChanged;
        }

        #endregion Overridden member implementations

        /// <summary>
        /// Called when [queue interval state changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="QueueByPeriodEventArgs"/> instance containing the event data.</param>
        private void OnQueueByPeriodStateChanged(object sender, QueueByPeriodEventArgs args)
        {
            // Runs on the monitor client's event thread.
            mEventInvoker.Invoke(args);
        }
    }
}
