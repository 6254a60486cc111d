/*
 * Path event with the RequeueRequestRerouted cause. It holds the same four optional devices as
 * PathRequestReroutedEvent (caller, forwarding, path-unavailable answer point and path exit), and
 * all of them are null until set.
 */
namespace jaltaRen.CallControl.Events
{
	public class PathRequeueRequestRerouted : PathEvent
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
        /// <summary>
        /// Only EventType and Cause are set here. The device fields rely on their null
        /// initializers, so consumers must handle each one being absent.
        /// </summary>
        public PathRequeueRequestRerouted() : base()
		{
			EventType = Events.EventType.PathRequeueRequestRerouted;
            Cause = PathEventCause.RequeueRequestRerouted;
        }

        #endregion
    }
}
