/*
 * Represents time off by pairing a primary time-event row with its row in the time-off table,
 * found by their shared TimeEventID or passed in together. The type id comes from the time-off
 * row, using its Original value once deleted. The name and paid time both come from looking that
 * id up in the configured time-off types. It has no embedded events and no schedule.
 */
using System;
using System.Data;
using jaltaRen.CCS.Common;
using jaltaRen.Configuration;
using System.Windows.Forms;

namespace jaltaRen.CCS.Data.BusinessObjects
{
    public class TimeOffTimeEvent : PrimaryTimeEvent
    {
        private TimeEventData.tblTimeOffTimeEventRow m_timeOffTimeEvent;

        /// <summary>
        /// The base receives the primary row with the same TimeEventID; ArgumentException follows
        /// when no such row exists.
        /// </summary>
        public TimeOffTimeEvent(TimeEventData.tblTimeOffTimeEventRow timeOffTimeEvent) : base(((TimeEventData)timeOffTimeEvent.Table.DataSet).tblPrimaryTimeEvent.FindByTimeEventID(timeOffTimeEvent.TimeEventID))
        {
            #region "SanityCheck"

            if(timeOffTimeEvent == null)
            {
                throw new ArgumentNullException("shiftTimeEvent", "The ShiftTimeEventRow cannot be null");
            }

            #endregion // SanityCheck

            m_timeOffTimeEvent = timeOffTimeEvent;
            TimeEventData dataset = (TimeEventData)timeOffTimeEvent.Table.DataSet;
            m_primaryTimeEvent = dataset.tblPrimaryTimeEvent.FindByTimeEventID(timeOffTimeEvent.TimeEventID);

            if(m_primaryTimeEvent == null)
            {
                throw new ArgumentException("Given ShiftTimeEventRow does not have a corresponding PrimaryTimeEventRow", "shiftTimeEvent");
            }
        }

        /// <summary>
        /// Finds the time-off row by the primary row's TimeEventID and throws ArgumentException
        /// when there is none.
        /// </summary>
        public TimeOffTimeEvent(TimeEventData.tblPrimaryTimeEventRow primaryTimeEvent) : base(primaryTimeEvent)
        {
            #region "SanityCheck"

            if(primaryTimeEvent == null)
            {
                throw new ArgumentNullException("primaryTimeEvent", "The PrimaryTimeEventRow cannot be null");
            }

            #endregion // SanityCheck

            m_primaryTimeEvent = primaryTimeEvent;
            TimeEventData dataset = (TimeEventData)primaryTimeEvent.Table.DataSet;
            m_timeOffTimeEvent = dataset.tblTimeOffTimeEvent.FindByTimeEventID(primaryTimeEvent.TimeEventID);

            if(m_timeOffTimeEvent == null)
            {
                throw new ArgumentException("Given PrimaryTimeEventRow does not have a corresponding ShiftTimeEventRow", "primaryTimeEvent");
            }
        }

		/// <summary>
		/// Both rows are taken as given, with no check that they share a TimeEventID.
		/// </summary>
		public TimeOffTimeEvent(TimeEventData.tblPrimaryTimeEventRow primaryTimeEvent, TimeEventData.tblTimeOffTimeEventRow timeOffTimeEvent) : base(primaryTimeEvent)
		{
			#region "SanityCheck"

			if(primaryTimeEvent == null)
			{
				throw new ArgumentNullException("primaryTimeEvent", "The PrimaryTimeEventRow cannot be null");
			}

			if(timeOffTimeEvent == null)
			{
				throw new ArgumentNullException("shiftTimeEvent", "The ShiftTimeEventRow cannot be null");
			}

			#endregion // SanityCheck

			m_primaryTimeEvent = primaryTimeEvent;
			m_timeOffTimeEvent = timeOffTimeEvent;
		}

        public override EmbeddedTimeEventList EmbeddedTimeEvents
        {
            get
            {
                return null;
            }
        }

        public override EventType EventType
        {
            get
            {
                return EventType.Timeoff;
            }
        }

        public override Guid EventTypeID
        {
            get
            {
                // Current values of a deleted row cannot be read, so the Original type id is
                // returned.
                if(m_timeOffTimeEvent.RowState == DataRowState.Deleted)
                {
                    return (Guid)m_timeOffTimeEvent["TimeOffTypeID", DataRowVersion.Original];
                }
                else
                {
                    return m_timeOffTimeEvent.TimeOffTypeID;
                }
            }
        }

        public override string EventTypeName
        {
            get
            {
                // An unknown time off type yields an empty name, while
                // PaidDuration treats it as unpaid.
                ConfigurationData.tblTimeOffTypeRow timeOffType = SchedulingData.Instance.ConfigurationData.tblTimeOffType.FindByTimeOffTypeID(this.EventTypeID);
                return timeOffType != null ? timeOffType.DisplayName : string.Empty;
            }
        }

        /// <summary>
        /// Either the full Duration or zero: e.g. 8h of a paid type gives 8h, while an unpaid or
        /// unknown type gives zero.
        /// </summary>
        public override TimeSpan PaidDuration
        {
            get
            {
                TimeSpan paidDuration = TimeSpan.Zero;
                ConfigurationData.tblTimeOffTypeRow timeOffType = SchedulingData.Instance.ConfigurationData.tblTimeOffType.FindByTimeOffTypeID(this.EventTypeID);

                if(timeOffType != null)
                {
                    if(timeOffType.IsPaid)
                    {
                        paidDuration = this.Duration;
                    }
                }

                return paidDuration;
            }
        }

        /// <summary>
        /// Time off is not tied to any schedule.
        /// </summary>
        public override Guid ScheduleID
        {
			get
			{
				return Guid.Empty;
			}
        }

        /// <summary>
        /// Row state follows the time-off row rather than the primary row.
        /// </summary>
        public override DataRowState RowState
        {
            get
            {
                return m_timeOffTimeEvent.RowState;
            }
        }
    }
}
