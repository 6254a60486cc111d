/*
 * Keeps the latest actual time event received and a running list of events, each with its start
 * and end. Credit copies the event fields from a record-change notification, then adds, closes,
 * reopens or removes the matching list entry depending on the operation, and marks the object
 * dirty. Reset clears the fields and the list and also marks it dirty. Every dirty mark bumps a
 * counter that readers can compare against a saved value to see whether anything changed since
 * they last looked.
 */
namespace jaltaRen.BAL.DataAnalysis.Statistics.StatsEmployee
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using jaltaRen.BAL.DataAnalysis.Adherence;
    using jaltaRen.BAL.DataAnalysis.Interfaces;
    using jaltaRen.Realtime;
    public class StatisticsActualEventAdherenceData : IData
    {
        /// <summary>
        /// Setting true increments rtDirtyCount even when the flag was already true, so the counter
        /// counts dirty marks, not transitions; setting false leaves the counter alone.
        /// </summary>
        public bool Dirty
        {
            get
            {
                return m_IsDirty;
            }
            set
            {
                m_IsDirty = value;
                if (value)
                {
                    // At long.MaxValue the counter is put back to -1 so the increment below lands
                    // on 0 instead of wrapping to long.MinValue.
                    if (long.MaxValue == rtDirtyCount)
                        m_rtDirtyCount = -1;
                    Interlocked.Increment(ref m_rtDirtyCount);
                }
            }
        }

        protected bool m_IsDirty;

        public bool Flush()
        {
            return true;
        }

        public DataTypes Type
        {
            get
            {
                return DataTypes.ActualEvent;
            }
        }

        /// <summary>
        /// Always reads true; assigned values are discarded.
        /// </summary>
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

        public long rtDirtyCount
        {
            get
            {
                return m_rtDirtyCount;
            }
        }
        /// <summary>
        /// Starts at -1 so the first dirty mark makes it 0, the second 1, and so on.
        /// </summary>
        protected long m_rtDirtyCount = -1;

        public AdherenceRecordsOperation Operation { get { return m_operation; } }
        protected AdherenceRecordsOperation m_operation;

        public Guid TimeEventID { get { return m_timeEventID; } }
        protected Guid m_timeEventID;

        public int TimeEventType { get { return m_timeEventType; } }
        protected int m_timeEventType;

        public DateTime ActualStart { get { return m_actualStart; } }
        protected DateTime m_actualStart;

        public DateTime ActualEnd { get { return m_actualEnd; } }
        protected DateTime m_actualEnd;

        public IList<ActualEventAdherenceData> SnapShot
        {
            get { return m_snapShot; }
        }
        /// <summary>
        /// Holds one entry per Created event, in arrival order; Credit locks on this list instance,
        /// the same object SnapShot hands out.
        /// </summary>
        protected IList<ActualEventAdherenceData> m_snapShot = new List<ActualEventAdherenceData>();

        /// <summary>
        /// Also marks dirty, so observers of rtDirtyCount see a cleared object as a change.
        /// </summary>
        public void Reset()
        {
            m_operation = 0;
            m_timeEventID = Guid.Empty;
            m_timeEventType = 0;
            m_actualStart = DateTime.MinValue;
            m_actualEnd = DateTime.MinValue;
            m_snapShot.Clear();
            Dirty = true;
        }

        /// <summary>
        /// The scalar fields are overwritten for every operation, including ones none of the
        /// branches below handle; for those the list is untouched but the object is still marked
        /// dirty.
        /// </summary>
        public void Credit(ActualTimeEventRecordChangedEventArg e)
        {
            m_operation = e.Operation;
            m_timeEventID = e.Record.EventID;
            m_timeEventType = (byte)e.Record.EventType;
            m_actualStart = e.Record.ActualStart;
            m_actualEnd = e.Record.ActualEnd;

            // Created events start open with no end time; Closed sets the end and ReOpened clears it back
            // to MinValue.
            if (e.Operation == AdherenceRecordsOperation.Created)
            {
                var ad = new ActualEventAdherenceData();
                ad.TimeEventType = m_timeEventType;
                ad.TimeEventID = m_timeEventID;
                ad.ActualStart = m_actualStart;
                ad.ActualEnd = DateTime.MinValue;
                lock (m_snapShot)
                {
                    m_snapShot.Add(ad);
                }
            }
            else if (e.Operation == AdherenceRecordsOperation.Closed)
            {
                lock (m_snapShot)
                {
                    // Only the first entry with a matching event ID is updated; if the ID was
                    // never created, nothing changes.
                    for (var i = 0; i < m_snapShot.Count; i++)
                    {
                        if (m_snapShot[i].TimeEventID == m_timeEventID)
                        {
                            m_snapShot[i].ActualEnd = m_actualEnd;
                            break;
                        }
                    }
                }
            }
            else if (e.Operation == AdherenceRecordsOperation.ReOpened)
            {
                lock (m_snapShot)
                {
                    for (var i = 0; i < m_snapShot.Count; i++)
                    {
                        if (m_snapShot[i].TimeEventID == m_timeEventID)
                        {
                            m_snapShot[i].ActualEnd = DateTime.MinValue;
                            break;
                        }
                    }
                }
            }
            else if (e.Operation == AdherenceRecordsOperation.Removed)
            {
                // Removes only the first entry whose ID matches, e.g. with entries for IDs A, B, A
                // and a removal of A, index 0 goes and the later A stays.
                for (var i = 0; i < m_snapShot.Count; i++)
                {
                    lock (m_snapShot)
                    {
                        if (m_snapShot[i].TimeEventID == m_timeEventID)
                        {
                            m_snapShot.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
            Dirty = true;
        }
    }
}
