/*
 * Wraps a shift by pairing a primary time-event row, handed to the base, with its row in the shift
 * table, and by owning an EmbeddedTimeEventList for the shift's TimeEventID plus an
 * OvertimeItemList. Each constructor subscribes to the embedded list, and its add, delete and
 * change notices are re-raised through EmbeddedTimeEventsChanged, tagged with this shift's id.
 * Schedule, type and bid status are read from the shift row, using Original values once it is
 * deleted. PaidDuration removes the unpaid part of every embedded event from the shift's duration.
 */
using System;
using jaltaRen.CCS.Common;
using jaltaRen.Configuration;
using System.Windows.Forms;
using System.Data;

namespace jaltaRen.CCS.Data.BusinessObjects
{
    /// <summary>
    /// The third argument is always filled with the raising shift's own TimeEventID.
    /// </summary>
    public delegate void EmbeddedTimeEventsChangedHandler(System.ComponentModel.ListChangedType ListChangedType, int embeddedListIndex, Guid parentShiftID);

    public class ShiftTimeEvent : PrimaryTimeEvent
    {
        private TimeEventData.tblShiftTimeEventRow m_shiftTimeEvent;
        private EmbeddedTimeEventList m_embeddedTimeEvents;
        private OvertimeItemList m_overtimeItemList;

        public event EmbeddedTimeEventsChangedHandler EmbeddedTimeEventsChanged;

        /// <summary>
        /// The base receives the primary row found by the shift row's TimeEventID, so both rows
        /// describe the same event.
        /// </summary>
        public ShiftTimeEvent(TimeEventData.tblShiftTimeEventRow shiftTimeEvent) : base(((TimeEventData)shiftTimeEvent.Table.DataSet).tblPrimaryTimeEvent.FindByTimeEventID(shiftTimeEvent.TimeEventID))
        {
            #region "SanityCheck"

            if(shiftTimeEvent == null)
            {
                throw new ArgumentNullException("shiftTimeEvent", "The ShiftTimeEventRow cannot be null");
            }

            #endregion // SanityCheck


            m_shiftTimeEvent = shiftTimeEvent;
            // Built after the base is set up because it needs this.TimeEventID; the list is given
            // the dataset's embedded table.
            m_embeddedTimeEvents = new EmbeddedTimeEventList(this.TimeEventID, ((TimeEventData)shiftTimeEvent.Table.DataSet).tblEmbeddedTimeEvent);

            // This subscription is what carries embedded changes on to EmbeddedTimeEventsChanged.
            m_embeddedTimeEvents.ListChanged += new System.ComponentModel.ListChangedEventHandler(m_embeddedTimeEvents_ListChanged);
            m_overtimeItemList = new OvertimeItemList();
        }

        /// <summary>
        /// Finds the shift row by the primary row's TimeEventID and throws ArgumentException when
        /// there is none.
        /// </summary>
        public ShiftTimeEvent(TimeEventData.tblPrimaryTimeEventRow primaryTimeEvent) : base(primaryTimeEvent)
        {
            TimeEventData dataset = ((TimeEventData)primaryTimeEvent.Table.DataSet);
            m_shiftTimeEvent = dataset.tblShiftTimeEvent.FindByTimeEventID(primaryTimeEvent.TimeEventID);

            if(m_shiftTimeEvent == null)
            {
                throw new ArgumentException("Given PrimaryTimeEventRow does not have a corresponding ShiftTimeEventRow", "primaryTimeEvent");
            }

            m_embeddedTimeEvents = new EmbeddedTimeEventList(this.TimeEventID, ((TimeEventData)primaryTimeEvent.Table.DataSet).tblEmbeddedTimeEvent);
            m_embeddedTimeEvents.ListChanged += new System.ComponentModel.ListChangedEventHandler(m_embeddedTimeEvents_ListChanged);
            m_overtimeItemList = new OvertimeItemList();
        }

        /// <summary>
        /// The two rows are taken as given; the caller must make sure they share a TimeEventID.
        /// </summary>
        public ShiftTimeEvent(TimeEventData.tblPrimaryTimeEventRow primaryTimeEvent, TimeEventData.tblShiftTimeEventRow shiftTimeEvent) : base(primaryTimeEvent)
        {
            #region "SanityCheck"

            if(primaryTimeEvent == null)
            {
                throw new ArgumentNullException("primaryTimeEvent", "The PrimaryTimeEventRow cannot be null");
            }

            if(shiftTimeEvent == null)
            {
                throw new ArgumentNullException("shiftTimeEvent", "The ShiftTimeEventRow cannot be null");
            }

            #endregion // SanityCheck

            m_primaryTimeEvent = primaryTimeEvent;
            m_shiftTimeEvent = shiftTimeEvent;
            m_embeddedTimeEvents = new EmbeddedTimeEventList(this.TimeEventID, ((TimeEventData)primaryTimeEvent.Table.DataSet).tblEmbeddedTimeEvent);
            m_embeddedTimeEvents.ListChanged += new System.ComponentModel.ListChangedEventHandler(m_embeddedTimeEvents_ListChanged);
            m_overtimeItemList = new OvertimeItemList();
        }

        public override EmbeddedTimeEventList EmbeddedTimeEvents
        {
            get
            {
                return m_embeddedTimeEvents;
            }
        }

        public override EventType EventType
        {
            get
            {
                return EventType.Shift;
            }
        }

        public override Guid EventTypeID
        {
            get
            {
                // Current values of a deleted row cannot be read, so Original is used; a detached
                // row returns Guid.Empty, which leaves EventTypeName empty.
                if(m_shiftTimeEvent.RowState == DataRowState.Deleted)
                {
                    return (Guid)m_shiftTimeEvent["ShiftTypeID", DataRowVersion.Original];
                }
                else if(m_shiftTimeEvent.RowState == DataRowState.Detached)
                {
                    return Guid.Empty;
                }
                else
                {
                    return m_shiftTimeEvent.ShiftTypeID;
                }
            }
        }

        public override string EventTypeName
        {
            get
            {
                string eventTypeName = String.Empty;

                // An empty type id skips the shift-type lookup and yields an empty name.
                if(EventTypeID != Guid.Empty)
                {
                    eventTypeName = SchedulingData.Instance.ConfigurationData.tblShiftType.FindByShiftTypeID(EventTypeID).DisplayName;
                }

                return eventTypeName;
            }
        }

        public virtual OvertimeItemList OvertimeItemList
        {
            get
            {
                return m_overtimeItemList;
            }
        }

        /// <summary>
        /// Example: an 8h shift holding a 1h embedded event that pays 0.5h has 0.5h unpaid, so
        /// PaidDuration is 7.5h.
        /// </summary>
        public override TimeSpan PaidDuration
        {
            get
            {
                TimeSpan unpaidDuration = TimeSpan.Zero;

                foreach(EmbeddedTimeEvent embeddedEvent in EmbeddedTimeEvents)
                {
                    unpaidDuration = unpaidDuration.Add(embeddedEvent.Duration-embeddedEvent.PaidDuration);
                }

                return this.Duration.Subtract(unpaidDuration);
            }
        }

        public override Guid ScheduleID
        {
            get
            {
                if(m_shiftTimeEvent.RowState == DataRowState.Deleted)
                {
                    return (Guid)m_shiftTimeEvent["ScheduleID", DataRowVersion.Original];
                }
                else if(m_shiftTimeEvent.RowState == DataRowState.Detached)
                {
                    return Guid.Empty;
                }
                else
                {
                    return m_shiftTimeEvent.ScheduleID;
                }
            }
        }

        /// <summary>
        /// Reads Original once the row is deleted; the setter writes only when the value differs,
        /// so setting the same value leaves the row untouched.
        /// </summary>
        public Int16 BidStatus
        {
            get
            {
                if(m_shiftTimeEvent.RowState == DataRowState.Deleted)
                {
                    return (Int16)m_shiftTimeEvent["BidStatus", DataRowVersion.Original];
                }
                else
                {
                    return m_shiftTimeEvent.BidStatus;
                }
            }

            set
            {
                if(m_shiftTimeEvent.BidStatus != value)
                {
                    m_shiftTimeEvent.BidStatus = value;
                }
            }
        }

        /// <summary>
        /// Row state comes from the shift row, not from the primary row.
        /// </summary>
        public override DataRowState RowState
        {
            get
            {
                return m_shiftTimeEvent.RowState;
            }
        }

        /// <summary>
        /// The parentShiftID argument is not used; subscribers always get this shift's TimeEventID.
        /// </summary>
        protected virtual void OnEmbeddedTimeEventsChanged(System.ComponentModel.ListChangedType ListChangedType, int index, Guid parentShiftID)
        {
            if(EmbeddedTimeEventsChanged != null)
            {
                EmbeddedTimeEventsChanged(ListChangedType, index, this.TimeEventID);
            }
        }

        // Changed to get the updates to the embedded list to go all the way up to the 
        // chart views (TimeChart, RequirementChart, WhatIfChart) so that they reflect 
        // the changes correctly
        // previous implementation, the limit was only up to the schedule view
        private void m_embeddedTimeEvents_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            // Only item adds, deletes and changes are forwarded, with e.NewIndex as the embedded
            // index; resets and moves are dropped.
            if(e.ListChangedType == System.ComponentModel.ListChangedType.ItemAdded ||
                e.ListChangedType == System.ComponentModel.ListChangedType.ItemDeleted ||
                e.ListChangedType == System.ComponentModel.ListChangedType.ItemChanged)
            {
                OnEmbeddedTimeEventsChanged(e.ListChangedType, e.NewIndex, this.TimeEventID);
            }
        }
    }
}
