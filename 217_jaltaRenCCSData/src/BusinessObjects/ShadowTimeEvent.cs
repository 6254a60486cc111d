using System;
using jaltaRen.CCS.Common;
using jaltaRen.Configuration;
using System.Data;

namespace jaltaRen.CCS.Data.BusinessObjects
{
    /// <summary>
    /// Shadow entry: pairs a primary row with a shadow row sharing its TimeEventID. It carries no
    /// budget, breaks or paid time, and ignores writes to schedule fields.
    /// </summary>
    public class ShadowTimeEvent : PrimaryTimeEvent
    {
        private TimeEventData.tblShadowTimeEventRow m_shadowTimeEvent;

        /// <summary>
        /// The base call dereferences shadowTimeEvent before the null check below runs, so a null
        /// row fails before reaching that check.
        /// </summary>
        public ShadowTimeEvent(TimeEventData.tblShadowTimeEventRow shadowTimeEvent) : base(((TimeEventData)shadowTimeEvent.Table.DataSet).tblPrimaryTimeEvent.FindByTimeEventID(shadowTimeEvent.TimeEventID))
        {
            #region "SanityCheck"

            if(shadowTimeEvent == null)
            {
                throw new ArgumentNullException("shiftTimeEvent", "The ShiftTimeEventRow cannot be null");
            }

            #endregion // SanityCheck


            m_shadowTimeEvent = shadowTimeEvent;
            TimeEventData dataset = (TimeEventData)shadowTimeEvent.Table.DataSet;
            // The primary row is found by the shared TimeEventID; a shadow row with no primary
            // partner is rejected.
            m_primaryTimeEvent = dataset.tblPrimaryTimeEvent.FindByTimeEventID(shadowTimeEvent.TimeEventID);

            if(m_primaryTimeEvent == null)
            {
                throw new ArgumentException("Given ShiftTimeEventRow does not have a corresponding PrimaryTimeEventRow", "shiftTimeEvent");
            }
        }

        public ShadowTimeEvent(TimeEventData.tblPrimaryTimeEventRow primaryTimeEvent) : base(primaryTimeEvent)
        {
            #region "SanityCheck"

            if(primaryTimeEvent == null)
            {
                throw new ArgumentNullException("primaryTimeEvent", "The PrimaryTimeEventRow cannot be null");
            }

            #endregion // SanityCheck

            m_primaryTimeEvent = primaryTimeEvent;
            TimeEventData dataset = (TimeEventData)primaryTimeEvent.Table.DataSet;
            // The reverse lookup requires a shadow row with the same TimeEventID, otherwise
            // construction throws.
            m_shadowTimeEvent = dataset.tblShadowTimeEvent.FindByTimeEventID(primaryTimeEvent.TimeEventID);

            if(m_shadowTimeEvent == null)
            {
                throw new ArgumentException("Given PrimaryTimeEventRow does not have a corresponding ShadowTimeEventRow", "primaryTimeEvent");
            }
        }

        /// <summary>
        /// Neither row is looked up, so the caller must pass rows that share one TimeEventID.
        /// </summary>
        public ShadowTimeEvent(TimeEventData.tblPrimaryTimeEventRow primaryTimeEvent, TimeEventData.tblShadowTimeEventRow shadowTimeEvent) : base(primaryTimeEvent)
        {
            #region "SanityCheck"

            if(primaryTimeEvent == null)
            {
                throw new ArgumentNullException("primaryTimeEvent", "The PrimaryTimeEventRow cannot be null");
            }

            if(shadowTimeEvent == null)
            {
                throw new ArgumentNullException("shiftTimeEvent", "The ShiftTimeEventRow cannot be null");
            }

            #endregion // SanityCheck

            m_primaryTimeEvent = primaryTimeEvent;
            m_shadowTimeEvent = shadowTimeEvent;
        }

        public override double Budget
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Setters here are deliberate no-ops so generic callers can assign without failing; the
        /// stored value does not change.
        /// </summary>
        public override TimeSpan Duration
        {
            set
            {
                // this is done so that existing logic can access the public Duration property
            }
        }

        public override EmbeddedTimeEventList EmbeddedTimeEvents
        {
            get
            {
                return null;
            }
        }

        public override Guid EmployeeID
        {
            set
            {
                // don't do anything
                // this is done so that existing logic can access the public EmployeeID property
                // in order for it to transfer all the work over to the time event list
            }
        }

        public override DateTime EndDateTime
        {
            set
            {
                // don't do anything
                // this is done so that existing logic can access the public EndDateTime property
                // in order for it to transfer all the work over to the time event list
            }
        }

        public override EventType EventType
        {
            get
            {
                return EventType.Shadow;
            }
        }

        public override Guid EventTypeID
        {
            get
            {
                // A deleted row throws on the current version, so the value is read from the
                // Original version.
                if(m_shadowTimeEvent.RowState == DataRowState.Deleted)
                {
                    return (Guid)m_shadowTimeEvent["ShiftTypeID", DataRowVersion.Original];
                }
                else
                {
                    return m_shadowTimeEvent.ShiftTypeID;
                }
            }
        }

        public override string EventTypeName
        {
            get
            {
                string eventTypeName = String.Empty;

                // Guid.Empty means no shift type, which yields an empty name instead of a lookup.
                if(EventTypeID != Guid.Empty)
                {
                    // Throws if the shift type ID is not in the configuration table, since the
                    // lookup result is used unchecked.
                    eventTypeName = SchedulingData.Instance.ConfigurationData.tblShiftType.FindByShiftTypeID(EventTypeID).DisplayName;
                }

                return eventTypeName;
            }
        }

        public override bool Locked
        {
            set
            {
                // don't do anything
                // this is done so that existing logic can access the public Locked property
            }
        }

        public override string Notes
        {
            set
            {
                // don't do anything
                // this is done so that existing logic can access the public Notes property
            }
        }

        /// <summary>
        /// Shadow time never counts as paid, whatever its length.
        /// </summary>
        public override TimeSpan PaidDuration
        {
            get
            {
                return TimeSpan.Zero;
            }
        }

        public override Guid RecurrenceID
        {
            set
            {
                // don't do anything
                // this is done so that existing logic can access the public RecurrenceID property
                // in order for it to transfer all the work over to the time event list
            }
        }

        public override Guid ScheduleID
        {
            get
            {
                if(m_shadowTimeEvent.RowState == DataRowState.Deleted)
                {
                    return (Guid)m_shadowTimeEvent["ScheduleID", DataRowVersion.Original];
                }
                else
                {
                    return m_shadowTimeEvent.ScheduleID;
                }
            }
        }

        public override DateTime StartDateTime
        {
            set
            {
                // don't do anything
                // this is done so that existing logic can access the public StartDateTime property
                // in order for it to transfer all the work over to the time event list
            }
        }

        /// <summary>
        /// The state comes from the shadow row, not the primary row, so deleting only the shadow
        /// row marks this entry deleted.
        /// </summary>
        public override DataRowState RowState
        {
            get
            {
                return m_shadowTimeEvent.RowState;
            }
        }
    }
}
