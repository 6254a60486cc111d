namespace Elderix.DralelioConfig.Models
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Elderix.DralelioConfig.Infrastructure;
    using static Elderix.RenvoVik.Infrastructure.StandardExtensions;
    using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;

    using jaltaRen.Framework.Common.Logging;


    /// <summary>
    /// Collection of extension methods used with the client models.
    /// </summary>
    public static partial class ModelExtensions
    {
        #region Methods

        /// <summary>
        /// Translates the generic <see cref="jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.MediaRecordBase{TPropertyName}"/> to a the <see cref="ConversationModel"/>.
        /// </summary>
        /// <typeparam name="TPropertyName">The rolling index property type.</typeparam>
        /// <param name="item">The index record.</param>
        /// <returns>The <see cref="ConversationModel"/>.</returns>
        private static ConversationModel ToModel<TPropertyName>(this jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.MediaRecordBase<TPropertyName> item)
            where TPropertyName : struct, IConvertible
        {
            // Builds the API model from an index record. A missing DateCreated falls back to the
            // current UTC time, so TimeOfferedToSystem is never empty. Null or empty Contacts,
            // Directory and Variables become empty collections, never null.
            var model = new ConversationModel
            {
                ConversationId = item.Id,
                TimeOfferedToSystem = item.DateCreated.GetValueOrDefault(DateTime.UtcNow).ToDateTimeOffset(),
                MediaType = item.Media.ToMediaType(),
                Folder = item.Folder,
                LastAgentAction = item.LastAgentAction.ToLastAgentAction(),
                Case = item.Case,
                CaseId = item.Case,
                Subject = item.Subject,
                ToAddress = item.To,
                ToName = item.ToNames,
                FromAddress = item.From,
                FromName = item.FromName,
                QueueId = item.LastQueueId,
                QueueReporting = item.LastQueueReporting,
                QueueName = item.LastQueueName,
                AgentId = item.LastAgentId,
                AgentReporting = item.LastAgentReporting,
                AgentName = item.LastEmployeeName,
                Variables = item.Variables?.ToStringKeyDictionary(),
                Contacts = item.Contacts == null || item.Contacts.Count == 0
                               ? new List<DirectoryEntryModel>()
                               : item.Contacts.Select(c => c.ToModel()).ToList(),
                Directory = item.Directory == null || item.Directory.Count == 0
                                ? new List<DirectoryEntryModel>()
                                : item.Directory.Select(d => d.ToModel()).ToList(),
                SupplementalDetails = 
                      item.Variables == null || item.Variables.Count == 0 
                    ? new Dictionary<string, string>() 
                    : 
                    item.Variables.ToDictionary(
                          kvp => 
                             kvp.Key.ToString().PadLeft(kvp.Key.ToString().Length + 2, '<').PadRight(kvp.Key.ToString().Length + 4,'>'), 
                          kvp => 
                             kvp.Value == null 
                             ? string.Empty 
                             : kvp.Value.ToString()),
            };

            if (item.LastAgentActionDate.HasValue)
            {
                // A present but DateTime.MinValue action date is treated as "never" and becomes
                // null rather than a year-one offset.
                model.LastAgentActionDate = 
                    item.LastAgentActionDate.Value == DateTime.MinValue 
                    ? (DateTimeOffset?)null 
                    : item.LastAgentActionDate.Value.ToDateTimeOffset();
            }

            // Each optional timestamp is copied only when it has a value. Otherwise the model
            // keeps its default, so a missing date never overwrites a value with a placeholder.
            if (item.DateReceived.HasValue)
            {
                model.TimeOfferedToAgent = item.DateReceived.Value.ToDateTimeOffset();
            }

            if (item.DateAnswered.HasValue)
            {
                model.TimeOfLastAgentResponse = item.DateAnswered.Value.ToDateTimeOffset();
            }

            // This runs after the DateAnswered step, so when both are set DateCompleted wins for
            // TimeOfLastAgentResponse. Swapping the two blocks changes which date clients see.
            if (item.DateCompleted.HasValue)
            {
                model.TimeOfLastAgentResponse = item.DateCompleted.Value.ToDateTimeOffset();
            }

            if (!string.IsNullOrEmpty(item.FailedRouteReason))
            {
                // FailedRouteReason is mapped only for records in the Trash folder. In any other
                // folder the reason is ignored even when it is set.
                if (item.Folder == jaltaRen.Storage.Common.Models.FolderNames.EmailTrash.ToString())
                {
                    /* This is an extra bit of information about unanswered calls. */
                    model.FailedRouteReason = item.FailedRouteReason.ToFailedRouteReason();
                }
            }

            return model;
        }

        /// <summary>
        /// Converts an Agent Greeting to a consolidated agent greeting model.
        /// </summary>
        /// <param name="item">The Agent Greeting.</param>
        /// <returns>Returns a Consolidated Agent Greeting.</returns>
        public static AgentGreetingModel ToModel(this jaltaRen.Configuration.BusinessObjects.PreAnnounce item)
        {
            return new AgentGreetingModel
            {
                AgentGreetingGuid = item.ID,
                AgentGreetingName = item.Name
            };
        }

        /// <summary>
        /// Converts an Agent Greeting Queue to a consolidated agent greeting queue model.
        /// </summary>
        /// <param name="item">The Agent Greeting Queue.</param>
        /// <param name="greetingName">The Agent Greeting Name</param>
        /// <returns>Returns a Consolidated Agent Greeting Queue.</returns>
        public static AgentGreetingQueueModel ToModel(this jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase item, string greetingName)
        {
            return new AgentGreetingQueueModel
            {
                AgentGreetingQueueGuid = item.ID,
                AgentGreetingQueueName = item.Name,
                AgentGreetingName = greetingName
            };
        }

        /// <summary>
        /// Converts an Alarm Device Action to a consolidated Alarm Device Action model.
        /// </summary>
        /// <param name="item">The Alarm Device Action.</param>
        /// <remarks>The Device type is shared for SMTP account and Mail Server</remarks>
        /// <returns>Returns the consolidated Alarm Device Action.</returns>
        public static AlarmDeviceModel ToModel(this jaltaRen.Configuration.BusinessObjects.UserAlarm.AlarmDevice item)
        {
            return new AlarmDeviceModel
            {
                Id = item.DeviceTypeID,
                Name = item.Name
            };
        }

        /// <summary>
        ///  Converts an Alarm Field to a consolidated Alarm Field model
        /// </summary>
        /// <param name="item">The Alarm Field.</param>
        /// <returns>Returns the consolidated Alarm Field.</returns>
        public static AlarmFieldModel ToModel(this jaltaRen.Configuration.BusinessObjects.UserAlarm.AlarmField item)
        {
            return new AlarmFieldModel
            {
                Id = item.AlarmFieldID,
                DeviceType = item.FKDeviceType,
                FieldName = item.FieldName
            };
        }

        /// <summary>
        /// Converts an Alarm Item to a consolidated Alarm model
        /// </summary>
        /// <param name="item">The Alarm Item.</param>
        /// <returns>Returns the consolidated Alarm Item.</returns>
        public static AlarmModel ToModel(this jaltaRen.Configuration.BusinessObjects.UserAlarm.Alarm item)
        {
            // MediaServerIds is a comma-separated list of GUIDs. A null value gives an empty list.
            // Any part that is not a GUID, including an empty string or a trailing comma, makes
            // Guid.Parse throw.
            var alarmModel = new AlarmModel
            {
                Id = item.ID,
                Name = item.Name,
                EmployeeId = item.FKEmployeeID,
                Expression = item.Expression,
                IsSoundEnabled = item.IsSoundEnabled,
                IsToasterEnabled = item.IsToasterEnabled,
                NotifyHttpUrl = item.NotifyHttpURL,
                IsEnabled = item.IsEnabled,
                IsAlarmingPerInteractionEnabled = item.IsAlarmingPerInteractionEnabled,
                IsBusinessHoursEnabled = item.IsBusinessHoursEnabled,
                Threshold = item.Threshold,
                MediaServerIds = item.MediaServerIds == null
                                     ? new List<Guid>()
                                     : Array.ConvertAll(item.MediaServerIds.Split(','), x => Guid.Parse(x)).ToList(),
            };
            return alarmModel;
        }

        /// <summary>
        /// Converts an Alarm Config Item to a consolidated Alarm Config model
        /// </summary>
        /// <param name="item">The Alarm Config Item.</param>
        /// <returns>Returns the consolidated Alarm Config Item.</returns>
        public static AlarmConfigModel ToModel(this jaltaRen.Configuration.BusinessObjects.UserAlarm.AlarmConfigItem item)
        {
            return new AlarmConfigModel
            {
                Id = item.ID,
                AlarmId = item.FKAlarmID,
                DeviceType = item.DeviceType,
                DeviceId = item.DeviceID,
            };
        }

        /// <summary>
        /// Converts an Alarm Sharing Item to a consolidated Alarm Sharing model
        /// </summary>
        /// <param name="item">The Alarm Sharing Item.</param>
        /// <param name="employeeName">The Employee's name</param>
        /// <returns>Returns the consolidated Alarm Sharing Item.</returns>
        public static AlarmSharingModel ToModel(this jaltaRen.Configuration.BusinessObjects.UserAlarm.AlarmSharing item, string employeeName)
        {
            return new AlarmSharingModel
            {
                Id = item.ID,
                AlarmId = item.FKAlarmID,
                EmployeeId = item.FKEmployeeID,
                EmployeeName = employeeName,
                IsRead = item.IsRead,
                CreatedBy = item.CreatedBy,
                CreatedOn = item.Created,
                ModifiedOn = item.LastModified,
                ModifiedBy = item.LastModifiedBy,
            };
        }

        /// <summary>
        /// Converts an Alarm Status Item to a consolidated Alarm Status model
        /// </summary>
        /// <param name="item">The Alarm Status Item.</param>
        /// <param name="name">The Alarm Status Item.</param>
        /// <param name="creatorName">The name of the Alarm Item's creator.</param>
        /// <param name="threshold">The alarm threshold.</param>
        /// <param name="isRead">Whether the alarm status has been read.</param>
        /// <returns>Returns the consolidated Alarm Status Item.</returns>
        public static AlarmStatusModel ToModel(this jaltaRen.Configuration.BusinessObjects.UserAlarm.AlarmStatus item, string name, string creatorName, TimeSpan threshold, bool isRead)
        {
            // A LastTimeAlarmTriggered or LastTimeClearTriggered equal to DateTime.MinValue means
            // the alarm never fired or cleared and maps to null. Other values are marked as UTC
            // before conversion, so a stored Unspecified kind is read as UTC and not as local
            // time. Threshold is rounded to whole seconds; for example 90.6 seconds becomes 91.
            AlarmStatusModel alarmStatus = new()
            {
                Id = item.ID,
                AlarmId = item.FKAlarmID,
                EmployeeId = item.FKEmployeeID,
                IsAlarming = item.IsAlarming,
                IsRead = isRead,
                Name = name,
                CreatorName = creatorName,
                LastTimeAlarmTriggered = !(item.LastTimeAlarmTriggered == DateTime.MinValue) ? (DateTimeOffset?)DateTime.SpecifyKind(item.LastTimeAlarmTriggered, DateTimeKind.Utc).ToDateTimeOffset() : null,
                LastTimeClearTriggered = !(item.LastTimeClearTriggered == DateTime.MinValue) ? (DateTimeOffset?)DateTime.SpecifyKind(item.LastTimeClearTriggered, DateTimeKind.Utc).ToDateTimeOffset() : null,
                Threshold = Convert.ToInt32(threshold.TotalSeconds),
                TriggeredDeviceName = jaltaRen.Configuration.BusinessObjects.UserAlarm.AlarmConfigItem.GetDeviceName(item.AlarmedConfigItems),
                AlarmedConfigItems = item.AlarmedConfigItems,
                CreatedBy = item.CreatedBy,
                CreatedOn = item.Created,
                ModifiedOn = item.LastModified,
                ModifiedBy = item.LastModifiedBy,
            };

            return alarmStatus;
        }

        /// <summary>
        /// Gets the attachment names.
        /// </summary>
        /// <param name="item">The index record.</param>
        /// <returns>Enumerates of names</returns>
        private static ICollection<string> GetAttachmentNames(this jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.MsgRecord item)
        {
            // Keeps attachment names in first-seen order and drops duplicates. The Where clause
            // checks the names list while it is being filled, so it sees each earlier addition.
            // The comparison is ordinal and case-sensitive.
            var names = new List<string>();

            foreach (var name in item.Attachments
                .Where(attachment => !names.Contains(attachment.Name))
                .Select(attachment => attachment.Name))
            {
                names.Add(name);
            }

            return names;
        }

        /// <summary>
        /// Requests conversation properties from Elasticsearch.
        /// </summary>
        /// <param name="conversationId">The native conversation ID.</param>
        /// <param name="messageIndexController">The message index controller.</param>
        /// <param name="caseId">The case ID value to be assigned.</param>
        /// <param name="subject">The subject value to be assigned.</param>
        /// <param name="temporary">The temporary path of the local file storage.</param>
        /// <param name="contacts">Collection of contacts associated with conversation.</param>
        /// <param name="directory">Collection of directory entries</param>
        private static void GetConversationPropertiesFromElasticsearch(
            string conversationId,
            jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IMessageIndexController messageIndexController,
            out string caseId,
            ref string subject,
            out string temporary,
            out IList<DirectoryEntryModel> contacts,
            out IList<DirectoryEntryModel> directory)
        {
            // Reads case ID, subject, temporary path and completion date in a single index
            // request. Contacts and directory are then looked up with the completion date parsed
            // here.
            var indexProperties = conversationId.ReadElasticsearchProperties(
                messageIndexController,
                new List<jaltaRen.MCC.Server.Common.Models.PropertyName>
                {
                    jaltaRen.MCC.Server.Common.Models.PropertyName.Case, 
                    jaltaRen.MCC.Server.Common.Models.PropertyName.Subject, 
                    jaltaRen.MCC.Server.Common.Models.PropertyName.Temporary,
                    jaltaRen.MCC.Server.Common.Models.PropertyName.DateCompleted, 
                });

            // Assigned as returned, even when empty. Unlike subject, the case ID is always
            // overwritten.
            caseId = indexProperties[jaltaRen.MCC.Server.Common.Models.PropertyName.Case];

            if (!string.IsNullOrEmpty(indexProperties[jaltaRen.MCC.Server.Common.Models.PropertyName.Subject]))
            {
                /* We only override the subject property if it is present in Elasticsearch.  Otherwise this will clear an oridinarily tracked message. */
                subject = indexProperties[jaltaRen.MCC.Server.Common.Models.PropertyName.Subject];
            }

            // An empty temporary path becomes null, so callers can test for null alone.
            temporary = !string.IsNullOrEmpty(indexProperties[jaltaRen.MCC.Server.Common.Models.PropertyName.Temporary])
                            ? indexProperties[jaltaRen.MCC.Server.Common.Models.PropertyName.Temporary]
                            : null;

            DateTime? dateCompleted = null;
            // The completion date is parsed with the server's current culture and adjusted to UTC.
            // An empty or unparsable value leaves it null, and contacts and directory are then
            // looked up with no date.
            if (!string.IsNullOrEmpty(indexProperties[jaltaRen.MCC.Server.Common.Models.PropertyName.DateCompleted])
                && DateTime.TryParse(indexProperties[jaltaRen.MCC.Server.Common.Models.PropertyName.DateCompleted], System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.AdjustToUniversal, out var completed))
            {
                dateCompleted = completed;
            }

            contacts = conversationId.GetContacts(messageIndexController, dateCompleted);

            directory = conversationId.GetDirectory(messageIndexController, dateCompleted);
        }

        /// <summary>
        /// Requests conversation properties from Elasticsearch.
        /// </summary>
        /// <param name="indexedConversationId">The  Conversation ID used as in index.</param>
        /// <param name="voiceIndexController">The message index controller.</param>
        /// <param name="caseId">The case ID value to be assigned.</param>
        /// <param name="subject">The subject value to be assigned.</param>
        /// <param name="temporary">The temporary path of the local file storage.</param>
        /// <param name="contacts">Collection of contacts associated with conversation.</param>
        /// <param name="directory">Collection of directory entries</param>
        private static void GetConversationPropertiesFromElasticsearch(
            string indexedConversationId,
            jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IVoiceIndexController voiceIndexController,
            out string caseId,
            ref string subject,
            out string temporary,
            out IList<DirectoryEntryModel> contacts,
            out IList<DirectoryEntryModel> directory)
        {
            // Same steps as the message overload, but it reads the voice index using voice
            // property names.
            var indexProperties = indexedConversationId.ReadElasticsearchProperties(
                voiceIndexController,
                new List<jaltaRen.MCC.Server.Common.Models.VoicePropertyName>
                {
                    jaltaRen.MCC.Server.Common.Models.VoicePropertyName.Case, 
                    jaltaRen.MCC.Server.Common.Models.VoicePropertyName.Subject, 
                    jaltaRen.MCC.Server.Common.Models.VoicePropertyName.Temporary,
                    jaltaRen.MCC.Server.Common.Models.VoicePropertyName.DateCompleted, 
                });

            caseId = indexProperties[jaltaRen.MCC.Server.Common.Models.VoicePropertyName.Case];

            if (!string.IsNullOrEmpty(indexProperties[jaltaRen.MCC.Server.Common.Models.VoicePropertyName.Subject]))
            {
                /* We only override the subject property if it is present in Elasticsearch.  Otherwise this will clear an oridinarily tracked message. */
                subject = indexProperties[jaltaRen.MCC.Server.Common.Models.VoicePropertyName.Subject];
            }

            temporary = !string.IsNullOrEmpty(indexProperties[jaltaRen.MCC.Server.Common.Models.VoicePropertyName.Temporary])
                            ? indexProperties[jaltaRen.MCC.Server.Common.Models.VoicePropertyName.Temporary]
                            : null;

            DateTime? dateCompleted = null;
            if (!string.IsNullOrEmpty(indexProperties[jaltaRen.MCC.Server.Common.Models.VoicePropertyName.DateCompleted])
                && DateTime.TryParse(indexProperties[jaltaRen.MCC.Server.Common.Models.VoicePropertyName.DateCompleted], System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.AdjustToUniversal, out var completed))
            {
                dateCompleted = completed;
            }

            contacts = indexedConversationId.GetContacts(voiceIndexController, dateCompleted);

            directory = indexedConversationId.GetDirectory(voiceIndexController, dateCompleted);
        }

        /// <summary>
        /// Finds the  Conversation ID.
        /// </summary>
        /// <param name="data">The conversation record.</param>
        /// <param name="voiceIndexController">The message index controller.</param>
        /// <returns>The conversation ID used within Elastic Index.</returns>
        private static string GetIndexedVoiceConversationId(this jaltaRen.Application.Data.RealTime.Statistics.Conversation data, jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IVoiceIndexController voiceIndexController)
        {
            // Only the value part (Second) of each supplemental detail is used as a lookup source.
            // Null details become an empty dictionary, so the lookup is still attempted.
            return GetIndexedVoiceConversationId(voiceIndexController, data.ConversationId, data.SupplementalDetails != null ? data.SupplementalDetails.ToDictionary(sd => sd.Key, sd => sd.Value.Second) : new Dictionary<string, string>());
        }

        /// <summary>
        /// Finds the  Conversation ID.
        /// </summary>
        /// <param name="model">The conversation record.</param>
        /// <param name="voiceIndexController">The message index controller.</param>
        /// <returns>The conversation ID used within Elastic Index.</returns>
        private static string GetIndexedVoiceConversationId(this ConversationModel model, jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IVoiceIndexController voiceIndexController)
        {
            return GetIndexedVoiceConversationId(voiceIndexController, model.ConversationId, model.SupplementalDetails);
        }

        /// <summary>
        /// Finds the  Conversation ID.
        /// </summary>
        /// <param name="voiceIndexController">The message index controller.</param>
        /// <param name="conversationId">Id of the conversation.</param>
        /// <param name="supplementalDetails">The supplemental details of the converstaion or the call detail.</param>
        /// <returns>The conversation ID used within Elastic Index.</returns>
        private static string GetIndexedVoiceConversationId(jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IVoiceIndexController voiceIndexController, string conversationId, IDictionary<string, string> supplementalDetails)
        {
            // Tries candidate IDs in a fixed order and returns the first one the voice index
            // reports through Peek. The order is the conversation ID itself, then
            // OldestGlobalCallId, SecondaryGlobalCallId, GlobalCallId and finally AllCallIDs. If
            // none match, or there is no controller, the result is an empty string.
            var indexedVoiceConversationId = string.Empty;

            if (voiceIndexController == null)
            {
                return indexedVoiceConversationId;
            }

            // A failing Peek on the conversation ID is logged, and the search moves on to the call
            // ID keys instead of throwing.
            try
            {
                if (voiceIndexController.Peek(conversationId))
                {
                    return conversationId;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Critical, "Error while trying to find the indexed voice conversation Id. {0}", ex);
            }

            if (GetIndexedVoiceConversationId(voiceIndexController, supplementalDetails, OldestGlobalCallId, ref indexedVoiceConversationId))
            {
                return indexedVoiceConversationId;
            }

            if (GetIndexedVoiceConversationId(voiceIndexController, supplementalDetails, SecondaryGlobalCallId, ref indexedVoiceConversationId))
            {
                return indexedVoiceConversationId;
            }

            if (GetIndexedVoiceConversationId(voiceIndexController, supplementalDetails, GlobalCallId, ref indexedVoiceConversationId))
            {
                return indexedVoiceConversationId;
            }

            if (GetIndexedVoiceConversationId(voiceIndexController, supplementalDetails, AllCallIDs, ref indexedVoiceConversationId))
            {
                return indexedVoiceConversationId;
            }

            return indexedVoiceConversationId;
        }

        /// <summary>
        /// Finds the indexed voice conversation Id.
        /// </summary>
        /// <param name="voiceIndexController">The message index controller.</param>
        /// <param name="supplementalDetails">The supplemental details of the converstaion or the call detail.</param>
        /// <param name="possibleCallIdKeyInSupplementalDetails">The possible call identifier key in supplemental details.</param>
        /// <param name="indexedVoiceConversationId">The idexed voice conversation identifier.</param>
        /// <returns>True if a matching entry was found in elastic index.</returns>
        private static bool GetIndexedVoiceConversationId(
            jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IVoiceIndexController voiceIndexController,
            IDictionary<string, string> supplementalDetails,
            string possibleCallIdKeyInSupplementalDetails,
            ref string indexedVoiceConversationId)
        {
            // Any failure here is logged and counts as no match, so the caller goes on to the next
            // key.
            try
            {
                if ((supplementalDetails != null) && supplementalDetails.ContainsKey(possibleCallIdKeyInSupplementalDetails))
                {
                    var possibleConversationId = supplementalDetails[possibleCallIdKeyInSupplementalDetails];
                    if (possibleConversationId != string.Empty)
                    {
                        // AllCallIDs may hold several IDs separated by "|". Only the text before
                        // the first "|" is tried; for example "A|B|C" is looked up as "A".
                        if (possibleCallIdKeyInSupplementalDetails == AllCallIDs)
                        {
                            var separatorIndex = possibleConversationId.IndexOf("|", StringComparison.CurrentCultureIgnoreCase);
                            if (separatorIndex >= 0)
                            {
                                possibleConversationId = possibleConversationId.Substring(0, separatorIndex);
                            }
                        }

                        // A null or whitespace candidate, which can also remain after the split
                        // above, is never sent to Peek.
                        if (!string.IsNullOrWhiteSpace(possibleConversationId))
                        {
                            if (voiceIndexController.Peek(possibleConversationId))
                            {
                                indexedVoiceConversationId = possibleConversationId;
                                return true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Critical, "Error while trying to find the indexed voice conversation Id. {0}", ex);
            }

            return false;
        }

        /// <summary>
        /// Determines whether an identifier is considered a fuzzy match for a queues, agents, or admins.
        /// </summary>
        /// <param name="identifier">An identifier which could be an ID or a name.</param>
        /// <param name="id">The queue's, agent's, or admin's ID.</param>
        /// <param name="name">The queue's, agent's, or admin's name.</param>
        /// <param name="reporting">The agent's reporting ID (not specified for queues or admins).</param>
        /// <returns><c>true</c> if the specified identifier is considered a fuzzy match for the model; otherwise <c>false</c>.</returns>
        private static bool IsFuzzyIdentifierMatch(string identifier, Guid id, string name, string reporting = null)
        {
            /*We have modified our routing application and server to support queues which have the same name (since the queues can now have identical identites, and assigned via the authentication service).  As such,
             *we will only compare the provided identifier against the ID, unless the identifier is actually a name.*/
            if (Guid.TryParse(identifier, out var gid))
            {
                /*If we have a parsable id, then we need to strictly compare the ID*/
                return id.Equals(gid);
            }

            // An identifier with characters outside the allowed set matches by neither name nor reporting.
            var isCleanInput = identifier.IsCleanInput();

            var reportingMatches = false;
            if (reporting is not null && isCleanInput)
            {
                // Name and reporting comparisons ignore case under the invariant culture. A match
                // on either one is enough.
                reportingMatches = string.Equals(reporting, identifier, StringComparison.InvariantCultureIgnoreCase);
            }

            var nameMatches = false;
            if (name is not null && isCleanInput)
            {
                nameMatches = string.Equals(name, identifier, StringComparison.InvariantCultureIgnoreCase);
            }

            return reportingMatches || nameMatches;
        }

        /// <summary>
        /// Populates the supplemental details from elastic search response.
        /// </summary>
        /// <param name="details">The supplemental details.</param>
        /// <returns>Mapped values of supplemental details received from elastic search</returns>
        private static IDictionary<string, IDictionary<string, string>> PopulateSupplementalDetails(this IEnumerable<KeyValuePair<string, jaltaRen.Framework.Common.Collections.MatchedPair<string>>> details)
        {
            // Always returns both the value and display-name dictionaries, and they are empty when
            // details is null. Callers can index either key without checking.
            var ret = new Dictionary<string, IDictionary<string, string>>
                          {
                              { mSupplementalDetailsValue, new Dictionary<string, string>() },
                              { mSupplementalDetailsDisplayName, new Dictionary<string, string>() }
                          };

            if (details == null)
            {
                return ret;
            }

            /* This avoids a slight mess in Conversations and enhances usability. */
            try
            {
                details.ToList().ForEach(
                    kvp =>
                    {
                        // Keys in mRedundantConversationKeys are left out. A repeated key keeps
                        // the last value because the assignment overwrites.
                        if (!((IList<string>)mRedundantConversationKeys).Contains(kvp.Key))
                        {
                            ret[mSupplementalDetailsValue][kvp.Key] = kvp.Value.Second;
                            ret[mSupplementalDetailsDisplayName][kvp.Key] = kvp.Value.First;
                        }
                    });
            }
            catch (Exception ex)
            {
                // On failure the entries copied so far are kept and returned, not thrown away.
                Logger.Log(Level.Critical, "Error while populating supplemental details. {0}", ex);
            }

            return ret;
        }

        /// <summary>
        /// Filters the properties of conversation querried from elasticsearch
        /// </summary>
        /// <param name="model">The conversation model.</param>
        /// <param name="messageIndexController">The message index controller.</param>
        /// <param name="voiceIndexController">The voice index controller.</param>
        public static void UpdateElasticProperties(
            ConversationModel model,
            jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IMessageIndexController messageIndexController,
            jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IVoiceIndexController voiceIndexController)
        {
            /* Sadly there is some other functionality to access the message index directly for these properties.  Therefore we are going to sweep them off ConversationModel in order to avoid a double-querry of the rolling indices, *and* the mess that is
             * Elasticsearch throttling... */
            var caseId = string.Empty;
            // Starts from the model's own subject, so it survives when the index has no subject.
            var subject = model.Subject;
            string temporary = null;
            IList<DirectoryEntryModel> contacts = null;
            IList<DirectoryEntryModel> directory = null;

            // Calls use the voice index under an ID worked out from the call ID fallbacks. Email,
            // SMS, unknown and work items use the message index with the model's own conversation
            // ID. Any other media type skips the lookup.
            switch (model.MediaType)
            {
                case MediaType.Voice:
                    // This may be an empty string when nothing matched, and it is still passed on
                    // for the lookup.
                    var conversationId = model.GetIndexedVoiceConversationId(voiceIndexController);
                    GetConversationPropertiesFromElasticsearch(conversationId, voiceIndexController, out caseId, ref subject, out temporary, out contacts, out directory);
                    break;
                case MediaType.Email:
                case MediaType.Sms:
                case MediaType.Unknown:
                case MediaType.WorkItem:
                    GetConversationPropertiesFromElasticsearch(model.ConversationId, messageIndexController, out caseId, ref subject, out temporary, out contacts, out directory);
                    break;
            }

            // These assignments run for every media type. When no lookup ran, CaseId becomes empty
            // and Temporary, Contacts and Directory become null, replacing what ToModel set.
            model.CaseId = caseId;
            model.Subject = subject;
            model.Temporary = temporary;
            model.Contacts = contacts;
            model.Directory = directory;
        }
        #endregion
    }
}
