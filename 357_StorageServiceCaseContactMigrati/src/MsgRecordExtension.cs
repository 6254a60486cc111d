/*
 * Case-insensitive checks on a MsgRecord's Media and Folder strings, compared with enum names. For
 * example, Media "chat" or "CHAT" both match MediaType.Chat. A null Media or Folder never matches,
 * because string.Equals returns false against a non-null name.
 */
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.Storage.Common.Models;
using System;

namespace StorageService.CaseContactMigration
{
    internal static class MsgRecordExtension
    {
        public static bool IsChat(this MsgRecord message)
        {
            return message.IsMediaType(MediaType.Chat);
        }

        public static bool IsSms(this MsgRecord message)
        {
            return message.IsMediaType(MediaType.SMS);
        }

        public static bool IsEmail(this MsgRecord message)
        {
            return message.IsMediaType(MediaType.Email);
        }

        /// <summary>
        /// True only when Folder equals the Handled enum name, ignoring case.
        /// </summary>
        public static bool IsHandled(this MsgRecord message)
        {
            return string.Equals(message.Folder, FolderNames.Handled.ToString(), StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsMediaType(this MsgRecord message, MediaType mediaType)
        {
            return string.Equals(message.Media, mediaType.ToString(), StringComparison.OrdinalIgnoreCase);
        }
    }
}
