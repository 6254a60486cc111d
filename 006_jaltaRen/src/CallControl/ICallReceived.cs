/*
 * Contract for handling a received call, which arrives as a CallReceivedEvent.
 */
using jaltaRen.CallControl.Events;

namespace jaltaRen.CallControl
{
	public interface ICallReceived
	{
		void CallReceived(CallReceivedEvent eventData);
	}
}
