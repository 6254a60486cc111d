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
    public static partial class ModelExtensions
    {
        /// <summary>
        /// Gets indexed conversation guid from <see cref="IVoiceIndexController"/>.
        /// </summary>
        /// <param name="data">The conversation data.</param>
        /// <param name="voiceIndexController">The voice index controller.</param>
        /// <param name="maxRollAttempts">Max number of roll attempts</param>
        /// <returns>Indexed conversation guid.</returns>
        private static string GetIndexedVoiceConversationId(this Conversation data, IVoiceIndexController voiceIndexController, int? maxRollAttempts = null)
        {
            // Only the Second value of each matched pair is kept for the id lookup. ToDictionary
            // throws on duplicate keys, and that exception is not caught here.
            return GetIndexedVoiceConversationId(
                voiceIndexController,
                data.ConversationId,
                data.SupplementalDetails != null
                    ? data.SupplementalDetails.ToDictionary(
                        sd => sd.Key,
                        sd => sd.Value.Second)
                    : new Dictionary<string, string>(),
                maxRollAttempts);
        }

        /// <summary>
        /// Gets indexed conversation guid from <see cref="IVoiceIndexController"/>.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="voiceIndexController">The voice index controller.</param>
        /// <returns>
        /// Indexed conversation guid
        /// </returns>
        private static string GetIndexedVoiceConversationId(
            this ConversationModel model,
            IVoiceIndexController voiceIndexController)
        {
            return GetIndexedVoiceConversationId(
                voiceIndexController,
                model.ConversationId,
                model.SupplementalDetails);
        }

        /// <summary>
        /// Gets indexed conversation guid from <see cref="IVoiceIndexController"/>.
        /// </summary>
        /// <param name="voiceIndexController">The voice index controller.</param>
        /// <param name="conversationId">Id of the conversation.</param>
        /// <param name="supplementalDetails">The supplemental details.</param>
        /// <param name="maxRollAttempts">Max roll attempts</param>
        /// <returns>
        /// Indexed conversation guid
        /// </returns>
        private static string GetIndexedVoiceConversationId(
            IVoiceIndexController voiceIndexController,
            string conversationId,
            IDictionary<string, string> supplementalDetails,
            int? maxRollAttempts = null)
        {
            // Stays empty when nothing matches or the controller is null. Callers then pass the
            // empty id on, and the readers below treat it as "no record" and return empty values.
            var indexedVoiceConversationId = string.Empty;

            if (voiceIndexController != null)
            {
                // First assume the conversationId and see if there is an entry in ES for that conversationId
                try
                {
                    // A Peek failure is logged and swallowed, so lookup still continues with the
                    // supplemental detail keys below instead of aborting the model mapping.
                    if (voiceIndexController.Peek(conversationId, maxTimesToRoll: maxRollAttempts))
                    {
                        return conversationId;
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error, "Error while trying to find the indexed voice conversation Id. {0}", ex);
                }

                // Else try the supplemental details
                // Look in OldestGlobalCallId first and if that is not a match then try SecondaryGlobalCallId and finally GlobalCallId
                if (!GetIndexedVoiceConversationId(voiceIndexController, supplementalDetails, OldestGlobalCallId, ref indexedVoiceConversationId, maxRollAttempts)
                    && !GetIndexedVoiceConversationId(voiceIndexController, supplementalDetails, SecondaryGlobalCallId, ref indexedVoiceConversationId, maxRollAttempts)
                    && !GetIndexedVoiceConversationId(voiceIndexController, supplementalDetails, GlobalCallId, ref indexedVoiceConversationId, maxRollAttempts))
                {
                    // for SIP, MCD are still using "AllCallIDs" therefore look for that key.
                    // "AllCallIDs" holds pipe (|) separated values for global call id's e.g. " 534659200437ff569432bc|534659200505c4ac3ff2fc" therefore the return value needs to parse that
                    GetIndexedVoiceConversationId(voiceIndexController, supplementalDetails, AllCallIDs, ref indexedVoiceConversationId, maxRollAttempts);
                }
            }

            return indexedVoiceConversationId;
        }

        /// <summary>
        /// Gets the indexed voice conversation id.
        /// </summary>
        /// <param name="voiceIndexController">The voice index controller.</param>
        /// <param name="supplementalDetails">The supplemental details.</param>
        /// <param name="possibleCallIdKeyInSupplementalDetails">Specify the key used to get the possible call id.</param>
        /// <param name="indexedVoiceConversationId">The indexed voice conversation identifier.</param>
        /// <param name="maxTimesToRoll">The max roll attempts</param>
        /// <returns>Whether a value was found and stored in the ref parameter.</returns>
        private static bool GetIndexedVoiceConversationId(
            IVoiceIndexController voiceIndexController,
            IDictionary<string, string> supplementalDetails,
            string possibleCallIdKeyInSupplementalDetails,
            ref string indexedVoiceConversationId,
            int? maxTimesToRoll = null)
        {
            try
            {
                if (supplementalDetails != null && supplementalDetails.ContainsKey(possibleCallIdKeyInSupplementalDetails))
                {
                    var potentialConversationId = supplementalDetails[possibleCallIdKeyInSupplementalDetails];
                    if (potentialConversationId != string.Empty)
                    {
                        // Only the first entry of a pipe-separated value is tried. For "a|b" the
                        // lookup uses "a", and "b" is never peeked even if "a" has no index entry.
                        if (possibleCallIdKeyInSupplementalDetails == AllCallIDs)
                        {
                            var separatorIndex = potentialConversationId.IndexOf("|", StringComparison.CurrentCultureIgnoreCase);
                            if (separatorIndex >= 0)
                            {
                                potentialConversationId = potentialConversationId.Substring(0, separatorIndex);
                            }
                        }

                        if (!string.IsNullOrWhiteSpace(potentialConversationId))
                        {
                            if (voiceIndexController.Peek(potentialConversationId, maxTimesToRoll: maxTimesToRoll))
                            {
                                indexedVoiceConversationId = potentialConversationId;
                                return true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Error while trying to find the indexed voice conversation Id. {0}", ex);
            }

            return false;
        }

        /// <summary>
        /// Gets the media server.
        /// </summary>
        /// <param name="data">The conversation data.</param>
        /// <param name="entityCache">The entity cache.</param>
        /// <returns>
        /// The <see cref="MediaServerBase"/>.
        /// </returns>
        private static MediaServerBase GetMediaServer(
            this Conversation data,
            IObservableEntityCache entityCache)
        {
            // entityCache may be null depending on the MPG config/params. This isn't an issue and we just return null for the
            // server. Some function calls have bad signatures where entityCache is passed around a few times before it gets
            // used in this function so it's better it be null in those cases then we just not pass it around.
            if (entityCache == null)
            {
                return null;
            }

            // The media server id is turned into a string and matched loosely, so it can hit an
            // entity by Guid, name or reporting name. The first device the cache returns for the
            // predicate wins.
            return entityCache.GetDevice<MediaServerBase>(
                item => IsFuzzyIdentifierMatch(item, data.MediaServerId.ToString()));
        }

        /// <summary>
        /// Gets the gateway media server.
        /// </summary>.
        /// <param name="data">The conversation data.</param>
        /// <param name="entityCache">The entity cache.</param>
        /// <returns>
        /// The <see cref="GatewayMediaServer"/>.
        /// </returns>
        private static GatewayMediaServer GetGatewayMediaServer(this Agent data, IObservableEntityCache entityCache)
        {
            // entityCache may be null depending on the MPG config/params. This isn't an issue and we just return null for the
            // server. Some function calls have bad signatures where entityCache is passed around a few times before it gets
            // used in this function so it's better it be null in those cases then we just not pass it around.
            if (entityCache == null)
            {
                return null;
            }

            return entityCache.GetDevice<GatewayMediaServer>(data.GatewayMediaServerRefId);
        }

        /// <summary>
        /// Gets the queue.
        /// </summary>
        /// <param name="data">The conversation data.</param>
        /// <param name="entityCache">The entity cache.</param>
        /// <returns>
        /// The <see cref="QueueBase"/>.
        /// </returns>
        private static QueueBase GetQueue(this AcdConversation data, IObservableEntityCache entityCache)
        {
            // entityCache may be null depending on the MPG config/params. This isn't an issue and we just return null for the
            // server. Some function calls have bad signatures where entityCache is passed around a few times before it gets
            // used in this function so it's better it be null in those cases then we just not pass it around.
            if (entityCache == null)
            {
                return null;
            }

            return entityCache.GetDevice<QueueBase>(data.QueueId);
        }

        /// <summary>
        /// A helper method to determine if the supplied identifier matches the specified entity.
        /// </summary>
        /// <param name="identifier">The unique identifier of the entity, or the name or reporting name.</param>
        /// <param name="id">The guid of the entity to check.</param>
        /// <param name="name">The name of the entity to check.</param>
        /// <param name="reporting">The reporting name of the entity to check.</param>
        /// <returns>True if any of id, name or reporting is a match to item, false otherwise.</returns>
        private static bool IsFuzzyIdentifierMatch(string identifier, Guid id, string name, string reporting = null)
        {
            // An identifier that parses as a Guid is compared by id only. Name and reporting name
            // are then never checked, even if a name happens to look like a Guid.
            if (Guid.TryParse(identifier, out var guid))
            {
                return id.Equals(guid);
            }

            bool reportingMatch = false;
            if (reporting != null)
            {
                // Name and reporting matches ignore case using invariant-culture rules. A null
                // name or reporting name simply counts as no match.
                reportingMatch = string.Equals(reporting, identifier, StringComparison.InvariantCultureIgnoreCase);
            }

            bool nameMatch = false;
            if (name != null)
            {
                nameMatch = string.Equals(name, identifier, StringComparison.InvariantCultureIgnoreCase);
            }

            return reportingMatch || nameMatch;
        }

        /// <summary>
        /// Populates the supplemental details.
        /// </summary>
        /// <param name="details">The details.</param>
        /// <param name="mediaType">Since supplemental details are different for MCD and PF, <see cref="MediaType"/>
        /// is used to populate the details.</param>
        /// <returns>A populated <see cref="IDictionary{TKey, TValue}"/>.</returns>
        private static IDictionary<string, IDictionary<string, string>> PopulateSupplementalDetails(this IEnumerable<KeyValuePair<string, MatchedPair<string>>> details, MediaType mediaType)
        {
            // Both inner dictionaries always exist in the result, even for null input or after an
            // exception. Callers can therefore index them without a ContainsKey check.
            var ret = new Dictionary<string, IDictionary<string, string>>
            {
                { mSupplementalDetailsValue, new Dictionary<string, string>() },
                { mSupplementalDetailsDisplayName, new Dictionary<string, string>() }
            };

            if (details == null)
            {
                return ret;
            }

            try
            {
                // Copied into a new dictionary so the renames below do not change the caller's
                // sequence. Duplicate keys throw here, and the catch then returns the two empty
                // dictionaries.
                var detailsDict = details.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);

                if (mediaType == MediaType.Voice)
                {
                    // The PF key is renamed only when the standard key is absent, so an existing
                    // standard value is never overwritten. The removal also keeps the PF key out
                    // of the output.
                    if (!detailsDict.ContainsKey(mDnisNumber) && detailsDict.ContainsKey("PFDNIS"))
                    {
                        var DNIS = detailsDict["PFDNIS"].Second;
                        detailsDict.Remove("PFDNIS");
                        // The display name becomes the key itself, and the original display name
                        // of the PF entry is dropped.
                        detailsDict.Add(mDnisNumber, new MatchedPair<string>(mDnisNumber, DNIS));
                    }

                    if (!detailsDict.ContainsKey(mAniNumber) && detailsDict.ContainsKey("PFANI"))
                    {
                        var ANI = detailsDict["PFANI"].Second;
                        detailsDict.Remove("PFANI");
                        detailsDict.Add(mAniNumber, new MatchedPair<string>(mAniNumber, ANI));
                    }
                }

                detailsDict.ForEach(kvp =>
                {
                    // Keys in mRedundantConversationKeys are left out of both the value and the
                    // display name dictionaries, so the two dictionaries always share the same key
                    // set.
                    if (!mRedundantConversationKeys.Contains(kvp.Key))
                    {
                        ret[mSupplementalDetailsValue][kvp.Key] = kvp.Value.Second;
                        ret[mSupplementalDetailsDisplayName][kvp.Key] = kvp.Value.First;
                    }
                });
            }
            catch (Exception ex)
            {
                // A failure part way through leaves whatever entries were already copied. The
                // partial result is still returned.
                Logger.Log(Level.Error, "Error while populating supplemental details. {0}", ex);
            }

            return ret;
        }

        /// <summary>
        /// Reads the elasticsearch.
        /// </summary>
        /// <typeparam name="TMediaIndexRecord">The type of the media index record.</typeparam>
        /// <typeparam name="TPropertyName">The type of the property name.</typeparam>
        /// <param name="conversationId">The conversation identifier.</param>
        /// <param name="rollingIndexController">The rolling index controller.</param>
        /// <param name="propertyNames">The property names.</param>
        /// <returns>
        /// Dictionary of indexed properties.
        /// </returns>
        private static Dictionary<TPropertyName, string> ReadElasticsearchProperties<TMediaIndexRecord, TPropertyName>(
            string conversationId,
            IRollingIndexController<TMediaIndexRecord, TPropertyName> rollingIndexController,
            List<TPropertyName> propertyNames)
            where TMediaIndexRecord : MediaRecordBase<TPropertyName>
            where TPropertyName : struct, IConvertible
        {
            try
            {
                // A null controller or empty id skips the read and falls through to the
                // empty-value dictionary, the same result a caught exception gives.
                if (rollingIndexController != null && !string.IsNullOrEmpty(conversationId))
                {
                    return rollingIndexController.Read(conversationId, propertyNames);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            // Every requested property is present in the result, so callers can use the indexer
            // without checking keys. Note this fallback only covers the skip and exception paths;
            // the dictionary from Read is returned as is.
            return propertyNames.ToDictionary(p => p, p => string.Empty);
        }

        /// <summary>
        /// Gets the display name in the list of given call variables based on the rawName.
        /// </summary>
        /// <param name="rawName">Raw name member of <see cref="IndexedConversationInformation" />.</param>
        /// <param name="variables">Variables in the current context.</param>
        /// <returns>The display name call variable.</returns>
        private static string GetVariableDisplayName(string rawName, IEnumerable<CallVariable> variables)
        {
            if (string.IsNullOrWhiteSpace(rawName))
            {
                return string.Empty;
            }

            // The raw name is wrapped in << >> so it matches the delimited form used for variable
            // names. A name already carrying either delimiter is not doubled.
            if (!rawName.StartsWith("<<"))
            {
                rawName = "<<" + rawName;
            }

            if (!rawName.EndsWith(">>"))
            {
                rawName = rawName + ">>";
            }

            // Variable names and the raw name are lowercased before comparison, and the first
            // match wins when names repeat.
            var match = variables.FirstOrDefault(v => v.Name.ToLowerInvariant() == rawName.ToLowerInvariant());

            return (match != null ? match.ScreenPopDisplayName : string.Empty);
        }

        /// <summary>
        /// Determines whether or not the variable is viewable on the desktop.
        /// </summary>
        /// <param name="rawName">Raw name member of <see cref="IndexedConversationInformation" />.</param>
        /// <param name="variables">Variables in the current context.</param>
        /// <returns>The display name call variable.</returns>
        private static bool IsVariableViewableOnAgentDesktop(string rawName, IEnumerable<CallVariable> variables)
        {
            if (string.IsNullOrWhiteSpace(rawName))
            {
                return false;
            }

            if (!rawName.StartsWith("<<"))
            {
                rawName = "<<" + rawName;
            }

            if (!rawName.EndsWith(">>"))
            {
                rawName = rawName + ">>";
            }

            // Lookup follows the same rules as GetVariableDisplayName. A missing variable counts
            // as not viewable.
            var match = variables.FirstOrDefault(v => v.Name.ToLowerInvariant() == rawName.ToLowerInvariant());

            return (match != null && match.SendToScreenPop);
        }

        /// <summary>
        /// Converts to conversation state.
        /// </summary>
        /// <param name="item">The conversation.</param>
        /// <returns>The <see cref="ConversationState"/>. Returns <see cref="ConversationState.Unknown"/>
        /// if not an AcdConversation.</returns>
        private static ConversationState ToConversationState(this AcdConversation item)
        {
            switch (item.ConversationState)
            {
                case jaltaRen.Application.Data.RealTime.Statistics.ConversationState.Active:
                    // The real-time Active state is split by conversation type: non-ACD
                    // conversations map to NonAcd and all others to Acd.
                    return item.ConversationType == jaltaRen.Application.Data.RealTime.Statistics.ConversationType.NonAcd ? ConversationState.NonAcd : ConversationState.Acd;
                case jaltaRen.Application.Data.RealTime.Statistics.ConversationState.Ended:
                    return ConversationState.Ended;
                case jaltaRen.Application.Data.RealTime.Statistics.ConversationState.Held:
                    return ConversationState.Held;
                case jaltaRen.Application.Data.RealTime.Statistics.ConversationState.Offered:
                    return ConversationState.Offered;
                case jaltaRen.Application.Data.RealTime.Statistics.ConversationState.Worktimer:
                    return ConversationState.WorkTimer;
                case jaltaRen.Application.Data.RealTime.Statistics.ConversationState.Unknown:
                    return ConversationState.Unknown;
                case jaltaRen.Application.Data.RealTime.Statistics.ConversationState.Abandoned:
                    return ConversationState.Abandoned;
                default:
                    return ConversationState.Unknown;
            }
        }

        /// <summary>
        /// Converts to media server type.
        /// </summary>
        /// <param name="mediaType">The media type.</param>
        /// <param name="conversationId">The conversation identifier. Used to determine if SIP server if using the MCC computer bound policy.</param>
        /// <returns>The <see cref="MediaServerType"/>. Defaults to <see cref="MediaServerType.Mcd"/> for unknown.</returns>
        private static MediaServerType ToMediaServerType(this jaltaRen.Storage.Common.Models.MediaType mediaType, string conversationId)
        {
            switch (mediaType)
            {
                case jaltaRen.Storage.Common.Models.MediaType.Chat:
                    return MediaServerType.Chat;
                case jaltaRen.Storage.Common.Models.MediaType.Email:
                    return MediaServerType.Email;
                case jaltaRen.Storage.Common.Models.MediaType.SMS:
                    return MediaServerType.Sms;
                case jaltaRen.Storage.Common.Models.MediaType.OpenMedia:
                    return MediaServerType.OpenMedia;
                default:
                    // Guid is only used for SIP conversations, no suppport for Guid's in other media types
                    return Guid.TryParse(conversationId, out _) ? MediaServerType.Sip : MediaServerType.Mcd;
            }
        }

        /// <summary>
        /// Converts to media type.
        /// </summary>
        /// <param name="mediaType">The media type.</param>
        /// <returns>The <see cref="MediaType"/> for the specified media server type.</returns>
        private static MediaType ToMediaType(this jaltaRen.Storage.Common.Models.MediaType mediaType)
        {
            switch (mediaType)
            {
                case jaltaRen.Storage.Common.Models.MediaType.Chat:
                    return MediaType.Chat;
                case jaltaRen.Storage.Common.Models.MediaType.Email:
                    return MediaType.Email;
                case jaltaRen.Storage.Common.Models.MediaType.SMS:
                    return MediaType.Sms;
                case jaltaRen.Storage.Common.Models.MediaType.OpenMedia:
                    return MediaType.OpenMedia;
                // Every non-message media type, including unknown values, is treated as voice.
                default:
                    return MediaType.Voice;
            }
        }

        /// <summary>
        /// Gets value from supplementary details for the given key.
        /// </summary>
        /// <param name="suppDetails">Supplementary details.</param>
        /// <param name="key">Key to lookup.</param>
        /// <returns>Value for given key.</returns>
        private static string GetValueFromSupplementaryDetails(IDictionary<string, IDictionary<string, string>> suppDetails, string key)
        {
            var result = "";
            // Gives an empty string when either the value dictionary or the key is missing, and
            // never gives null unless a stored value is null.
            if (suppDetails.ContainsKey(mSupplementalDetailsValue))
            {
                result = suppDetails[mSupplementalDetailsValue].ContainsKey(key) ? suppDetails[mSupplementalDetailsValue][key] : string.Empty;
            }

            return result;
        }
    }
}
