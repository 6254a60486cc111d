/*
 * Path event with the CallQueuedOverflowed cause. Its only addition is an agent-group device,
 * which the constructor leaves null.
 */
namespace jaltaRen.CallControl.Events
{
    public class PathCallQueuedOverflowed : PathEvent
    {
        #region Private Instance Variables

        protected BaseDevice m_acdAgentGroupDevice = null;

        #endregion
        #region Public Properties

        /// <summary>
        /// The event shares the device object with whoever set it; no copy is made here.
        /// </summary>
        public BaseDevice AcdAgentGroupDevice
        {
            get { return m_acdAgentGroupDevice; }
            set { m_acdAgentGroupDevice = value; }
        }

        #endregion
        #region Constructors
        public PathCallQueuedOverflowed()
            : base()
        {
            EventType = Events.EventType.PathCallQueuedOverflowed;
            Cause = PathEventCause.CallQueuedOverflowed;
        }
        #endregion
    }
}
