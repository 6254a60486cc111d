/*
 * Path event with the RequeueRequest cause that can carry a caller device and an agent device,
 * both starting null.
 */
namespace jaltaRen.CallControl.Events
{
    public class PathRequeueRequestEvent : PathEvent
    {
        #region Private Instance Variables
		protected BaseDevice m_acdCallerDevice = null;
        protected BaseDevice m_acdAgentDevice = null;
        #endregion
        #region Public Properties

        public BaseDevice AcdCallerDevice
		{
			get { return m_acdCallerDevice; }
			set { m_acdCallerDevice = value; }
		}

        /// <summary>
        /// This property's name differs from its field: AcdAgentCallerDevice reads and writes
        /// m_acdAgentDevice, not m_acdCallerDevice.
        /// </summary>
        public BaseDevice AcdAgentCallerDevice 
        {
            get { return m_acdAgentDevice; }
            set { m_acdAgentDevice = value; } 
        }

        #endregion
        #region Constructors
        public PathRequeueRequestEvent() : base()
		{
			EventType = Events.EventType.PathRequeueRequestEvent;
            Cause = PathEventCause.RequeueRequest;
        }

        #endregion
    }
}
