using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using jaltaRen.Framework.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Elderix.DralelioConfig.Models
{
    /// <summary>
    /// A case groups conversations with one customer and records the most recent queue and agent
    /// activity.
    /// </summary>
    public class CaseModel : Resource
    {
        /// <summary>
        /// String key, unlike the Guid ids on most other models.
        /// </summary>
        [Key]
        public string Id { get; set; }
        public Guid SiteId { get; set; }
        /// <summary>
        /// Null until the case state first changes.
        /// </summary>
        public DateTimeOffset? StateModifiedOn { get; set; }
        /// <summary>
        /// Last message from client
        /// </summary>
        public string Subject { get; set; }
        /// <summary>
        /// Last interaction media type, I.e. Voice, Email, Text, Letter
        /// </summary>
        public MediaType LastMediaType { get; set; }
        /// <summary>
        /// Last queue name interacted with
        /// </summary>
        public string LastQueueName { get; set; }
        public Guid? LastQueueId { get; set; }
        public string LastQueueReporting { get; set; }
        public string LastQueueDialable { get; set; }
        public string LastAgentName { get; set; }
        public Guid? LastAgentId { get; set; }
        public string LastAgentReporting { get; set; }
        /// <summary>
        /// Timestamp of when it was first offered to queue
        /// </summary>
        public DateTimeOffset? TimeOfferedToLastQueue { get; set; }
        /// <summary>
        /// Nullable, so it can be absent even when TimeOfferedToLastQueue is set.
        /// </summary>
        public TimeSpan? DurationInLastQueue { get; set; }
        public DateTimeOffset? TimeOfferedToLastAgent { get; set; }
        public DateTimeOffset? TimeOfLastAgentResponse { get; set; }
        public DateTimeOffset? TimeOfLastCustomerResponse { get; set; }
        /// <summary>
        /// CreatedOn and ModifiedOn are always present; ClosedOn stays null while the case is open.
        /// </summary>
        public DateTimeOffset CreatedOn { get; set; }
        public DateTimeOffset ModifiedOn { get; set; }
        public DateTimeOffset? ClosedOn { get; set; }

        /// <summary>
        /// Nullable to tell "not known" apart from false.
        /// </summary>
        public bool? WasReopened { get; set; }

        /// <summary>
        /// A case can contain many notes
        /// </summary>
        public IList<NoteModel> Notes { get; set; }
        /// <summary>
        /// A case can contain many contacts, I.e. joint contacts
        /// </summary>
        public IList<DirectoryEntryModel> Contacts { get; set; }

        /// <summary>
        /// Simple directory containing list of named addresses for example email acctiivty
        /// </summary>
        public IList<DirectoryEntryModel> Directory { get; set; }

        /// <summary>
        /// Both notification fields are null when no reminder is pending.
        /// </summary>
        public Guid? AgentIdToNotify { get; set; }
        public DateTimeOffset? NotificationDateTime { get; set; }
        public IList<MediaTypeModel> MediaTypes { get; set; }
        public IList<QueueModel> Queues { get; set; }
        /// <summary>
        /// Lookups for the client; entries are not checked against the Last* fields.
        /// </summary>
        public IList<ExtendedAgentModel> Agents { get; set; }
    }
}
