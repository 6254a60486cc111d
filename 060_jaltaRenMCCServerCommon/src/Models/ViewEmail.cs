using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.Storage.Common.Models;

namespace jaltaRen.MCC.Server.Common.Models {

    /// <summary>
    /// encapsulates info about a MessageConversation queued for viewing in the MCC UI
    /// </summary>
    public class ViewEmail {
        /// <summary>
        /// list of attachments available for this email
        /// </summary>
        public List<NestedAttachmentRecord> Attachments { get; private set; }

        /// <summary>
        /// whether the conversation is in a draft state or not
        /// </summary>
        public bool IsDraft { get; private set; }

        /// <summary>
        /// whether or not a reply is enabled for this conversation
        /// </summary>
        public bool IsReplyEnabled { get; private set; }

        /// <summary>
        /// the folder the conversation currently resides in
        /// </summary>
        public string Folder { get; private set; }

        /// <summary>
        /// the id of the conversation
        /// </summary>
        public string Id { get; private set; }

        /// <summary>
        /// the id of the email on which this conversation is based.  the original conversation if this is a forward/reply, 
        /// or the master conversation if no forwards/replies are yet available.
        /// </summary>
        public string OriginalId { get; private set; }

        /// <summary>
        /// employee id associated with this conversation.  This is the employee assigned to handle this service request
        /// </summary>
        public string EmployeeId { get; private set; }

        /// <summary>
        /// the recipient(s) of the conversation
        /// </summary>
        public string To { get; private set; }

        /// <summary>
        /// the cc recipients of the conversation
        /// </summary>
        public string Cc { get; private set; }

        /// <summary>
        /// the bcc recipients of the conversation
        /// </summary>
        public string Bcc { get; private set; }

        /// <summary>
        /// any draft properties for the recipients.
        /// </summary>
        public string DraftTo { get; private set; }

        /// <summary>
        /// any draft properties for the recipients.
        /// </summary>
        public string DraftCc { get; private set; }

        /// <summary>
        /// any draft properties for the recipients.
        /// </summary>
        public string DraftBcc { get; private set; }

        /// <summary>
        /// the sender address(es)
        /// </summary>
        public string From { get; private set; }

        /// <summary>
        /// the conversation subject
        /// </summary>
        public string Subject { get; private set; }

        /// <summary>
        /// the conversation body
        /// </summary>
        public string Body { get; private set; }

        /// <summary>
        /// url used to save any changes made to an editable conversation
        /// </summary>
        public string SaveUrl => "/mccwa/email/save/";

        /// <summary>
        /// url used to send changes made to an editable conversation
        /// </summary>
        public string SendUrl => "/mccwa/email/send/";

        /// <summary>
        /// url for forward
        /// </summary>
        public string SendForwardUrl => "/mccwa/email/SendForward/";

        /// <summary>
        /// url used attach a file to the conversation
        /// </summary>
        public string AttachUrl => "/mccwa/api/EmailAttachment/Attach/" + Id;

        /// <summary>
        /// url used add an inline embed attachment
        /// </summary>
        public string EmbedUrl => "/mccwa/api/EmailAttachment/Embed/" + Id;

        /// <summary>
        /// url used attach a file to the conversation for old IE browsers
        /// </summary>
        public string AttachLegacyUrl => "/mccwa/api/EmailAttachmentIELegacy/Attach/" + Id;

        /// <summary>
        /// url used add an inline embed attachment for old IE browsers
        /// </summary>
        public string EmbedLegacyUrl => "/mccwa/api/EmailAttachmentIELegacy/Embed/" + Id;

        /// <summary>
        /// url used request the contents of an attachment
        /// </summary>
        public string AttachmentUrl => "/mccwa/api/EmailAttachment/SingleAttachment/" + Id;

        /// <summary>
        /// url used to request all attachments associated with this conversation be removed.
        /// </summary>
        public string AttachmentDeleteAllUrl => "/mccwa/api/EmailAttachment/AllAttachmentRemove/" + Id;

        /// <summary>
        /// url to request an attachment associated with this conversation be removed.
        /// </summary>
        public string AttachmentDeleteUrl => "/mccwa/api/EmailAttachment/SingleAttachmentRemove/" + Id;

        /// <summary>
        /// url to generate a reply based on this conversation
        /// </summary>
        public string ReplyUrl => "/mccwa/email/reply/" + Id + "/" + EmployeeId;

        /// <summary>
        /// url to generate a reply all based on this conversation
        /// </summary>
        public string ReplyAllUrl => "/mccwa/email/replyall/" + Id + "/" + EmployeeId;

        /// <summary>
        /// url to generate a forward based on this conversation
        /// </summary>
        public string ForwardUrl => "/mccwa/email/forward/" + Id + "/" + EmployeeId;

        /// <summary>
        /// the datetime the email was received at the server.  This is the email's timestamp.  it is also the datetime
        /// that all email sorting within a folder is based on.
        /// </summary>
        public string DateReceived { get; private set; }

        /// <summary>
        /// Original datetime the email was received at the server.  This is the email's timestamp if mail is in past folder.
        /// </summary>
        public string OriginalDateReceived { get; private set; }

        /// <summary>
        /// the reason the email failed to route.  
        /// </summary>
        public string FailedRouteReason { get; private set; }

        /// <summary>
        /// the action type for which it was dispatched.
        /// </summary>
        public ActionType ActionType { get; private set; }

        /// <summary>
        /// Builds the view from a stored conversation. dateReceived must be a round-trip UTC string
        /// at least 19 characters long, or formatting throws; dateCreated may be missing or
        /// invalid.
        /// </summary>
        public ViewEmail(IEmail mail, string dateReceived, string dateCreated, MessageConversation conversation, bool isDraft, ActionType actionType = ActionType.Message, string originalDateReceived = "") {
            this.ActionType = actionType;
            this.DateReceived = GetClientDateTime(dateReceived);

            // Only the empty-string default is skipped; a null originalDateReceived still reaches
            // GetClientDateTime and throws there.
            if (originalDateReceived != "") {
                this.OriginalDateReceived = GetClientDateTime(originalDateReceived);
            }

            DateTime serverDateCreated;

            // The created date is the time key passed to LoadProperties and GetAttachments, so an
            // unparsable value needs a deterministic fallback rather than an exception.
            if (!DateTime.TryParse(dateCreated, out serverDateCreated)) {
                // bad or missing date
                // beginning of current month
                DateTime today = DateTime.Now;
                // Fallback is the first day of the current local month at midnight, stamped as
                // UTC; for example, any day in March gives 03/01 00:00 UTC.
                serverDateCreated = new DateTime(today.Year, today.Month, 1, 0, 0, 0, DateTimeKind.Utc);
            } else {
                // A parsed value is normalised to UTC so both branches hand the loaders the same
                // kind of date.
                serverDateCreated = serverDateCreated.ToUniversalTime();
            }

            // Drafts read the DraftTo/Cc/Bcc recipients only, while received mail also formats the
            // sent To/Cc/Bcc lists.
            if (isDraft) {
                this.ViewDraftEmail(mail, serverDateCreated, conversation);
            } else {
                this.ViewOriginalEmail(mail, serverDateCreated, conversation);
            }
        }

        /// <summary>
        /// A draft can never be replied to, and its To, Cc and Bcc stay null because only the draft
        /// recipient fields are loaded.
        /// </summary>
        private void ViewDraftEmail(IEmail mail, DateTime serverDateCreated, MessageConversation draftConversation) {
            this.IsDraft = true;
            this.IsReplyEnabled = false;

            var props = draftConversation.LoadProperties(
                serverDateCreated,
                PropertyName.Folder,
                PropertyName.Id,
                PropertyName.OriginalMessageIdReplyingTo,
                PropertyName.OriginalMessageIdForwardingFrom,
                PropertyName.HandlingEmployeeId,
                PropertyName.DraftTo,
                PropertyName.DraftCc,
                PropertyName.DraftBcc,
                PropertyName.From,
                PropertyName.FromName,
                PropertyName.Body,
                PropertyName.Subject,
                PropertyName.FailedRouteReason);

            this.Folder = draftConversation.GetProperty(props, PropertyName.Folder);
            // The reply source wins; the forward source is used only when the reply id is null or
            // whitespace.
            this.OriginalId = draftConversation.GetProperty(props, string.IsNullOrWhiteSpace(draftConversation.GetProperty(props, PropertyName.OriginalMessageIdReplyingTo)) ? PropertyName.OriginalMessageIdForwardingFrom : PropertyName.OriginalMessageIdReplyingTo);
            this.Id = draftConversation.GetProperty(props, PropertyName.Id);
            this.EmployeeId = draftConversation.GetProperty(props, PropertyName.HandlingEmployeeId);
            this.DraftTo = draftConversation.GetProperty(props, PropertyName.DraftTo);
            this.DraftCc = draftConversation.GetProperty(props, PropertyName.DraftCc);
            this.DraftBcc = draftConversation.GetProperty(props, PropertyName.DraftBcc);
            // From stays empty when there is no address, so the client never shows a bare " <>";
            // otherwise it reads "Name <address>".
            this.From = string.IsNullOrWhiteSpace(draftConversation.GetProperty(props, PropertyName.From)) ? string.Empty : string.Format("{0} <{1}>", draftConversation.GetProperty(props, PropertyName.FromName), draftConversation.GetProperty(props, PropertyName.From));
            this.Subject = draftConversation.GetProperty(props, PropertyName.Subject);
            // Inline cid references in the body are rewritten against this conversation id, so Id
            // must be set first.
            this.Body = mail.ConvertCidToEmbedded(draftConversation.GetProperty(props, PropertyName.Body), this.Id, messageLoaded: false);
            this.FailedRouteReason = draftConversation.GetProperty(props, PropertyName.FailedRouteReason);
            this.Attachments = draftConversation.GetAttachments(serverDateCreated);
        }

        private void ViewOriginalEmail(IEmail mail, DateTime serverDateCreated, MessageConversation originalConversation) {

            var props = originalConversation.LoadProperties(
                serverDateCreated,
                PropertyName.Folder,
                PropertyName.Id,
                PropertyName.OriginalMessageIdReplyingTo,
                PropertyName.OriginalMessageIdForwardingFrom,
                PropertyName.HandlingEmployeeId,
                PropertyName.To,
                PropertyName.ToNames,
                PropertyName.CcAddresses,
                PropertyName.CcNames,
                PropertyName.BccAddresses,
                PropertyName.BccNames,
                PropertyName.From,
                PropertyName.FromName,
                PropertyName.Body,
                PropertyName.Subject,
                PropertyName.DraftTo,
                PropertyName.DraftCc,
                PropertyName.DraftBcc,
                PropertyName.FailedRouteReason);

            this.Folder = originalConversation.GetProperty(props, PropertyName.Folder);
            // Reply is offered only for items currently in the inbox, and the draft flag here
            // comes from the folder rather than the caller.
            this.IsReplyEnabled = this.Folder == FolderNames.Inbox.ToString();
            this.IsDraft = this.Folder == FolderNames.Draft.ToString();

            this.Id = originalConversation.GetProperty(props, PropertyName.Id);
            this.EmployeeId = originalConversation.GetProperty(props, PropertyName.HandlingEmployeeId);
            // Addresses and names are stored as parallel ';'-separated lists that are matched by
            // position.
            var toAddrs = originalConversation.GetProperty(props, PropertyName.To).Split(';');
            var toNames = originalConversation.GetProperty(props, PropertyName.ToNames).Split(';');
            var ccAddrs = originalConversation.GetProperty(props, PropertyName.CcAddresses).Split(';');
            var ccNames = originalConversation.GetProperty(props, PropertyName.CcNames).Split(';');
            var bccAddrs = originalConversation.GetProperty(props, PropertyName.BccAddresses).Split(';');
            var bccNames = originalConversation.GetProperty(props, PropertyName.BccNames).Split(';');

            var tempList = new List<string>();

            // An empty slot, such as the one a trailing ';' produces, is skipped. The names list
            // must have at least as many entries as the address list, or indexing throws.
            for (var i = 0; i < toAddrs.Count(); ++i) {
                if (!string.IsNullOrWhiteSpace(toAddrs[i])) {
                    // Example: To "a@x;b@y" and ToNames "A;B" give "A <a@x>; B <b@y>".
                    tempList.Add(string.Format("{0} <{1}>", toNames[i], toAddrs[i]));
                }
            }

            this.To = string.Join("; ", tempList);

            tempList = new List<string>();

            for (var i = 0; i < ccAddrs.Count(); ++i) {
                if (!string.IsNullOrWhiteSpace(ccAddrs[i])) {
                    tempList.Add(string.Format("{0} <{1}>", ccNames[i], ccAddrs[i]));
                }
            }

            this.Cc = string.Join("; ", tempList);

            tempList = new List<string>();

            for (var i = 0; i < bccAddrs.Count(); ++i) {
                if (!string.IsNullOrWhiteSpace(bccAddrs[i])) {
                    tempList.Add(string.Format("{0} <{1}>", bccNames[i], bccAddrs[i]));
                }
            }

            this.Bcc = string.Join("; ", tempList);
            this.From = string.IsNullOrWhiteSpace(originalConversation.GetProperty(props, PropertyName.From)) ? string.Empty : string.Format("{0} <{1}>", originalConversation.GetProperty(props, PropertyName.FromName), originalConversation.GetProperty(props, PropertyName.From));
            this.Subject = originalConversation.GetProperty(props, PropertyName.Subject);
            this.DraftTo = originalConversation.GetProperty(props, PropertyName.DraftTo);
            this.DraftCc = originalConversation.GetProperty(props, PropertyName.DraftCc);
            this.DraftBcc = originalConversation.GetProperty(props, PropertyName.DraftBcc);
            // This runs after Id is assigned, because the cid rewrite builds links from it.
            this.Body = mail.ConvertCidToEmbedded(originalConversation.GetProperty(props, PropertyName.Body), this.Id, messageLoaded: false);
            this.FailedRouteReason = originalConversation.GetProperty(props, PropertyName.FailedRouteReason);
            this.Attachments = originalConversation.GetAttachments(serverDateCreated);
        }

        /// <summary>
        /// for a server supplied date UTC (2019-02-20T01:25:19.0630281Z, this will extract the month, date, year, hour, minute, and  seconds to provide a 
        /// time string string similar to this "02/20/2019 01:25:19 UTC"
        /// </summary>
        /// <param name="dateString">the date to convert</param>
        /// <returns>the formatted UTC date.</returns>
        private static string GetClientDateTime(string dateString) {
            // Fixed offsets assume the yyyy-MM-ddTHH:mm:ss layout: "2019-02-20T01:25:19.06Z"
            // becomes "02/20/2019 01:25:19 UTC". The text is not parsed, so no timezone conversion
            // happens.
            string month = dateString.Substring(5, 2);
            string day = dateString.Substring(8, 2);
            string year = dateString.Substring(0, 4);
            string hour = dateString.Substring(11, 2);
            string minutes = dateString.Substring(14, 2);
            string seconds = dateString.Substring(17, 2);

            return $"{month}/{day}/{year} {hour}:{minutes}:{seconds} UTC";
        }
    }
}
