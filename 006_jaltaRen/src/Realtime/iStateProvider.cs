#region Namespaces
using System;

using jaltaRen.RTStream;
#endregion //Namespaces



namespace jaltaRen.Realtime
{
     /// interface implemented by groups of monitors e.g queue and trunklinegroup
    /// monitors, since these need to be populated with monitdevice monitors from the device
    /// monitor monitors
    public interface IStateProvider
    {
        /// <param name="clientId">
        /// Client or connection id for observer pattern.
        /// </param>
        /// <param name="devicePKey">
        /// Primary key of the device
        /// </param>
        bool AddMonitor(Guid clientId, int devicePKey);

        /// <param name="clientId">
        /// Client or connection id, used by observer pattern.
        /// </param>
        /// <param name="devicePKey">
        /// Primary key of the device
        /// </param>
        bool RemoveMonitor(Guid clientId, int devicePKey);

        // derived classes that contain monitors check for updates
        /// need to have access to the asChangedMonitors here.
        void CheckForUpdates();

        /// Causes a reset of the AgentState and InService status for all monitors
        void ResetAllMonitorStates();

        /// Causes all monitors in the MonitorRepository to send reset messages and 
        /// update AcdStateSnapShots. Used when the agentsupervisor is automatically
        /// reconnecting to the selected switches.
        void ReInitializeMonitors();

    } // IStateProvider
}// Realtime
