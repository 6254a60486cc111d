/*
 * The constructor sets EventType and Cause to CallQueued. The one extra value,
 * AcdAgentGroupDevice, stays null until it is assigned.
 */
namespace jaltaRen.CallControl.Events
{
    public class PathCallQueued : PathEvent
    {
        #region Private Instance Variables
        protected BaseDevice m_acdAgentGroupDevice = null;
        #endregion
        #region Public Properties

        /// <summary>
        /// The setter keeps the device object it is given, not a copy.
        /// </summary>
        public BaseDevice AcdAgentGroupDevice
        {
            get { return m_acdAgentGroupDevice; }
            set { m_acdAgentGroupDevice = value; }
        }

        #endregion
        #region Constructors
        public PathCallQueued()
            : base()
        {
            EventType = Events.EventType.PathCallQueued;
            Cause = PathEventCause.CallQueued;
        }
        #endregion
    }
}
