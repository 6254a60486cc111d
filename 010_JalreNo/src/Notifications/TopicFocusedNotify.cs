/*
 * Keeps track of subscriptions to one notification topic and counts how many callers use each one,
 * so that repeated requests for the same transport and subject filter share one server
 * subscription. Subscribe and BeginSubscribe pass CreateSubscription to a SubscriptionBuilder as
 * its creation callback. CreateSubscription either reuses a cached subscription, updating its
 * expiry on the server if needed, or asks the service for a new one, and in both cases raises the
 * local count. Unsubscribe collects ids and passes each to RemoveRef, which calls the service only
 * when the count reaches zero or removal is forced. The two dictionaries are the shared state, and
 * ClearKnownSubscriptions empties both of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using JalreNo.Notifications.Generated.Model;

namespace JalreNo.Notifications
{
    /// <summary>
    /// T is the resource type used by Resource&lt;T&gt; and by the observable requests;
    /// AsObservable turns it into text through string concatenation.
    /// </summary>
    public class TopicFocusedNotify<T>
    {
        private readonly NotificationsService _notify;
        private readonly string _topic;

        /// <summary>
        /// Keyed by SubscriptionId and holding the latest Subscription object returned by the
        /// service, whether from a create or an update.
        /// </summary>
        private readonly Dictionary<string, Subscription> _subscriptionMap =
            new Dictionary<string, Subscription>();

        /// <summary>
        /// Keyed like _subscriptionMap. DecrementRef keeps a key even when its count drops to 0,
        /// and RemoveRef removes entries from _subscriptionMap but not from this map.
        /// </summary>
        private readonly Dictionary<string, int> _refCountMap = new Dictionary<string, int>();

        public TopicFocusedNotify( TopicFocusedNotifyRequest topicFocusedNotifyRequest)
        {
            _notify = topicFocusedNotifyRequest.Notify;
            _topic = topicFocusedNotifyRequest.Topic;
            // Starts with empty local state and makes no server call, so subscriptions that
            // already exist on the server are unknown to this instance.
            ClearKnownSubscriptions();
        }

        public IObservable<object> AsChangedObservable(
            ObservableRequest observableRequest
        )
        {
            var publicationObservable = AsObservable(new AsObservableParam
            {
                Subscription = observableRequest.Subscription,
                MatchDelete = false,
                Ressource = observableRequest.Resource
            });

            // Only the publication's Content reaches observers; topic, subject and method are
            // dropped.
            return publicationObservable.Select((publication) => publication.Content);
        }
        
        public IObservable<object> AsDeletedObservable(
            ObservableRequest observableRequest)
        {
            var publicationObservable = AsObservable(new AsObservableParam
            {
                Subscription = observableRequest.Subscription,
                MatchDelete = true,
                Ressource = observableRequest.Resource
            });

            // Emits the last '/'-separated segment of the subject. For example, "a/users/42"
            // yields "42", and a subject with no '/' is returned whole.
            return publicationObservable.Select((publication) =>
            {
                var split = publication.Subject.Split('/');
                return split[split.Length - 1];
            });
        }

        public IList<Subscription> GetSubscriptions()
        {
            // Returns a copied list, so callers can iterate it while the map changes.
            return _subscriptionMap.Values.ToList();
        }

        public void ClearKnownSubscriptions()
        {
            // Forgets local state only; server-side subscriptions are left as they are.
            _subscriptionMap.Clear();
            _refCountMap.Clear();
        }

        public SubscriptionBuilder<T> BeginSubscribe()
        {
            return new SubscriptionBuilder<T>(CreateSubscription);
        }

        public async Task<Subscription> Subscribe(SubscribeParams subscribeParams)
        {
            // Builds a subscription with exactly one resource and sends it through the same
            // builder path as BeginSubscribe, so it reaches CreateSubscription.
            var begin = BeginSubscribe().AppendResource(new Resource<T>
            {
                Type = subscribeParams.Type,
                Target = subscribeParams.Target,
                EscapeTarget = subscribeParams.EscapeTarget
            });

            return await begin.EndSubscribe(new SubscriptionBuilder<T>.EndSubscribeParams
            {
                Transports = subscribeParams.Transports,
                MethodFilter = subscribeParams.MethodFilter,
                ExpiryDateTime = subscribeParams.ExpiryDateTime
            });
        }

        public Task<IList<Subscription>> Unsubscribe(UnsubscribeParams unsubscribeParams)
        {
            var subscriptionIds = new List<string>();
            // When no transport, subscription list or id list is given, every known subscription
            // is removed. Force is set on the caller's params object, so each removal ignores
            // reference counts.
            if (!unsubscribeParams.Transports.HasValue && unsubscribeParams.Subscriptions == null &&
                unsubscribeParams.SubscriptionIds == null)
            {
                unsubscribeParams.Force = true;
                subscriptionIds.AddRange(GetSubscriptionIds());
            }
            else
            {
                // Copies the list so the caller's SubscriptionIds list is not changed by the
                // AddRange below.
                var idList = new List<string>(unsubscribeParams.SubscriptionIds ?? new List<string>());
                if (unsubscribeParams.Subscriptions != null)
                {
                    idList.AddRange(ToSubscriptionIds(unsubscribeParams.Subscriptions));
                }

                // Explicit ids and ids taken from Subscriptions are kept only if they are known
                // locally; unknown ids are dropped silently.
                subscriptionIds.AddRange(idList.Where(_subscriptionMap.ContainsKey));
                if (unsubscribeParams.Transports != null)
                {
                    // Adds every cached subscription on the given transport. An id found both here
                    // and in the explicit list is removed only once, because of the Distinct
                    // below.
                    subscriptionIds.AddRange(GetSubscriptionIdsFor(unsubscribeParams.Transports));
                }
            }

            return Task.Run(() =>
            {
                // On a worker thread, each distinct id goes through RemoveRef and .Result waits
                // for it. A subscription that is still referenced comes back as an empty
                // Subscription with a null id and is filtered out, so the list holds only
                // subscriptions that were actually removed.
                IList<Subscription> subscriptionResults = subscriptionIds.Distinct().Select(async subscriptionId =>
                {
                    var subscription = await RemoveRef(subscriptionId, unsubscribeParams.Force);
                    return subscription;
                })
                    .Select(subscription => subscription.Result)
                    .Where(subscription => subscription.SubscriptionId != null)
                    .ToList();
                return subscriptionResults;
            });
        }

        private async Task<Subscription> RemoveRef(string subscriptionId, bool force)
        {
            // The count is decremented even when force is set. For example, a count of 2 becomes
            // 1, the entry is kept, and an empty Subscription is returned.
            var refCount = DecrementRef(subscriptionId);

            if (force || refCount == 0)
            {
                // The local entry is removed before the server call, so it is gone even if the
                // service call then throws.
                _subscriptionMap.Remove(subscriptionId);
                try
                {
                    return await _notify.Unsubscribe(new NotificationsService.UnsubscriptionParams
                    {
                        SubscriptionId = subscriptionId
                    });
                }
                catch (ApiException e)
                {
                    // A 404 means the server no longer has the subscription. This counts as a
                    // successful removal, and a Subscription carrying the id is returned so
                    // Unsubscribe keeps it in its result.
                    if (e.ErrorCode == 404)
                    {
                        return new Subscription
                        {
                            SubscriptionId = subscriptionId
                        };
                    }

                    throw;
                }
            }

            return new Subscription();
        }

        /// <summary>
        /// The creation callback used by SubscriptionBuilder. Transport must be set, because .Value
        /// on an empty nullable throws InvalidOperationException.
        /// </summary>
        private async Task<Subscription> CreateSubscription(SubscriptionPostRequest subscriptionPostRequest)
        {
            var subscription = GetSubscriptionFor(subscriptionPostRequest.Transport.Value,
                subscriptionPostRequest.SubjectFilter);
            if (subscription != null)
            {
                // The server is contacted only when both expiries are present and differ. If
                // either one is null, the cached subscription is reused unchanged.
                if (subscription.ExpiryDateTime != null && subscriptionPostRequest.ExpiryDateTime != null &&
                    subscription.ExpiryDateTime.Value != subscriptionPostRequest.ExpiryDateTime.Value)
                {
                    try
                    {
                        subscription = await _notify.UpdateSubscription(new Generated.NotificationsService.UpdateSubscriptionRequest
                        {
                            subscriptionId = subscription.SubscriptionId,
                            body = new SubscriptionPutRequest
                            {
                                ExpiryDateTime = subscriptionPostRequest.ExpiryDateTime
                            }
                        });
                    }
                    catch (Exception e)
                    {
                        // The forced RemoveRef drops the cached entry, so the recursive call finds
                        // no match and creates a new subscription on the server.
                        if (e is ApiException ce && ce.ErrorCode == 404)
                        {
                            
                            // server has forgotten about our subscription data. reset our cache and try again.
                            await RemoveRef(subscription.SubscriptionId, true);
                            return await CreateSubscription(subscriptionPostRequest);
                        }
                        
                        throw;
                    }
                }

                // Stores the object returned by the service, which may have been updated, and adds
                // one reference for this caller.
                _subscriptionMap[subscription.SubscriptionId] = subscription;
                IncrementRef(subscription.SubscriptionId);
                return subscription;
            }
            
            try
            {
                // The topic always comes from this instance's _topic, whatever the request
                // carries.
                var createdSubscription = await _notify.Subscribe(new SubscriptionPostRequest
                {
                    Transport = subscriptionPostRequest.Transport,
                    Topic = _topic,
                    SubjectFilter = subscriptionPostRequest.SubjectFilter,
                    MethodFilter = subscriptionPostRequest.MethodFilter,
                    ExpiryDateTime = subscriptionPostRequest.ExpiryDateTime
                });
                // Dictionary.Add throws on a duplicate id, and the catch below wraps that
                // exception just like a service failure.
                _subscriptionMap.Add(createdSubscription.SubscriptionId, createdSubscription);
                IncrementRef(createdSubscription.SubscriptionId);
                    return createdSubscription;
            }
            catch (Exception e)
            {
                // The new message names the transport and subject filter; only the text of the
                // original exception is carried over.
                throw new Exception("Subscription Failed [" + subscriptionPostRequest.Transport + ":" +
                                    subscriptionPostRequest.SubjectFilter + "]. Message: [" + e.Message + "]");
            }
        }

        private int IncrementRef(string subscriptionId)
        {
            // A missing key counts as 0, so the first increment stores 1.
            _refCountMap[subscriptionId] = GetRefCount(subscriptionId) + 1;
            return _refCountMap[subscriptionId];
        }

        private int GetRefCount(string subscriptionId)
        {
            if (!_refCountMap.ContainsKey(subscriptionId))
            {
                return 0;
            }

            return _refCountMap[subscriptionId];
        }

        private int DecrementRef(string subscriptionId)
        {
            // Clamped at 0. Decrementing an unknown id stores 0 and returns 0, which RemoveRef
            // treats as the last reference.
            _refCountMap[subscriptionId] = Math.Max(GetRefCount(subscriptionId) - 1, 0);
            return _refCountMap[subscriptionId];
        }

        private Subscription GetSubscriptionFor(Transports transport,
            string subjectFilter)
        {
            // If more than one cached subscription matches, the first one in dictionary value
            // order wins.
            return GetSubscriptions().Where(subscription =>
                subscription.Transport == transport &&
                subscription.SubjectFilter == subjectFilter
            ).FirstOrDefault();
        }

        private IList<string> GetSubscriptionIdsFor(Transports? transport)
        {
            return ToSubscriptionIds(GetSubscriptions().Where(subscription =>
                subscription.Transport == transport
            ).ToList());
        }

        private IList<string> ToSubscriptionIds(IList<Subscription> subscriptions)
        {
            return subscriptions.Select(subscription => subscription.SubscriptionId).ToList();
        }

        private IList<string> GetSubscriptionIds()
        {
            return ToSubscriptionIds(GetSubscriptions());
        }

        private IObservable<Publication> AsObservable(
            AsObservableParam asObservableParam)
        {
            var subscriptionId = asObservableParam.Subscription?.SubscriptionId;

            // The resource text is inserted as regex pattern text. With Ressource "users", the
            // subject "x/users/42" matches and "x/users/42/more" does not.
            var resourceRegex = new Regex(
                "/" + asObservableParam.Ressource + "/?[^/]+$"
            );

            return _notify.AsMessageObservable().Where((publication) =>
                {
                    // The first filter keeps publications on this topic and splits them by method:
                    // DELETE messages pass only for deleted observables, all others only for
                    // changed observables.
                    return publication.Topic == _topic &&
                           (publication.Method == "DELETE") == asObservableParam.MatchDelete;
                })
                .Where((publication) =>
                {
                    // A subscription id takes precedence over the resource regex. If neither is
                    // given, every publication is rejected.
                    return subscriptionId != null
                        ? publication.subscription.SubscriptionId == subscriptionId
                        : asObservableParam.Ressource != null
                            ? resourceRegex.IsMatch(publication.Subject)
                            : false;
                });
        }

        public class SubscribeParams
        {
            public Transports Transports { get; set; }
            public string MethodFilter { get; set; }
            public T Type { get; set; }
            public string Target { get; set; }
            public bool EscapeTarget { get; set; }
            public DateTime? ExpiryDateTime { get; set; }
        }

        /// <summary>
        /// Setting none of Transports, Subscriptions or SubscriptionIds means remove everything.
        /// Force set to true bypasses reference counts.
        /// </summary>
        public class UnsubscribeParams
        {
            public Transports? Transports { get; set; }
            public IList<Subscription> Subscriptions { get; set; }
            public IList<string> SubscriptionIds { get; set; }
            public bool Force { get; set; }
        }

        /// <summary>
        /// MatchDelete chooses between DELETE publications and all others, and Ressource is used
        /// only when Subscription is null.
        /// </summary>
        public class AsObservableParam
        {
            public Subscription Subscription { get; set; }
            public T Ressource { get; set; }
            public bool MatchDelete { get; set; }
        }

        public class ObservableRequest
        {
            public T Resource { get; set; }
            public Subscription Subscription { get; set; }
        }
    }

    /// <summary>
    /// Constructor input that supplies the service used for all server calls and the topic that
    /// every subscription and filter is bound to.
    /// </summary>
    public class TopicFocusedNotifyRequest
    {
        public NotificationsService Notify { get; set; }
        public string Topic { get; set; }
    }
}
