/*
 * Represents unavailable time built from a primary row alone. It has zero budget and zero paid
 * duration, no embedded events, an empty type id and schedule, and a fixed name from
 * Strings.EventTypeUnavailable.
 */
using System;
using jaltaRen.CCS.Common;

namespace jaltaRen.CCS.Data.BusinessObjects
{
    public class UnavailableTimeEvent : PrimaryTimeEvent
    {
        /// <summary>
        /// No type-specific row is involved; all other values come from the base.
        /// </summary>
        public UnavailableTimeEvent(TimeEventData.tblPrimaryTimeEventRow primaryTimeEvent) : base(primaryTimeEvent)
        {
        }

        public override double Budget
        {
            get
            {
                return 0;
            }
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
                return EventType.Unavailable;
            }
        }

        public override Guid EventTypeID
        {
            get
            {
                return Guid.Empty;
            }
        }

        public override string EventTypeName
        {
            get
            {
                return Strings.EventTypeUnavailable;
            }
        }

        public override TimeSpan PaidDuration
        {
            get
            {
                return TimeSpan.Zero;
            }
        }

        public override Guid ScheduleID
        {
			get
			{
				return Guid.Empty;
			}
        }
    }
}
