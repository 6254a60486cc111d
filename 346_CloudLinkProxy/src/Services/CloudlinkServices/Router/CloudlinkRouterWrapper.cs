/*
 * Talks to the router's skill-group interaction endpoints through the ServiceRequester held by the
 * base class. The constructor builds that requester from the CloudLink parameters, with the router
 * version laid over them. Listing pages through interactions that have not ended and keeps only
 * well-formed ones, while posting creates an interaction. Ending an interaction and changing its
 * priority both go through one PUT helper and differ only in the action and priority they send.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using JalreNo;
using CloudLinkProxy.Models;
using CloudLinkProxy.Services.CloudlinkServices.Config;
using CloudLinkProxy.Services.Common;
using Newtonsoft.Json.Linq;
using Ninject;
using jaltaRen.Framework.Common.Logging;
using RestSharp;

namespace CloudLinkProxy.Services.CloudlinkServices.Router
{
    public class CloudlinkRouterWrapper : ServiceBase, ICloudlinkRouterWrapper
    {
        /// <summary>
        /// The second placeholder takes an interaction id, an empty string for the collection path,
        /// or a query string. For example, skill group sg1 and interaction i9 give
        /// /skillgroups/sg1/interactions/i9.
        /// </summary>
        private const string mRoute = "/skillgroups/{0}/interactions/{1}";

        public CloudlinkRouterWrapper(IKernel kernel) : base(kernel)
        {
            // A failure here is logged and rethrown, so the object is never built with
            // ServiceRequester unset.
            try
            {
                mServiceName = "CloudlinkRouter";
                var settings = kernel.Get<IApplicationSettingsService>().GetSettings();
                var cloudlinkConfigurationService = kernel.Get<ICloudlinkConfigurationService>();

                CloudLinkParams credentials = cloudlinkConfigurationService.GetCloudLinkParams();
                // The router version setting replaces the version on the returned parameters
                // before they reach the requester.
                credentials.version = settings.CloudlinkRouterVersion;

                this.ServiceRequester = new ServiceRequester(settings.CloudlinkRouterServiceName, credentials);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.ERROR, "An error occurred in CloudlinkRouterWrapper CTOR");
                Logger.Log(this, e);
                throw;
            }
        }

        public async Task<List<CloudlinkInteractionModel>> GetConversations(string aSkillgroupId)
        {
            var interactions = new List<CloudlinkInteractionModel>();

            // Produces /skillgroups/{id}/interactions/?$filter=state ne 'Ended', so ended
            // interactions are never requested.
            string requestRoute = String.Format(mRoute, aSkillgroupId, "?$filter=state ne 'Ended'");
            // The callback catches its own failures and logs them, so they do not propagate out of
            // PageGetRequest and the interactions collected so far are still returned.
            await PageGetRequest(requestRoute, string.Empty, (obj) =>
            {
                try
                {
                    // Objects whose interactionId is not a GUID, or that fail model creation, are
                    // dropped without a log. A missing interactionId throws and is caught below.
                    if (Guid.TryParse(obj["interactionId"].ToString(), out _)
                        && obj.TryCreateCloudlinkInteractionModel(out var model))
                    {
                        interactions.Add(model);
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.ERROR, "An error occurred retrieving router interactions from {0}", aSkillgroupId);
                    Logger.Log(this, e);
                }
            });

            return interactions;
        }
        public async Task<HttpResponse<object>> RemoveInteractionFromRouter(string skillgroupId, string interactionId)
        {
            // Ending is a PUT with action End, with priority sent as Normal.
            var router = await this.UpdateConversationInRouter(skillgroupId, interactionId, "End", "Normal");

            return router;
        }

        public async Task<HttpResponse<object>> UpdateConversationPriority(string skillgroupId, string interactionId, string priority)
        {
            // Sends action Normal together with the caller's priority through the same PUT helper.
            var router = await this.UpdateConversationInRouter(skillgroupId, interactionId, "Normal", priority);

            return router;
        }

        public async Task<HttpResponse<object>> PostConversationToRouter(string skillgroupId, string interactionId, string channelType, string priority)
        {
            try
            {
                var body = new JObject();
                body["interactionId"] = interactionId;
                body["channelType"] = channelType;
                body["priority"] = priority;
                // Local time, not UTC, is what the router receives.
                body["timeOfferedToSystem"] = DateTime.Now;
                // Skills is sent as an empty array here and in every update.
                body["skills"] = new JArray();

                var router = await ServiceRequester.Request<object>(new HttpRequest
                {
                    Path = String.Format(mRoute, skillgroupId, string.Empty),
                    Method = Method.POST,
                    TimeoutMilliseconds = 0,
                    PostBody = body.ToString()
                });

                return router;
            }
            catch (Exception e)
            {
                // Only the message is logged before rethrowing; the full exception is left to the
                // caller.
                Logger.Log(this, Level.ERROR, "An error occurred while attempting to create interaction {0} in Router: {1}", interactionId, e.Message);
                throw;
            }
        }

        /// <summary>
        /// Shared by ending and reprioritising. It has no catch, so failures from ServiceRequester
        /// reach the caller unlogged.
        /// </summary>
        private async Task<HttpResponse<object>> UpdateConversationInRouter(string skillgroupId, string interactionId, string action, string priority)
        {
            var body = new JObject();
            body["action"] = action;
            body["priority"] = priority;
            body["skills"] = new JArray();

            var router = await ServiceRequester.Request<object>(new HttpRequest
            {
                Path = String.Format(mRoute, skillgroupId, interactionId),
                PostBody = body.ToString(),
                Method = Method.PUT,
                TimeoutMilliseconds = 0
            });

            return router;
        }
    }
}
