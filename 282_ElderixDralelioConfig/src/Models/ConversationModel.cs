using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Web;

namespace Elderix.DralelioConfig.Models
{
    /// <summary>
    /// One conversation of any media type. Most fields are nullable because voice, e-mail, chat and
    /// other media fill different subsets.
    /// </summary>
    public class ConversationModel : Resource
    {
        /// <summary>
        /// Returns the session Id for the conversation.
        /// </summary>
        [Key]
        public string ConversationId { get; set; }
        public ConversationType Type { get; set; }
        public string CollectedInfo { get; set; }

        public string Folder { get; set; }
        public string OwnerId { get; set; }
        /// <summary>
        /// CaseId and Case are kept as separate strings; neither one is derived from the other.
        /// </summary>
        public string CaseId { get; set; }
        public string Case { get; set; }
        public string FromAddress { get; set; }
        public string FromName { get; set; }
        public Guid MediaServerId { get; set; }
        public MediaServerType MediaServerType { get; set; }
        public MediaType MediaType { get; set; }
        public string MediaSpecificInfo { get; set; }
        public string Subject { get; set; }
        /// <summary>
        /// Maps keys to values; the display-name map uses the same keys to hold labels.
        /// </summary>
        public IDictionary<string, string> SupplementalDetails { get; set; }
        public IDictionary<string, string> SupplementalDetailsDisplayName { get; set; }
        public string ToAddress { get; set; }
        public string ToName { get; set; }
        /// <summary>
        /// Nullable; null when the conversation is not held in a media folder.
        /// </summary>
        public MediaFolder? MediaFolder { get; set; }
        /// <summary>
        /// The amount of time the call is expected to remain in queue.
        /// </summary>
        public TimeSpan? EstimatedWaitTime { get; set; }
        /// <summary>
        /// The position of call in the queue.
        /// </summary>
        public int? PositionInQueue { get; set; }
        /// <summary>
        /// The weighted priority of the conversation. Queues for multiimedia conversations only.
        /// </summary>
        public int? Priority { get; set; }
        /// <summary>
        /// The queue where the conversation was originally routed.
        /// </summary>
        public string QueueDialable { get; set; }
        /// <summary>
        /// QueueId, QueueName and QueueReporting describe the same queue as QueueDialable and may
        /// each be null.
        /// </summary>
        public Guid? QueueId { get; set; }
        public string QueueName { get; set; }
        public string QueueReporting { get; set; }
        public bool QueueIsWrapUpTimeEnabled { get; set; }
        /// <summary>
        /// The target time for service level on the current queue.
        /// </summary>
        public TimeSpan? TargetTimeForServiceLevel { get; set; }
        /// <summary>
        /// Returns the time the conversation was first offered to a queue.
        /// </summary>
        public DateTimeOffset? TimeOfferedToQueue { get; set; }
        /// <summary>
        /// Returns the time the conversation was first offered to the system.
        /// </summary>
        public DateTimeOffset? TimeOfferedToSystem { get; set; }
        /// <summary>
        /// The number of times the conversation has been transferred.
        /// </summary>
        public int? TransferCount { get; set; }
        public string AgentFirstName { get; set; }
        public Guid? AgentId { get; set; }
        public string AgentLastName { get; set; }
        public string AgentReporting { get; set; }
        public string AgentName { get; set; }
        /// <summary>
        /// Read together with LastAgentActionDate, which is null when no agent has acted.
        /// </summary>
        public jaltaRen.Storage.Common.Models.ActionType LastAgentAction { get; set; }
        public DateTimeOffset? LastAgentActionDate { get; set; }
        /// <summary>
        /// Returns the time the conversation was first offered to an agent.
        /// </summary>
        public DateTimeOffset? TimeOfferedToAgent { get; set; }
        /// <summary>
        /// Returns the time the last agent response was received.
        /// </summary>
        public DateTimeOffset? TimeOfLastAgentResponse { get; set; }
        /// <summary>
        /// Returns the time the last customer response was received.
        /// </summary>
        public DateTimeOffset? TimeOfLastCustomerResponse { get; set; }
        public jaltaRen.Lookup.CallDirection Direction { get; set; }
        public bool? ClassificationCodeRequired { get; set; }
        public string RelatedTo { get; set; }
        public jaltaRen.Storage.Common.Models.FailedRouteReason FailedRouteReason { get; set; }
        /// <summary>
        /// Elapsed work time; null when no timer is running.
        /// </summary>
        public TimeSpan? WorkTimer { get; set; }
        public bool AllowAgentPreview { get; set; }
        /// <summary>
        /// Routing variables with untyped values; JSON round-trips can change the runtime types of
        /// the values.
        /// </summary>
        public Dictionary<string, object> Variables { get; set; }
        public IList<DirectoryEntryModel> Contacts { get; set; }
        public IList<DirectoryEntryModel> Directory { get; set; }
        /// <summary>
        /// Body, Cc and Bcc hold e-mail content and are empty for other media.
        /// </summary>
        public string Temporary { get; set; }
        public string Body { get; set; }
        public string Cc { get; set; }
        public string Bcc { get; set; }
        /// <summary>
        /// Array of Attachment Names, in the case for Voicemail, Transfer Email, they will be hyperlinks and viewable right away, Email Video/Audio will require key.
        /// </summary>
        public ICollection<string> Attachments { get; set; }
        public Guid? OriginSmtpRefId { get; set; }
        public string OriginalMessageIdReplyingTo { get; set; }
        public string OriginalMessageIdForwardingFrom { get; set; }
        /// <summary>
        /// Month and year of creation held as text, in whatever form the source supplied.
        /// </summary>
        public string MonthYearCreated { get; set; }
        public DateTimeOffset? ModifiedOn { get; set; }
        /// <summary>
        /// Stays false unless explicitly set.
        /// </summary>
        public bool Native { get; set; }
        public string CallRecordingUrl { get; set; }
    }
}
