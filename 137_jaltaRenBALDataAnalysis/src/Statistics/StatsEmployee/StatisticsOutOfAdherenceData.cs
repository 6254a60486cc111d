/*
 * Tracks out-of-adherence periods as a full snapshot plus a delta of changes since the last send.
 * Each list is paired with a dictionary from record start time to list position. Credit applies
 * Created, Closed, ReOpened and Removed events to both lists and marks the data dirty. A sender
 * first calls WaitOnDeltaWriteAndSuspendDeltaWrites, which waits for a running Credit to finish
 * and blocks new ones; it then reads Delta and calls ResetDelta to clear it and let Credit run
 * again. Two ManualResetEvents and deltaSyncLock carry this handshake.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

using jaltaRen.Framework.Common.Logging;

using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Adherence;

using jaltaRen.Realtime;

namespace jaltaRen.BAL.DataAnalysis.Statistics.StatsEmployee {

    public class StatisticsOutOfAdherenceData : IData {
        protected bool m_IsDirty = false;
        /// <summary>
        /// Setting true increments rtDirtyCount atomically, wrapping to 0 after Int64.MaxValue.
        /// Setting false leaves the count unchanged.
        /// </summary>
        public bool Dirty {
            get {
                return m_IsDirty;
            }
            set {
                m_IsDirty = value;
                if (value == true) {
                    if (m_rtDirtyCount == Int64.MaxValue)
                        m_rtDirtyCount = -1;
                    Interlocked.Increment(ref m_rtDirtyCount);
                }
            }
        }

        /// <summary>
        /// There is nothing to write here, so this always reports success.
        /// </summary>
        public bool Flush()
        {
            return true;
        }

        public DataTypes Type
        {
            get { return DataTypes.OutOfAdherence; }
        }

        public bool Valid
        {
            get
            {
                return true;
            }
            set
            {
            }
        }
        protected Int64 m_rtDirtyCount = -1;
        public Int64 rtDirtyCount {
            get {
                return m_rtDirtyCount;
            }
        }

        protected IList<OutOfAdherenceData> m_snapShot = new List<OutOfAdherenceData>();
        protected IList<OutOfAdherenceData> m_delta = new List<OutOfAdherenceData>();
        /// <summary>
        /// Maps start time to position in m_snapShot; the next dictionary does the same for
        /// m_delta. Start time serves as the identity of a record, so these positions must be kept
        /// in step whenever an item is removed.
        /// </summary>
        protected Dictionary<DateTime, int> m_outOfAdherenceRecordSnapshotIndex = new Dictionary<DateTime, int>();
        protected Dictionary<DateTime, int> m_outOfAdherenceRecordDeltaIndex = new Dictionary<DateTime, int>();

        #region delta write threading syncing
        /// <summary>
        /// Is set while no Credit is writing the delta. Credit resets it on entry and sets it again
        /// at the end.
        /// </summary>
        private ManualResetEvent deltaBeingWritten = new ManualResetEvent(true);
        /// <summary>
        /// Is set while delta writes are allowed. A sender resets it for the duration of a send.
        /// </summary>
        private ManualResetEvent deltaBeingSent = new ManualResetEvent(true);
        private readonly object deltaSyncLock = new object();

        /// <summary>
        /// Holds deltaSyncLock so that this wait and reset happen as one step relative to Credit's
        /// own wait and reset. ResetDelta must follow, or every later Credit call blocks.
        /// </summary>
        public void WaitOnDeltaWriteAndSuspendDeltaWrites() {
            lock (deltaSyncLock) {
                deltaBeingWritten.WaitOne();//wait until an existing delta write is finished
                deltaBeingSent.Reset();//suspend delta write until is sending complete.
            }
        }

        /// <summary>
        /// Empties the delta and its index before reopening writes, so changes credited afterwards
        /// start a fresh delta.
        /// </summary>
        public void ResetDelta() {
            m_delta.Clear();
            m_outOfAdherenceRecordDeltaIndex.Clear();

            deltaBeingSent.Set();//enable delta write
        }

        #endregion

        /// <summary>
        /// Clears both lists and both indexes but leaves the write events alone. Dirty is set so
        /// the emptied state counts as a change.
        /// </summary>
        public void Reset()
        {
            m_snapShot.Clear();
            m_delta.Clear();
            m_outOfAdherenceRecordSnapshotIndex.Clear();
            m_outOfAdherenceRecordDeltaIndex.Clear();
            Dirty = true;
        }

        public IList<OutOfAdherenceData> SnapShot
        {
            get { return m_snapShot; }
        }

        public IList<OutOfAdherenceData> Delta
        {
            get { return m_delta; }
        }

        /// <summary>
        /// Waits here while a send is in progress, then marks a write as running. deltaBeingWritten
        /// is set again only at the very end.
        /// </summary>
        public void Credit(OutOfAdherenceRecordChangedEventArg e)
        {
			lock (deltaSyncLock) {
				deltaBeingSent.WaitOne();//only write delta while no delta is being sent.
				deltaBeingWritten.Reset();
			}

            OutOfAdherenceData data;

            // A new period gets End MinValue, meaning it is still open. The same object goes into
            // both lists: it replaces the item at an already-indexed start time, or it is appended
            // and its position recorded.
            if (e.Operation == AdherenceRecordsOperation.Created)
            {
                data = new OutOfAdherenceData();
                data.TimeEventType = (int)e.Record.EventType;
                data.TimeEventID = e.Record.EventID;
                data.ACDState = (int)e.Record.ActualState;
                data.ReasonCode = e.Record.ReasonCode;
                data.Start = e.Record.StartTime;
                data.End = DateTime.MinValue;

                if (m_outOfAdherenceRecordSnapshotIndex.ContainsKey(data.Start) == true)
                {
					lock (m_snapShot) {
                      	m_snapShot[m_outOfAdherenceRecordSnapshotIndex[e.Record.StartTime]] = data;
					}
                }
                else
                {
					lock (m_snapShot) {
	                    m_snapShot.Add(data);
	                    m_outOfAdherenceRecordSnapshotIndex.Add(data.Start, m_snapShot.Count - 1); // add index to snapshot				
					}
                }
                if (m_outOfAdherenceRecordDeltaIndex.ContainsKey(data.Start) == true)
                {
                    m_delta[m_outOfAdherenceRecordDeltaIndex[e.Record.StartTime]] = data;
                }
                else
                {
                    m_delta.Add(data);
                    m_outOfAdherenceRecordDeltaIndex.Add(data.Start, m_delta.Count - 1); // add index to delta
                }
            }
            else if (e.Operation == AdherenceRecordsOperation.Closed)
            {
                // The snapshot item is changed in place. When the delta item is the same object
                // Created added, this End shows in the delta too, so a delta item is added only
                // when the start time is not indexed there. That added item gets no index entry.
                if (m_outOfAdherenceRecordSnapshotIndex.ContainsKey(e.Record.StartTime) == true)
                {
					lock (m_snapShot) {						
                    	m_snapShot[m_outOfAdherenceRecordSnapshotIndex[e.Record.StartTime]].End = e.Record.EndTime;
					}
                }
                if (m_outOfAdherenceRecordDeltaIndex.ContainsKey(e.Record.StartTime) == false)
                {
                    data = new OutOfAdherenceData();
                    data.TimeEventType = (int)e.Record.EventType;
                    data.TimeEventID = e.Record.EventID;
                    data.ACDState = (int)e.Record.ActualState;
                    data.ReasonCode = e.Record.ReasonCode;
                    data.Start = e.Record.StartTime;
                    data.End = e.Record.EndTime;
                    m_delta.Add(data);
                }
            }
            else if (e.Operation == AdherenceRecordsOperation.ReOpened)
            {
                // Mirrors Closed but clears End back to MinValue, marking the period open again.
                if (m_outOfAdherenceRecordSnapshotIndex.ContainsKey(e.Record.StartTime) == true)
                {
					lock (m_snapShot) {						
                    	m_snapShot[m_outOfAdherenceRecordSnapshotIndex[e.Record.StartTime]].End = DateTime.MinValue;					
					}
                }
                if (m_outOfAdherenceRecordDeltaIndex.ContainsKey(e.Record.StartTime) == false)
                {
                    data = new OutOfAdherenceData();
                    data.TimeEventType = (int)e.Record.EventType;
                    data.TimeEventID = e.Record.EventID;
                    data.ACDState = (int)e.Record.ActualState;
                    data.ReasonCode = e.Record.ReasonCode;
                    data.Start = e.Record.StartTime;
                    data.End = DateTime.MinValue;
                    m_delta.Add(data);
                }
            }
            else if (e.Operation == AdherenceRecordsOperation.Removed)
            {
                // Removes the item and shifts every stored position above it down by one. With
                // positions 0, 1 and 2, removing position 1 re-records the item at 2 as 1. The
                // delta list gets the same treatment below.
                if (m_outOfAdherenceRecordSnapshotIndex.ContainsKey(e.Record.StartTime) == true)
                {
                    int index = m_outOfAdherenceRecordSnapshotIndex[e.Record.StartTime];
					lock (m_snapShot) {							
	                    m_outOfAdherenceRecordSnapshotIndex.Remove(m_snapShot[index].Start);
	                    m_snapShot.RemoveAt(index);	
					}
                    List<DateTime> keys = new List<DateTime>(m_outOfAdherenceRecordSnapshotIndex.Keys);
                    foreach (DateTime key in keys)
                    {
                        if (m_outOfAdherenceRecordSnapshotIndex[key] > index)
                            m_outOfAdherenceRecordSnapshotIndex[key]--;
                    }
                }
                if (m_outOfAdherenceRecordDeltaIndex.ContainsKey(e.Record.StartTime) == true)
                {
                    int index = m_outOfAdherenceRecordDeltaIndex[e.Record.StartTime];
                    m_outOfAdherenceRecordDeltaIndex.Remove(m_delta[index].Start);
                    m_delta.RemoveAt(index);

                    List<DateTime> keys = new List<DateTime>(m_outOfAdherenceRecordDeltaIndex.Keys);
                    foreach (DateTime key in keys)
                    {
                        if (m_outOfAdherenceRecordDeltaIndex[key] > index)
                            m_outOfAdherenceRecordDeltaIndex[key]--;
                    }
                }
            }
            // Marks the change, then releases a waiting sender.
            Dirty = true;
			deltaBeingWritten.Set();
        }


    }
}
