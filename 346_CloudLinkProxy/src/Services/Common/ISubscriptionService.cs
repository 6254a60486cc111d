/*
 * Stores ProxySubscription records that can be looked up by subscription id or by topic, filter
 * and method together, with an upsert and single or bulk delete.
 */
using CloudLinkProxy.Models;
using System.Collections.Generic;

namespace CloudLinkProxy.Services.Common
{
    public interface ISubscriptionService
    {
        IEnumerable<ProxySubscription> GetSubscriptions();
        
        ProxySubscription GetSubscription(string aSubscriptionId);
        
        ProxySubscription GetSubscription(string topic, string filter, string method);
        
        void InsertUpdateSubscription(ProxySubscription aSubscription);
        
        void DeleteSubscriptions();
        
        void DeleteSubscription(string aSubscriptionId);        
    }
}
