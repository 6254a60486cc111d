using System;
using System.Globalization;
using Elderix.RenvoVik.Properties;
using Elderix.RenvoVik.Services;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Helpers;

namespace Elderix.RenvoVik
{
    /// <summary>
    /// E-mail address helpers of the site's controllers and services.
    /// </summary>
    public static class EmailUtilities
    {
        /// <summary>
        /// True when the text is one well-formed e-mail address.
        /// </summary>
        public static bool CheckValidEmail(string email) => new RegexUtility().IsValidEmail(email);

        /// <summary>
        /// The first moment (UTC) of the month a conversation's MonthYearCreated names ("MMyyyy", as the models write it:
        /// "032017" gives 2017-03-01); null when the text is empty or not in that form, so the search walks every roll.
        /// </summary>
        public static DateTime? GetDateCreatedFromMonthYearString(string monthYear)
        {
            if (DateTime.TryParseExact(monthYear, "MMyyyy", CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out DateTime date))
            {
                return DateTime.SpecifyKind(date, DateTimeKind.Utc);
            }
            return null;
        }

        /// <summary>
        /// A file path as a mutex name (the reply-template files are locked by path): a mutex name takes no backslash, so each
        /// '\\', '/' and ':' becomes '_', and the name is lower case (Windows paths match whatever their case).
        /// </summary>
        public static string SanitizeFilePath(string path) =>
            (path ?? string.Empty).Replace('\\', '_').Replace('/', '_').Replace(':', '_').ToLowerInvariant();

        /// <summary>
        /// Plain text's line breaks as HTML breaks (a text reply template shown in an e-mail body): "\r\n", "\n" and "\r"
        /// each become "&lt;br /&gt;".
        /// </summary>
        public static string ParseNewLinesToHtml(string text) =>
            (text ?? string.Empty).Replace("\r\n", "<br />").Replace("\n", "<br />").Replace("\r", "<br />");

        /// <summary>
        /// The mutex name of a conversation (the lock that e-mail and open-media actions on one conversation share): its
        /// message file's path under the site's storage path, sanitized as a mutex name (as 060's Util does for the services).
        /// </summary>
        public static string GetMutexNameByConversationId(string conversationId, IMessageIndexController messageIndexController, IConfiguration configuration, DateTime? dateCreated = null) =>
            SanitizeFilePath(new MessageConversation(conversationId, messageIndexController, configuration.StoragePath).GetFilePath(dateCreated));

        /// <summary>
        /// The largest message the site sends when its SMTP server names no limit (setting EmailDefaultMaxSizeLimitMB), in bytes.
        /// </summary>
        public static long GetEmailDefaultMaxSizeLimitBytes() => Settings.Default.EmailDefaultMaxSizeLimitMB * 1024L * 1024L;

        /// <summary>
        /// The MIME type of a file by its extension (".png" gives "image/png"); "application/octet-stream" when none is known.
        /// </summary>
        public static string GetMimeType(string extension) =>
            string.IsNullOrEmpty(extension) ? "application/octet-stream" : System.Web.MimeMapping.GetMimeMapping("file" + (extension.StartsWith(".") ? extension : "." + extension));
    }
}
