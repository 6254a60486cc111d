namespace jaltaRen.Application.Data.RealTime.StateProviders
{
    using jaltaRen.Realtime;
    using jaltaRen.RTClient;

    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Network monitor state provider
    /// </summary>
    internal class NetworkMonitorProvider : StateProviderBase, IDisposable
    {
        /// <summary>
        /// Receives every alarm event from the network client, whatever device it concerns.
        /// </summary>
        private readonly Action<AlarmEventArgs> mEventInvoker;

        /// <summary>
        /// A second guard next to the base reference count, so a device is never added or removed
        /// twice on the network client. It is only touched under the base class lock.
        /// </summary>
        private readonly List<Guid> mMonitoredList = new List<Guid>();

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkMonitorProvider"/> class.
        /// </summary>
        /// <param name="realTimeClientWrapper">The real time client wrapper.</param>
        /// <param name="eventInvoker">The event invoker.</param>
        public NetworkMonitorProvider(RealTimeClientWrapper realTimeClientWrapper, Action<AlarmEventArgs> eventInvoker)
            : base(realTimeClientWrapper)
        {
            // The base constructor has already attached OnAlarmsChanged, so an alarm raised before
            // this line would find a null invoker.
            mEventInvoker = eventInvoker;
        }

        #region IStateProvider Members

        /// <summary>
        /// Refreshes the monitor.
        /// </summary>
        /// <param name="devicePKey">The device P key.</param>
        public override void RefreshMonitor(Guid devicePKey)
        {
            // Refresh for a device that already has subscribers; the false argument marks it as a
            // repeat request.
            NetworkClient.AddAlarmMonitor(devicePKey, false);
        }

        #endregion Interface member implementations

        #region IDisposable Members

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Detaches alarm handling only; alarm monitors registered with the network client stay
            // registered.
            NetworkClient.Alarms -= OnAlarmsChanged;
        }

        #endregion IDisposable Members

        #region Overridden member implementations

        /// <summary>
        /// The initialization
        /// </summary>
        /// <param name="devicePKey">The device's private key</param>
        protected override void SendAddMonitorRequest(Guid devicePKey)
        {
            // During ReInitializeMonitors every subscribed key is already in the list, so the add
            // request is sent again without adding the key twice.
            if (!mMonitoredList.Contains(devicePKey))
            {
                mMonitoredList.Add(devicePKey);
            }

            NetworkClient.AddAlarmMonitor(devicePKey);
        }

        /// <summary>
        /// Sends the remove monitor request.
        /// </summary>
        /// <param name="devicePKey">The device P key.</param>
        protected override void SendRemoveMonitorRequest(Guid devicePKey)
        {
            // A device that is not in the list gets no remove request.
            if (mMonitoredList.Contains(devicePKey))
            {
                mMonitoredList.Remove(devicePKey);
                NetworkClient.RemoveAlarmMonitor(devicePKey);
            }
        }

        /// <summary>
        /// ReInitialize the real-time <see cref="DataLinkHandler"/>.
        /// </summary>
        protected override void ReInitializeRealTimeClientEvents()
        {
            // Runs from the base constructor and again on every ReInitializeMonitors call.
            NetworkClient.Alarms -= OnAlarmsChanged;
            NetworkClient.Alarms += OnAlarmsChanged;
        }

        #endregion Overridden member implementations

        /// <summary>
        /// Called when [alarms changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="AlarmEventArgs"/> instance containing the event data.</param>
        private void OnAlarmsChanged(object sender, AlarmEventArgs args)
        {
            // Runs on the network client's event thread.
            mEventInvoker?.Invoke(args);
        }
    }
}
