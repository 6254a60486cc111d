/*
 * Declares the chat calls beneath the chat service, written against fully qualified JalreNo chat
 * model types. Single-item calls return HttpResponse<T>, while PostTranscript, GetParticipants and
 * GetTags return plain lists and the first GetUserConversations overload returns its collection
 * without the envelope. Conversation deletion and participant deletion return a bare Task.
 */
using JalreNo;
using JalreNo.Authentication.Generated.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CloudLinkProxy.Services.CloudlinkServices.Chat
{
    public interface ICloudlinkChatWrapper
    {
        /// <summary>
        /// PostTranscript returns a list of messages for the conversation, the same shape as the
        /// service's GetTranscript result.
        /// </summary>
        Task<List<JalreNo.Chat.Generated.Model.Message>> PostTranscript(Guid aConversationId);

        /// <summary>
        /// Conversations are listed per user id here, whereas the service overloads take only query
        /// options.
        /// </summary>
        Task<JalreNo.Chat.Generated.Model.UserConversationCollection> GetUserConversations(string userId);
        Task<HttpResponse<JalreNo.Chat.Generated.Model.UserConversationCollection>> GetUserConversations(string userId, Odata odata);
        Task<HttpResponse<JalreNo.Chat.Generated.Model.UserConversationCollection>> GetUserConversations(string userId, Odata odata, CloudLinkProxy.Models.OrderBy orderBy, CloudLinkProxy.Models.Order order);
        Task<HttpResponse<JalreNo.Chat.Generated.Model.Conversation>> GetConversation(Guid aConversationId);
        Task DeleteConversation(Guid aConversationId);

        /// <summary>
        /// The two CreateMessage overloads differ only by the leading Token, and both take content
        /// type and fallback text with no defaults, unlike the service's AddMessage.
        /// </summary>
        Task<HttpResponse<JalreNo.Chat.Generated.Model.Message>> CreateMessage(Token aToken, Guid aConversationId, string messageBody, string contentType, string fallBackText);
        Task<HttpResponse<JalreNo.Chat.Generated.Model.Message>> CreateMessage(Guid aConversationId, string messageBody, string contentType, string fallBackText);

        Task<HttpResponse<JalreNo.Chat.Generated.Model.Participant>> GetParticipant(Guid aConversationId, string participantId);
        Task<List<JalreNo.Chat.Generated.Model.Participant>> GetParticipants(Guid aConversationId);
        Task<HttpResponse<JalreNo.Chat.Generated.Model.Participant>> CreateParticipant(Guid aConversationId, string participantId);
        Task DeleteParticipant(Guid aConversationId, string participantId);

        Task<List<JalreNo.Chat.Generated.Model.Tag>> GetTags(Guid aConversationId);
        Task<HttpResponse<JalreNo.Chat.Generated.Model.Tag>> GetTag(Guid aConversationId, string aTagId);
        Task<HttpResponse<JalreNo.Chat.Generated.Model.Tag>> UpdateTag(JalreNo.Chat.Generated.Model.Tag Tag);
        Task<HttpResponse<JalreNo.Chat.Generated.Model.Tag>> CreateTag(JalreNo.Chat.Generated.Model.Tag Tag);
    }
}
