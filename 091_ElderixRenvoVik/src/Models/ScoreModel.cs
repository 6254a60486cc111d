/*
 * Holds one scored response within a site: its score, like and reuse counts, last warning details,
 * sender and subject, case, media type, the last agent and queue by id, name and reporting,
 * attached user notes and contacts, folder, and body and customer text.
 */
using MediaType = Elderix.DralelioConfig.Models.MediaType;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Elderix.RenvoVik.Models
{
    public class ScoreModel : Resource
    {
        /// <summary>
        /// A public static field, not a constant, so any code may reassign this shared text.
        /// </summary>
        public static string MoreItemsString = "MORE ITEMS AVAILABLE";

        public string Id { get; set; }
        public Guid SiteId { get; set; }
        public DateTimeOffset DateCreated { get; set; }
        public DateTimeOffset DateModified { get; set; }
        public string ResponseId { get; set; }
        public double Score { get; set; }
        public int Likes { get; set; }
        public int Reuses { get; set; }
        public string LastWarningReason { get; set; }
        public string LastWarnedBy { get; set; }
        public DateTimeOffset DateLastWarned { get; set; }
        public string FromName { get; set; }
        public string Subject { get; set; }
        public string CaseId { get; set; }
        public MediaType Media { get; set; }
        /// <summary>
        /// Agent and queue ids are nullable, so a record can lack either while the name and
        /// reporting strings stay plain strings.
        /// </summary>
        public Guid? LastAgentId { get; set; }
        public string LastAgentName { get; set; }
        public string LastAgentReporting { get; set; }
        public Guid? LastQueueId { get; set; }
        public string LastQueueName { get; set; }
        public string LastQueueReporting { get; set; }
        public IList<UserNoteModel> UserNotes { get; set; }
        public IList<DirectoryEntryModel> Contacts { get; set; }
        public string Folder { get; set; }
        public string Body { get; set; }
        public string BodyText { get; set; }
        public string CustomerText { get; set; }
        public string Source { get; set; }
    }
}
