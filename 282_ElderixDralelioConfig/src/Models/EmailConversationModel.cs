/*
 * Builds an email conversation view model from a mail object, date strings and a conversation. The
 * constructor turns the received dates into display strings, turns the creation date into a UTC
 * DateTime (falling back to the first of the current month), and then hands the mail, that date
 * and the conversation to either the draft or the original-message setup method, depending on
 * isDraft. Most properties have private setters, so only code inside the class sets them.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Elderix.DralelioConfig.Services;
using jaltaRen.MCC.Server.Common;
using System.Net.Mail;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using Newtonsoft.Json;

namespace Elderix.DralelioConfig.Models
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

        public EmailConversationModel()
        {
        }

        /// <summary>
        /// dateReceived must hold at least 19 characters for GetClientDateTime's fixed positions,
        /// or Substring throws; originalDateReceived defaults to empty and is then left null.
        /// </summary>
        public EmailConversationModel(IRebexEmail mail, string dateReceived, string dateCreated,
            MessageConversation conversation, bool isDraft, bool allowFrom = false, string originalDateReceived = "")
        {
            DateReceived = GetClientDateTime(dateReceived);

            // The conversion is skipped only when the argument equals string.Empty, which is its
            // default value.
            if (originalDateReceived != string.Empty)
            {
                OriginalDateReceived = GetClientDateTime(originalDateReceived);
            }

            // A creation date that cannot be parsed does not stop construction; a fallback date
            // replaces it.
            if (!DateTime.TryParse(dateCreated, out DateTime parsedDate))
            {
                // Takes year and month from local time but builds day 1 at 00:00 with Kind Utc;
                // for example, any unparsable date during month M of year Y gives M/1/Y midnight
                // UTC.
                DateTime now = DateTime.Now;

                // Move to start of month and strip time off of date.
                parsedDate = new DateTime(now.Year, now.Month, 1, 0, 0, 0, DateTimeKind.Utc);
            }
            else
            {
                // TryParse yields a Local or Unspecified value, which ToUniversalTime treats as
                // local time and shifts, so both branches end with a UTC date.
                parsedDate = parsedDate.ToUniversalTime();
            }

            // AllowFrom is set only on the draft path; for other mail it keeps false whatever was
            // passed, and the early return keeps the original-message setup from also running.
            if (isDraft)
            {
                AllowFrom = allowFrom;
                EmailConversationDraftModel(mail, parsedDate, conversation);
                return;
            }

            EmailConversationOriginalModel(mail, parsedDate, conversation);
        }

        /// <summary>
        /// Copies fixed character positions of a yyyy-MM-ddTHH:mm:ss string into MM/dd/yyyy
        /// HH:mm:ss followed by the literal text UTC; there is no parsing, validation or time zone
        /// conversion, so any offset in the input is ignored.
        /// </summary>
        private static string GetClientDateTime(string dateString)
        {
            //-- Postgres format: "2017-03-23T20:06:48.000Z"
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
