/*
 * Extends the media record with message fields. These are the archive path, draft and sent ids,
 * and the ids of the message it replies to, forwards from or duplicates. It also carries the body
 * in two forms, carbon-copy names and addresses, SMTP send state, like, reuse and warning details,
 * and attachments. As in its base, every member is get-only.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord
{
    public interface IMsgRecord : IMediaRecordBase
    {
        string ArchivePath { get; }
        string DraftId { get; }
        string DraftTo { get; }
        string SentId { get; }
        string OriginalMessageIdReplyingTo { get; }
        string OriginalMessageIdForwardingFrom { get; }
        string DuplicateOf { get; }
        string Body { get; }
        string BodyText { get; }
        string CustomerText { get; }
        string CcNames { get; }
        string CcAddresses { get; }
        string BccNames { get; }
        string BccAddresses { get; }
        string DraftCc { get; }
        string DraftBcc { get; }
        /// <summary>
        /// Because these numbers and flags are nullable, a record can report no value, which is
        /// distinct from zero or false.
        /// </summary>
        Guid? SmtpId { get; }
        int? SendAttempts { get; }
        int? Likes { get; }
        int? Reuses { get; }
        Boolean? Suggestable { get; }
        string LastWarningReason { get; }
        DateTime? DateLastWarned { get; }
        string LastWarnedBy { get; }
        Boolean? IsMigrated { get; }
        string GlobalReplyTemplateId { get; }
        List<NestedAttachmentRecord> Attachments { get; }

    }

}
