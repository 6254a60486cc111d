/*
 * String constants for chat conversation tags. The values mix PascalCase and camelCase, so lookups
 * depend on the exact text declared here rather than on the field names.
 */
namespace CloudLinkProxy.Models
{
    public static class ChatTagId
    {
        public const string ConversationState = "ConversationState";
        public const string Initial = "initial";
        public const string CustomerName = "CustomerName";
        public const string DisplayName = "DisplayName";
        public const string EndedBy = "endedBy";
        public const string BotResult = "botResult";
        public const string ExternalMetaData = "externalMetaData";
        public const string Locale = "locale";
        public const string WorkflowId = "workflowId";
        public const string overlayType = "overlayType";
        /// <summary>
        /// The field name and its value differ: code using this constant reads and writes the key
        /// suggestionsConversationId.
        /// </summary>
        public const string agentAssistConversationId = "suggestionsConversationId";
        public const string DialogflowHandoffData = "dialogflowHandoffData";
        public const string ShowDayOfWeek = "showDayOfWeek";
        public const string Language = "language";
    }
}
