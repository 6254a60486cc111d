/*
 * Path event with the RequestDisconnected cause that carries a caller device and a forwarding
 * device. Both start null and are filled only through their setters.
 */
namespace jaltaRen.CallControl.Events
{
    public class PathRequestDisconnectedEvent : PathEvent
    {
        protected BaseDevice m_acdCallerDevice = null;
        protected BaseDevice m_acdForwardingDevice = null;

        public BaseDevice AcdCallerDevice
        {
            get { return m_acdCallerDevice; }
            set { m_acdCallerDevice = value; }
        }

        /// <summary>
        /// Like the caller device, this holds the object it is given, not a copy.
        /// </summary>
        public BaseDevice AcdForwardingDevice
        {
            get { return m_acdForwardingDevice; }
            set { m_acdForwardingDevice = value; }
        }

        public PathRequestDisconnectedEvent()
            : base()
        {
            EventType = Events.EventType.PathRequestDisconnectedEvent;
            Cause = PathEventCause.RequestDisconnected;
        }
    }
}
