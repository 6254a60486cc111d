/*
 * Email token constants plus the Guid table used to resolve them. The ten bracketed tokens are
 * keys; Category and the two format strings are plain values outside the table.
 */
using System;
using System.Collections.Generic;

namespace Elderix.Routing.Workflow.Common.Variable
{
    public static class EmailVariableConstants
    {
        public const string Category = "Email";

        /// <summary>
        /// Format names are bare words, not bracketed tokens, and neither appears in
        /// CallVariableMapping.
        /// </summary>
        public const string HtmlFormat = "html";
        public const string PlainTextFormat = "plaintext";

        public const string Body = "<<Body>>";
        public const string ReplySubject = "<<ReplySubject>>";
        public const string AttachmentCount = "<<AttachmentCount>>";
        public const string AttachmentNames = "<<AttachmentNames>>";
        public const string Cc = "<<CC>>";
        public const string Bcc = "<<BCC>>";
        public const string MailServerId = "<<MailServerId>>";
        /// <summary>
        /// The token is "&lt;&lt;Priority&gt;&gt;", distinct from the inqueue token
        /// "&lt;&lt;InqueuePriority&gt;&gt;", so both entries survive the merge in
        /// VariableConstants.
        /// </summary>
        public const string Priority = "<<Priority>>";
        public const string DestinationQueues = "<<DestinationQueues>>";
        public const string QueuePrimaryEmailAddress = "<<QueuePrimaryEmailAddress>>";

        /// <summary>
        /// Matching is ordinal and ignores case, so "&lt;&lt;cc&gt;&gt;" finds the Cc entry.
        /// </summary>
        public static Dictionary<string, Guid> CallVariableMapping = new Dictionary<string, Guid>(StringComparer.OrdinalIgnoreCase) 
        {
            {Body                   , new Guid("C1711948-8139-4F0D-9BBF-E7B85233D3D6")},
            {ReplySubject           , new Guid("94d0f40d-93d3-4efc-990f-47965df5734a")},
            { AttachmentCount       , new Guid("835215A5-9C0E-4D1D-8120-CD6BC3FB98C6")},
            { AttachmentNames       , new Guid("F399A1E2-03DC-45E5-B228-F92590A81D54")},
            { Cc           , new Guid("F2FA6DF3-0FEF-47EB-831D-6316B0AD6376")},
            { Bcc           , new Guid("F5DD4F27-1D9A-4254-BDDB-AA8A5163AEE0")},
            {MailServerId , new Guid("8909BD94-FFA1-4410-BE64-1DBA82A7C324")},
            {Priority , new Guid("1AD16000-2B88-4C6F-80BD-58932F44FBB9")},
            {DestinationQueues , new Guid("B1089883-B092-4D13-90BB-03763DAF67B2")},
{ QueuePrimaryEmailAddress, new Guid ("a845b34d-c61d-4346-8ece-da880c218a23") }
        };
    }
}
