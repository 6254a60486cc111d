/*
 * Path event with the RadStarted cause that adds an Acd2RadDevice and an integer
 * Acd2QueuePosition. The constructor sets neither of them.
 */
namespace jaltaRen.CallControl.Events
{
    public class PathRADStarted : PathEvent
    {
        protected BaseDevice m_acd2RadDevice;
        protected int m_acd2QueuePosition;

        public BaseDevice Acd2RadDevice
        {
            get
            {
                return m_acd2RadDevice;
            }
            set
            {
                m_acd2RadDevice = value;
            }
        }
        /// <summary>
        /// Any int is accepted without a check, and an event that is never given a position reports
        /// 0.
        /// </summary>
        public int Acd2QueuePosition
        {
            get
            {
                return m_acd2QueuePosition;
            }
            set
            {
                m_acd2QueuePosition = value;
            }
        }
        public PathRADStarted()
            : base()
        {
            EventType = Events.EventType.PathRADStarted;
            Cause = PathEventCause.RadStarted;
        }
    }
}
