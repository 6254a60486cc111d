/*
 * Tracks one employee's state for a single media type: the state, the number of ACD items handled,
 * and shift timing.
 */
using System;
using System.ComponentModel;
using static Ignite.Extensibility.UI.UniversalResources;

namespace Ignite.Extensibility.Enterprise
{
	public interface IMediaStateMonitor : INotifyPropertyChanged, IDisposable
	{
		//filter
		SystemMediaType MediaType { get; }

		//media state
		SystemAgentState MediaState { get; }
		int TotalAcdHandled { get; }

		DateTime ShiftStarted { get; }
		TimeSpan ShiftDuration { get; }

		/// <summary>
		/// StartMonitoring returns a bool; StopMonitoring returns nothing.
		/// </summary>
		bool StartMonitoring();

		void StopMonitoring();
	}
}
