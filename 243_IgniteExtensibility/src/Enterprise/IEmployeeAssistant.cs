/*
 * Describes the signed-in employee's working context. It exposes the employee's state and how long
 * they have been in it, the employee's agents, groups, greetings, reason codes, account codes and
 * queues, and the employee's ACD conversations. Load takes authentication details and an
 * IRealtimeServer and returns a Task<bool>, so it is awaited before the members are read. The
 * interface raises INotifyPropertyChanged, so UI bindings can follow changes to its properties.
 */
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Collections;
using Ignite.Extensibility.Services;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using static Ignite.Extensibility.UI.UniversalResources;

namespace Ignite.Extensibility.Enterprise
{
	public interface IEmployeeAssistant : INotifyPropertyChanged, IDisposable
	{
		/// <summary>
		/// The realtime server given to Load is exposed here.
		/// </summary>
		IRealtimeServer RealtimeServer { get; }
		Employee Employee { get; }
		SystemAgentState EmployeeState { get; }
		DateTime EmployeeEnteredStateOn { get; }
		TimeSpan EmployeeStateDuration { get; }
		bool IsSupervisor { get; }
		bool AllowReducedMode { get; }

		IObservableCollection<Agent> Agents { get; }
		IObservableCollection<AgentGroup> AgentGroups { get; }
		IObservableCollection<PreAnnounce> AgentGreetings { get; }
		IObservableCollection<AgentState> AgentStates { get; }
		IObservableCollection<MakeBusyReason> MakeBusyCodes { get; }
		IObservableCollection<DNDReasonCode> DoNotDisturbCodes { get; }

		IObservableCollection<AccountCode> AccountCodes { get; }
		IObservableCollection<QueueBase> Queues { get; }
		IObservableCollection<QueueGroup> UnifiedQueueGroups { get; }
		IObservableCollection<QueueGroup> NonUnifiedQueueGroups { get; }
		
		Sites Site { get; }
		IReportingEntity AvailabilityReasonCode { get; }

		Guid SiteKey { get; }

		/// <summary>
		/// Unlike the members above, these conversation and flag properties are settable, so
		/// callers can write to them as well as read them.
		/// </summary>
		IObservableCollection<AcdConversation> AcdConversations { get; set; }
		AcdConversation LastVoiceAcdConversation { get; set; }
		bool HasAgentOnWorkTimer { get; set; }
		bool HasClassificationWarning { get; set; }
		AcdConversation AcdConversationInContext { get; set; }
		bool IsDNDIDSet { get; set; }

		/// <summary>
		/// Read-only flag that callers can consult before changing agent presence.
		/// </summary>
		bool CanChangeAgentPresence { get; }
		Task<bool> Load(IAuthenticationDetails credentials, IRealtimeServer realtimeServer);

		/// <summary>
		/// Yes/no queries over the employee's agents, each returning a bool.
		/// </summary>
		bool VerifyAnyOfflineVoiceAgents();
		bool VerifyAnyNonPresentVoiceAgents();
		bool VerifyAnyVoiceAgentsInUnknownState();
		bool HasActiveAgents();
		bool HasAgentWithStateOverridingWorktimer();
		/// <summary>
		/// Login and logout act on the employee's agents as a group and return nothing.
		/// </summary>
		void LoginAgents();
		void LogoutAgents();
		Guid GetActiveVoiceAgent();
		/// <summary>
		/// Both lookups take a media server id and return a MediaServerBase; by name, one is a
		/// snapshot and the other the live lookup.
		/// </summary>
		MediaServerBase GetMediaServerSnapshot(Guid mediaServerId);
		MediaServerBase GetMediaServer(Guid mediaServerId);
		AgentState GetMostRecentWorktimerAgentState();
	}
}
