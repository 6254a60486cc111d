/*
 * Marks a path event as an abandoned call by setting EventType and Cause after PathEvent's
 * constructor runs.
 */
namespace jaltaRen.CallControl.Events
{
	public class PathCallAbandoned : PathEvent
	{
		#region Constructors
		public PathCallAbandoned() : base()
		{
			EventType = Events.EventType.PathCallAbandoned;
            Cause = PathEventCause.CallAbandoned;
        }
		#endregion
    }
}
