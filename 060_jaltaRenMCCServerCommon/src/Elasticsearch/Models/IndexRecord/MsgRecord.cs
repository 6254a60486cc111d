using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Models;
using Nest;
using Rebex.Mail;
using Attachment = Rebex.Mail.Attachment;
using PropertyName = jaltaRen.MCC.Server.Common.Models.PropertyName;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord
{
    /// <summary>
    /// The relation name here must match the Type value set in the constructor, and IdProperty
    /// makes the Id property the document id in the index.
    /// </summary>
    [ElasticsearchType(RelationName = "msgrecord", IdProperty = "Id")]
    public class MsgRecord : MediaRecordBase<PropertyName>, IMsgRecord, IndexableMsg
    {
        object IndexableMsg.ToRecord() => this;

        /// <summary>
        /// One shared property table for every instance, so GetProperty can resolve a field name
        /// without building a record first.
        /// </summary>
        private static readonly MsgProperties mProperties = new MsgProperties();
        /// <summary>
        /// Kept as a constant because the Nested attribute on Attachments needs a compile-time
        /// name, and other code in the assembly can refer to the same name.
        /// </summary>
        internal const string AttachmentsPropertyName = "attachments";

        /// <summary>
        /// Hands the shared table to the base class, so every MsgRecord reports the same property
        /// set.
        /// </summary>
        protected override IIndexRecordProperties Properties => mProperties;

        /// <summary>
        /// Specifies the path to the index file which store the communication associated with the <see cref="IMsgRecord"/>
        /// <example>{UserID}_{AOR}_{YYYYMMDD}_{SMTPAccountID}_{ClosedDateUTC}.mcc</example>
        /// </summary>
        [Text(Name = "archivepath", Store = true)]
        public string ArchivePath { get; set; }

        /// <summary>
        /// Specifies the text the customer one corresponding to a <see cref="IMsgRecord.Subject"/> 
        /// </summary>
        [Text(Name = "customertext", Store = true)]
        public string CustomerText { get; set; }

        /// <summary>
        /// Specifies the last warning reason for a particular <see cref="IMsgRecord"/>
        /// </summary>
        [Text(Name = "lastwarningreason", Store = true)]
        public string LastWarningReason { get; set; }

        /// <summary>
        /// Specifies the <see cref="IUserRecord"/> who last warned the record.
        /// </summary>
        [Text(Name = "lastwarnedby", Store = true)]
        public string LastWarnedBy { get; set; }

        /// <summary>
        /// Specified if the <see cref="IMsgRecord"/> references a draft <see cref="IMsgRecord"/>'s <see cref="IMediaRecordBase.Id"/>
        /// </summary>
        [Text(Name = "draftid", Store = true)]
        public string DraftId { get; set; }

        /// <summary>
        /// Specifies the Draft to field.
        /// </summary>
        [Text(Name = "draftto", Store = true)]
        public string DraftTo { get; set; }

        /// <summary>
        /// Specified if the <see cref="IMsgRecord"/> references a sent <see cref="IMsgRecord"/>'s <see cref="IMediaRecordBase.Id"/>
        /// </summary>
        [Text(Name = "sentid", Store = true)]
        public string SentId { get; set; }

        /// <summary>
        /// Specifies if this <see cref="IMsgRecord"/> if a reply of another <see cref="IMsgRecord"/>
        /// </summary>
        [Text(Name = "originalmessageidreplyingto", Store = true)]
        public string OriginalMessageIdReplyingTo { get; set; }

        /// <summary>
        /// Specifies if this <see cref="IMsgRecord"/> if a forward of another <see cref="IMsgRecord"/>
        /// </summary>
        [Text(Name = "originalmessageidforwardingfrom", Store = true)]
        public string OriginalMessageIdForwardingFrom { get; set; }

        /// <summary>
        /// Specified if the <see cref="IMsgRecord"/> is a duplicate of another <see cref="IMediaRecordBase"/>'s <see cref="IMediaRecordBase.Id"/>
        /// </summary>
        [Text(Name = "duplicateof", Store = true)]
        public string DuplicateOf { get; set; }

        /// <summary>
        /// specifies if the <see cref="IMsgRecord"/> includes a <see cref="Models.GlobalReplyTemplate.Id"/> in its contents 
        /// </summary>
        [Text(Name = "globalreplytemplateid", Store = true)]
        public string GlobalReplyTemplateId { get; set; }

        /// <summary>
        /// specifies the body of the email.
        /// Not indexable
        /// </summary>
        [Text(Name = "body", Store = true, Index = false)]
        public string Body { get; set; }

        /// <summary>
        /// specifies the textual part of the email body
        /// </summary>
        [Text(Name = "bodytext", Store = true, Fielddata = true)]
        public string BodyText { get; set; }

        /// <summary>
        /// specifies the CC Names as they appear in the CC field
        /// </summary>
        [Text(Name = "ccnames", Store = true, Fielddata = true)]
        public string CcNames { get; set; }

        /// <summary>
        /// specifies the CC Addresses as they appear in the CC field
        /// </summary>
        [Text(Name = "ccaddresses", Store = true, Fielddata = true)]
        public string CcAddresses { get; set; }

        /// <summary>
        /// specifies the BCC Names as they appear in the BCC field
        /// </summary>
        [Text(Name = "bccnames", Store = true, Fielddata = true)]
        public string BccNames { get; set; }

        /// <summary>
        /// specifies the BCC Addresses as they appear in the BCC field
        /// </summary>
        [Text(Name = "bccaddresses", Store = true, Fielddata = true)]
        public string BccAddresses { get; set; }

        /// <summary>
        /// Specifies the Draft Cc field.
        /// </summary>
        [Text(Name = "draftcc", Store = true)]
        public string DraftCc { get; set; }

        /// <summary>
        /// Specifies the Draft Bcc field.
        /// </summary>
        [Text(Name = "draftbcc", Store = true)]
        public string DraftBcc { get; set; }

        /// <summary>
        /// Backing field, so the setter can normalise the value before it is stored.
        /// </summary>
        private DateTime? mDateLastWarned;

        /// <summary>
        /// Specifies a datettime value for when this <see cref="IMsgRecord"/> was last warned
        /// </summary>
        [Date(Format = "date_optional_time", Name = "datelastwarned", Store = true)]
        public DateTime? DateLastWarned
        {
            get
            {
                return mDateLastWarned;
            }
            set
            {
                // Normalised on every assignment, so the stored value is always UTC with at most
                // three fractional digits, matching millisecond precision in the index; null stays
                // null.
                mDateLastWarned = value.ToUtcMillisecondsTruncatedToThreeDigits();
            }
        }

        /// <summary>
        /// Specifies the id of the smtp account that was used to send the email.
        /// </summary>
        [Keyword(Name = "smtpid", Store = true)]
        public Guid? SmtpId { get; set; }

        /// <summary>
        /// Specifies the number of sent attempts against the SMTP server stored in <see cref="IMsgRecord.SmtpId"/>
        /// </summary>
        [Number(Name = "sendattempts", Store = true)]
        public int? SendAttempts { get; set; }

        /// <summary>
        /// Specifies the number of likes a template has
        /// </summary>
        [Number(Name = "likes", Store = true)]
        public int? Likes { get; set; }

        /// <summary>
        /// Specifies the number of reuses a template has
        /// </summary>
        [Number(Name = "reuses", Store = true)]
        public int? Reuses { get; set; }

        /// <summary>
        /// Specifies if the message indexed was migrated over from the files
        /// </summary>
        [Boolean(Name = "ismigrated", Store = true)]
        public bool? IsMigrated { get; set; }

        /// <summary>
        /// Has no documentation; like the other nullable flags it holds null when unset.
        /// </summary>
        [Boolean(Name = "suggestable", Store = true)]
        public bool? Suggestable { get; set; }


        /// <summary>
        /// Specifies the attachments that the <see cref="IMsgRecord"/> includes
        /// </summary>
        [Nest.Nested(Name = AttachmentsPropertyName, Store = true)]
        public List<NestedAttachmentRecord> Attachments { get; set; }

        /// <summary>
        /// Type is set here to the same name as the RelationName on the class attribute; the two
        /// must stay equal.
        /// </summary>
        public MsgRecord(string id) : base(id)
        {
            Type = "msgrecord";
        }

        /// <summary>
        /// Appends to any attachments already present and never replaces them, so calling this
        /// twice with the same list records each attachment twice.
        /// </summary>
        public void AddAttachments(IEnumerable<Attachment> attachments, bool includeContent = true)
        {
            // Null or empty input returns without touching the list, so Attachments stays null
            // when there were never any attachments.
            if (attachments == null || !attachments.Any())
            {
                return;
            }

            // Materialised once so the sequence is not enumerated again after the Any check.
            var attachmentsList = attachments as IList<Attachment> ?? attachments.ToList();
            if (Attachments == null)
            {
                Attachments = new List<NestedAttachmentRecord>();
            }

            // Content is kept only when includeContent is true and the attachment is indexable;
            // otherwise only the file name and size are recorded, with empty content.
            Attachments.AddRange(attachmentsList.Select(a =>
                includeContent && a.IsIndexable() ?
                    new NestedAttachmentRecord(a) : new NestedAttachmentRecord(a.FileName, string.Empty, a.GetSize())));
        }

        /// <summary>
        /// Equality uses Id alone, so two records with the same Id count as equal even when their
        /// other fields differ. This throws if Id is null.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as MsgRecord;
            return other != null && Id.Equals(other.Id);
        }

        /// <summary>
        /// Must stay consistent with Equals, so it hashes only the Id.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        /// <summary>
        /// Returns null when no property matches, and throws if more than one property claims the
        /// same name.
        /// </summary>
        internal static PropertyInfo GetProperty(PropertyName propertyName)
        {
            return mProperties.SingleOrDefault(p => p.IsPropertyName(propertyName));
        }
    }
}
