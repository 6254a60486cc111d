using System;

namespace jaltaRen.Realtime
{
	/// <summary>
	///		Maintains a collection of Monitors for a RealTime server.
	///		Implements observer pattern to publish delta messages for monitors
	///		with changed states.
	/// 
	///		--> See MonitorManager for the monitors collection <-- 
	///		--> See ObserversManager for the observers collection <--
	/// </summary>
	public interface IACDStateProvider
	{
		// add a monitor with a unique device terminal mask or 
		// special ListeningTerminalMask
		void AddMonitor(Guid devicePKey);
		
		/// <summary>
		/// Removes the monitor that AddMonitor registered under the same device key.
		/// </summary>
		void RemoveMonitor(Guid devicePKey);
		
		/// <summary>
		/// Returns true when a monitor is registered for the given key.
		/// </summary>
		bool ContainsMonitor(Guid pkey);		

		/// <summary>
		/// Returns the number of subscriptions held on the monitor for this key.
		/// </summary>
		int GetMonitorSubscriptions(Guid pkey);

		void ReInitializeMonitors();
	}
}
