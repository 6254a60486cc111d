/*
 * Builds a read-only view of one message conversation for display. The received date string is
 * reformatted for the client, and the created date selects which stored properties are loaded.
 * Folder, id, addresses, subject and handling employee come from the conversation, and replies are
 * enabled only when the folder is Open. ReplyUrl is composed from Id and EmployeeId each time it
 * is read.
 */
using System;
using jaltaRen.Storage.Common.Models;

namespace jaltaRen.MCC.Server.Common.Models
{
    public class ViewOpenMedia
    {
        public string Folder { get; private set; }
        public string Id { get; private set; }
        public string EmployeeId { get; private set; }
        public string To { get; private set; }
        public string From { get; private set; }
        public string Subject { get; private set; }
        public string DateReceived { get; private set; }
        public bool IsReplyEnabled { get; private set; }
        /// <summary>
        /// Built on every read, so an empty Id or EmployeeId yields an empty path segment.
        /// </summary>
        public string ReplyUrl { get { return "/mccwa/openmedia/replyopenmedia/" + Id + "/" + EmployeeId; } }
        public string PreviewUrl { get; private set; }
        public string TargetUri { get; private set; }
        public string TargetUriEmbeded { get; private set; }
        public string HistoryUrl { get; private set; }
        public ActionType ActionType { get; private set; }

        public ViewOpenMedia(string dateReceived, string dateCreated, MessageConversation conversation,
            string previewUrl = "", string targetUri = "", string targetUriEmbeded = "", string historyUrl = "", ActionType actionType = ActionType.MccMessagePreview)
        {
            ActionType = actionType;
            DateReceived = GetClientDateTime(dateReceived);
            PreviewUrl = previewUrl;
            TargetUri = targetUri;
            TargetUriEmbeded = targetUriEmbeded;
            HistoryUrl = historyUrl;

            // An unparsable created date falls back to midnight on the first day of the current
            // local month, marked as UTC; a parsable one is converted to UTC.
            if (!DateTime.TryParse(dateCreated, out DateTime serverDateCreated))
            {
                var now = DateTime.Now;
                serverDateCreated = new DateTime(now.Year, now.Month, 1, 0, 0, 0, DateTimeKind.Utc);
            }
            else
                serverDateCreated = serverDateCreated.ToUniversalTime();

            SetOpenMediaProperties(serverDateCreated, conversation);
        }
        private void SetOpenMediaProperties(DateTime serverDateCreated, MessageConversation originalConversation)
        {
            // The created date is passed so the lookup uses the conversation's stored properties
            // for that point in time.
            var propertyResults = originalConversation.LoadProperties(serverDateCreated, PropertyName.Folder, PropertyName.Id, PropertyName.To, PropertyName.From, PropertyName.Subject);
            Folder = originalConversation.GetProperty(propertyResults, PropertyName.Folder);
            // Replies are offered only when the folder text equals the Open folder name exactly.
            IsReplyEnabled = Folder == FolderNames.Open.ToString();
            Id = originalConversation.GetProperty(propertyResults, PropertyName.Id);
            EmployeeId = originalConversation.GetProperty(propertyResults, PropertyName.HandlingEmployeeId);
            To = originalConversation.GetProperty(propertyResults, PropertyName.To);
            From = originalConversation.GetProperty(propertyResults, PropertyName.From);
            Subject = originalConversation.GetProperty(propertyResults, PropertyName.Subject);
        }

        /// <summary>
        /// Cuts fixed positions without checking separators, so the input must be at least 19
        /// characters long or Substring throws. For example, a string shaped "YYYY-MM-DDThh:mm:ss"
        /// becomes "MM/DD/YYYY hh:mm:ss UTC".
        /// </summary>
        private static string GetClientDateTime(string dateString)
        {
            var year = dateString.Substring(0, 4);
            var month = dateString.Substring(5, 2);
            var day = dateString.Substring(8, 2);
            var hr = dateString.Substring(11, 2);
            var min = dateString.Substring(14, 2);
            var sec = dateString.Substring(17, 2);

            return $"{month}/{day}/{year} {hr}:{min}:{sec} UTC";
        }
    }
}
