/*
 * Keeps an estimate of each media server's clock, and of the enterprise clock, from time
 * notifications pushed by the real-time client. Each notification becomes a tracker that pairs the
 * reported server time with the local time at which it arrived. A read adds the local time that
 * has passed since then. Outside auditor mode, a changed offset is adopted only once two
 * consecutive readings agree, and subscribers are then told the new time. A NodeID-to-Guid cache
 * resolves the node numbers in notifications, and deleting a node row drops its cache entry. One
 * lock on the time map guards all three maps and the update flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.TimeServices;
using jaltaRen.RTClient;
using Level = jaltaRen.Framework.Common.Logging.Level;
using IConfigurationProvider = jaltaRen.Application.Data.Configuration.IConfigurationProvider;
using ApplicationData = jaltaRen.Application.Data.Configuration.ApplicationData;

namespace jaltaRen.Application.Data.RealTime
{
    /// <summary>
    /// Dispose must be called to detach the two handlers hooked in the constructor; until then the
    /// client and the node table keep this instance reachable.
    /// </summary>
    internal class MediaServerTimeProvider : IMediaServerTimeProvider, IDisposable
    {
        private readonly IRealTimeClient mRealTimeClient;
        private readonly jaltaRen.Framework.Common.TimeServices.ITimeProvider mTimeProvider;
        private readonly IConfigurationProvider mConfigProvider;
        /// <summary>
        /// Captured once from the configuration data so that the same table instance can be
        /// unhooked in Dispose.
        /// </summary>
        private readonly ApplicationData.tblEnterpriseConfig_NodeDataTable mNodeTable;
        /// <summary>
        /// Accepted tracker per server Guid; this instance is also the lock object for every map
        /// and for IsTimeUpdate.
        /// </summary>
        private readonly IDictionary<Guid, MediaServerTimeTracker> mMediaServerTimeMap = new Dictionary<Guid, MediaServerTimeTracker>();
        /// <summary>
        /// Outside auditor mode, holds the latest reading that has not been accepted yet, waiting
        /// for a second reading that agrees with it; in auditor mode it mirrors the accepted
        /// tracker.
        /// </summary>
        private readonly IDictionary<Guid, MediaServerTimeTracker> mLastMediaServerTimeMap = new Dictionary<Guid, MediaServerTimeTracker>();
        /// <summary>
        /// Caches node number to Guid, with node 0 mapped to the enterprise ID. Only resolved nodes
        /// are cached, so an unknown node is looked up again on every notification.
        /// </summary>
        private readonly IDictionary<int, Guid> mMediaServerIdMap = new Dictionary<int, Guid>();
        /// <summary>
        /// Stays unset until a NodeID 0 notification resolves the enterprise; updates without a
        /// resolved Guid are rejected, so reads before then find no tracker.
        /// </summary>
        private Guid mEnterpriseId = Guid.Empty;
        /// <summary>
        /// Set by notifications and cleared by every GetTimeFor call; in auditor mode a false value
        /// freezes the returned time.
        /// </summary>
        private bool IsTimeUpdate;

        public MediaServerTimeProvider(IRealTimeClient realTimeClient, jaltaRen.Framework.Common.TimeServices.ITimeProvider timeProvider, IConfigurationProvider configProvider)
        {
            mRealTimeClient = realTimeClient;
            mTimeProvider = timeProvider;
            mConfigProvider = configProvider;
            mRealTimeClient.MediaTimeChanged += OnMediaServerTimeChanged;
            mNodeTable = mConfigProvider.GetApplicationData().tblEnterpriseConfig_Node;
            mNodeTable.RowDeleting += OnMediaServerRowDeleted;
        }

        public event EventHandler<MediaServerTimeChangeDeltaArgs> MediaServerTimeChangeDelta;

        /// <summary>
        /// Returns the server time advanced to the current local time. For example, a tracker
        /// holding 10:00:05, received at local 10:00:00 and read at 10:00:30, yields 10:00:35.
        /// </summary>
        public DateTime GetTimeFor(Guid mediaServerId)
        {
            lock (mMediaServerTimeMap)
            {
                MediaServerTimeTracker tracker;

                DateTime serverTime = DateTime.MinValue;

                bool hasMediaServerTime = mMediaServerTimeMap.TryGetValue(mediaServerId, out tracker);

                // Don't continue to update the time for auditor mode playback after pausing and when IsTimeUpdate variable is false
                if (hasMediaServerTime && mRealTimeClient.IsAuditor && (mRealTimeClient.IsPause || !IsTimeUpdate))
                {
                    // Returns the reported time itself without adding elapsed time, so playback
                    // time stands still until a new notification sets IsTimeUpdate again.
                    serverTime = tracker.MediaServerTime;
                }
                else
                {
                    serverTime = !hasMediaServerTime ? DateTime.MinValue : tracker.GetMediaServerTime(mTimeProvider.GetCurrentTime());
                    // MinValue means either there is no tracker yet or the tracker was built from
                    // a MinValue report; both fall back to DateTime.Now rather than to
                    // mTimeProvider.
                    if (serverTime == DateTime.MinValue)
                    {
                        serverTime = DateTime.Now;
                        Logger.Log(this, Level.Warn, "GetTimeFor: MediaServerTime time is equal to the minimum value for the Media Server ID:{0}. Replace the minimum time value with the current time on the system: {1}. HasMediaServerTime variable value: {2} ", mediaServerId, serverTime, hasMediaServerTime);
                    }
                }
                // Cleared on every read, so in auditor mode only the first read after each
                // notification advances the time.
                IsTimeUpdate = false;
               Logger.Log(this, Level.Debug5, "GetTimeFor: Media Server Id:{0}, Time: {1}", mediaServerId, serverTime);
                return serverTime;
            }
        }

        /// <summary>
        /// Depends on a NodeID 0 notification having set mEnterpriseId; before that, the
        /// system-clock fallback in GetTimeFor applies.
        /// </summary>
        public DateTime GetEnterpriseServerTime()
        {
            return GetTimeFor(mEnterpriseId);
        }

        public void Dispose()
        {
            mRealTimeClient.MediaTimeChanged -= OnMediaServerTimeChanged;
            mNodeTable.RowDeleting -= OnMediaServerRowDeleted;
        }

        #region Private Methods

        /// <summary>
        /// Handles the real-time client's notification: it resolves the node number to a Guid, then
        /// records the reported time or vets it against earlier readings.
        /// </summary>
        private void OnMediaServerTimeChanged(object sender, MediaTimeChangedEventArgs args)
        {
            lock (mMediaServerTimeMap)
            {
                Logger.Log(this, Level.Debug4, "Changed Media Server Time: {0}, Acd: {1}, Current Time: {2}, Delta: {3}",
                    args.NodeID, args.ACDTime, mTimeProvider.GetCurrentTime(), (args.ACDTime - mTimeProvider.GetCurrentTime()).TotalSeconds);

                Guid mediaServerId;
                // When the lookup fails, mediaServerId keeps its default, and it stays that way if
                // configuration has no match, which the check below treats as unknown.
                if (!mMediaServerIdMap.TryGetValue((int)args.NodeID, out mediaServerId))
                {
                    if (args.NodeID == 0)
                    {
                        jaltaRen.Configuration.BusinessObjects.Enterprise enterprise = mConfigProvider.GetEnterprise();
                        if (null != enterprise)
                        {
                            // Node 0 stands for the enterprise itself, so its Guid is also kept
                            // for GetEnterpriseServerTime.
                            mediaServerId = mEnterpriseId = enterprise.ID;
                            mMediaServerIdMap.Add(0, mediaServerId);
                        }
                    }
                    else
                    {
                        MediaServerBase mediaServer = mConfigProvider.GetMediaServer(new WhereInfo(MediaServerBase.Properties.NodeID, args.NodeID));
                        if (null != mediaServer)
                        {
                            mediaServerId = mediaServer.ID;
                            mMediaServerIdMap.Add(mediaServer.NodeID, mediaServerId);
                        }
                    }
                }

                if ( mediaServerId == Guid.Empty )
                {
                    Logger.Log(this, Level.Warn, "Unable to find media server with NodeID {0}.  All time updates will be ignored for this media server", args.NodeID);
                    return;
                }
                // Auditor playback takes every report as is: both maps get the new tracker and the
                // time is marked as updated.
                if (mRealTimeClient.IsAuditor)
                {
                    mMediaServerTimeMap[mediaServerId] = new MediaServerTimeTracker(args.ACDTime, mTimeProvider.GetCurrentTime());
                    mLastMediaServerTimeMap[mediaServerId] = mMediaServerTimeMap[mediaServerId];
                    IsTimeUpdate = true;
                }
                else
                {
                    if (!mMediaServerTimeMap.ContainsKey(mediaServerId))
                    {
                        // The first report for a server is accepted without checks, and it neither
                        // sets IsTimeUpdate nor raises the change event.
                        mMediaServerTimeMap[mediaServerId] = new MediaServerTimeTracker(args.ACDTime, mTimeProvider.GetCurrentTime());
                        Logger.Log(this, Level.Debug3, "Setting Initial Media Server Time: {0}, Acd: {1}, Current Time: {2}, Delta: {3}",
                                        args.NodeID, args.ACDTime, mTimeProvider.GetCurrentTime(), mMediaServerTimeMap[mediaServerId].Delta);
                        return;
                    }
                    else
                    {
                        if (!mLastMediaServerTimeMap.ContainsKey(mediaServerId))
                        {
                            // The second report only becomes the pending candidate; the accepted
                            // tracker is unchanged.
                            mLastMediaServerTimeMap[mediaServerId] = new MediaServerTimeTracker(args.ACDTime, mTimeProvider.GetCurrentTime());
                        }
                        else
                        {
                            MediaServerTimeTracker newTracker = new MediaServerTimeTracker(args.ACDTime, mTimeProvider.GetCurrentTime());
                            // Deltas are server-minus-local seconds, so their difference measures
                            // how far the offset moved, regardless of when each report arrived.
                            double currentDeltaDiff = mMediaServerTimeMap[mediaServerId].Delta - newTracker.Delta;
                            double lastDeltaDiff = mLastMediaServerTimeMap[mediaServerId].Delta - newTracker.Delta;

                            // Accept only if the offset moved more than the minimum away from the
                            // accepted one and agrees within the maximum with the pending
                            // candidate. Example: accepted delta 10, candidate 40, new 40.5 give
                            // differences of 30.5 and 0.5, accepted when the settings lie between
                            // these. A lone outlier or a small drift is kept as the candidate
                            // instead.
                            if (System.Math.Abs(currentDeltaDiff) > Properties.Settings.Default.MinimumMediaServerTimeUpdateCurrentDeltaDifference &&
                                System.Math.Abs(lastDeltaDiff) < Properties.Settings.Default.MaximumMediaServerTimeUpdateLastDeltaDifference)
                            {
                                mMediaServerTimeMap[mediaServerId] = newTracker;
                                // With the candidate cleared, the next differing offset must again
                                // be confirmed by a following report.
                                mLastMediaServerTimeMap.Remove(mediaServerId);
                                // The tracker is replaced whether or not anyone listens; the event
                                // carries the newly advanced time and is raised while the lock is
                                // held.
                                if (null != MediaServerTimeChangeDelta)
                                {
                                    Logger.Log(this, Level.Debug3, "Updating Media Server Time: {0}, Acd: {1}, Current Time: {2}, Delta: {3}, Delta Compare 1: {4}, Delta Compare 2: {5}",
                                        args.NodeID, args.ACDTime, mTimeProvider.GetCurrentTime(), newTracker.Delta, currentDeltaDiff, lastDeltaDiff);
                                    MediaServerTimeChangeDelta(this, new MediaServerTimeChangeDeltaArgs(mediaServerId, mMediaServerTimeMap[mediaServerId].GetMediaServerTime(mTimeProvider.GetCurrentTime())));
                                }
                            }
                            else
                            {
                                mLastMediaServerTimeMap[mediaServerId] = newTracker;
                            }
                        }
                    }

                    // Set for every report after the first, including those that are only stored
                    // as candidates.
                    IsTimeUpdate = true;
                }
            }
        }

        /// <summary>
        /// Handles RowDeleting, which fires before the row is removed, so the row's values can
        /// still be read.
        /// </summary>
        private void OnMediaServerRowDeleted(object sender, DataRowChangeEventArgs e)
        {
            int id = ((ApplicationData.tblEnterpriseConfig_NodeRow)e.Row).NodeID;
            Guid pkey = ((ApplicationData.tblEnterpriseConfig_NodeRow)e.Row).Pkey;
            lock (mMediaServerTimeMap)
            {
                if (mMediaServerIdMap.ContainsKey(id))
                {
                    // Removing the key-value pair drops the entry only if the cached Guid equals
                    // the row's Pkey; the tracker maps are left as they are.
                    mMediaServerIdMap.Remove(new KeyValuePair<int, Guid>(id, pkey));
                }
            }
        }
        #endregion

        #region MediaServerTimeTracker Class

        /// <summary>
        /// Pairs one reported server time with the local time it arrived, from which any later
        /// server time is advanced.
        /// </summary>
        private class MediaServerTimeTracker
        {
            private readonly DateTime mMediaServerTime;
            private readonly DateTime mMediaServerTimeReceived;

            public MediaServerTimeTracker(DateTime mediaServerTime, DateTime mediaServerTimeReceived)
            {
                mMediaServerTime = mediaServerTime;
                mMediaServerTimeReceived = mediaServerTimeReceived;

                // Positive when the server clock is ahead of local time; for example, server
                // 10:00:05 received at local 10:00:00 gives 5.
                Delta = (mMediaServerTime - mediaServerTimeReceived).TotalSeconds;
            }

            public DateTime GetMediaServerTime(DateTime currentTime)
            {
                // A MinValue report stays MinValue instead of being advanced, and GetTimeFor
                // treats that as missing.
                if (mMediaServerTime == DateTime.MinValue)
                {
                    return DateTime.MinValue;
                }
                else
                {
                    return mMediaServerTime.Add(currentTime - mMediaServerTimeReceived);
                }
            }

            public DateTime MediaServerTime
            {
                get { return mMediaServerTime; }
            }

            public double Delta { get; private set; }
        }

        #endregion
    }
}
