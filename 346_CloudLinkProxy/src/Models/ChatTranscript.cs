/*
 * Keeps one interaction's chat messages in a concurrent dictionary keyed by message Guid, so
 * repeated updates replace rather than duplicate entries. Queries pick the latest visible or guest
 * message by CreatedOn. The rendering methods join visible messages oldest first as text or HTML,
 * optionally only those created before a cutoff.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CloudLinkProxy.Models
{
    public class ChatTranscript
    {
        public ChatTranscript(Guid interactionId, ChatMessage chatMessage)
        {
            InteractionId = interactionId;
            ChatMessages = new ConcurrentDictionary<Guid, ChatMessage>();
            // The key is parsed from the Message.MessageId string, so a value that is not a Guid
            // makes the constructor throw FormatException.
            ChatMessages.TryAdd(new Guid(chatMessage.Message.MessageId), chatMessage);
        }

        public ChatTranscript(Guid interactionId, List<ChatMessage> chatMessages)
        {
            InteractionId = interactionId;

            var messages = new ConcurrentDictionary<Guid, ChatMessage>();
            foreach (var message in chatMessages)
            {
                // TryAdd keeps the first message for a repeated id; later duplicates in the list
                // are dropped.
                messages.TryAdd(new Guid(message.Message.MessageId), message);
            }

            ChatMessages = messages;
        }

        public Guid InteractionId { get; private set; }

        public ConcurrentDictionary<Guid, ChatMessage> ChatMessages { get; private set; }

        /// <summary>
        /// Orders newest first and returns the first message that is neither hidden nor a system
        /// message, or null if none qualifies.
        /// </summary>
        public ChatMessage LastNonHiddenNonSystemChatMessage => ChatMessages
                .Values
                .ToList()
                .OrderByDescending(m => m.Message.CreatedOn)
                .FirstOrDefault(m => !m.IsHidden && !m.IsSystemMessage);

        public bool HasNonHiddenMessages => ChatMessages.Values.Any(m => !m.IsHidden);
        
        /// <summary>
        /// Unlike the property above, hidden and system messages are not skipped here; null when no
        /// guest message exists.
        /// </summary>
        public ChatMessage LastGuestMessage => ChatMessages
                .Values
                .ToList()
                .OrderByDescending(m => m.Message.CreatedOn)
                .FirstOrDefault(m => m.CloudlinkParticipant.ParticipantType == CloudlinkParticipantType.Guest);

        public void Update(ChatMessage message)
        {
            // Keys on ChatMessage.MessageId rather than parsing Message.MessageId; a message
            // already present is replaced wholesale by the new one.
            ChatMessages
                .AddOrUpdate(
                    message.MessageId,
                    message,
                    (k, v) => message);
        }

        public void Update(List<ChatMessage> chatMessages)
        {
            foreach(var chatMessage in chatMessages)
                ChatMessages
                    .AddOrUpdate(
                        chatMessage.MessageId,
                        chatMessage,
                        (k, v) => chatMessage);
        }


        public override string ToString()
        {
            var stringBuilder = new StringBuilder();

            // Hidden messages are left out and the rest appended oldest first with no separator,
            // so each message's own ToString must supply any line breaks.
            var messages = ChatMessages.Values
                .Where(m => !m.IsHidden)
                .OrderBy(m => m.Message.CreatedOn)
                .ToList();

            foreach (var message in messages)
            {
                stringBuilder.Append(message);
            }

            return stringBuilder.ToString();
        }

        public string ToString(DateTime cutoverMessageDate)
        {
            var stringBuilder = new StringBuilder();

            // The cutoff is exclusive: a message created exactly at cutoverMessageDate is omitted.
            var messages = ChatMessages.Values
                .Where(m => !m.IsHidden && m.Message.CreatedOn < cutoverMessageDate)
                .OrderBy(m => m.Message.CreatedOn)
                .ToList();

            foreach (var message in messages)
            {
                stringBuilder.Append(message);
            }

            return stringBuilder.ToString();
        }
        
        public string ToHtml()
        {
            var stringBuilder = new StringBuilder();

            var messages = ChatMessages.Values
                .Where(m => !m.IsHidden)
                .OrderBy(m => m.Message.CreatedOn)
                .ToList();

            foreach (var message in messages)
            {
                stringBuilder.Append(message.ToHtml());
            }

            return stringBuilder.ToString();
        }

        public string ToHtml(DateTime cutoverMessageDate)
        {
            var stringBuilder = new StringBuilder();

            var messages = ChatMessages.Values
                .Where(m => !m.IsHidden && m.Message.CreatedOn < cutoverMessageDate)
                .OrderBy(m => m.Message.CreatedOn)
                .ToList();

            foreach (var message in messages)
            {
                stringBuilder.Append(message.ToHtml());
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Checks every message, hidden or not, with the participant's own prefix test.
        /// </summary>
        public bool HasGoogleBotMessage(string googleBotParticipantPrefix) => ChatMessages
                .Values
                .Any(m => m.CloudlinkParticipant.IsGoogleBot(googleBotParticipantPrefix));

    }
}
