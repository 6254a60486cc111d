using System.Collections.Generic;
using System.Linq;

namespace jaltaRen.CallControl.Events
{
    /// <summary>
    /// Raised when a call becomes a conference, carrying the member list and the device that made
    /// the conference.
    /// </summary>
    public class CallConferencedEvent : CallEvent
    {
        /// <summary>
        /// Instantiates a new CallConferencedEvent
        /// </summary>
        public CallConferencedEvent()
        {
            this.EventType = jaltaRen.CallControl.Events.EventType.CallConferencedEvent;
        }

        /// <summary>
        /// Property to get or set the Call Conferenced Event Cause
        /// </summary>
        public CallConferencedCause EventCause
        {
            get { return m_eventCause; }
            set { m_eventCause = value; }
        }

        /// <summary>
        ///  Property to get or set the number of conference members
        /// </summary>
        public int PartyMemberCount
        {
            get { return m_partyMemberCount; }
            set { m_partyMemberCount = value; }
        }

        /// <summary>
        ///  Property to get or set the device type for the added conference member
        /// </summary>
        public string PartyDeviceType
        {
            get { return m_partyDeviceType; }
            set { m_partyDeviceType = value; }
        }

        /// <summary>
        /// Property to get or set the list of conference members.
        /// </summary>
        public IList<ConferenceMember> ConferenceMemberCollection
        {
            get { return m_conferenceMemberCollection; }
            // The setter stores a List as given and copies any other IList implementation
            // into a new List. A null value passes through and is stored.
            set { m_conferenceMemberCollection = value as List<ConferenceMember> ?? (value == null ? null : new List<ConferenceMember>(value)); }
        }

        /// <summary>
        ///  Property to get or set the device that is performing the conference
        /// </summary>
        public BaseDevice ConferencingDevice
        {
            // This can be null when no conferencing device was set.
            get { return m_ConferencingDevice; }
            set { m_ConferencingDevice = value; }
        }

        /// <summary>
        /// Property to get the Other device involved in the Conference event.
        /// </summary>
        public BaseDevice OtherDevice { get; set; }

        /// <summary>
        /// Property to give number of frames of RTP from when device placed the call on hold and conference 
        /// member talked to us.
        /// </summary>
        public int DataLost
        {
            // This is a frame count, not a byte count.
            get { return m_dataLost; }
            set { m_dataLost = value; }
        }

        /// <summary>
        /// Returns an array copy of the conference members.
        /// </summary>
        public ConferenceMember[] GetConferenceMemberArray()
        {
            // ToArray copies the list, so changing the returned array leaves the event unchanged.
            // It throws if the collection was never set.
            return m_conferenceMemberCollection.ToArray();
        }

        protected CallConferencedCause m_eventCause;
        protected int m_partyMemberCount;
        protected string m_partyDeviceType;
        /// <summary>
        /// This stays null until the setter runs, because the constructor does not create it.
        /// </summary>
        protected List<ConferenceMember> m_conferenceMemberCollection;
        protected BaseDevice m_ConferencingDevice;
        protected int m_dataLost;

        public override string ToString()
        {
            // Appends the conference cause to the log text.
            return base.ToString() + cLogEventCause + EventCause.ToString() + "]";
        }
    }

    /// <summary>
    /// Carries the details for a single conference member. It has no cause and no ToString
    /// override.
    /// </summary>
    public class CallConferenceMemberEvent : CallEvent
    {
        /// <summary>
        /// Instantiates a new CallConferenceMemberEvent
        /// </summary>
        public CallConferenceMemberEvent()
        {
            // Stamps the member event type.
            this.EventType = jaltaRen.CallControl.Events.EventType.CallConferenceMemberEvent;
        }

        /// <summary>
        /// Property to get or set conference member information.
        /// </summary>
        public ConferenceMember ConferenceMemberInfo
        {
            get { return m_conferenceMemberInfo; }
            set { m_conferenceMemberInfo = value; }
        }

        protected ConferenceMember m_conferenceMemberInfo;

    }
}
