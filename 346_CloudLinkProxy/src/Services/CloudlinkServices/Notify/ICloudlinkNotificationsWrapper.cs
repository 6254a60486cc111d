/*
 * Declares lower-level notification calls working with library types: connection state checks and
 * ConfigureNotify, subscription create, delete and listing with Subscription models, the
 * publication and diagnostic streams, and HttpResponse calls for status and publishing.
 * CreatePublication takes every publication field, including account and principal ids, as
 * separate strings.
 */
using JalreNo;
using JalreNo.Notifications.Generated.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Publication = JalreNo.Notifications.Publication;

namespace CloudLinkProxy.Services.CloudlinkServices.Notify
{
    public interface ICloudlinkNotificationsWrapper
    {
        bool IsConfigured();
        bool IsConnected();
        bool IsConnecting();
        void ConfigureNotify();

        Task<IEnumerable<Subscription>> GetUserSubscriptions();
        Task<Subscription> CreateSubscription(string topic, string filter, string method);
        /// <summary>
        /// DeleteSubscription returns the Subscription here, while the service version returns a
        /// bare Task.
        /// </summary>
        Task<Subscription> DeleteSubscription(string aSubscriptionId);

        IObservable<Publication> NotificationsObservable();
        IObservable<JalreNo.Notifications.NotificationsService.DiagnosticEvent> DiagnosticsObservable();

        Task<HttpResponse<StatusGetResponse>> GetStatus();
        Task<HttpResponse<PublicationPostResponse>> CreatePublication(string accountId, string content, string method, string principalId, string subject, string subscriptionFilter, string topic);
    }
}
