/*
 * Path event with the InterflowRerouted cause that can hold two devices, InterflowDevice and
 * AcdPathExitDevice. The constructor fills neither, so both start null.
 */
namespace jaltaRen.CallControl.Events
{
	public class PathInterflowRerouted : PathEvent
	{
        #region Private Instance Variables

		protected BaseDevice m_interflowDevice = null;
        protected BaseDevice m_acdPathExitDevice = null;

        #endregion
        #region Public Properties

		/// <summary>
		/// Both device setters store the object they are given, so the event shares it with the
		/// caller rather than owning a copy.
		/// </summary>
		public BaseDevice InterflowDevice
		{
			get { return m_interflowDevice; }
			set { m_interflowDevice = value; }
		}

        public BaseDevice AcdPathExitDevice
        {
            get { return m_acdPathExitDevice; }
            set { m_acdPathExitDevice = value; }
        }

        #endregion
        #region Constructors
        public PathInterflowRerouted() : base()
		{
			EventType = Events.EventType.PathInterflowRerouted;
            Cause = PathEventCause.InterflowRerouted;
        }

        #endregion
    }
}
