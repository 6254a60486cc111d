/*
 * Sets only EventType. No Cause is assigned, so Cause keeps whatever PathEvent's constructor
 * leaves.
 */
namespace jaltaRen.CallControl.Events
{
    public class PathInterflowDisconnected : PathEvent
    {
        #region Constructors

        public PathInterflowDisconnected()
            : base()
        {
            EventType = Events.EventType.PathInterflowDisconnected;
        }
        #endregion
    }
}
