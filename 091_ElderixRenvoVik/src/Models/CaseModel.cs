/*
 * Describes a case: its key and site, its state, the most recent queue and agent it reached with
 * their timing, lifecycle timestamps, feedback and warning fields, and lists of notes, contacts,
 * directory entries, media types, queues and agents. CaseState is aliased from the jaltaRen MCC
 * namespace and MediaType from Elderix.DralelioConfig.Models.
 */
using CaseState = jaltaRen.Framework.ContactCenterManagement.MCC.CaseState;
using MediaType = Elderix.DralelioConfig.Models.MediaType;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Elderix.RenvoVik.Models
{
    public class CaseModel : Resource
    {
        /// <summary>
        /// The case key is a string, not a Guid, and is marked with the data-annotation Key
        /// attribute.
        /// </summary>
        [Key]
        public string Id { get; set; }

        public Guid SiteId { get; set; }

        public CaseState State { get; set; }

        public DateTimeOffset? StateModifiedOn { get; set; }

        public string Subject { get; set; }

        public MediaType LastMediaType { get; set; }

        /// <summary>
        /// The last queue's name, id, reporting and dialable values are stored flat as separate
        /// fields, apart from the Queues list of full models below.
        /// </summary>
        public string LastQueueName { get; set; }

        public Guid? LastQueueId { get; set; }

        public string LastQueueReporting { get; set; }

        public string LastQueueDialable { get; set; }

        public string LastAgentName { get; set; }

        public Guid? LastAgentId { get; set; }

        public string LastAgentReporting { get; set; }

        public DateTimeOffset? TimeOfferedToLastQueue { get; set; }

        public TimeSpan? DurationInLastQueue { get; set; }

        public DateTimeOffset? TimeOfferedToLastAgent { get; set; }

        public DateTimeOffset? TimeOfLastAgentResponse { get; set; }

        public DateTimeOffset? TimeOfLastCustomerResponse { get; set; }

        /// <summary>
        /// CreatedOn and ModifiedOn are non-nullable, while ClosedOn and the other timestamps are
        /// nullable and stay null until set.
        /// </summary>
        public DateTimeOffset CreatedOn { get; set; }

        public DateTimeOffset ModifiedOn { get; set; }

        public DateTimeOffset? ClosedOn { get; set; }

        /// <summary>
        /// These values are nullable, so "not set" stays distinct from false or zero.
        /// </summary>
        public bool? WasReopened { get; set; }

        public int? Likes { get; set; }

        public int? Reuses { get; set; }

        public bool? Suggestable { get; set; }

        public string LastWarningReason { get; set; }

        public string LastWarnedBy { get; set; }

        public DateTimeOffset? LastWarnedOn { get; set; }

        public string GlobalReplyTemplateId { get; set; }

        public IList<NoteModel> Notes { get; set; }

        public IList<UserNoteModel> UserNotes { get; set; }

        public IList<DirectoryEntryModel> Contacts { get; set; }

        public IList<DirectoryEntryModel> Directory { get; set; }

        public Guid? AgentIdToNotify { get; set; }

        public DateTimeOffset? NotificationDateTime { get; set; }

        public IList<MediaTypeModel> MediaTypes { get; set; }

        public IList<QueueModel> Queues { get; set; }

        /// <summary>
        /// Uses ExtendedAgentModel, which adds Name and LastAssignedToCaseOn to AgentModel.
        /// </summary>
        public IList<ExtendedAgentModel> Agents { get; set; }
    }
}
