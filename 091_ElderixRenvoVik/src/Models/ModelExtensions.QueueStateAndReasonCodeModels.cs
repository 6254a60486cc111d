/*
 * Defines data shapes: a static, read-only list of conversation key names and a Token created for
 * ModelExtensions, both held by this part of the static partial class and shared by all its
 * members, plus two Resource-derived models. QueueStateModel holds queue statistics and
 * ReasonCodeModel holds a reason code record. Both models are plain auto-properties with no logic,
 * validation or defaults, so every value is whatever the caller last assigned.
 */
using MediaType = Elderix.DralelioConfig.Models.MediaType;
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using System.Text;
using jaltaRen.Common;

namespace Elderix.RenvoVik.Models
{
    public static partial class ModelExtensions
    {
        /// <summary>
        /// Twelve exact key strings, including casing variants such as "CallID" next to
        /// "GlobalCallId". Readonly stops the field from being reassigned, but the array's elements
        /// can still be overwritten, and any change is seen by every user of the class.
        /// </summary>
        private static readonly string[] mRedundantConversationKeys = new string[]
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
            "PFDNIS",
        };
        /// <summary>
        /// Created once, when the type is initialised, from typeof(ModelExtensions). Every static
        /// member of the partial class shares this one instance.
        /// </summary>
        private static Token mToken = new Token(typeof(ModelExtensions));
       
    }

    /// <summary>
    /// Queue statistics.
    /// </summary>
    public class QueueStateModel : Resource
    {
        /// <summary>
        /// Identifies the queue. An unset value stays Guid.Empty, because nothing here assigns it.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Durations are TimeSpan and counts are Int32, across today, the last hour and the last 15
        /// minutes. The model does not check that the windows agree with each other.
        /// </summary>
        public TimeSpan AbandonedConversationsAverageDurationToday { get; set; }
        public Int32 AbandonedConversationsInTheLast15Minutes { get; set; }
        public Int32 AbandonedConversationsInTheLastHour { get; set; }
        /// <summary>
        /// Percentages are whole Int32 values, so any fraction is dropped before it is stored. No
        /// 0–100 range is enforced.
        /// </summary>
        public Int32 AbandonedConversationsPercentageInTheLast15Minutes { get; set; }
        public Int32 AbandonedConversationsPercentageInTheLastHour { get; set; }
        public Int32 AbandonedConversationsPercentageToday { get; set; }
        public Int32 AbandonedConversationsToday { get; set; }
        public TimeSpan AgentLoggedInTotalDurationToday { get; set; }
        public Int32 AgentsAvailable { get; set; }
        public Int32 AgentsIdle { get; set; }
        public Int32 AgentsOnAcdConversations { get; set; }
        public Int32 AgentsOnNonAcdConversations { get; set; }
        public Int32 AgentsOnOutboundConversations { get; set; }
        public Int32 AgentsUnavailable { get; set; }
        public Int32 AgentsUnavailableInTheLast15Minutes { get; set; }
        public Int32 AgentsUnavailableInTheLastHour { get; set; }
        public TimeSpan AnsweredConversationsAverageDurationInTheLast15Minutes { get; set; }
        public TimeSpan AnsweredConversationsAverageDurationInTheLastHour { get; set; }
        public TimeSpan AnsweredConversationsAverageDurationToday { get; set; }
        /// <summary>
        /// Four fixed slots, one per agent group. Adding a group means adding properties, because
        /// no collection holds them.
        /// </summary>
        public Int32 AnsweredConversationsByAgentGroup1Today { get; set; }
        public Int32 AnsweredConversationsByAgentGroup2Today { get; set; }
        public Int32 AnsweredConversationsByAgentGroup3Today { get; set; }
        public Int32 AnsweredConversationsByAgentGroup4Today { get; set; }
        public Int32 AnsweredConversationsInTheLast15Minutes { get; set; }
        public Int32 AnsweredConversationsInTheLastHour { get; set; }
        /// <summary>
        /// Matches the four count slots above, group by group.
        /// </summary>
        public Int32 AnsweredConversationsPercentageByAgentGroup1Today { get; set; }
        public Int32 AnsweredConversationsPercentageByAgentGroup2Today { get; set; }
        public Int32 AnsweredConversationsPercentageByAgentGroup3Today { get; set; }
        public Int32 AnsweredConversationsPercentageByAgentGroup4Today { get; set; }
        public Int32 AnsweredConversationsPercentageInTheLast15Minutes { get; set; }
        public Int32 AnsweredConversationsPercentageInTheLastHour { get; set; }
        public Int32 AnsweredConversationsPercentageToday { get; set; }
        public Int32 AnsweredConversationsToday { get; set; }
        public TimeSpan ConversationAverageDurationInTheLast15Minutes { get; set; }
        public TimeSpan ConversationAverageDurationInTheLastHour { get; set; }
        public TimeSpan ConversationAverageDurationToday { get; set; }
        public TimeSpan ConversationTotalDurationToday { get; set; }
        public TimeSpan EstimatedWaitTimeForNewConversations { get; set; }
        public Int32 InterflowedConversationsInTheLast15Minutes { get; set; }
        public Int32 InterflowedConversationsInTheLastHour { get; set; }
        public Int32 InterflowedConversationsToday { get; set; }
        public Boolean IsInDoNotDisturb { get; set; }
        public TimeSpan LongestWaitingConversationDuration { get; set; }
        /// <summary>
        /// Read together with LongestWaitingStartedTimeMediaServerId, which tells which media
        /// server the start time belongs to. If it is unset, it keeps the default DateTimeOffset
        /// value.
        /// </summary>
        public DateTimeOffset LongestWaitingStartedTime { get; set; }
        public Guid LongestWaitingStartedTimeMediaServerId { get; set; }
        public TimeSpan MakeBusyTotalDurationToday { get; set; }
        public Int32 OfferedConversationsInTheLast15Minutes { get; set; }
        public Int32 OfferedConversationsInTheLastHour { get; set; }
        public Int32 OfferedConversationsToday { get; set; }
        public String Name { get; set; }
        public String Reporting { get; set; }
        public Boolean IsGroup { get; set; }
        /// <summary>
        /// Resolves through the alias at the top of the file to
        /// Elderix.DralelioConfig.Models.MediaType.
        /// </summary>
        public MediaType MediaType { get; set; }
        public Int32 RequeuedConversationsToday { get; set; }
        public Int32 ServiceLevelPercentageInTheLast15Minutes { get; set; }
        public Int32 ServiceLevelPercentageInTheLastHour { get; set; }
        public Int32 ServiceLevelPercentageToday { get; set; }
        public Int32 ServiceLevelGoalPercentage { get; set; }
        /// <summary>
        /// Left unset, it holds the default DateTimeOffset, which a reader could take for a real
        /// update time.
        /// </summary>
        public DateTimeOffset TimeOfLastReceivedUpdate { get; set; }
        public Int32 TransfersToUnavailableQueue { get; set; }
        public Int32 TransfersToUnavailableQueueTotalToday { get; set; }
        public Int32 WaitingConversations { get; set; }
        public TimeSpan WorkTimerTotalDurationToday { get; set; }
    }

    /// <summary>
    /// ReasonCode model. This describes why an agent is in a certain state.
    /// </summary>
    public class ReasonCodeModel : Resource
    {
        /// <summary>
        /// Unset, it stays Guid.Empty.
        /// </summary>
        public Guid Id { get; set; }
        public String Name { get; set; }
        public String Reporting { get; set; }
        /// <summary>
        /// Free text. Nothing limits it to a fixed set of values.
        /// </summary>
        public String Type { get; set; }
        /// <summary>
        /// Nullable, so null (no site reference) is different from Guid.Empty.
        /// </summary>
        public Guid? SiteRefId { get; set; }
    }
}
