/*
 * Contract for a subscription whose subscriber count callers raise, lower and read.
 */
namespace jaltaRen.Realtime
{
	public interface IMonitorSubscription
	{
		int GetNumberOfSubscribers();
		void AddSubscriber();
		void RemoveSubscriber();
	}
}
