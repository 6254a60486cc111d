using MediaServerType = Elderix.DralelioConfig.Models.MediaServerType;
using MediaType = Elderix.DralelioConfig.Models.MediaType;
namespace Elderix.RenvoVik.Models
{
    using System;
	using System.Collections;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;

    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using jaltaRen.Configuration.BusinessObjects.MediaEntities;
    using jaltaRen.Configuration.BusinessObjects.Notifications;
    using jaltaRen.MCC.Server.Common;
    using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
    using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
    using jaltaRen.MCC.Server.Common.Models;
    using jaltaRen.CallControl.Events;
    using jaltaRen.Application.Data.RealTime.Statistics;
    using Infrastructure;
    using jaltaRen.Framework.Common.Collections;
	using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Lookup;

    /// <summary>
    /// Various extensions for conversation models.
    /// </summary>
    // Mappings of ModelExtensions.PrivateHelpers.cs that name members written for them (docs/NOTES.md), in a file of their own.
    public static partial class ModelExtensions
    {
        /// <summary>
        /// Gets conversation properties from Elasticsearch.
        /// </summary>
        /// <param name="indexedConversationId">The indexed conversation identifier.</param>
        /// <param name="voiceIndexController">The voice index controller.</param>
        /// <param name="caseId">The case identifier.</param>
        /// <param name="subject">The subject.</param>
        /// <param name="temporary">The temporary status for the conversation.</param>
        /// <param name="contacts">The contacts.</param>
        /// <param name="directory">The directory.</param>
        private static void GetConversationPropertiesFromElasticsearch(
            string indexedConversationId,
            IVoiceIndexController voiceIndexController,
            out string caseId,
            ref string subject,
            out string temporary,
            out IList<DirectoryEntryModel> contacts,
            out IList<DirectoryEntryModel> directory)
        {
            var voicePropertyValues = ReadElasticsearchProperties(
                indexedConversationId,
                voiceIndexController,
                new List<VoicePropertyName> { VoicePropertyName.Case, VoicePropertyName.Subject, VoicePropertyName.Temporary, VoicePropertyName.DateCreated });

            // Can be an empty string: when the read fails or the id is empty,
            // ReadElasticsearchProperties returns every requested key mapped to string.Empty, so
            // the indexer never throws here.
            caseId = voicePropertyValues[VoicePropertyName.Case];

            // An empty or missing indexed subject keeps the caller's subject. That is why subject
            // is passed by ref while the other values are out.
            if (!string.IsNullOrEmpty(voicePropertyValues[VoicePropertyName.Subject]))
            {
                subject = voicePropertyValues[VoicePropertyName.Subject];
            }

            // Empty strings are normalised to null, so the model never carries an empty temporary
            // status.
            temporary = !string.IsNullOrEmpty(voicePropertyValues[VoicePropertyName.Temporary]) ? voicePropertyValues[VoicePropertyName.Temporary] : null;

            DateTime? dateCreated = null;
            var dateCreatedString = voicePropertyValues[VoicePropertyName.DateCreated];
            // Parsed with the current culture and adjusted to UTC. If the string is unparsable,
            // dateCreated stays null and the contact and directory reads are made without a date
            // hint.
            if (!string.IsNullOrEmpty(dateCreatedString) && DateTime.TryParse(dateCreatedString, System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.AdjustToUniversal, out var dateTime))
            {
                dateCreated = dateTime;
            }

            // The optional date is passed so the reader can pick the rolling index the record
            // lives in. Null leaves that choice to the controller.
            contacts = GetContacts(indexedConversationId, voiceIndexController, dateCreated);
            directory = GetDirectory(indexedConversationId, voiceIndexController, dateCreated);
        }

        /// <summary>
        /// Updates the elastic properties.
        /// </summary>
        /// <param name="model">The conversation model.</param>
        /// <param name="messageIndexController">The message index controller.</param>
        /// <param name="voiceIndexController">The voice index controller.</param>
        public static void UpdateElasticProperties(this ConversationModel model, IMessageIndexController messageIndexController, IVoiceIndexController voiceIndexController)
        {
            var caseId = string.Empty;
            var subject = model.Subject;
            string temporary = null;
            IList<DirectoryEntryModel> contacts = null;
            IList<DirectoryEntryModel> directory = null;
            int? likes = null, reuses = null;
            bool? suggestable = null;
            var lastReason = string.Empty;
            var lastWarnedBy = string.Empty;

            DateTime? lastWarnedOn = null;
            switch (model.MediaType)
            {
                case MediaType.Voice:
                    // Voice conversations are looked up by the resolved indexed id, not
                    // model.ConversationId directly, because the index may hold them under a
                    // global call id.
                    GetConversationPropertiesFromElasticsearch(model.GetIndexedVoiceConversationId(voiceIndexController), voiceIndexController, out caseId, ref subject, out temporary, out contacts, out directory);
                    break;
                case MediaType.Chat:
                case MediaType.Email:
                case MediaType.Sms:
                case MediaType.OpenMedia:
                    // Only message media types fill the likes, reuses, suggestable and warning
                    // fields. For voice and for unlisted media types those model fields are left
                    // untouched.
                    GetConversationPropertiesFromElasticsearch(model.ConversationId, messageIndexController, out caseId, ref subject, out temporary, out contacts, out directory, out likes, out reuses, out suggestable, out lastReason, out lastWarnedBy, out lastWarnedOn);
                    model.Likes = likes;
                    model.Reuses = reuses;
                    model.Suggestable = suggestable;
                    model.LastWarningReason = lastReason;
                    model.LastWarnedBy = lastWarnedBy;
                    // A missing warning date maps to a null offset rather than a default value.
                    model.LastWarnedOn = lastWarnedOn.HasValue ? lastWarnedOn.Value.ToDateTimeOffset() : (DateTimeOffset?)null;
                    break;
            }

            // These values are written for every media type. For an unlisted type the defaults go
            // in: empty case id, unchanged subject, and null temporary, contacts and directory.
            model.CaseId = caseId;
            model.Subject = subject;
            model.Contacts = contacts;
            model.Temporary = temporary;
            model.Directory = directory;
        }

        /// <summary>
        /// Gets the contacts.
        /// </summary>
        /// <typeparam name="TMediaIndexRecord">The type of the media index record.</typeparam>
        /// <typeparam name="TPropertyName">The type of the property name.</typeparam>
        /// <param name="conversationId">The conversation identifier.</param>
        /// <param name="rollingIndexController">The rolling index controller.</param>
        /// <param name="dateCreated">Used to determine which ES index to look in</param>
        /// <returns>
        /// List of contacts.
        /// </returns>
        private static IList<DirectoryEntryModel> GetContacts<TMediaIndexRecord, TPropertyName>(
            string conversationId,
            IRollingIndexController<TMediaIndexRecord, TPropertyName> rollingIndexController,
            DateTime? dateCreated)
            where TMediaIndexRecord : MediaRecordBase<TPropertyName>
            where TPropertyName : struct, IConvertible
        {
            try
            {
                var nestedContactPropertyNames = new List<NestedContactPropertyName>
                {
                    NestedContactPropertyName.ContactAddress,
                    NestedContactPropertyName.Contacts_Id,
                    NestedContactPropertyName.Contacts_Name,
                    NestedContactPropertyName.ContactPriority,
                    NestedContactPropertyName.ContactReference,
                    NestedContactPropertyName.ContactType
                };

                if (rollingIndexController != null && !string.IsNullOrEmpty(conversationId))
                {
                    // Contacts are rebuilt from the nested contact properties read for this
                    // conversation. Any failure yields an empty list rather than null.
                    return Util.GetNestedContactRecords(rollingIndexController.Read(conversationId, nestedContactPropertyNames, dateCreated)).Select(c => ToModel(c)).ToList();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Error while fetching contacts for conversation {0}. {1}", conversationId, ex);
            }

            return new List<DirectoryEntryModel>();
        }

        /// <summary>
        /// Gets the directory.
        /// </summary>
        /// <typeparam name="TMediaIndexRecord">The type of the media index record.</typeparam>
        /// <typeparam name="TPropertyName">The type of the property name.</typeparam>
        /// <param name="conversationId">The conversation identifier.</param>
        /// <param name="rollingIndexController">The rolling index controller.</param>
        /// <param name="dateCreated">Used to determine which ES index to look in</param>
        /// <returns>
        /// List of directory.
        /// </returns>
        private static IList<DirectoryEntryModel> GetDirectory<TMediaIndexRecord, TPropertyName>(
            string conversationId,
            IRollingIndexController<TMediaIndexRecord, TPropertyName> rollingIndexController,
            DateTime? dateCreated)
            where TMediaIndexRecord : MediaRecordBase<TPropertyName>
            where TPropertyName : struct, IConvertible
        {
            try
            {
                var nestedDirectoryPropertyNames = new List<NestedDirectoryPropertyName>
                {
                    NestedDirectoryPropertyName.DirectoryAddress,
                    NestedDirectoryPropertyName.Directory_Id,
                    NestedDirectoryPropertyName.Directory_Name,
                    NestedDirectoryPropertyName.DirectoryPriority,
                    NestedDirectoryPropertyName.DirectoryReference,
                    NestedDirectoryPropertyName.Directory_Type
                };

                if (rollingIndexController != null && !string.IsNullOrEmpty(conversationId))
                {
                    // Works like the contacts read, but uses the nested directory properties.
                    // Errors are logged and give an empty list.
                    return Util.GetNestedDirectoryRecords(rollingIndexController.Read(conversationId, nestedDirectoryPropertyNames, dateCreated)).Select(c => ToModel(c)).ToList();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Error while fetching directory for conversation {0}. {1}", conversationId, ex);
            }

            return new List<DirectoryEntryModel>();
        }

        /// <summary>
        /// Converts to conversation state.
        /// </summary>
        /// <param name="item">The conversation.</param>
        /// <returns>The <see cref="ConversationState"/>. Returns <see cref="ConversationState.Unknown"/> if not
        /// a valid state.</returns>
        private static ConversationState ToConversationState(this CallState item)
        {
            switch (item)
            {
                case CallState.Abandoned:
                    return ConversationState.Abandoned;
                // All three terminal call outcomes collapse into ExitedQueue. Unlisted call states
                // map to Unknown.
                case CallState.DoubleAccepted:
                case CallState.FailedToConnect:
                case CallState.CALL_RELEASED:
                    return ConversationState.ExitedQueue;
                case CallState.Queued:
                    return ConversationState.Queued;
                default:
                    return ConversationState.Unknown;
            }
        }

        /// <summary>
        /// Converts to media server type.
        /// </summary>
        /// <param name="nodeType">Type of the node.</param>
        /// <returns>The <see cref="MediaServerType"/>. Defaults to <see cref="MediaServerType.Mcd"/> for unknown.</returns>
        private static MediaServerType ToMediaServerType(this NodeTypes nodeType)
        {
            switch (nodeType)
            {
                case NodeTypes.MCTChatMediaServer:
                    return MediaServerType.Chat;
                case NodeTypes.MCTEmailMediaServer:
                    return MediaServerType.Email;
                case NodeTypes.MCTSmsMediaServer:
                    return MediaServerType.Sms;
                case NodeTypes.MCTOpenMediaMediaServer:
                    return MediaServerType.OpenMedia;
                case NodeTypes.MCTSipMediaServer:
                    return MediaServerType.Sip;
                // Any node type not listed, including future ones, is reported as an Mcd server.
                default:
                    return MediaServerType.Mcd;
            }
        }
    }
}
