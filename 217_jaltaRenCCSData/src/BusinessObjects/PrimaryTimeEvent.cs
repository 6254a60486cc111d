/*
 * Abstract base that presents one typed tblPrimaryTimeEvent DataRow as a bindable time event,
 * reading and writing its columns through properties. When the row is Deleted, the identity and
 * timing getters read the row's Original version, because ADO.NET refuses current-version reads of
 * a deleted row; the optional columns return defaults in that state instead. Setters write only
 * when the value differs. Derived classes supply the event type, schedule, paid duration and
 * embedded events. Budget, EmployeeName and ScheduleName combine row values with lookups in
 * SchedulingData.Instance.ConfigurationData.
 */
using System;
using System.ComponentModel;
using System.Data;

using jaltaRen.CCS.Common;

namespace jaltaRen.CCS.Data.BusinessObjects
{
    public abstract class PrimaryTimeEvent : TimeEvent
    {
        #region m_primaryTimeEvent (TimeEventData.tblPrimaryTimeEventRow)
        /// <summary>
        /// Set once by the constructor, which rejects null, so every member may use it without a
        /// null check.
        /// </summary>
        protected TimeEventData.tblPrimaryTimeEventRow m_primaryTimeEvent;
        #endregion

        #region .ctor()
        /// <summary>
        /// Creates an intance of PrimaryTimeEvent and associates it with the specified
        /// PrimaryTimeEent row.
        /// </summary>
        /// <param name="primaryTimeEvent">The PrimaryTimeEventRow to be associated with this
        /// object.</param>
        protected PrimaryTimeEvent(TimeEventData.tblPrimaryTimeEventRow primaryTimeEvent)
        {
            if (primaryTimeEvent == null)
            {
                throw new ArgumentNullException("primaryTimeEvent", "The PrimaryTimeEventRow cannot be null");
            }

            m_primaryTimeEvent = primaryTimeEvent;
        }
        #endregion

        #region Budget
        /// <summary>
        /// Gets the total monetary value of the time event based on the pay rate of the person
        /// paid for the shift and the number of hours paid for the shift.  This is NOT
        /// editiable.
        /// </summary>
        [Browsable(true)]
        public virtual double Budget
        {
            get
            {
                // Stays 0 for a deleted row, missing configuration, an employee with no payroll
                // row, or a null hourly salary.
                double budgetValue = 0.0;

                if (
                       m_primaryTimeEvent.RowState != DataRowState.Deleted
                    && SchedulingData.Instance.ConfigurationData != null
                    )
                {
                    ConfigurationData.tblEmployeePayrollRow employeePayroll =
                        SchedulingData.Instance.ConfigurationData.tblEmployeePayroll.
                        FindByEmployeeID(m_primaryTimeEvent.EmployeeID);

                    if (employeePayroll != null && !employeePayroll.IsHourlySalaryNull())
                    {
                        // Hourly rate times paid hours: a rate of 20.0 over a PaidDuration of 7 h
                        // 30 min gives 20 × 7.5 = 150.0.
                        budgetValue = employeePayroll.HourlySalary * PaidDuration.TotalHours;
                    }
                }

                return budgetValue;
            }
        }
        #endregion

        #region Duration
        /// <summary>
        /// Gets or sets the duration of time for this shift.
        /// </summary>
        [Browsable(false)]
        public virtual TimeSpan Duration
        {
            get
            {
                // Uses the properties rather than the row, so a deleted row still yields a
                // duration from its original values.
                return EndDateTime - StartDateTime;
            }
            set
            {
                // Keeps the start and moves the end: a start of 09:00 with a value of 8 hours
                // gives an end of 17:00.
                DateTime newEndDateTime = m_primaryTimeEvent.StartDateTime.Add(value);

                if (m_primaryTimeEvent.EndDateTime != newEndDateTime)
                {
                    m_primaryTimeEvent.EndDateTime = newEndDateTime;
                }
            }
        }
        #endregion

        #region EmbeddedTimeEvents
        /// <summary>
        /// Returns a list of EmbeddedTimeEvent objects associated with this primary time
        /// event.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public abstract EmbeddedTimeEventList EmbeddedTimeEvents
        {
            get;
        }
        #endregion


        #region EmployeeID
        /// <summary>
        /// Gets or sets the ID of the employee assigned to this shift.
        /// </summary>
        [Browsable(false)]
        public virtual Guid EmployeeID
        {
            get
            {
                // Reading EmployeeID directly from a deleted row would throw
                // DeletedRowInaccessibleException, so the Original version is read instead.
                return m_primaryTimeEvent.RowState == DataRowState.Deleted ?
                    (Guid)m_primaryTimeEvent["EmployeeID", DataRowVersion.Original] :
                    m_primaryTimeEvent.EmployeeID;
            }
            set
            {
                // Writes only on a real change, leaving the row untouched when the value is the
                // same.
                if (m_primaryTimeEvent.EmployeeID != value)
                    m_primaryTimeEvent.EmployeeID = value;
            }
        }
        #endregion

        #region EmployeeName
        /// <summary>
        /// Gets the name of the employee associated with this shift.  This is a convenience
        /// method provided to avoid having to directly access ConfigurationData.
        /// </summary>
        [Browsable(true)]
        public virtual string EmployeeName
        {
            get
            {
                // Resolves the name from the employee table on every read, keyed by EmployeeID, so
                // the deleted-row fallback applies here too.
                return SchedulingData.Instance.ConfigurationData.tblEmployee.FindByEmployeeID(EmployeeID).FullName;
            }
        }
        #endregion

        #region EndDateTime
        /// <summary>
        /// Gets or sets the ending time for this shift.
        /// </summary>
        [Browsable(true)]
        public virtual DateTime EndDateTime
        {
            get
            {
                return m_primaryTimeEvent.RowState == DataRowState.Deleted ?
                    (DateTime)m_primaryTimeEvent["EndDateTime", DataRowVersion.Original] :
                    m_primaryTimeEvent.EndDateTime;
            }
            set
            {
                if (m_primaryTimeEvent.EndDateTime != value)
                    m_primaryTimeEvent.EndDateTime = value;
            }
        }
        #endregion

        #region EventType
        [Browsable(false)]
        public abstract EventType EventType
        {
            get;
        }
        #endregion

        #region EventTypeID
        [Browsable(false)]
        public abstract Guid EventTypeID
        {
            get;
        }
        #endregion

        #region EventTypeName
        [Browsable(true)]
        public abstract string EventTypeName
        {
            get;
        }
        #endregion

        #region Locked
        /// <summary>
        /// Gets or sets whether or not this TimeEvent is locked.  Locked TimeEvents do not
        /// have recurrence or scheduling performed on them.
        /// </summary>
        [Browsable(false)]
        public virtual bool Locked
        {
            get
            {
                // Defaults to false for detached or deleted rows and for a null Locked column.
                bool locked = false;
                if (
                       m_primaryTimeEvent.RowState != DataRowState.Detached
                    && m_primaryTimeEvent.RowState != DataRowState.Deleted
                    && !m_primaryTimeEvent.IsLockedNull()
                    )
                {
                    locked = m_primaryTimeEvent.Locked;
                }
                return locked;
            }
            set
            {
                // A null column counts as different, so the first assignment always writes, even a
                // value of false.
                if (m_primaryTimeEvent.IsLockedNull() || m_primaryTimeEvent.Locked != value)
                    m_primaryTimeEvent.Locked = value;
            }
        }
        #endregion

        #region Notes
        /// <summary>
        /// Gets or sets any notes about this event.
        /// </summary>
        [Browsable(true)]
        public virtual string Notes
        {
            get
            {
                // Returns an empty string for a deleted row or a null Notes column, so binders
                // never see null.
                string notes = string.Empty;
                if (m_primaryTimeEvent.RowState != DataRowState.Deleted && !m_primaryTimeEvent.IsNotesNull())
                {
                    notes = m_primaryTimeEvent.Notes;
                }
                return notes;
            }
            set
            {
                if (m_primaryTimeEvent.IsNotesNull() || m_primaryTimeEvent.Notes != value)
                    m_primaryTimeEvent.Notes = value;
            }
        }
        #endregion

        #region PaidDuration
        /// <summary>
        /// Budget multiplies the hours of this value by the employee's hourly salary.
        /// </summary>
        [Browsable(true)]
        public abstract TimeSpan PaidDuration
        {
            get;
        }
        #endregion

        #region RecurrenceID
        [Browsable(false)]
        public virtual Guid RecurrenceID
        {
            get
            {
                // Guid.Empty stands for no recurrence, both for a deleted row and for a null
                // column.
                Guid recurrenceID = Guid.Empty;
                if (m_primaryTimeEvent.RowState != DataRowState.Deleted && !m_primaryTimeEvent.IsRecurrenceIDNull())
                {
                    recurrenceID = m_primaryTimeEvent.RecurrenceID;
                }
                return recurrenceID;
            }
            set
            {
                if (m_primaryTimeEvent.IsRecurrenceIDNull() || m_primaryTimeEvent.RecurrenceID != value)
                {
                    // Guid.Empty is stored as a database null, mirroring the getter, so setting
                    // Empty reads back as Empty.
                    if (value == Guid.Empty)
                    {
                        m_primaryTimeEvent.SetRecurrenceIDNull();
                    }
                    else
                    {
                        m_primaryTimeEvent.RecurrenceID = value;
                    }
                }
            }
        }
        #endregion

        #region ScheduleID
        /// <summary>
        /// Returns the ID of the schedule to which this TimeEvent belongs to.
        /// </summary>
        [Browsable(false)]
        public abstract Guid ScheduleID
        {
            get;
        }
        #endregion

        #region ScheduleName
        [Browsable(true)]
        public virtual string ScheduleName
        {
            get
            {
                string scheduleName = string.Empty;
                // An empty ScheduleID skips the lookup; otherwise the schedule row's DisplayName
                // is returned.
                if (ScheduleID != Guid.Empty)
                {
                    scheduleName = SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID(ScheduleID).DisplayName;
                }
                return scheduleName;
            }
        }
        #endregion

        #region StartDate
        [Browsable(true)]
        public virtual DateTime StartDate
        {
            get
            {
                return StartDateTime.Date;
            }
            set
            {
                // Only the date part changes; the time of day and the duration are kept. Example:
                // a shift from 22:00 to 06:00 the next day (8 h) moved to another day starts at
                // 22:00 on that day and ends at 06:00 the day after.
                if (m_primaryTimeEvent.StartDateTime.Date != value)
                {
                    DateTime newStartDateTime = value.Add(StartDateTime.TimeOfDay);
                    // Captured before the start moves, since Duration is computed from the current
                    // start and end.
                    TimeSpan currentDuration = Duration;
                    // BeginEdit and EndEdit group the two column writes into one row edit, so
                    // row-level change events fire once at EndEdit rather than after each column.
                    m_primaryTimeEvent.BeginEdit();
                    m_primaryTimeEvent.StartDateTime = newStartDateTime;
                    m_primaryTimeEvent.EndDateTime = newStartDateTime.Add(currentDuration);
                    m_primaryTimeEvent.EndEdit();
                }
            }
        }
        #endregion

        #region StartDateTime
        /// <summary>
        /// Gets or sets teh starting time for this shift.
        /// </summary>
        [Browsable(true)]
        public virtual DateTime StartDateTime
        {
            get
            {
                return m_primaryTimeEvent.RowState == DataRowState.Deleted ?
                    (DateTime)m_primaryTimeEvent["StartDateTime", DataRowVersion.Original] :
                    m_primaryTimeEvent.StartDateTime;
            }
            set
            {
                if (m_primaryTimeEvent.StartDateTime != value)
                    m_primaryTimeEvent.StartDateTime = value;
            }
        }
        #endregion

        #region TimeEventID
        /// <summary>
        /// Gets the ID of this shift.
        /// </summary>
        [Browsable(false)]
        public virtual Guid TimeEventID
        {
            get
            {
                // Readable on deleted rows as well, which lets the filtered list locate a deleted
                // event by its ID.
                return m_primaryTimeEvent.RowState == DataRowState.Deleted ?
                    (Guid)m_primaryTimeEvent["TimeEventID", DataRowVersion.Original] :
                    m_primaryTimeEvent.TimeEventID;
            }
        }
        #endregion

        #region RowState
        /// <summary>
        /// Gets the associated DataRowState for the primary time event.
        /// </summary>
        [Browsable(false)]
        public virtual DataRowState RowState
        {
            get
            {
                return m_primaryTimeEvent.RowState;
            }
        }
        #endregion
        /// <summary>
        /// True when the row links to a recurrence and is not exempted; a null RecurrenceExempted
        /// counts as not exempted. It is never true together with IsRecurringExempted, and both are
        /// false for deleted rows.
        /// </summary>
        [Browsable(false)]
        public virtual bool IsRecurring
        {
            get
            {
                bool isRecurring = false;

                if (
                       m_primaryTimeEvent.RowState != DataRowState.Deleted
                    && !m_primaryTimeEvent.IsRecurrenceIDNull()
                    )
                {
                    if (m_primaryTimeEvent.IsRecurrenceExemptedNull() || !m_primaryTimeEvent.RecurrenceExempted)
                    {
                        isRecurring = true;
                    }
                }

                return isRecurring;
            }
        }
        /// <summary>
        /// True only when the row links to a recurrence and RecurrenceExempted is explicitly true.
        /// </summary>
        [Browsable(false)]
        public virtual bool IsRecurringExempted
        {
            get
            {
                bool isRecurring = false;

                if (
                       m_primaryTimeEvent.RowState != DataRowState.Deleted
                    && !m_primaryTimeEvent.IsRecurrenceIDNull()
                    && !m_primaryTimeEvent.IsRecurrenceExemptedNull()
                    && m_primaryTimeEvent.RecurrenceExempted
                    )
                {
                    isRecurring = true;
                }

                return isRecurring;
            }
        }
    }
}
