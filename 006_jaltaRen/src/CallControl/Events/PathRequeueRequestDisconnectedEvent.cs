/*
 * Path event with the RequeueRequestDisconnected cause. Its only extra data is AcdCallerDevice,
 * which the constructor leaves null.
 */
namespace jaltaRen.CallControl.Events
{
    public class PathRequeueRequestDisconnectedEvent : PathEvent
    {
        #region Private Instance Variables
        protected BaseDevice m_acdCallerDevice = null;
        #endregion
        #region Public Properties

        /// <summary>
        /// The getter returns null for any event whose creator never set a caller device.
        /// </summary>
        public BaseDevice AcdCallerDevice
        {
            get { return m_acdCallerDevice; }
            set { m_acdCallerDevice = value; }
        }

        #endregion
        #region Constructors
        public PathRequeueRequestDisconnectedEvent()
            : base()
        {
            EventType = Events.EventType.PathRequeueRequestDisconnectedEvent;
            Cause = PathEventCause.RequeueRequestDisconnected;
        }
        #endregion
    }
}
