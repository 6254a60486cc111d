/*
 * Builds a flat score document from either a message record or a case record, together with
 * scoring figures: score, likes, reuses and the last warning. Both public constructors chain to a
 * private one, which copies Id, SiteKey and the dates from the source cast to IndexRecordBase and
 * sets the scoring fields. Each public constructor then copies its own source's fields and sets to
 * null the ones that source lacks. A message has no user notes, and a case has no body, body text
 * or folder.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord
{
    public class ScoreRecord : IndexRecordBase, IScoreRecord
    {
        #region Constructors

        /// <summary>
        /// The cast throws InvalidCastException if msgRecord's object does not derive from
        /// IndexRecordBase.
        /// </summary>
        public ScoreRecord(IMsgRecord msgRecord, double score, int likes, int reuses, string lastWarningReason, DateTime dateLastWarned, string lastWarnedBy)
            : this((IndexRecordBase)msgRecord, score, likes, reuses, lastWarningReason, dateLastWarned, lastWarnedBy)
        {
            Body = msgRecord.Body;
            BodyText = msgRecord.BodyText;
            Folder = msgRecord.Folder;
            Subject = msgRecord.Subject;
            // The message's Case value becomes CaseId.
            CaseId = msgRecord.Case;
            Media = msgRecord.Media;
            LastAgentId = msgRecord.LastAgentId;
            LastAgentReporting = msgRecord.LastAgentReporting;
            // The message's LastEmployeeName fills LastAgentName.
            LastAgentName = msgRecord.LastEmployeeName;
            LastQueueId = msgRecord.LastQueueId;
            LastQueueReporting = msgRecord.LastQueueReporting;
            LastQueueName = msgRecord.LastQueueName;
            UserNotes = null;
            Contacts = msgRecord.Contacts;
        }

        public ScoreRecord(ICaseRecord caseRecord, double score, int likes, int reuses, string lastWarningReason, DateTime dateLastWarned, string lastWarnedBy)
            : this((IndexRecordBase)caseRecord, score, likes, reuses, lastWarningReason, dateLastWarned, lastWarnedBy)
        {
            UserNotes = caseRecord.UserNotes;
            Contacts = caseRecord.Contacts;
            Subject = caseRecord.Subject;
            // The case's own Id becomes CaseId, so for case scores CaseId and Id are equal.
            CaseId = caseRecord.Id;
            // LastMediaType stands in for Media, because the case carries no single media value.
            Media = caseRecord.LastMediaType;
            LastAgentId = caseRecord.LastAgentId;
            LastAgentReporting = caseRecord.LastAgentReporting;
            LastAgentName = caseRecord.LastAgentName;
            LastQueueId = caseRecord.LastQueueId;
            LastQueueReporting = caseRecord.LastQueueReporting;
            LastQueueName = caseRecord.LastQueueName;
            Body = null;
            BodyText = null;
            Folder = null;
        }

        /// <summary>
        /// Despite the parameter name, any IndexRecordBase is accepted, including a case record.
        /// </summary>
        private ScoreRecord(IndexRecordBase mediaRecord, double score, int likes, int reuses, string lastWarningReason, DateTime dateLastWarned, string lastWarnedBy)
            : base(mediaRecord.Id)
        {
            SiteKey = mediaRecord.SiteKey;
            // These values pass through the base setters again, so they stay normalized.
            DateCreated = mediaRecord.DateCreated;
            DateModified = mediaRecord.DateModified;
            Score = score;
            Likes = likes;
            Reuses = reuses;
            LastWarningReason = lastWarningReason;
            // The parameter is not nullable, so DateLastWarned always has a value after
            // construction.
            DateLastWarned = dateLastWarned;
            LastWarnedBy = lastWarnedBy;
        }

        #endregion

        #region IScoreRecord Members

        /// <summary>
        /// Unlike the other records, these properties carry no mapping attributes.
        /// </summary>
        public double Score { get; set; }

        public int Likes { get; set; }

        public int Reuses { get; set; }

        public string LastWarningReason { get; set; }

        public DateTime? DateLastWarned { get; set; }

        public string LastWarnedBy { get; set; }

        public string Subject { get; set; }

        public string CaseId { get; set; }

        public string Media { get; set; }

        public Guid? LastAgentId { get; set; }

        public string LastAgentReporting { get; set; }

        public string LastAgentName { get; set; }

        public Guid? LastQueueId { get; set; }

        public string LastQueueReporting { get; set; }

        public string LastQueueName { get; set; }

        public IList<NestedUserNoteRecord> UserNotes { get; set; }

        public IList<NestedContactRecord> Contacts { get; set; }

        public string Body { get; set; }

        public string BodyText { get; set; }

        public string Folder { get; set; }

        #endregion
    }
}
