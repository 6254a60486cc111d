/*
 * Path event for the CallRedirected cause that carries one optional device, AcdPathExitDevice,
 * which is null until a caller sets it.
 */
namespace jaltaRen.CallControl.Events
{
    public class PathCallRedirected : PathEvent
    {
        #region Private Instance Variables
        protected BaseDevice m_acdPathExitDevice = null;
        #endregion
        #region Public Properties

        /// <summary>
        /// Any BaseDevice subtype can be stored here, because the property is typed as the base
        /// class.
        /// </summary>
        public BaseDevice AcdPathExitDevice
        {
            get { return m_acdPathExitDevice; }
            set { m_acdPathExitDevice = value; }
        }

        #endregion
        #region Constructors

        public PathCallRedirected() : base()
        {
            EventType = Events.EventType.PathCallRedirected;
            Cause = PathEventCause.CallRedirected;
        }
        #endregion
    }
}
