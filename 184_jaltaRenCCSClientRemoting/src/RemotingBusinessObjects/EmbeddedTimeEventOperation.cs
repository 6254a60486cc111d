/*
 * Describes one change to a time event embedded in a parent shift, placed by its offset from the
 * shift start and its duration, and carried as a row operation on time-event data. CollidesWith
 * tests overlap with another embedded operation in the same shift and table. AddCollision records
 * the ids of colliding events, without duplicates, and CollisionCount reports how many were
 * recorded.
 */
using System;
using System.Collections.Generic;
using jaltaRen.CCS.Common;

namespace jaltaRen.CCS.ClientRemoting.RemotingBusinessObjects
{
    [Serializable]
    public class EmbeddedTimeEventOperation : DataRowOperation
    {
        #region Member Variables
        private Guid m_timeEventID;
        private TimeSpan m_startDelta;
        private TimeSpan m_duration;
        private Guid m_parentShiftID;
        /// <summary>
        /// Ids of other embedded events this one collides with; AddCollision keeps the ids
        /// distinct.
        /// </summary>
        private List<Guid> m_collisionsAheadInQeueue;
        private EventType m_eventType;
        private Guid m_scheduleID;
        private bool m_isRecurring;
        private DateTime m_shiftStart;
        private DateTime m_shiftEnd;
        private bool m_isLocked;
        #endregion

        #region Constructor
        /// <summary>
        /// The row key is the time event id alone; the parent keys are the parent shift id followed
        /// by the event type id, and no special-case keys are passed.
        /// </summary>
        public EmbeddedTimeEventOperation(string dataTableName, DataOperationType operation, Guid timeEventID, Guid parentShiftID, Guid eventTypeID, TimeSpan startDelta, TimeSpan duration, EventType eventType, Guid scheduleID, Boolean isRecurring, DateTime shiftStart, DateTime shiftEnd, bool isLocked)
            : base(DataSetType.TimeEventData, dataTableName, operation, new DataRowKey(timeEventID), new DataRowKey[] { new DataRowKey(parentShiftID), new DataRowKey(eventTypeID) }, null)
        {
            this.m_timeEventID = timeEventID;
            this.m_startDelta = startDelta;
            this.m_duration = duration;
            this.m_parentShiftID = parentShiftID;
            this.m_collisionsAheadInQeueue = new List<Guid>();
            this.m_eventType = eventType;
            this.m_scheduleID = scheduleID;
            this.m_isRecurring = isRecurring;
            this.m_shiftStart = shiftStart;
            this.m_shiftEnd = shiftEnd;
            this.m_isLocked = isLocked;
        }
        #endregion

        #region Properties
        public Guid TimeEventID
        {
            get { return this.m_timeEventID; }
        }
        public TimeSpan StartDelta
        {
            get { return this.m_startDelta; }
        }
        public TimeSpan Duration
        {
            get { return this.m_duration; }
        }
        public Guid ParentShiftID
        {
            get { return this.m_parentShiftID; }
        }
        public EventType EventType
        {
            get { return this.m_eventType; }
        }
        public Guid ScheduleID
        {
            get { return this.m_scheduleID; }
        }
        public Boolean IsRecurring
        {
            get { return this.m_isRecurring; }
        }
        public int CollisionCount
        {
            get { return this.m_collisionsAheadInQeueue.Count; }
        }
        public DateTime ShiftStart
        {
            get { return this.m_shiftStart; }
        }
        public DateTime ShiftEnd
        {
            get { return this.m_shiftEnd; }
        }
        public bool IsLocked
        {
            get { return m_isLocked; }
        }

        #endregion

        #region Public Methods
        public bool CollidesWith(EmbeddedTimeEventOperation timeEventOp)
        {
            // End offsets are start plus duration, so every comparison stays relative to the shift
            // start.
            TimeSpan thisEndDelta = this.StartDelta + this.Duration;
            TimeSpan otherEndDelta = timeEventOp.StartDelta + timeEventOp.Duration;
            // The intervals are half-open. Example: this one starts at 1h and lasts 2h, so it ends
            // at 3h. Another starting at 3h does not collide, because 3h < 3h is false. One
            // starting at 2h and lasting 30m does collide (2h < 3h and 2h30m > 1h).
            return (this.ParentShiftID == timeEventOp.ParentShiftID &&
                    this.DataTableName == timeEventOp.DataTableName &&
                    timeEventOp.StartDelta < thisEndDelta &&
                    otherEndDelta > this.StartDelta);
        }
        public void AddCollision(Guid embeddedTimeEventID)
        {
            // An id already recorded is not added again, so CollisionCount counts distinct events.
            if (!this.m_collisionsAheadInQeueue.Contains(embeddedTimeEventID))
            {
                this.m_collisionsAheadInQeueue.Add(embeddedTimeEventID);
            }
        }
        #endregion
    }
}
