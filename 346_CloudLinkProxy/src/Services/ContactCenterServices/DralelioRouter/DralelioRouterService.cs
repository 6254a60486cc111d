/*
 * Wraps the Dralelio router's REST API on the enterprise host: a status probe, a capacity check
 * against the configured maximum of queued Mcc interactions, and calls that create, update and end
 * routed interactions and switch an alarm monitor. The constructor builds the base URI and reads
 * the capacity limit, and every method depends on both. All calls go through the inherited Http
 * helper. The two query methods turn failures into a boolean, while the routing methods throw when
 * the reply is not 200 OK.
 */
using JalreNo;
using CloudLinkProxy.Models;
using CloudLinkProxy.Services.Common;
using Newtonsoft.Json.Linq;
using Ninject;
using jaltaRen.Framework.Common.Logging;
using RestSharp;
using System;
using System.Net;
using System.Threading.Tasks;

namespace CloudLinkProxy.Services.ContactCenterServices.DralelioRouter
{
    public class DralelioRouterService : ServiceBase, IDralelioRouterService
    {
        /// <summary>
        /// Path segments appended to the base URI; routing is also the root for the per-interaction
        /// and alarm subpaths.
        /// </summary>
        private const string mRouting = "routing";
        private const string mStatus = "status";
        private const string mConversation = "conversation";

        /// <summary>
        /// Read once at construction; IsAtCapacity reports capacity when the router's queued count
        /// reaches or exceeds this value.
        /// </summary>
        private readonly int mMaxInteractions;

        public DralelioRouterService(IKernel kernel) : base(kernel)
        {
            var appSettingsSvc = kernel.Get<IApplicationSettingsService>();

            var appSettings = appSettingsSvc.GetSettings();

            mBaseUri = $"http://{appSettings.EnterpriseHostName}:5029/api/v1/";

            mMaxInteractions = appSettings.MaxNumberOfQueuedMccInteractionsToReachCapacity;
        }

        /// <summary>
        /// Determines the status of the Dralelio service and if it's available to take requests.
        /// </summary>
        public async Task<bool> IsReady()
        {
            var uri = $"{mBaseUri}{mStatus}";
            var response = await Http.Request<object>(new HttpRequest { Path = uri, Method = Method.GET });
            // Any non-200 reply counts as not ready before the body is examined.
            if (response.StatusCode != HttpStatusCode.OK)
            {
                return false;
            }

            try
            {
                if (String.IsNullOrEmpty(response.Content))
                {
                    Logger.Log(Level.Warn, "Response is empty. HTTP status code [{0}] was returned from [{1}]", response.StatusCode, uri);
                    return false;
                }

                // Expects a JSON object with an isReady member; a missing value, or one that can't
                // convert to bool, makes the cast throw, and the catch reports not ready.
                var jResult = JObject.Parse(response.Content);
                return (bool)jResult["isReady"];
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, $"Exception occured while trying to see if the Dralelio Router Service is ready: {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// Determines if the Dralelio router has reached its capacity of queued Mcc interactions
        /// </summary>
        /// <returns>boolean indicating if router is at capacity</returns>
        public async Task<bool> IsAtCapacity()
        {
            var uri = $"{mBaseUri}{mConversation}";
            var response = await Http.Request<object>(new HttpRequest { Path = uri, Method = Method.GET });
            // Unlike IsReady, a non-200 reply is reported as at capacity.
            if (response.StatusCode != HttpStatusCode.OK)
            {
                return true;
            }

            try
            {
                // An empty body reports spare capacity, as does the catch below; non-200 and
                // non-integer replies report capacity instead.
                if (String.IsNullOrEmpty(response.Content))
                {
                    Logger.Log(Level.Warn, "Response is empty. HTTP status code [{0}] was returned from [{1}]", response.StatusCode, uri);
                    return false;
                }

                // The body is expected to be a bare integer count of queued interactions, such as
                // 7, not a JSON object.
                var parsedValue = int.TryParse(response.Content, out var numberOfInteractions);
                if (!parsedValue)
                {
                    Logger.Log(Level.Error, $"Response returned from {uri} is not an integer: {response.Content}");
                    return true;
                }

                if (numberOfInteractions >= mMaxInteractions)
                {
                    Logger.Log(Level.Warn, $"Router is at capacity (Number of queued Mcc interactions [{numberOfInteractions}] >= Max configured capacity [{mMaxInteractions}]). New interactions won't be routed... ");
                }

                // Reaching the limit counts: with a limit of 10, a count of 10 returns true and 9
                // returns false.
                return numberOfInteractions >= mMaxInteractions;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, $"Exception occured while trying to see if the Dralelio Router Service is at capacity: {ex.Message}");
                return false;
            }
        }


        public async Task RoutePutRequest(BaseDralelioRouterRequest putRequest)
        {
            // The interaction id becomes the last path segment, .../routing/{id}, and the
            // request's Body is sent unchanged.
            var routingPath = $"{mBaseUri}{mRouting}/{putRequest.InteractionId}";
            var response = await Http.Request<object>(new HttpRequest { Path = routingPath, Method = Method.PUT, PostBody = putRequest.Body });
            if (response.StatusCode != HttpStatusCode.OK)
            {
                // Failures surface as a plain Exception carrying the client's error message, so
                // callers must catch it.
                throw new Exception(response.ErrorMessage);
            }
        }


        public async Task RouteInteraction(RouteInteractionRequest request)
        {
            var routingPath = $"{mBaseUri}{mRouting}";
            // Creates the routing entry by POSTing the request's JSON form to the bare routing
            // path.
            var response = await Http.Request<object>(new HttpRequest { Path = routingPath, Method = Method.POST, PostBody = request.ToJson() });
            if (response.StatusCode != HttpStatusCode.OK)
            {
                throw new Exception(response.ErrorMessage);
            }
        }


        public async Task EndInteraction(Guid interactionId, string reason)
        {
            var endInteractionPath = $"{mBaseUri}{mRouting}/{interactionId}/{reason}";

            var response = await Http.Request<object>(new HttpRequest { Path = endInteractionPath, Method = Method.DELETE });
            // A 404 is accepted as well as 200, so ending an interaction the router no longer
            // holds does not throw.
            if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NotFound)
            {
                throw new Exception(response.ErrorMessage);
            }
        }

        public async Task UpdateAlarmMonitor(bool start)
        {
            // bool.ToString() yields True or False, giving .../routing/alarm/True to start and
            // .../routing/alarm/False to stop.
            var endInteractionPath = $"{mBaseUri}{mRouting}/alarm/{start.ToString()}";

            var response = await Http.Request<object>(new HttpRequest { Path = endInteractionPath, Method = Method.PUT });
            if (response.StatusCode != HttpStatusCode.OK)
            {
                throw new Exception(response.ErrorMessage);
            }
        }
    }
}
