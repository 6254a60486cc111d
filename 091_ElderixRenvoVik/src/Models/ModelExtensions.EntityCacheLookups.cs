using Csla.Validation;
using Elderix.RenvoVik.Infrastructure;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Security;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Models;
using MediaType = Elderix.DralelioConfig.Models.MediaType;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Elderix.RenvoVik.Models
{
    /// <summary>
    /// Provides extension methods for SDK models
    /// </summary>
    public static partial class ModelExtensions
    {
        /// <summary>
        /// Maps an employee state statistic to an employee state SDK model object
        /// </summary>
        /// <param name="state">Statistic for an employee</param>
        /// <param name="entityCache">Entity cache instance of all loaded configuration entities</param>
        /// <returns>Employee state model</returns>
        public static EmployeeStateModel ToModel(this EmployeeState state, IObservableEntityCache entityCache)
        {
            return new
                EmployeeStateModel
            {
                TimeMediaServerId = state.TimeMediaServerId,
                AcdChatConversationsToday = state.AcdChatConversationsToday,
                AcdEmailConversationsToday = state.AcdEmailConversationsToday,
                AcdOpenMediaConversationsToday = state.AcdOpenMediaConversationsToday,
                AcdSmsConversationsToday = state.AcdSmsConversationsToday,
                AcdVoiceConversationsToday = state.AcdVoiceConversationsToday,
                FirstAgentLoginTimeToday = state.FirstAgentLoginTimeToday.ToDateTimeOffset(),
                Id = state.EmployeeId,
                LastAgentLogoutTimeToday = state.LastAgentLogoutTimeToday.ToDateTimeOffset(),
                Name = state.EmployeeFirstName + " " + state.EmployeeLastName,
                FirstName = state.EmployeeFirstName,
                LastName = state.EmployeeLastName,
                Reporting = state.EmployeeReporting,
                PhotoUrl = entityCache.GetDevice<Employee>(state.EmployeeId).PhotoUrl,
                EnteredStateOn = state.EnteredStateOn.ToDateTimeOffset()
            };
        }

        /// <summary>
        /// Maps a conversation statistic to a conversation SDK model object
        /// </summary>
        /// <param name="state">Statistic for an IVR endpoint</param>
        /// <returns>Conversation model</returns>
        public static ConversationModel ToModel(this IvrEndpointState state)
        {
            var mediaType = state.MediaServerType.ToMediaType();
            IDictionary<string, IDictionary<string, string>> supplementalDetails = null;

            // A missing details collection becomes an empty dictionary so that the key lookups
            // below always find a dictionary to check. Either missing key yields an empty map
            // rather than null.
            if (state.SupplementalDetails == null)
            {
                supplementalDetails = new Dictionary<string, IDictionary<string, string>>();
            }
            else
            {
                supplementalDetails = state.SupplementalDetails.PopulateSupplementalDetails(mediaType);
            }

            var result = new ConversationModel
            {
                ConversationId = state.ConversationId,
                FromAddress = state.FromAddress,
                FromName = state.FromName,
                Subject = state.Subject,
                ToAddress = state.ToAddress,
                ToName = state.ToName,
                CollectedInfo = state.CollectedInfo,
                Direction = state.Direction,
                MediaServerId = state.MediaServerId,
                TransferCount = state.TransferCount,
                SupplementalDetails = supplementalDetails.ContainsKey(mSupplementalDetailsValue) ?
                                            supplementalDetails[mSupplementalDetailsValue] :
                                            new Dictionary<string, string>(),
                SupplementalDetailsDisplayName = supplementalDetails.ContainsKey(mSupplementalDetailsDisplayName) ?
                                            supplementalDetails[mSupplementalDetailsDisplayName] :
                                            new Dictionary<string, string>(),
            };

            result.TimeOfferedToSystem = state.TimeOfferedToSystem;
            // DNIS and ANI mirror the to and from addresses of the IVR endpoint.
            result.DNIS = state.ToAddress;
            result.ANI = state.FromAddress;

            return result;
        }

        /// <summary>
        /// Maps an agent business object to an integrated softphone SDK model object
        /// </summary>
        /// <param name="item">Agent</param>
        /// <param name="entityCache">Entity cache instance of all loaded configuration entities</param>
        /// <returns>Integrated softphone model representing the agent gateway server object</returns>
        public static IntegratedSoftphoneModel ToModel(this Agent item, IObservableEntityCache entityCache = null)
        {
            var gatewayServer = GetGatewayMediaServer(item, entityCache);

            // If no gateway media server is resolved, an empty model is returned, with every
            // gateway field and the password unset.
            if (gatewayServer == null)
            {
                return new IntegratedSoftphoneModel();
            }
            else
            {
                return new
                IntegratedSoftphoneModel
                {
                    GatewayMediaServerType = gatewayServer.ServerType.ToString(),
                    GatewayMediaServerDomain = gatewayServer.ServerDomain,
                    GatewayMediaServerPort = gatewayServer.ServerPort.ToString(),
                    GatewayMediaServerConsumerId = gatewayServer.ConsumerId,
                    GatewayMediaServerSharedSecret = gatewayServer.SharedSecret,
                    JwtIssuer = gatewayServer.JwtIssuer,
                    IntegratedSoftphonePassword = SecurityUtils.Decrypt(item.IntegratedSoftphonePassword)
                };
            }
        }

        /// <summary>
        /// Validates a business object and throws a validation exception if valiadtion fails
        /// </summary>
        /// <param name="item">Business object</param>
        public static void ValidateAndThrow(this IEntity item)
        {
            // Validate must run before IsValid is read so that the broken rules reflect the
            // object's current state.
            item.Validate();

            if (!item.IsValid)
            {
                // Broken rules are joined as "Property : Description" entries separated by " ,",
                // for example "Name : Required ,Port : Out of range".
                throw new ValidationException(string.Join(" ," ,item.BrokenRulesCollection.Select(r => r.Property + " : " +  r.Description).ToArray()));
            }
        }

        /// <summary>
        /// Retrieves a busy reason code from the entity cache with the specified Id
        /// </summary>
        /// <param name="entityCache">Entity cache instance of all loaded configuration entities</param>
        /// <param name="reasonCodeId">Busy reason code Id</param>
        /// <returns>Reason code model with the specified Id</returns>
        public static ReasonCodeModel GetBusyReasonCodeById(this IObservableEntityCache entityCache, Guid reasonCodeId)
        {
            return entityCache.GetBusyReasonCode(reason => reason.ID == reasonCodeId);
        }

        /// <summary>
        /// Retrieves a busy reason code from the entity cache matching the criteria of the search function
        /// </summary>
        /// <param name="entityCache">Entity cache instance of all loaded configuration entities</param>
        /// <param name="matchCriteria">Search function</param>
        public static ReasonCodeModel GetBusyReasonCode(this IObservableEntityCache entityCache, Predicate<IReportingEntity> matchCriteria)
        {
            // Make-busy reasons are searched before DND reason codes, so if one predicate matches
            // both kinds, the make-busy reason wins. Null is returned only when neither kind
            // matches.
            if (entityCache.GetDevice<MakeBusyReason>(matchCriteria) is MakeBusyReason makeBusyReason)
            {
                return ToModel(makeBusyReason);
            }
            else if (entityCache.GetDevice<DNDReasonCode>(matchCriteria) is DNDReasonCode dndReasonCode)
            {
                return ToModel(dndReasonCode);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Retrieves a warning reason from the entity cache with the specified Id
        /// </summary>
        /// <param name="entityCache">Entity cache instance of all loaded configuration entities</param>
        /// <param name="warningReasonId">Warning reason Id</param>
        /// <returns>Warning model with the specified Id</returns>
        public static WarningReasonModel GetWarningReasonById(this IObservableEntityCache entityCache, Guid warningReasonId)
        {
            return entityCache.GetWarningReason(reason => reason.ID == warningReasonId);
        }

        /// <summary>
        /// Retrieves a warning reason from the entity cache with the specified name
        /// </summary>
        /// <param name="entityCache">Entity cache instance of all loaded configuration entities</param>
        /// <param name="warningReasonName">Warning reason name</param>
        /// <returns>Warning reason model with the specified name</returns>
        public static WarningReasonModel GetWarningReasonByName(this IObservableEntityCache entityCache, string warningReasonName)
        {
            // Names are matched case-insensitively with the invariant culture, so "Late" and
            // "LATE" find the same warning reason.
            return entityCache.GetWarningReason(reason => string.Equals(reason.Name, warningReasonName, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Retrieves a warning reason from the entity cache matching the criteria of the search function
        /// </summary>
        /// <param name="entityCache">Entity cache instance of all loaded configuration entities</param>
        /// <param name="matchCriteria">Search function</param>
        public static WarningReasonModel GetWarningReason(this IObservableEntityCache entityCache, Predicate<WarningReason> matchCriteria)
        {
            var warningReason = entityCache.GetDevice(matchCriteria);

            // Null is returned when no warning reason matches, and callers must handle that case.
            if (warningReason == null)
            {
                return null;
            }

            var result = ToModel(warningReason);

            return result;
        }

        /// <summary>
        /// Retrieves a media server from the entity cache with the specified Id
        /// </summary>
        /// <param name="entityCache">Entity cache instance of all loaded configuration entities</param>
        /// <param name="mediaServerId">Media server Id</param>
        /// <returns>Media server</returns>
        public static MediaServerBase GetMediaServerById(this IObservableEntityCache entityCache, Guid mediaServerId)
        {
            // Returns null when no media server has the given Id.
            return entityCache.GetDevices<MediaServerBase>(ms => ms.ID == mediaServerId).FirstOrDefault();
        }

        /// <summary>
        /// Retrieves all of the busy reason codes from the entity cache
        /// </summary>
        /// <param name="entityCache">Entity cache instance of all loaded configuration entities</param>
        /// <returns>List of busy reason codes</returns>
        public static IEnumerable<ReasonCodeModel> GetBusyReasonCodes(this IObservableEntityCache entityCache)
        {
            // Both sequences are lazy, so each enumeration of the result queries the cache again.
            // Make-busy reasons come first, followed by DND reason codes.
            var action = entityCache.GetDevices<MakeBusyReason>().Select(makeBusyReason => ToModel(makeBusyReason));
            var notReady = entityCache.GetDevices<DNDReasonCode>().Select(dndReasonCode => ToModel(dndReasonCode));

            return action.Concat(notReady);
        }

        /// <summary>
        /// Retrieves all of the warning reasons from the entity cache
        /// </summary>
        /// <param name="entityCache">Entity cache instance of all loaded configuration entities</param>
        /// <returns>List of warning reasons</returns>
        public static IEnumerable<WarningReasonModel> GetWarningReasons(this IObservableEntityCache entityCache)
        {
            return entityCache.GetDevices<WarningReason>().Select(warningReason => ToModel(warningReason));
        }

        /// <summary>
        /// Retrieves all of the agents from the entity cache with the specified employee Id
        /// </summary>
        /// <param name="entityCache">Entity cache instance of all loaded configuration entities</param>
        /// <param name="employeeId">Employee Id</param>
        /// <returns>List of agents</returns>
        public static IEnumerable<Agent> GetAgentsByEmployeeId(this IObservableEntityCache entityCache, Guid employeeId)
        {
            // Returns an empty sequence when the employee has no agents.
            return entityCache.GetDevices<Agent>(agent => agent.EmployeeRefId == employeeId);
        }

        /// <summary>
        /// Retrieves all of the extension IDs of the agents from the entity cache with the specified employee Id
        /// </summary>
        /// <param name="entityCache">Entity cache instance of all loaded configuration entities</param>
        /// <param name="employeeId">Employee Id</param>
        /// <returns>List of extension IDs</returns>
        public static IEnumerable<Guid> GeExtensionsIdsByEmployeeId(this IObservableEntityCache entityCache, Guid employeeId)
        {
            // One extension Id is returned per membership record, so duplicates appear if an
            // employee has several records for the same extension.
            return entityCache.GetDevices<EmployeeExtensionMember>(empMember => empMember.EmployeeRefId == employeeId).Select(e => e.ExtensionRefId);
        }

        /// <summary>
        /// Converts a media server type to a media type
        /// </summary>
        /// <param name="nodeType">Media server type</param>
        /// <returns>Media type</returns>
        public static MediaType ToMediaType(this NodeTypes nodeType)
        {
            // Any node type not listed here, including unknown ones, is treated as voice.
            switch (nodeType)
            {
                case NodeTypes.ChatServer:
                    return MediaType.Chat;
                case NodeTypes.EmailServer:
                    return MediaType.Email;
                case NodeTypes.SMSServer:
                    return MediaType.Sms;
                case NodeTypes.OpenMedia:
                    return MediaType.OpenMedia;
                default:
                    return MediaType.Voice;
            }
        }

        /// <summary>
        /// Converts a media server type string to a media type
        /// </summary>
        /// <param name="mediaTypeString">Media server type as a string</param>
        /// <returns>Media type</returns>
        public static MediaType ToMediaType(this string mediaTypeString)
        {
            // Parsing ignores case. Null, empty or unrecognized text falls back to voice.
            if (!Enum.TryParse(mediaTypeString, true, out MediaType mediaType))
            {
                return MediaType.Voice;
            }

            return mediaType;
        }

        /// <summary>
        /// Converts a media record from Elasticsearch to a conversation model
        /// </summary>
        /// <typeparam name="TPropertyName">Default property name</typeparam>
        /// <param name="item">Media index record from Elasticsearch</param>
        /// <returns>Conversation model</returns>
        static ConversationModel ToModel<TPropertyName>(this MediaRecordBase<TPropertyName> item)
            where TPropertyName : struct, IConvertible
        {
            var result = new ConversationModel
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
                Contacts = item.Contacts == null || item.Contacts.Count == 0 ?
                                new List<DirectoryEntryModel>() :
                                item.Contacts.Select(c => c.ToModel()).ToList(),
                Directory = item.Directory == null || item.Directory.Count == 0 ?
                                new List<DirectoryEntryModel>() :
                                item.Directory.Select(d => d.ToModel()).ToList(),
                SupplementalDetails = item.Variables == null || item.Variables.Count == 0 ?
                                new Dictionary<string, string>() :
                                ((Dictionary<ImplicitlyLowerCasedKey, object>)item.Variables).ToDictionary(kvp => kvp.Key.ToString().PadLeft(kvp.Key.ToString().Length + 2, '<')
                                    .PadRight(kvp.Key.ToString().Length + 4, '>'),
                                    kvp => kvp.Value == null ? string.Empty : kvp.Value.ToString())
            };

            if (item.LastAgentActionDate.HasValue)
            {
                // DateTime.MinValue is stored as a placeholder for "no action", so it maps to null
                // rather than to a year-one timestamp.
                result.LastAgentActionDate = item.LastAgentActionDate.Value != DateTime.MinValue ? item.LastAgentActionDate.Value.ToDateTimeOffset() : (DateTimeOffset?)null;
            }

            if (item.DateReceived.HasValue)
            {
                result.TimeOfferedToAgent = item.DateReceived.Value.ToDateTimeOffset();
            }

            if (item.DateAnswered.HasValue)
            {
                result.TimeOfLastAgentResponse = item.DateAnswered.Value.ToDateTimeOffset();
            }

            if (item.DateCompleted.HasValue)
            {
                // When both dates are present, the completion date overwrites the answered date
                // set just above, so TimeOfLastAgentResponse holds the later milestone.
                result.TimeOfLastAgentResponse = item.DateCompleted.Value.ToDateTimeOffset();
            }

            // A failed route reason is exposed only for conversations in the FailedRoute folder. For
            // any other folder it stays unset, even when the record holds a reason.
            if (!string.IsNullOrEmpty(item.FailedRouteReason) && item.Folder == FolderNames.FailedRoute.ToString())
            {
                result.FailedRouteReason = item.FailedRouteReason.ToFailedRouteReason();
            }

            return result;
        }

        /// <summary>
        /// Gets the names of the nested attachment records
        /// </summary>
        /// <param name="item">Message index record from Elasticsearch</param>
        /// <returns>Collection of attachment names</returns>
        static ICollection<string> GetAttachmentNames(this MsgRecord item)
        {
            var result = new List<string>();

            // The Contains check runs lazily while the loop adds names, so a repeated attachment
            // name is skipped and the first occurrence keeps its position. The comparison is
            // case-sensitive, so "a.txt" and "A.TXT" are both kept.
            foreach (string attachmentName in item.Attachments.Where(attachment => !result.Contains(attachment.Name)).Select(attachment => attachment.Name))
            {
                result.Add(attachmentName);

            }

            return result;
        }
    }
}
