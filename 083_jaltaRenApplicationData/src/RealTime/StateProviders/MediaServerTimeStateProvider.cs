namespace jaltaRen.Application.Data.RealTime.StateProviders
{
    using jaltaRen.Application.Data.Properties;
    using jaltaRen.CCS.Data;
    using jaltaRen.Framework.Common.Collections;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Realtime;

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;

    using jaltaRen.RTClient;

    /// <summary>
    /// Pbx state provider
    /// </summary>
    internal class MediaServerTimeStateProvider : StateProviderBase, IDisposable
    {
        /// <summary>
        /// class to maintain state
        /// </summary>
        private class MediaServerTime
        {
            /// <summary>
            /// The m last update time
            /// </summary>
            private DateTime mLastUpdateTime;

            /// <summary>
            /// Initializes a new instance of the <see cref="MediaServerTime"/> class.
            /// </summary>
            /// <param name="args">The <see cref="MediaTimeChangedEventArgs"/> instance containing the event data.</param>
            public MediaServerTime(MediaTimeChangedEventArgs args)
            {
                // Keeps the same instance the event delivered, so later increments change the
                // object that subscribers already received.
                Args = args;
                // Local clock reading taken when the update arrived; the timer advances the server
                // time from this point.
                mLastUpdateTime = DateTime.Now;
            }

            /// <summary>
            /// Gets the m media server EventArgs.
            /// </summary>
            public MediaTimeChangedEventArgs Args { get; private set; }

            /// <summary>
            /// Increments the specified node time.
            /// </summary>
            /// <param name="time">The time.</param>
            public void Increment(DateTime time)
            {
                // Wall-clock time since the last server update or the last tick. Example: last
                // update at 10:00:00.0 and tick at 10:00:01.0 gives 1 s added to both times.
                var elapsed = time - mLastUpdateTime;
                // A zero or negative elapsed time, for example after the local clock is set back,
                // leaves the server times unchanged.
                if (Args != null && elapsed > TimeSpan.Zero)
                {
                    Args.ACDTime = Args.ACDTime.Add(elapsed);
                    Args.SMDRTime = Args.SMDRTime.Add(elapsed);
                }

                // Always moved forward, even when nothing was added, so the next tick measures
                // only from this point.
                mLastUpdateTime = time;
            }
        }

        /// <summary>
        /// One entry per node ID, each replaced by the newest server update. It also serves as the
        /// lock for mTimer.
        /// </summary>
        private readonly Dictionary<short, MediaServerTime> mMediaServerTimeMap;

        /// <summary>
        /// Non-null only while local time advancing is on; it is read and written under the map
        /// lock.
        /// </summary>
        private Timer mTimer;

        private readonly Action<MediaTimeChangedEventArgs> mEventInvoker;

        /// <summary>
        /// Initializes a new instance of the <see cref="MediaServerTimeStateProvider"/> class.
        /// </summary>
        /// <param name="realTimeClientWrapper">The real time client wrapper.</param>
        /// <param name="eventInvoker">The event invoker.</param>
        public MediaServerTimeStateProvider(RealTimeClientWrapper realTimeClientWrapper,
                                             Action<MediaTimeChangedEventArgs> eventInvoker)
            : base(realTimeClientWrapper)
        {
            // The base constructor has already attached OnPbxTimeChanged, so an event raised
            // before this line finds a null invoker.
            mEventInvoker = eventInvoker;
            mMediaServerTimeMap = new Dictionary<short, MediaServerTime>();
            // Decides at construction whether the local timer starts; replay mode changes decide
            // it again afterwards.
            SetAuditorState();
            // Detached again in Dispose.
            realTimeClientWrapper.ReplayModeChanged += OnReplayModeChanged;
        }

        #region IStateProvider Members

        /// <summary>
        /// Refreshes the monitor.
        /// </summary>
        /// <param name="devicePKey">The device P key.</param>
        public override void RefreshMonitor(Guid devicePKey)
        {
            // Refresh for a node that already has subscribers; false marks it as a repeat request.
            NetworkClient.AddMediaTimeMonitor(devicePKey, false);
        }

        #endregion IStateProvider Members

        #region IDisposable Members

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            RealTimeClientWrapper.ReplayModeChanged -= OnReplayModeChanged;
            // The timer is stopped under the lock so that the finally block in UpdateNodeTime
            // cannot reschedule a disposed timer.
            lock (mMediaServerTimeMap)
            {
                if (mTimer != null)
                {
                    mTimer.Dispose();
                    mTimer = null;
                }
            }
            NetworkClient.MediaTimeChanged -= OnPbxTimeChanged;
        }

        #endregion IDisposable Members

        #region Overridden member implementations

        /// <summary>
        /// ReInitialize the real-time <see cref="DataLinkHandler"/>.
        /// </summary>
        protected override void ReInitializeRealTimeClientEvents()
        {
            // Detaching first means repeated reinitialisation never attaches the handler twice.
            // Removing a handler that is not attached does nothing.
            NetworkClient.MediaTimeChanged -= OnPbxTimeChanged;
            NetworkClient.MediaTimeChanged += OnPbxTimeChanged;
        }

        /// <summary>
        /// The initialization
        /// </summary>
        /// <param name="mediaServerId">The NODE id</param>
        protected override void SendAddMonitorRequest(Guid mediaServerId)
        {
            NetworkClient.AddMediaTimeMonitor(mediaServerId);
        }

        /// <summary>
        /// Sends the remove monitor request.
        /// </summary>
        /// <param name="nodeId">The NODE id.</param>
        protected override void SendRemoveMonitorRequest(Guid nodeId)
        {
            NetworkClient.RemoveMediaTimeMonitor(nodeId);
        }

        #endregion Overridden member implementations

        /// <summary>
        /// Called when [PBX state changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="MediaTimeChangedEventArgs"/> instance containing the event data.</param>
        private void OnPbxTimeChanged(object sender, MediaTimeChangedEventArgs args)
        {
            // Any update from the server replaces the locally advanced entry, which restarts the
            // elapsed time measurement.
            lock (mMediaServerTimeMap)
            {
                mMediaServerTimeMap[args.NodeID] = new MediaServerTime(args);
            }

            // Invoked outside the lock so the callback cannot block the timer thread.
            mEventInvoker.Invoke(args);
        }

        /// <summary>
        /// Sets the state of the auditor.
        /// </summary>
        private void SetAuditorState()
        {
            lock (mMediaServerTimeMap)
            {
                // Runs from the constructor and from replay mode changes; the lock stops two calls
                // from both creating a timer.
                if (ShouldStartTimer())
                {
                    // Start the timer to issue time events
                    if (mTimer == null)
                    {
                        // A one-shot timer with a 1 s delay and no period. UpdateNodeTime arms it
                        // again, so ticks never overlap.
                        mTimer = new Timer(UpdateNodeTime, null, 1000, Timeout.Infinite);
                    }
                }
                else if (mTimer != null)
                {
                    // Stop timer, we will listen for events from the host
                    mTimer.Dispose();
                    // Clearing the field also stops UpdateNodeTime from re-arming the timer.
                    mTimer = null;
                }
            }
        }

        /// <summary>
        /// Whether the internal timer should start.
        /// </summary>
        /// <returns>True if internal timer should start, False otherwise.</returns>
        private bool ShouldStartTimer()
        {
            // Advances times locally only when the client is not an auditor and the setting is on.
            return !RealTimeClientWrapper.IsAuditor && Settings.Default.CalculateInProcessTimeUpdates;
        }

        /// <summary>
        /// Called when [replay mode changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnReplayModeChanged(object sender, EventArgs args)
        {
            // Replay mode can change IsAuditor, so the timer is started or stopped again.
            SetAuditorState();
        }

        /// <summary>
        /// Updates the node time.
        /// </summary>
        /// <param name="stateInfo">The state information.</param>
        private void UpdateNodeTime(object stateInfo)
        {
            try
            {
                List<MediaTimeChangedEventArgs> eventArgs;
                DateTime currentDateTime;
                lock (mMediaServerTimeMap)
                {
                    // The list is filled under the lock and the callbacks run after it is
                    // released, so callbacks never hold the map lock.
                    eventArgs = new List<MediaTimeChangedEventArgs>(mMediaServerTimeMap.Count);
                    currentDateTime = DateTime.Now;
                    // Each entry's Args is advanced in place and the same object is sent again, so
                    // receivers see a mutated instance.
                    mMediaServerTimeMap.Values.ForEach(mediaServerTime => { mediaServerTime.Increment(currentDateTime); eventArgs.Add(mediaServerTime.Args); });
                }
                // An entry created from a null event would add a null here; such entries are
                // filtered out before the callbacks.
                eventArgs.Where(args => args != null).ForEach(mEventInvoker);
            }
            catch (Exception ex)
            {
                // A callback exception is logged at Debug level only, and the timer keeps running.
                Logger.Log(this, Level.Debug, "Error occurred updating media server times:  {0}", ex);
            }
            finally
            {
                lock (mMediaServerTimeMap)
                {
                    if (mTimer != null)
                    {
                        // Re-arms for 1 s after this tick has finished. It is skipped if Dispose
                        // or SetAuditorState cleared the timer meanwhile.
                        mTimer.Change(1000, Timeout.Infinite);
                    }
                }
            }
        }
    }
}
