using JalreNo;
using JalreNo.Notifications.Generated.Model;
using CloudLinkProxy.Services.CloudlinkServices.Config;
using CloudLinkProxy.Services.Common;
using Ninject;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NotificationsService = JalreNo.Notifications.NotificationsService;
using Publication = JalreNo.Notifications.Publication;

namespace CloudLinkProxy.Services.CloudlinkServices.Notify
{
    /// <summary>
    /// Wraps the notifications client for the proxy: the connection and the subscriptions go through
    /// the process-wide service that NotificationsUtility holds, status and publications through the
    /// REST client.
    /// </summary>
    public class CloudlinkNotificationsWrapper : ICloudlinkNotificationsWrapper
    {
        private readonly IKernel mKernel;
        private readonly JalreNo.Notifications.Generated.NotificationsService mNotificationsApi;

        public CloudlinkNotificationsWrapper(IKernel kernel)
        {
            mKernel = kernel;
            mNotificationsApi = new JalreNo.Notifications.Generated.NotificationsService(kernel.Get<ICloudlinkConfigurationService>().GetCloudLinkParams());
        }

        public bool IsConfigured() => NotificationsUtility.IsConfigured();

        public bool IsConnected() => NotificationsUtility.IsConnected();

        public bool IsConnecting() => NotificationsUtility.IsConnecting();

        public void ConfigureNotify()
        {
            NotificationsUtility.ConfigureNotifications(mKernel.Get<ICloudlinkConfigurationService>().GetCloudLinkParams(),
                mKernel.Get<ISubscriptionService>(), mKernel.Get<ITokenService>().CloudlinkClientToken?.Claims.PrincipalId);
        }

        public async Task<IEnumerable<Subscription>> GetUserSubscriptions()
        {
            return await NotificationsUtility.NotificationsService.GetUserSubscriptions();
        }

        public async Task<Subscription> CreateSubscription(string topic, string filter, string method)
        {
            return await NotificationsUtility.NotificationsService.Subscribe(new SubscriptionPostRequest
            {
                Transport = Transports.WebsocketEnum,
                Topic = topic,
                SubjectFilter = filter,
                MethodFilter = method
            });
        }

        public async Task<Subscription> DeleteSubscription(string aSubscriptionId)
        {
            return await NotificationsUtility.NotificationsService.Unsubscribe(new NotificationsService.UnsubscriptionParams { SubscriptionId = aSubscriptionId });
        }

        public IObservable<Publication> NotificationsObservable() => NotificationsUtility.NotificationsService.AsMessageObservable();

        public IObservable<NotificationsService.DiagnosticEvent> DiagnosticsObservable() => NotificationsUtility.NotificationsService.AsDiagnosticsObservable();

        public async Task<HttpResponse<StatusGetResponse>> GetStatus()
        {
            return await mNotificationsApi.GetStatus();
        }

        public async Task<HttpResponse<PublicationPostResponse>> CreatePublication(string accountId, string content, string method, string principalId, string subject, string subscriptionFilter, string topic)
        {
            return await mNotificationsApi.CreatePublication(new JalreNo.Notifications.Generated.NotificationsService.CreatePublicationRequest
            {
                body = new { accountId, content, method, principalId, subject, subscriptionFilter, topic }
            });
        }
    }
}
