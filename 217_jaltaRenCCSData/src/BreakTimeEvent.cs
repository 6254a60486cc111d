using System;
using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data.BusinessObjects;

namespace jaltaRen.CCS.Data
{
    /// <summary>
    /// Each of these describes a time period for a break as defined by the parent ShiftTimeEvent.
    /// </summary>
    public class BreakTimeEvent : EmbeddedTimeEvent
    {
        public BreakTimeEvent(TimeEventData.tblEmbeddedTimeEventRow embeddedTimeEventRow, ShiftTimeEvent parentTimeEvent)
            : base(embeddedTimeEventRow, parentTimeEvent)
        {
        }

        /// <summary>
        /// Duration of the break Time Event.
        /// </summary>
        public override TimeSpan Duration
        {
            // Setting the duration has no effect, so a break can only be moved through its end
            // time or start delta.
            set
            {
                // Ignore.
            }
        }

        /// <summary>
        /// This is the date and time when the Break Time Event ends.
        /// </summary>
        public override DateTime EndDateTime
        {
            set
            {
                // The break keeps its length and moves, so the new end sets only the offset from
                // the parent shift start. Example: shift starts 08:00, 15-minute break, end set to
                // 10:15 gives a start delta of 2:00.
                TimeSpan newStartDelta = value - m_parentTimeEvent.StartDateTime - Duration;
                if (newStartDelta != StartDelta)
                {
                    StartDelta = newStartDelta;
                }
            }
        }

        public override EventType EventType
        {
            get
            {
                return EventType.Break;
            }
        }

        public override string EventTypeName
        {
            get
            {
                // A break type ID not in the configuration table yields an empty name, while
                // PaidDuration treats a missing type as unpaid.
                ConfigurationData.tblBreakTypeRow breakTypeRow = SchedulingData.Instance.ConfigurationData.tblBreakType.FindByBreakTypeID(EventTypeID);
                return breakTypeRow != null ? breakTypeRow.DisplayName : string.Empty;
            }
        }

        public override TimeSpan PaidDuration
        {
            get
            {
                TimeSpan paidDuration = TimeSpan.Zero;
                // The paid time comes from the configured break type, while EventType always
                // reports Paid.
                ConfigurationData.tblBreakTypeRow breakTypeRow = SchedulingData.Instance.ConfigurationData.tblBreakType.FindByBreakTypeID(EventTypeID);

                // Default to non-paid.
                if (breakTypeRow != null && breakTypeRow.IsPaid)
                {
                    paidDuration = Duration;
                }
                return paidDuration;
            }
        }
    }
}
