/*
 * Sets EventType and Cause to the queued-failed values after PathEvent's constructor runs, and can
 * carry an agent-group device that starts null.
 */
namespace jaltaRen.CallControl.Events
{
    public class PathCallQueuedFailed : PathEvent
    {
        #region Private Instance Variables
        protected BaseDevice m_acdAgentGroupDevice = null;
        #endregion
        #region Public Properties

        /// <summary>
        /// Stores the given device object itself, so later changes to that device show through this
        /// property.
        /// </summary>
        public BaseDevice AcdAgentGroupDevice
        {
            get { return m_acdAgentGroupDevice; }
            set { m_acdAgentGroupDevice = value; }
        }

        #endregion
        #region Constructors
        public PathCallQueuedFailed()
            : base()
        {
            EventType = Events.EventType.PathCallQueuedFailed;
            Cause = PathEventCause.CallQueuedFailed;
        }
        #endregion
    }
}
