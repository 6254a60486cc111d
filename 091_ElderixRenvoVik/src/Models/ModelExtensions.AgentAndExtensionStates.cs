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
using Agent = jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent;

namespace Elderix.RenvoVik.Models
{
    // Mappings of ModelExtensions.cs that name members written for them (docs/NOTES.md), in a file of their own.
    public static partial class ModelExtensions
    {
        /// <summary>
        /// Builds the agent model from live state. The cache is used only to resolve the reason
        /// text, the employee id and the photo; every other field is copied from the state or
        /// converted from it.
        /// </summary>
        public static AgentStateModel ToModel(this AgentState data, IObservableEntityCache entityCache)
        {
            var reason = string.Empty;
            var photoUlr = string.Empty;
            var employeeId = Guid.Empty;

            // Without a cache, no lookups are made. Reason, PhotoUrl and EmployeeRefId then keep
            // their defaults (empty, empty and Guid.Empty), while every other field still comes
            // from the live state.
            if (entityCache != null)
            {
                // The reason is chosen by priority: the work timer first, then the make-busy
                // reason, then the do-not-disturb reason. Only the first branch that applies is
                // used, so when both MakeBusyId and DoNotDisturbId are set, the busy reason wins.
                // The work-timer text is used only for a logged-in agent that is available but not
                // ready and has at least one work timer running.
                if (data.AvailableState == AgentAvailableState.AvailableNotReady &&
                    data.CurrentState == CurrentState.LoggedIn && data.WorkTimerCount > 0)
                {
                    reason = Properties.Resources.WorkTimer;
                }
                else if (data.MakeBusyId != Guid.Empty)
                {
                    // A make-busy id that the cache does not hold leaves the reason empty. It does
                    // not fall through to the do-not-disturb check, because the else-if chain has
                    // already been entered.
                    if (entityCache.GetDevice<MakeBusyReason>(data.MakeBusyId) is { } makeBusyReason)
                    {
                        reason = makeBusyReason.Name;
                    }
                }
                else if (data.DoNotDisturbId != Guid.Empty)
                {
                    if (entityCache.GetDevice<DNDReasonCode>(data.DoNotDisturbId) is { } dndReasonCode)
                    {
                        reason = dndReasonCode.Name;
                    }
                }

                // The employee id and photo are looked up separately from the reason, so an agent
                // with no reason still gets them. An agent that is not cached, or whose
                // EmployeeRefId is Guid.Empty, keeps employeeId at Guid.Empty and photoUlr empty.
                // If the employee record itself is missing, the id is still reported but the photo
                // stays empty.
                if (entityCache.GetDevice<Agent>(data.AgentId) is { EmployeeRefId: var empId } agent &&
                    empId != Guid.Empty)
                {
                    employeeId = empId;
                    if (entityCache.GetDevice<Employee>(employeeId) is { } employee)
                    {
                        // A photo URL stored on the employee takes precedence. The e-mail-derived
                        // URL is used only when PhotoUrl is null or empty.
                        photoUlr = string.IsNullOrEmpty(employee.PhotoUrl)
                            ? employee.EmailAddress.GetGravatarPhotoUrl()
                            : employee.PhotoUrl;
                    }
                }
            }


            return new AgentStateModel
            {
                Id = data.AgentId,
                FirstName = data.AgentFirstName,
                LastName = data.AgentLastName,
                EmployeeRefId = employeeId,
                MediaServerRefId = data.AgentMediaServerId,
                Reporting = data.AgentReporting,
                AcdConversationsToday = data.AcdConversationsToday,
                CurrentState = (AcdState)data.CurrentState,
                AvailableState = data.AvailableState,
                EnteredStateOn = data.EnteredStateOn.ToDateTimeOffset(),
                Reason = reason,
                PhotoUrl = photoUlr,
                MediaType = ToMediaType(data.AgentMediaServerType),
                MediaServerType = ToMediaServerType(data.AgentMediaServerType),
                NonAcdConversationsToday = data.NonAcdConversationsToday,
                PresentInAgentGroups = data.PresentInGroups,
                OccupiedDurationToday = data.OccupiedDurationToday,
                AcdDurationToday = data.AcdDurationToday,
                DoNotDisturbDurationToday = data.DoNotDisturbDurationToday,
                HoldAcdDurationToday = data.HoldAcdDurationToday,
                HoldNonAcdDurationToday = data.HoldNonAcdDurationToday,
                HoldOutboundDurationToday = data.HoldOutboundDurationToday,
                MakeBusyDurationToday = data.MakeBusyDurationToday,
                NonAcdDurationToday = data.NonAcdDurationToday,
                OutboundDurationToday = data.OutboundDurationToday,
                WorkTimerDurationToday = data.WorkTimerDurationToday,
                AverageAnsweredDurationToday = data.AverageAnsweredDurationToday,
                LoggedInDurationToday = data.LoggedInDurationToday,
                LastLoginTime = data.LastLoginTime.ToDateTimeOffset(),
                LastLogoffTime = data.LastLogoffTime.ToDateTimeOffset(),
                LoggedInNotPresentDurationToday = data.LoggedInNotPresentDurationToday,
                ExternalAnswerDurationToday = data.ExternalAnswerDurationToday,
                WorkloadLimit = data.MaxAllowedConversations,
                CurrentActive = data.ConversationIds.Count - data.WorkTimerCount,
                CurrentWorktimer = data.WorkTimerCount,
                AverageTime = data.AverageAnsweredDurationToday,
                TotalAcdDuration = data.AcdDurationToday,
                TotalNonAcdDuration = data.NonAcdDurationToday,
                UnavailablePercentToday = data.UnavailablePercentToday,
                OutboundConversationsToday = data.OutboundConversationsToday,
                ExternalOutboundConversationsToday = data.ExternalOutboundConversationsToday,
                ExternalInboundConversationsToday = data.ExternalInboundConversationsToday,
                CoacherDN = data.CoacherDN,
                IsSilentMonitored = data.IsSilentMonitored
            };
        }

        /// <summary>
        /// Maps the extension's event state to a presence value. Any state other than DND, idle,
        /// busy or unavailable is reported as Offline, so new or unknown states never throw.
        /// </summary>
        public static ExtensionStateModel ToModel(this ExtensionState data) =>
            new ExtensionStateModel
            {
                Id = data.ExtensionId,
                Reporting = data.Reporting,
                Name = data.Name,
                State = data.EventState switch
                {
                    eAGENT_STATES.eAGENT_STATE_EXT_DND => PresenceAvailability.DoNotDisturb,
                    eAGENT_STATES.eAGENT_STATE_EXT_IDLE => PresenceAvailability.Available,
                    eAGENT_STATES.EXT_BUSY => PresenceAvailability.Busy,
                    eAGENT_STATES.EXT_UNAVAILABLE => PresenceAvailability.Unavailable,
                    _ => PresenceAvailability.Offline
                }
            };
    }
}
