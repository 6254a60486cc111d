/*
 * Extension methods that convert between the Languages enum and culture-code strings, read an
 * employee Guid from a claims identity, and map real-time statistics and configuration objects
 * into the view models this layer returns. Each mapper builds a new model from its source and
 * shares no state with the others. Single queues and queue groups both become a QueueStateModel,
 * told apart by IsGroup. Only the single-queue mapping looks up extra data, in an
 * IObservableEntityCache, and it still returns a usable model when that lookup finds nothing.
 */
using System;
using System.Security.Claims;
using jaltaRen.Application.Data;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using jaltaRen.Realtime;
using Elderix.RenvoVik.Infrastructure;
using Elderix.RenvoVik.Properties;
using Microsoft.AspNet.Identity;
using jaltaRen.Lookup;

namespace Elderix.RenvoVik.Models
{
    public static partial class ModelExtensions
    {
        /// <summary>
        /// Maps each listed language to its culture code with a switch expression. Dutch is the one
        /// entry without a region suffix, giving "nl" and not "nl-NL". Any enum value not listed,
        /// including an undefined integer cast to Languages, falls through to "en-US". All 15
        /// listed codes appear again in GetLanguageFromCode, so for those values a round trip
        /// returns the same enum, for example French_Canada to "fr-CA" and back to French_Canada.
        /// </summary>
        public static string GetLanguageCode(this Languages language) => language switch
        {
            Languages.Chinese_Simplified => "zh-CN",
            Languages.Dutch_TheNetherlands => "nl",
            Languages.English_UnitedStates => "en-US",
            Languages.French_Canada => "fr-CA",
            Languages.French_France => "fr-FR",
            Languages.German_Germany => "de-DE",
            Languages.Italian_Italy => "it-IT",
            Languages.Portuguese_Brazil => "pt-BR",
            Languages.Russian_Russia => "ru-RU",
            Languages.Spanish_Chile => "es-CL",
            Languages.Spanish_Spain => "es-ES",
            Languages.Swedish_Sweden => "sv-SE",
            Languages.Norwegian_Norway => "nb-NO",
            Languages.English_UnitedKingdom => "en-GB",
            Languages.Welsh_UnitedKingdom => "cy-GB",
            _ => "en-US"
        };

        /// <summary>
        /// Matching is an exact, case-sensitive string comparison. "en-us", "nl-NL", null or any
        /// unknown code all return English_UnitedStates, so a bad code silently selects US English rather
        /// than failing.
        /// </summary>
        public static Languages GetLanguageFromCode(this string code) => code switch
        {
            "zh-CN" => Languages.Chinese_Simplified,
            "nl" => Languages.Dutch_TheNetherlands,
            "en-US" => Languages.English_UnitedStates,
            "en-GB" => Languages.English_UnitedKingdom,
            "fr-CA" => Languages.French_Canada,
            "fr-FR" => Languages.French_France,
            "de-DE" => Languages.German_Germany,
            "it-IT" => Languages.Italian_Italy,
            "pt-BR" => Languages.Portuguese_Brazil,
            "ru-RU" => Languages.Russian_Russia,
            "es-CL" => Languages.Spanish_Chile,
            "es-ES" => Languages.Spanish_Spain,
            "nb-NO" => Languages.Norwegian_Norway,
            "sv-SE" => Languages.Swedish_Sweden,
            "cy-GB" => Languages.Welsh_UnitedKingdom,
            _ => Languages.English_UnitedStates
        };

        /// <summary>
        /// Private string constants whose values are the key or field names they are named after;
        /// being const, their values are fixed and shared by every member of this partial class.
        /// </summary>
        private const string SecondaryGlobalCallId = "SecondaryGlobalCallId";
        private const string OldestGlobalCallId = "OldestGlobalCallId";
        private const string GlobalCallId = "GlobalCallId";
        private const string AllCallIDs = "AllCallIDs";
        private const string AgentAndAnsweringQueue = "AgentAndAnsweringQueue";
        private const string mSupplementalDetailsValue = "value";
        private const string mSupplementalDetailsDisplayName = "displayName";
        private const string mDnisNumber = "DNIS";
        private const string mAniNumber = "ANI";

        /// <summary>
        /// Reads the first ClaimTypes.Sid claim and parses it as a Guid; the Guid parse result is
        /// the employee id.
        /// </summary>
        public static Guid GetEmployeeIdFromClaimsIdentity(this ClaimsIdentity identity)
        {
            // FindFirstValue returns null when the identity has no Sid claim, and Guid.TryParse
            // returns false for null or for text that is not a Guid. The boolean is ignored, so on
            // either failure the out variable keeps its default, Guid.Empty.
            Guid.TryParse(identity.FindFirstValue(ClaimTypes.Sid), out var cloudEmployeeId);
            // Callers cannot tell a missing claim from a malformed one; both come back as
            // Guid.Empty, so code that needs a real employee must compare against Guid.Empty
            // itself.
            return cloudEmployeeId;
        }

        /// <summary>
        /// Maps one queue's live statistics to a QueueStateModel and, when a cache is given and
        /// knows the queue, adds its media type and service-level goal from configuration. Unlike
        /// the QueueGroupState overload, this one does not set AgentLoggedInTotalDurationToday, so
        /// that property keeps its default for single queues.
        /// </summary>
        public static QueueStateModel ToModel(
            this QueueState queueState,
            IObservableEntityCache entityCache)
        {
            // Counters, percentages and durations are copied field for field; only the two
            // timestamps pass through ToDateTimeOffset. Id, Name and Reporting come from the
            // queue-prefixed fields, and IsGroup is fixed to false so consumers can tell this
            // model from a group's.
            var model = new QueueStateModel
            {
                AbandonedConversationsAverageDurationToday = queueState.AbandonedConversationsAverageDurationToday,
                AbandonedConversationsInTheLast15Minutes = queueState.AbandonedConversationsInTheLast15Minutes,
                AbandonedConversationsInTheLastHour = queueState.AbandonedConversationsInTheLastHour,
                AbandonedConversationsPercentageInTheLast15Minutes =
                    queueState.AbandonedConversationsPercentageInTheLast15Minutes,
                AbandonedConversationsPercentageInTheLastHour = queueState.AbandonedConversationsPercentageInTheLastHour,
                AbandonedConversationsPercentageToday = queueState.AbandonedConversationsPercentageToday,
                AbandonedConversationsToday = queueState.AbandonedConversationsToday,
                AgentsAvailable = queueState.AgentsAvailable,
                AgentsIdle = queueState.AgentsIdle,
                AgentsOnAcdConversations = queueState.AgentsOnAcdConversations,
                AgentsOnNonAcdConversations = queueState.AgentsOnNonAcdConversations,
                AgentsOnOutboundConversations = queueState.AgentsOnOutboundConversations,
                AgentsUnavailable = queueState.AgentsUnavailable,
                AgentsUnavailableInTheLast15Minutes = queueState.AgentsUnavailableInTheLast15Minutes,
                AgentsUnavailableInTheLastHour = queueState.AgentsUnavailableInTheLastHour,
                AnsweredConversationsAverageDurationInTheLast15Minutes =
                    queueState.AnsweredConversationsAverageDurationInTheLast15Minutes,
                AnsweredConversationsAverageDurationInTheLastHour =
                    queueState.AnsweredConversationsAverageDurationInTheLastHour,
                AnsweredConversationsAverageDurationToday = queueState.AnsweredConversationsAverageDurationToday,
                AnsweredConversationsByAgentGroup1Today = queueState.AnsweredConversationsByAgentGroup1Today,
                AnsweredConversationsByAgentGroup2Today = queueState.AnsweredConversationsByAgentGroup2Today,
                AnsweredConversationsByAgentGroup3Today = queueState.AnsweredConversationsByAgentGroup3Today,
                AnsweredConversationsByAgentGroup4Today = queueState.AnsweredConversationsByAgentGroup4Today,
                AnsweredConversationsInTheLast15Minutes = queueState.AnsweredConversationsInTheLast15Minutes,
                AnsweredConversationsInTheLastHour = queueState.AnsweredConversationsInTheLastHour,
                AnsweredConversationsPercentageByAgentGroup1Today =
                    queueState.AnsweredConversationsPercentageByAgentGroup1Today,
                AnsweredConversationsPercentageByAgentGroup2Today =
                    queueState.AnsweredConversationsPercentageByAgentGroup2Today,
                AnsweredConversationsPercentageByAgentGroup3Today =
                    queueState.AnsweredConversationsPercentageByAgentGroup3Today,
                AnsweredConversationsPercentageByAgentGroup4Today =
                    queueState.AnsweredConversationsPercentageByAgentGroup4Today,
                AnsweredConversationsPercentageInTheLast15Minutes =
                    queueState.AnsweredConversationsPercentageInTheLast15Minutes,
                AnsweredConversationsPercentageInTheLastHour = queueState.AnsweredConversationsPercentageInTheLastHour,
                AnsweredConversationsPercentageToday = queueState.AnsweredConversationsPercentageToday,
                AnsweredConversationsToday = queueState.AnsweredConversationsToday,
                ConversationAverageDurationInTheLast15Minutes = queueState.ConversationAverageDurationInTheLast15Minutes,
                ConversationAverageDurationInTheLastHour = queueState.ConversationAverageDurationInTheLastHour,
                ConversationAverageDurationToday = queueState.ConversationAverageDurationToday,
                ConversationTotalDurationToday = queueState.ConversationTotalDurationToday,
                EstimatedWaitTimeForNewConversations = queueState.EstimatedWaitTimeForNewConversations,
                InterflowedConversationsInTheLast15Minutes = queueState.InterflowedConversationsInTheLast15Minutes,
                InterflowedConversationsInTheLastHour = queueState.InterflowedConversationsInTheLastHour,
                InterflowedConversationsToday = queueState.InterflowedConversationsToday,
                LongestWaitingConversationDuration = queueState.LongestWaitingConversationDuration,
                LongestWaitingStartedTime = queueState.LongestWaitingStartedTime.ToDateTimeOffset(),
                LongestWaitingStartedTimeMediaServerId = queueState.LongestWaitingStartedTimeMediaServerId,
                MakeBusyTotalDurationToday = queueState.MakeBusyTotalDurationToday,
                OfferedConversationsInTheLast15Minutes = queueState.OfferedConversationsInTheLast15Minutes,
                OfferedConversationsInTheLastHour = queueState.OfferedConversationsInTheLastHour,
                OfferedConversationsToday = queueState.OfferedConversationsToday,
                Id = queueState.QueueId,
                Name = queueState.QueueName,
                Reporting = queueState.QueueReporting,
                IsGroup = false,
                RequeuedConversationsToday = queueState.RequeuedConversationsToday,
                ServiceLevelPercentageInTheLast15Minutes = queueState.ServiceLevelPercentageInTheLast15Minutes,
                ServiceLevelPercentageInTheLastHour = queueState.ServiceLevelPercentageInTheLastHour,
                ServiceLevelPercentageToday = queueState.ServiceLevelPercentageToday,
                TimeOfLastReceivedUpdate = queueState.TimeOfLastReceivedUpdate.ToDateTimeOffset(),
                TransfersToUnavailableQueue = queueState.TransfersToUnavailableQueue,
                TransfersToUnavailableQueueTotalToday = queueState.TransfersToUnavailableQueueTotalToday,
                WaitingConversations = queueState.WaitingConversations,
                WorkTimerTotalDurationToday = queueState.WorkTimerTotalDurationToday,
                IsInDoNotDisturb = queueState.QueueStatus == Strings.DoNotDisturbShort
            };

            // Both a null entityCache and a cache that has no QueueBase for this id make the
            // expression null. The empty property pattern then fails and control takes the early
            // return. The lookup uses model.Id, which was just copied from queueState.QueueId.
            if (!(entityCache?.GetDevice<QueueBase>(model.Id) is { } queue))
            {
                // On this path MediaType and ServiceLevelGoalPercentage keep their default values;
                // every statistic copied above is still returned.
                return model;
            }

            // The configured media server type is converted through ToMediaType, another member of
            // this class, so the model carries the media type in its own terms.
            model.MediaType = ToMediaType(queue.MediaServerType);
            // The service-level goal comes from configuration, not from the live statistics. The
            // model therefore holds both the measured ServiceLevelPercentage values and the target
            // they can be compared with.
            model.ServiceLevelGoalPercentage = queue.ServiceLevelGoalPercentage;

            // Same instance as the early return, now carrying the two configuration-derived
            // properties as well.
            return model;
        }

        /// <summary>
        /// Maps a make-busy reason to the shared ReasonCodeModel and tags it with the literal Type
        /// "Busy". A SiteRefId of Guid.Empty becomes null, so a reason with no site reaches the
        /// model as an absent value and not as an all-zero id; any other Guid is kept as is.
        /// </summary>
        public static ReasonCodeModel ToModel(this MakeBusyReason makeBusyReason)
            => new ReasonCodeModel
            {
                Id = makeBusyReason.ID,
                Name = makeBusyReason.Name,
                Type = "Busy",
                SiteRefId = makeBusyReason.SiteRefId == Guid.Empty ? (Guid?)null : makeBusyReason.SiteRefId,
                Reporting = makeBusyReason.Reporting
            };

        /// <summary>
        /// Does the same for do-not-disturb reason codes, with the literal Type "Dnd". These two
        /// overloads share ReasonCodeModel, and Type is the only field that says which kind a
        /// reason is. The Guid.Empty-to-null rule for SiteRefId is the same as for make-busy
        /// reasons.
        /// </summary>
        public static ReasonCodeModel ToModel(this DNDReasonCode dndReasonCode)
            => new ReasonCodeModel
            {
                Id = dndReasonCode.ID,
                Name = dndReasonCode.Name,
                Type = "Dnd",
                SiteRefId = dndReasonCode.SiteRefId == Guid.Empty ? (Guid?)null : dndReasonCode.SiteRefId,
                Reporting = dndReasonCode.Reporting
            };

        /// <summary>
        /// Only Id and Name are carried over; WarningReasonModel gets nothing else from its source.
        /// </summary>
        public static WarningReasonModel ToModel(this WarningReason warningReason)
            => new WarningReasonModel
            {
                Id = warningReason.ID,
                Name = warningReason.Name
            };

        /// <summary>
        /// Copies the license and alarm snapshot for concurrent agents one property at a time,
        /// keeping voice and multimedia counts, their blocked counts, license availability and
        /// alarm flags apart. LastAlarmUpdate is assigned directly, with no ToDateTimeOffset
        /// conversion like the queue mappers use.
        /// </summary>
        public static ConcurrentAgentsModel ToModel(this ConcurrentAgentState data) =>
            new ConcurrentAgentsModel
            {
                ActiveVoiceAgents = data.ActiveVoiceAgents,
                MaximumVoiceAgents = data.MaximumVoiceAgents,
                ActiveMultimediaAgents = data.ActiveMultimediaAgents,
                MaximumMultimediaAgents = data.MaximumMultimediaAgents,
                BlockedVoiceAgents = data.BlockedVoiceAgents,
                BlockedMultimediaAgents = data.BlockedMultimediaAgents,
                BlockedEmployeeCount = data.BlockedEmployeeCount,
                IsVoiceLicenseAvailable = data.IsVoiceLicenseAvailable,
                IsMultimediaLicenseAvailable = data.IsMultimediaLicenseAvailable,
                InVoiceAlarmState = data.InVoiceAlarmState,
                InMultimediaAlarmState = data.InMultimediaAlarmState,
                LastAlarmUpdate = data.LastAlarmUpdate
            };

        /// <summary>
        /// Maps a queue group's aggregated statistics into the same QueueStateModel used for single
        /// queues, with IsGroup set to true and Id, Name and Reporting taken from the
        /// group-prefixed fields. IsInDoNotDisturb is copied as a flag; the single-queue overload
        /// derives it by comparing QueueStatus to Strings.DoNotDisturbShort. No cache is consulted,
        /// so MediaType and ServiceLevelGoalPercentage stay at their defaults.
        /// AgentLoggedInTotalDurationToday is set here but not in the single-queue overload.
        /// </summary>
        public static QueueStateModel ToModel(this QueueGroupState data) =>
            new QueueStateModel
            {
                AbandonedConversationsAverageDurationToday = data.AbandonedConversationsAverageDurationToday,
                AbandonedConversationsInTheLast15Minutes = data.AbandonedConversationsInTheLast15Minutes,
                AbandonedConversationsInTheLastHour = data.AbandonedConversationsInTheLastHour,
                AbandonedConversationsPercentageInTheLast15Minutes =
                    data.AbandonedConversationsPercentageInTheLast15Minutes,
                AbandonedConversationsPercentageInTheLastHour = data.AbandonedConversationsPercentageInTheLastHour,
                AbandonedConversationsPercentageToday = data.AbandonedConversationsPercentageToday,
                AbandonedConversationsToday = data.AbandonedConversationsToday,
                AgentLoggedInTotalDurationToday = data.AgentLoggedInTotalDurationToday,
                AgentsAvailable = data.AgentsAvailable,
                AgentsIdle = data.AgentsIdle,
                AgentsOnAcdConversations = data.AgentsOnAcdConversations,
                AgentsOnNonAcdConversations = data.AgentsOnNonAcdConversations,
                AgentsOnOutboundConversations = data.AgentsOnOutboundConversations,
                AgentsUnavailable = data.AgentsUnavailable,
                AgentsUnavailableInTheLast15Minutes = data.AgentsUnavailableInTheLast15Minutes,
                AgentsUnavailableInTheLastHour = data.AgentsUnavailableInTheLastHour,
                AnsweredConversationsAverageDurationInTheLast15Minutes =
                    data.AnsweredConversationsAverageDurationInTheLast15Minutes,
                AnsweredConversationsAverageDurationInTheLastHour =
                    data.AnsweredConversationsAverageDurationInTheLastHour,
                AnsweredConversationsAverageDurationToday = data.AnsweredConversationsAverageDurationToday,
                AnsweredConversationsByAgentGroup1Today = data.AnsweredConversationsByAgentGroup1Today,
                AnsweredConversationsByAgentGroup2Today = data.AnsweredConversationsByAgentGroup2Today,
                AnsweredConversationsByAgentGroup3Today = data.AnsweredConversationsByAgentGroup3Today,
                AnsweredConversationsByAgentGroup4Today = data.AnsweredConversationsByAgentGroup4Today,
                AnsweredConversationsInTheLast15Minutes = data.AnsweredConversationsInTheLast15Minutes,
                AnsweredConversationsInTheLastHour = data.AnsweredConversationsInTheLastHour,
                AnsweredConversationsPercentageByAgentGroup1Today =
                    data.AnsweredConversationsPercentageByAgentGroup1Today,
                AnsweredConversationsPercentageByAgentGroup2Today =
                    data.AnsweredConversationsPercentageByAgentGroup2Today,
                AnsweredConversationsPercentageByAgentGroup3Today =
                    data.AnsweredConversationsPercentageByAgentGroup3Today,
                AnsweredConversationsPercentageByAgentGroup4Today =
                    data.AnsweredConversationsPercentageByAgentGroup4Today,
                AnsweredConversationsPercentageInTheLast15Minutes =
                    data.AnsweredConversationsPercentageInTheLast15Minutes,
                AnsweredConversationsPercentageInTheLastHour = data.AnsweredConversationsPercentageInTheLastHour,
                AnsweredConversationsPercentageToday = data.AnsweredConversationsPercentageToday,
                AnsweredConversationsToday = data.AnsweredConversationsToday,
                ConversationAverageDurationInTheLast15Minutes = data.ConversationAverageDurationInTheLast15Minutes,
                ConversationAverageDurationInTheLastHour = data.ConversationAverageDurationInTheLastHour,
                ConversationAverageDurationToday = data.ConversationAverageDurationToday,
                ConversationTotalDurationToday = data.ConversationTotalDurationToday,
                EstimatedWaitTimeForNewConversations = data.EstimatedWaitTimeForNewConversations,
                InterflowedConversationsInTheLast15Minutes = data.InterflowedConversationsInTheLast15Minutes,
                InterflowedConversationsInTheLastHour = data.InterflowedConversationsInTheLastHour,
                InterflowedConversationsToday = data.InterflowedConversationsToday,
                IsInDoNotDisturb = data.IsInDoNotDisturb,
                LongestWaitingConversationDuration = data.LongestWaitingConversationDuration,
                LongestWaitingStartedTime = data.LongestWaitingStartedTime.ToDateTimeOffset(),
                LongestWaitingStartedTimeMediaServerId = data.LongestWaitingStartedTimeMediaServerId,
                MakeBusyTotalDurationToday = data.MakeBusyTotalDurationToday,
                OfferedConversationsInTheLast15Minutes = data.OfferedConversationsInTheLast15Minutes,
                OfferedConversationsInTheLastHour = data.OfferedConversationsInTheLastHour,
                OfferedConversationsToday = data.OfferedConversationsToday,
                Id = data.QueueGroupId,
                Name = data.QueueGroupName,
                Reporting = data.QueueGroupReporting,
                IsGroup = true,
                RequeuedConversationsToday = data.RequeuedConversationsToday,
                ServiceLevelPercentageInTheLast15Minutes = data.ServiceLevelPercentageInTheLast15Minutes,
                ServiceLevelPercentageInTheLastHour = data.ServiceLevelPercentageInTheLastHour,
                ServiceLevelPercentageToday = data.ServiceLevelPercentageToday,
                TimeOfLastReceivedUpdate = data.TimeOfLastReceivedUpdate.ToDateTimeOffset(),
                TransfersToUnavailableQueue = data.TransfersToUnavailableQueue,
                TransfersToUnavailableQueueTotalToday = data.TransfersToUnavailableQueueTotalToday,
                WaitingConversations = data.WaitingConversations,
                WorkTimerTotalDurationToday = data.WorkTimerTotalDurationToday
            };
    }
}
