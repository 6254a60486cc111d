/*
 * Turns QueuedConversation and AcdConversation records into ConversationModel objects for the
 * client. Each record type has a general ToModel overload and a voice overload that takes an
 * indexed conversation id. The general overload checks the media type and hands voice
 * conversations to the voice overload, using the id from GetIndexedVoiceConversationId. Every
 * overload follows the same path: look up the media server in the entity cache, normalise the
 * supplemental details, optionally read extra properties from Elasticsearch through out and ref
 * parameters, then build the model in one object initializer. Queued conversations land in the
 * InQueue and Queued folders; AcdConversation records land in Inbox.
 */
using System;
using System.Collections.Generic;
using System.Web;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Storage.Common.Models;
using MediaType = Elderix.DralelioConfig.Models.MediaType;
using MediaFolder = Elderix.DralelioConfig.Models.MediaFolder;
using Elderix.RenvoVik.Infrastructure;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Lookup;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;

namespace Elderix.RenvoVik.Models
{
    public static partial class ModelExtensions
    {
        /// <summary>
        /// Converts a QueuedConversation to a ConversationModel
        /// </summary>
        /// <param name="data">QueuedConversation object</param>
        /// <param name="entityCache">EntityCache</param>
        /// <returns>ConversationModel</returns>
        public static ConversationModel ToModel(this QueuedConversation data, Boolean getPropertiesFromElastic, IObservableEntityCache entityCache, IVoiceIndexController voiceIndexController, string indexedConversationId)
        {
            // The computed media type only shapes PopulateSupplementalDetails here; the model's
            // MediaType is set to Voice further down whatever this returns.
            var mediaType = data.MediaServerType.ToMediaType();

            // The server may be null, for example when no entity cache is given; AllowAgentPreview
            // then falls back to true.
            MediaServerBase server = GetMediaServer(data, entityCache);

            IDictionary<string, IDictionary<string, string>> supplementalDetails;

            // A null details collection becomes an empty outer dictionary, so the ContainsKey
            // checks in the initializer find nothing and yield empty inner dictionaries instead of
            // throwing.
            if (data.SupplementalDetails == null)
            {
                supplementalDetails = new Dictionary<string, IDictionary<string, string>>();
            }
            else
            {
                supplementalDetails = PopulateSupplementalDetails(data.SupplementalDetails, mediaType);
            }

            // These are the values kept when Elasticsearch is not queried: an empty case id, the
            // record's own subject, and null Temporary, Contacts and Directory.
            string caseId = string.Empty;
            var subject = data.Subject;
            string isTemporary = null;
            var contacts = (IList<DirectoryEntryModel>)null;
            var directories = (IList<DirectoryEntryModel>)null;
            

            // When the flag is false, the voice index is never touched and the defaults above
            // reach the model unchanged.
            if (getPropertiesFromElastic)
            {
                // Subject is passed by ref, so the lookup can either replace it or leave the
                // record's subject as it is; the other values are outputs only.
                GetConversationPropertiesFromElasticsearch(indexedConversationId, voiceIndexController, out caseId,
                    ref subject, out isTemporary, out contacts,
                    out directories);
            }


            // Each supplemental-details property picks one inner dictionary by its key constant,
            // or a fresh empty dictionary if that key is missing. DNIS and ANI are read from the
            // same normalised details by GetValueFromSupplementaryDetails.
            return new ConversationModel
            {
                CaseId = caseId,
                CollectedInfo = data.CollectedInfo,
                ConversationId = data.ConversationId,
                Folder = FolderNames.InQueue.ToString(),
                FromAddress = data.FromAddress,
                FromName = data.FromName,
                MediaServerId = data.MediaServerId,
                MediaServerType = data.MediaServerType.ToMediaServerType(),
                MediaType = MediaType.Voice,
                MediaSpecificInfo = data.MediaSpecificInfo,
                Subject = subject,
                SupplementalDetails = !supplementalDetails.ContainsKey(mSupplementalDetailsValue) ? new Dictionary<string, string>() : supplementalDetails[mSupplementalDetailsValue],
                SupplementalDetailsDisplayName = !supplementalDetails.ContainsKey(mSupplementalDetailsDisplayName) ? new Dictionary<string, string>() : supplementalDetails[mSupplementalDetailsDisplayName],
                ToAddress = data.ToAddress,
                ToName = data.ToName,
                ConversationState = data.ConversationState.ToConversationState(),
                MediaFolder = MediaFolder.Queued,
                EstimatedWaitTime = data.EstimatedWaitTime,
                PositionInQueue = data.PositionInQueue,
                Priority = data.Priority,
                QueueDialable = data.QueueDialable,
                QueueId = data.QueueId,
                QueueName = data.QueueName,
                QueueReporting = data.QueueReporting,
                TargetTimeForServiceLevel = data.TargetTimeForServiceLevel,
                TimeOfferedToQueue = data.TimeOfferedToQueue.ToDateTimeOffset(),
                TimeOfferedToSystem = data.TimeOfferedToSystem.ToDateTimeOffset(),
                TransferCount = data.TransferCount,
                ClassificationCodeRequired = data.ClassificationCodeRequired,
                AllowAgentPreview = server == null || server.AllowAgentPreview,
                Temporary = isTemporary,
                Contacts = contacts,
                Directory = directories,
                DNIS = GetValueFromSupplementaryDetails(supplementalDetails, mDnisNumber),
                ANI = GetValueFromSupplementaryDetails(supplementalDetails, mAniNumber)
            };
        }

        /// <summary>
        /// General overload for queued conversations. Every dependency is optional, so callers can
        /// skip the cache or the index controllers. Non-voice media are enriched from the message
        /// index; voice media go to the voice index through the overload above.
        /// </summary>
        public static ConversationModel ToModel(this QueuedConversation data, Boolean getPropertiesFromElastic, IObservableEntityCache entityCache = null, IMessageIndexController messageIndexController = null, IVoiceIndexController voiceIndexController = null, int? maxTimesToRollForVoice = null)
        {
            var mediaType = data.MediaServerType.ToMediaType();

            // The call passes a string as its fifth argument, so it binds to the indexed-id
            // overload and does not recurse. Because this branch returns early, voice models never
            // get Likes, Reuses, Suggestable or the warning fields.
            if (mediaType == MediaType.Voice)
                return ToModel(data, getPropertiesFromElastic, entityCache, voiceIndexController,
                    GetIndexedVoiceConversationId(data, voiceIndexController, maxTimesToRollForVoice));

            // The media server is needed both for AllowAgentPreview and for the BizConnect
            // CloudLink check below.
            MediaServerBase server = GetMediaServer(data, entityCache);

            IDictionary<string, IDictionary<string, string>> supplementalDetails;

            if (data.SupplementalDetails == null)
            {
                supplementalDetails = new Dictionary<string, IDictionary<string, string>>();
            }
            else
            {
                supplementalDetails = PopulateSupplementalDetails(data.SupplementalDetails, mediaType);
            }

            // lastWarningReason and lastWarnedBy start as empty strings, not null, so without a
            // lookup the model carries empty text. lastWarnedOn starts with no value.
            string caseId = string.Empty;
            var subject = data.Subject;

            string isTemporary = null;
            var contacts = (IList<DirectoryEntryModel>)null;
            var directories = (IList<DirectoryEntryModel>)null;
            int? likes = null;
            int? reuses = null;
            bool? suggestable = null;
            string lastWarningReason = string.Empty;
            string lastWarnedBy = string.Empty;
            DateTime? lastWarnedOn = default(DateTime?);

            if (getPropertiesFromElastic)
            {
                // Unlike the voice path, this lookup is keyed by data.ConversationId and fills
                // seven extra outputs beyond case, subject, temporary, contacts and directory.
                GetConversationPropertiesFromElasticsearch(data.ConversationId, messageIndexController, out caseId,
                    ref subject, out isTemporary, out contacts,
                    out directories, out likes, out reuses, out suggestable,
                    out lastWarningReason, out lastWarnedBy, out lastWarnedOn);
            }

            var mediaSpecificInfo = data.MediaSpecificInfo;

            // Only BizConnect servers whose cached entry has CloudlinkEnabled get the marker.
            // Without a cache, server is null and nothing is appended.
            if (data.MediaServerType == NodeTypes.BizConnect)
            {
                if (server != null && server.CloudlinkEnabled)
                {
                    // The marker is joined with no separator: "abc" becomes
                    // "abcenabledForCloudLink". A null MediaSpecificInfo becomes just
                    // "enabledForCloudLink", because C# string concatenation treats null as empty.
                    mediaSpecificInfo += "enabledForCloudLink";
                }
            }

            // MediaType here is the detected non-voice type, and MediaSpecificInfo is the possibly
            // suffixed copy rather than the raw record value.
            return new ConversationModel
            {
                CaseId = caseId,
                CollectedInfo = data.CollectedInfo,
                ConversationId = data.ConversationId,
                Folder = FolderNames.InQueue.ToString(),
                FromAddress = data.FromAddress,
                FromName = data.FromName,
                MediaServerId = data.MediaServerId,
                MediaServerType = data.MediaServerType.ToMediaServerType(),
                MediaType = mediaType,
                MediaSpecificInfo = mediaSpecificInfo,
                Subject = subject,
                SupplementalDetails = !supplementalDetails.ContainsKey(mSupplementalDetailsValue) ? new Dictionary<string, string>() : supplementalDetails[mSupplementalDetailsValue],
                SupplementalDetailsDisplayName = !supplementalDetails.ContainsKey(mSupplementalDetailsDisplayName) ? new Dictionary<string, string>() : supplementalDetails[mSupplementalDetailsDisplayName],
                ToAddress = data.ToAddress,
                ToName = data.ToName,
                ConversationState = data.ConversationState.ToConversationState(),
                MediaFolder = MediaFolder.Queued,
                EstimatedWaitTime = data.EstimatedWaitTime,
                PositionInQueue = data.PositionInQueue,
                Priority = data.Priority,
                QueueDialable = data.QueueDialable,
                QueueId = data.QueueId,
                QueueName = data.QueueName,
                QueueReporting = data.QueueReporting,
                TargetTimeForServiceLevel = data.TargetTimeForServiceLevel,
                TimeOfferedToQueue = data.TimeOfferedToQueue.ToDateTimeOffset(),
                TimeOfferedToSystem = data.TimeOfferedToSystem.ToDateTimeOffset(),
                TransferCount = data.TransferCount,
                ClassificationCodeRequired = data.ClassificationCodeRequired,
                AllowAgentPreview = server == null || server.AllowAgentPreview,
                Temporary = isTemporary,
                Contacts = contacts,
                Directory = directories,
                DNIS = GetValueFromSupplementaryDetails(supplementalDetails, mDnisNumber),
                ANI = GetValueFromSupplementaryDetails(supplementalDetails, mAniNumber),
                Likes = likes,
                Reuses = reuses,
                Suggestable = suggestable,
                LastWarningReason = lastWarningReason,
                LastWarnedBy = lastWarnedBy,
                LastWarnedOn = !lastWarnedOn.HasValue ? new DateTimeOffset?() : lastWarnedOn.Value.ToDateTimeOffset()
            };
        }


        /// <summary>
        /// Converts an AcdConversation to a ConversationModel
        /// </summary>
        /// <param name="data">AcdConversation object</param>
        /// <param name="entityCache">EntityCache</param>
        public static ConversationModel ToModel(this AcdConversation data, Boolean getPropertiesFromElastic, IObservableEntityCache entityCache = null, IMessageIndexController messageIndexController = null, IVoiceIndexController voiceIndexController = null, int? maxTimesToRollForVoice = null)
        {
            var mediaType = data.MediaServerType.ToMediaType();

            // As in the queued path, the string fifth argument selects the AcdConversation voice
            // overload, and voice records return without the message-index fields.
            if (mediaType == MediaType.Voice)
                return ToModel(data, getPropertiesFromElastic, entityCache, voiceIndexController,
                    GetIndexedVoiceConversationId(data, voiceIndexController, maxTimesToRollForVoice));

            MediaServerBase server = GetMediaServer(data, entityCache);

            // The queue comes from the entity cache and may be null. Wrap-up and auto-answer then
            // default to false, and ReseizeTimerValue defaults to TimeSpan.Zero.
            QueueBase queue = GetQueue(data, entityCache);

            IDictionary<string, IDictionary<string, string>> supplementalDetails;

            if (data.SupplementalDetails == null)
            {
                supplementalDetails = new Dictionary<string, IDictionary<string, string>>();
            }
            else
            {
                supplementalDetails = PopulateSupplementalDetails(data.SupplementalDetails, mediaType);
            }

            // The work timer stays zero unless a cache is supplied; SetWorkTimerValue is only
            // called when entityCache is non-null.
            var workTimer = TimeSpan.Zero;

            if (entityCache != null)
            {
                workTimer = SetWorkTimerValue(supplementalDetails, entityCache, data);
            }

            var caseId = string.Empty;

            var subject = data.Subject;

            // Unlike the queued overloads, the defaults here are an empty string and empty lists,
            // so Temporary, Contacts and Directory are non-null when Elasticsearch is skipped. A
            // lookup overwrites them with whatever it returns.
            var isTemporary = string.Empty;
            var contacts = (IList<DirectoryEntryModel>)new List<DirectoryEntryModel>();
            var directories = (IList<DirectoryEntryModel>)new List<DirectoryEntryModel>();

            int? likes = null;
            int? reuses = null;
            bool? suggestable = null;
            string lastWarningReason = string.Empty;
            string lastWarnedBy = string.Empty;
            DateTime? lastWarnedOn = null;

            if (getPropertiesFromElastic)
            {
                // Subject is passed by ref and may change here, but the initializer below only
                // uses the changed value for PhoenixSession servers.
                GetConversationPropertiesFromElasticsearch(data.ConversationId, messageIndexController, out caseId, 
                    ref subject, out isTemporary, out contacts, 
                    out directories, out likes, out reuses, out suggestable,
                    out lastWarningReason, out lastWarnedBy, out lastWarnedOn);
            }

            // This is the same BizConnect CloudLink marker as in the queued overload, appended
            // without a separator.
            var mediaSpecificInfo = data.MediaSpecificInfo;
            if (data.MediaServerType == NodeTypes.BizConnect)
            {
                if (server != null && server.CloudlinkEnabled)
                {
                    mediaSpecificInfo += "enabledForCloudLink";
                }
            }


            // AgentName joins first and last name with one space: "Ann" and "Lee" give "Ann Lee",
            // and two nulls give a single space. Direction maps only Inbound to Incoming; every
            // other ConversationDirection value becomes Outgoing. ConversationState is derived
            // from the whole record, not from a state field.
            return new ConversationModel
            {
                CaseId = caseId,
                CollectedInfo = data.CollectedInfo,
                ConversationId = data.ConversationId,
                Folder = FolderNames.Inbox.ToString(),
                FromAddress = data.FromAddress,
                FromName = data.FromName,
                MediaServerId = data.MediaServerId,
                MediaServerType = data.MediaServerType.ToMediaServerType(),
                MediaType = mediaType,
                MediaSpecificInfo = mediaSpecificInfo,
                Subject = data.MediaServerType == NodeTypes.PhoenixSession ? subject : data.Subject,
                SupplementalDetails = !supplementalDetails.ContainsKey(mSupplementalDetailsValue) ? new Dictionary<string, string>() : supplementalDetails[mSupplementalDetailsValue],
                SupplementalDetailsDisplayName = !supplementalDetails.ContainsKey(mSupplementalDetailsDisplayName) ? new Dictionary<string, string>() : supplementalDetails[mSupplementalDetailsDisplayName],
                ToAddress = data.ToAddress,
                ToName = data.ToName,
                ConversationState = data.ToConversationState(),
                MediaFolder = MediaFolder.Inbox,
                QueueDialable = data.QueueDialable,
                QueueId = data.QueueId,
                QueueName = data.QueueName,
                QueueReporting = data.QueueReporting,
                QueueIsWrapUpTimeEnabled = queue != null ? queue.IsWrapUpTimeEnabled : false,
                IsAgentAutoAnswerEnabled = queue != null ? queue.IsAgentAutoAnswerEnabled : false,
                TargetTimeForServiceLevel = data.TargetTimeForServiceLevel,
                TimeOfferedToAgent = data.TimeOfferedToAgent.ToDateTimeOffset(),
                TimeOfferedToQueue = data.TimeOfferedToQueue.ToDateTimeOffset(),
                TimeOfferedToSystem = data.TimeOfferedToSystem.ToDateTimeOffset(),
                TransferCount = data.TransferCount,
                AgentFirstName = data.AgentFirstName,
                AgentId = data.AgentId,
                AgentLastName = data.AgentLastName,
                AgentReporting = data.AgentReporting,
                AgentName = data.AgentFirstName + " " + data.AgentLastName,
                TimeOfLastAgentResponse = data.TimeOfLastAgentResponse.ToDateTimeOffset(),
                TimeOfLastCustomerResponse = data.TimeOfLastCustomerResponse.ToDateTimeOffset(),
                ClassificationCodeRequired = data.ClassificationCodeRequired,
                Native = data.Native,
                Direction = data.ConversationDirection == ConversationDirection.Inbound ? CallDirection.Incoming : CallDirection.Outgoing,
                WorkTimer = workTimer,
                AllowAgentPreview = server == null || server.AllowAgentPreview,
                Temporary = isTemporary,
                Contacts = contacts,
                Directory = directories,
                DNIS = GetValueFromSupplementaryDetails(supplementalDetails, mDnisNumber),
                ANI = GetValueFromSupplementaryDetails(supplementalDetails, mAniNumber),
                ReseizeTimerValue = queue == null ? TimeSpan.Zero : queue.ReseizeTimerValue,
                Likes = likes,
                Reuses = reuses,
                Suggestable = suggestable,
                LastWarningReason = lastWarningReason,
                LastWarnedBy = lastWarnedBy,
                LastWarnedOn = !lastWarnedOn.HasValue ? new DateTimeOffset?() : lastWarnedOn.Value.ToDateTimeOffset(),
                SupportsRecording = data.SupportsRecording,
                CanRecord = data.CanRecord,
                IsRecording = data.IsRecording
            };

        }

        /// <summary>
        /// Voice overload for AcdConversation records. The voice index is queried with
        /// indexedConversationId. After construction, the model is passed to
        /// SetSilentMonitorProperties, which no other overload here calls.
        /// </summary>
        public static ConversationModel ToModel(this AcdConversation data, Boolean getPropertiesFromElastic, IObservableEntityCache entityCache, IVoiceIndexController voiceIndexController, string indexedConversationId)
        {
            var mediaType = data.MediaServerType.ToMediaType();

            MediaServerBase server = GetMediaServer(data, entityCache);

            // Queue settings feed wrap-up, auto-answer and the reseize timer, with the same false
            // and zero fallbacks as the general overload.
            QueueBase queue = GetQueue(data, entityCache);

            IDictionary<string, IDictionary<string, string>> supplementalDetails;

            if (data.SupplementalDetails == null)
            {
                supplementalDetails = new Dictionary<string, IDictionary<string, string>>();
            }
            else
            {
                supplementalDetails = PopulateSupplementalDetails(data.SupplementalDetails, mediaType);
            }

            // Unlike the general overload, SetWorkTimerValue is called here regardless of whether
            // entityCache is null, so its own handling of a missing cache decides the result.
            var workTimer = SetWorkTimerValue(supplementalDetails, entityCache, data);

            var caseId = string.Empty;

            var subject = data.Subject;

            // As in the general AcdConversation overload, the defaults are an empty string and
            // empty lists. A voice lookup writes over all of them, and it may also change the
            // subject.
            var isTemporary = string.Empty;
            var contacts = (IList<DirectoryEntryModel>) new List<DirectoryEntryModel>();
            var directories = (IList<DirectoryEntryModel>)new List<DirectoryEntryModel>();

            if (getPropertiesFromElastic)
            {
                // Only the five base outputs come from the voice index; this model never sets
                // Likes, Reuses, Suggestable or the warning fields.
                GetConversationPropertiesFromElasticsearch(indexedConversationId, voiceIndexController, out caseId,
                    ref subject, out isTemporary, out contacts, out directories);
            }


            // The model is kept in a local variable instead of being returned straight away,
            // because it must be changed after construction. Subject is taken from the lookup for
            // every server type here, unlike the PhoenixSession-only rule in the general overload.
            var model = new ConversationModel
            {
                CaseId = caseId,
                CollectedInfo = data.CollectedInfo,
                ConversationId = data.ConversationId,
                Folder = FolderNames.Inbox.ToString(),
                FromAddress = data.FromAddress,
                FromName = data.FromName,
                MediaServerId = data.MediaServerId,
                MediaServerType = data.MediaServerType.ToMediaServerType(),
                MediaType = MediaType.Voice,
                MediaSpecificInfo = data.MediaSpecificInfo,
                Subject = subject,
                SupplementalDetails = !supplementalDetails.ContainsKey(mSupplementalDetailsValue) ? new Dictionary<string, string>() : supplementalDetails[mSupplementalDetailsValue],
                SupplementalDetailsDisplayName = !supplementalDetails.ContainsKey(mSupplementalDetailsDisplayName) ? new Dictionary<string, string>() : supplementalDetails[mSupplementalDetailsDisplayName],
                ToAddress = data.ToAddress,
                ToName = data.ToName,
                ConversationState = data.ToConversationState(),
                MediaFolder = MediaFolder.Inbox,
                QueueDialable = data.QueueDialable,
                QueueId = data.QueueId,
                QueueName = data.QueueName,
                QueueReporting = data.QueueReporting,
                QueueIsWrapUpTimeEnabled = queue != null ? queue.IsWrapUpTimeEnabled : false,
                IsAgentAutoAnswerEnabled = queue != null ? queue.IsAgentAutoAnswerEnabled : false,
                TargetTimeForServiceLevel = data.TargetTimeForServiceLevel,
                TimeOfferedToAgent = data.TimeOfferedToAgent.ToDateTimeOffset(),
                TimeOfferedToQueue = data.TimeOfferedToQueue.ToDateTimeOffset(),
                TimeOfferedToSystem = data.TimeOfferedToSystem.ToDateTimeOffset(),
                TransferCount = data.TransferCount,
                AgentFirstName = data.AgentFirstName,
                AgentId = data.AgentId,
                AgentLastName = data.AgentLastName,
                AgentReporting = data.AgentReporting,
                AgentName = data.AgentFirstName + " " + data.AgentLastName,
                TimeOfLastAgentResponse = data.TimeOfLastAgentResponse.ToDateTimeOffset(),
                TimeOfLastCustomerResponse = data.TimeOfLastCustomerResponse.ToDateTimeOffset(),
                ClassificationCodeRequired = data.ClassificationCodeRequired,
                Native = data.Native,
                Direction = data.ConversationDirection == ConversationDirection.Inbound ? CallDirection.Incoming : CallDirection.Outgoing,
                WorkTimer = workTimer,
                AllowAgentPreview = server == null || server.AllowAgentPreview,
                Temporary = isTemporary,
                Contacts = contacts,
                Directory = directories,
                DNIS = GetValueFromSupplementaryDetails(supplementalDetails, mDnisNumber),
                ANI = GetValueFromSupplementaryDetails(supplementalDetails, mAniNumber),
                ReseizeTimerValue = queue == null ? TimeSpan.Zero : queue.ReseizeTimerValue,
                SupportsRecording = data.SupportsRecording,
                CanRecord = data.CanRecord,
                IsRecording = data.IsRecording
            };

            // This runs after every initializer value is set, so the silent-monitor step sees the
            // finished model and can read or overwrite any property; the same possibly null
            // entityCache is passed on.
            SetSilentMonitorProperties(entityCache, model, data);

            return model;
        }
    }
}
