/*
 * Declares chat operations on conversations keyed by Guid: participants, messages, transcripts,
 * tags, listing and deletion, returning the generated chat models with Participant and Odata
 * aliased above. PageConversations returns no list; it takes an optional creation cutoff and a
 * callback that receives either each UserConversation or each UserConversationCollection,
 * depending on the overload.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CloudLinkProxy.Models;
using JalreNo.Chat.Generated.Model;
using Participant = JalreNo.Chat.Generated.Model.Participant;
using Odata = JalreNo.Odata;

namespace CloudLinkProxy.Services.CloudlinkServices.Chat
{
    public interface ICloudlinkChatService
    {

        Task<Participant> AddParticipant(Guid aConversationId, string participantId);
        Task<Participant> GetParticipant(Guid aConversationId, string aParticipantId);
        Task RemoveParticipant(Guid aConversationId, string aParticipantId);
        Task<List<Participant>> GetParticipants(Guid aConversationId);

        /// <summary>
        /// Only AddMessage takes a ProxyToken; its content type defaults to text/plain and its
        /// fallback text to an empty string when omitted.
        /// </summary>
        Task<Message> AddMessage(ProxyToken token, Guid aConversationId, string messageBody, string contentType = "text/plain", string fallbackText = "");
        Task<Message> AddSystemMessage(Guid aConversationId, string messageBody, string fallbackText);
        Task<Message> AddHiddenMessage(Guid aConversationId, string messageBody);
        Task<List<Message>> GetTranscript(Guid aConversationId);

        Task PageConversations(DateTime? createdAfter, Action<UserConversation> processConversation);
        Task PageConversations(DateTime? createdAfter, Action<UserConversationCollection> processConversation);

        Task<UserConversationCollection> GetUserConversations(Odata odata);
        /// <summary>
        /// This overload adds an OrderBy field and an Order direction to the query passed as Odata.
        /// </summary>
        Task<UserConversationCollection> GetUserConversations(Odata odata, CloudLinkProxy.Models.OrderBy orderBy, CloudLinkProxy.Models.Order order);
        Task<Conversation> GetConversation(Guid aConversationId);
        Task DeleteConversation(Guid aConversationId);

        Task<List<Tag>> GetTags(Guid aConversationId);
        Task<Tag> GetTag(Guid aConversationId, string tagId);
        /// <summary>
        /// UpdateTag and CreateTag take the whole Tag model rather than a conversation id and tag
        /// id.
        /// </summary>
        Task<Tag> UpdateTag(Tag Tag);
        Task<Tag> CreateTag(Tag Tag);
    }
}
