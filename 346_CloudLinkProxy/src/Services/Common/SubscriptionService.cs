/*
 * Keeps proxy subscriptions in memory, in a concurrent dictionary keyed by the inner
 * subscription's SubscriptionId. Inserting an existing id replaces the stored entry, and deleting
 * an id that is absent does nothing.
 */
using System.Collections.Concurrent;
using System.Linq;
using CloudLinkProxy.Models;

namespace CloudLinkProxy.Services.Common
{
	public class SubscriptionService : ISubscriptionService
	{
		private readonly ConcurrentDictionary<string, ProxySubscription> mSubscriptions;

		public SubscriptionService()
		{
			mSubscriptions = new ConcurrentDictionary<string, ProxySubscription>();
		}

		public System.Collections.Generic.IEnumerable<ProxySubscription> GetSubscriptions()
		{
			// Returns a new list, so later inserts or deletes do not change what the caller holds.
			return mSubscriptions.Values.ToList();
		}

		public CloudLinkProxy.Models.ProxySubscription GetSubscription(string aSubscriptionId)
		{
			if (mSubscriptions.TryGetValue(aSubscriptionId, out ProxySubscription subscription) == false)
			{
				return null;
			}
			
			return subscription;
		}

		/// <summary>
		/// Finds a stored subscription whose topic, subject filter and method filter all equal the
		/// arguments, and returns null when none does. With several matches, the one returned
		/// follows the dictionary's enumeration order.
		/// </summary>
		public CloudLinkProxy.Models.ProxySubscription GetSubscription(string topic, string filter, string method) {
			if (mSubscriptions.Values.Any(kvp => kvp.Subscription.Topic == topic && kvp.Subscription.SubjectFilter == filter && kvp.Subscription.MethodFilter == method) == false)
			{
				return null;
			}
			
			return mSubscriptions.Values.FirstOrDefault(kvp => kvp.Subscription.Topic == topic && kvp.Subscription.SubjectFilter == filter && kvp.Subscription.MethodFilter == method);
		}
		
		public void InsertUpdateSubscription(ProxySubscription aSubscription)
		{
			mSubscriptions.AddOrUpdate(aSubscription.Subscription.SubscriptionId, aSubscription, (k, v) => aSubscription);
		}

		public void DeleteSubscriptions()
		{
			mSubscriptions.Clear();
		}
		
		public void DeleteSubscription(string aSubscriptionId)
		{
			if (mSubscriptions.ContainsKey(aSubscriptionId))
			{
				mSubscriptions.TryRemove(aSubscriptionId, out ProxySubscription _);
			}
		}
	}
}
