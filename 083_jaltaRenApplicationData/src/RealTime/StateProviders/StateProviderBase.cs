namespace jaltaRen.Application.Data.RealTime.StateProviders
{
    using jaltaRen.Framework.Common.Diagnostics;
    using jaltaRen.RTClient;
    using jaltaRen.Realtime;

    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Base class for device state providers
    /// </summary>
    internal abstract class StateProviderBase : IACDStateProvider
    {
        /// <summary>
        /// Keeps track of the number of subscriptions for each device
        /// </summary>
        private readonly IDictionary<Guid, int> mMonitorSubscriptions;

        /// <summary>
        /// Initializes a new instance of the <see cref="StateProviderBase"/> class.
        /// </summary>
        /// <param name="realTimeClientWrapper">The real time client wrapper.</param>
        protected StateProviderBase(RealTimeClientWrapper realTimeClientWrapper)
        {
            // Must be set before the virtual call below, because derived overrides reach the
            // clients through this property.
            RealTimeClientWrapper = realTimeClientWrapper;
            mMonitorSubscriptions = new Dictionary<Guid, int>();

            // A virtual call made before derived constructors run, so derived fields such as
            // invokers are still null when the handlers are attached.
            ReInitializeRealTimeClientEvents();
        }

        #region Interface member implementations

        /// <summary>
        /// Removes the monitor.
        /// </summary>
        /// <param name="devicePkey">The device pkey.</param>
        public void RemoveMonitor(Guid devicePkey)
        {
            // The same lock guards the counts and the server requests, so add and remove requests
            // for a device never interleave.
            lock (mMonitorSubscriptions)
            {
                // Removing a device that was never added, or removing it more times than it was
                // added, does nothing.
                if (mMonitorSubscriptions.ContainsKey(devicePkey))
                {
                    --mMonitorSubscriptions[devicePkey];

                    // Only the last subscriber triggers the remove request, and the entry is
                    // dropped afterwards so the next add is treated as new.
                    if (mMonitorSubscriptions[devicePkey] == 0)
                    {
                        // Remove the monitor
                        SendRemoveMonitorRequest(devicePkey);

                        mMonitorSubscriptions.Remove(devicePkey);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the monitor.
        /// </summary>
        /// <param name="devicePkey">The device pkey.</param>
        public void AddMonitor(Guid devicePkey)
        {
            lock (mMonitorSubscriptions)
            {
                var addedNew = false;

                // A count of 0 marks a device as new; the increment below then brings it to 1.
                if (!mMonitorSubscriptions.ContainsKey(devicePkey))
                {
                    mMonitorSubscriptions[devicePkey] = 0;
                    addedNew = true;
                }

                ++mMonitorSubscriptions[devicePkey];

                // Example: the first add sends an add request with count 1, and a second add sends
                // a refresh with count 2.
                if (addedNew)
                {
                    // Send the request to add a monitor
                    SendAddMonitorRequest(devicePkey);
                }
                else
                {
                    // Refresh the monitor
                    RefreshMonitor(devicePkey);
                }
            }
        }

        /// <summary>
        /// Whether the provider contains a monitor
        /// </summary>
        /// <param name="pkey">Device key</param>
        /// <returns>True if the a monitor contains the key, false otherwise</returns>
        public bool ContainsMonitor(Guid pkey)
        {
            lock (mMonitorSubscriptions)
            {
                return mMonitorSubscriptions.ContainsKey(pkey);
            }
        }

        /// <summary>
        /// Gets monitor subscriptions for a device.
        /// </summary>
        /// <param name="pkey">The device's key.</param>
        /// <returns>The number of subscribers that are monitoring the device.</returns>
        public int GetMonitorSubscriptions(Guid pkey)
        {
            lock (mMonitorSubscriptions)
            {
                // Returns 0 for unknown devices instead of throwing.
                return mMonitorSubscriptions.ContainsKey(pkey) ? mMonitorSubscriptions[pkey] : 0;
            }
        }

        /// <summary>
        /// Re-initialize all monitors
        /// </summary>
        public void ReInitializeMonitors()
        {
            // Event handlers are attached again and an add request is resent for every tracked
            // device. Reference counts are left unchanged.
            lock (mMonitorSubscriptions)
            {
                ReInitializeRealTimeClientEvents();
            
                // Re-set the add monitor events for all state providers
                foreach (var devicePkey in mMonitorSubscriptions.Keys)
                {
                    // Uses the add request, not the refresh, so the server sets up the monitor
                    // again.
                    SendAddMonitorRequest(devicePkey);
                }
            }
        }

        #endregion Interface member implementations

        /// <summary>
        /// Refreshes the monitor.
        /// </summary>
        /// <param name="devicePKey">The device P key.</param>
        public abstract void RefreshMonitor(Guid devicePKey);

        /// <summary>
        /// Send the add monitor request
        /// </summary>
        /// <param name="devicePKey">The device's private key</param>
        protected abstract void SendAddMonitorRequest(Guid devicePKey);

        /// <summary>
        /// Sends the remove monitor request.
        /// </summary>
        /// <param name="devicePKey">The device P key.</param>
        protected abstract void SendRemoveMonitorRequest(Guid devicePKey);

        /// <summary>
        /// ReInitialize the specific realtime client events
        /// </summary>
        protected abstract void ReInitializeRealTimeClientEvents();

        /// <summary>
        /// Read through the wrapper on every access, so a replaced client is picked up.
        /// </summary>
        protected DataLinkHandler NetworkClient { get { return RealTimeClientWrapper.NetworkClient; } }

        /// <summary>
        /// Read through the wrapper on every access, like NetworkClient.
        /// </summary>
        protected MonitorHandler MonitorClient { get { return RealTimeClientWrapper.MonitorClient; } }

        /// <summary>
        /// Set once in the constructor and used by the virtual ReInitializeRealTimeClientEvents.
        /// </summary>
        protected RealTimeClientWrapper RealTimeClientWrapper { get; private set; }
    }
}
