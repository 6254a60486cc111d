/*
 * Flattens a message record or a voice record into one indexable conversation document. Each
 * public constructor first chains to the private constructor, which copies the fields both media
 * share and passes the id to IndexRecordBase. Only then does the constructor body fill the fields
 * specific to its own medium. The voice constructor nulls every message-only field, and the
 * message constructor nulls CallRecording, so a single record type can carry either kind. Either
 * way, the fields of the other medium are left null.
 */
using jaltaRen.MCC.Server.Common.Models;
// ReSharper disable InconsistentNaming

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord
{
    using System;
    using System.Collections.Generic;

    public class ConversationRecord : IndexRecordBase, IConversationRecord
    {
        /// <summary>
        /// The message record must be a MediaRecordBase&lt;PropertyName&gt; at run time, or the
        /// cast throws InvalidCastException before anything is copied. The final cast to
        /// IMediaRecordBase is what selects the private shared constructor instead of this one.
        /// </summary>
        public ConversationRecord(IMsgRecord msgRecord) : this((IMediaRecordBase)(MediaRecordBase<PropertyName>)msgRecord)
        {
            // Messages have no call recording; this is the one voice-only field.
            CallRecording = null;
            ArchivePath = msgRecord.ArchivePath;
            // This overwrites the Temporary value that the shared constructor already copied
            // through the base view, so the message record's own value is kept.
            Temporary = msgRecord.Temporary;
            DraftId = msgRecord.DraftId;
            DraftTo = msgRecord.DraftTo;
            SentId = msgRecord.SentId;
            OriginalMessageIdReplyingTo = msgRecord.OriginalMessageIdReplyingTo;
            OriginalMessageIdForwardingFrom = msgRecord.OriginalMessageIdForwardingFrom;
            DuplicateOf = msgRecord.DuplicateOf;
            Body = msgRecord.Body;
            BodyText = msgRecord.BodyText;
            CustomerText = msgRecord.CustomerText;
            CcNames = msgRecord.CcNames;
            CcAddresses = msgRecord.CcAddresses;
            BccNames = msgRecord.BccNames;
            BccAddresses = msgRecord.BccAddresses;
            DraftCc = msgRecord.DraftCc;
            DraftBcc = msgRecord.DraftBcc;
            SmtpId = msgRecord.SmtpId;
            SendAttempts = msgRecord.SendAttempts;
            Likes = msgRecord.Likes;
            Reuses = msgRecord.Reuses;
            Suggestable = msgRecord.Suggestable;
            LastWarningReason = msgRecord.LastWarningReason;
            DateLastWarned = msgRecord.DateLastWarned;
            LastWarnedBy = msgRecord.LastWarnedBy;
            IsMigrated = msgRecord.IsMigrated;
            // The attachment list is assigned by reference, so changes to it show up in both
            // records.
            Attachments = msgRecord.Attachments;
            GlobalReplyTemplateId = msgRecord.GlobalReplyTemplateId;
        }

        /// <summary>
        /// This has the same cast rule as the message constructor, but with
        /// MediaRecordBase&lt;VoicePropertyName&gt;. A record of another type throws
        /// InvalidCastException.
        /// </summary>
        public ConversationRecord(IVoiceRecord voiceRecord) : this((IMediaRecordBase)(MediaRecordBase<VoicePropertyName>)voiceRecord)
        {
            CallRecording = voiceRecord.CallRecording;
            Temporary = voiceRecord.Temporary;
            // From here on, every message-only field is cleared explicitly, so a voice document
            // has no message data.
            ArchivePath = null;
            DraftId = null;
            DraftTo = null;
            SentId = null;
            OriginalMessageIdReplyingTo = null;
            OriginalMessageIdForwardingFrom = null;
            DuplicateOf = null;
            Body = null;
            BodyText = null;
            CustomerText = null;
            CcNames = null;
            CcAddresses = null;
            BccNames = null;
            BccAddresses = null;
            DraftCc = null;
            DraftBcc = null;
            SmtpId = null;
            SendAttempts = null;
            Likes = null;
            Reuses = null;
            Suggestable = null;
            LastWarningReason = null;
            DateLastWarned = null;
            LastWarnedBy = null;
            IsMigrated = null;
            Attachments = null;
            GlobalReplyTemplateId = null;
        }

        /// <summary>
        /// The base class receives only the id. Every other shared field is copied here and runs
        /// before the body of either public constructor.
        /// </summary>
        private ConversationRecord(IMediaRecordBase mediaRecord):base(mediaRecord.Id)
        {
            Media = mediaRecord.Media;
            Folder = mediaRecord.Folder;
            HandlingState = mediaRecord.HandlingState;
            Case = mediaRecord.Case;
            Ticket = mediaRecord.Ticket;
            Subject = mediaRecord.Subject;
            To = mediaRecord.To;
            ToNames = mediaRecord.ToNames;
            From = mediaRecord.From;
            FromName = mediaRecord.FromName;
            RingAttempts = mediaRecord.RingAttempts;
            FailedRouteReason = mediaRecord.FailedRouteReason;
            DateReceived = mediaRecord.DateReceived;
            // The string form is copied next to DateReceived as it stands; the two are not checked
            // against each other.
            LongDateReceived = mediaRecord.LongDateReceived;
            DateAnswered = mediaRecord.DateAnswered;
            DateCompleted = mediaRecord.DateCompleted;
            LastQueueId = mediaRecord.LastQueueId;
            LastQueueReporting = mediaRecord.LastQueueReporting;
            LastQueueName = mediaRecord.LastQueueName;
            LastAgentId = mediaRecord.LastAgentId;
            LastAgentReporting = mediaRecord.LastAgentReporting;
            LastAgentAction = mediaRecord.LastAgentAction;
            LastAgentActionDate = mediaRecord.LastAgentActionDate;
            HandlingEmployeeId = mediaRecord.HandlingEmployeeId;
            LastEmployeeName = mediaRecord.LastEmployeeName;
            // Both public constructors assign Temporary again after this line, so the value set
            // here never survives.
            Temporary = mediaRecord.Temporary;
            // The dictionary and both lists below are shared with the source record, not copied.
            Variables = mediaRecord.Variables;
            Contacts = mediaRecord.Contacts;
            Directory = mediaRecord.Directory;
            SiteKey = mediaRecord.SiteKey;
            DateCreated = mediaRecord.DateCreated;
            DateModified = mediaRecord.DateModified;
        }

        public string Media { get; set; }

        public string Folder { get; set; }

        public string HandlingState { get; set; }

        public string Case { get; set; }

        public string Ticket { get; set; }

        public string Subject { get; set; }

        public string To { get; set; }

        public string ToNames { get; set; }

        public string From { get; set; }

        public string FromName { get; set; }

        public int? RingAttempts { get; set; }

        public string FailedRouteReason { get; set; }

        /// <summary>
        /// The date fields are nullable, so a conversation not yet answered or completed keeps null
        /// here.
        /// </summary>
        public DateTime? DateReceived { get; set; }

        public string LongDateReceived { get; set; }

        public DateTime? DateAnswered { get; set; }

        public DateTime? DateCompleted { get; set; }

        /// <summary>
        /// The queue, agent and employee ids are nullable Guids, which lets an unrouted
        /// conversation carry none.
        /// </summary>
        public Guid? LastQueueId { get; set; }

        public string LastQueueReporting { get; set; }

        public string LastQueueName { get; set; }

        public Guid? LastAgentId { get; set; }

        public string LastAgentReporting { get; set; }

        public string LastAgentAction { get; set; }

        public DateTime? LastAgentActionDate { get; set; }

        public Guid? HandlingEmployeeId { get; set; }

        public string LastEmployeeName { get; set; }

        /// <summary>
        /// This holds per-conversation variables; the key type is used as it stands.
        /// </summary>
        public Dictionary<ImplicitlyLowerCasedKey, object> Variables { get; set; }

        public List<NestedContactRecord> Contacts { get; set; }

        public List<NestedDirectoryRecord> Directory { get; set; }

        /// <summary>
        /// Temporary is set for both media. The properties after it are message-only, except
        /// CallRecording, which is voice-only.
        /// </summary>
        public string Temporary { get; set; }
        public string ArchivePath { get; set; }
        public string DraftId { get; set; }
        public string DraftTo { get; set; }
        public string SentId { get; set; }
        public string OriginalMessageIdReplyingTo { get; set; }
        public string OriginalMessageIdForwardingFrom { get; set; }
        public string DuplicateOf { get; set; }
        public string Body { get; set; }
        public string BodyText { get; set; }
        public string CustomerText { get; set; }
        public string CcNames { get; set; }
        public string CcAddresses { get; set; }
        public string BccNames { get; set; }
        public string BccAddresses { get; set; }
        public string DraftCc { get; set; }
        public string DraftBcc { get; set; }
        /// <summary>
        /// The counters and flags from here to IsMigrated are nullable. A voice record leaves them
        /// all null rather than zero or false.
        /// </summary>
        public Guid? SmtpId { get; set; }
        public int? SendAttempts { get; set; }
        public int? Likes { get; set; }
        public int? Reuses { get; set; }
        public bool? Suggestable { get; set; }
        public string LastWarningReason { get; set; }
        public DateTime? DateLastWarned { get; set; }
        public string LastWarnedBy { get; set; }
        public bool? IsMigrated { get; set; }
        public string GlobalReplyTemplateId { get; set; }
        public List<NestedAttachmentRecord> Attachments { get; set; }
        /// <summary>
        /// Only the voice constructor fills this; it stays null for messages.
        /// </summary>
        public string CallRecording { get; set; }
    }
}
