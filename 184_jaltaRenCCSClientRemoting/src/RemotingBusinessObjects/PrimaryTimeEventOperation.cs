/*
 * Describes one insert, update or delete of a primary time event row in the time-event data set.
 * The base key is the event ID, and the parent keys are the employee and then the recurrence.
 * ConflictsWith decides whether two such operations clash. They clash when they are for the same
 * employee and their intervals overlap. If either is inactive, they clash only when the schedule
 * IDs also match or one of them is Guid.Empty.
 */
using System;

using jaltaRen.CCS.Common;

namespace jaltaRen.CCS.ClientRemoting.RemotingBusinessObjects
{
    [Serializable]
    public class PrimaryTimeEventOperation : DataRowOperation
    {
        #region Declarations

        private Guid m_timeEventID;
        private DateTime m_startDateTime;
        private DateTime m_endDateTime;
        private Guid m_employeeID;
        private Guid m_recurrenceID;
        private EventType m_eventType;
        private Guid m_scheduleID;
        private bool m_isLocked;
        private bool m_isInactive;

        #endregion

        #region Constructors

        /// <summary>
        /// Sends the event ID to the base as the row key and the employee and recurrence IDs as
        /// parent keys, in that order. The last base argument is null.
        /// </summary>
        public PrimaryTimeEventOperation(string dataTableName, DataOperationType operation,
                                            Guid timeEventID, Guid employeeID, Guid recurrenceID,
                                            DateTime startDateTime, DateTime endDateTime,
                                            EventType eventType, Guid scheduleID, bool isLocked, bool isInactive)
            : base(DataSetType.TimeEventData, dataTableName, operation, new DataRowKey(timeEventID), new DataRowKey[] { new DataRowKey(employeeID), new DataRowKey(recurrenceID) }, null)
        {
            m_timeEventID = timeEventID;
            m_startDateTime = startDateTime;
            m_endDateTime = endDateTime;
            m_employeeID = employeeID;
            m_recurrenceID = recurrenceID;
            m_eventType = eventType;
            m_scheduleID = scheduleID;
            m_isLocked = isLocked;
            m_isInactive = isInactive;
        }

        /// <summary>
        /// Uses Guid.Empty as the schedule. ConflictsWith treats that as matching every schedule,
        /// so inactive events built here still conflict across schedules.
        /// </summary>
        public PrimaryTimeEventOperation(string dataTableName, DataOperationType operation,
                                            Guid timeEventID, Guid employeeID, Guid recurrenceID,
                                            DateTime startDateTime, DateTime endDateTime,
                                            EventType eventType, bool isLocked, bool isInactive)
            : this(dataTableName, operation, timeEventID, employeeID, recurrenceID, startDateTime,
                    endDateTime, eventType, Guid.Empty, isLocked, isInactive)
        {
        }

        #endregion

        #region Properties

        public Guid TimeEventID
        {
            get { return m_timeEventID; }
        }

        public DateTime StartDateTime
        {
            get { return m_startDateTime; }
        }

        public DateTime EndDateTime
        {
            get { return m_endDateTime; }
        }

        public Guid EmployeeID
        {
            get { return m_employeeID; }
        }

        public Guid RecurrenceID
        {
            get { return m_recurrenceID; }
        }

        public EventType EventType
        {
            get { return m_eventType; }
        }

        public Guid ScheduleID
        {
            get { return m_scheduleID; }
        }

        public bool IsLocked
        {
            get { return m_isLocked; }
        }

        public bool IsInactive
        {
            get { return m_isInactive; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// A null argument throws NullReferenceException on the first property access.
        /// </summary>
        public bool ConflictsWith(PrimaryTimeEventOperation timeEventOp)
        {
            // Operations for different employees never conflict, whatever their times.
            if (this.EmployeeID == timeEventOp.EmployeeID)
            {
                // This is a strict overlap test, so touching intervals do not clash. For example,
                // 09:00–12:00 against 11:00–13:00 overlaps because 11 < 12 and 13 > 9. Against
                // 12:00–13:00 there is no overlap, because 12 < 12 is false.
                if (timeEventOp.StartDateTime < this.EndDateTime && timeEventOp.EndDateTime > this.StartDateTime)
                {
                    //return false if coming from different schedule and any one of them is a watermarked event
                    if (!(timeEventOp.IsInactive || this.IsInactive) || (timeEventOp.ScheduleID == this.ScheduleID || timeEventOp.ScheduleID == Guid.Empty || this.ScheduleID == Guid.Empty))
                        return true;
                }
            }
            // Reached for different employees, for intervals that do not overlap, or for an
            // inactive event paired with one from another non-empty schedule.
            return false;
        }

        #endregion
    }
}
