namespace jaltaRen.Application.Data.RealTime.StateProviders
{
    using jaltaRen.CCS.Data;
    using jaltaRen.Realtime;

    using System;

    using jaltaRen.RTClient;

    /// <summary>
    /// Queue by interval provider
    /// </summary>
    internal class QueueGroupByPeriodStateProvider : StateProviderBase,
                                                      IDisposable
    {
        /// <summary>
        /// Receives every queue-group-by-period update; it must be non-null.
        /// </summary>
        private readonly Action<QueueGroupByPeriodEventArgs> mEventInvoker;

        /// <summary>
        /// Initializes a new instance of the <see cref="QueueGroupByPeriodStateProvider"/> class.
        /// </summary>
        /// <param name="realTimeClientWrapper">The real time client wrapper.</param>
        /// <param name="eventInvoker">The event invoker.</param>
        public QueueGroupByPeriodStateProvider(RealTimeClientWrapper realTimeClientWrapper,
                                               Action<QueueGroupByPeriodEventArgs> eventInvoker)
            : base(realTimeClientWrapper)
        {
            // The base constructor already attached the handler, so an event raised before this
            // line finds a null invoker.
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
            MonitorClient.AddQueueGroupByPeriodMonitor(devicePKey, false);
        }

        #endregion IStateProvider Members

        #region IDisposable Members

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Removes one attachment; server monitors remain.
            MonitorClient.QueueGroupByPeriod -= OnQueueGroupByPeriodStateChanged;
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
            MonitorClient.AddQueueGroupByPeriodMonitor(devicePKey);
        }

        /// <summary>
        /// Sends the remove monitor request.
        /// </summary>
        /// <param name="devicePKey">The device P key.</param>
        protected override void SendRemoveMonitorRequest(Guid devicePKey)
        {
            // Sent only when the subscription count reaches zero.
            MonitorClient.RemoveQueueGroupByPeriodMonitor(devicePKey);
        }

        /// <summary>
        /// ReInitialize the real-time <see cref="MonitorClient"/>.
        /// </summary>
        protected override void ReInitializeRealTimeClientEvents()
        {
            // Called from the base constructor and on each reinitialisation, removing any earlier
            // attachment first, so attachments do not accumulate.
            MonitorClient.QueueGroupByPeriod -= OnQueueGroupByPeriodStateChanged;
            MonitorClient.QueueGroupByPeriod += OnQueueGroupByPeriodStateChanged;
        }

        #endregion Overridden member implementations

        /// <summary>
        /// Called when [queue interval state changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="QueueGroupByPeriodEventArgs"/> instance containing the event data.</param>
        private void OnQueueGroupByPeriodStateChanged(object sender, QueueGroupByPeriodEventArgs args)
        {
            // Runs on the monitor client's event thread.
            mEventInvoker.Invoke(args);
        }
    }
}
