using System;
using System.ComponentModel;
using System.Data;

using jaltaRen.CCS.Common;

namespace jaltaRen.CCS.Data.BusinessObjects
{
    /// <summary>
    /// A break or job inside a shift: one tblEmbeddedTimeEventRow, placed by its start delta from the
    /// parent shift's start and its duration.
    /// </summary>
    public abstract class EmbeddedTimeEvent : TimeEvent
    {
        protected TimeEventData.tblEmbeddedTimeEventRow m_embeddedTimeEventRow;
        protected ShiftTimeEvent m_parentTimeEvent;

        protected EmbeddedTimeEvent(TimeEventData.tblEmbeddedTimeEventRow embeddedTimeEventRow, ShiftTimeEvent parentTimeEvent)
        {
            if (embeddedTimeEventRow == null)
            {
                throw new ArgumentNullException("embeddedTimeEventRow", "The EmbeddedTimeEventRow cannot be null");
            }
            m_embeddedTimeEventRow = embeddedTimeEventRow;
            m_parentTimeEvent = parentTimeEvent;
        }

        [Browsable(false)]
        public ShiftTimeEvent ParentShiftTimeEvent => m_parentTimeEvent;

        [Browsable(false)]
        public Guid ParentShiftID => (Guid)m_embeddedTimeEventRow["ParentShiftID", version];

        /// <summary>
        /// The start of the parent shift, which the start delta counts from.
        /// </summary>
        [Browsable(false)]
        public DateTime ShiftStart => m_parentTimeEvent.StartDateTime;

        /// <summary>
        /// The name of the employee whose shift holds this event.
        /// </summary>
        [Browsable(true)]
        public string EmployeeName => m_parentTimeEvent.EmployeeName;

        [Browsable(false)]
        public TimeSpan StartDelta
        {
            get { return (TimeSpan)m_embeddedTimeEventRow["StartDelta", version]; }
            set { if (m_embeddedTimeEventRow.StartDelta != value) m_embeddedTimeEventRow.StartDelta = value; }
        }

        [Browsable(true)]
        public virtual TimeSpan Duration
        {
            get { return (TimeSpan)m_embeddedTimeEventRow["Duration", version]; }
            set { if (m_embeddedTimeEventRow.Duration != value) m_embeddedTimeEventRow.Duration = value; }
        }

        [Browsable(true)]
        public virtual DateTime StartDateTime
        {
            get { return ShiftStart + StartDelta; }
            set { StartDelta = value - ShiftStart; }
        }

        [Browsable(true)]
        public virtual DateTime EndDateTime
        {
            get { return StartDateTime + Duration; }
            set { Duration = value - StartDateTime; }
        }

        [Browsable(false)]
        public Guid EmployeeID => m_parentTimeEvent.EmployeeID;

        [Browsable(false)]
        public Guid EventTypeID => (Guid)m_embeddedTimeEventRow["EventTypeID", version];

        [Browsable(false)]
        public Guid TimeEventID => (Guid)m_embeddedTimeEventRow["TimeEventID", version];

        [Browsable(true)]
        public string Notes
        {
            get { return m_embeddedTimeEventRow.IsNull("Notes") ? string.Empty : (string)m_embeddedTimeEventRow["Notes", version]; }
            set { m_embeddedTimeEventRow.Notes = value; }
        }

        /// <summary>
        /// The pay of the paid part of this event at the employee's hourly rate (0 with no rate).
        /// </summary>
        [Browsable(true)]
        public double Budget
        {
            get
            {
                ConfigurationData.tblEmployeePayrollRow payroll = SchedulingData.Instance.ConfigurationData?.tblEmployeePayroll.FindByEmployeeID(EmployeeID);
                return payroll == null || payroll.IsHourlySalaryNull() ? 0.0 : payroll.HourlySalary * PaidDuration.TotalHours;
            }
        }

        [Browsable(false)]
        public DataRowState RowState => m_embeddedTimeEventRow.RowState;

        public abstract EventType EventType { get; }
        public abstract string EventTypeName { get; }
        public abstract TimeSpan PaidDuration { get; }

        // A deleted row can only be read in its original version.
        private DataRowVersion version => m_embeddedTimeEventRow.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Default;
    }
}
