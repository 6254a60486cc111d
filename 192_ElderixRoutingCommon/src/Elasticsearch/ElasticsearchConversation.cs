/*
 * Holds one conversation as a flat set of settable properties, with no logic of its own. The
 * fields fall into groups: conversation identity and folder, case, sender, media server and type,
 * queue assignment and offer time, agent assignment and last action, failed-route reason, linked
 * directory entries, message body, copies and attachments, and references to the origin or to the
 * message being replied to or forwarded. ToAddress and ToName carry Obsolete attributes that point
 * to receiving address and name variables instead.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using jaltaRen.Storage.Common.Models;

namespace Elderix.Routing.Common.Elasticsearch
{
    public class ElasticsearchConversation
    {
        public string ConversationId { get; set; }
        public FolderNames Folder { get; set; }

        public string OwnerId { get; set; }
        public string CaseId { get; set; }
        public string Case { get; set; }

        public string FromAddress { get; set; }

        public string FromName { get; set; }

        public Guid MediaServerId { get; set; }

        public MediaType MediaType { get; set; }

        public string Subject { get; set; }

        public IDictionary<string, string> SupplementalDetails { get; set; }

        [Obsolete("Use receiving address variable")]
        public string ToAddress { get; set; }

        [Obsolete("Use receiving name variable")]
        public string ToName { get; set; }

        /// <summary>
        /// Queue and agent ids are nullable, so a conversation can be stored before it has been
        /// assigned to either.
        /// </summary>
        public Guid? QueueId { get; set; }
        public string QueueName { get; set; }
        public string QueueReporting { get; set; }
        public DateTimeOffset? TimeOfferedToSystem { get; set; }

        public Guid? AgentId { get; set; }
        public string AgentReporting { get; set; }
        public string AgentName { get; set; }
        public ActionType LastAgentAction { get; set; }

        public DateTimeOffset? LastAgentActionDate { get; set; }
        public DateTimeOffset? TimeOfferedToAgent { get; set; }
        public DateTimeOffset? TimeOfLastAgentResponse { get; set; }

        public FailedRouteReason FailedRouteReason { get; set; }

        /// <summary>
        /// Contacts and Directory both hold light directory entries, as two separate lists.
        /// </summary>
        public IList<LightDirectoryEntryModel> Contacts { get; set; }

        public IList<LightDirectoryEntryModel> Directory { get; set; }

        public string Body { get; set; }

        public string Cc { get; set; }
        public string Bcc { get; set; }
        public ICollection<string> Attachments { get; set; }

        public Guid? OriginSmtpRefId { get; set; }

        public string OriginalMessageIdReplyingTo { get; set; }
        public string OriginalMessageIdForwardingFrom { get; set; }

        public string MonthYearCreated { get; set; }
        public string Temporary { get; set; }
    }
}
