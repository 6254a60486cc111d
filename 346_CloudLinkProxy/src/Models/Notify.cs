/*
 * Groups the strings used with notifications into two nested classes. Subjects mixes composite
 * format strings, filled through placeholders such as {0} and {1}, with regular-expression
 * fragments in which [^/]+$ matches exactly one final path segment; several entries use both.
 * Topics holds plain topic names with no pattern syntax.
 */
namespace CloudLinkProxy.Models
{
    public static class Notify
    {
        /// <summary>
        /// Worked example: string.Format(ConversationParticipantResource, "c1", "p2") gives
        /// "/conversations/c1/participants/p2"; ConversationResource with "c1" gives a pattern that
        /// matches any single segment after "/conversations/c1/".
        /// </summary>
        public static class Subjects
        {
            public const string AllClientsResource = "/clients/[^/]+$";
            public const string ClientResource = "/clients/{0}";
            public const string AllConversationsResource = "/conversations/[^/]+$";
            /// <summary>
            /// Two alternatives joined by |: a conversation under skill group {0}, or any
            /// conversation path with one segment after /conversations/.
            /// </summary>
            public const string AllConversationsBySkillGroupResource = "/conversations/[^/]+/skillgroupid/{0}$|/conversations/[^/]+$";
            public const string ConversationResource = "/conversations/{0}/[^/]+$";
            public const string AllConversationMessagesResource = "/conversations/[^/]+/messages/[^/]+$";
            public const string ConversationMessagesResource = "/conversations/{0}/messages/[^/]+$";
            public const string AllConversationAllTagsResource = "/conversations/[^/]+/tags/[^/]+$";
            public const string AllConversationAllParticipantsResource = "/conversations/[^/]+/participants/[^/]+$";
            public const string ConversationParticipantsResource = "/conversations/{0}/participants/[^/]+$";
            public const string ConversationParticipantResource = "/conversations/{0}/participants/{1}";
            public const string RouterInteractionBySkillGroupResourceResource = "/skillgroups/{0}/interactions/[^/]+$";
            /// <summary>
            /// Three alternatives: a single activity, the bare activities path, or an activity's
            /// tags path.
            /// </summary>
            public const string AllWorkflowActivityResource = "/activities/[^/]+$|/activities+$|/activities/[^/]+/tags+$";
            public const string AllUsersResource = "/users/[^/]+$";
            public const string UserResource = "/users/{0}";
            /// <summary>
            /// Matches any single user or the one client filled in for {0}.
            /// </summary>
            public const string UsersAndClientResource = "/users/[^/]+$|/clients/{0}";

            //DraleLio
            public const string DraleLioPing = "/ping/{0}";

            //Chat Overlay ping
            public const string ChatOverlayPingSubject = "/skillgroup/{0}/principalId/[^/]+$";
            /// <summary>
            /// The exact counterpart of the pattern above, with the skill group and principal id
            /// both filled in.
            /// </summary>
            public const string ChatOverlayPingResponseSubject = "/skillgroup/{0}/principalId/{1}";
        }

        /// <summary>
        /// Plain topic names, compared as literal strings rather than as patterns.
        /// </summary>
        public static class Topics
        {
            public const string RouterApi = "platform-api-router";
            public const string WorkflowApi = "platform-api-workflow";
            public const string ChatApi = "platform-api-conversations";
            public const string AdminApi = "platform-api-admin";

            public const string ChatOverlayConversation = "CO-Conversation";
            public const string ChatComponentKeepAlive = "Chat-Keep-Alive";
            public const string ChatOverlayPing = "CO-CLP-Check-Alive";

            // DraleLio
            public const string DraleLioPing = "DraleLio-ping";
            public const string DraleLioStatus = "DraleLio-Status";
        }
    }
}
