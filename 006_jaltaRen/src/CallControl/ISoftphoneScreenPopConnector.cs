/*
 * Contract for a screen-pop handler. Six call-event methods take the extension and agent Guids
 * plus the event data, and CallReceived also takes a queue Guid. ToasterDisplaying instead takes a
 * received-call event and a Point.
 */
using System;
using System.Drawing;
using jaltaRen.CallControl.Events;

namespace jaltaRen.CallControl
{
	public interface ISoftphoneScreenPopConnector
	{
		void CallReceived(Guid extn, Guid agent, Guid queue, CallReceivedEvent eventData);

		void CallEstablished(Guid extn, Guid agent, CallEstablishedEvent eventData);

		void CallCleared(Guid extn, Guid agent, CallClearedEvent eventData);

		void CallTransferred(Guid extn, Guid agent, CallTransferredEvent eventData);

		void CallOriginated(Guid extn, Guid agent, CallOriginatedEvent eventData);

		void CallDelivered(Guid extn, Guid agent, CallDeliveredEvent eventData);

		void ToasterDisplaying(CallReceivedEvent eventData, Point coord);
	}
}
