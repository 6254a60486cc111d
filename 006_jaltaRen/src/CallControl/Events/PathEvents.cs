using System;

namespace jaltaRen.CallControl.Events
{
    /// <summary>
    /// An Event class to model the Path Email Events.
    /// </summary>
    public abstract class PathEvent : BaseCallControlEvent, ICallIdEvent
    {
        #region public members

        /// <summary>
        /// Property to get or set the state of the event. 
        /// </summary>
        public EventState State
        {
            get { return m_state; }
            set { m_state = value; }
        }

        /// <summary>
        /// Property to get or set the reason for the Path Event.
        /// </summary>
        public PathEventCause Cause
        {
            get { return m_cause; }
            set { m_cause = value; }
        }

        /// <summary>
        /// The custom data for the email call.
        /// </summary>
        public CallID CallID
        {
            // This can be null until it is set.
            get { return m_callID; }
            set { m_callID = value; }
        }

        public Features FeaturesAllowed
        {
            // Holds the features allowed for this path.
            get { return m_featuresAllowed; }
            set { m_featuresAllowed = value; }
        }

        /// <summary>
        /// Device class to represent a Embedded Email Device.
        /// </summary>
        public EmailDevice EmailDevice
        {
            get { return m_emailDevice; }
            set { m_emailDevice = value; }
        }
        #endregion public members

        #region private members
        /// <summary>
        /// These are protected backing fields, even though the region is named private members.
        /// </summary>
        protected EventState m_state;
        protected PathEventCause m_cause;
        protected CallID m_callID;
        protected Features m_featuresAllowed;
        protected EmailDevice m_emailDevice;

        #endregion private members

        public PathEvent()
        {
            // The class is set to ACDPathEvent, unlike the call and feature classes.
            this.EventClass = jaltaRen.CallControl.Events.EventClass.ACDPathEvent;
        }
    }


    /// <summary>
    /// Raised to request a path for an email. It can be built empty or from a queue event.
    /// </summary>
    public class PathRequestEvent : PathEvent
    {
        #region Constructor
        /// <summary>
        /// Constructor to construct the PathRequestEvent.
        /// </summary>
        public PathRequestEvent()
        {
            // Cause is always Request, whichever constructor is used.
            this.EventType = jaltaRen.CallControl.Events.EventType.PathRequestEvent;
            Cause = PathEventCause.Request;
        }

        /// <summary>
        /// Constructor to construct the PathRequestEvent.
        /// </summary>
        public PathRequestEvent(InQueueEvent inQueueEvent)
        {
            // Throws when inQueueEvent is null, because Item is read from it.
            this.EventType = jaltaRen.CallControl.Events.EventType.PathRequestEvent;
            // The class is copied from the queue item only when there is one. Otherwise
            // ACDPathEvent from the base constructor stays.
            if(inQueueEvent.Item != null)
            {
                this.EventClass = inQueueEvent.Item.EventClass;
            }
            // No devices or call id are copied from the queue event, so they stay null.
            Cause = PathEventCause.Request;
        }
        #endregion
        #region Data members
        /// <summary>
        ///  The "BaseDevice" that represents the ACD caller
        /// </summary>
        protected BaseDevice m_acdCallerDevice;

        /// <summary>
        ///  The "BaseDevice" that represents the ACD forwarding device
        /// </summary>
        protected BaseDevice m_acdForwardingDevice;
        #endregion
        #region Properties

        /// <summary>
        /// This is the device of the caller waiting for the ACD.
        /// </summary>
        public BaseDevice AcdCallerDevice
        {
            get { return m_acdCallerDevice; }
            set { m_acdCallerDevice = value; }
        }

        /// <summary>
        /// This is the device that forwarded the path.
        /// </summary>
        public BaseDevice AcdForwardingDevice
        {
            get { return m_acdForwardingDevice; }
            set { m_acdForwardingDevice = value; }
        }

        /// <summary>
        /// Defaults to DateTime.MinValue when it is not set.
        /// </summary>
        public DateTime OriginalOfferedTime { get; set; }
        #endregion
    }
}
