/*
 * Reads per-conversation data through a rolling index controller, maps storage and node media
 * kinds onto server and media types, and resolves call variable display names for the shared
 * ModelExtensions class. Each read helper checks for a usable controller and a non-empty
 * conversation ID, then asks the controller for a fixed or given set of properties. Whether the
 * read is skipped or fails, the caller gets an empty fallback instead of an exception: blank
 * property values or an empty list. Read failures are logged before the fallback is returned. The
 * mapping helpers are pure switches whose default branches cover every value not listed.
 */
using Elderix.DralelioConfig;
using Elderix.DralelioConfig.Models;
using jaltaRen.Application.Data;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Helpers;
using jaltaRen.Storage.Common.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using StorageMediaType = jaltaRen.Storage.Common.Models.MediaType;

namespace Elderix.DralelioConfig.Models
{
    public static partial class ModelExtensions
    {
        /// <summary>
        /// Returns the controller's property map for the conversation, or a map giving each
        /// requested property an empty string when the read is skipped or throws. The fallback is
        /// built outside the try, so a repeated name in propertyNames makes ToDictionary throw to
        /// the caller.
        /// </summary>
        private static Dictionary<TPropertyName, string> ReadElasticsearchProperties<TMediaIndexRecord, TPropertyName>(
            this string conversationId,
            IRollingIndexController<TMediaIndexRecord, TPropertyName> rollingIndexController,
            List<TPropertyName> propertyNames)
            where TMediaIndexRecord : MediaRecordBase<TPropertyName>
            where TPropertyName : struct, IConvertible
        {
            try
            {
                // A null controller or a null or empty conversation ID skips the read and falls
                // through to the blank fallback.
                if (rollingIndexController != null && !string.IsNullOrEmpty(conversationId))
                {
                    return rollingIndexController.Read(conversationId, propertyNames);
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
            // For requested names [A, B] the fallback is {A: "", B: ""}, so callers can index
            // every requested key without checking for presence.
            return propertyNames.ToDictionary(p => p, p => string.Empty);
        }

        /// <summary>
        /// Reads the nested contact records stored for a conversation, optionally narrowed by
        /// dateCreated, and converts each one to a DirectoryEntryModel. The result is never null: a
        /// skipped read or a failure gives an empty list.
        /// </summary>
        private static IList<DirectoryEntryModel> GetContacts<TMediaIndexRecord, TPropertyName>(
            this string conversationId,
            IRollingIndexController<TMediaIndexRecord, TPropertyName> rollingIndexController,
            DateTime? dateCreated)
            where TMediaIndexRecord : MediaRecordBase<TPropertyName>
            where TPropertyName : struct, IConvertible
        {
            try
            {
                // The six nested contact fields that are read; a field left off this list is not
                // fetched for the converted models.
                var contactProperties = new List<NestedContactPropertyName>
                {
                    NestedContactPropertyName.Contact,
                    NestedContactPropertyName.DisplayTitle,
                    NestedContactPropertyName.Force,
                    NestedContactPropertyName.Parent,
                    NestedContactPropertyName.Role,
                    NestedContactPropertyName.SubjectTitle
                };

                if (rollingIndexController != null && !string.IsNullOrEmpty(conversationId))
                {
                    // The controller's result is reduced to its nested contact records, and each
                    // record is converted with ToModel before the list is materialized.
                    return rollingIndexController.Read(conversationId, contactProperties, dateCreated)
                        .GetNestedContactRecords()
                        .Select(c => c.ToModel())
                        .ToList();
                }
            }
            catch (Exception e)
            {
                // The error is logged with the conversation ID so a failed fetch can be traced,
                // then control falls through to the empty list.
                Logger.Log(
                    Level.Error,
                    "Error while fetching contacts for conversation {0}. {1}",
                    conversationId,
                    e);
            }

            return new List<DirectoryEntryModel>();
        }

        /// <summary>
        /// Works like GetContacts but reads nested directory records, with Focus in place of Force
        /// among the requested fields. Failures are logged and yield an empty list.
        /// </summary>
        private static IList<DirectoryEntryModel> GetDirectory<TMediaIndexRecord, TPropertyName>(
            this string conversationId,
            IRollingIndexController<TMediaIndexRecord, TPropertyName> rollingIndexController,
            DateTime? dateCreated)
            where TMediaIndexRecord : MediaRecordBase<TPropertyName>
            where TPropertyName : struct, IConvertible
        {
            try
            {
                var directoryProperties = new List<NestedDirectoryPropertyName>
                {
                    NestedDirectoryPropertyName.Directory,
                    NestedDirectoryPropertyName.DisplayTitle,
                    NestedDirectoryPropertyName.Focus,
                    NestedDirectoryPropertyName.Parent,
                    NestedDirectoryPropertyName.Role,
                    NestedDirectoryPropertyName.SubjectTitle
                };

                if (rollingIndexController != null && !string.IsNullOrEmpty(conversationId))
                {
                    return rollingIndexController.Read(conversationId, directoryProperties, dateCreated)
                        .GetNestedDirectoryRecords()
                        .Select(d => d.ToModel())
                        .ToList();
                }
            }
            catch (Exception e)
            {
                Logger.Log(
                    Level.Error,
                    "Error while fetching directory for conversation {0}. {1}",
                    conversationId,
                    e);
            }

            return new List<DirectoryEntryModel>();
        }

        /// <summary>
        /// Wraps the raw name in double angle brackets to match the stored variable-name form, then
        /// returns the display name of the matching call variable. If no variable matches, it
        /// returns an empty string.
        /// </summary>
        private static string GetVariableDisplayName(string rawName, IEnumerable<CallVariable> variables)
        {
            // Null, empty or whitespace-only names return at once, so the variables sequence is
            // never enumerated for them.
            if (string.IsNullOrWhiteSpace(rawName))
            {
                return string.Empty;
            }

            // Only the missing delimiter is added: "Account" becomes "<<Account>>", "<<Account"
            // becomes "<<Account>>", and "<<Account>>" stays as it is.
            if (!rawName.StartsWith("<<"))
            {
                rawName = "<<" + rawName;
            }

            if (!rawName.EndsWith(">>"))
            {
                rawName += ">>";
            }

            // Each variable name and the requested name are lowercased with the invariant culture
            // before the exact comparison. The first match wins when several variables share a name.
            var variable = variables.FirstOrDefault(v => v.Name.ToLowerInvariant() == rawName.ToLowerInvariant());
            if (variable != null)
            {
                return variable.ScreenPopDisplayName;
            }

            return string.Empty;
        }

        /// <summary>
        ///     This method maps a node type to a media server type.
        /// </summary>
        /// <param name="nodeType">The node type to map.</param>
        /// <returns>The media server type.</returns>
        public static MediaServerType ToMediaServerType(this NodeTypes nodeType)
        {
            // Node types not listed here fall to the default and map to Mcd.
            switch (nodeType)
            {
                case NodeTypes.Chat:
                    return MediaServerType.Chat;
                case NodeTypes.Email:
                    return MediaServerType.Email;
                case NodeTypes.SMS:
                    return MediaServerType.Sms;
                case NodeTypes.OpenMedia:
                    return MediaServerType.OpenMedia;
                case NodeTypes.SIP:
                    return MediaServerType.Sip;
                default:
                    return MediaServerType.Mcd;
            }
        }

        /// <summary>
        ///     This method maps a storage media type and conversation ID to a media server type.
        /// </summary>
        /// <param name="mediaType">The media type to map.</param>
        /// <param name="conversationId">The conversation ID to map.</param>
        /// <returns>The media server type.</returns>
        private static MediaServerType ToMediaServerType(this StorageMediaType mediaType, string conversationId)
        {
            // Chat, Email, Sms and OpenMedia map directly. Any other storage media type is
            // classified by the form of its conversation ID.
            switch (mediaType)
            {
                case StorageMediaType.Chat:
                    return MediaServerType.Chat;
                case StorageMediaType.Email:
                    return MediaServerType.Email;
                case StorageMediaType.Sms:
                    return MediaServerType.Sms;
                case StorageMediaType.OpenMedia:
                    return MediaServerType.OpenMedia;
                default:
                    {
                        Guid guid;
                        // A conversation ID that parses as a GUID maps to Sip, and anything else
                        // maps to Mcd. For example, "3f2504e0-4f89-11d3-9a0c-0305e82c3301" gives
                        // Sip, "12345" gives Mcd, and a null ID fails TryParse and gives Mcd.
                        return Guid.TryParse(conversationId, out guid) ? MediaServerType.Sip : MediaServerType.Mcd;
                    }
            }
        }

        /// <summary>
        ///     This method maps a storage media type to a media type.
        /// </summary>
        /// <param name="mediaType">The media type to map.</param>
        /// <returns>The media type.</returns>
        private static MediaType ToMediaType(this StorageMediaType mediaType)
        {
            // Every storage media type other than the four text-based kinds maps to Voice.
            switch (mediaType)
            {
                case StorageMediaType.Chat:
                    return MediaType.Chat;
                case StorageMediaType.Email:
                    return MediaType.Email;
                case StorageMediaType.Sms:
                    return MediaType.Sms;
                case StorageMediaType.OpenMedia:
                    return MediaType.OpenMedia;
                default:
                    return MediaType.Voice;
            }
        }

        // Static.
        private static readonly string[] mRedundantConversationKeys =
        {
            "SendingAgent",
            "SendingExtension",
            "ReceivingAgent",
            "ReceivingExtension",
            "GlobalCallId",
            "CallID",
            "CallerName",
            "PrimaryGlobalCallId",
            "SecondaryGlobalCallId",
            "OldestGlobalCallId",
            "Queue",
            "PFANI",
            "PFCALLERNAME",
            "PFDNIS"
        };
    }
}
