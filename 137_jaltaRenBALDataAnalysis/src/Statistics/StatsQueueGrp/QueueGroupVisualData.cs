/*
 * Combines the call data of several member queues into one queue-group view. Member QueueConvData
 * objects are held by queue PKey. Validity and call removal or callback requests are delegated to
 * those members. A snapshot provider holds the merged call list: snapshot-change events update it
 * under a writer lock, and the two snapshot properties read it under a reader lock. Abandoned
 * calls are kept in the inherited list, limited by the shared TTL and maximum count, and expired
 * ones become RemovedAbandoned deltas that mark the data dirty for a rebuild.
 */
namespace jaltaRen.BAL.DataAnalysis.Statistics.StatsQueueGrp
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using CallControl.Events;
    using Framework.Common.Logging;
    using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
    using jaltaRen.BAL.DataAnalysis.Statistics.VisualQueue;

    public class QueueGroupVisualData : QueueCallData
    {
        private readonly Devices.QueueGrp mQGroup;
        /// <summary>
        /// Member call data keyed by queue PKey; AddQueue ignores a PKey already present, so each
        /// queue appears at most once.
        /// </summary>
        private readonly Dictionary<Guid, QueueConvData> mPkeyQueueMap = new Dictionary<Guid, QueueConvData>();
        private readonly IVQSnapShotProvider mSnapShotProvider;
        private bool mValid = true;
        /// <summary>
        /// Milliseconds passed to the ReaderWriterLock acquire calls; if the lock is not obtained
        /// within 5 seconds the acquire throws instead of blocking forever.
        /// </summary>
        private const int LockTimeout = 5000;

        private readonly System.Threading.ReaderWriterLock mSnapShotLock = new System.Threading.ReaderWriterLock();

        public QueueGroupVisualData(Devices.QueueGrp qGroup, StatisticMgr statsMgr)
            : base(null)
        {
            mQGroup = qGroup;
            // The provider built from statsMgr holds the merged snapshot that the snapshot
            // properties read and the snapshot-change handler updates.
            mSnapShotProvider = new IVQSnapShotProvider(statsMgr);
        }

        public void AddQueues(IEnumerable<Devices.Queue> queues)
        {
            foreach (Devices.Queue queue in queues)
            {
                AddQueue(queue);
            }
        }

        public void AddQueue(Devices.Queue queue)
        {
            // A duplicate PKey is a no-op, so the existing entry is not replaced and its events
            // are not subscribed twice.
            if (mPkeyQueueMap.ContainsKey(queue.PKey))
                return;

            QueueConvData ivqData = queue.CallData;
            mPkeyQueueMap.Add(queue.PKey, ivqData);
            subscribeToQueueEvents(ivqData);
        }

        public void RemoveQueue(Devices.Queue queue)
        {
            if (!mPkeyQueueMap.ContainsKey(queue.PKey))
                return;

            // Unsubscribe runs before Remove because it needs the stored entry for this PKey.
            unsubscribeToQueueEvents(mPkeyQueueMap[queue.PKey]);
            mPkeyQueueMap.Remove(queue.PKey);
        }

        #region Events Handler
        private void subscribeToQueueEvents(QueueConvData ivqData)
        {
        }

        private void unsubscribeToQueueEvents(QueueConvData ivqData)
        {
        }

        private void voiceQueueVisualData_AddedToDelta(object sender, QueueCallEventArgs args)
        {
            // A member's delta is copied into the group's Delta and Dirty is set so the group view
            // is rebuilt.
            Delta.Add(args);
            Dirty = true;
        }
        #endregion


        #region Overrides
        public override bool Valid
        {
            get
            {
                // The group is valid only while mValid is true and none of the member data reports
                // Valid as false.
                bool valid = true;
                if (!mValid)
                    valid = false;
                else
                {
                    // The loop does not stop at the first invalid member, but the result is the
                    // same; with no members and mValid true, the group reports valid.
                    foreach (QueueConvData queue in mPkeyQueueMap.Values)
                    {
                        if (!queue.Valid)
                            valid = false;
                    }
                }

                return valid;
            }
            set
            {
                // The setter stores only the group flag; the getter can still return false while
                // any member is invalid.
                mValid = value;
            }
        }

        public override IList<BaseRecord> SnapShotWithAbandoned
        {
            get
            {
                mSnapShotLock.AcquireReaderLock(LockTimeout);
                List<BaseRecord> records;
                try
                {
                    // Abandoned calls are appended after the provider's calls, inside the reader
                    // lock, so no snapshot change runs between the two steps.
                    records = mSnapShotProvider.GetAllCalls();
                    records.AddRange(AbandonedCalls);
                }
                finally { mSnapShotLock.ReleaseReaderLock(); }
                
                return records;
            }
        }

        public override IList<BaseRecord> SnapShotWithoutAbandoned
        {
            get
            {
                mSnapShotLock.AcquireReaderLock(LockTimeout); 
                try
                {
                    // The value is returned from inside try, and finally releases the reader lock
                    // after GetAllCalls has completed.
                    return mSnapShotProvider.GetAllCalls();
                }
                finally { mSnapShotLock.ReleaseReaderLock(); }
            }
        }

        void pathEventsHandler_SnapShotChanged(object sender, SnapShotChangedEventArgs args)
        {
            // The writer lock keeps both snapshot properties out while the provider is being
            // changed.
            mSnapShotLock.AcquireWriterLock(LockTimeout); 
            try
            {
                // Change types not listed here leave the snapshot unchanged.
                switch (args.Type)
                {
                    case SnapShotChangeType.ItemEnqueued:
                        mSnapShotProvider.Enqueue(args.GlobalID, args.Record.Priority);
                        break;

                    case SnapShotChangeType.ItemRequeued:
                        mSnapShotProvider.Requeue(args.GlobalID, args.Record.Priority);
                        break;

                    case SnapShotChangeType.PriorityChanged:
                        // A priority change replaces the whole stored record, not just its
                        // position.
                        mSnapShotProvider.ReplaceCall(args.GlobalID, args.Record);
                        break;

                    case SnapShotChangeType.ItemRemoved:
                        mSnapShotProvider.RemoveCall(args.GlobalID);
                        break;
                }
            }
            finally { mSnapShotLock.ReleaseWriterLock(); }
        }

        public override void RemoveCall(string globalID)
        {
            // just call child remove call
            foreach (QueueConvData data in mPkeyQueueMap.Values)
            {
                // Only the first member that holds the call handles it; break stops the search,
                // and if no member has the call nothing happens.
                if (data.GetCall(globalID) != null)
                {
                    data.RemoveCall(globalID);
                    break;
                }
            }
        }

        public override void RemoveAbandonedCall(string globalID, DateTime timeOfferedToQueue)
        {
            // just call child remove call
            foreach (QueueConvData data in mPkeyQueueMap.Values)
            {
                if (data.GetCall(globalID) != null)
                {
                    data.RemoveAbandonedCall(globalID, timeOfferedToQueue);
                    break;
                }
            }
        }

        public override void CallbackAbandonedCall(string globalID, DateTime timeOfferedToQueue, Guid callbackEmployee)
        {
            // just call child remove call
            foreach (QueueConvData data in mPkeyQueueMap.Values)
            {
                if (data.GetCall(globalID) != null)
                {
                    data.CallbackAbandonedCall(globalID, timeOfferedToQueue, callbackEmployee);
                    break;
                }
            }
        }

        public override void Load()
        {
        }
        #endregion

        #region Credits
        /// <summary>
        /// Events are accepted (true) without changing any group data.
        /// </summary>
        public override bool Credit(BaseQueueEvent evt)
        {
            return true;
        }

        public override bool Credit(BaseCallControlEvent callControlEvent)
        {
            return true;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Clears the expired abandoned calls.
        /// </summary>
        public override void ClearExpiredAbandonedCalls()
        {
            // Times the whole pass; the finally block logs a warning when it takes over 1500 ms,
            // even if the pass throws.
            Stopwatch sw = Stopwatch.StartNew();
            try
            {
                // check if clean up on record ts has been set
                // We want to clean up based on how long the record has been around
                // find records whose time abandoned has exceeded the ttl timespan
                for (int i = 0; i < AbandonedCalls.Count; i++)
                {
                    //Get the media-server to which this call belongs, to get the server time
                    Guid queueID = AbandonedCalls[i].Queue;

                    // When the record's queue is not in the group, the TTL check below is skipped,
                    // so that record is removed at once whatever its age.
                    bool revertToDefault = !mPkeyQueueMap.ContainsKey(queueID);

                    DateTime time = revertToDefault ? DateTime.Now : mPkeyQueueMap[AbandonedCalls[i].Queue].MyQueue.MediaServer.ACDTime;


                    if (!revertToDefault)
                    {
                        // A record is kept while TimeAbandoned + TTL is not earlier than its
                        // queue's media-server ACD time. Example: abandoned at 10:00 with a
                        // 30-minute TTL, it is kept at ACD time 10:20 and removed at 10:31.
                        if (!((AbandonedCalls[i].TimeAbandoned + QueueConvData.m_abandonedCallsTTL) < time))
                        {
                            continue;
                        }
                    }
                    // Make up the most qualified record, adding some config information
                    BaseRecord record = AbandonedCalls[i];
                    record.State = CallState.CALL_RELEASED;

                    // Build the event args and add delta
                    QueueCallEventArgs args = new QueueCallEventArgs(QueueCallEventState.RemovedAbandoned, record, record.Queue, -1);
                    Delta.Add(args);

                    if (Logger.ShouldLog(Level.VERBOSE))
                        Logger.Log(Level.VERBOSE, "ClearExpiredAbandonedCalls->Removing Abandon Record");

                    // Remove it, everything was added when we credited
                    AbandonedCalls.RemoveAt(i);
                    // After RemoveAt, the next record shifts down into index i, so i is stepped
                    // back to check it on the next pass.
                    i--;
                }

                // cause rebuild
                if (Delta.Count > 0)
                    Dirty = true;
            }
            finally
            {
                // Dirty is set above whenever Delta holds anything, including deltas queued before
                // this call.
                if (sw.ElapsedMilliseconds > 1500)
                {
                    Logger.Log(Level.WARN, "ClearExpiredAbandonedCalls() took {0} for QueueGrp {1}", sw.Elapsed, mQGroup.ID);
                }
            }
        }

        void ivqData_AbandonedRecordAdded(object sender, AbandonedRecordAddedArgs args)
        {
            // A record for a queue outside this group is logged and dropped.
            if (!mPkeyQueueMap.ContainsKey(args.Record.Queue))
            {
                Logger.Log(Level.WARN, "QueueGroupVisualData::ivqData_AbandonedRecordAdded - Queue[{0}] not found associated with QueueGroup[{1}] while handling abandoned record MessageID[{2}]",
                    args.Record.Queue.ToString(), mQGroup.PKey.ToString(), args.Record.MiTAIGlobalId);
                return; 
            }//if (!mPkeyQueueMap.ContainsKey(args.Record.Queue))

            // A zero TTL or a zero maximum count turns off keeping abandoned records.
            if (QueueConvData.m_abandonedCallsTTL != TimeSpan.Zero && QueueConvData.m_abandonedCallsMaximumCount != 0)
            {
                AbandonedCalls.Add(args.Record);

                // A negative maximum means no cap. With a cap of 3, adding a fourth record drops
                // the one at index 0, the oldest, leaving 3.
                if (QueueConvData.m_abandonedCallsMaximumCount > 0 && AbandonedCalls.Count > QueueConvData.m_abandonedCallsMaximumCount)
                {
                    AbandonedCalls.RemoveAt(0);
                }
            }

            return;
        }//private void ivqData_AbandonedRecordAdded

        void ivqData_AbandonedRecordRemoved(object sender, AbandonedRecordRemovedArgs args)
        {
            for (int i = 0; i < AbandonedCalls.Count; i++)
            {
                BaseRecord record = AbandonedCalls[i];
                // A match needs both the global ID and the offered time, so separate abandonments
                // of the same call are told apart; every matching record is removed.
                if (record.MiTAIGlobalId == args.GlobalID && record.TimeOfferedToQueue == args.TimeOfferedToQueue)
                {
                    // Make up the most qualified record, adding some config information
                    record.State = CallState.CALL_RELEASED;

                    // The loop steps back after each removal; this handler queues no delta, so
                    // Dirty is set only if deltas were already pending.
                    AbandonedCalls.RemoveAt(i);
                    i--;
                }//if (record.MiTAIGlobalId == args.GlobalID && record.TimeOfferedToQueue == args.TimeOfferedToQueue)
            }//for (int i = 0; i < AbandonedCalls.Count; i++)

            // cause rebuild
            if (Delta.Count > 0)
                Dirty = true;
        }//private void ivqData_AbandonedRecordRemoved(object sender, AbandonedRecordRemovedArgs args)

        public override void AuditDevice()
        {
        }

        /// <summary>
        /// A-CD date changed.
        /// </summary>
        public override void ACDDateChanged()
        {
        }
        #endregion
    }//public class QueueGroupVisualData : QueueCallData
}//namespace jaltaRen.BAL.DataAnalysis.Statistics.StatsQueueGrp
