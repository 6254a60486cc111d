/*
 * Builds a routing request for a chat interaction. It copies fields from the interaction model,
 * then gathers variable data from the interaction's cached tags and, for some tags, from the chat
 * service. Tag values that are JSON objects are flattened into a dictionary keyed by each property
 * name, trimmed, lowercased and wrapped in double angle brackets. A few of those keys also fill
 * dedicated request fields, and cached customer messages are attached when they exist.
 */
using CloudLinkProxy.Infrastructure;
using CloudLinkProxy.Models;
using CloudLinkProxy.Services.ContactCenterServices.DralelioRouter;
using CloudLinkProxy.Services.CloudlinkServices.Chat;
using Newtonsoft.Json.Linq;
using Ninject;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CloudLinkProxy.Services.ProxyServices
{
    public abstract class RouterDistributionServiceBase
    {
        #region Protected Members

        internal enum Log
        {
            RouterReady,
            RouterCapacity,
            InteractionDistribution,
            TranscriptDistribution
        }

        internal readonly IChatService mChatService = null;
        internal readonly IDralelioRouterService mDralelioRouterService = null;
        internal readonly ICachedInteractionService mCachedInteractionService;

        internal Dictionary<Enum, int> mTraceLogCountdown = null;

        internal bool mRouterIsReady = false;
        internal bool mRouterIsAtCapacity = false;


        protected RouterDistributionServiceBase(IKernel kernel)
        {
            mChatService = kernel.Get<IChatService>();
            mCachedInteractionService = kernel.Get<ICachedInteractionService>();
            mDralelioRouterService = kernel.Get<IDralelioRouterService>();

            mCachedInteractionService = kernel.Get<ICachedInteractionService>();
        }

        #endregion

        /// <summary>
        /// Fields copied straight from the model come first. Tag-derived values and any cached
        /// customer messages are then layered on, and the tag lookup may await chat service calls.
        /// </summary>
        internal async Task<RouteInteractionRequest> BuildRouteInteractionRequest(CloudlinkInteractionModel cloudlinkInteractionModel)
        {
            var routeInteractionRequest = new RouteInteractionRequest()
            {
                MediaType = cloudlinkInteractionModel.ChannelType,
                ConversationId = cloudlinkInteractionModel.InteractionId,
                IndexOnly = cloudlinkInteractionModel.IndexOnly,
                PeekFirst = cloudlinkInteractionModel.PeekFirst,
                Dequeue = cloudlinkInteractionModel.Dequeue
            };


            var variableData = await GetVariableDataFromTags(cloudlinkInteractionModel.InteractionId);


            // The email entry stays in the variable data as well as filling From; only the queue
            // entry is removed.
            if (variableData.ContainsKey("<<email>>"))
            {
                routeInteractionRequest.From = variableData["<<email>>"];
            }

            // A queue value that does not parse as a GUID leaves QueueId unset, but the key is
            // still removed, so it never reaches VariableData.
            if (variableData.ContainsKey("<<queue>>"))
            {
                Guid queueId;
                if (Guid.TryParse(variableData["<<queue>>"], out queueId))
                {
                    routeInteractionRequest.QueueId = queueId;
                }

                variableData.Remove("<<queue>>");
            }

            if (variableData.ContainsKey("<<subject>>"))
            {
                routeInteractionRequest.Subject = variableData["<<subject>>"];
            }

            // Name is copied to username only when username is absent, so an explicit username
            // wins; for example, "<<name>>" = "Ann" with no username yields both keys set to
            // "Ann".
            if (variableData.ContainsKey("<<name>>") && !variableData.ContainsKey("<<username>>"))
            {
                variableData.Add("<<username>>", variableData["<<name>>"]);
            }

            // VariableData is left unset, not given an empty dictionary, when no tag produced
            // entries.
            if (variableData.Any())
            {
                routeInteractionRequest.VariableData = variableData;
            }

            if (mCachedInteractionService.DoCustomerMessagesExist(cloudlinkInteractionModel.InteractionId))
            {
                //  Get all messages prior to queueing
                routeInteractionRequest.CustomerMessages = mCachedInteractionService.GetCustomerMessages(cloudlinkInteractionModel.InteractionId);
            }


            return routeInteractionRequest;

        }


        /// <summary>
        /// Tags are handled in a fixed order: initial, dialogflowHandoffData, showDayOfWeek, then
        /// either language or overlayType. Because a repeated key is overwritten, a later tag's
        /// property replaces an earlier one of the same name. Ids are matched case-insensitively
        /// through ToLower, and an empty dictionary is returned when there are no tags.
        /// </summary>
        private async Task<Dictionary<string, string>> GetVariableDataFromTags(Guid interactionId)
        {

            var variableData = new Dictionary<string, string>();

            // Get tags out of cached interaction
            var tags = mCachedInteractionService.GetTags(interactionId);

            if (tags != null)
            {

                //////////// initial
                if (tags.Any(t => t.Id.ToLower() == "initial"))
                {
                    var tag = tags.FirstOrDefault(t => t.Id.ToLower() == "initial");

                    AddVariableDataFromTag(tag, variableData);
                }

                ///////////// dialogflowHandoffData
                if (tags.Any(t => t.Id.ToLower() == "dialogflowHandoffData".ToLower()))
                {
                    var tag = tags.FirstOrDefault(t => t.Id.ToLower() == "dialogflowHandoffData".ToLower());

                    AddVariableDataFromTag(tag, variableData);
                }

                // For showDayOfWeek and language, the cached tag only signals presence; the value
                // used is fetched from the chat service.
                if (tags.Any(t => t.Id.ToLower() == "showDayOfWeek".ToLower()))
                {
                    var tag = await mChatService.GetCriticalChatTag(interactionId, "showDayOfWeek");

                    AddVariableDataFromTag(tag, variableData);
                }

                // overlayType is looked at only when the interaction has no language tag.
                if (tags.Any(t => t.Id.ToLower() == "language".ToLower()))
                {

                    var tag = await mChatService.GetCriticalChatTag(interactionId, "language");

                    AddVariableDataFromTag(tag, variableData);
                }
                else if (tags.Any(t => t.Id.ToLower() == "overlayType".ToLower()))
                {
                    // This match ignores case, like the Any check above.
                    var tag = tags.FirstOrDefault(t => t.Id.ToLower() == "overlayType".ToLower());

                    // The overlay value is read as dynamic JSON. Only type "AI" fetches
                    // dialogflowHandoffData from the chat service, which can overwrite entries
                    // already taken from the cached copy of that tag.
                    if (tag?.Value != null && tag.Value.ToDynamic().type == "AI")
                    {
                        var tag2 = await mChatService.GetCriticalChatTag(interactionId, "dialogflowHandoffData");

                        AddVariableDataFromTag(tag2, variableData);
                    }

                }
            }
            return variableData;
        }



        /// <summary>
        /// Null, empty or non-JSON values add nothing. Each top-level property becomes a key like
        /// "&lt;&lt;queue&gt;&gt;" from a property " Queue ". Nested objects and arrays are stored
        /// as their JSON text.
        /// </summary>
        private static void AddVariableDataFromTag(JalreNo.Chat.Generated.Model.Tag tag, Dictionary<string, string> variableData)
        {
            if (tag != null && !string.IsNullOrEmpty(tag.Value) && JalreNo.Utils.IsValidJson(tag.Value))
            {
                var jsonObject = JToken.Parse(tag.Value);


                // HasValues is false for an empty object or array and for a scalar, so those add
                // nothing.
                if (jsonObject.HasValues)
                {
                    var properties = jsonObject.Children<JProperty>();
                    // Only object properties are read; elements of a JSON array are skipped.
                    foreach (JProperty x in properties)
                    {
                        // A key already present is overwritten rather than added, since Add would
                        // throw on a duplicate.
                        if (variableData.ContainsKey(String.Format("<<{0}>>", x.Name.Trim().ToLower())))
                        {
                            variableData[String.Format("<<{0}>>", x.Name.Trim().ToLower())] = x.Value.ToString();
                        }
                        else
                        {
                            variableData.Add(String.Format("<<{0}>>", x.Name.Trim().ToLower()), x.Value.ToString());
                        }

                    }
                }
            }
        }
    }
}
