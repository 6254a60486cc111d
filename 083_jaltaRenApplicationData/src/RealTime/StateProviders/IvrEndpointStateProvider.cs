namespace jaltaRen.Application.Data.RealTime.StateProviders
{
    using jaltaRen.Realtime;

    using System;

    using jaltaRen.RTClient;

    /// <summary>
    /// Ivr state provider class
    /// </summary>
    internal class IvrEndpointStateProvider : StateProviderBase, IDisposable
    {
        /// <summary>
        /// Receives IVR delta updates; must be non-null because it is invoked without a check.
        /// </summary>
        private readonly Action<IVRStateDeltaEventArgs> mIvrEndpointChangeInvoker;

        /// <summary>
        /// Receives IVR snapshot updates; invoked without a null check, so it must be supplied.
        /// </summary>
        private readonly Action<IVRStateSnapshotEventArgs> mIvrSnapshotInvoker;

        /// <summary>
        /// Initializes a new instance of the <see cref="IvrEndpointStateProvider"/> class.
        /// </summary>
        /// <param name="realTimeClientWrapper">The real time client wrapper.</param>
        /// <param name="ivrEndpointChangeInvoker">The ivr endpoint change invoker.</param>
        /// <param name="ivrSnapshotInvoker">The ivr snapshot invoker.</param>
        public IvrEndpointStateProvider(RealTimeClientWrapper realTimeClientWrapper,
                                         Action<IVRStateDeltaEventArgs> ivrEndpointChangeInvoker,
                                         Action<IVRStateSnapshotEventArgs> ivrSnapshotInvoker)
            : base(realTimeClientWrapper)
        {
            // The base constructor has already subscribed the handlers, so an event raised before
            // these assignments would find null invokers.
            mIvrEndpointChangeInvoker = ivrEndpointChangeInvoker;
            mIvrSnapshotInvoker = ivrSnapshotInvoker;
        }

        #region IStateProvider Members

        /// <summary>
        /// Refreshes the monitor.
        /// </summary>
        /// <param name="devicePKey">The device P key.</param>
        public override void RefreshMonitor(Guid devicePKey)
        {
            // Called by the base class when a device already has a subscriber; the false argument
            // distinguishes this refresh from the first add request.
            MonitorClient.AddIVRStateMonitor(devicePKey, false);
        }

        #endregion Interface member implementations

        #region IDisposable Members

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Only detaches the handlers; device monitors still registered on the server are not
            // removed here.
            MonitorClient.IVRSnapshot -= OnIvrSnapshot;
            MonitorClient.IVRDelta -= OnIvrEndpointChange;
        }

        #endregion IDisposable Members

        #region Overridden member implementations

        /// <summary>
        /// Send the add monitor request
        /// </summary>
        /// <param name="devicePKey">The device's private key</param>
        protected override void SendAddMonitorRequest(Guid devicePKey)
        {
            // Sent only for the first subscriber of a device, or for every device again after
            // reinitialisation.
            MonitorClient.AddIVRStateMonitor(devicePKey, true);
        }

        /// <summary>
        /// Sends the remove monitor request.
        /// </summary>
        /// <param name="devicePKey">The device P key.</param>
        protected override void SendRemoveMonitorRequest(Guid devicePKey)
        {
            // Sent by the base class only when the subscription count for the device reaches zero.
            MonitorClient.RemoveIVRStateMonitor(devicePKey);
        }

        /// <summary>
        /// ReInitialize the real-time <see cref="MonitorClient"/>.
        /// </summary>
        protected override void ReInitializeRealTimeClientEvents()
        {
            // Runs from the base constructor before this class's fields are set, and again on
            // every ReInitializeMonitors call.
            MonitorClient.IVRSnapshot -= OnIvrSnapshot;
            MonitorClient.IVRDelta -= OnIvrEndpointChange;
            MonitorClient.IVRSnapshot += OnIvrSnapshot;
            MonitorClient.IVRDelta += OnIvrEndpointChange;
        }

        #endregion Overridden member implementations

        /// <summary>
        /// Called when [ivr snapshot].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="IVRStateSnapshotEventArgs"/> instance containing the event data.</param>
        private void OnIvrSnapshot(object sender, IVRStateSnapshotEventArgs args)
        {
            // Runs on whatever thread the monitor client raises the event on.
            mIvrSnapshotInvoker.Invoke(args);
        }

        /// <summary>
        /// Called when [ivr endpoint change].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="IVRStateDeltaEventArgs"/> instance containing the event data.</param>
        private void OnIvrEndpointChange(object sender, IVRStateDeltaEventArgs args)
        {
            // Runs on the monitor client's event thread; the invoker must handle its own
            // marshalling.
            mIvrEndpointChangeInvoker.Invoke(args);
        }
    }
}
