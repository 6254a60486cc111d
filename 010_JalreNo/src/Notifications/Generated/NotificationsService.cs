using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RestSharp;
using JalreNo.Notifications.Generated.Model;

namespace JalreNo.Notifications.Generated
{
    /// <summary>
    /// The notifications API's client, written from its callers (NotificationsService,
    /// TopicFocusedNotify): subscriptions and the websocket connection that delivers them, each
    /// call through the service requester in the form of the generated admin service (required ids
    /// checked, the caller's headers and query merged, an HTTP error or no answer thrown as
    /// ApiException).
    /// </summary>
    public class NotificationsService
    {
        protected readonly ServiceRequester serviceRequester;

        public NotificationsService(CloudLinkParams param)
        {
            serviceRequester = new ServiceRequester("notifications", param);
        }

        public async Task<HttpResponse<Subscription>> CreateSubscription(CreateSubscriptionRequest request, HttpRequest options = null)
        {
            return await Send<Subscription>("CreateSubscription", Method.POST, "/subscriptions", null, request.body, options);
        }

        public async Task<HttpResponse<Subscription>> GetSubscription(GetSubscriptionRequest request, HttpRequest options = null)
        {
            Required(request.subscriptionId, "subscriptionId", "GetSubscription");
            return await Send<Subscription>("GetSubscription", Method.GET, "/subscriptions/" + Utils.ParameterToString(request.subscriptionId), null, null, options);
        }

        public async Task<HttpResponse<Subscription>> UpdateSubscription(UpdateSubscriptionRequest request, HttpRequest options = null)
        {
            Required(request.subscriptionId, "subscriptionId", "UpdateSubscription");
            return await Send<Subscription>("UpdateSubscription", Method.PUT, "/subscriptions/" + Utils.ParameterToString(request.subscriptionId), null, request.body, options);
        }

        public async Task<HttpResponse<object>> DeleteSubscription(DeleteSubscriptionRequest request, HttpRequest options = null)
        {
            Required(request.subscriptionId, "subscriptionId", "DeleteSubscription");
            return await Send<object>("DeleteSubscription", Method.DELETE, "/subscriptions/" + Utils.ParameterToString(request.subscriptionId), null, null, options);
        }

        public async Task<HttpResponse<SubscriptionCollection>> GetSubscriptions(GetSubscriptionsRequest request, HttpRequest options = null)
        {
            return await Send<SubscriptionCollection>("GetSubscriptions", Method.GET, "/subscriptions", PageQuery(request.skip, request.skipToken, request.top, request.filter), null, options);
        }

        public async Task<HttpResponse<Connection>> CreateConnection(CreateConnectionRequest request, HttpRequest options = null)
        {
            return await Send<Connection>("CreateConnection", Method.POST, "/connections", null, request.body, options);
        }

        public async Task<HttpResponse<StatusGetResponse>> GetStatus(HttpRequest options = null)
        {
            return await Send<StatusGetResponse>("GetStatus", Method.GET, "/status", null, null, options);
        }

        public async Task<HttpResponse<PublicationPostResponse>> CreatePublication(CreatePublicationRequest request, HttpRequest options = null)
        {
            return await Send<PublicationPostResponse>("CreatePublication", Method.POST, "/publications", null, request.body, options);
        }

        private static void Required(object value, string name, string operation)
        {
            if (value == null) throw new ApiException(400, "Missing required parameter '" + name + "' when calling " + operation);
        }

        private static Dictionary<string, string> PageQuery(int? skip, string skipToken, int? top, string filter)
        {
            var queryParams = new Dictionary<string, string>();
            if (skip != null) queryParams.Add("$skip", Utils.ParameterToString(skip));
            if (top != null) queryParams.Add("$top", Utils.ParameterToString(top));
            if (skipToken != null) queryParams.Add("$skipToken", Utils.ParameterToString(skipToken));
            if (filter != null) queryParams.Add("$filter", Utils.ParameterToString(filter));
            return queryParams;
        }

        private async Task<HttpResponse<T>> Send<T>(string operation, Method method, string path, Dictionary<string, string> queryParams, object body, HttpRequest options)
        {
            queryParams = queryParams ?? new Dictionary<string, string>();
            var headerParams = new Dictionary<string, string>();
            if (options != null)
            {
                if (options.HeaderParams != null) headerParams = headerParams.Concat(options.HeaderParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
                if (options.QueryParams != null) queryParams = queryParams.Concat(options.QueryParams).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
            }

            var response = await serviceRequester.Request<T>(new HttpRequest
            {
                Path = path,
                Method = method,
                HeaderParams = headerParams,
                QueryParams = queryParams,
                PostBody = body == null ? null : Utils.Serialize(body),
                TimeoutMilliseconds = options == null ? 0 : options.TimeoutMilliseconds
            });

            if (((int)response.StatusCode) >= 400)
                throw new ApiException((int)response.StatusCode, "Error calling " + operation + ": " + response.Content, response.Content);
            if (((int)response.StatusCode) == 0)
                throw new ApiException((int)response.StatusCode, "Error calling " + operation + ": " + response.ErrorMessage, response.ErrorMessage);
            return response;
        }

        public class CreateSubscriptionRequest
        {
            public SubscriptionPostRequest body { get; set; }
        }

        public class GetSubscriptionRequest
        {
            public string subscriptionId { get; set; }
        }

        public class UpdateSubscriptionRequest
        {
            public string subscriptionId { get; set; }
            public SubscriptionPutRequest body { get; set; }
        }

        public class DeleteSubscriptionRequest
        {
            public string subscriptionId { get; set; }
        }

        public class GetSubscriptionsRequest
        {
            public int? skip { get; set; }
            public string skipToken { get; set; }
            public int? top { get; set; }
            public string filter { get; set; }
        }

        public class CreatePublicationRequest
        {
            public object body { get; set; }
        }

        public class CreateConnectionRequest
        {
            public ConnectionPostRequest body { get; set; }
        }
    }
}
