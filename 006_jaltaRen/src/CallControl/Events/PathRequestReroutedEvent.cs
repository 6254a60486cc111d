/*
 * Path event with the RequestRerouted cause that can carry four devices: a caller device, a
 * forwarding device, a path-unavailable answer point and a path exit device. The constructor sets
 * only EventType and Cause, so each device stays null until it is assigned, and readers should
 * expect any of them to be missing.
 */
namespace jaltaRen.CallControl.Events
{
    public class PathRequestReroutedEvent : PathEvent
    {
        #region Private Instance Variables
        protected BaseDevice m_acdCallerDevice = null ;
		protected BaseDevice m_acdForwardingDevice = null ;
		protected BaseDevice m_pathUnavailableAnswerPointDevice = null;
        protected BaseDevice m_acdPathExitDevice = null;

        #endregion
        #region Public Properties

        public BaseDevice AcdCallerDevice
        {
            get { return m_acdCallerDevice; }
            set { m_acdCallerDevice = value; }
        }

        public BaseDevice AcdForwardingDevice
        {
            get { return m_acdForwardingDevice; }
            set { m_acdForwardingDevice = value; }
        }

        /// <summary>
        /// Stored by reference, like the other three. Nothing checks that the four devices differ
        /// from one another.
        /// </summary>
        public BaseDevice PathUnavailableAnswerPointDevice
        {
            get { return m_pathUnavailableAnswerPointDevice; }
            set { m_pathUnavailableAnswerPointDevice = value; }
        }

        public BaseDevice AcdPathExitDevice
        {
            get { return m_acdPathExitDevice; }
            set { m_acdPathExitDevice = value; }
        }

        #endregion
        #region Constructors
        public PathRequestReroutedEvent() : base()
        {
            EventType = Events.EventType.PathRequestReroutedEvent;
            Cause = PathEventCause.RequestRerouted;
        }

        #endregion
	}
}
