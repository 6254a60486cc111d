/*
 * The constructor sets the matching EventType and the ACDCallbackRequested cause.
 */
namespace jaltaRen.CallControl.Events
{
	public class PathCallBackRequested : PathEvent
	{
		public PathCallBackRequested() : base()
		{
			EventType = Events.EventType.PathCallBackRequested;
            Cause = PathEventCause.ACDCallbackRequested;
		}
	}
}
