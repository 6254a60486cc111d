/*
 * Path event with the CallDelivered cause that can carry an agent-group device and an agent
 * device. Both are null until they are set through their properties.
 */
namespace jaltaRen.CallControl.Events
{
	public class PathCallDelivered : PathEvent
	{
        #region Private Instance Variables

		protected BaseDevice m_acdAgentGroupDevice = null;
        protected BaseDevice m_acdAgentDevice = null;

        #endregion
        #region Public Properties

		public BaseDevice AcdAgentGroupDevice
		{
			get { return m_acdAgentGroupDevice; }
			set { m_acdAgentGroupDevice= value; }
		}

        public BaseDevice AcdAgentDevice
        {
            get { return m_acdAgentDevice; }
            set { m_acdAgentDevice = value; }
        }

        #endregion
        #region Constructors
        public PathCallDelivered(): base()
		{
			EventType = Events.EventType.PathCallDelivered;
            Cause = PathEventCause.CallDelivered;
        }

        /// <summary>
        /// Only the out-queue item's EventClass is taken over. Its Cause and DestinationPoint are
        /// not copied, and both devices stay null.
        /// </summary>
        public PathCallDelivered(OutQueueEvent outQueueEvent)
        {
            EventType = Events.EventType.PathCallDelivered;
            EventClass = outQueueEvent.Item.EventClass ;
            Cause = PathEventCause.CallDelivered;
        }

        #endregion

    }
}
