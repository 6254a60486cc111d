/*
 * Converts configuration business objects into the view models sent to the client, and maps
 * interface languages to and from culture codes. The queue mapping fills the fields every queue
 * shares, then picks a type-specific options block by QueueType, then loads the queue's members
 * and converts each with the QueueMember mapping. The schedule mapping reads the shared
 * LookUpManager.ScheduleExclusionDays lookup to list a schedule's excluded dates. The other
 * mappings copy fields one-to-one, with two adjustments: an empty site id becomes null, and a
 * fixed type tag is set on reason codes. A claims helper pulls the employee Guid from the SID
 * claim.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Web;
using Microsoft.AspNet.Identity;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using Csla;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using jaltaRen.Configuration.BusinessObjects;
using Lang = jaltaRen.Lookup.Languages;
using Csla.Validation;
using jaltaRen.Lookup;
using WorkflowType = jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowType;

namespace Elderix.DralelioConfig.Models
{
    public static partial class ModelExtensions
    {
        #region CallData

        /// <summary>
        /// The class is declared partial, so these private constants can be read from every part of
        /// ModelExtensions, not only from this file.
        /// </summary>
        private const string SecondaryGlobalCallId = "SecondaryGlobalCallId";
        private const string OldestGlobalCallId = "OldestGlobalCallId";
        private const string GlobalCallId = "GlobalCallId";
        private const string AllCallIDs = "AllCallIDs";
        /// <summary>
        /// These two key strings are camel-case ("value", "displayName"), unlike the three call-id
        /// keys above, whose values match their constant names.
        /// </summary>
        private const string mSupplementalDetailsValue = "value";
        private const string mSupplementalDetailsDisplayName = "displayName";

        #endregion

        #region Languages

        /// <summary>
        /// This maps each interface language to the culture code sent to the client. It is kept as
        /// the exact reverse of GetLanguageFromCode, so a language survives a round trip, e.g.
        /// Lang.English_UnitedKingdom -&gt; "en-GB" -&gt; Lang.English_UnitedKingdom. Dutch is the only neutral code ("nl"); every other
        /// entry carries a region.
        /// </summary>
        public static string GetLanguageCode(this jaltaRen.Lookup.Languages language)
        {
            // Each branch returns a fixed string. Adding a language means adding a case here and
            // the matching case in GetLanguageFromCode, or the round trip breaks.
            switch (language)
            {
                case Lang.Chinese_Simplified:
                    return "zh-CN";
                case Lang.Dutch_TheNetherlands:
                    return "nl";
                case Lang.English_UnitedStates:
                    return "en-US";
                case Lang.French_Canada:
                    return "fr-CA";
                case Lang.French_France:
                    return "fr-FR";
                case Lang.German_Germany:
                    return "de-DE";
                case Lang.Italian_Italy:
                    return "it-IT";
                case Lang.Portuguese_Brazil:
                    return "pt-BR";
                case Lang.Russian_Russia:
                    return "ru-RU";
                case Lang.Spanish_Chile:
                    // Lang.Spanish_Chile and Lang.Spanish_Spain both map to Spanish but stay distinct through
                    // their regions, es-CL and es-ES.
                    return "es-CL";
                case Lang.Spanish_Spain:
                    return "es-ES";
                case Lang.Swedish_Sweden:
                    return "sv-SE";
                case Lang.Norwegian_Norway:
                    return "nb-NO";
                case Lang.English_UnitedKingdom:
                    return "en-GB";
            }
            // Any value without a case reaches this line, including a number cast to the enum that
            // names no member. For example, (Lang)999 returns "en-US".
            return "en-US";
        }

        /// <summary>
        /// This method has no this parameter, so it is not an extension method and must be called
        /// as ModelExtensions.GetLanguageFromCode(code).
        /// </summary>
        public static jaltaRen.Lookup.Languages GetLanguageFromCode(string code)
        {
            // Matching is exact and case-sensitive. "en-us", "fr" or "zh-Hans" all fall through to
            // English_UnitedStates, and so does a null code, because a switch on a null string takes no case.
            switch (code)
            {
                case "zh-CN":
                    return Lang.Chinese_Simplified;
                case "nl":
                    return Lang.Dutch_TheNetherlands;
                case "en-US":
                    return Lang.English_UnitedStates;
                case "en-GB":
                    return Lang.English_UnitedKingdom;
                case "fr-CA":
                    return Lang.French_Canada;
                case "fr-FR":
                    return Lang.French_France;
                case "de-DE":
                    return Lang.German_Germany;
                case "it-IT":
                    return Lang.Italian_Italy;
                case "pt-BR":
                    return Lang.Portuguese_Brazil;
                case "ru-RU":
                    return Lang.Russian_Russia;
                case "es-CL":
                    return Lang.Spanish_Chile;
                case "es-ES":
                    return Lang.Spanish_Spain;
                case "nb-NO":
                    return Lang.Norwegian_Norway;
                case "sv-SE":
                    return Lang.Swedish_Sweden;
            }
            // An unknown code falls back to English_UnitedStates, the same as GetLanguageCode's fallback, so
            // unknown input never fails.
            return Lang.English_UnitedStates;
        }

        #endregion

        #region LookupItems

        // requires Microsoft.AspNet.Identity to use FindFirstValue
        public static System.Guid GetEmployeeIdFromClaimsIdentity(this ClaimsIdentity identity)
        {
            // If the identity has no SID claim, FindFirstValue returns null. TryParse then fails
            // and employeeId stays Guid.Empty.
            Guid employeeId;
            // The TryParse result is ignored, so a missing or malformed SID both come back as
            // Guid.Empty. Callers must treat Guid.Empty as "no employee", because no exception is
            // raised.
            Guid.TryParse(identity.FindFirstValue(ClaimTypes.Sid), out employeeId);
            return employeeId;
        }
        /// <summary>
        /// Busy reasons and DND reason codes both become ReasonCodeModel, so one list can hold
        /// both. The Type string ("Busy" here, "Dnd" below) is the only field that tells them
        /// apart.
        /// </summary>
        public static ReasonCodeModel ToModel(this MakeBusyReason makeBusyReason)
        {
            // SiteRefId is made nullable: Guid.Empty becomes null and any other Guid passes
            // through unchanged.
            return new ReasonCodeModel()
            {
                Id = makeBusyReason.ID,
                Name = makeBusyReason.Name,
                Type = "Busy",
                Reporting = makeBusyReason.Reporting,
                SiteRefId = makeBusyReason.SiteRefId != Guid.Empty ? makeBusyReason.SiteRefId : (Guid?)null
            };
        }

        /// <summary>
        /// Same shape as the busy-reason mapping, but tagged "Dnd". The same Guid.Empty-to-null
        /// rule applies to SiteRefId.
        /// </summary>
        public static ReasonCodeModel ToModel(this DNDReasonCode dndReasonCode)
        {
            return new ReasonCodeModel()
            {
                Id = dndReasonCode.ID,
                Name = dndReasonCode.Name,
                Type = "Dnd",
                Reporting = dndReasonCode.Reporting,
                SiteRefId = dndReasonCode.SiteRefId != Guid.Empty ? dndReasonCode.SiteRefId : (Guid?)null
            };
        }

        /// <summary>
        /// The fields shared by all queues are copied first. Type-specific settings then go into
        /// model.options, and members are loaded and converted last. Two names change on the way:
        /// IsWrapUpTimeEnabled becomes UseQueueWorkTimer, and WrapUpTimerValue becomes
        /// QueueWorkTimer.
        /// </summary>
        public static QueueModel ToModel(this QueueBase item)
        {
            var model = new QueueModel()
            {
                Id = item.ID,
                Name = item.Name,
                Reporting = item.Reporting,
                Dialable = item.Dialable,
                MediaType = ToMediaType(item.MediaServerType),
                MediaServer = item.MediaServerName,
                MediaServerRefId = item.MediaServerRefId,
                IsClassificationCodeEnabled = item.IsClassificationCodeEnabled,
                GenerateStatsDuringBusinessHoursOnly = item.GenerateStatsDuringBusinessHoursOnly,
                BusinessHoursRefId = item.BusinessHoursRefId, // Base attribute also
                ServiceLevel = item.ServiceLevel,
                ServiceLevelGoalPercentage = item.ServiceLevelGoalPercentage,
                Priority = item.Priority,
                IsWorkTimerIncluded = item.IsWorkTimerIncluded,
                ShortTalk = item.ShortTalk,
                UseQueueWorkTimer = item.IsWrapUpTimeEnabled,
                QueueWorkTimer = item.WrapUpTimerValue,
                IsRealTime = item.IsRealTime,
            };
            // Each branch casts item to the concrete class named by QueueType. The cast throws
            // InvalidCastException if QueueType does not match the object's real type. A QueueType
            // with no case here leaves model.options unassigned.
            switch (item.QueueType)
            {
                // Chat, email and SMS options all carry HoldRequeueTimeOut. Chat adds the
                // transcript settings, and email adds the signature, requeue-on-logout and
                // pick-from-address settings.
                case QueueType.Chat:
                    var chatQueue = (ChatQueue)item;
                    model.options = new QueueAttributesModel()
                    {
                        HoldRequeueTimeOut = chatQueue.HoldRequeueTimeOut,
                        DeliverTranscript = chatQueue.DeliverTranscript,
                        TranscriptAddress = chatQueue.TranscriptAddress
                    };
                    break;
                case QueueType.Email:
                    var emailQueue = (EmailQueue)item;
                    model.options = new QueueAttributesModel()
                    {
                        IsEmailSignEnabled = emailQueue.IsEmailSignEnabled,
                        EmailSignFilePath = emailQueue.EmailSignFilePath,
                        RequeueOnLogout = emailQueue.RequeueOnLogout,
                        HoldRequeueTimeOut = emailQueue.HoldRequeueTimeOut,
                        AllowPickFromAddress = emailQueue.AllowPickFromAddress
                    };
                    break;
                case QueueType.Sms:
                    var smsQueue = (SMSQueue)item;
                    model.options = new QueueAttributesModel()
                    {
                        HoldRequeueTimeOut = smsQueue.HoldRequeueTimeOut
                    };
                    break;
                // The voice branch copies interflow, callback, DTMF, queue-control and four
                // recording slots. For slots 2 to 4 the source is the *DialableNumber property,
                // while slot 1 reads Recording1Dialable.
                case QueueType.Voice:
                    var voiceQueue = (VoiceQueue)(item);
                    model.options = new QueueAttributesModel()
                    {
                        UnavailableAnswerPointDirectoryNumber = voiceQueue.UnavailableAnswerPointDirectoryNumber,
                        InterflowEnabled = voiceQueue.InterflowEnabled,
                        InterflowTimer = voiceQueue.InterflowTimer,
                        InterflowDirectoryNumber = voiceQueue.InterflowDirectoryNumber,
                        AllowOverflowToInterflowBeforeTimeOut = voiceQueue.AllowOverflowToInterflowBeforeTimeOut,
                        InterflowToThisQueueUsesThisQueuesPriority = voiceQueue.InterflowToThisQueueUsesThisQueuesPriority,
                        CallbackAbandonDestination = voiceQueue.CallbackAbandonDestination,
                        OutboundCallbackWorkflowAbandonId = voiceQueue.OutboundCallbackWorkflowAbandonId,
                        RepeatRecordingEnabled = voiceQueue.RepeatRecordingEnabled,
                        RepeatRecordingInterval = voiceQueue.RepeatRecordingInterval,
                        DtmfReceiverUnavailableAction = voiceQueue.DtmfReceiverUnavailableAction,
                        DtmfReceiverUnavailableAnswerPointDialable = voiceQueue.DtmfReceiverUnavailableAnswerPointDialable,
                        EnableQueueControl = voiceQueue.EnableQueueControl,
                        BusinessHoursRefId = voiceQueue.BusinessHoursRefId,
                        QueueControlPlanRefId = voiceQueue.QueueControlPlanRefId,
                        QueueControlScheduleRefId = voiceQueue.QueueControlScheduleRefId,
                        IsClassificationCodeEnabled = voiceQueue.IsClassificationCodeEnabled,
                        IsWorkTimerCancelable = voiceQueue.IsWorkTimerCancelable,
                        ShortAbandon = voiceQueue.ShortAbandon,
                        // Recordings
                        Recording1Dialable = voiceQueue.Recording1Dialable,
                        Recording1StartDelay = voiceQueue.Recording1StartDelay,
                        Recording1InterflowDialingList = voiceQueue.Recording1InterflowDialingList,
                        Recording1ReleaseDigitReceiverAfterRecording = voiceQueue.Recording1ReleaseDigitReceiverAfterRecording,
                        Recording1EmbeddedMusicSource = voiceQueue.Recording1EmbeddedMusicSource,
                        Recording1AlternativeDialable = voiceQueue.Recording1AlternativeDialable,

                        Recording2Dialable = voiceQueue.Recording2DialableNumber,
                        Recording2StartDelay = voiceQueue.Recording2StartDelay,
                        Recording2InterflowDialingList = voiceQueue.Recording2InterflowDialingList,
                        Recording2ReleaseDigitReceiverAfterRecording = voiceQueue.Recording2ReleaseDigitReceiverAfterRecording,
                        Recording2EmbeddedMusicSource = voiceQueue.Recording2EmbeddedMusicSource,
                        Recording2AlternativeDialable = voiceQueue.Recording2AlternativeDialable,

                        Recording3Dialable = voiceQueue.Recording3DialableNumber,
                        Recording3StartDelay = voiceQueue.Recording3StartDelay,
                        Recording3InterflowDialingList = voiceQueue.Recording3InterflowDialingList,
                        Recording3ReleaseDigitReceiverAfterRecording = voiceQueue.Recording3ReleaseDigitReceiverAfterRecording,
                        Recording3EmbeddedMusicSource = voiceQueue.Recording3EmbeddedMusicSource,
                        Recording3AlternativeDialable = voiceQueue.Recording3AlternativeDialable,

                        Recording4Dialable = voiceQueue.Recording4DialableNumber,
                        Recording4StartDelay = voiceQueue.Recording4StartDelay,
                        Recording4InterflowDialingList = voiceQueue.Recording4InterflowDialingList,
                        Recording4ReleaseDigitReceiverAfterRecording = voiceQueue.Recording4ReleaseDigitReceiverAfterRecording,
                        Recording4EmbeddedMusicSource = voiceQueue.Recording4EmbeddedMusicSource,
                        Recording4AlternativeDialable = voiceQueue.Recording4AlternativeDialable
                    };
                    break;
            }

            // LoadMembers runs before Members is enumerated, so that the converted list comes from
            // the loaded members. Because it runs on every call, mapping a list of queues loads
            // members once per queue.
            item.LoadMembers();
            // Each member goes through the QueueMember ToModel below. ToList builds the list at
            // this point, so model.Members holds its own snapshot of the mapped members.
            var queueMembers = item.Members.Select(iteme => iteme.ToModel()).ToList();
            model.Members = queueMembers;
            return model;
        }

        /// <summary>
        /// Copies one CSLA BrokenRule into a single model object. Despite its type name, the result
        /// describes one rule, so a set of broken rules is mapped by calling this once per rule.
        /// </summary>
        public static BrokenRuleCollection ToModel(this BrokenRule item)
        {
            return new BrokenRuleCollection()
            {
                RuleName = item.RuleName,
                RuleIdentifier = item.RuleIdentifier,
                SuggestedValue = item.SuggestedValue,
                Description = item.Description,
                Property = item.Property,
                Severity = item.Severity,
                Priority = item.Priority,
            };
        }

        /// <summary>
        /// Flat copy that includes the queue-side fields (QueueName, QueueReporting,
        /// QueueMediaServerRefId, QueueRefId). This lets a member be shown without its parent queue
        /// model.
        /// </summary>
        public static QueueMemberModel ToModel(this QueueMember item)
        {
            return new QueueMemberModel
            {
                MemberRefId = item.MemberRefId,
                Name = item.Name,
                ID = item.ID,
                NodeType = item.NodeType,
                Reporting = item.Reporting,
                MemberMediaServerRefId = item.MemberMediaServerRefId,
                ExistsOnPBX = item.ExistsOnPBX,
                ExistsOnMediaServer = item.ExistsOnMediaServer,
                SkillPriority = item.SkillPriority,
                PredictiveOverflowAverageCallSeconds = item.PredictiveOverflowAverageCallSeconds,
                OverflowTimerSeconds = item.OverflowTimerSeconds,
                AnswerByPosition = item.AnswerByPosition,
                QueueReporting = item.QueueReporting,
                MemberType = item.MemberType,
                QueueName = item.QueueName,
                QueueMediaServerRefId = item.QueueMediaServerRefId,
                SiteRefId = item.SiteRefId,
                QueueRefId = item.QueueRefId,
            };
        }

        /// <summary>
        /// The model's Name is taken from item.Spectrum. The nine thresholds are copied one-to-one,
        /// ThreshHold1 to ThreshHold9, with no ordering or range check.
        /// </summary>
        public static QueueSpectrumModel ToModel(this QueueSpectrum item)
        {
            return new QueueSpectrumModel
            {
                Id = item.ID,
                Name = item.Spectrum,
                ThreshHold1 = item.ThreshHold1,
                ThreshHold2 = item.ThreshHold2,
                ThreshHold3 = item.ThreshHold3,
                ThreshHold4 = item.ThreshHold4,
                ThreshHold5 = item.ThreshHold5,
                ThreshHold6 = item.ThreshHold6,
                ThreshHold7 = item.ThreshHold7,
                ThreshHold8 = item.ThreshHold8,
                ThreshHold9 = item.ThreshHold9,
                QueueRefID = item.QueueRefID,
                SiteRefId = item.SiteRefId,
                SpectrumTypeRefID = item.SpectrumTypeRefID,
            };
        }

        /// <summary>
        /// The seven disabled flags and the seven start and end times are copied one day at a time.
        /// Excluded dates are only filled in when the schedule points at an exclusion list.
        /// </summary>
        public static BusinessScheduleModel ToModel(this BusinessSchedule schedule)
        {
            var businessScheduleModel = new BusinessScheduleModel()
            {
                IsSunDisabled = schedule.IsSunDisabled,
                IsMonDisabled = schedule.IsMonDisabled,
                IsTuesDisabled = schedule.IsTuesDisabled,
                IsWedDisabled = schedule.IsWedDisabled,
                IsThursDisabled = schedule.IsThursDisabled,
                IsFriDisabled = schedule.IsFriDisabled,
                IsSatDisabled = schedule.IsSatDisabled,
                SunStartTime = schedule.SunStartTime,
                MonStartTime = schedule.MonStartTime,
                TuesStartTime = schedule.TuesStartTime,
                WedStartTime = schedule.WedStartTime,
                ThursStartTime = schedule.ThursStartTime,
                FriStartTime = schedule.FriStartTime,
                SatStartTime = schedule.SatStartTime,
                SunEndTime = schedule.SunEndTime,
                MonEndTime = schedule.MonEndTime,
                TuesEndTime = schedule.TuesEndTime,
                WedEndTime = schedule.WedEndTime,
                ThursEndTime = schedule.ThursEndTime,
                FriEndTime = schedule.FriEndTime,
                SatEndTime = schedule.SatEndTime
            };

            // When ScheduleExclusionDaysListRefId is Guid.Empty, ExcludedDays is never assigned
            // and keeps the model's default value. When the id is set but no lookup entry matches,
            // ExcludedDays becomes an empty sequence instead.
            if (schedule.ScheduleExclusionDaysListRefId != Guid.Empty)
            {
                var excludedDays = new List<string>();
                // The loop scans the whole shared lookup on every call and keeps only the entries
                // whose list id equals the schedule's. Output order follows the lookup's order,
                // and duplicate dates are kept.
                foreach (var scheduleExclusionDay in LookUpManager.ScheduleExclusionDays)
                {
                    // Each lookup entry is cast to ScheduleExclusionDay. An entry of any other
                    // type makes the cast throw.
                    var exclusionDay = (ScheduleExclusionDay)scheduleExclusionDay;
                    if (exclusionDay.ScheduleExclusionDaysListRefId == schedule.ScheduleExclusionDaysListRefId)
                    {
                        // ToShortDateString formats with the current thread culture, so the same
                        // date is written month/day/year under en-US and day/month/year under
                        // en-GB.
                        excludedDays.Add(exclusionDay.ExcludeDay.ToShortDateString());
                    }
                }
                // AsEnumerable does not copy the list. It hands the same List<string> to the
                // model, typed as IEnumerable<string>.
                businessScheduleModel.ExcludedDays = excludedDays.AsEnumerable();
            }

            return businessScheduleModel;
        }
        #endregion
    }
}
