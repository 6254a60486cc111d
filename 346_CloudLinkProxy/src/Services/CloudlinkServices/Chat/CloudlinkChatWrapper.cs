/*
 * Adapts the JalreNo chat service for the proxy: each method builds a ChatService request from ids
 * and model objects, turning Guid conversation ids into strings. One ChatService instance and a
 * default page size are fixed at construction from the kernel's configuration and settings
 * services. The list methods follow the next link page by page until none remains. Single-item,
 * create and update methods return the raw HttpResponse for the caller to inspect, while the
 * delete methods turn an error message into an exception. PostTranscript waits a configured delay,
 * then fetches a text transcript and reduces it to its messages.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using JalreNo;
using JalreNo.Chat;
using JalreNo.Chat.Generated.Model;
using CloudLinkProxy.Models;
using CloudLinkProxy.Properties;
using CloudLinkProxy.Services.CloudlinkServices.Config;
using CloudLinkProxy.Services.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Ninject;
using jaltaRen.Framework.Common.Logging;
using ParticipantPostRequest = JalreNo.Chat.Generated.Model.ParticipantPostRequest;
using TranscriptPostRequest = JalreNo.Chat.Generated.Model.TranscriptPostRequest;

namespace CloudLinkProxy.Services.CloudlinkServices.Chat
{
    public class CloudlinkChatWrapper : ICloudlinkChatWrapper
    {
        /// <summary>
        /// Page size requested when no next link supplies a top value; it is read once in the
        /// constructor and stays fixed for this instance.
        /// </summary>
        private readonly int mDefaultPageSize;
        private readonly ChatService mChatService;

        public CloudlinkChatWrapper(IKernel kernel)
        {
            // Both services are resolved from the kernel only here, so their bindings must exist
            // when the wrapper is created.
            mChatService = new ChatService(kernel.Get<ICloudlinkConfigurationService>().GetCloudLinkParams());
            var settingsService = kernel.Get<IApplicationSettingsService>();

            var settings = settingsService.GetSettings();
            mDefaultPageSize = settings.DefaultApiPageSize;
        }

        public async Task<List<Message>> PostTranscript(Guid aConversationId)
        {
            // The stopwatch starts before the delay, so the logged duration includes
            // TranscriptFetchDelay as well as the request time.
            var sw = new System.Diagnostics.Stopwatch();
            sw.Start();
            await Task.Delay(Settings.Default.TranscriptFetchDelay);
            // The request window runs from one day before to one day after the current local time,
            // a 48-hour span around now.
            var content = (await mChatService.PostTranscripts(new ChatService.PostTranscriptsRequest
            {
                conversationId = aConversationId.ToString(),
                body = new TranscriptPostRequest
                {
                    ContentType = JalreNo.Chat.Generated.Model.TranscriptPostRequest.ContentTypeEnum.Text,
                    StartDate = DateTime.Now.Subtract(TimeSpan.FromDays(1)),
                    EndDate = DateTime.Now.Add((TimeSpan.FromDays(1))),
                }
            })).Content;

            sw.Stop();
            Logger.Log(Level.Info, $"Transcript retrieved for interactionId {aConversationId} after {sw.ElapsedMilliseconds}msec");

            // A body that is not a JSON object, such as an empty string or plain error text,
            // yields an empty list instead of reaching the JSON parser.
            if (!content.StartsWith("{"))
            {
                return new List<Message>();
            }

            var transcript = JObject.Parse(content);
            // Only the transcript's messages array is kept and deserialized into Message objects.
            return JsonConvert.DeserializeObject<List<Message>>(transcript["messages"].ToString());
        }

        public async Task<UserConversationCollection> GetUserConversations(string userId)
        {
            // Starts with an empty item list so callers get a usable collection even when nothing
            // is found or a 404 ends the loop.
            var userConversationCollection = new UserConversationCollection()
            {
                Embedded = new UserConversationCollectionEmbedded() { Items = new List<UserConversation>() }
            };

            try
            {
                Odata odata = null;
                HttpResponse<UserConversationCollection> response;
                do
                {
                    // Skip is omitted on the first call and whenever the parsed next link carries
                    // a skip token, since the token then marks the position; otherwise the next
                    // link's skip is sent. For example, a next link with skip 50, top 25 and no
                    // token gives skip=50 and top=25.
                    response = await mChatService.GetUserConversations(new ChatService.GetUserConversationsRequest
                        {
                            userId = userId,
                            skip = odata == null || odata.SkipToken != null ? null : odata.Skip,
                            top = odata?.Top ?? mDefaultPageSize,
                            skipToken = odata?.SkipToken
                        }
                    );

                    // The next link is parsed before the items are read, and a null result makes
                    // this page the last.
                    odata = Utils.GetOdataNext(response.Body.Links.Next);
                    // In a do-while, continue jumps to the condition, so an empty page still lets
                    // paging go on when a next link exists.
                    if (response.Body.Count <= 0) continue;
                    // The reported Count is the loop bound over the embedded items, and null
                    // entries are dropped.
                    for (var i = 0; i < response.Body.Count; ++i)
                    {
                        var c = response.Body.Embedded.Items[i];
                        if (c != null) userConversationCollection.Embedded.Items.Add(c);
                    }
                } while (odata != null);
            }
            catch (ApiException e)
            {
                // A 404 ends the fetch quietly and returns what was gathered so far, possibly
                // nothing; every other API error propagates.
                if (e.ErrorCode != 404)
                {
                    throw;
                }
            }

            return userConversationCollection;
        }

        /// <summary>
        /// Fetches a single page with caller-supplied OData and no paging loop; odata must not be
        /// null because its properties are read directly.
        /// </summary>
        public async Task<HttpResponse<UserConversationCollection>> GetUserConversations(string userId, Odata odata)
        {
            return await mChatService.GetUserConversations(new ChatService.GetUserConversationsRequest
            {
                userId = userId,
                filter = odata.Filter,
                expand = odata.Expand,
                skip = odata.Skip,
                top = odata.Top,
                skipToken = odata.SkipToken
            });
        }

        /// <summary>
        /// Same as the previous overload, plus an orderby value made of the two enums' member names
        /// separated by one space.
        /// </summary>
        public async Task<HttpResponse<UserConversationCollection>> GetUserConversations(string userId, Odata odata, OrderBy orderBy, Order order)
        {
            return await mChatService.GetUserConversations(new ChatService.GetUserConversationsRequest
            {
                userId = userId,
                filter = odata.Filter,
                expand = odata.Expand,
                skip = odata.Skip,
                top = odata.Top,
                skipToken = odata.SkipToken,
                orderby = $"{orderBy.ToEnumMember()} {order.ToEnumMember()}"
            });
        }

        public async Task DeleteConversation(Guid aConversationId)
        {
            var response = (await mChatService.DeleteConversation(new ChatService.DeleteConversationRequest
            { conversationId = aConversationId.ToString() }));

            // Failure is detected from the response's ErrorMessage rather than a status code and
            // is rethrown as a plain Exception carrying that text.
            if (!string.IsNullOrEmpty(response.ErrorMessage))
            {
                throw new Exception(response.ErrorMessage);
            }
        }

        public async Task<HttpResponse<Conversation>> GetConversation(Guid aConversationId)
        {
            return await mChatService.GetConversation(new ChatService.GetConversationRequest
            { conversationId = aConversationId.ToString() });
        }

        /// <summary>
        /// Adds a Bearer authorization header built from the given token; the other overload sends
        /// no extra headers.
        /// </summary>
        public async Task<HttpResponse<Message>> CreateMessage(JalreNo.Authentication.Generated.Model.Token aToken, Guid aConversationId, string messageBody, string contentType, string fallBackText)
        {
            return await mChatService.CreateMessage(GetCreateMessageRequest(aConversationId, messageBody, contentType, fallBackText), GetHeaders(aToken));
        }

        public async Task<HttpResponse<Message>> CreateMessage(Guid aConversationId, string messageBody, string contentType, string fallBackText)
        {
            return await mChatService.CreateMessage(GetCreateMessageRequest(aConversationId, messageBody, contentType, fallBackText));
        }

        public async Task DeleteParticipant(Guid aConversationId, string aParticipantId)
        {
            var response = (await mChatService.DeleteParticipant(new ChatService.DeleteParticipantRequest
            { conversationId = aConversationId.ToString(), participantId = aParticipantId }));

            // Same error handling as DeleteConversation: a non-empty ErrorMessage becomes a plain
            // Exception.
            if (!string.IsNullOrEmpty(response.ErrorMessage))
            {
                throw new Exception(response.ErrorMessage);
            }
        }

        /// <summary>
        /// The participant is created already in Joined status.
        /// </summary>
        public async Task<HttpResponse<Participant>> CreateParticipant(Guid aConversationId, string aParticipantId)
        {
            return await mChatService.CreateParticipant(new ChatService.CreateParticipantRequest
            {
                conversationId = aConversationId.ToString(),
                body = new ParticipantPostRequest
                {
                    UserId = aParticipantId,
                    Status = ParticipantPostRequest.StatusEnum.Joined
                }
            });
        }

        public async Task<HttpResponse<Participant>> GetParticipant(Guid aConversationId, string participantId)
        {
            return await mChatService.GetParticipant(new ChatService.GetParticipantRequest
            {
                conversationId = aConversationId.ToString(),
                participantId = participantId
            });
        }

        /// <summary>
        /// Collects every page the same way as GetUserConversations, but keeps null items as
        /// returned and lets any API error, including 404, propagate.
        /// </summary>
        public async Task<List<Participant>> GetParticipants(Guid aConversationId)
        {
            var participantCollection = new List<Participant>();

            Odata odata = null;
            HttpResponse<ParticipantCollection> response;
            do
            {
                response = await mChatService.GetParticipants(
                    new ChatService.GetParticipantsRequest
                    {
                        conversationId = aConversationId.ToString(),
                        skip = odata == null || odata.SkipToken != null ? null : odata.Skip,
                        top = odata?.Top ?? mDefaultPageSize,
                        skipToken = odata?.SkipToken
                    }
                );

                odata = Utils.GetOdataNext(response.Body.Links.Next);
                if (response.Body.Count > 0)
                {
                    participantCollection.AddRange(response.Body.Embedded.Items);
                }
            } while (odata != null);

            return participantCollection;
        }

        /// <summary>
        /// Uses the same paging and error behavior as GetParticipants, applied to tags.
        /// </summary>
        public async Task<List<Tag>> GetTags(Guid aConversationId)
        {
            var tagCollection = new List<Tag>();

            Odata odata = null;
            HttpResponse<TagCollection> response;
            do
            {
                response = await mChatService.GetTags(
                    new ChatService.GetTagsRequest
                    {
                        conversationId = aConversationId.ToString(),
                        skip = odata == null || odata.SkipToken != null ? null : odata.Skip,
                        top = odata?.Top ?? mDefaultPageSize,
                        skipToken = odata?.SkipToken
                    }
                );

                odata = Utils.GetOdataNext(response.Body.Links.Next);
                if (response.Body.Count > 0)
                {
                    tagCollection.AddRange(response.Body.Embedded.Items);
                }
            } while (odata != null);

            return tagCollection;
        }

        public async Task<HttpResponse<Tag>> GetTag(Guid aConversationId, string aTagId)
        {
            return await mChatService.GetTag(new ChatService.GetTagRequest
            { conversationId = aConversationId.ToString(), tagId = aTagId });
        }

        /// <summary>
        /// Only the value is sent in the body; the tag's own conversation id and tag id pick which
        /// tag to update.
        /// </summary>
        public async Task<HttpResponse<Tag>> UpdateTag(Tag updatedTag)
        {
            return await mChatService.UpdateTag(
                new ChatService.UpdateTagRequest
                {
                    conversationId = updatedTag.ConversationId,
                    tagId = updatedTag.Id,
                    body = new JalreNo.Chat.Generated.Model.TagPutRequest { Value = updatedTag.Value }
                });
        }

        /// <summary>
        /// The caller chooses the tag id, which is sent in the body together with the value.
        /// </summary>
        public async Task<HttpResponse<Tag>> CreateTag(Tag newTag)
        {
            return await mChatService.CreateTag(
                new ChatService.CreateTagRequest
                {
                    conversationId = newTag.ConversationId,
                    body = new JalreNo.Chat.Generated.Model.TagPostRequest { Id = newTag.Id, Value = newTag.Value }
                });
        }

        /// <summary>
        /// A new header dictionary is built on each call, so one call's token never ends up in
        /// another request.
        /// </summary>
        private static HttpRequest GetHeaders(JalreNo.Authentication.Generated.Model.Token aToken)
        {
            var httpRequest = new HttpRequest { HeaderParams = new Dictionary<string, string>() };
            httpRequest.HeaderParams.Add("authorization", "Bearer " + aToken.AccessToken);
            return httpRequest;
        }

        /// <summary>
        /// Shared by both CreateMessage overloads; a null or empty fallback text is sent as null
        /// rather than as an empty string.
        /// </summary>
        private static ChatService.CreateMessageRequest GetCreateMessageRequest(Guid aConversationId, string messageBody, string contentType, string fallBackText)
        {
            return new ChatService.CreateMessageRequest
            {
                conversationId = aConversationId.ToString(),
                body = new global::JalreNo.Chat.Generated.Model.MessagePostRequest {Body = messageBody, ContentType = contentType, FallbackText = !string.IsNullOrEmpty(fallBackText) ? fallBackText : null},
            };
        }
    }
}
