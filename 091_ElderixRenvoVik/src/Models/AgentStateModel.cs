/*
 * Holds a snapshot of one agent on one media server: identity, current ACD state with when it was
 * entered and why, group membership, and per-day counters and durations. MediaType and
 * MediaServerType are aliased to the Elderix.DralelioConfig.Models enums, so the imported jaltaRen
 * namespaces cannot supply types of the same names.
 */
using MediaServerType = Elderix.DralelioConfig.Models.MediaServerType;
using MediaType = Elderix.DralelioConfig.Models.MediaType;
using System;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;

namespace Elderix.RenvoVik.Models
{
    public class AgentStateModel : Resource
    {
        public Guid Id { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Reporting { get; set; }

        public Guid EmployeeRefId { get; set; }

        public Guid MediaServerRefId { get; set; }

        public MediaType MediaType { get; set; }

        public MediaServerType MediaServerType { get; set; }

        /// <summary>
        /// AcdState resolves through the imported namespaces without an alias, and EnteredStateOn
        /// marks when this state began.
        /// </summary>
        public AcdState CurrentState { get; set; }

        public DateTimeOffset EnteredStateOn { get; set; }

        public string Reason { get; set; }

        public string PhotoUrl { get; set; }

        public int OpenMediaSlots { get; set; } 

        public int AcdConversationsToday { get; set; }

        public int NonAcdConversationsToday { get; set; }

        /// <summary>
        /// Has no initializer, so it stays null until set rather than empty.
        /// </summary>
        public IEnumerable<Guid> PresentInAgentGroups { get; set; }

        public TimeSpan OccupiedDurationToday { get; set; }

        /// <summary>
        /// The *DurationToday values are TimeSpan totals that default to TimeSpan.Zero, while the
        /// *ConversationsToday values are int counts.
        /// </summary>
        public TimeSpan AcdDurationToday { get; set; }
        public TimeSpan DoNotDisturbDurationToday { get; set; }
        public TimeSpan HoldAcdDurationToday { get; set; }
        public TimeSpan HoldNonAcdDurationToday { get; set; }
        public TimeSpan HoldOutboundDurationToday { get; set; }
        public TimeSpan MakeBusyDurationToday { get; set; }
        public TimeSpan NonAcdDurationToday { get; set; } 
        public TimeSpan OutboundDurationToday { get; set; }
        public TimeSpan WorkTimerDurationToday { get; set; }
        public TimeSpan AverageAnsweredDurationToday { get; set; }
        public TimeSpan LoggedInDurationToday { get; set; }
        /// <summary>
        /// Both times are non-nullable, so when unset they hold default(DateTimeOffset), not null.
        /// </summary>
        public DateTimeOffset LastLoginTime { get; set; }
        public DateTimeOffset LastLogoffTime { get; set; }
        public TimeSpan LoggedInNotPresentDurationToday { get; set; }
        public TimeSpan ExternalAnswerDurationToday { get; set; }
        public int WorkloadLimit { get; set; }

        public int CurrentActive { get; set; }

        public int CurrentWorktimer { get; set; }
        
        public TimeSpan AverageTime { get; set; }

        public TimeSpan TotalAcdDuration { get; set; }

        public TimeSpan TotalNonAcdDuration { get; set; }

        /// <summary>
        /// Stored as an int, so it carries no fractional part.
        /// </summary>
        public int UnavailablePercentToday { get; set; }

        public int OutboundConversationsToday { get; set; }
        public int ExternalOutboundConversationsToday { get; set; }
        public int ExternalInboundConversationsToday { get; set; }
        /// <summary>
        /// AgentAvailableState resolves through the imported namespaces; CoacherDN and
        /// IsSilentMonitored are plain values set independently of it.
        /// </summary>
        public AgentAvailableState AvailableState { get; set; }
        public string CoacherDN { get; set; }
        public bool IsSilentMonitored { get; set; }
    }
}
