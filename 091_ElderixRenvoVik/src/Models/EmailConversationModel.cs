/*
 * Builds an email conversation view from a mail message, its conversation record and date strings,
 * taking either a draft path or an original path. The constructor reformats the received dates to
 * month/day/year text and computes a UTC creation time. It then passes both to
 * EmailConversationDraftModel or EmailConversationOriginalModel. Most properties have private
 * setters, so only this class can fill them.
 */
using System;
using System.Collections.Generic;
using Elderix.RenvoVik.Services;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;

namespace Elderix.RenvoVik.Models
{
    public partial class EmailConversationModel
    {
        public List<NestedAttachmentRecord> Attachments { get; private set; }
        public bool IsDraft { get; private set; }
        public bool IsReplyEnabled { get; private set; }

        public string Folder { get; private set; }
        public string Id { get; private set; }
        public string OriginalId { get; private set; }
        public string EmployeeId { get; private set; }
        public string To { get; private set; }
        public string Cc { get; private set; }
        public string Bcc { get; private set; }

        public string DraftTo { get; private set; }
        public string DraftCc { get; private set; }
        public string DraftBcc { get; private set; }
        public string From { get; private set; }
        public string Subject { get; private set; }
        public string Body { get; private set; }
        public string OriginalDateReceived { get; private set; }
        public string DateReceived { get; private set; }
        public string FailedRouteReason { get; private set; }

        public bool AllowFrom { get; set; }

        public string Signature { get; set; }
        public string Case { get; set; }
        public Guid Site { get; set; }

        /// <summary>
        /// Leaves every field at its default.
        /// </summary>
        public EmailConversationModel() { }

        public EmailConversationModel(IRebexEmail mail, string dateReceived, string dateCreated,
            MessageConversation conversation, bool isDraft, bool allowFrom = false, string originalDateReceived = "")
        {
            // Always converted, so dateReceived must match the fixed layout that GetClientDateTime
            // slices.
            DateReceived = GetClientDateTime(dateReceived);
            // An empty originalDateReceived, which is the default, leaves OriginalDateReceived
            // null.
            if (originalDateReceived != "") OriginalDateReceived = GetClientDateTime(originalDateReceived);
            // A parsable dateCreated is converted to UTC. Otherwise createdOn falls back to
            // midnight on the first day of the current month, taking year and month from local
            // time but marking the result as UTC.
            var createdOn = DateTime.TryParse(dateCreated, out var result)
                ? result.ToUniversalTime() :
                new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1, 0, 0, 0, DateTimeKind.Utc);

            // allowFrom is applied only on the draft path; the constructor does not set AllowFrom
            // for an original message.
            if (isDraft)
            {
                AllowFrom = allowFrom;
                EmailConversationDraftModel(mail, createdOn,  conversation);
            }
            else
            {
                EmailConversationOriginalModel(mail, createdOn,  conversation);
            }
        }

        /// <summary>
        /// Slices fixed positions, so the input needs at least 19 characters or Substring throws. A
        /// value shaped yyyy-MM-ddTHH:mm:ss becomes MM/dd/yyyy HH:mm:ss UTC, and any offset after
        /// the seconds is dropped, not applied.
        /// </summary>
        private static string GetClientDateTime(string dateString)
        {
            // I'm getting a 2020-12-12T21:09:26+0000 from backend.
            // So convert it so frontend can handle it.
            string month = dateString.Substring(5, 2);
            string day = dateString.Substring(8, 2);
            string year = dateString.Substring(0, 4);
            string hour = dateString.Substring(11, 2);
            string minute = dateString.Substring(14, 2);
            string second = dateString.Substring(17, 2);
            return $"{month}/{day}/{year} {hour}:{minute}:{second} UTC";
        }
    }
}
