/*
 * Watches one employee: who they are, their current state and when it began, an unavailable
 * reason, a display name and WPF brush for the state, today's ACD conversation counts per media
 * type, and the shift start and length. It raises INotifyPropertyChanged so bound views can
 * refresh, and it is IDisposable.
 */
using System;
using System.ComponentModel;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects;
using static Ignite.Extensibility.UI.UniversalResources;

namespace Ignite.Extensibility.Enterprise
{
	public interface IEmployeeStateMonitor : IDisposable, INotifyPropertyChanged
	{
		//identification
		Guid EmployeeId { get; }
		string EmployeeName { get; }

		//state
		CurrentState CurrentState { get; set; }
		/// <summary>
		/// State is read-only; CurrentState above is the only settable state member.
		/// </summary>
		SystemAgentState State { get; }
		DateTime StateStarted { get; }
		/// <summary>
		/// StateDuration is paired with StateStarted, and ShiftDuration below with ShiftStarted.
		/// </summary>
		TimeSpan StateDuration { get; }

		//unavailable reason
		IReportingEntity UnavailableReasonCode { get; }
		/// <summary>
		/// Exposes the unavailable reason both as a reporting entity and as a string.
		/// </summary>
		string UnavailableReason { get; }

		//state name for display
		string StateName { get; }
		/// <summary>
		/// Brush comes from System.Windows.Media, which ties this interface to WPF.
		/// </summary>
		System.Windows.Media.Brush StateColor { get; }

		/// <summary>
		/// Today's conversation counts, one int per media type.
		/// </summary>
		int AcdEmailConversationsToday { get; }
		int AcdVoiceConversationsToday { get; }
		int AcdChatConversationsToday { get; }
		int AcdOpenMediaConversationsToday { get; }
		int AcdSmsConversationsToday { get; }
		
		DateTime ShiftStarted { get; }
		TimeSpan ShiftDuration { get; }
	}
}
