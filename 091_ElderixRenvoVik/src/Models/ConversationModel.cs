/*
 * Carries one conversation across media types: routing and queue data, the handling agent, timing,
 * email fields, feedback and warning fields, and recording and silent-monitoring state. Type,
 * MediaType, MediaServerType and MediaFolder are aliased to Elderix.DralelioConfig.Models.
 * ConversationState, ActionType, CallDirection and FailedRouteReason resolve without an alias.
 */
using MediaType = Elderix.DralelioConfig.Models.MediaType;
using MediaServerType = Elderix.DralelioConfig.Models.MediaServerType;
using ConversationType = Elderix.DralelioConfig.Models.ConversationType;
using MediaFolder = Elderix.DralelioConfig.Models.MediaFolder;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using jaltaRen.Lookup;
using jaltaRen.Storage.Common.Models;

namespace Elderix.RenvoVik.Models
{
    public class ConversationModel : Resource
    {
        /// <summary>
        /// The key is the string ConversationId, not a Guid.
        /// </summary>
        [Key]
        public string ConversationId { get; set; } 

        public ConversationType Type { get; set; }

        public string CollectedInfo { get; set; }

        public string Folder { get; set; }

        public string OwnerId { get; set; }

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
        /// Two separate string dictionaries, one for detail values and one for display names; both
        /// are null until set.
        /// </summary>
        public IDictionary<string ,string> SupplementalDetails { get; set; }

        public IDictionary<string, string> SupplementalDetailsDisplayName { get; set; }

        public string ToAddress { get; set; }

        public string ToName { get; set; }

        public ConversationState ConversationState { get; set; }

        public MediaFolder? MediaFolder { get; set; }

        /// <summary>
        /// Wait estimate, queue position and priority are nullable, so they read null rather than
        /// zero when not provided.
        /// </summary>
        public TimeSpan? EstimatedWaitTime { get; set; }

        public int? PositionInQueue { get; set; }

        public int? Priority { get; set; }

        /// <summary>
        /// The queue is described by flat fields, and only QueueId is typed as a Guid.
        /// </summary>
        public string QueueDialable { get; set; }

        public Guid? QueueId { get; set; }

        public string QueueName { get; set; }

        public string QueueReporting { get; set; }

        public bool QueueIsWrapUpTimeEnabled { get; set; }

        public bool IsAgentAutoAnswerEnabled { get; set; }

        public TimeSpan? TargetTimeForServiceLevel { get; set; }

        public DateTimeOffset? TimeOfferedToQueue { get; set; }

        public DateTimeOffset? TimeOfferedToSystem { get; set; }

        public int? TransferCount { get; set; }

        /// <summary>
        /// The agent's name is kept both as first and last name and as AgentName, and nothing here
        /// derives one from the other.
        /// </summary>
        public string AgentFirstName { get; set; }

        public Guid? AgentId { get; set; }

        public string AgentLastName { get; set; }

        public string AgentReporting { get; set; }

        public string AgentName { get; set; }

        public ActionType LastAgentAction { get; set; }

        public DateTimeOffset? LastAgentActionDate { get; set; }

        public DateTimeOffset? TimeOfferedToAgent { get; set; }

        public DateTimeOffset? TimeOfLastAgentResponse { get; set; }

        public DateTimeOffset? TimeOfLastCustomerResponse { get; set; }

        public CallDirection Direction { get; set; }

        public bool? ClassificationCodeRequired { get; set; }

        public string RelatedTo { get; set; }

        public FailedRouteReason FailedRouteReason { get; set; }

        public TimeSpan? WorkTimer { get; set; }

        public bool AllowAgentPreview { get; set; }

        /// <summary>
        /// Holds object values, unlike the string-only SupplementalDetails, so readers must cast
        /// what they take out.
        /// </summary>
        public Dictionary<string, object> Variables { get; set; }

        public IList<DirectoryEntryModel> Contacts { get; set; }

        public IList<DirectoryEntryModel> Directory { get; set; }

        public string Temporary { get; set; }

        public string ANI { get; set; }

        public string DNIS { get; set; }

        /// <summary>
        /// Body, Cc, Bcc, Attachments and the origin and reply or forward ids are email-oriented
        /// fields on this general conversation model.
        /// </summary>
        public string Body { get; set; }

        public string Cc { get; set; }

        public string Bcc { get; set; }

        public ICollection<string> Attachments { get; set; }

        public Guid? OriginSmtpRefId { get; set; }

        public string OriginalMessageIdReplyingTo { get; set; }

        public string OriginalMessageIdForwardingFrom { get; set; }

        /// <summary>
        /// A plain string whose format this class does not fix.
        /// </summary>
        public string MonthYearCreated { get; set; }

        public DateTimeOffset? ModifiedOn { get; set; }

        public int? Likes { get; set; }

        public int? Reuses { get; set; }

        public bool? Suggestable { get; set; }

        public string LastWarningReason { get; set; }

        public string LastWarnedBy { get; set; }

        public DateTimeOffset? LastWarnedOn { get; set; }

        public string GlobalReplyTemplateId { get; set; }

        public bool Native { get; set; }

        public string CallRecordingUrl { get; set; }

        /// <summary>
        /// Non-nullable, so when unset it is TimeSpan.Zero.
        /// </summary>
        public TimeSpan ReseizeTimerValue { get; set; }

        /// <summary>
        /// SupportsRecording, CanRecord and IsRecording are three separate flags, and this class
        /// enforces no relation among them.
        /// </summary>
        public bool SupportsRecording { get; set; }

        public bool CanRecord { get; set; }

        public bool IsRecording { get; set; }

        /// <summary>
        /// The TaggedSilentMonitored* fields identify one agent and employee by reporting, ids and
        /// line URI; the ids are nullable, so "none" reads as null.
        /// </summary>
        public string TaggedSilentMonitoredAgentReporting { get; set; }

        public Guid? TaggedSilentMonitoredAgentId { get; set; }
        public Guid? TaggedSilentMonitoredEmployeeId { get; set; }

        public string TaggedSilentMonitoredEmployeeLineUri { get; set; }
    }
}
